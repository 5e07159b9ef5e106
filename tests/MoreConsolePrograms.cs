/*
 * Runs more chapter programs and checks their output, the files they write, and single members
 * reached by reflection. The Chapter11 tests read exceptions.txt after each run, so each one
 * relies on that run writing the file afresh. Its exact bytes show how far a loop got before its
 * exception, and that the closing step still ran. MortgageCalculations is called inside this
 * process, so Console output is redirected to a StringWriter around the call and restored in
 * finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
    public class MoreConsolePrograms
    {
        static readonly Part Chapter11 = new Part("018_Chapter11", "Chapter11.exe");

        [Fact]
        public void ExceptionTesterRetriesWithFewerItemsUntilAPassSucceeds()
        {
            string output = Chapter11.Run("ExceptionTester").Replace("\r", "");
            // Splitting on a marker gives one more piece than it has occurrences, hence the minus
            // 1. Two index errors and three finally messages mean three passes, the last of which
            // succeeds.
            Assert.Equal(2, output.Split(new[] { "Index Out of Range Exception from GenerateException" }, StringSplitOptions.None).Length - 1);
            Assert.Equal(3, output.Split(new[] { "Finally from GenerateException." }, StringSplitOptions.None).Length - 1);
            Assert.EndsWith("Finally from Main()\n", output);
            // The pass that succeeds writes three bytes, 0 to 2, and then Close.
            Assert.Equal("Byte 1: 0\nByte 2: 1\nByte 3: 2\nClose\n", Chapter11.ReadFile("exceptions.txt").Replace("\r", ""));
        }

        [Fact]
        public void NewExceptionRefusesTooManyItemsBeforeWritingAny()
        {
            string output = Chapter11.Run("NewException");
            Assert.Contains("**TooManyItemsException**  You added too many items", output);
            // A file holding only Close shows the check throws before the first byte is written.
            Assert.Equal("Close\n", Chapter11.ReadFile("exceptions.txt").Replace("\r", ""));
        }

        [Fact]
        public void Exceptions4WrapsTheIndexError()
        {
            string output = Chapter11.Run("Exceptions4").Replace("\r", "");
            // The outer exception carries its own message and holds the index error as its inner
            // exception.
            Assert.Contains("\tInner: Thrown from GenerateException.\n\tInner: Index was outside the bounds of the array.\nFinally from Main()", output);
            // Bytes 0 to 3 are written, then index 4 fails.
            Assert.Equal("Byte 1: 0\nByte 2: 1\nByte 3: 2\nByte 4: 3\nClose\n", Chapter11.ReadFile("exceptions.txt").Replace("\r", ""));
        }

        [Theory]
        [InlineData("Exceptions3", "Index Out of Range Exception: Index was outside the bounds of the array.\n")]
        [InlineData("Exceptions2", "Index was outside the bounds of the array.\n")]
        public void ExceptionsWriteUntilTheIndexError(string type, string expected)
        {
            Assert.Equal(expected, Chapter11.Run(type).Replace("\r", ""));
            Assert.Equal("Byte 1: 0\nByte 2: 1\nByte 3: 2\nByte 4: 3\nClose\n", Chapter11.ReadFile("exceptions.txt").Replace("\r", ""));
        }

        [Fact]
        public void ExceptionsPrintsUntilTheIndexError()
        {
            // This variant prints the bytes and the message to the console instead of writing them
            // to the file.
            Assert.Equal("Byte 1: 0\nByte 2: 1\nByte 3: 2\nByte 4: 3\nIndex was outside the bounds of the array.\n", Chapter11.Run("Exceptions").Replace("\r", ""));
        }

        static readonly Part Chapter15 = new Part("020_Chapter15", "Chapter15.exe");

        [Fact]
        public void CollectGenerationsPromotesHeldObjects()
        {
            string[] lines = Part.Lines(Chapter15.Run("CollectGenerations"));
            Assert.Equal("Garbage Collection #0: ", lines[0]);
            Assert.Equal(new[] { "Object A is Generation 0.", "Object B is Generation 0." }, lines.Skip(1).Take(2));
            // After a collection, the still-held object A has moved up to generation 1.
            Assert.Equal("Object A is Generation 1.", lines[4]);
            // The last header names GC.MaxGeneration, so the collections go up to the highest
            // generation this runtime has.
            Assert.Equal("Garbage Collection #" + GC.MaxGeneration + ": ", lines.Last(l => l.StartsWith("Garbage")));
        }

        [Fact]
        public void MortgageCalculations()
        {
            Type mortgage = Chapter15.Type("MortgageCalculations");
            Func<string, object[], object> call = (name, args) => mortgage.GetMethod(name).Invoke(null, args);
            // At 5.5% over 30 years on 200000 the payment is 1135.58. Over 360 payments that
            // totals 408808.80, which is 208808.80 of interest.
            Assert.Equal(1135.58m, call("MonthlyPayment", new object[] { .055m, 200000m, 30 }));
            Assert.Equal(208808.80m, call("TotalInterest", new object[] { .055m, 200000m, 30 }));
            // At 1% over one year on 10000 the payment is 837.85, for 12 payments.
            Assert.Equal(837.85m, call("MonthlyPayment", new object[] { .01m, 10000m, 1 }));

            TextWriter old = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try { call("PrintSchedule", new object[] { .01m, 10000m, 1 }); }
            finally { Console.SetOut(old); }
            string[] lines = Part.Lines(output.ToString());
            // A header line plus twelve payment rows.
            Assert.Equal(13, lines.Length);
            // Row 1: interest is 10000 × 0.01 / 12 = 8.33, principal is 837.85 − 8.33 = 829.52,
            // and the balance is 10000 − 829.52 = 9,170.48.
            Assert.Equal(new[] { "1", "837.85", "8.33", "829.52", "9,170.48" }, lines[1].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            // The schedule ends at a zero balance.
            Assert.EndsWith(" 0.00", lines[12]);
        }

        static readonly Part Chapter16 = new Part("021_Chapter16", "Chapter 16.exe");

        [Fact]
        public void ReflectingListsTheMembersOfChapter16()
        {
            string output = Chapter16.Run("Reflecting").Replace("\r", "");
            Assert.Contains("\nType: Reflected\n", output);
            // The optional System. prefix accepts type names printed in either short or full form.
            Assert.Matches("\tField: (System.)?Int32 MyField", output);
            Assert.Matches("\tProperty: (System.)?Single MyProperty", output);
            Assert.Matches("\tEvent: (Reflected\\+)?MyDelegate MyEvent", output);
            Assert.DoesNotContain("myArray", output);
        }

        [Fact]
        public void DynamicActivationInvokesTheGetterAndTheMethod()
        {
            Assert.Equal("Invoking Static MyMethod.\nInvoking Instance MyMethod.\n", Chapter16.Run("DynamicActivation").Replace("\r", ""));
        }

        [Fact]
        public void EmitInvokesTheEmittedMainAndSavesIt()
        {
            // Deleting emitter.exe first means the run below can only find the file this run
            // saves.
            File.Delete(Path.Combine(Chapter16.Dir, "emitter.exe"));
            Assert.Equal("\nDynamic Invocation:\n\n\tI must emit, reflection is pretty cool!\n\n", Chapter16.Run("Emit").Replace("\r", ""));
            // The saved assembly runs on its own and prints the same text as the in-process
            // invocation.
            using (var emitter = Chapter16.Start("mono", "emitter.exe"))
            {
                Assert.Equal("\n\tI must emit, reflection is pretty cool!\n\n", emitter.StandardOutput.ReadToEnd());
                emitter.WaitForExit();
            }
        }

        [Fact]
        public void ReflectingOnAttributesReadsTheTracker()
        {
            Assert.Equal("Problem #:    CR-0001\nEngineeer ID: Joe\nChange Date:  07/04/2008\nDescription:  some fix\n",
                Chapter16.Run("ReflectingOnAttributes").Replace("\r", ""));
        }

        [Fact]
        public void TrackerAttributeDates()
        {
            object tracker = Chapter16.New("TrackerAttribute");
            Assert.Equal("UNASSIGNED", tracker.GetType().GetField("ProblemId").GetValue(tracker));
            // ChangeDate reads back as a short date in the current culture, so the expected values
            // are formatted with ToString("d").
            Assert.Equal(new DateTime(2009, 1, 1).ToString("d"), Part.Get(tracker, "ChangeDate"));
            Part.Set(tracker, "ChangeDate", "2008-07-04T10:30:00");
            // A text that includes a time of day is kept as its date alone.
            Assert.Equal(new DateTime(2008, 7, 4).ToString("d"), Part.Get(tracker, "ChangeDate"));
            // The text fails to parse inside the setter, and reflection wraps the FormatException
            // in TargetInvocationException.
            var e = Assert.Throws<System.Reflection.TargetInvocationException>(() => Part.Set(tracker, "ChangeDate", "not a date"));
            Assert.IsType<FormatException>(e.InnerException);
        }

        [Fact]
        public void Chapter16DelegatesAndExpressions()
        {
            string output = new Part("022_Chapter16", "Chapter16.exe").Run("Chapter_16.Program").Replace("\r", "");
            Assert.StartsWith("Einstein\nGore\nEinstein\nGore\nName: Einstein\nName: Gore\nName: Who?\n", output);
            Assert.Contains("Encrypted Secret: IBM\n", output);
            Assert.Contains("Body: (lastName == \"Mayo\")\n", output);
            Assert.EndsWith("dynamicLambda(\"Mayo\"): True\n", output);
        }

        static readonly Part Chapter24 = new Part("026_Chapter24", "Chapter24.exe");

        [Fact]
        public void PasswordGeneratorAsksTheUserName()
        {
            string output = Chapter24.Run("Chapter_24.PasswordGenerator", "Joe\n");
            Assert.Contains("User Name: ", output);
            // This test and the next expect the same password for different names, so the
            // generated text depends on neither the name nor the run.
            Assert.Contains("Hi Joe!  Your new password is M3yz*aHc.", output);
        }

        [Fact]
        public void ChangePasswordOptionTakesTheNameAsArgument()
        {
            Assert.Equal("Hi Ann!  Your new password is M3yz*aHc.\nPress any key to continue...\n",
                Chapter24.Run("ChangePasswordOption", "", "Ann").Replace("\r", ""));
            Assert.Throws<IndexOutOfRangeException>(() => Chapter24.Run("ChangePasswordOption"));
        }

        static readonly Part Chapter36 = new Part("029_Chapter36", "Chapter36.exe");

        [Fact]
        public void HospitalStaffEnumeratorEndsAfterFourAndResets()
        {
            object staff = Chapter36.New("Chapter_36.HospitalStaff");
            Part.Set(staff, "Doctor", "Marcus"); Part.Set(staff, "Nurse", "Nancy");
            Part.Set(staff, "Intern1", "Dmitri"); Part.Set(staff, "Intern2", "Helga");
            IEnumerator<string> names = ((IEnumerable<string>)staff).GetEnumerator();
            // Before the first MoveNext, Current is an empty string rather than null or an error.
            Assert.Equal("", names.Current);
            for (int i = 0; i < 4; i++) Assert.True(names.MoveNext());
            Assert.False(names.MoveNext());
            // Past the end, MoveNext stays false and Current keeps the last name.
            Assert.False(names.MoveNext());
            Assert.Equal("Helga", names.Current);
            // Reset goes back before the first item, so the next MoveNext gives the first name
            // again.
            names.Reset();
            Assert.True(names.MoveNext());
            Assert.Equal("Marcus", names.Current);
            Assert.Equal(new[] { "Marcus", "Nancy", "Dmitri", "Helga" }, ((IEnumerable<string>)staff).ToArray());
        }

        [Fact]
        public void HospitalStaffWithoutIEnumeratorIsReadOnce()
        {
            object staff = Chapter36.New("Chapter_36.HospitalStaffWithoutIEnumerator");
            Part.Set(staff, "Doctor", "Marcus");
            object enumerator = Part.Call(staff, "GetEnumerator");
            // The type is its own enumerator, so the read position lives on the object itself.
            Assert.Same(staff, enumerator);
            var read = new List<string>();
            while ((bool)Part.Call(enumerator, "MoveNext")) read.Add((string)Part.Get(enumerator, "Current"));
            // Unset slots read as null, and there are four slots in all.
            Assert.Equal(new[] { "Marcus", null, null, null }, read);
            // A second GetEnumerator returns the same spent object, so nothing more can be read.
            Assert.False((bool)Part.Call(Part.Call(staff, "GetEnumerator"), "MoveNext"));
        }

        [Fact]
        public void TemplatePatternDemoRunsBothSequences()
        {
            string[] lines = Part.Lines(new Part("040_TemplatePatternDemo", "TemplatePatternDemo.exe").Run("TemplatePatternDemo.Program"));
            // Each kind of appointment runs the same five steps in the same order, each with its
            // own text.
            Assert.Equal(new[] {
                "Processing Hospital Appointment:",
                "Doctor refers patient and sets up appointment.", "Sign in and wait for scheduled appointment time.",
                "Get vital signs and consult on procedure.", "Patient diagnosis is already on file.", "Operate.",
                "Processing Clinic Appointment:",
                "No Schedule - Emergency or Walk-In", "Take a number and wait.",
                "Get height, weight, and take blood pressure.", "Doctor examines patient.", "Write subscription for pills." }, lines);
        }
    }
}

/*
 * Runs the chapter programs through Part and checks either what they print or how single members
 * of their types behave when reached by reflection. A Part is built from a folder and an assembly
 * file, then asked to Run a type name, optionally with input text that the tests feed as console
 * lines. Printed text is compared after every carriage return is dropped, so expected strings are
 * written with \n alone. Indexers are reached through their accessor names set_Item and get_Item.
 * The Chapter07, Chapter08 and Chapter09 parts are static fields shared by the tests that follow
 * them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
    public class ConsolePrograms
    {
        /// <summary>
        /// Each row gives a folder, an assembly file and a type, with that type's exact output; an
        /// empty string means the type must print nothing. Several types from one assembly are run
        /// in turn, one row each.
        /// </summary>
        [Theory]
        [InlineData("003_SimpleVS2008Program", "SimpleVS2008Program.exe", "SimpleVS2008Program.Program", "Simple VS2008 Program\n")]
        [InlineData("004_Chapter35", "Chapter35.exe", "Chapter_35.Program", "")]
        [InlineData("015_Chapter07", "Chapter07.exe", "Chapter_07.Program", "")]
        [InlineData("020_Chapter15", "Chapter15.exe", "Chapter_15.Program", "")]
        [InlineData("020_Chapter15", "Chapter15.exe", "Chapter_15.DisposePattern", "")]
        [InlineData("021_Chapter16", "Chapter 16.exe", "Chapter_16.Program", "")]
        [InlineData("021_Chapter16", "Chapter 16.exe", "AttributeTarget", "")]
        [InlineData("021_Chapter16", "Chapter 16.exe", "SomeProgram", "")]
        [InlineData("021_Chapter16", "Chapter 16.exe", "NamedParameter", "")]
        [InlineData("021_Chapter16", "Chapter 16.exe", "PositionalParameter", "")]
        [InlineData("021_Chapter16", "Chapter 16.exe", "SingleAttribute.SingleAttribute", "Problem Still Open: Assigned, Open\n")]
        [InlineData("029_Chapter36", "Chapter36.exe", "Chapter_36.Program", "Marcus\nNancy\nDmitri\nHelga\n")]
        [InlineData("031_Chapter39", "Chapter39.exe", "Chapter_39.Program", "")]
        [InlineData("019_CALDEMEX", "CALDEMEX.exe", "Chapter_13.Program", "Hello from System.\nHello from SomeThirdPartyLibrary.\n")]
        [InlineData("019_CALDEMEX", "CALDEMEX.exe", "AliasExample", "Level of File IO Access: NoAccess\n")]
        [InlineData("019_CALDEMEX", "CALDEMEX.exe", "NewAliasExample", "Level of File IO Access: NoAccess\n")]
        [InlineData("019_CALDEMEX", "CALDEMEX.exe", "NamespaceAliasQualifiers", "I'm DotNet in your code.\n")]
        [InlineData("018_Chapter11", "Chapter11.exe", "Chapter_11.Program", "")]
        [InlineData("018_Chapter11", "Chapter11.exe", "Unchecked", "\nFinally from Main()\n")]
        [InlineData("018_Chapter11", "Chapter11.exe", "Checked", "\nOverflow Message: Arithmetic operation resulted in an overflow.\nFinally from Main()\n")]
        public void MainPrints(string folder, string assembly, string type, string expected)
        {
            Assert.Equal(expected, new Part(folder, assembly).Run(type).Replace("\r", ""));
        }

        [Fact]
        public void Chapter04ShowsCopiesAndFormatsTheDateTyped()
        {
            // The second argument is the text the program reads as its date. The program echoes it
            // back parsed with a midnight time, then formats it again.
            string output = new Part("014_Chapter04", "Chapter04.exe").Run("Chapter_04.Program", "07/04/2008\n");
            Assert.Contains("Customer Name: Jane Doe", output);
            // Only the multi-line checks need the \r removed; the single-line Contains checks
            // match either way.
            Assert.Contains("After modifying the contents of a Reference type object:\ncust5: John Smith\ncust6: John Smith", output.Replace("\r", ""));
            Assert.Contains("After modifying contents of Value type object:\ncash1.Amount: 75.00\ncash2.Amount: 50.00", output.Replace("\r", ""));
            Assert.Contains("uniqueVal1: 89e9f11b-00ee-47dc-be15-01f70eeac3f9", output);
            Assert.Contains("You entered '07/04/2008 00:00:00'", output);
            // The label reads MM/dd/yy, but the expected text holds a month name, a day name and a
            // two-digit year, so the test pins what is printed, not the label.
            Assert.Contains("MM/dd/yy: July/Friday/08", output);
        }

        [Fact]
        public void Chapter04RefusesATextThatIsNoDate()
        {
            // A text that is not a date makes the program throw FormatException, and it escapes
            // the run to the test.
            Assert.Throws<FormatException>(() => new Part("014_Chapter04", "Chapter04.exe").Run("Chapter_04.Program", "someday\n"));
        }

        /// <summary>
        /// Built once for the class and reused by the Chapter07 tests below.
        /// </summary>
        static readonly Part Chapter07 = new Part("015_Chapter07", "Chapter07.exe");

        [Fact]
        public void MathSequencesMenu()
        {
            // Input picks menu 1 with 4 numbers, menu 2 with 3 numbers, an unknown choice 7, then
            // 3 to leave. The first sequence gives 1, 2, 3, 5 and the second gives 0, 1, 4, each
            // numbered from 1.
            string[] lines = Part.Lines(Chapter07.Run("MathSequences", "1\n4\n2\n3\n7\n3\n"));
            // The prompt and the first value share one line, so the first item is found by its
            // suffix and the following items are taken after it.
            Assert.Contains("How many numbers? 1: 1", lines);
            Assert.Equal(new[] { "2: 2", "3: 3", "4: 5" }, lines.SkipWhile(l => !l.EndsWith("1: 1")).Skip(1).Take(3));
            Assert.Contains("How many numbers? 1: 0", lines);
            Assert.Equal(new[] { "2: 1", "3: 4" }, lines.SkipWhile(l => !l.EndsWith("1: 0")).Skip(1).Take(2));
            // Choice 7 is outside the menu, so the refusal is printed straight after the choice
            // prompt.
            Assert.Contains("Please Choose (1, 2, or 3): No, no , no - That just won't do!", lines);
            Assert.Equal("GoodBye", lines.Last());
        }

        [Fact]
        public void MathSequencesCapsTheSquaresAndWarnsAtTheCap()
        {
            // Item n is (n-1) squared, so 46341 items end at 46340² = 2147395600, just under
            // int.MaxValue 2147483647, with no warning.
            string[] below = Part.Lines(Chapter07.Run("MathSequences", "2\n46341\n3\n"));
            Assert.DoesNotContain(below, l => l.StartsWith("Overflow"));
            Assert.Contains("46341: 2147395600", below);
            // Asking 500000 items must stop at that same last square and print the warning on the
            // very next line.
            string[] at = Part.Lines(Chapter07.Run("MathSequences", "2\n500000\n3\n"));
            int warning = Array.IndexOf(at, "Overflow: Enter a number less than 46342!");
            Assert.Equal("46341: 2147395600", at[warning - 1]);
            // ": -" would appear if a square wrapped past int range into a negative value.
            Assert.DoesNotContain(at, l => l.Contains(": -"));
            // For the first sequence, item 45 is 1836311903, the last that fits an int. The next
            // value, 2971215073, would not fit, so the warning follows item 45.
            string[] fibonacci = Part.Lines(Chapter07.Run("MathSequences", "1\n50\n3\n"));
            Assert.Equal("45: 1836311903", fibonacci[Array.IndexOf(fibonacci, "Overflow: Enter a number less than 46!") - 1]);
        }

        [Fact]
        public void MathSequencesEndsOnAChoiceThatIsNoNumber()
        {
            // A choice that does not parse as a number throws FormatException out of the run
            // instead of being asked again.
            Assert.Throws<FormatException>(() => Chapter07.Run("MathSequences", "x\n"));
        }

        [Fact]
        public void Chapter07Multiplies()
        {
            // Multiply is private and static, so it is found with NonPublic | Static and invoked
            // with a null target; the boxed int result equals 12.
            var multiply = Chapter07.Type("Chapter_07.Program").GetMethod("Multiply", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            Assert.Equal(12, multiply.Invoke(null, new object[] { 3, 4 }));
        }

        static readonly Part Chapter08 = new Part("016_Chapter08", "Chapter08.exe");

        [Fact]
        public void Chapter08ComparesCopies()
        {
            // Site6 prints as its full type name, so WebSite is shown with the default ToString.
            Assert.Equal("Sites Equal: False, Betas Equal: True\nSite6: Chapter_08.WebSite, five: 5\n", Chapter08.Run("Chapter_08.Program").Replace("\r", ""));
        }

        [Fact]
        public void WebSiteIndexerKeepsTenLinksAndIgnoresOthers()
        {
            // The indexer has ten slots, 0 to 9. Writes outside that range are dropped and reads
            // outside it give null, with no exception either way.
            object site = Chapter08.New("Chapter_08.WebSite");
            Part.Call(site, "set_Item", 9, "last");
            Part.Call(site, "set_Item", 10, "past");
            Part.Call(site, "set_Item", -1, "before");
            Assert.Equal("last", Part.Call(site, "get_Item", 9));
            Assert.Null(Part.Call(site, "get_Item", 10));
            Assert.Null(Part.Call(site, "get_Item", -1));
            // Writing a slot through the copy changes the original, so GetCopy shares the link
            // storage rather than duplicating it.
            object copy = Part.Call(site, "GetCopy");
            Part.Call(copy, "set_Item", 9, "changed");
            Assert.Equal("changed", Part.Call(site, "get_Item", 9));
        }

        static readonly Part Chapter09 = new Part("017_Chapter09", "Chapter09.exe");

        [Fact]
        public void Chapter09AlertsEachContactByItsType()
        {
            Assert.Equal("Alert for Customer\nAlert for SiteOwner\nGeneric Contact Alert\n", Chapter09.Run("Chapter_09.Program").Replace("\r", ""));
        }

        [Fact]
        public void SiteOwnerHidesFullAddressOnlyThroughItsOwnType()
        {
            // On its own type FullAddress gives the owner's address. Invoking Contact's MethodInfo
            // on the same object runs Contact's version and gives "\n, ", so the method is hidden,
            // not overridden.
            object owner = Chapter09.New("Chapter_09.SiteOwner");
            Assert.Equal("http://www.publisher.example", Part.Call(owner, "FullAddress"));
            var contactAddress = Chapter09.Type("Chapter_09.Contact").GetMethod("FullAddress");
            Assert.Equal("\n, ", contactAddress.Invoke(owner, null));
        }

        [Fact]
        public void FinancialSiteListReadsNullPastTheEnd()
        {
            // Reading index 5 gives null, but reading -1, writing 5, and reading 5 on a plain
            // SiteList all throw. So only the FinancialSiteList getter tolerates the upper end.
            object list = Chapter09.New("Chapter_09.FinancialSiteList");
            Part.Call(list, "set_Item", 4, "last");
            Assert.Equal("last", Part.Call(list, "get_Item", 4));
            Assert.Null(Part.Call(list, "get_Item", 5));
            Assert.Throws<IndexOutOfRangeException>(() => Part.Call(list, "get_Item", -1));
            Assert.Throws<IndexOutOfRangeException>(() => Part.Call(list, "set_Item", 5, "past"));
            Assert.Throws<IndexOutOfRangeException>(() => Part.Call(Chapter09.New("Chapter_09.SiteList"), "get_Item", 5));
        }

        [Fact]
        public void ComplexNumberAndCustomerEquality()
        {
            object a = Chapter09.New("Chapter_09.ComplexNumber"), b = Chapter09.New("Chapter_09.ComplexNumber");
            // 0.1 + 0.2 is 0.30000000000000004 as a double, so once b holds 0.3 the objects
            // differ; equality compares the parts exactly, with no tolerance.
            Part.Set(a, "RealPart", 0.1 + 0.2); Part.Set(a, "ImaginaryPart", 1.0);
            Part.Set(b, "RealPart", 0.1 + 0.2); Part.Set(b, "ImaginaryPart", 1.0);
            Assert.True(a.Equals(b));
            Part.Set(b, "RealPart", 0.3);
            Assert.False(a.Equals(b));
            // Null and a boxed value of another type both compare unequal rather than throwing.
            Assert.False(a.Equals(null));
            Assert.False(a.Equals(0.3));

            // Two customers with the same name but different emails are equal and share a hash
            // code, so email plays no part in either.
            object joe = Chapter09.New("Chapter_09.Customer"), joe2 = Chapter09.New("Chapter_09.Customer");
            Part.Set(joe, "Name", "Joe"); Part.Set(joe, "Email", "a@x.example");
            Part.Set(joe2, "Name", "Joe"); Part.Set(joe2, "Email", "b@x.example");
            Assert.True(joe.Equals(joe2));
            Assert.Equal(joe.GetHashCode(), joe2.GetHashCode());
            Part.Set(joe2, "Name", "Ann");
            Assert.False(joe.Equals(joe2));
            Assert.False(joe.Equals(Chapter09.New("Chapter_09.Contact")));
            // A customer with nothing set hashes to 0.
            Assert.Equal(0, Chapter09.New("Chapter_09.Customer").GetHashCode());
        }

        [Fact]
        public void CustomerKeepsItsFirstNameAgainstEmptyInput()
        {
            // FirstName starts as an empty string, and later empty or null assignments leave the
            // stored value in place.
            object customer = Chapter09.New("Chapter_09.Customer");
            Assert.Equal("", Part.Get(customer, "FirstName"));
            Part.Set(customer, "FirstName", "Joe");
            Part.Set(customer, "FirstName", "");
            Part.Set(customer, "FirstName", null);
            Assert.Equal("Joe", Part.Get(customer, "FirstName"));
        }
    }
}

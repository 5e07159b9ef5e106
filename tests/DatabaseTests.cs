/*
 * Runs the database programs against the Hospital database, then checks both their output and the
 * rows they leave, reading the tables directly through Query. Query is public and also used by
 * DataServiceTests; it runs any SQL text and returns each result row as an object array in column
 * order. Statements that return no rows give an empty list. Staff reads the staff table through
 * the web project's data context, so the AddStaff theory checks rows written by the business layer
 * through a second access path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using Xunit;

namespace Tests
{
    /// <summary>The data parts against the SQL Server stand-in and its Hospital database.</summary>
    public class DatabaseTests
    {
        /// <summary>
        /// Read once from the test configuration; every connection opened here uses it.
        /// </summary>
        static readonly string Hospital = ConfigurationManager.ConnectionStrings["HospitalConnectionString"].ConnectionString;

        /// <summary>
        /// Each call opens and closes its own connection, so calls share no transaction and each
        /// one sees the changes committed by earlier ones.
        /// </summary>
        public static List<object[]> Query(string sql)
        {
            var rows = new List<object[]>();
            using (var cn = new SqlConnection(Hospital))
            using (var cmd = new SqlCommand(sql, cn))
            {
                cn.Open();
                using (SqlDataReader reader = cmd.ExecuteReader())
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        // GetValues fills the array in column order; database nulls arrive as
                        // DBNull.Value, not null.
                        reader.GetValues(row);
                        rows.Add(row);
                    }
            }
            return rows;
        }

        [Fact]
        public void Chapter20ReadsAndChangesThePatients()
        {
            List<object[]> before = Query("select PatientID, Name, DoctorID from Patient order by PatientID");
            // The Jane the program adds is the one whose doctor it prints, whoever has PatientID 3.
            Query("update Patient set DoctorID = 2 where PatientID = 3");
            string output;
            try
            {
                output = new Part("023_Chapter20", "Chapter20.exe").Run("Chapter_20.Program").Replace("\r", "");
            }
            finally
            {
                Query("update Patient set DoctorID = 1 where PatientID = 3");
            }
            List<object[]> after = Query("select PatientID, Name, DoctorID from Patient order by PatientID");

            // The output must begin with one Name line per patient, as read before the run.
            Assert.StartsWith(string.Concat(before.Select(r => "Name: " + r[1] + "\n")), output);
            Assert.Contains("Jane's Doctor: Marcus\n", output);
            // The program appends X to the first patient's name, and the after read shows the
            // change is kept in the table.
            Assert.Contains("Strongly Typed Patient Field: " + before[0][1] + "X\n", output);
            Assert.Equal(before[0][1] + "X", after[0][1]);
            // The last row by PatientID must be the newly added patient, with DoctorID 1.
            Assert.Equal(new object[] { "Jane", 1 }, after.Last().Skip(1));
            Func<List<object[]>, int> joes = rows => rows.Count(r => (string)r[1] == "Joe");
            // Exactly one more row with this name exists after the run.
            Assert.Equal(joes(before) + 1, joes(after));
        }

        [Fact]
        public void Chapter19QueriesStaffInMemoryAndInTheDatabase()
        {
            string[] lines = Part.Lines(new Part("001_Chapter19", "Chapter19.exe").Exec("Chapter19.exe"));
            Assert.Equal(new[] { "Name: Chris, Position: Nurse", "Name: Nancy, Position: Nurse", "Name: Marcus, Position: Doctor" },
                lines.SkipWhile(l => !l.StartsWith("Name: Chris, Position")).Take(3));
            Assert.Equal(new[] { "Doctor: Marcus, Patient: George", "Doctor: Marcus, Patient: Jane" }, lines.Where(l => l.StartsWith("Doctor: Marcus, Patient")));
            string[] doctors = Query("select Name from HospitalStaff where Position = 'Doctor'").Select(r => (string)r[0]).ToArray();
            // The doctor lines follow the block of Patient lines, and as many are taken as the
            // table holds doctors.
            Assert.Equal(doctors.Select(d => "Doctor: " + d), lines.SkipWhile(l => !l.StartsWith("Patient: ")).SkipWhile(l => l.StartsWith("Patient: ")).Take(doctors.Length));
            Assert.Equal(doctors.Select(d => "Member: " + d), lines.Where(l => l.StartsWith("Member: ")));
            Assert.Equal(doctors.Select(d => "Doctor Name: " + d), lines.Where(l => l.StartsWith("Doctor Name: ")));
            // Distinct through the StaffMember comparer drops the second Chris; OfType finds Pat.
            Assert.Equal(new[] { "Marcus, Position: Doctor", "Nancy, Position: Nurse", "Chris, Position: Nurse", "Chris, Position: Nurse",
                "Marcus, Position: Doctor", "Nancy, Position: Nurse", "Chris, Position: Nurse" },
                lines.Where(l => l.Contains(", Position: ")).Skip(3).Select(l => l.Substring(6)));
            Assert.Contains("Name: Pat", lines);
            Assert.Contains("Any Veterinarians: False", lines);
            Assert.Contains("SequenceEqual: False", lines);
            // The Concat step prints eight names in all.
            Assert.Equal(8, lines.Count(l => l.StartsWith("Concat Name: ")));
        }

        static IEnumerable<object> Staff()
        {
            // The data context receives the connection string as its constructor argument.
            var web = new Part("009_HospitalWeb", "HospitalWeb.dll");
            object db = web.New("Hospital_Web.HospitalDataContext", Hospital);
            // ToList reads every row at once, so the caller counts and inspects a fixed snapshot.
            return ((IEnumerable)Part.Get(db, "HospitalStaffs")).Cast<object>().ToList();
        }

        static readonly Part Desktop = new Part("032_DesktopNLayerMultipleAssembly", "BllDalLib.dll");

        [Theory]
        [InlineData("Pat", "Intern")]
        [InlineData("", "")]
        public void AddStaffStoresTheRowAsTyped(string name, string position)
        {
            int count = Staff().Count();
            Part.Call(Desktop.New("BllDalLib.BLL.HospitalManager"), "AddStaff", name, position);
            List<object> staff = Staff().ToList();
            // Exactly one row is added, and it sorts last as read back through the data context.
            Assert.Equal(count + 1, staff.Count);
            Assert.Equal(name, Part.Get(staff.Last(), "Name"));
            Assert.Equal(position, Part.Get(staff.Last(), "Position"));
        }
    }
}

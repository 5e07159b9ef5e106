/*
 * Compares what the entity and data-service programs print with rows read straight from the
 * HospitalStaff table, and calls a SOAP service on the local web server. Staff builds the expected
 * staff lines in HospitalStaffID order, and the assertions need the programs to list them in that
 * same order. An optional where clause narrows the list to one position. SOAP and plain HTTP calls
 * go through WebTests, which returns a status and the response content.
 */
using System.Linq;
using System.Net;
using System.Xml.Linq;
using Xunit;

namespace Tests
{
    /// <summary>Entity Framework and data-service parts on their stand-ins, over the SQL Server
    /// stand-in and the IIS stand-in (035 at http://localhost:1778).</summary>
    public class DataServiceTests
    {
        /// <summary>
        /// where is pasted in before the order by, so it must be empty or a complete clause.
        /// </summary>
        static string[] Staff(string where = "") =>
            DatabaseTests.Query("select Name, Position from HospitalStaff " + where + " order by HospitalStaffID").Select(r => r[0] + ", Position: " + r[1]).ToArray();

        [Fact]
        public void CustomHospitalListsTheDoctorsThroughEntitySql()
        {
            string[] doctors = DatabaseTests.Query("select Name from HospitalStaff where Position = 'Doctor' order by HospitalStaffID").Select(r => "Doctor: " + r[0]).ToArray();
            Assert.Equal(doctors, Part.Lines(new Part("024_CustomHospital", "CustomHospital.exe").Exec("CustomHospital.exe")));
        }

        [Fact]
        public void Chapter23RunsItsStepsAgainstTheDataService()
        {
            string[] staff = Staff(), doctors = Staff("where Position = 'Doctor'");
            string[] lines = Part.Lines(new Part("025_Chapter23", "Chapter23.exe").Exec("Chapter23.exe"));
            // The expected lines follow the program's steps in order: the names, the insert step
            // (doctors plus the new row), the update step (all staff plus the changed row), the
            // delete step, then two LINQ listings of doctors.
            string[] expected = staff.Select(s => "Name: " + s.Split(',')[0])
                .Concat(doctors.Concat(new[] { "No, Position: Doctor" }).Select(s => "Insert - Name: " + s))
                .Concat(staff.Concat(new[] { "No, Position: Nurse" }).Select(s => "Update - Name: " + s))
                .Concat(staff.Select(s => "Delete - Name: " + s))
                .Concat(doctors.Select(s => "LINQ with WebDataContext - Name: " + s.Split(',')[0]))
                .Concat(doctors.Select(s => "LINQ with HospitalEntities - Name: " + s.Split(',')[0])).ToArray();
            Assert.Equal(expected, lines);
            // The table must match what it held before the run, so the program's insert, update
            // and delete leave no rows behind.
            Assert.Equal(staff, Staff());
            // Requesting the Patient entity set must give 403, so the service does not expose it.
            Assert.Equal(HttpStatusCode.Forbidden, WebTests.Http("http://localhost:1778/HospitalDataService.svc/Patient").status);
        }

        [Theory]
        [InlineData(true, "Hello Suffix")]
        [InlineData(false, "Hello ")]
        public void Service1Operations(bool boolValue, string expected)
        {
            XNamespace tempuri = "http://tempuri.org/", types = "http://schemas.datacontract.org/2004/07/HospitalService";
            const string url = "http://localhost:1778/Service1.svc";
            // GetData with 7 answers with its text in the response element.
            var (status, data) = WebTests.Soap(url, "http://tempuri.org/IService1/GetData", new XElement(tempuri + "GetData", new XElement(tempuri + "value", 7)));
            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal("You entered: 7", data.Value);

            var (_, composite) = WebTests.Soap(url, "http://tempuri.org/IService1/GetDataUsingDataContract", new XElement(tempuri + "GetDataUsingDataContract",
                new XElement(tempuri + "composite", new XElement(types + "BoolValue", boolValue), new XElement(types + "StringValue", "Hello "))));
            // With BoolValue true the service appends a suffix to StringValue; with false the text
            // comes back unchanged.
            Assert.Equal(expected, (string)composite.Descendants(types + "StringValue").Single());
        }
    }
}

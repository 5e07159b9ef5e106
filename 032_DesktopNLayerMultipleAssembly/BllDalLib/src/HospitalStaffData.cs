/*
 * Writes one staff row to the HospitalStaff table. Each call opens a fresh SQL Server connection
 * from the configured connection string, and the using blocks close it again when the insert ends.
 */
using System.Configuration;
using System.Data.SqlClient;

namespace BllDalLib.DAL
{
    /// <summary>The HospitalStaff table of the Hospital database named by the program's
    /// HospitalConnectionString.</summary>
    public class HospitalStaffData
    {
        public void Insert(string name, string position)
        {
            string connectionString = ConfigurationManager.ConnectionStrings["HospitalConnectionString"].ConnectionString;
            using (SqlConnection cn = new SqlConnection(connectionString))
            using (SqlCommand insertCommand = new SqlCommand(
                "insert into HospitalStaff (Name, Position) values (@Name, @Position)", cn))
            {
                // The values go in as parameters, so quotes in a name cannot break the SQL text.
                insertCommand.Parameters.AddWithValue("@Name", name);
                insertCommand.Parameters.AddWithValue("@Position", position);
                cn.Open();
                insertCommand.ExecuteNonQuery();
            }
        }
    }
}

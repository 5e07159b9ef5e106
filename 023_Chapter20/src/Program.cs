/*
 * Runs a sequence of separate demonstrations against a Patient table through ADO.NET. First it
 * reads rows with a data reader, then it runs parameterized insert, update and delete statements
 * and a stored procedure, each on its own short-lived connection. Next it fills a DataSet through
 * an adapter, edits rows in memory and writes them back with the adapter's commands. Finally it
 * builds an in-memory staff table, links it to patients with a relation, and queries the rows
 * through LINQ.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Chapter_20 {
  class Program {
    static void Main(string[] args) {
      string connectionString = "Data Source=dbserver.example;Initial Catalog=Hospital;Integrated Security=True";
      string commandString = "select * from Patient";

      // Each block opens its own connection, and the using statements close and dispose it, along
      // with its command and reader, even if a call throws.
      using (SqlConnection cn = new SqlConnection(connectionString))
      using (SqlCommand cmd = new SqlCommand(commandString, cn)) {
        cn.Open();
        using (SqlDataReader reader = cmd.ExecuteReader()) {
          while (reader.Read()) {
            // The indexer looks the column up by name on every row.
            Console.WriteLine("Name: {0}", reader["Name"]);
          }
        }
      }

      using (SqlConnection cn = new SqlConnection(connectionString))
      using (SqlCommand cmd = new SqlCommand(commandString, cn)) {
        cn.Open();
        using (SqlDataReader reader = cmd.ExecuteReader()) {
          // The ordinal is looked up once before the loop, so each row reads by index; GetString
          // then needs the value to be a non-null string.
          int ordinal = reader.GetOrdinal("Name");
          while (reader.Read()) {
            Console.WriteLine("Name: {0}", reader.GetString(ordinal));
          }
        }
      }

      string insertString =
         "insert into Patient (Name, DoctorID) values (@Name, @DoctorID)";
      using (SqlConnection cn = new SqlConnection(connectionString))
      using (SqlCommand insertCommand = new SqlCommand(insertString, cn)) {
        // AddWithValue infers each parameter's SQL type from the .NET value, here a string and an
        // int.
        insertCommand.Parameters.AddWithValue("@Name", "Joe");
        insertCommand.Parameters.AddWithValue("@DoctorID", 1);
        cn.Open();
        insertCommand.ExecuteNonQuery();
      }

      string updateString =
         "update Patient set Name = @Name, DoctorID = @DoctorID where PatientID = @PatientID";
      using (SqlConnection cn = new SqlConnection(connectionString))
      using (SqlCommand updateCommand = new SqlCommand(updateString, cn)) {
        updateCommand.Parameters.AddWithValue("@PatientID", 6);
        updateCommand.Parameters.AddWithValue("@Name", "JoeM");
        updateCommand.Parameters.AddWithValue("@DoctorID", 1);
        cn.Open();
        // ExecuteNonQuery's row count is discarded, so a PatientID that matches no row changes
        // nothing and raises no error.
        updateCommand.ExecuteNonQuery();
      }

      string deleteString =
         "delete from Patient where PatientID = @PatientID";

      using (SqlConnection cn = new SqlConnection(connectionString))
      using (SqlCommand deleteCommand = new SqlCommand(deleteString, cn)) {
        deleteCommand.Parameters.AddWithValue("@PatientID", 6);
        cn.Open();
        deleteCommand.ExecuteNonQuery();
      }

      using (SqlConnection cn = new SqlConnection(connectionString))
      using (SqlCommand insertStoredProcedure = new SqlCommand("InsertPatient", cn)) {
        // With StoredProcedure, the command text is taken as the procedure name and the parameters
        // are passed to it by name.
        insertStoredProcedure.CommandType = CommandType.StoredProcedure;
        insertStoredProcedure.Parameters.AddWithValue("@Name", "Joe");
        insertStoredProcedure.Parameters.AddWithValue("@DoctorID", 1);
        cn.Open();
        insertStoredProcedure.ExecuteNonQuery();
      }

      {
        // This connection is never opened here; Fill and Update open a closed connection
        // themselves and close it afterwards.
        SqlConnection cn = new SqlConnection(connectionString);
        DataSet ds = new DataSet();

        SqlDataAdapter adapter = new SqlDataAdapter(
            @"select * from Patient", cn);

        string insertCommand =
           "insert into Patient (Name, DoctorID) values (@Name, @DoctorID)";
        SqlCommand insert = new SqlCommand(insertCommand, cn);

        insert.Parameters.AddRange(new SqlParameter[] {
          new SqlParameter() { 
                // SourceColumn binds the parameter to a DataRow column, so on Update each changed
                // row's value fills it; with no SqlDbType, the type comes from that value.
                ParameterName = "@Name", 
                SourceColumn = "Name"
            },
          new SqlParameter() { 
                ParameterName = "@DoctorID", 
                SourceColumn = "DoctorID", 
                SqlDbType = SqlDbType.Int
          }
        });
        adapter.InsertCommand = insert;

        string updateCommand =
          "update Patient set Name = @Name, DoctorID = @DoctorID where PatientID = @PatientID";
        SqlCommand update = new SqlCommand(updateCommand, cn);

        update.Parameters.AddRange(new SqlParameter[] {
          new SqlParameter() {
                ParameterName = "@Name", 
                SourceColumn = "Name"
          },
          new SqlParameter() { 
                ParameterName = "@DoctorID", 
                SourceColumn = "DoctorID", 
                SqlDbType = SqlDbType.Int
          },
          new SqlParameter() { 
                ParameterName = "@PatientID", 
                SourceColumn = "PatientID", 
                SqlDbType = SqlDbType.Int
          }
        });            
        adapter.UpdateCommand = update;

        string deleteCommand =
          "delete from Patient where PatientID = @PatientID";
        SqlCommand delete = new SqlCommand(deleteCommand, cn);
        delete.Parameters.Add(new SqlParameter() { 
               ParameterName = "@PatientID", 
               SourceColumn = "PatientID", 
               SqlDbType = SqlDbType.Int
        });
        adapter.DeleteCommand = delete;

        // Fill creates the Patients table from the query's columns and loads its rows as
        // Unchanged.
        adapter.Fill(ds, "Patients");

        DataTable patients = ds.Tables["Patients"];
        foreach (DataRow patient in patients.Rows) {
          Console.WriteLine("Patient Name: {0}", patient["Name"]);
        }

        DataRow newPatient = patients.NewRow();
        // The insert command has no @PatientID, so this placeholder is never sent and the database
        // supplies the real key.
        newPatient["PatientID"] = -1;
        newPatient["Name"] = "Jane";
        newPatient["DoctorID"] = 1;
        // Adding the row marks it Added, so Update will run the insert command for it.
        patients.Rows.Add(newPatient);
        // This marks the first row Modified for the update command; if Fill returned no rows,
        // Rows[0] is the row just added, and it stays Added.
        patients.Rows[0]["Name"] = patients.Rows[0]["Name"] + "X";

        foreach (DataRow p in patients.Rows) {
          // The as cast turns a DBNull name into null instead of throwing.
          if ((p["Name"] as string) == "Joe") {
            // Deleting a loaded row only marks it Deleted for the delete command, but deleting an
            // Added row removes it from the collection; the break ends the loop before the
            // enumerator could see that change.
            p.Delete();
            break;
          }
        }

        // Update runs the insert, update or delete command that matches each row's state, then
        // accepts the changes.
        adapter.Update(ds, "Patients");

        DataTable doctors = new DataTable("HospitalStaff");

        doctors.Columns.AddRange(new DataColumn[] { 
              new DataColumn("HospitalStaffID", typeof(int)),
              new DataColumn("Name"),
              new DataColumn("Position") 
        });
        
        DataRow doctor = doctors.NewRow();
        doctor["HospitalStaffID"] = 1;
        doctor["Name"] = "Marcus";
        doctor["Position"] = "Doctor";
        doctors.Rows.Add(doctor);
        
        doctor = doctors.NewRow();
        doctor["HospitalStaffID"] = 2;
        doctor["Name"] = "George";
        doctor["Position"] = "Nurse";
        doctors.Rows.Add(doctor);

        // The keys make HospitalStaffID and PatientID unique, and the Patients key is what lets
        // Rows.Find work.
        doctors.PrimaryKey = new DataColumn[] { doctors.Columns["HospitalStaffID"] };
        patients.PrimaryKey = new DataColumn[] { patients.Columns["PatientID"] };

        ds.Tables.Add(doctors);
        // Adding the relation also adds a foreign-key constraint, so it fails if any patient's
        // DoctorID matches no HospitalStaffID.
        ds.Relations.Add(new DataRelation(
              "StaffPatients",
              doctors.Columns["HospitalStaffID"], // Parent
              patients.Columns["DoctorID"]));     // Child

        // Find needs the PrimaryKey set just above. Jane's row still holds the key it was added
        // with, since Update does not read back the one the database gave it.
        DataRow janeRow = patients.Rows.Find(newPatient["PatientID"]);
        // The new row's DoctorID is 1, so this returns the staff row whose HospitalStaffID is 1.
        DataRow janeDoctor = janeRow.GetParentRow("StaffPatients");
        Console.WriteLine("Jane's Doctor: {0}", janeDoctor["Name"]);

        // This yields every patient row whose DoctorID is 1, including the one added above.
        foreach (DataRow janesPatients in janeDoctor.GetChildRows("StaffPatients")) {
          Console.WriteLine("Janes Doctor, {0}'s Patient: {1}", janeDoctor["Name"], janesPatients["Name"]);
        }

        DataTable p2 = ds.Tables["Patients"];
        // The identity Select only wraps the rows lazily; nothing runs until the foreach.
        var patientRows = p2.AsEnumerable().Select(patient => patient);
        foreach (var patient in patientRows) {
          Console.WriteLine("Enumerable Patient: {0}", patient["Name"]);
        }

        // The query is deferred and filters the rows only when the foreach below enumerates it.
        var patientRows2 =
        from patient in p2.AsEnumerable()
        where patient.Field<string>("Name").StartsWith("George")
        select patient;
        foreach (var patient in patientRows2) {
          Console.WriteLine("Strongly Typed Patient Field: {0}", patient.Field<string>("Name"));
        }
      }

      // Waiting for a key keeps the console window open.
      Console.ReadKey();
    }
  }
}

/*
 * Runs Entity Framework reads and writes against two object contexts. The add, update and delete
 * methods work on Doctor rows named "90210" through CustomHospitalEntities, and two query methods
 * read the same Doctors set, one by LINQ and one by Entity SQL. SelectEntitySql projects
 * HospitalStaff columns from HospitalEntities. Each method opens and disposes its own context.
 * After UpdateDoctor appends "-0000", that row no longer matches DeleteDoctor's filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using CustomHospital;
using HospitalModel;
using System.Data.Common;

namespace Chapter_22
{
    class Program
    {
        static void Main(string[] args)
        {
            // Only this query runs, and its rows come from HospitalStaff, not from Doctors.
            SelectEntitySql();
            // Blocks until a key is pressed so the printed output stays visible.
            Console.ReadKey();
        }

        #region Update Methods
        /// <summary>
        /// Delete Model0.Doctor where Name='90210'
        /// </summary>
        private static void DeleteDoctor()
        {
            using (CustomHospitalEntities custHospital = new CustomHospitalEntities())
            {
                // Build basic query
                IQueryable<Doctor> query =
                    from doc in custHospital.Doctors
                    where doc.Name == "90210"
                    select doc;

                // ToList runs the query once and loads each match into the context before any is
                // marked; with no match the list is empty and SaveChanges deletes nothing.
                List<Doctor> docs = query.ToList();
                // DeleteObject only marks each entity as Deleted; the rows are removed when
                // SaveChanges runs.
                docs.ForEach(doc => custHospital.DeleteObject(doc));

                custHospital.SaveChanges();

                // Enumerating Doctors runs a new store query, so the printed names reflect what
                // SaveChanges wrote.
                foreach (Doctor doc in custHospital.Doctors)
                {
                    Console.WriteLine("Name: {0}", doc.Name);
                }
            }
        }

        /// <summary>
        /// Updates Model0.Doctor.Name Where Name='90210'
        /// </summary>
        private static void UpdateDoctor()
        {
            using (CustomHospitalEntities custHospital = new CustomHospitalEntities())
            {
                // Build basic query
                IQueryable<Doctor> query =
                    from doc in custHospital.Doctors
                    where doc.Name == "90210"
                    select doc;

                // At least one doctor named "90210" must exist, because FirstOrDefault yields null
                // otherwise and the next line throws.
                Doctor doctorOne = query.FirstOrDefault();
                // For example, "90210" becomes "90210-0000"; the tracker records the change and
                // SaveChanges writes it.
                doctorOne.Name += "-0000";

                custHospital.SaveChanges();

                foreach (Doctor doc in custHospital.Doctors)
                {
                    Console.WriteLine("Name: {0}", doc.Name);
                }
            }
        }

        /// <summary>
        /// AddTo Model0.Doctor Values Name='90210'
        /// </summary>
        private static void AddNewDoctor()
        {
            using (CustomHospitalEntities custHospital = new
            CustomHospitalEntities())
            {
                Doctor newDoctor = new Doctor();
                newDoctor.Name = "90210";
                // AddObject registers the entity in the Doctors entity set as Added; ID is not set
                // here and keeps its default 0 on the object.
                custHospital.AddToDoctors(newDoctor);
                custHospital.SaveChanges();

                foreach (Doctor doc in custHospital.Doctors)
                {
                    Console.WriteLine("Name: {0}", doc.Name);
                }
            }
        }
        #endregion

        #region Query Methods
        /// <summary>
        /// from doc1 in Model0.Doctor select doc1
        /// </summary>
        private static void PerformLINQQuery()
        {
            using (CustomHospitalEntities custHospital = new CustomHospitalEntities())
            {
                var query = from doc in custHospital.Doctors
                            select doc;
                foreach (var item in query)
                {
                    Console.WriteLine("Name: {0}", item.Name);
                }
            }
        }
        /// <summary>
        /// Selects entire entity
        /// </summary>
        private static void SelectCustomEntity()
        {
            using (CustomHospitalEntities custHospital = new
            CustomHospitalEntities())
            {
                // Entity SQL "select value" returns whole Doctor entities rather than rows, which
                // is why the query is typed ObjectQuery<Doctor>.
                ObjectQuery<Doctor> docQuery = new
                ObjectQuery<Doctor>("select value Doc from CustomHospitalEntities.Doctors as Doc", custHospital);

                foreach (var result in docQuery)
                {
                    Console.WriteLine("Name: {0}", result.Name);
                }
            }
        }

        /// <summary>
        /// Prints the name of the staff where they are a doctor.
        /// </summary>
        private static void SelectEntitySql()
        {
            using (HospitalEntities hospital = new HospitalEntities())
            {
                // Projecting two columns yields DbDataRecord rows instead of entities, in
                // select-list order: index 0 is Name and 1 is Position. Only staff whose Position
                // equals 'Doctor' exactly are returned.
                ObjectQuery<DbDataRecord> staffQuery =
                    new ObjectQuery<DbDataRecord>("select Staff.Name, Staff.Position from HospitalEntities.HospitalStaff as Staff where Staff.Position = 'Doctor'", hospital);

                foreach (var result in staffQuery)
                {
                    // GetString(0) reads Name; Position is selected but not printed.
                    Console.WriteLine("Doctor: {0}", result.GetString(0));
                }
            }
        }
        #endregion
    }
}

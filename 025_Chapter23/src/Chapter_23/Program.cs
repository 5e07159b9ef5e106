/*
 * Runs create, read, update and delete operations against a hospital staff data service at a fixed
 * local address, then two LINQ queries, and prints each result to the console. Every method builds
 * its own WebDataContext on the same URI, so no tracked state is shared between them; they
 * interact only through the data held by the service. The order in Main matters: the insert
 * creates a staff member named 'No', the update needs that record to exist, and the delete then
 * removes every 'No' record.
 */
using System;
using System.Linq;
using System.Security.Principal;
using System.Linq.Expressions;
using Microsoft.Data.WebClient;

namespace Chapter_23
{
    class Program
    {
        static void Main(string[] args)
        {
            QueryDataService();
            InsertDataServiceEntity();
            UpdateDataServiceEntity();
            DeleteDataServiceEntity();
            PerformLinqQueryWithWebDataContext();
            PerformLinqQueryWithHospitalEntities();
            // Holds the console window open until a key is pressed, so the printed results stay
            // visible.
            Console.ReadKey();
        }
        /// <summary>
        /// Uses the typed HospitalEntities context, whose HospitalStaff property supplies the query
        /// root, instead of naming the entity set by string; ToList enumerates the composed filter
        /// and projection.
        /// </summary>
        static void PerformLinqQueryWithHospitalEntities() {
             Uri svcUri = new Uri("http://localhost:1778/HospitalDataService.svc");
            HospitalModel.HospitalEntities webCtx = new HospitalModel.HospitalEntities(svcUri);

             var docs = from doc in webCtx.HospitalStaff
                        where doc.Position == "Doctor"
                        select new
                        {
                            doc.Name
                        };
            docs.ToList().ForEach(doc => Console.WriteLine(
                "LINQ with HospitalEntities - Name: {0}",
                doc.Name));
}

        static void PerformLinqQueryWithWebDataContext()
        {
            // Bind to the HospitalDataService WCF service
            Uri svcUri = new Uri("http://localhost:1778/HospitalDataService.svc");
            WebDataContext webCtx = new WebDataContext(svcUri);

            // Same Doctor filter and Name projection as the HospitalEntities version, but the
            // query root comes from CreateQuery with an explicit entity-set path.
            WebDataQuery<HospitalModel.HospitalStaff> docs = webCtx.CreateQuery<HospitalModel.HospitalStaff>("/HospitalStaff");
            var query = from doc in docs
                        where doc.Position == "Doctor"
                        select new
                        {
                            doc.Name
                        };
            query.ToList().ForEach(doc => Console.WriteLine(
                "LINQ with WebDataContext - Name: {0}", doc.Name));
        }

        static void DeleteDataServiceEntity()
        {
            WebDataQuery<HospitalModel.HospitalStaff> docs;

            // Bind to the HospitalDataService WCF service
            Uri svcUri = new Uri("http://localhost:1778/HospitalDataService.svc");
            WebDataContext webCtx = new WebDataContext(svcUri);
            // OverwriteChanges lets entities read back from the service replace values the context
            // already tracks, so the final listing shows server state after SaveChanges.
            webCtx.MergeOption = MergeOption.OverwriteChanges;

            // Query the HospitalDataService for the staff whose name is 'No'
            docs = webCtx.CreateQuery<HospitalModel.HospitalStaff>("/HospitalStaff?$filter=Name eq 'No'");

            // Mark each staff member whose name is 'No' for deletion
            docs.ToList().ForEach(doc => webCtx.DeleteObject(doc));

            // Delete staff whose name is 'No'
            webCtx.SaveChanges();

            // Print all Staff
            docs = webCtx.CreateQuery<HospitalModel.HospitalStaff>("/HospitalStaff");
            // The filter marked every staff member named 'No', including duplicates left by
            // earlier runs, and not just the first. This listing is queried again after
            // SaveChanges, so it reflects those deletions.
            docs.ToList().ForEach(doc => Console.WriteLine("Delete - Name: {0}, Position: {1}", doc.Name, doc.Position));
        }

        static void UpdateDataServiceEntity()
        {
            // Bind to the HospitalDataService WCF service
            Uri svcUri = new Uri("http://localhost:1778/HospitalDataService.svc");
            // The query below uses $top=1 to return at most one record; indexing the array at 0
            // throws IndexOutOfRangeException if no staff member named 'No' exists.
            WebDataContext webCtx = new WebDataContext(svcUri);
            webCtx.MergeOption = MergeOption.OverwriteChanges;

            // Query the HospitalDataService for the staff whose name is 'No'
            WebDataQuery<HospitalModel.HospitalStaff> docs = webCtx.CreateQuery<HospitalModel.HospitalStaff>("/HospitalStaff?$filter=Name eq 'No'&$top=1");

            // Find the first staff member whose name is 'No'
            HospitalModel.HospitalStaff doc = docs.ToArray()[0];

            // Update position to nurse
            doc.Position = "Nurse";

            // Mark the object as updated
            webCtx.UpdateObject(doc);

            // Save the data service with changes
            webCtx.SaveChanges();

            // Print all Staff
            docs = webCtx.CreateQuery<HospitalModel.HospitalStaff>("/HospitalStaff");
            // Lists all staff after the update has been saved, so the changed record appears with
            // Position 'Nurse'.
            docs.ToList().ForEach(resDoctor => Console.WriteLine(
                "Update - Name: {0}, Position: {1}",
                resDoctor.Name, resDoctor.Position));
        }

        static void InsertDataServiceEntity()
        {
            Uri svcUri = new Uri("http://localhost:1778/HospitalDataService.svc");
            WebDataContext webCtx = new WebDataContext(svcUri);

            // HospitalStaffID is not set here, so it keeps its default of 0 on the client.
            HospitalModel.HospitalStaff doc = new HospitalModel.HospitalStaff()
            {
               Name = "No",
                Position = "Doctor"
            };

            // "HospitalStaff" names the entity set the object is added to; nothing is sent until
            // SaveChanges on the next line.
            webCtx.AddObject("HospitalStaff", doc);
            webCtx.SaveChanges();

            // Print all doctors
            WebDataQuery<HospitalModel.HospitalStaff> docs = webCtx.CreateQuery<HospitalModel.HospitalStaff>("/HospitalStaff?$filter=Position eq 'Doctor'");
            // The listing filters on Position, so the new 'No' Doctor appears alongside any
            // existing doctors.
            docs.ToList().ForEach(resDoctor => Console.WriteLine(
                "Insert - Name: {0}, Position: {1}", resDoctor.Name, resDoctor.Position));
        }

        static void QueryDataService()
        {
            // Bind to the HospitalDataService WCF service
            Uri svcUri = new Uri("http://localhost:1778/HospitalDataService.svc");
            // Lists every staff name before any insert, update or delete has run.
            WebDataContext webCtx = new WebDataContext(svcUri);

            // Query the staff
            WebDataQuery<HospitalModel.HospitalStaff> docs = webCtx.CreateQuery<HospitalModel.HospitalStaff>("/HospitalStaff");

            // Print all staff
            docs.ToList().ForEach(doc => Console.WriteLine(
                "Name: {0}", doc.Name));
        }
    }
}

/*
 * Builds small in-memory lists of staff and patients, runs a series of LINQ operators over them
 * and prints each result to the console. Queries against a HospitalDataContext are mixed in. Most
 * queries are deferred: each one runs only when a foreach, ForEach or aggregate call enumerates
 * it, and it reads records as the list stands at that moment. Partway through, a duplicate nurse
 * and a TempStaffMember are appended to records. From then on the Distinct, OfType, Any,
 * Skip/Take, lookup, SequenceEqual and Concat steps see five entries instead of three.
 * MedicalOffice is a separate holder of named staff roles.
 */
using System;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using Hospital_Web;

namespace Chapter_19
{
    class Program
    {
        static void Main(string[] args)
        {
            // Seed data for the in-memory queries below, in this order: Marcus is the only Doctor,
            // and Nancy and Chris are Nurses.
            var records = new List<StaffMember>
            {
                new StaffMember {
                    Name = "Marcus", Position = "Doctor" },
                new StaffMember {
                    Name = "Nancy", Position = "Nurse" },
                new StaffMember {
                    Name = "Chris", Position = "Nurse" },
            };

            // Project The Whole Record
            var names_2 =
                records.Select(staffMbr => staffMbr);

            foreach (var staffMbr in names_2)
            {
                Console.WriteLine(staffMbr.Name);
            }

            // Projects each record into a StaffMbrAbbr that has only Name set.
            var names_7 =
                from staffMbr in records
                select new StaffMbrAbbr { Name = staffMbr.Name };

            // Selects into an anonymous type whose only property is Name, so the loop below can
            // read Name from it.
            var names_9 =
                from staffMbr in records
                select new { staffMbr.Name };

            foreach (var staffMbr in names_9)
            {
                Console.WriteLine(staffMbr.Name);
            }

            var names_11 =
                from staffMbr in records
                where staffMbr.Position == "Nurse"
                select staffMbr.Name;

            foreach (var staffMbr in names_11)
            {
                Console.WriteLine(staffMbr);
            }

            // The filter keeps Nancy and Chris, and the ordering then prints Chris before Nancy.
            var names_13 =
                from staffMbr in records
                where staffMbr.Position == "Nurse"
                orderby staffMbr.Name
                select staffMbr.Name;

            foreach (var staffMbr in names_13)
            {
                Console.WriteLine("Name: {0}", staffMbr);
            }

            // Sorts by Position descending, then by Name ascending, so "Nurse" comes before
            // "Doctor": Chris, Nancy, Marcus.
            var names_15 =
                from staffMbr in records
                orderby staffMbr.Position descending, staffMbr.Name
                select new { staffMbr.Name, staffMbr.Position };

            foreach (var staffMbr in names_15)
            {
                Console.WriteLine("Name: {0}, Position: {1}", staffMbr.Name, staffMbr.Position);
            }

            // Each group key appears once, in the order it first occurs in records, so this prints
            // Doctor and then Nurse.
            var groupByQuery =
                from staffMbr in records
                group staffMbr by staffMbr.Position into staffMbrGroup
                select staffMbrGroup.Key;

            foreach (var groupKey in groupByQuery)
            {
                Console.WriteLine("Group: {0}", groupKey);
            }

            // The Doolittle patient has no staff member with that name, so the inner join below
            // drops it.
            var patients = new List<PatientObject>
            {
                new PatientObject {Doctor = "Marcus", Name = "George" },
                new PatientObject {Doctor = "Doolittle", Name = "Cat" },
                new PatientObject {Doctor = "Marcus", Name = "Jane" },
            };

            // Yields one row per matching pair: Marcus/George and Marcus/Jane. Staff members
            // without patients produce no rows.
            var innerJoinQuery =
                from doctor in records
                join patient in patients on doctor.Name equals patient.Doctor
                select new { Doctor = doctor.Name, Patient = patient.Name };

            foreach (var doctor in innerJoinQuery)
            {
                Console.WriteLine("Doctor: {0}, Patient: {1}",
                    doctor.Doctor, doctor.Patient);
            }

            // Complex, Nested, GroupJoin with 3rd Lambda
            var groupJoinMethod =
                records.GroupJoin(
                    patients,
                    doctor => doctor.Name,
                    patient => patient.Doctor,
                    (doctor, PatientGroup) =>
                        new { doctor.Name, Patients = PatientGroup });

            foreach (var doctorGroup in groupJoinMethod)
            {
                foreach (var patient in doctorGroup.Patients)
                {
                    Console.WriteLine("Patient: {0}", patient.Name);
                }
            }

            // The data context owns the database connection and change tracking for all the db
            // queries below.
            var db = new HospitalDataContext();

            // The Where runs on the context's table, and a query is sent to the database each time
            // the result is enumerated.
            var hospitalStaffMethodLambda =
                db.HospitalStaffs.Where(
                    doctor => doctor.Position == "Doctor");

            foreach (var doctor in hospitalStaffMethodLambda)
            {
                Console.WriteLine("Doctor: {0}", doctor.Name);
            }

            // Sends any inserts, updates and deletes tracked by this context to the database.
            db.SubmitChanges();

            // This is a new query object, so enumerating it queries the database again.
            var doctorListToUpdateMethod = db.HospitalStaffs.Where(
                doctor => doctor.Position == "Doctor");

            foreach (var member in doctorListToUpdateMethod)
            {
                Console.WriteLine("Member: {0}", member.Name);
            }

            // Get Multiple Results
            var doctor2QueryExpr =
                db.GetDoctors();

            foreach (var doctorResult in doctor2QueryExpr)
            {
                Console.WriteLine("Doctor: {0}", doctorResult.Name);
            }

            // The Select is applied to whatever sequence the context's Doctors method returns.
            var credentialNameLambda =
                db.Doctors().Select(docName => docName.Name);

            foreach (var credentialname in credentialNameLambda)
            {
                Console.WriteLine("Doctor Name: {0}", credentialname);
            }

            var staffMemberDecendingMethod =
                records.Select(staff => staff);

            // Reverse buffers the whole source before it yields anything, so this prints Chris,
            // Nancy, Marcus.
            var reverseMethod =
                staffMemberDecendingMethod.Reverse();

            foreach (var staffMbr in reverseMethod)
            {
                Console.WriteLine(staffMbr.Name);
            }

            // This entry has the same Name and Position as an existing record, which gives
            // Distinct below a duplicate to work with.
            records.Add(new StaffMember { Name = "Chris", Position = "Nurse" });

            records.ForEach(staff =>
                Console.WriteLine("Name: {0}, Position: {1}",
                                        staff.Name, staff.Position)
                            );

            var distinctMethod =
                records.Select(staff => staff);

            // A StaffMember instance is passed as the IEqualityComparer<StaffMember>. Which of the
            // two Chris/Nurse entries survive depends on that comparer's Equals and GetHashCode.
            var distinctMethodpt2 =
                distinctMethod.Distinct(new StaffMember());

            foreach (var staffMbr in distinctMethodpt2)
            {
                Console.WriteLine("Name: {0}, Position: {1}", staffMbr.Name, staffMbr.Position);
            }

            // A TempStaffMember is accepted into the List<StaffMember>, which is what lets OfType
            // below pick it out again.
            records.Add(
                    new TempStaffMember
                    {
                        Name = "Pat",
                        Position = "Visiting Intern"
                    }
                    );

            var tempStaffMemberMethod =
                records.Select(staff => staff);

            // OfType keeps only the elements that are TempStaffMember instances, so only Pat
            // prints.
            var tempStaffMemberMethodpt2 =
                tempStaffMemberMethod.OfType<TempStaffMember>();

            foreach (var tempStaff in tempStaffMemberMethodpt2)
            {
                Console.WriteLine("Name: {0}", tempStaff.Name);
            }

            // Returns True or False
            var any1Lambda = records.Select(staff => staff);

            // Any stops at the first match. None of the five current Positions is "Veterinarian",
            // so this prints False.
            var any1 = any1Lambda.Any(staff => staff.Position == "Veterinarian");

            Console.WriteLine("Any Veterinarians: {0}", any1);

            // Flattens each staff member's Patients collection into one sequence. Staff with no
            // patients add nothing.
            var allPatientsLambda =
                db.HospitalStaffs.SelectMany(staff => staff.Patients);

            foreach (var patient in allPatientsLambda)
            {
                Console.WriteLine("Patient Name: {0}", patient.Name);
            }

            // With a skip of 0 and a take of 3, the five current records yield Marcus, Nancy and
            // Chris.
            var skipTakeInt = 0;
            var takeTakeInt = 3;

            // Skip The First n Elements
            var skip1Method =
                records.Skip(skipTakeInt);

            // Take The Next n Elements
            var take1Method =
                skip1Method.Take(takeTakeInt);

            foreach (var staff in take1Method)
            {
                Console.WriteLine("Staff Member: {0}", staff.Name);
            }

            // Project The Whole Record
            Expression<Func<HospitalStaff, HospitalStaff>> staffNames =
                staff => staff;

            // Project The Staff Member Of Each Patient
            Expression<Func<Patient, HospitalStaff>> patientName =
                patient => patient.HospitalStaff;

            // Group Join
            var result = db.HospitalStaffs.GroupJoin(
                db.Patients, // Patients Object
                staffNames, // Staff Members In the HospitalStaff Table
                patientName, // Patients With a Specific HospitalStaff Value
                                // The Key Being HospitalStaff
                (staff, patientList) =>
                    new { StaffMemberName = staff.Name, Patients = patientList } // Each Staff Member Is Provided With A List of Patients
                );                                                         // Who HospitalStaff Values Equal Our HospitalStaff In Staff Names

            // Loop Over Our {HospitalStaff, List<Patients>} Provided By
            // Group Join
            foreach (var staff in result)
            {
                Console.WriteLine("Doctor: {0}: ", staff.StaffMemberName); // Staff Member Name For That HospitalStaff In Their Object
                                                                                // Alows Us To Determine Which Doctor Has Which Patients

                foreach (var patient in staff.Patients)                     // Patients Values For Each StaffMemberPatientGroup
                {
                    Console.WriteLine("    Patient: {0}", patient.Name);    // The Name Of That Patient From Our Patients List
                }
            }

            // Turn Our List Into A Lookup And Can Search For Keys!
            var lookup =
                records.ToLookup(staff => staff.Position);

            foreach (var staff in lookup)
            {
                Console.WriteLine("Key: {0}", staff.Key);

                foreach (var staffValue in staff)
                {
                    Console.WriteLine("    Name: {0}", staffValue.Name);
                }
            }

            // The new PatientObject is created once as the argument, so all 20 elements are the
            // same reference.
            var patientList = Enumerable.Repeat(
                new PatientObject { Name = "John", Doctor = "Marcus" }, 20);

            foreach (var patient in patientList)
            {
                Console.WriteLine("Repeated Patient Name: {0}", patient.Name);
            }

            var records2 = new List<StaffMember>
            {
                new StaffMember {
                    Name = "Marcus", Position = "Doctor" },
                new StaffMember {
                    Name = "Nancy", Position = "Nurse" },
                new StaffMember {
                    Name = "Chris", Position = "Nurse" },
            };

            // records now has five entries and records2 has three, so the lengths differ and this
            // is False whatever the element comparison.
            var equals = records.SequenceEqual(records2);

            Console.WriteLine("SequenceEqual: {0}", equals);

            // No record is named "Hyde", so the result is null. A second matching record would
            // make SingleOrDefault throw instead.
            var singleorDefault =
                records.SingleOrDefault(staff => staff.Name == "Hyde" && staff.Position == "Doctor");

            // ToList copies records into a new list, and ForEach then runs on that copy.
            records.ToList()
                .ForEach(staff =>
                    Console.WriteLine("List Name: {0}", staff.Name));

            // Lazily yields all five records followed by the three in records2, so eight names
            // print.
            var concat =
                records.Concat(records2);

            foreach (var staff in concat)
            {
                Console.WriteLine("Concat Name: {0}", staff.Name);
            }

            // Only Marcus has Position "Doctor", so the count is 1.
            var countMethod = records.Where(doc => doc.Position == "Doctor").Count();

            // Waits for a key press so the console output stays visible.
            Console.ReadKey();
        }
    }

    /// <summary>
    /// Holds seven StaffMember roles of one office as settable properties. Neither constructor
    /// assigns them, so each role is null until it is set.
    /// </summary>
    class MedicalOffice
    {
        public MedicalOffice()
        {
        }

        public MedicalOffice(StaffMember mbr)
        {
        }

        public StaffMember Doctor { get; set; }
        public StaffMember LeadNurse { get; set; }
        public StaffMember AssistantNurse { get; set; }
        public StaffMember Intern1 { get; set; }
        public StaffMember Intern2 { get; set; }
        public StaffMember Intern3 { get; set; }
        public StaffMember Intern4 { get; set; }
    }
}

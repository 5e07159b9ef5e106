/*
 * StaffMember holds one name, and MedicalOffice holds seven StaffMember slots (a doctor, two
 * nurses and four interns), each exposed through a plain read-write property. Offices are built
 * empty and filled by setting those properties afterwards, with no checks on the values.
 */
namespace Chapter_15
{
    class StaffMember
    {
        private string name;

        /// <summary>
        /// Leaves the name null until Name is set.
        /// </summary>
        public StaffMember()
        { }

        public StaffMember(string name)
        {
            this.Name = name;
        }
        public string Name { get => name; set => name = value; }
    }

    class MedicalOffice
    {
        /// <summary>
        /// Every slot starts null, and the same StaffMember may be assigned to several slots.
        /// </summary>
        private StaffMember doctor;
        private StaffMember leadNurse;
        private StaffMember assistantNurse;
        private StaffMember intern1;
        private StaffMember intern2;
        private StaffMember intern3;
        private StaffMember intern4;

        public MedicalOffice()
        { }

        public MedicalOffice(StaffMember mbr)
        { }


        public StaffMember Doctor { get => doctor; set => doctor = value; }
        public StaffMember LeadNurse { get => leadNurse; set => leadNurse = value; }
        public StaffMember AssistantNurse { get => assistantNurse; set => assistantNurse = value; }
        public StaffMember Intern1 { get => intern1; set => intern1 = value; }
        public StaffMember Intern2 { get => intern2; set => intern2 = value; }
        public StaffMember Intern3 { get => intern3; set => intern3 = value; }
        public StaffMember Intern4 { get => intern4; set => intern4 = value; }
    }
}

using System.Collections.Generic;

namespace Chapter_19
{
    /// <summary>A staff record; as an IEqualityComparer it takes two records with the same Name and
    /// Position for one.</summary>
    class StaffMember : IEqualityComparer<StaffMember>
    {
        public string Name { get; set; }
        public string Position { get; set; }

        public bool Equals(StaffMember x, StaffMember y)
        {
            return x.Name == y.Name && x.Position == y.Position;
        }

        public int GetHashCode(StaffMember obj)
        {
            return (obj.Name + "\n" + obj.Position).GetHashCode();
        }
    }

    class TempStaffMember : StaffMember
    {
    }

    class StaffMbrAbbr
    {
        public string Name { get; set; }
    }

    class PatientObject
    {
        public string Name { get; set; }
        public string Doctor { get; set; }
    }
}

/*
 * Extends the partial HospitalDataContext with two queries over HospitalStaffs. Doctors returns
 * exactly what GetDoctors builds: an unexecuted IQueryable that callers can still compose.
 */
using System.Linq;

namespace Hospital_Web
{
    public partial class HospitalDataContext
    {
        /// <summary>The staff members whose Position is "Doctor".</summary>
        public IQueryable<HospitalStaff> GetDoctors()
        {
            return this.HospitalStaffs.Where(staff => staff.Position == "Doctor");
        }

        public IQueryable<HospitalStaff> Doctors()
        {
            return this.GetDoctors();
        }
    }
}

/*
 * Returns every staff row from the database as a list.
 */
using System.Collections.Generic;
using System.Linq;

namespace Hospital_Web
{
    public class HospitalService : IHospitalService
    {
         public List<HospitalStaff> GetHospitalStaff()
        {
            using (var db = new HospitalDataContext())
            {
                // ToList runs the query before the context is disposed.
                return db.HospitalStaffs.Select(staff => staff).ToList();
            }
        }
    }
}

using BllDalLib.DAL;

namespace BllDalLib.BLL
{
    public class HospitalManager
    {
        /// <summary>Stores a staff member with the name and position as given.</summary>
        public void AddStaff(string name, string position)
        {
            new HospitalStaffData().Insert(name, position);
        }
    }
}

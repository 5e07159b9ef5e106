/*
 * Base type that stores a staff member's name and position as strings.
 */
namespace Chapter_35
{
    class HospitalStaff
    {
        public string Name { get; set; }
        public string Position { get; set; }
    }
}

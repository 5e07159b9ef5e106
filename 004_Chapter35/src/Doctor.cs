/*
 * Staff member deriving from HospitalStaff that holds one assigned Patient reference.
 */
namespace Chapter_35
{
    class Doctor : HospitalStaff
    {
        public Patient Patient { get; set; }
    }
}

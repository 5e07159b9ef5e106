/*
 * Contract with a single Barf method, implemented here by Patient.
 */
namespace Chapter_35
{
     interface IAmSick
    {
        void Barf();
    }
}

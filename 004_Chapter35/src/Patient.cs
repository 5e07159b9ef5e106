/*
 * Implements IAmSick, so a Patient can stand wherever that interface is expected.
 */
namespace Chapter_35
{
    class Patient : IAmSick
    {
        public void Barf()
        {
        }
    }
}

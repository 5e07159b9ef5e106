/*
 * Entry point plus the Instruments enum, valued Scalpel 0, Needle 1, Hacksaw 2, Drill 3.
 */
namespace Chapter_35
{
    enum Instruments { Scalpel, Needle, Hacksaw, Drill }

    class Program
    {
        static void Main(string[] args)
        {
        }
    }
}

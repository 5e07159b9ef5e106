/*
 * Empty entry point in the Chapter_16 namespace; running it does nothing.
 */
namespace Chapter_16
{
    class Program
    {
        static void Main()
        {
        }
    }
}

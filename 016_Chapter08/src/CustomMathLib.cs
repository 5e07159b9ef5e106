/*
 * Static math helper; DoAdvancedCalculation ignores both arguments and returns -1.
 */
namespace Chapter_08
{
    public static class CustomMathLib
    {
        public static double DoAdvancedCalculation(double param1, double param2)
        {
            return -1;
        }
    }
}

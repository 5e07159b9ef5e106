/*
 * Main gets the product 12 by passing 3 and 4 to Multiply.
 */
namespace Chapter_07
{
    class Program
    {
        static void Main()
        {
            int product = Multiply(3, 4);
        }


        static int Multiply(int num1, int num2)
        {
            return num1 * num2;
        }
    }
}

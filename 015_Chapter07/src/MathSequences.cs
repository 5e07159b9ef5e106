using System;

   public class MathSequences
   {
      public static void Main()
      {
         string userData;
         int iterations;
         int count;
         int choice;
         int temp;
         int numFirst,
             numNext;

         // The menu repeats after every choice, including invalid ones, until 3 is picked.
         do
         {
            Console.WriteLine("\nMath Sequences\n");

            Console.WriteLine("1 - Fibonacci");
            Console.WriteLine("2 - Squares");
            Console.WriteLine("3 - Exit\n");

            Console.Write("Please Choose (1, 2, or 3): ");
            userData = Console.ReadLine();
            // int.Parse throws FormatException on empty or non-numeric input, which ends the
            // program.
            choice = int.Parse(userData);
            switch(choice)
               {
               case 1:
                   Console.WriteLine("\nFibonacci Sequence\n");
                   Console.Write("How many numbers? ");
                   userData = Console.ReadLine();
                   iterations = int.Parse(userData);
                   // The pair starts at 0 and 1 and is advanced before printing, so the first
                   // value shown is 1. For example, asking for 4 prints 1, 2, 3, 5. Printing stops
                   // at 45 numbers, since the 46th does not fit in an int.
                   for(count = 0, numFirst = 0, numNext = 1;
                       count < iterations && count < 45; count++)
                   {
                      // temp keeps the old numNext so it can become numFirst after the sum.
                      temp = numNext;
                      numNext += numFirst;
                      numFirst = temp;
                      Console.WriteLine("{0}: {1}", count + 1,numNext);
                   }
                   if(iterations > 45)
                       Console.WriteLine(
                        "Overflow: Enter a number less than {0}!", 46);
                   break;

               case 2:
                   Console.WriteLine("Squared Number Sequence");
                   Console.Write("How many numbers? ");
                   userData = Console.ReadLine();
                   iterations = int.Parse(userData);
                   // Printing stops at 46341 numbers however many are requested: 46340 squared is
                   // the last square that fits in an int.
                   for(count = 0;count < iterations && count < 46341;count++)
                       Console.WriteLine("{0}: {1}", count + 1, count * count);
                   // The warning shows whenever the request goes past the 46341 cap.
                   if(iterations > 46341)
                       Console.WriteLine(
                        "Overflow: Enter a number less than {0}!", 46342);
                   break;

               case 3:
                   Console.WriteLine("\nGoodBye\n");
                   break;

               default:
                    Console.WriteLine("No, no , no - That just won't do!");
                    break;
            }
         }  while(choice != 3);
    }
}

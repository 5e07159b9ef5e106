/*
 * Combines flag values into a single status and reports it as closed when NoProblem or Resolved is
 * set.
 */
using System;

namespace SingleAttribute
{
    [Flags]
    public enum ProblemStatus
    {
        Assigned = 0x1,
        NoProblem = 0x2,
        Open = 0x4,
        Resolved = 0x8
    }

    class SingleAttribute
    {
        static void Main(string[] args)
        {
            ProblemStatus myStatus = ProblemStatus.Assigned | ProblemStatus.Open;
            
            // Assigned | Open is 0x5, and masking it with 0x2 and with 0x8 gives 0, so the else
            // branch runs and Flags formats the value as "Assigned, Open".
            if (((myStatus & ProblemStatus.NoProblem) != 0) | ((myStatus & ProblemStatus.Resolved) != 0))
            {
                Console.WriteLine("Problem Closed: {0}", myStatus);
            }
            else
            {
                Console.WriteLine("Problem Still Open: {0}", myStatus);
            }

            Console.ReadKey();
        }
    }
}

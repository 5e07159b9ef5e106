using System.Linq;

/// <summary>
/// Only static members; the private constructor stops the compiler from adding a public default
/// one, so no instance can be created.
/// </summary>
public class MortgageCalculations
{
    // This class has no public constructors, but the compiler automatically
    // generates a standard constructor.  Marking the constructor as
    // private prevents instances of this class from being created.
    private MortgageCalculations()
    {
    }

    // Calculate the monthly amount for principle and interest only.
    // That is, we aren't including tax or insurance.
    // Rate is a yearly rate. If the interest is 5.5%, then rate should
    // be .055.
    public static decimal MonthlyPayment
        (decimal rate, decimal price, int years)
    {
        return new decimal(0);
    }


    // Calculate the total interest paid over the life of a loan.
    public static decimal TotalInterest
        (decimal rate, decimal price, int years)
    {
        return new decimal(0);
    }


    // Show a detailed payment schedule on the console.
    public static void PrintSchedule
        (decimal rate, decimal price, int years)
    {
    }
}

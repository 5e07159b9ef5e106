using System;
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
        decimal monthlyRate = rate / 12;
        decimal growth = 1;
        for (int month = 0; month < years * 12; month++)
        {
            growth *= 1 + monthlyRate;
        }
        return Math.Round(price * monthlyRate * growth / (growth - 1), 2);
    }


    // Calculate the total interest paid over the life of a loan.
    public static decimal TotalInterest
        (decimal rate, decimal price, int years)
    {
        return MonthlyPayment(rate, price, years) * years * 12 - price;
    }


    // Show a detailed payment schedule on the console.
    public static void PrintSchedule
        (decimal rate, decimal price, int years)
    {
        decimal payment = MonthlyPayment(rate, price, years);
        decimal balance = price;
        Console.WriteLine("{0,5} {1,12} {2,12} {3,12} {4,14}",
            "Month", "Payment", "Interest", "Principal", "Balance");
        for (int month = 1; month <= years * 12; month++)
        {
            decimal interest = Math.Round(balance * rate / 12, 2);
            // The last payment clears whatever the rounding left over.
            decimal principal = month == years * 12 ? balance : payment - interest;
            balance -= principal;
            Console.WriteLine("{0,5} {1,12:N2} {2,12:N2} {3,12:N2} {4,14:N2}",
                month, interest + principal, interest, principal, balance);
        }
    }
}

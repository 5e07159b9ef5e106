/*
 * A console program that demonstrates value-type and reference-type behaviour in sequence: boxing
 * and unboxing, reading typed elements back out of an ArrayList, assigning class references versus
 * copying structs, creating Guids, building and changing DateTime values, a short timing loop,
 * date formatting and nullable DateTime handling. Main runs each demonstration in order and prints
 * the results. Only the date prompt reads input, and the parsed value feeds the next two format
 * lines before it is overwritten.
 */
using System;
using System.Collections;

namespace Chapter_04
{
    // Customer, PotentialCustomer, RegularCustomer definitions
    internal class Customer
    {
        public string Name;
    }

    /// <summary>
    /// PotentialCustomer and RegularCustomer inherit Name from Customer and each add one field.
    /// </summary>
    internal class PotentialCustomer : Customer
    {
        public string SalesPerson;
    }

    internal class RegularCustomer : Customer
    {
        public DateTime LastPurchase;
    }

    /// <summary>
    /// Money is a struct, so assigning one Money to another copies its Amount instead of sharing
    /// it.
    /// </summary>
    internal struct Money
    {
        public decimal Amount;
    }

    internal class Program
    {
        private static void Main(string[] args)
        {
            // boxing and unboxing
            decimal amt = 3.50m;
            // Assigning a decimal to object boxes a copy of it, so later changes to amt would not
            // show through amtRef.
            object amtRef = amt;       // box the money value
            Customer cust = new Customer();
            // A class instance is not boxed: custRef and cust2 refer to the same object as cust,
            // and the cast only checks its type.
            object custRef = cust;
            Customer cust2 = (Customer) custRef;

            // Enumeration iterator example
            ArrayList arr = new ArrayList();
            Customer cust3 = new Customer();
            cust3.Name = "John Smith";
            Customer cust4 = new Customer();
            cust4.Name = "Jane Doe";
            arr.Add(cust3);
            arr.Add(cust4);
            // The typed loop variable casts each ArrayList element to Customer, and an element of
            // any other type would throw InvalidCastException here.
            foreach (Customer c in arr)
            {
                Console.WriteLine("Customer Name: {0}", c.Name);
            }

            // decimal type examples
            decimal finePaymentThreshold = 3.50m;
            object payRef = finePaymentThreshold;
            // Unboxing needs the exact boxed type, so casting payRef straight to double would
            // throw even though decimal converts to double.
            decimal finePaymentThreshold2 = (decimal) payRef;
            ArrayList ss = new ArrayList();
            decimal income1 = 7.50m;
            decimal income2 = 1.95m;
            // ArrayList stores object, so each decimal is boxed when it is added and unboxed by
            // the foreach below.
            ss.Add(income1);
            ss.Add(income2);
            foreach (decimal d in ss)
            {
                Console.WriteLine("Amount: {0}", d);
            }

            // reference types
            Customer cust5 = new Customer();
            cust5.Name = "John Smith";
            Customer cust6 = new Customer();
            cust6.Name = "Jane Doe"; 
            Console.WriteLine("Before Reference Assignment:");
            Console.WriteLine("cust5: {0}", cust5.Name);
            Console.WriteLine("cust6: {0}", cust6.Name);
            // From here on cust5 and cust6 hold the same reference, and the "John Smith" object is
            // no longer reachable through either variable.
            cust5 = cust6;
            Console.WriteLine("After Reference Assignment:");
            Console.WriteLine("cust5: {0}", cust5.Name);
            Console.WriteLine("cust6: {0}", cust6.Name);
            // Because both variables share one object, this change also shows through cust5, so
            // both lines below print "John Smith".
            cust6.Name = "John Smith";
            Console.WriteLine("After modifying the contents "
                    + "of a Reference type object:");
            Console.WriteLine("cust5: {0}", cust5.Name);
            Console.WriteLine("cust6: {0}", cust6.Name);

            // value types
            Money cash1;
            // A struct local can be used without new once every field is assigned, and reading
            // cash1 before this would not compile.
            cash1.Amount = 50.00m;
            Money cash2;
            cash2.Amount = 75.00m;
            Console.WriteLine("Before Value Assignment:");
            Console.WriteLine("cash1.Amount: {0}", cash1.Amount);
            Console.WriteLine("cash2.Amount: {0}", cash2.Amount);
            // This copies 75.00 into cash1, so setting cash2 to 50.00 below leaves cash1 at 75.00.
            cash1 = cash2;
            // note copy does new object, no changed content
            Console.WriteLine("After Value Assignment:");
            Console.WriteLine("cash1.Amount: {0}", cash1.Amount);
            Console.WriteLine("cash2.Amount: {0}", cash2.Amount);
            cash2.Amount = 50.00m;
            Console.WriteLine("After modifying contents of Value type object:");
            Console.WriteLine("cash1.Amount: {0}", cash1.Amount);
            Console.WriteLine("cash2.Amount: {0}", cash2.Amount);

            // unique identifier
            Guid uniqueVal1 = new Guid();
            Console.WriteLine("uniqueVal1: {0}", uniqueVal1.ToString());
            uniqueVal1 = 
                    new Guid("89e9f11b-00ee-47dc-be15-01f70eeac3f9");
            Console.WriteLine("uniqueVal1: {0}", uniqueVal1.ToString());
            // Only Guid.NewGuid generates a fresh value. The string constructor above parses a
            // fixed text form and throws FormatException on malformed input.
            uniqueVal1 = Guid.NewGuid();
            Console.WriteLine("uniqueVal1: {0}", uniqueVal1.ToString());

            // date values
            DateTime dateOfBirth = new DateTime();
            // A parameterless DateTime is DateTime.MinValue, midnight on 1 January of year 1.
            Console.WriteLine("date: {0}", dateOfBirth);
            // The arguments are year, month, day, hour, minute, second and millisecond.
            dateOfBirth = new DateTime(2008, 7, 4, 21, 35, 15, 777);
            Console.WriteLine("date: {0}", dateOfBirth);
            dateOfBirth = DateTime.Now;
            Console.WriteLine("date: {0}", dateOfBirth);
            Console.WriteLine("{0} day {1} of the month is day {2} "
                    + "of the year", 
                    dateOfBirth.DayOfWeek, dateOfBirth.Day,
                            dateOfBirth.DayOfYear);
            Console.WriteLine("date before AddDays(1): {0}",
                    dateOfBirth);
            // DateTime is immutable, so this call returns a new value that is discarded, and the
            // next line prints the unchanged date.
            dateOfBirth.AddDays(1);
            Console.WriteLine("date after AddDays(1): {0}",
                    dateOfBirth);
            Console.WriteLine("date before AddDays(1): {0}",
                    dateOfBirth);
            // Assigning the result is what actually moves the date forward one day.
            dateOfBirth = dateOfBirth.AddDays(1);
            Console.WriteLine("date after AddDays(1): {0}",
                    dateOfBirth);

            // perf test
            int numIterations = 5;
            // The elapsed time is measured as the difference of two DateTime.Now readings around
            // five struct field assignments.
            DateTime start = DateTime.Now;
            for (int i = 0; i < numIterations; i++)
            {
                Money a;
                a.Amount = decimal.MaxValue;
            }
            DateTime finish = DateTime.Now;
            TimeSpan totalTime = finish - start;
            Console.WriteLine("Elapsed Time: {0}", totalTime);
            Console.Write("Please enter a date (mm/dd/yyyy): ");
            string s = Console.ReadLine();
            // DateTime.Parse follows the current culture rather than the prompt's pattern. It
            // throws FormatException on text it cannot parse and ArgumentNullException if ReadLine
            // returns null at the end of input.
            dateOfBirth = DateTime.Parse(s);
            Console.WriteLine("You entered '{0}'", dateOfBirth);

            // date formatting characters
            Console.WriteLine("Date Only: {0:d}", dateOfBirth);
            Console.WriteLine("Date Only: {0}",
                    dateOfBirth.ToString("d"));
            dateOfBirth = new DateTime(2008, 7, 4, 21, 35, 15, 777);
            Console.WriteLine("d: {0:d}", dateOfBirth);
            Console.WriteLine("D: {0:D}", dateOfBirth);
            Console.WriteLine("t: {0:t}", dateOfBirth);
            Console.WriteLine("T: {0:T}", dateOfBirth);
            Console.WriteLine("f: {0:f}", dateOfBirth);
            Console.WriteLine("F: {0:F}", dateOfBirth);
            Console.WriteLine("g: {0:g}", dateOfBirth);
            Console.WriteLine("G: {0:G}", dateOfBirth);
            Console.WriteLine("m: {0:m}", dateOfBirth);
            Console.WriteLine("M: {0:M}", dateOfBirth);
            // r, R and u format the stored hour without converting it to UTC, while U converts to
            // UTC first.
            Console.WriteLine("r: {0:r}", dateOfBirth);
            Console.WriteLine("R: {0:R}", dateOfBirth);
            Console.WriteLine("s: {0:s}", dateOfBirth);
            Console.WriteLine("u: {0:u}", dateOfBirth);
            Console.WriteLine("U: {0:U}", dateOfBirth);
            Console.WriteLine("y: {0:y}", dateOfBirth);
            Console.WriteLine("Y: {0:Y}", dateOfBirth);
            // MMMM gives the full month name and dddd the full weekday name, so this prints
            // July/Friday/08 in an English culture.
            Console.WriteLine("MM/dd/yy: {0:MMMM/dddd/yy}", dateOfBirth);
            DateTime? dt1 = null;
            // Comparing a nullable to null tests the same thing as !HasValue, so b1 is true here
            // and false after the next line.
            bool b1 = (dt1 == null);
            b1 = dt1.HasValue;
            if (!dt1.HasValue)
            {
                dt1 = DateTime.Now;
            }
            // ?? keeps the left side when it has a value, so the time set above is retained.
            dt1 = dt1 ?? DateTime.Now;
            DateTime? dt3 = null;
            // ?? groups from the right as dt1 ?? (dt3 ?? DateTime.Now), and because dt1 has a
            // value, the right side is not evaluated.
            dt1 = dt1 ?? dt3 ?? DateTime.Now;
        }
    }
}

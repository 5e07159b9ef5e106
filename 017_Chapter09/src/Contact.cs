/*
 * Base contact record with address fields, a mailing-address formatter and an overridable alert
 * that derived types can replace.
 */
using System;

namespace Chapter_09
{
    public class Contact
    {
        public string FullAddress()
        {
            // Address A, City C, State S and Zip Z yield A, a newline, then "C,S Z"; any null part
            // becomes empty text.
            return Address + '\n' + City + ',' + State + ' ' + Zip;
        }


        public string Name { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }

        public virtual string Email { get; set; }

        protected int Age { get; set; }
        protected internal bool Active { get; set; }

        public virtual void SendAlert()
        {
            Console.WriteLine("Generic Contact Alert");
        }
    }
}

/*
 * Customer extends Contact with demographic fields and a first name that ignores blank input.
 * Equals, GetHashCode and ToString all use Name, so two customers with the same Name are equal and
 * hash alike.
 */
using System;

namespace Chapter_09
{
    public class Customer : Contact
    {
        public string Gender { get; set; }
        public decimal Income { get; set; }
        internal CustomerStats Stats { get; set; }
        public override string Email
        {
            get { return base.Email; }
            set { base.Email = value; }
        }
        private string m_firstName = string.Empty;
        public string FirstName
        {
            get
            {
                return m_firstName;
            }
            set
            {
                // A null or empty value is dropped, keeping the previous name, which starts empty.
                if (!string.IsNullOrEmpty(value))
                {
                    m_firstName = value;
                }
            }
        }
        public string GenerateReport()
        {
            // Customer does not hide FullAddress, so this is the Contact format.
            string report = FullAddress();
            return report;
        }
        private string GetReportHeader()
        {
            return "Report Header";
        }
        public bool IsContentAppropriate(WebSite site)
        {
            // The site argument is not consulted; an Age of exactly 18 yields false.
            return Age > 18;
        }
        public override void SendAlert()
        {
            Console.WriteLine("Alert for Customer");
        }
        public override bool Equals(object obj)
        {
            Customer other = obj as Customer;
            if (other == null) return false;

            return other.Name == Name;
        }

        public override int GetHashCode()
        {
            // A null Name hashes to 0, which agrees with Equals, where two null Names compare
            // equal.
            return Name == null ? 0 : Name.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}

/*
 * Shows how calls on Contact references resolve. FullAddress is not virtual, so the declared type
 * picks the method. SendAlert is virtual, so each object's own override runs.
 */
namespace Chapter_09
{
    class Program
    {
        static void Main(string[] args)
        {
            Contact someone = new Contact();
            string a1 = someone.FullAddress();

            Contact customer = new SiteOwner();
            // Declared as Contact, this calls Contact.FullAddress, not the SiteOwner version.
            string a2 = customer.FullAddress();

            SiteOwner owner = new SiteOwner();
            // Declared as SiteOwner, this returns the web site text instead of an address.
            string a3 = owner.FullAddress();

            HandleUpdates();
        }
        static void HandleUpdates()
        {
            Contact[] people = { new Customer(), new SiteOwner(), new Contact() };

            foreach (Contact person in people)
            {
                // Prints the Customer, SiteOwner and generic alerts in that order.
                person.SendAlert();
            }
        }
        static void HandleUpdatesOld()
        {
            Contact[] people = { new Customer(), new SiteOwner(), new Contact() };

            foreach (Contact person in people)
            {
                string name = person.GetType().ToString();
                // Matches full type names; a Contact subtype not listed here gets no alert.
                switch (name)
                {
                    case "Chapter_09.Customer":
                        Customer cust = person as Customer;
                        cust.SendAlert();
                        break;
                    case "Chapter_09.SiteOwner":
                        SiteOwner own = person as SiteOwner;
                        own.SendAlert();
                        break;
                    case "Chapter_09.Contact":
                        person.SendAlert();
                        break;
                }
            }
        }
    }
}

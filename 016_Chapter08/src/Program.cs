/*
 * Exercises a WebSite through its indexer and properties, then through the members it inherits
 * from System.Object, to contrast reference identity, default equality and shallow copying before
 * printing the copy comparison and two ToString results.
 */
using System;

namespace Chapter_08
{
    class Program
    {
        private static int m_someVar;

        const string http = "http://";

        string url;

        private string description;

        private readonly DateTime currentDate = DateTime.Now;

        static void Main()
        {
            // Create a WebSite object.
            WebSite ws = new WebSite();

            // Call ws's indexer.
            ws[0] = http + "www.mysite.com";
            // Reads back slot 0; an index outside the ten-slot link array would return null rather
            // than throw.
            string site = ws[0];

            // Set Description property.
            ws.Description = "cool site";

            // Get Description property.
            string desc = ws.Description;

            // Set m_someVar field.
            m_someVar = 5;

            // Get the type of ws.
            System.Type t = ws.GetType();

            WebSite ws2 = ws;

            // True: assigning ws to ws2 copies the reference, not the object.
            bool b = Object.ReferenceEquals(ws, ws2);

            WebSite ws3 = new WebSite();
            WebSite ws4 = new WebSite();

            ws3.Description = "C# Info";
            ws4.Description = ws3.Description;

            // False: WebSite does not override Equals, so matching descriptions do not make two
            // separate instances equal; the static Object.Equals below gives the same result.
            bool f1 = ws3.Equals(ws4);
            f1 = Object.Equals(ws3, ws4);
            int i = ws3.GetHashCode();

            WebSite c2 = new WebSite();
            WebSite ws5 = new WebSite();
            ws5.BetaSite = c2;
            WebSite ws5Copy = ws5.GetCopy();
            bool f3 = Object.ReferenceEquals(ws5, ws5Copy);
            // MemberwiseClone copies the BetaSite reference instead of cloning c2, so both objects
            // point at the same beta site.
            bool f4 = Object.ReferenceEquals(ws5.BetaSite, ws5Copy.BetaSite);

            Console.WriteLine("Sites Equal: {0}, Betas Equal: {1}", f3, f4);
            // Prints False, True

            string s1 = ws5Copy.ToString();
            string s2 = 5.ToString();

            // WebSite has no ToString override, so s1 is its full type name, Chapter_08.WebSite.
            Console.WriteLine("Site6: {0}, five: {1}", s1, s2);
        }

        private void MyMethod()
        {
            url = "http://www.comp_sec-mega_site.com";
        }
    }
}

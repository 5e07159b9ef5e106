/*
 * A contact whose FullAddress hides the base method and returns its web site's text; its alert
 * replaces the generic one.
 */
using System;

namespace Chapter_09
{
    class SiteOwner : Contact
    {
        private WebSite mySite = new WebSite();

        public string FullAddress()
        {
            string site = mySite.ToString();
            return site;
        }
        public override void SendAlert()
        {
            Console.WriteLine("Alert for SiteOwner");
        }
    }
}

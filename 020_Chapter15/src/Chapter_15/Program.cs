namespace Chapter_15
{
    class Program
    {
        static void Main(string[] args)
        {
            // Nothing built here is kept after Main returns, so every object below becomes
            // unreachable and eligible for collection together.
            WebSite mega = new WebSite("Computer Security Mega-Site",
              "http://www.comp_sec-mega_site.com",
              "Computer Security Information");

            // Build a primary staff rep. 
            StaffMember mbr = new StaffMember();
            mbr.Name = "Joe";


            // Build a medical office with a doctor and a lead nurse. 
            MedicalOffice goodMedicine =
              new MedicalOffice();
            // Only Doctor and LeadNurse are set; the other five staff slots stay null.
            goodMedicine.Doctor = new StaffMember();
            goodMedicine.Doctor.Name = "Marcus";
            goodMedicine.LeadNurse = new StaffMember();
            goodMedicine.LeadNurse.Name = "Nancy";

        }
    }
}

namespace HospitalService
{
    using Microsoft.Data.Web;
    using HospitalModel;

    /// <summary>
    /// Any entity set without an access rule in InitializeService cannot be reached through this
    /// service.
    /// </summary>
    public class HospitalDataService : WebDataService<HospitalEntities>
    {
        // This method is called only once to initialize service-wide policies.
        public static void InitializeService(IWebDataServiceConfiguration config)
        {
            // Only the staff set, which the clients read and change, is open; the patient records are not.
            config.SetResourceContainerAccessRule("HospitalStaff", ResourceContainerRights.AllRead | ResourceContainerRights.AllWrite);
        }
    }
}

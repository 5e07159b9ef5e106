namespace HospitalService
{
    using Microsoft.Data.Web;
    using HospitalModel;

    public class HospitalDataService : WebDataService<HospitalEntities>
    {
        // This method is called only once to initialize service-wide policies.
        public static void InitializeService(IWebDataServiceConfiguration config)
        {
            config.SetResourceContainerAccessRule("*", ResourceContainerRights.AllRead | ResourceContainerRights.AllWrite);
        }
    }
}

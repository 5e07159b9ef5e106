<%@ WebService Language="C#" Class="BasicWebService.Service1" %>
// Stand-in for the BasicWebService web service that 041_WebServiceClient calls; the service itself is
// not in the project. Served as application /BasicWebService by the IIS stand-in (stubs/servers).
using System.Web.Services;

namespace BasicWebService
{
    [WebService(Namespace = "http://CALDEMEX/C#.Unleashed/WebServices")]
    public class Service1 : WebService
    {
        [WebMethod]
        public string Greetings(string name)
        {
            return "Greetings, " + name + "!";
        }
    }
}

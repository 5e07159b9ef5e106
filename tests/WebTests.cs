/*
 * Tests the web parts over HTTP on localhost with plain page requests, SOAP calls built by hand as
 * XML envelopes, and AJAX partial postbacks that replay a page's hidden state fields. Http is the
 * shared client and returns the status and body even for error statuses, so tests can check
 * faults. Soap wraps an operation in an envelope and returns the single child of the response
 * body. One theory instead hosts each site's WCF service in a separate AppDomain that reads the
 * site's web.config. Two tests run client programs through Part.Exec.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Transactions;
using System.Xml.Linq;
using Xunit;

namespace Tests
{
    /// <summary>The web parts on the IIS stand-in (nginx + fastcgi-mono-server4), over HTTP.</summary>
    public class WebTests
    {
        /// <summary>
        /// Headers come as name and value pairs, e.g. "Content-Type", "text/xml"; Content-Type goes
        /// through the property because HttpWebRequest rejects it in the Headers collection.
        /// </summary>
        public static (HttpStatusCode status, string text) Http(string url, string body = null, params string[] headers)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            // Sixty seconds leaves room for slow pages such as the delayed panel answer.
            request.Timeout = 60000;
            for (int i = 0; i < headers.Length; i += 2)
                if (headers[i] == "Content-Type") request.ContentType = headers[i + 1];
                else request.Headers[headers[i]] = headers[i + 1];
            if (body != null)
            {
                request.Method = "POST";
                // Keeps a Content-Type given in headers; otherwise the body is sent as a form
                // post.
                request.ContentType = request.ContentType ?? "application/x-www-form-urlencoded";
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                using (Stream stream = request.GetRequestStream()) stream.Write(bytes, 0, bytes.Length);
            }
            HttpWebResponse response;
            try { response = (HttpWebResponse)request.GetResponse(); }
            catch (WebException e) when (e.Response != null) { response = (HttpWebResponse)e.Response; }
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream()))
                return (response.StatusCode, reader.ReadToEnd());
        }

        public static (HttpStatusCode status, XElement body) Soap(string url, string action, XElement operation)
        {
            var envelope = new XElement(XName.Get("Envelope", "http://schemas.xmlsoap.org/soap/envelope/"),
                new XElement(XName.Get("Body", "http://schemas.xmlsoap.org/soap/envelope/"), operation));
            var (status, text) = Http(url, envelope.ToString(), "Content-Type", "text/xml; charset=utf-8", "SOAPAction", "\"" + action + "\"");
            // The last child of the envelope is Body, even if a Header comes first; Single then
            // yields the operation's response or a Fault, and throws if Body does not hold exactly
            // one element.
            return (status, XElement.Parse(text, LoadOptions.PreserveWhitespace).Elements().Last().Elements().Single());
        }

        [Fact]
        public void HospitalWebStartPageAndStaffService()
        {
            var (status, page) = Http("http://localhost/HospitalWeb/Default.aspx");
            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Contains("<form method=\"post\" action=\"Default.aspx\" id=\"form1\">", page);

            XNamespace tempuri = "http://tempuri.org/";
            // The SOAPAction is the contract namespace, interface and operation, which the service
            // uses to choose the method.
            var (_, result) = Soap("http://localhost/HospitalWeb/HospitalService.svc", "http://tempuri.org/IHospitalService/GetHospitalStaff", new XElement(tempuri + "GetHospitalStaff"));
            // Matching by local name keeps the test independent of the data contract's namespace;
            // each staff member becomes "Name/Position".
            var staff = result.Descendants().Where(e => e.Name.LocalName == "HospitalStaff")
                .Select(e => e.Elements().First(n => n.Name.LocalName == "Name").Value + "/" + e.Elements().First(n => n.Name.LocalName == "Position").Value);
            // Compared in order with the table sorted by ID, so the service must return every row
            // in that order.
            Assert.Equal(DatabaseTests.Query("select Name, Position from HospitalStaff order by HospitalStaffID").Select(r => r[0] + "/" + r[1]), staff);
        }

        /// <summary>Opens a site's WCF service in an AppDomain that reads the site's web.config, and
        /// tells whether that left the thread in a transaction, which the site's SQL connections opened
        /// later on the same thread would join, holding the database's lock for good.</summary>
        public class ServiceOpener : MarshalByRefObject
        {
            /// <summary>
            /// Runs inside the new domain; because the class derives from MarshalByRefObject, only
            /// the bool result crosses back.
            /// </summary>
            public bool LeavesTransactionOpen(string assembly, string service)
            {
                // The host reads its service settings from the configuration file of the domain it
                // runs in.
                var host = new ServiceHost(Assembly.LoadFrom(assembly).GetType(service, true), new Uri("http://localhost:8731/Service.svc"));
                host.Open();
                // Checked while the host is open, before Close runs.
                try { return Transaction.Current != null; }
                finally { host.Close(); }
            }
        }

        [Theory]
        [InlineData("009_HospitalWeb", "HospitalWeb.dll", "Hospital_Web.HospitalService")]
        [InlineData("035_HospitalService", "HospitalService.dll", "HospitalService.Service1")]
        public void SiteServiceLeavesNoTransactionOpen(string folder, string assembly, string service)
        {
            string site = Path.Combine(Part.Root, folder);
            // The same ApplicationBase lets ServiceOpener's assembly load in the new domain, and
            // ConfigurationFile makes that domain read the site's web.config.
            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = Path.Combine(site, "web.config") };
            // The domain is not unloaded: Mono crashes unloading a domain that has opened a service host.
            AppDomain domain = AppDomain.CreateDomain(folder, null, setup);
            // Returns a proxy; calls on it run in the new domain.
            var opener = (ServiceOpener)domain.CreateInstanceAndUnwrap(typeof(ServiceOpener).Assembly.FullName, typeof(ServiceOpener).FullName);
            Assert.False(opener.LeavesTransactionOpen(Path.Combine(site, "bin", assembly), service));
        }

        const string Chapter28 = "http://localhost/Chapter28/Default.aspx";
        /// <summary>
        /// Unique-name prefix of controls in the content placeholder; in id attributes the $
        /// separators become underscores.
        /// </summary>
        const string Panel = "ctl00$ContentPlaceHolder1$";

        /// <summary>
        /// Fetches the page for every postback because the server checks the current __VIEWSTATE
        /// and __EVENTVALIDATION values; the Delta=true header asks for a partial-render reply.
        /// </summary>
        static string AsyncPostBack(string fields)
        {
            string page = Http(Chapter28).text;
            // If a field is missing, Groups[1].Value is empty and an empty value is posted.
            Func<string, string> hidden = name => Uri.EscapeDataString(Regex.Match(page, "id=\"" + name + "\" value=\"([^\"]*)\"").Groups[1].Value);
            string body = "__VIEWSTATE=" + hidden("__VIEWSTATE") + "&__EVENTVALIDATION=" + hidden("__EVENTVALIDATION") + "&__ASYNCPOST=true&" + fields;
            var (status, delta) = Http(Chapter28, body, "X-MicrosoftAjax", "Delta=true");
            Assert.Equal(HttpStatusCode.OK, status);
            return delta;
        }

        [Fact]
        public void Chapter28HelloAnswersInItsPanelAfterThePause()
        {
            string page = Http(Chapter28).text;
            Assert.Contains("id=\"ctl00_ContentPlaceHolder1_UpdateProgress1\"", page);
            Assert.Contains("\"interval\":1000,\"uniqueID\":\"" + Panel + "Timer1\"", page);

            var watch = System.Diagnostics.Stopwatch.StartNew();
            // Names the panel and the button that triggered it; the typed name holds an ampersand
            // and quotes to test form decoding and HTML encoding of the reply.
            string delta = AsyncPostBack("ctl00$ScriptManager1=" + Uri.EscapeDataString(Panel + "UpdatePanel1|" + Panel + "btnHello") +
                "&__EVENTTARGET=&__EVENTARGUMENT=&" + Uri.EscapeDataString(Panel + "txtName") + "=" + Uri.EscapeDataString("Tom & \"Jerry\"") +
                "&" + Uri.EscapeDataString(Panel + "btnHello") + "=Hello");
            // The reply arrives only after the server's pause, so at least three seconds must have
            // passed.
            Assert.True(watch.Elapsed >= TimeSpan.FromSeconds(3), "the answer came before the pause");
            Assert.Contains("|updatePanel|ctl00_ContentPlaceHolder1_UpdatePanel1|", delta);
            Assert.Contains("<span id=\"ctl00_ContentPlaceHolder1_lblResponse\">Hello Tom &amp; &quot;Jerry&quot;</span>", delta);
        }

        [Fact]
        public void Chapter28TimerTickShowsTheTime()
        {
            // Posts Timer1 as the event target, as a tick does.
            string delta = AsyncPostBack("ctl00$ScriptManager1=" + Uri.EscapeDataString(Panel + "UpdatePanel2|" + Panel + "Timer1") +
                "&__EVENTTARGET=" + Uri.EscapeDataString(Panel + "Timer1") + "&__EVENTARGUMENT=");
            string time = Regex.Match(delta, "<span id=\"ctl00_ContentPlaceHolder1_lblTime\">([^<]*)</span>").Groups[1].Value;
            Assert.True(DateTime.TryParse(time, out DateTime shown), "no time in: " + delta);
            // The shown time is parsed with the test's culture and must be within a minute of
            // local time, so the server's clock and time zone must match.
            Assert.True(Math.Abs((DateTime.Now - shown).TotalMinutes) < 1);
        }

        static readonly XNamespace MoneyTalk = "http://quotes.example/Services/MoneyTalk";

        /// <summary>
        /// content becomes the operation's child elements, such as the id parameter.
        /// </summary>
        static (HttpStatusCode, XElement) Money(string operation, params object[] content) =>
            Soap("http://localhost/Chapter34/MoneyService.svc", MoneyTalk.NamespaceName + "/IMoneyTalkService/" + operation, new XElement(MoneyTalk + operation, content));

        [Fact]
        public void MoneyServiceOperations()
        {
            string[] sayings = { "A penny saved is too small, make it a buck.", "Keep your wooden nickel. It'll be worth something someday.", "It's your dime, but you're better off dialing 10-10-XXX." };
            var (status, quoteString) = Money("GetQuoteString");
            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Contains(quoteString.Value, sayings);

            var (_, quote) = Money("GetQuote");
            XElement result = quote.Element(MoneyTalk + "GetQuoteResult");
            // IDs count from 1: a returned ID of 2 must match sayings[1].
            Assert.Equal(sayings[(int)result.Element(MoneyTalk + "ID") - 1], (string)result.Element(MoneyTalk + "Quote"));

            var (_, byId) = Money("GetQuoteByID", new XElement(MoneyTalk + "id", 2));
            result = byId.Element(MoneyTalk + "GetQuoteByIDResult");
            Assert.Equal("Rob S.", (string)result.Element(MoneyTalk + "Author"));
            Assert.Equal(sayings[1], (string)result.Element(MoneyTalk + "Quote"));
        }

        [Fact]
        public void MoneyServiceUnknownIdIsAFault()
        {
            // Id 9 is beyond the three sayings; Http returns the 500 response instead of throwing,
            // and Soap hands back its Fault element.
            var (status, fault) = Money("GetQuoteByID", new XElement(MoneyTalk + "id", 9));
            Assert.Equal(HttpStatusCode.InternalServerError, status);
            Assert.Equal("Fault", fault.Name.LocalName);
        }

        [Fact]
        public void RemotingClientCallsTheServerHostedOnTheWeb()
        {
            Assert.Equal("Greetings from the BasicRemotingServer component!\n", new Part("007_RemotingClient", "BasicRemotingClient.exe").Exec("BasicRemotingClient.exe"));
        }

        [Fact]
        public void WebServiceClientGreetsJoe()
        {
            Assert.Equal("Greetings, Joe!\n", new Part("041_WebServiceClient", "WebServiceClient.exe").Exec("WebServiceClient.exe"));
        }
    }
}

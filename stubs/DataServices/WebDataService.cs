// Stand-in for Microsoft.Data.Web, the server side of the ADO.NET Data Services preview, which no
// registry serves. It holds only what 035_HospitalService uses. A WebDataService<T> is an ASP.NET
// handler (mapped to HospitalDataService.svc by the site's web.config) that serves each entity set of
// the object context T, under the access rules that the service's InitializeService sets once:
//   GET  Set[?$filter=Prop eq 'value'][&$top=n]   GET Set(key)   POST Set   PUT Set(key)   DELETE Set(key)
// Entities travel as <entry><Property>value</Property>...</entry>, a list as <feed> of entries; this is
// the form that the client stand-in (WebDataContext.cs) reads and writes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml.Linq;

namespace Microsoft.Data.Web
{
    [Flags]
    public enum ResourceContainerRights
    {
        None = 0,
        ReadSingle = 1,
        ReadMultiple = 2,
        WriteAppend = 4,
        WriteReplace = 8,
        WriteDelete = 16,
        AllRead = ReadSingle | ReadMultiple,
        AllWrite = WriteAppend | WriteReplace | WriteDelete,
    }

    public interface IWebDataServiceConfiguration
    {
        void SetResourceContainerAccessRule(string name, ResourceContainerRights rights);
    }

    public class WebDataService<T> : IHttpHandler where T : ObjectContext, new()
    {
        static Dictionary<string, ResourceContainerRights> rules;

        class Configuration : IWebDataServiceConfiguration
        {
            public readonly Dictionary<string, ResourceContainerRights> Rules = new Dictionary<string, ResourceContainerRights>();

            public void SetResourceContainerAccessRule(string name, ResourceContainerRights rights)
            {
                Rules[name] = rights;
            }
        }

        public bool IsReusable => false;

        public void ProcessRequest(HttpContext http)
        {
            lock (typeof(WebDataService<T>))
                if (rules == null)
                {
                    var configuration = new Configuration();
                    GetType().GetMethod("InitializeService", BindingFlags.Public | BindingFlags.Static)?.Invoke(null, new object[] { configuration });
                    rules = configuration.Rules;
                }

            Match address = Regex.Match(http.Request.PathInfo, @"^/(\w+)(\((.+)\))?$");
            PropertyInfo set = address.Success ? typeof(T).GetProperty(address.Groups[1].Value) : null;
            if (set == null || !set.PropertyType.IsGenericType || set.PropertyType.GetGenericTypeDefinition() != typeof(ObjectQuery<>))
            {
                http.Response.StatusCode = 404;
                return;
            }
            string method = http.Request.HttpMethod;
            bool byKey = address.Groups[2].Success;
            ResourceContainerRights needed =
                method == "GET" ? (byKey ? ResourceContainerRights.ReadSingle : ResourceContainerRights.ReadMultiple) :
                method == "POST" && !byKey ? ResourceContainerRights.WriteAppend :
                method == "PUT" && byKey ? ResourceContainerRights.WriteReplace :
                method == "DELETE" && byKey ? ResourceContainerRights.WriteDelete : ResourceContainerRights.None;
            if (needed == ResourceContainerRights.None)
            {
                http.Response.StatusCode = 405;
                return;
            }
            if (!rules.TryGetValue(set.Name, out ResourceContainerRights rights) && !rules.TryGetValue("*", out rights) || (rights & needed) != needed)
            {
                http.Response.StatusCode = 403;
                return;
            }

            Type entityType = set.PropertyType.GetGenericArguments()[0];
            PropertyInfo[] properties = entityType.GetProperties().Where(p => p.IsDefined(typeof(EdmScalarPropertyAttribute), false)).ToArray();
            PropertyInfo key = properties.Single(p => ((EdmScalarPropertyAttribute)p.GetCustomAttributes(typeof(EdmScalarPropertyAttribute), false)[0]).EntityKeyProperty);
            using (T context = new T())
            {
                IEnumerable<object> entities = ((IEnumerable)set.GetValue(context)).Cast<object>();
                if (byKey)
                {
                    object keyValue = Convert.ChangeType(address.Groups[3].Value.Trim('\''), key.PropertyType, CultureInfo.InvariantCulture);
                    entities = entities.Where(e => key.GetValue(e).Equals(keyValue)).ToList();
                    if (!entities.Any())
                    {
                        http.Response.StatusCode = 404;
                        return;
                    }
                }
                http.Response.ContentType = "application/xml";
                switch (method)
                {
                    case "GET":
                        // Only one "Property eq value" comparison is understood, and values are
                        // compared as invariant text. The ADO.NET Data Services $filter also takes
                        // ne, gt, lt, and, or and functions, which give 400 here. $orderby, $skip
                        // and $expand are ignored here, while the service honours them.
                        string filter = http.Request.QueryString["$filter"], top = http.Request.QueryString["$top"];
                        if (filter != null)
                        {
                            Match condition = Regex.Match(filter, @"^\s*(\w+)\s+eq\s+('((?:[^']|'')*)'|(\S+))\s*$");
                            PropertyInfo property = condition.Success ? properties.FirstOrDefault(p => p.Name == condition.Groups[1].Value) : null;
                            if (property == null)
                            {
                                http.Response.StatusCode = 400;
                                return;
                            }
                            string value = condition.Groups[3].Success ? condition.Groups[3].Value.Replace("''", "'") : condition.Groups[4].Value;
                            entities = entities.Where(e => Convert.ToString(property.GetValue(e), CultureInfo.InvariantCulture) == value);
                        }
                        if (top != null)
                            entities = entities.Take(int.Parse(top, CultureInfo.InvariantCulture));
                        XElement result = byKey ? Entry(entities.Single(), properties) : new XElement("feed", entities.Select(e => Entry(e, properties)));
                        http.Response.Write(result.ToString());
                        break;
                    case "POST":
                        object added = Activator.CreateInstance(entityType);
                        Read(http, added, properties.Where(p => p != key));
                        context.AddObject(set.Name, added);
                        context.SaveChanges();
                        http.Response.StatusCode = 201;
                        http.Response.Write(Entry(added, properties).ToString());
                        break;
                    case "PUT":
                        Read(http, entities.Single(), properties.Where(p => p != key));
                        context.SaveChanges();
                        http.Response.StatusCode = 204;
                        break;
                    default:
                        context.DeleteObject(entities.Single());
                        context.SaveChanges();
                        http.Response.StatusCode = 204;
                        break;
                }
            }
        }

        static XElement Entry(object entity, IEnumerable<PropertyInfo> properties) =>
            new XElement("entry", properties.Select(p => new XElement(p.Name, Convert.ToString(p.GetValue(entity), CultureInfo.InvariantCulture))));

        static void Read(HttpContext http, object entity, IEnumerable<PropertyInfo> properties)
        {
            XElement entry = XElement.Load(http.Request.InputStream);
            foreach (PropertyInfo property in properties)
            {
                XElement value = entry.Element(property.Name);
                if (value != null)
                    property.SetValue(entity, Convert.ChangeType(value.Value, property.PropertyType, CultureInfo.InvariantCulture));
            }
        }
    }
}

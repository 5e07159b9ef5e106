// Stand-in for Microsoft.Data.WebClient, the client side of the ADO.NET Data Services preview, which
// no registry serves. It holds only what 025_Chapter23 uses: it reads and writes the entity sets that
// the server stand-in (WebDataService.cs) serves, tracks the entities it returns by their [Key]
// property, and sends the inserts, updates and deletes on SaveChanges.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Reflection;
using System.Xml.Linq;

namespace Microsoft.Data.WebClient
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class KeyAttribute : Attribute
    {
    }

    public enum MergeOption
    {
        AppendOnly,
        OverwriteChanges,
    }

    public class WebDataContext
    {
        enum State { Unchanged, Added, Modified, Deleted }

        class Tracked
        {
            public object Entity;
            public string Set;
            public State State;
        }

        readonly Uri baseUri;
        readonly List<Tracked> tracked = new List<Tracked>();

        public WebDataContext(Uri baseUri)
        {
            this.baseUri = baseUri;
        }

        public WebDataContext(string uriString)
            : this(new Uri(uriString))
        {
        }

        /// <summary>AppendOnly keeps the values of entities already tracked when a query returns them
        /// again; OverwriteChanges replaces them with the values the service sends.</summary>
        public MergeOption MergeOption { get; set; }

        public WebDataQuery<T> CreateQuery<T>(string relativeUri)
        {
            return new WebDataQuery<T>(this, relativeUri);
        }

        public void AddObject(string entitySetName, object entity)
        {
            tracked.Add(new Tracked { Entity = entity, Set = entitySetName, State = State.Added });
        }

        public void UpdateObject(object entity)
        {
            Tracked entry = Find(entity);
            if (entry.State == State.Unchanged)
                entry.State = State.Modified;
        }

        public void DeleteObject(object entity)
        {
            Find(entity).State = State.Deleted;
        }

        public void SaveChanges()
        {
            foreach (Tracked entry in tracked.Where(t => t.State != State.Unchanged).ToList())
            {
                PropertyInfo key = KeyOf(entry.Entity.GetType());
                string address = entry.Set + (entry.State == State.Added ? "" : "(" + Convert.ToString(key.GetValue(entry.Entity), CultureInfo.InvariantCulture) + ")");
                string method = entry.State == State.Added ? "POST" : entry.State == State.Modified ? "PUT" : "DELETE";
                XElement body = entry.State == State.Deleted ? null : new XElement("entry",
                    Scalars(entry.Entity.GetType()).Select(p => new XElement(p.Name, Convert.ToString(p.GetValue(entry.Entity), CultureInfo.InvariantCulture))));
                XElement reply = Send(method, address, body);
                if (entry.State == State.Added)
                    Apply(reply, entry.Entity);
                if (entry.State == State.Deleted)
                    tracked.Remove(entry);
                entry.State = State.Unchanged;
            }
        }

        internal List<T> Execute<T>(string relativeUri)
        {
            string set = relativeUri.TrimStart('/').Split('?', '(')[0];
            PropertyInfo key = KeyOf(typeof(T));
            var results = new List<T>();
            foreach (XElement entry in Send("GET", relativeUri, null).Elements("entry"))
            {
                string keyValue = (string)entry.Element(key.Name);
                Tracked known = tracked.FirstOrDefault(t => t.Set == set && t.Entity is T &&
                    Convert.ToString(key.GetValue(t.Entity), CultureInfo.InvariantCulture) == keyValue);
                if (known == null)
                {
                    known = new Tracked { Entity = Activator.CreateInstance<T>(), Set = set };
                    Apply(entry, known.Entity);
                    tracked.Add(known);
                }
                else if (MergeOption == MergeOption.OverwriteChanges)
                    Apply(entry, known.Entity);
                results.Add((T)known.Entity);
            }
            return results;
        }

        Tracked Find(object entity)
        {
            Tracked entry = tracked.FirstOrDefault(t => t.Entity == entity);
            if (entry == null)
                throw new InvalidOperationException("The context is not currently tracking the entity.");
            return entry;
        }

        XElement Send(string method, string relativeUri, XElement body)
        {
            var request = (HttpWebRequest)WebRequest.Create(baseUri.AbsoluteUri.TrimEnd('/') + "/" + relativeUri.TrimStart('/'));
            request.Method = method;
            if (body != null)
            {
                request.ContentType = "application/xml";
                using (var writer = new StreamWriter(request.GetRequestStream()))
                    writer.Write(body.ToString());
            }
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                string text = reader.ReadToEnd();
                return text.Length == 0 ? null : XElement.Parse(text);
            }
        }

        static IEnumerable<PropertyInfo> Scalars(Type type) =>
            type.GetProperties().Where(p => p.CanWrite && (p.PropertyType.IsPrimitive || p.PropertyType == typeof(string)));

        static PropertyInfo KeyOf(Type type) => type.GetProperties().Single(p => p.IsDefined(typeof(KeyAttribute), false));

        static void Apply(XElement entry, object entity)
        {
            foreach (PropertyInfo property in Scalars(entity.GetType()))
            {
                XElement value = entry.Element(property.Name);
                if (value != null)
                    property.SetValue(entity, Convert.ChangeType(value.Value, property.PropertyType, CultureInfo.InvariantCulture));
            }
        }
    }

    /// <summary>A query of the service; each enumeration asks it again. LINQ operators work on what
    /// it returns.</summary>
    public class WebDataQuery<T> : IQueryable<T>
    {
        readonly WebDataContext context;
        readonly string relativeUri;

        internal WebDataQuery(WebDataContext context, string relativeUri)
        {
            this.context = context;
            this.relativeUri = relativeUri;
        }

        public IEnumerator<T> GetEnumerator() => context.Execute<T>(relativeUri).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public Type ElementType => typeof(T);
        public Expression Expression => Expression.Constant(new EnumerableQuery<T>(Rerun()));
        public IQueryProvider Provider => new EnumerableQuery<T>(Rerun());

        IEnumerable<T> Rerun()
        {
            foreach (T item in this)
                yield return item;
        }
    }
}

// Stand-in for Entity Framework 4 (System.Data.Objects, System.Data.Objects.DataClasses,
// System.Data.EntityClient): Mono's System.Data.Entity lacks its schema resources and cannot run, and
// no package serves EF4's API. It holds only the members that 024_CustomHospital and
// 035_HospitalService call. There is no model metadata: an entity set is the table of that name, an
// entity's [EdmScalarProperty] properties are its columns and its EntityKeyProperty is the table's
// identity key. Queries and changes go, with parameters, to the ADO.NET provider that the connection
// string names. Entity SQL is understood in the forms the parts use:
//   [Set]    select value a from Container.Set as a    select a.P, a.Q from Container.Set as a where a.P = 'x'
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text.RegularExpressions;

namespace System.Data.EntityClient
{
    public class EntityConnection
    {
        internal readonly string ConnectionString;

        public EntityConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }
    }
}

namespace System.Data.Objects
{
    public class ObjectParameter
    {
    }

    internal enum EntityState { Detached, Unchanged, Added, Deleted, Modified }

    public class ObjectContext : IDisposable
    {
        readonly DbProviderFactory factory;
        readonly string storeConnectionString;
        readonly List<EntityObject> tracked = new List<EntityObject>();

        /// <summary>An entity connection string, or "name=X" for the one named X in the config.</summary>
        public ObjectContext(string connectionString, string defaultContainerName)
        {
            // defaultContainerName is ignored here. In EF4 it names the container against which
            // unqualified entity set names in queries and AddObject are resolved.
            Match named = Regex.Match(connectionString, @"^\s*name\s*=\s*(.+?)\s*$");
            if (named.Success)
            {
                ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[named.Groups[1].Value];
                if (settings == null)
                    throw new ArgumentException("The specified named connection is either not found in the configuration, not intended to be used with the EntityClient provider, or not valid.");
                connectionString = settings.ConnectionString;
            }
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            factory = DbProviderFactories.GetFactory((string)builder["provider"]);
            storeConnectionString = (string)builder["provider connection string"];
        }

        public ObjectContext(EntityConnection connection, string defaultContainerName)
            : this(connection.ConnectionString, defaultContainerName)
        {
        }

        public ObjectQuery<T> CreateQuery<T>(string queryString, params ObjectParameter[] parameters)
        {
            return new ObjectQuery<T>(queryString, this);
        }

        public void AddObject(string entitySetName, object entity)
        {
            Attach((EntityObject)entity, entitySetName, EntityState.Added);
        }

        /// <summary>
        /// An entity the context does not track is marked Deleted here but is never written,
        /// because SaveChanges only walks the tracked list; EF4 throws InvalidOperationException in
        /// that case. Deleting an Added entity here still sends a DELETE, where EF4 just detaches
        /// it.
        /// </summary>
        public void DeleteObject(object entity)
        {
            ((EntityObject)entity).State = EntityState.Deleted;
        }

        /// <summary>Sends the inserts, updates and deletes of the tracked entities in one
        /// transaction; returns how many entities were written.</summary>
        public int SaveChanges()
        {
            List<EntityObject> changed = tracked.Where(e => e.State != EntityState.Unchanged).ToList();
            using (DbConnection connection = Open())
            using (DbTransaction transaction = connection.BeginTransaction())
            {
                foreach (EntityObject entity in changed)
                {
                    PropertyInfo key = KeyOf(entity.GetType());
                    var columns = Columns(entity.GetType()).Where(c => c != key).ToList();
                    DbCommand command = connection.CreateCommand();
                    command.Transaction = transaction;
                    // The commands are SQL Server text (SCOPE_IDENTITY), and the key is always
                    // read back as store-generated. EF4 builds its commands through the provider
                    // and reads back only keys mapped as identity.
                    if (entity.State == EntityState.Added)
                        command.CommandText = "INSERT INTO " + entity.EntitySet + " (" + string.Join(", ", columns.Select(c => c.Name)) +
                            ") VALUES (" + string.Join(", ", columns.Select(c => Parameter(command, c.GetValue(entity)))) + "); SELECT CONVERT(Int, SCOPE_IDENTITY())";
                    else if (entity.State == EntityState.Modified)
                        command.CommandText = "UPDATE " + entity.EntitySet + " SET " + string.Join(", ", columns.Select(c => c.Name + " = " + Parameter(command, c.GetValue(entity)))) +
                            " WHERE " + key.Name + " = " + Parameter(command, key.GetValue(entity));
                    else
                        command.CommandText = "DELETE FROM " + entity.EntitySet + " WHERE " + key.Name + " = " + Parameter(command, key.GetValue(entity));
                    object result = command.ExecuteScalar();
                    if (entity.State == EntityState.Added)
                        key.SetValue(entity, Convert.ChangeType(result, key.PropertyType));
                }
                transaction.Commit();
            }
            foreach (EntityObject entity in changed)
            {
                if (entity.State == EntityState.Deleted)
                    tracked.Remove(entity);
                entity.State = EntityState.Unchanged;
            }
            return changed.Count;
        }

        /// <summary>
        /// Does nothing here. EF4's Dispose releases the connection the context owns; here each
        /// query and SaveChanges opens and closes its own.
        /// </summary>
        public void Dispose()
        {
        }

        internal DbConnection Open()
        {
            DbConnection connection = factory.CreateConnection();
            connection.ConnectionString = storeConnectionString;
            connection.Open();
            return connection;
        }

        internal static string Parameter(DbCommand command, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = "@p" + command.Parameters.Count;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
            return parameter.ParameterName;
        }

        internal void Attach(EntityObject entity, string entitySet, EntityState state)
        {
            entity.Context = this;
            entity.EntitySet = entitySet;
            entity.State = state;
            tracked.Add(entity);
        }

        internal static IEnumerable<PropertyInfo> Columns(Type entityType) =>
            entityType.GetProperties().Where(p => p.IsDefined(typeof(EdmScalarPropertyAttribute), false));

        internal static PropertyInfo KeyOf(Type entityType) =>
            Columns(entityType).Single(p => ((EdmScalarPropertyAttribute)p.GetCustomAttributes(typeof(EdmScalarPropertyAttribute), false)[0]).EntityKeyProperty);
    }

    /// <summary>An Entity SQL query; each enumeration runs it against the store. LINQ operators
    /// work on what it returns.</summary>
    public class ObjectQuery<T> : IQueryable<T>
    {
        static readonly Regex SetOnly = new Regex(@"^\[?(\w+)\]?$");
        static readonly Regex Select = new Regex(@"^select\s+(value\s+)?(.+?)\s+from\s+(\w+\.)?\[?(\w+)\]?\s+as\s+(\w+)(\s+where\s+(.+))?$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        readonly string commandText;
        readonly ObjectContext context;

        public ObjectQuery(string commandText, ObjectContext context)
        {
            this.commandText = commandText.Trim();
            this.context = context;
        }

        public IEnumerator<T> GetEnumerator()
        {
            string set, columns = "*", where = null;
            Match match = SetOnly.Match(commandText);
            if (match.Success)
                set = match.Groups[1].Value;
            else
            {
                match = Select.Match(commandText);
                if (!match.Success)
                    throw new NotSupportedException("The query syntax is not supported: " + commandText);
                set = match.Groups[4].Value;
                string alias = Regex.Escape(match.Groups[5].Value) + @"\.";
                if (match.Groups[1].Success && match.Groups[2].Value != match.Groups[5].Value)
                    throw new NotSupportedException("select value must name the alias " + match.Groups[5].Value);
                if (!match.Groups[1].Success)
                    columns = Regex.Replace(match.Groups[2].Value, alias, "");
                if (match.Groups[6].Success)
                    where = Regex.Replace(match.Groups[7].Value, alias, "");
            }

            var results = new List<T>();
            using (DbConnection connection = context.Open())
            using (DbCommand command = connection.CreateCommand())
            {
                if (where != null)
                    where = Regex.Replace(where, @"'((?:[^']|'')*)'", m => ObjectContext.Parameter(command, m.Groups[1].Value.Replace("''", "'")));
                command.CommandText = "SELECT " + columns + " FROM " + set + (where == null ? "" : " WHERE " + where);
                using (DbDataReader reader = command.ExecuteReader())
                {
                    if (typeof(T) == typeof(DbDataRecord))
                        foreach (DbDataRecord record in reader)
                            results.Add((T)(object)record);
                    else
                        while (reader.Read())
                        {
                            // Each enumeration builds new instances and attaches every one of
                            // them, so reading a row twice gives two tracked objects. EF4 resolves
                            // rows by key to the object it already tracks.
                            T entity = Activator.CreateInstance<T>();
                            foreach (PropertyInfo column in ObjectContext.Columns(typeof(T)))
                                column.SetValue(entity, reader[column.Name] is DBNull ? null : Convert.ChangeType(reader[column.Name], column.PropertyType));
                            context.Attach((EntityObject)(object)entity, set, EntityState.Unchanged);
                            results.Add(entity);
                        }
                }
            }
            return results.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public Type ElementType => typeof(T);
        public Expression Expression => Expression.Constant(new EnumerableQuery<T>(Rerun()));
        /// <summary>
        /// LINQ operators here run in memory over every row fetched, whereas EF4 translates them
        /// into the store query.
        /// </summary>
        public IQueryProvider Provider => new EnumerableQuery<T>(Rerun());

        IEnumerable<T> Rerun()
        {
            foreach (T item in this)
                yield return item;
        }
    }
}

namespace System.Data.Objects.DataClasses
{
    public abstract class StructuralObject
    {
        public static int SetValidValue(int value) => value;

        public static string SetValidValue(string value, bool isNullable)
        {
            if (value == null && !isNullable)
                throw new ConstraintException("This property cannot be set to a null value.");
            return value;
        }
    }

    public interface IEntityWithRelationships
    {
        RelationshipManager RelationshipManager { get; }
    }

    public abstract class EntityObject : StructuralObject, IEntityWithRelationships
    {
        internal ObjectContext Context;
        internal string EntitySet;
        internal EntityState State = EntityState.Detached;
        RelationshipManager relationships;

        RelationshipManager IEntityWithRelationships.RelationshipManager => relationships ?? (relationships = new RelationshipManager());

        /// <summary>
        /// Empty here; in EF4 it records the member's original value before the change.
        /// </summary>
        protected void ReportPropertyChanging(string property)
        {
        }

        protected void ReportPropertyChanged(string property)
        {
            if (State == EntityState.Unchanged)
                State = EntityState.Modified;
        }
    }

    /// <summary>The related ends of one entity, by relationship and role; nothing is loaded from the store.</summary>
    public class RelationshipManager
    {
        readonly Dictionary<string, object> ends = new Dictionary<string, object>();

        public EntityCollection<T> GetRelatedCollection<T>(string relationshipName, string targetRoleName) where T : class =>
            End(relationshipName, targetRoleName, () => new EntityCollection<T>());

        public EntityReference<T> GetRelatedReference<T>(string relationshipName, string targetRoleName) where T : class =>
            End(relationshipName, targetRoleName, () => new EntityReference<T>());

        public void InitializeRelatedReference<T>(string relationshipName, string targetRoleName, EntityReference<T> entityReference) where T : class
        {
            ends[relationshipName + "/" + targetRoleName] = entityReference;
        }

        TEnd End<TEnd>(string relationshipName, string targetRoleName, Func<TEnd> create)
        {
            string key = relationshipName + "/" + targetRoleName;
            if (!ends.TryGetValue(key, out object end))
                ends[key] = end = create();
            return (TEnd)end;
        }
    }

    public class EntityCollection<T> : Collection<T> where T : class
    {
    }

    public class EntityReference<T> where T : class
    {
        public T Value { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class EdmEntityTypeAttribute : Attribute
    {
        public string NamespaceName { get; set; }
        public string Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class EdmScalarPropertyAttribute : Attribute
    {
        public bool EntityKeyProperty { get; set; }
        public bool IsNullable { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class EdmRelationshipNavigationPropertyAttribute : Attribute
    {
        public EdmRelationshipNavigationPropertyAttribute(string relationshipNamespaceName, string relationshipName, string targetRoleName)
        {
        }
    }
}

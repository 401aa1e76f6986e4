// Stand-in for Entity Framework 6 (assembly EntityFramework, namespace System.Data.Entity):
// DbContext, DbSet<T>, EntityState and the few model-building members the project's own model uses.
// Rows are read and written with Npgsql (PostgreSQL) instead of the SQL Server provider:
// a set loads its table's rows into objects and runs LINQ-to-objects over them; SaveChanges writes the
// added, changed and removed rows back (in a local transaction, or in the ambient one of a TransactionScope).
using System.Collections.Generic;
using System.Configuration;
using System.Data.Entity.Internal;
using System.Linq;
using System.Reflection;
using Npgsql;

namespace System.Data.Entity
{
    public class DbContext : IDisposable
    {
        private readonly string connectionString;
        private readonly Dictionary<Type, IInternalSet> sets = new Dictionary<Type, IInternalSet>();
        private readonly DbModelBuilder modelBuilder = new DbModelBuilder();

        /// <summary>
        /// nameOrConnectionString: "name=X" or "X" for the connection string X of the configuration file,
        /// otherwise the connection string itself.
        /// </summary>
        protected DbContext(string nameOrConnectionString)
        {
            string name = nameOrConnectionString;
            if (name.StartsWith("name=", StringComparison.OrdinalIgnoreCase))
                name = name.Substring(5).Trim();
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[name];
            if (settings != null)
                connectionString = settings.ConnectionString;
            else if (nameOrConnectionString.StartsWith("name=", StringComparison.OrdinalIgnoreCase))
                throw new InvalidOperationException("No connection string named '" + name + "' could be found in the application config file.");
            else
                connectionString = nameOrConnectionString;

            OnModelCreating(modelBuilder);

            // the DbSet<T> properties of the derived context
            foreach (PropertyInfo property in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.PropertyType.IsGenericType || property.PropertyType.GetGenericTypeDefinition() != typeof(DbSet<>))
                    continue;
                object set = Set(property.PropertyType.GetGenericArguments()[0]);
                if (property.CanWrite)
                    property.SetValue(this, set, null);
            }
        }

        protected virtual void OnModelCreating(DbModelBuilder modelBuilder)
        {
        }

        internal IInternalSet Set(Type entityType)
        {
            IInternalSet set;
            if (!sets.TryGetValue(entityType, out set))
            {
                Type setType = typeof(DbSet<>).MakeGenericType(entityType);
                set = (IInternalSet)Activator.CreateInstance(setType, BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { this }, null);
                sets[entityType] = set;
            }
            return set;
        }

        internal IEnumerable<IInternalSet> LoadedSets()
        {
            return sets.Values.Where(s => s.Loaded).ToList();
        }

        internal bool IsEntityType(Type type)
        {
            if (type == null || !type.IsClass || type == typeof(string) || type == typeof(byte[]))
                return false;
            if (sets.ContainsKey(type) || modelBuilder.Configurations.ContainsKey(type))
                return true;
            // an entity type of this model lives beside the model's other entity types
            foreach (Type known in sets.Keys)
                if (known.Assembly == type.Assembly && known.Namespace == type.Namespace)
                    return true;
            return false;
        }

        internal EntityMap GetMap(Type entityType)
        {
            return modelBuilder.GetMap(entityType, this);
        }

        /// <summary>A new open connection; each load and each save uses its own (Npgsql pools them).</summary>
        internal NpgsqlConnection OpenConnection()
        {
            NpgsqlConnection connection = new NpgsqlConnection(connectionString);
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Writes the added, changed and removed entities of every set in one transaction and
        /// returns the number of entities written.
        /// </summary>
        public virtual int SaveChanges()
        {
            // fix-up can add related entities to other sets: repeat until nothing more is added
            List<IInternalSet> all;
            for (int pass = 0; ; pass++)
            {
                all = sets.Values.ToList();
                int before = all.Sum(s => s.AddedCount);
                foreach (IInternalSet set in all)
                    set.FixupBeforeSave();
                if (pass >= 10 || (sets.Count == all.Count && sets.Values.Sum(s => s.AddedCount) == before))
                    break;
            }
            all = sets.Values.ToList();

            // Inside a TransactionScope the connection is enlisted in the ambient transaction, which
            // commits or rolls back the writes; only without one does the save take a local transaction.
            int count = 0;
            using (NpgsqlConnection conn = OpenConnection())
            using (NpgsqlTransaction transaction = System.Transactions.Transaction.Current == null ? conn.BeginTransaction() : null)
            {
                foreach (IInternalSet set in all)
                    count += set.WriteChanges(conn, transaction);
                if (transaction != null)
                    transaction.Commit();
            }
            foreach (IInternalSet set in all)
                set.AcceptChanges();
            return count;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    /// <summary>State of an entity tracked by a context.</summary>
    public enum EntityState
    {
        Detached = 1,
        Unchanged = 2,
        Added = 4,
        Deleted = 8,
        Modified = 16
    }
}

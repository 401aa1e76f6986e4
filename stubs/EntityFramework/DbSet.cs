// Stand-in for Entity Framework 6: DbQuery<T> and DbSet<T> (System.Data.Entity).
// A set is IQueryable<T>: each query reloads the table's rows with Npgsql (rows already tracked keep
// their objects and values), then runs as LINQ-to-objects. Add/AddRange/Remove/RemoveRange mark
// entities for the context's SaveChanges, which inserts, updates (against a snapshot taken when the
// row was loaded) and deletes them.
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity.Internal;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using Npgsql;
using NpgsqlTypes;

namespace System.Data.Entity.Infrastructure
{
    /// <summary>
    /// Each time a set's query is enumerated, it reads every column of every row of the table and
    /// then filters, sorts and projects in memory with LINQ-to-objects. Entity Framework 6 instead
    /// translates the query to SQL, so here a query's cost grows with the table rather than with
    /// the result. There is no Include, AsNoTracking, Find, Attach or Local, and entities are
    /// created as plain instances, never proxies.
    /// </summary>
    public class DbQuery<TResult> : IOrderedQueryable<TResult>
    {
        internal DbQueryProvider QueryProvider;
        internal Expression QueryExpression;

        internal DbQuery(DbQueryProvider provider, Expression expression)
        {
            QueryProvider = provider;
            QueryExpression = expression;
        }

        Type IQueryable.ElementType
        {
            get { return typeof(TResult); }
        }

        Expression IQueryable.Expression
        {
            get { return QueryExpression; }
        }

        IQueryProvider IQueryable.Provider
        {
            get { return QueryProvider; }
        }

        public IEnumerator<TResult> GetEnumerator()
        {
            return QueryProvider.Run<TResult>(QueryExpression).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

namespace System.Data.Entity
{
    using System.Data.Entity.Infrastructure;

    public class DbSet<TEntity> : DbQuery<TEntity>, IInternalSet where TEntity : class
    {
        private readonly DbContext context;
        private EntityMap map;
        private readonly Dictionary<object, TEntity> identity = new Dictionary<object, TEntity>();
        private readonly Dictionary<TEntity, object[]> snapshots = new Dictionary<TEntity, object[]>(ReferenceComparer.Instance);
        private readonly Dictionary<TEntity, object[]> navigationSnapshots = new Dictionary<TEntity, object[]>(ReferenceComparer.Instance);
        private readonly List<TEntity> added = new List<TEntity>();
        private readonly HashSet<TEntity> deleted = new HashSet<TEntity>(ReferenceComparer.Instance);
        private List<TEntity> rows = new List<TEntity>();
        private bool loaded;

        internal DbSet(DbContext context) : base(null, null)
        {
            this.context = context;
            QueryProvider = new DbQueryProvider(context);
            QueryExpression = Expression.Constant(this);
        }

        private EntityMap Map
        {
            get { return map ?? (map = context.GetMap(typeof(TEntity))); }
        }

        public virtual TEntity Add(TEntity entity)
        {
            if (entity == null)
                throw new ArgumentNullException("entity");
            if (deleted.Remove(entity))
                return entity;
            if (IsTracked(entity) || added.Contains(entity, ReferenceComparer.Instance))
                return entity;
            if (Map.Keys.Count == 1 && Map.Keys[0].PropertyType == typeof(Guid) && (Guid)Map.Keys[0].GetValue(entity, null) == Guid.Empty)
                Map.Keys[0].SetValue(entity, Guid.NewGuid(), null);
            added.Add(entity);
            return entity;
        }

        public virtual IEnumerable<TEntity> AddRange(IEnumerable<TEntity> entities)
        {
            List<TEntity> list = entities.ToList();
            foreach (TEntity entity in list)
                Add(entity);
            return list;
        }

        public virtual TEntity Remove(TEntity entity)
        {
            if (entity == null)
                throw new ArgumentNullException("entity");
            int index = added.FindIndex(e => ReferenceEquals(e, entity));
            if (index >= 0)
                added.RemoveAt(index);
            else if (IsTracked(entity))
                deleted.Add(entity);
            else
                throw new InvalidOperationException("The object cannot be deleted because it was not found in the ObjectStateManager.");
            return entity;
        }

        public virtual IEnumerable<TEntity> RemoveRange(IEnumerable<TEntity> entities)
        {
            List<TEntity> list = entities.ToList();
            foreach (TEntity entity in list)
                Remove(entity);
            return list;
        }

        private bool IsTracked(TEntity entity)
        {
            return snapshots.ContainsKey(entity);
        }

        // ---- loading ----

        IQueryable IInternalSet.QueryRows()
        {
            Load();
            return rows.ToList().AsQueryable();
        }

        void IInternalSet.EnsureLoaded()
        {
            if (!loaded)
                Load();
        }

        object IInternalSet.FindTracked(object key)
        {
            TEntity entity;
            if (key != null && identity.TryGetValue(key, out entity))
                return entity;
            return null;
        }

        bool IInternalSet.Tracks(object entity)
        {
            TEntity e = entity as TEntity;
            return e != null && (IsTracked(e) || added.Contains(e, ReferenceComparer.Instance));
        }

        void IInternalSet.AddEntity(object entity)
        {
            Add((TEntity)entity);
        }

        int IInternalSet.AddedCount
        {
            get { return added.Count; }
        }

        IEnumerable IInternalSet.TrackedEntities
        {
            get { return snapshots.Keys.ToList(); }
        }

        Type IInternalSet.EntityType
        {
            get { return typeof(TEntity); }
        }

        private void Load()
        {
            EntityMap m = Map;
            List<TEntity> current = new List<TEntity>();
            List<TEntity> materialized = new List<TEntity>();
            string sql = "SELECT " + string.Join(", ", m.Columns.Select(c => EntityMap.Quote(c.Name)).ToArray()) + " FROM " + m.QualifiedTable;
            using (NpgsqlConnection conn = context.OpenConnection())
            using (NpgsqlCommand command = new NpgsqlCommand(sql, conn))
            using (NpgsqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    object[] values = new object[m.Columns.Count];
                    for (int i = 0; i < values.Length; i++)
                        values[i] = EntityMap.FromDb(reader.GetValue(i), m.Columns[i].PropertyType);
                    object key = KeyOfValues(values);
                    TEntity entity;
                    if (!identity.TryGetValue(key, out entity))
                    {
                        entity = (TEntity)Activator.CreateInstance(typeof(TEntity), true);
                        for (int i = 0; i < values.Length; i++)
                            if (values[i] != null || !m.Columns[i].PropertyType.IsValueType)
                                m.Columns[i].SetValue(entity, values[i], null);
                        identity[key] = entity;
                        snapshots[entity] = values;
                        materialized.Add(entity);
                    }
                    else if (snapshots.ContainsKey(entity) && Enumerable.Range(0, values.Length).All(i => EntityMap.SameValue(snapshots[entity][i], m.Columns[i].GetValue(entity, null))))
                    {
                        // A tracked row left unchanged takes the stored values, so a query sees what was
                        // written since by other code (Entity Framework's projections read the database).
                        for (int i = 0; i < values.Length; i++)
                            if (values[i] != null || !m.Columns[i].PropertyType.IsValueType)
                                m.Columns[i].SetValue(entity, values[i], null);
                        // Entity Framework 6's default AppendOnly merge leaves an entity already
                        // in the context untouched. Here, a tracked entity with no pending changes
                        // is instead overwritten with the stored row and snapshotted again, so
                        // later change detection compares against the new values.
                        snapshots[entity] = values;
                    }
                    current.Add(entity);
                }
            }
            rows = current;
            loaded = true;
            if (materialized.Count > 0)
                Fixup(materialized);
        }

        private object KeyOfValues(object[] values)
        {
            EntityMap m = Map;
            if (m.Keys.Count == 1)
                return values[m.Columns.IndexOf(m.Keys[0])];
            return string.Join("\u0001", m.Keys.Select(k => Convert.ToString(values[m.Columns.IndexOf(k)])).ToArray());
        }

        /// <summary>Fills the navigation properties of newly tracked entities from the related sets.</summary>
        private void Fixup(List<TEntity> entities)
        {
            EntityMap m = Map;
            foreach (ReferenceNavigation navigation in m.References)
            {
                IInternalSet target = context.Set(navigation.Target);
                // To fill a reference, the whole related table is loaded. Entity Framework 6 fills
                // navigations only through Include, lazy loading or fix-up with entities already
                // in the context.
                target.EnsureLoaded();
                foreach (TEntity entity in entities)
                {
                    object related = target.FindTracked(navigation.ForeignKey.GetValue(entity, null));
                    if (related != null || navigation.Property.GetValue(entity, null) == null)
                        navigation.Property.SetValue(entity, related, null);
                }
            }
            foreach (TEntity entity in entities)
                navigationSnapshots[entity] = m.References.Select(n => n.Property.GetValue(entity, null)).ToArray();

            foreach (CollectionNavigation navigation in m.Collections)
            {
                IInternalSet elements = context.Set(navigation.Element);
                elements.EnsureLoaded();
                ILookup<object, object> byKey = elements.TrackedEntities.Cast<object>()
                    .Where(e => navigation.ForeignKey.GetValue(e, null) != null)
                    .ToLookup(e => navigation.ForeignKey.GetValue(e, null));
                foreach (TEntity entity in entities)
                    foreach (object element in byKey[m.KeyOf(entity)])
                        EntityMap.AddToCollection(entity, navigation, element);
            }

            // collections of already loaded principals that these entities belong to
            foreach (IInternalSet principals in context.LoadedSets())
            {
                EntityMap principalMap = context.GetMap(principals.EntityType);
                foreach (CollectionNavigation navigation in principalMap.Collections)
                {
                    if (navigation.Element != typeof(TEntity))
                        continue;
                    foreach (TEntity entity in entities)
                    {
                        object principal = principals.FindTracked(navigation.ForeignKey.GetValue(entity, null));
                        if (principal != null)
                            EntityMap.AddToCollection(principal, navigation, entity);
                    }
                }
            }
        }

        bool IInternalSet.Loaded
        {
            get { return loaded; }
        }

        // ---- saving ----

        /// <summary>
        /// Relationship fix-up before a save: related entities reached from navigation properties that no set
        /// tracks yet are added, and foreign keys follow navigation properties that were set or changed.
        /// </summary>
        void IInternalSet.FixupBeforeSave()
        {
            EntityMap m = Map;
            List<TEntity> live = added.Concat(snapshots.Keys.Where(e => !deleted.Contains(e))).ToList();
            foreach (TEntity entity in live)
            {
                object[] before;
                navigationSnapshots.TryGetValue(entity, out before);
                for (int i = 0; i < m.References.Count; i++)
                {
                    ReferenceNavigation navigation = m.References[i];
                    object related = navigation.Property.GetValue(entity, null);
                    if (before != null && ReferenceEquals(before[i], related))
                        continue;
                    if (related == null)
                    {
                        // a navigation property set to null clears its (nullable) foreign key
                        Type fkType = navigation.ForeignKey.PropertyType;
                        bool nullable = !fkType.IsValueType || Nullable.GetUnderlyingType(fkType) != null;
                        if (nullable && before != null && before[i] != null)
                            navigation.ForeignKey.SetValue(entity, null, null);
                        continue;
                    }
                    IInternalSet target = context.Set(navigation.Target);
                    if (!target.Tracks(related))
                        target.AddEntity(related);
                    EntityMap targetMap = context.GetMap(navigation.Target);
                    navigation.ForeignKey.SetValue(entity, targetMap.KeyOf(related), null);
                }
                foreach (CollectionNavigation navigation in m.Collections)
                {
                    IInternalSet elements = context.Set(navigation.Element);
                    foreach (object element in EntityMap.CollectionItems(entity, navigation).Cast<object>().ToList())
                    {
                        if (elements.Tracks(element))
                            continue;
                        elements.AddEntity(element);
                        navigation.ForeignKey.SetValue(element, m.KeyOf(entity), null);
                    }
                }
            }
        }

        int IInternalSet.WriteChanges(NpgsqlConnection conn, NpgsqlTransaction transaction)
        {
            EntityMap m = Map;
            int count = 0;

            // Writes go set by set in the context's set order, and within a set as deletes, then
            // updates, then inserts. Unlike Entity Framework 6, nothing orders the commands across
            // sets by their foreign keys.
            foreach (TEntity entity in deleted)
            {
                using (NpgsqlCommand command = new NpgsqlCommand(null, conn, transaction))
                {
                    command.CommandText = "DELETE FROM " + m.QualifiedTable + " WHERE " + KeyCondition(command, snapshots[entity]);
                    // The number of affected rows is not checked, so a row that is already gone
                    // still counts as written, where Entity Framework 6 would throw
                    // DbUpdateConcurrencyException.
                    command.ExecuteNonQuery();
                }
                count++;
            }

            foreach (TEntity entity in snapshots.Keys)
            {
                if (deleted.Contains(entity))
                    continue;
                object[] before = snapshots[entity];
                List<int> changed = new List<int>();
                for (int i = 0; i < m.Columns.Count; i++)
                    if (!EntityMap.SameValue(before[i], m.Columns[i].GetValue(entity, null)))
                        changed.Add(i);
                if (changed.Count == 0)
                    continue;
                using (NpgsqlCommand command = new NpgsqlCommand(null, conn, transaction))
                {
                    List<string> sets = new List<string>();
                    foreach (int i in changed)
                        sets.Add(EntityMap.Quote(m.Columns[i].Name) + " = " + AddParameter(command, m.Columns[i], m.Columns[i].GetValue(entity, null)));
                    // Entity Framework 6 refuses changes to a key property. Here a changed key is
                    // written, because the WHERE clause matches the key from the snapshot and
                    // AcceptChanges then re-keys the identity map.
                    command.CommandText = "UPDATE " + m.QualifiedTable + " SET " + string.Join(", ", sets.ToArray()) + " WHERE " + KeyCondition(command, before);
                    command.ExecuteNonQuery();
                }
                count++;
            }

            foreach (TEntity entity in added)
            {
                using (NpgsqlCommand command = new NpgsqlCommand(null, conn, transaction))
                {
                    List<string> names = new List<string>();
                    List<string> values = new List<string>();
                    // Entity Framework 6 never sends an identity key on insert. Here a non-zero
                    // key set on the entity is inserted as given, and only a zero key is left out
                    // and read back through RETURNING.
                    bool generated = m.IdentityKey && Convert.ToInt64(m.Keys[0].GetValue(entity, null)) == 0;
                    foreach (PropertyInfo column in m.Columns)
                    {
                        if (generated && column == m.Keys[0])
                            continue;
                        names.Add(EntityMap.Quote(column.Name));
                        values.Add(AddParameter(command, column, column.GetValue(entity, null)));
                    }
                    command.CommandText = "INSERT INTO " + m.QualifiedTable + " (" + string.Join(", ", names.ToArray()) + ") VALUES (" + string.Join(", ", values.ToArray()) + ")";
                    if (generated)
                    {
                        command.CommandText += " RETURNING " + EntityMap.Quote(m.Keys[0].Name);
                        m.Keys[0].SetValue(entity, EntityMap.FromDb(command.ExecuteScalar(), m.Keys[0].PropertyType), null);
                    }
                    else
                        command.ExecuteNonQuery();
                }
                count++;
            }
            return count;
        }

        private string KeyCondition(NpgsqlCommand command, object[] values)
        {
            EntityMap m = Map;
            return string.Join(" AND ", m.Keys.Select(k => EntityMap.Quote(k.Name) + " = " + AddParameter(command, k, values[m.Columns.IndexOf(k)])).ToArray());
        }

        private static string AddParameter(NpgsqlCommand command, PropertyInfo column, object value)
        {
            NpgsqlDbType dbType;
            object dbValue = EntityMap.ToDb(value, column.PropertyType, out dbType);
            string name = "p" + command.Parameters.Count;
            NpgsqlParameter parameter = new NpgsqlParameter(name, dbType);
            parameter.Value = dbValue;
            command.Parameters.Add(parameter);
            return "@" + name;
        }

        void IInternalSet.AcceptChanges()
        {
            EntityMap m = Map;
            foreach (TEntity entity in deleted)
            {
                identity.Remove(KeyOfValues(snapshots[entity]));
                snapshots.Remove(entity);
                navigationSnapshots.Remove(entity);
                rows.RemoveAll(r => ReferenceEquals(r, entity));
            }
            deleted.Clear();

            foreach (TEntity entity in snapshots.Keys.ToList())
            {
                object[] values = m.Columns.Select(c => c.GetValue(entity, null)).ToArray();
                object[] before = snapshots[entity];
                object oldKey = KeyOfValues(before);
                snapshots[entity] = values;
                navigationSnapshots[entity] = m.References.Select(n => n.Property.GetValue(entity, null)).ToArray();
                object newKey = KeyOfValues(values);
                if (!Equals(oldKey, newKey))
                {
                    identity.Remove(oldKey);
                    identity[newKey] = entity;
                }
            }

            List<TEntity> inserted = added.ToList();
            added.Clear();
            foreach (TEntity entity in inserted)
            {
                snapshots[entity] = m.Columns.Select(c => c.GetValue(entity, null)).ToArray();
                identity[m.KeyOf(entity)] = entity;
                if (loaded)
                    rows.Add(entity);
            }
            if (inserted.Count > 0)
                Fixup(inserted);
        }

        private sealed class ReferenceComparer : IEqualityComparer<TEntity>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();

            public bool Equals(TEntity x, TEntity y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(TEntity obj)
            {
                return RuntimeHelpers.GetHashCode(obj);
            }
        }
    }
}

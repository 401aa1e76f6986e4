// Stand-in for Entity Framework 6: the model-building members (DbModelBuilder.Entity<T>(),
// EntityTypeConfiguration<T>.ToTable / HasKey) that a context's OnModelCreating uses to name a table
// or key that the conventions (table = type name, key = Id or <Type>Id) do not give.
using System.Collections.Generic;
using System.Data.Entity.Internal;
using System.Data.Entity.ModelConfiguration;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace System.Data.Entity
{
    /// <summary>
    /// Keeps one configuration per entity type, which ToTable and HasKey fill in, and on first
    /// request builds an EntityMap for each type and caches it. Unlike Entity Framework 6's
    /// builder, it has no conventions to add or remove, and no configuration of properties,
    /// relationships or inheritance.
    /// </summary>
    public class DbModelBuilder
    {
        internal readonly Dictionary<Type, EntityTypeConfigurationBase> Configurations = new Dictionary<Type, EntityTypeConfigurationBase>();
        private readonly Dictionary<Type, EntityMap> maps = new Dictionary<Type, EntityMap>();

        public virtual EntityTypeConfiguration<TEntityType> Entity<TEntityType>() where TEntityType : class
        {
            EntityTypeConfigurationBase configuration;
            if (!Configurations.TryGetValue(typeof(TEntityType), out configuration))
            {
                configuration = new EntityTypeConfiguration<TEntityType>();
                Configurations[typeof(TEntityType)] = configuration;
            }
            return (EntityTypeConfiguration<TEntityType>)configuration;
        }

        internal EntityMap GetMap(Type entityType, DbContext context)
        {
            EntityMap map;
            if (!maps.TryGetValue(entityType, out map))
            {
                EntityTypeConfigurationBase configuration;
                Configurations.TryGetValue(entityType, out configuration);
                map = new EntityMap(entityType, configuration, context);
                maps[entityType] = map;
            }
            return map;
        }
    }
}

namespace System.Data.Entity.ModelConfiguration
{
    public abstract class EntityTypeConfigurationBase
    {
        internal string TableName;
        internal string SchemaName;
        internal List<string> KeyNames;
    }

    public class EntityTypeConfiguration<TEntityType> : EntityTypeConfigurationBase where TEntityType : class
    {
        public EntityTypeConfiguration<TEntityType> ToTable(string tableName, string schemaName)
        {
            TableName = tableName;
            SchemaName = schemaName;
            return this;
        }

        /// <summary>The key: one property (x => x.Id) or several (x => new { x.A, x.B }).</summary>
        public EntityTypeConfiguration<TEntityType> HasKey<TKey>(Expression<Func<TEntityType, TKey>> keyExpression)
        {
            Expression body = keyExpression.Body;
            if (body is UnaryExpression)
                body = ((UnaryExpression)body).Operand;
            if (body is MemberExpression)
                KeyNames = new List<string> { ((MemberExpression)body).Member.Name };
            else if (body is NewExpression)
                KeyNames = ((NewExpression)body).Arguments.Cast<MemberExpression>().Select(m => m.Member.Name).ToList();
            else
                throw new NotSupportedException("The key expression must name properties of the entity.");
            return this;
        }
    }
}

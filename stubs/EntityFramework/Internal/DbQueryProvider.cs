// Stand-in for Entity Framework 6 (internal part): the query provider behind DbSet<T>/DbQuery<T>.
// A query's sets are replaced by their freshly loaded rows and the query runs as LINQ-to-objects.
// Before that, the expression is adjusted to what the database would have answered: a member read
// through a null navigation property, and a string method called on a null column, give the default
// value instead of throwing; strings compare equal regardless of case, as under SQL Server's default
// collation, which the code was written against (application names are written in both cases).
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Npgsql;

namespace System.Data.Entity.Internal
{
    internal interface IInternalSet
    {
        Type EntityType { get; }
        bool Loaded { get; }
        int AddedCount { get; }
        IEnumerable TrackedEntities { get; }
        IQueryable QueryRows();
        void EnsureLoaded();
        object FindTracked(object key);
        bool Tracks(object entity);
        void AddEntity(object entity);
        void FixupBeforeSave();
        int WriteChanges(NpgsqlConnection connection, NpgsqlTransaction transaction);
        void AcceptChanges();
    }

    internal class DbQueryProvider : IQueryProvider
    {
        private readonly DbContext context;

        public DbQueryProvider(DbContext context)
        {
            this.context = context;
        }

        public IQueryable<TElement> CreateQuery<TElement>(Expression expression)
        {
            return new DbQuery<TElement>(this, expression);
        }

        public IQueryable CreateQuery(Expression expression)
        {
            Type element = ElementTypeOf(expression.Type);
            return (IQueryable)Activator.CreateInstance(typeof(DbQuery<>).MakeGenericType(element),
                BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { this, expression }, null);
        }

        public TResult Execute<TResult>(Expression expression)
        {
            Expression prepared = new QueryRewriter().Visit(expression);
            return ((IQueryProvider)new EnumerableQuery<TResult>(Enumerable.Empty<TResult>())).Execute<TResult>(prepared);
        }

        public object Execute(Expression expression)
        {
            MethodInfo execute = typeof(DbQueryProvider).GetMethods().First(m => m.Name == "Execute" && m.IsGenericMethod);
            return execute.MakeGenericMethod(expression.Type).Invoke(this, new object[] { expression });
        }

        public IEnumerable<TElement> Run<TElement>(Expression expression)
        {
            Expression prepared = new QueryRewriter().Visit(expression);
            return new EnumerableQuery<TElement>(prepared);
        }

        private static Type ElementTypeOf(Type sequenceType)
        {
            if (sequenceType.IsGenericType && sequenceType.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                return sequenceType.GetGenericArguments()[0];
            foreach (Type i in sequenceType.GetInterfaces())
                if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                    return i.GetGenericArguments()[0];
            return sequenceType;
        }

        private class QueryRewriter : ExpressionVisitor
        {
            protected override Expression VisitConstant(ConstantExpression node)
            {
                Expression replaced = Source(node.Value);
                return replaced ?? node;
            }

            /// <summary>The rows of a set, or the rewritten expression of a composed query.</summary>
            private Expression Source(object value)
            {
                IInternalSet set = value as IInternalSet;
                if (set != null)
                {
                    IQueryable rows = set.QueryRows();
                    return Expression.Constant(rows, typeof(IQueryable<>).MakeGenericType(set.EntityType));
                }
                if (value != null && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(DbQuery<>))
                    return Visit(((IQueryable)value).Expression);
                return null;
            }

            protected override Expression VisitMember(MemberExpression node)
            {
                // a set or query reached through a captured variable (for instance context.Portals inside a lambda)
                if (typeof(IQueryable).IsAssignableFrom(node.Type) && !DependsOnParameter(node))
                {
                    object value = Expression.Lambda(node).Compile().DynamicInvoke();
                    Expression replaced = Source(value);
                    if (replaced != null)
                        return replaced;
                }

                // any other value read outside the rows (a captured variable, a property of the page) is read
                // once, as Entity Framework passes it to the database as a parameter
                if (!typeof(IQueryable).IsAssignableFrom(node.Type) && !DependsOnParameter(node))
                {
                    try { return Expression.Constant(Expression.Lambda(node).Compile().DynamicInvoke(), node.Type); }
                    catch (TargetInvocationException) { }
                }

                Expression instance = Visit(node.Expression);
                MemberExpression access = node.Update(instance);
                if (instance != null && !(instance is ParameterExpression) && !instance.Type.IsValueType && DependsOnParameter(instance))
                    return Expression.Condition(Expression.Equal(instance, Expression.Constant(null, instance.Type)), Expression.Default(node.Type), access);
                return access;
            }

            protected override Expression VisitBinary(BinaryExpression node)
            {
                if ((node.NodeType == ExpressionType.Equal || node.NodeType == ExpressionType.NotEqual)
                    && node.Left.Type == typeof(string) && node.Right.Type == typeof(string) && node.Method?.DeclaringType == typeof(string))
                {
                    Expression equals = Expression.Call(typeof(string).GetMethod("Equals", new[] { typeof(string), typeof(string), typeof(StringComparison) }),
                        Visit(node.Left), Visit(node.Right), Expression.Constant(StringComparison.OrdinalIgnoreCase));
                    return node.NodeType == ExpressionType.Equal ? equals : Expression.Not(equals);
                }
                return base.VisitBinary(node);
            }

            protected override Expression VisitMethodCall(MethodCallExpression node)
            {
                if (node.Object == null || node.Object.Type != typeof(string) || !DependsOnParameter(node.Object))
                    return base.VisitMethodCall(node);

                Expression instance = Visit(node.Object);
                Expression call = node.Update(instance, node.Arguments.Select(Visit));
                Expression guard = Expression.Equal(instance, Expression.Constant(null, typeof(string)));
                return Expression.Condition(guard, Expression.Default(call.Type), call);
            }

            private static bool DependsOnParameter(Expression expression)
            {
                ParameterFinder finder = new ParameterFinder();
                finder.Visit(expression);
                return finder.Found;
            }

            private class ParameterFinder : ExpressionVisitor
            {
                public bool Found;

                protected override Expression VisitParameter(ParameterExpression node)
                {
                    Found = true;
                    return node;
                }
            }
        }
    }
}

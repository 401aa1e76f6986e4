// Stand-in for the LLBLGen Pro runtime library SD.LLBLGen.Pro.ORMSupportClasses: the data access
// adapter. It builds PostgreSQL statements from the entity metadata, relations, predicates,
// sort clauses and prefetch paths, and runs them through Npgsql. Tables and columns are quoted
// with their exact names; every value goes in as a parameter.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using Npgsql;
using NpgsqlTypes;

namespace SD.LLBLGen.Pro.ORMSupportClasses
{
	/// <summary>Names and parameters in PostgreSQL form.</summary>
	public class PostgreSqlSpecificCreator : IDbSpecificCreator
	{
		public static string Quote(string name)
		{
			return "\"" + name.Replace("\"", "\"\"") + "\"";
		}

		public string CreateObjectName(string sourceObjectName)
		{
			return Quote(sourceObjectName);
		}

		public string CreateFieldName(IEntityFieldCore field, string objectAlias)
		{
			string text;
			if (field.ExpressionToApply != null)
			{
				int marker = 0;
				field.ExpressionToApply.DatabaseSpecificCreator = this;
				text = field.ExpressionToApply.ToQueryText(ref marker);
			}
			else
			{
				string qualifier = string.IsNullOrEmpty(objectAlias) ? field.SourceObjectName : objectAlias;
				text = string.IsNullOrEmpty(qualifier) ? Quote(field.SourceColumnName) : Quote(qualifier) + "." + Quote(field.SourceColumnName);
			}
			switch (field.AggregateFunctionToApply)
			{
				case AggregateFunction.Count: return "COUNT(" + text + ")";
				case AggregateFunction.CountDistinct: return "COUNT(DISTINCT " + text + ")";
				case AggregateFunction.CountRow: return "COUNT(*)";
				case AggregateFunction.Avg: return "AVG(" + text + ")";
				case AggregateFunction.AvgDistinct: return "AVG(DISTINCT " + text + ")";
				case AggregateFunction.Max: return "MAX(" + text + ")";
				case AggregateFunction.Min: return "MIN(" + text + ")";
				case AggregateFunction.Sum: return "SUM(" + text + ")";
				case AggregateFunction.SumDistinct: return "SUM(DISTINCT " + text + ")";
				default: return text;
			}
		}

		public IDataParameter CreateParameter(IEntityFieldCore field, object value, ref int uniqueMarker)
		{
			uniqueMarker++;
			var p = new NpgsqlParameter("@p" + uniqueMarker, ValueConverter.ToDbValue(value, field == null ? null : field.DataType));
			if (field != null && (value == null || value == DBNull.Value))
			{
				var t = ValueConverter.DbTypeFor(field.DataType);
				if (t.HasValue) p.NpgsqlDbType = t.Value;
			}
			return p;
		}

		public IDataParameter CreateParameter(object value, ref int uniqueMarker)
		{
			return CreateParameter(null, value, ref uniqueMarker);
		}
	}

	/// <summary>Conversions between .NET field types and the values Npgsql reads and writes.</summary>
	internal static class ValueConverter
	{
		public static object ToDbValue(object value, Type fieldType)
		{
			if (value == null || value == DBNull.Value) return DBNull.Value;
			if (value is Enum) value = Convert.ToInt32(value);
			if (value is byte) return (short)(byte)value;
			if (value is sbyte) return (short)(sbyte)value;
			if (value is ushort) return (int)(ushort)value;
			if (value is uint) return (long)(uint)value;
			if (value is char) return value.ToString();
			var target = fieldType == null ? null : (Nullable.GetUnderlyingType(fieldType) ?? fieldType);
			if (target == null || target == typeof(object) || target.IsInstanceOfType(value)) return value is byte ? (object)(short)(byte)value : value;
			if (target == typeof(Guid))
			{
				if (value is string) return new Guid((string)value);
				return value;
			}
			if (target == typeof(byte)) return Convert.ToInt16(value);
			if (target == typeof(string)) return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
			{
				return Convert.ChangeType(value, target, System.Globalization.CultureInfo.InvariantCulture);
			}
			return value;
		}

		public static object FromDbValue(object value, Type fieldType)
		{
			if (value == null || value == DBNull.Value) return null;
			if (fieldType == null) return value;
			var target = Nullable.GetUnderlyingType(fieldType) ?? fieldType;
			if (target == typeof(object) || target.IsInstanceOfType(value)) return value;
			if (target == typeof(Guid))
			{
				if (value is string) return new Guid((string)value);
				return value;
			}
			if (target == typeof(string)) return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
			if (target.IsEnum) return Enum.ToObject(target, value);
			if (value is IConvertible) return Convert.ChangeType(value, target, System.Globalization.CultureInfo.InvariantCulture);
			return value;
		}

		public static NpgsqlDbType? DbTypeFor(Type fieldType)
		{
			if (fieldType == null) return null;
			var t = Nullable.GetUnderlyingType(fieldType) ?? fieldType;
			if (t == typeof(Guid)) return NpgsqlDbType.Uuid;
			if (t == typeof(string)) return NpgsqlDbType.Text;
			if (t == typeof(int)) return NpgsqlDbType.Integer;
			if (t == typeof(long)) return NpgsqlDbType.Bigint;
			if (t == typeof(short) || t == typeof(byte)) return NpgsqlDbType.Smallint;
			if (t == typeof(bool)) return NpgsqlDbType.Boolean;
			if (t == typeof(DateTime)) return NpgsqlDbType.Timestamp;
			if (t == typeof(decimal)) return NpgsqlDbType.Numeric;
			if (t == typeof(double)) return NpgsqlDbType.Double;
			if (t == typeof(float)) return NpgsqlDbType.Real;
			if (t == typeof(byte[])) return NpgsqlDbType.Bytea;
			return null;
		}

		/// <summary>The value a new row gets for an unset field whose column takes no NULL.</summary>
		public static object DefaultFor(Type fieldType)
		{
			var t = Nullable.GetUnderlyingType(fieldType) ?? fieldType;
			if (t == typeof(string)) return string.Empty;
			if (t == typeof(byte[])) return new byte[0];
			if (!t.IsValueType) return null;
			return Activator.CreateInstance(t);
		}
	}

	/// <summary>Builds FROM clauses out of relation collections.</summary>
	internal static class QueryBuilder
	{
		private static string Key(string entityName, string alias) { return entityName + "|" + (alias ?? string.Empty); }

		private static string Qualifier(string table, string alias) { return string.IsNullOrEmpty(alias) ? table : alias; }

		private static string TableRef(IDbSpecificCreator creator, string table, string alias)
		{
			return string.IsNullOrEmpty(alias) ? creator.CreateObjectName(table) : creator.CreateObjectName(table) + " AS " + PostgreSqlSpecificCreator.Quote(alias);
		}

		private static string JoinCondition(EntityRelation r)
		{
			var start = r.StartFields;
			var end = r.EndFields;
			var parts = new List<string>();
			for (int i = 0; i < start.Count; i++)
			{
				parts.Add(PostgreSqlSpecificCreator.Quote(Qualifier(r.StartTable, r.AliasStartEntity)) + "." + PostgreSqlSpecificCreator.Quote(start[i].SourceColumnName)
					+ " = " + PostgreSqlSpecificCreator.Quote(Qualifier(r.EndTable, r.AliasEndEntity)) + "." + PostgreSqlSpecificCreator.Quote(end[i].SourceColumnName));
			}
			return string.Join(" AND ", parts);
		}

		/// <summary>FROM part (without the FROM keyword). With no relations it is the target table alone.</summary>
		public static string BuildFromClause(IDbSpecificCreator creator, IRelationCollection relations, IEntityFieldCore targetField)
		{
			if (relations == null || relations.Count == 0)
			{
				return targetField == null ? string.Empty : creator.CreateObjectName(targetField.SourceObjectName);
			}
			var present = new HashSet<string>();
			var sb = new StringBuilder();
			bool first = true;
			foreach (IEntityRelation ir in relations)
			{
				var r = (EntityRelation)ir;
				string startKey = Key(r.StartEntityName, r.AliasStartEntity);
				string endKey = Key(r.EndEntityName, r.AliasEndEntity);
				if (first)
				{
					sb.Append(TableRef(creator, r.StartTable, r.AliasStartEntity));
					present.Add(startKey);
					first = false;
				}
				string join;
				if (!present.Contains(endKey))
				{
					join = r.HintForJoins == JoinHint.Left ? " LEFT JOIN " : r.HintForJoins == JoinHint.Right ? " RIGHT JOIN " : " INNER JOIN ";
					sb.Append(join).Append(TableRef(creator, r.EndTable, r.AliasEndEntity));
					present.Add(endKey);
				}
				else if (!present.Contains(startKey))
				{
					join = r.HintForJoins == JoinHint.Left ? " RIGHT JOIN " : r.HintForJoins == JoinHint.Right ? " LEFT JOIN " : " INNER JOIN ";
					sb.Append(join).Append(TableRef(creator, r.StartTable, r.AliasStartEntity));
					present.Add(startKey);
				}
				else
				{
					continue;
				}
				sb.Append(" ON ").Append(JoinCondition(r));
			}
			return sb.ToString();
		}
	}

	/// <summary>Reference equality for the save graph walk.</summary>
	internal sealed class ReferenceComparer : IEqualityComparer<object>
	{
		public new bool Equals(object x, object y) { return ReferenceEquals(x, y); }
		public int GetHashCode(object obj) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj); }
	}

	/// <summary>The adapter's operations, for code that takes any adapter.</summary>
	public interface IDataAccessAdapter : IDisposable
	{
		string ConnectionString { get; set; }
		bool KeepConnectionOpen { get; set; }
		void StartTransaction(IsolationLevel isolationLevelToUse, string name);
		void Commit();
		void Rollback();
		bool FetchEntity(IEntity2 entityToFetch);
		bool FetchEntity(IEntity2 entityToFetch, IPrefetchPath2 prefetchPath);
		bool FetchEntityUsingUniqueConstraint(IEntity2 entityToFetch, IPredicateExpression uniqueConstraintFilter);
		IEntity2 FetchNewEntity(IEntityFactory2 entityFactoryToUse, IRelationPredicateBucket filterBucket);
		IEntity2 FetchNewEntity(IEntityFactory2 entityFactoryToUse, IRelationPredicateBucket filterBucket, IPrefetchPath2 prefetchPath);
		void FetchEntityCollection(IEntityCollection2 collectionToFill, IRelationPredicateBucket filterBucket);
		void FetchEntityCollection(IEntityCollection2 collectionToFill, IRelationPredicateBucket filterBucket, IPrefetchPath2 prefetchPath);
		void FetchEntityCollection(IEntityCollection2 collectionToFill, IRelationPredicateBucket filterBucket, int maxNumberOfItemsToReturn, ISortExpression sortClauses);
		void FetchEntityCollection(IEntityCollection2 collectionToFill, IRelationPredicateBucket filterBucket, int maxNumberOfItemsToReturn, ISortExpression sortClauses, IPrefetchPath2 prefetchPath);
		void FetchTypedList(IEntityFields2 fieldCollectionToFetch, DataTable dataTableToFill, IRelationPredicateBucket filterBucket, int maxNumberOfItemsToReturn, ISortExpression sortClauses, bool allowDuplicates, IGroupByCollection groupByClause);
		bool SaveEntity(IEntity2 entityToSave);
		bool SaveEntity(IEntity2 entityToSave, bool refetchAfterSave);
		bool SaveEntity(IEntity2 entityToSave, bool refetchAfterSave, bool recurse);
		int SaveEntityCollection(IEntityCollection2 collectionToSave);
		bool DeleteEntity(IEntity2 entityToDelete);
		int DeleteEntityCollection(IEntityCollection2 collectionToDelete);
		int DeleteEntitiesDirectly(string entityName, IRelationPredicateBucket filterBucket);
		int UpdateEntitiesDirectly(IEntity2 entityWithNewValues, IRelationPredicateBucket filterBucket);
		int GetDbCount(IEntityCollection2 collection, IRelationPredicateBucket filter);
	}

	/// <summary>Base of the generated DataAccessAdapter.</summary>
	public abstract class DataAccessAdapterBase : IDataAccessAdapter
	{
		private NpgsqlConnection _connection;
		private NpgsqlTransaction _transaction;
		private readonly PostgreSqlSpecificCreator _creator = new PostgreSqlSpecificCreator();

		public string ConnectionString { get; set; }
		public bool KeepConnectionOpen { get; set; }

		#region connection and transactions
		protected virtual DbConnection CreateNewPhysicalConnection(string connectionString)
		{
			return new NpgsqlConnection(connectionString);
		}

		private void OpenConnection()
		{
			if (_connection == null)
			{
				if (string.IsNullOrEmpty(ConnectionString)) throw new ORMException("No connection string is set for the data access adapter.");
				_connection = (NpgsqlConnection)CreateNewPhysicalConnection(ConnectionString);
			}
			if (_connection.State != ConnectionState.Open) _connection.Open();
		}

		private void CloseConnection()
		{
			if (_transaction != null) return;
			if (_connection != null)
			{
				_connection.Dispose();
				_connection = null;
			}
		}

		private void Done()
		{
			if (!KeepConnectionOpen && _transaction == null) CloseConnection();
		}

		public virtual void StartTransaction(IsolationLevel isolationLevelToUse, string name)
		{
			OpenConnection();
			_transaction = _connection.BeginTransaction(isolationLevelToUse);
		}

		public virtual void Commit()
		{
			if (_transaction == null) return;
			_transaction.Commit();
			_transaction.Dispose();
			_transaction = null;
			Done();
		}

		public virtual void Rollback()
		{
			if (_transaction == null) return;
			_transaction.Rollback();
			_transaction.Dispose();
			_transaction = null;
			Done();
		}

		public void Dispose()
		{
			if (_transaction != null)
			{
				try { _transaction.Rollback(); } catch (Exception) { }
				_transaction.Dispose();
				_transaction = null;
			}
			CloseConnection();
			GC.SuppressFinalize(this);
		}

		private NpgsqlCommand CreateCommand(string sql, IEnumerable<IDataParameter> parameters)
		{
			OpenConnection();
			var cmd = new NpgsqlCommand(sql, _connection, _transaction);
			// The timeout is fixed at 30 seconds. That matches the default of LLBLGen Pro's
			// CommandTimeOut property, but this stub has no property to change it.
			cmd.CommandTimeout = 30;
			if (parameters != null)
			{
				foreach (var p in parameters)
				{
					if (!cmd.Parameters.Contains(p.ParameterName)) cmd.Parameters.Add(((NpgsqlParameter)p).Clone());
				}
			}
			return cmd;
		}

		private int ExecuteNonQuery(string sql, IEnumerable<IDataParameter> parameters)
		{
			try
			{
				using (var cmd = CreateCommand(sql, parameters))
				{
					return cmd.ExecuteNonQuery();
				}
			}
			catch (NpgsqlException ex)
			{
				throw new ORMQueryExecutionException(ex.Message, sql, ex);
			}
			finally
			{
				Done();
			}
		}

		private List<object[]> ExecuteRows(string sql, IEnumerable<IDataParameter> parameters)
		{
			var rows = new List<object[]>();
			try
			{
				using (var cmd = CreateCommand(sql, parameters))
				using (var reader = cmd.ExecuteReader())
				{
					while (reader.Read())
					{
						var values = new object[reader.FieldCount];
						reader.GetValues(values);
						rows.Add(values);
					}
				}
			}
			catch (NpgsqlException ex)
			{
				throw new ORMQueryExecutionException(ex.Message, sql, ex);
			}
			finally
			{
				Done();
			}
			return rows;
		}
		#endregion

		#region helpers
		private static IFieldInfo[] FieldInfosFor(string entityName)
		{
			var provider = FieldInfoProviderBase.GetProviderForElement(entityName);
			var infos = provider == null ? null : provider.GetFieldInfos(entityName);
			if (infos == null) throw new ORMException("Unknown entity '" + entityName + "'.");
			return infos;
		}

		private string Where(IPredicate filter, List<IDataParameter> parameters, ref int marker)
		{
			if (filter == null) return string.Empty;
			filter.DatabaseSpecificCreator = _creator;
			string text = filter.ToQueryText(ref marker);
			if (string.IsNullOrEmpty(text)) return string.Empty;
			parameters.AddRange(filter.Parameters);
			return " WHERE " + text;
		}

		private string OrderBy(ISortExpression sorter)
		{
			if (sorter == null || sorter.Count == 0) return string.Empty;
			var parts = new List<string>();
			foreach (ISortClause c in sorter)
			{
				parts.Add(_creator.CreateFieldName(c.FieldToSortCore, string.IsNullOrEmpty(c.ObjectAlias) ? c.FieldToSortCore.ObjectAlias : c.ObjectAlias)
					+ (c.SortOperatorToUse == SortOperator.Descending ? " DESC" : " ASC"));
			}
			return " ORDER BY " + string.Join(", ", parts);
		}

		private string ColumnOf(IEntityFieldCore field)
		{
			return PostgreSqlSpecificCreator.Quote(field.SourceObjectName) + "." + PostgreSqlSpecificCreator.Quote(field.SourceColumnName);
		}

		private static object[] KeyOf(IEntity2 entity, IList<IEntityField2> fields)
		{
			var key = new object[fields.Count];
			for (int i = 0; i < fields.Count; i++)
			{
				var f = entity.Fields[fields[i].Name];
				key[i] = f == null ? null : f.CurrentValue;
			}
			return key;
		}

		private static string KeyText(object[] key)
		{
			var sb = new StringBuilder();
			foreach (var k in key) sb.Append(k == null ? "\u0001" : k.ToString()).Append('\u0002');
			return sb.ToString();
		}

		/// <summary>Condition "fields IN (keys)" as parameters (an array parameter for a single field).</summary>
		private string KeysCondition(IList<IEntityField2> fields, string qualifier, List<object[]> keys, List<IDataParameter> parameters, ref int marker)
		{
			if (keys.Count == 0) return "1=0";
			if (fields.Count == 1)
			{
				var f = fields[0];
				var type = Nullable.GetUnderlyingType(f.DataType) ?? f.DataType;
				var dbType = ValueConverter.DbTypeFor(type);
				var values = Array.CreateInstance(type == typeof(byte) ? typeof(short) : type, keys.Count);
				for (int i = 0; i < keys.Count; i++) values.SetValue(ValueConverter.ToDbValue(keys[i][0], type), i);
				marker++;
				var p = new NpgsqlParameter("@p" + marker, values);
				if (dbType.HasValue) p.NpgsqlDbType = NpgsqlDbType.Array | dbType.Value;
				parameters.Add(p);
				return PostgreSqlSpecificCreator.Quote(qualifier) + "." + PostgreSqlSpecificCreator.Quote(f.SourceColumnName) + " = ANY(" + p.ParameterName + ")";
			}
			var ors = new List<string>();
			foreach (var key in keys)
			{
				var ands = new List<string>();
				for (int i = 0; i < fields.Count; i++)
				{
					var p = (NpgsqlParameter)_creator.CreateParameter(fields[i], key[i], ref marker);
					parameters.Add(p);
					ands.Add(PostgreSqlSpecificCreator.Quote(qualifier) + "." + PostgreSqlSpecificCreator.Quote(fields[i].SourceColumnName) + " = " + p.ParameterName);
				}
				ors.Add("(" + string.Join(" AND ", ands) + ")");
			}
			return "(" + string.Join(" OR ", ors) + ")";
		}
		#endregion

		#region entity fetches
		/// <summary>Reads entities of the factory's type; returns them in order, without duplicates.</summary>
		private List<IEntity2> FetchEntities(IEntityFactory2 factory, IRelationPredicateBucket bucket, IPredicate extraFilter, int maxNumberOfItemsToReturn, ISortExpression sorter, ExcludeIncludeFieldsList excludedIncludedFields, int pageNumber, int pageSize)
		{
			var template = factory.CreateFields();
			var parameters = new List<IDataParameter>();
			int marker = 0;
			var loaded = new bool[template.Count];
			var columns = new List<string>();
			for (int i = 0; i < template.Count; i++)
			{
				var f = template[i];
				loaded[i] = excludedIncludedFields == null || excludedIncludedFields.Count == 0 || !excludedIncludedFields.Excludes(f);
				if (loaded[i]) columns.Add(ColumnOf(f));
			}
			var relations = bucket == null ? null : bucket.Relations;
			string from = QueryBuilder.BuildFromClause(_creator, relations, template[0]);
			IPredicate filter = bucket == null ? null : bucket.PredicateExpression;
			if (extraFilter != null)
			{
				var combined = new PredicateExpression();
				if (filter != null) combined.Add(filter);
				combined.Add(extraFilter);
				filter = combined;
			}
			bool hasRelations = relations != null && relations.Count > 0;
			var sql = new StringBuilder("SELECT ").Append(string.Join(", ", columns)).Append(" FROM ").Append(from);
			sql.Append(Where(filter, parameters, ref marker));
			sql.Append(OrderBy(sorter));
			bool limitInSql = !hasRelations;
			if (limitInSql)
			{
				if (pageSize > 0 && pageNumber > 0)
				{
					sql.Append(" LIMIT ").Append(pageSize).Append(" OFFSET ").Append((pageNumber - 1) * pageSize);
				}
				else if (maxNumberOfItemsToReturn > 0)
				{
					sql.Append(" LIMIT ").Append(maxNumberOfItemsToReturn);
				}
			}
			var rows = ExecuteRows(sql.ToString(), parameters);
			var result = new List<IEntity2>();
			var seen = new HashSet<string>();
			var pkFields = template.PrimaryKeyFields;
			foreach (var row in rows)
			{
				var values = new object[template.Count];
				int c = 0;
				for (int i = 0; i < template.Count; i++)
				{
					if (!loaded[i]) continue;
					values[i] = ValueConverter.FromDbValue(row[c++], template[i].DataType);
				}
				var entity = factory.Create();
				((EntityBase2)entity).LoadFromDatabase(values, loaded);
				if (hasRelations && pkFields.Count > 0 && !seen.Add(KeyText(KeyOf(entity, pkFields)))) continue;
				result.Add(entity);
			}
			if (!limitInSql)
			{
				if (pageSize > 0 && pageNumber > 0) result = result.Skip((pageNumber - 1) * pageSize).Take(pageSize).ToList();
				else if (maxNumberOfItemsToReturn > 0 && result.Count > maxNumberOfItemsToReturn) result = result.Take(maxNumberOfItemsToReturn).ToList();
			}
			return result;
		}

		private static IEntityFactory2 FactoryOf(IEntityCollection2 collection)
		{
			if (collection.EntityFactoryToUse == null) throw new ORMException("The entity collection has no entity factory set.");
			return collection.EntityFactoryToUse;
		}

		public void FetchEntityCollection(IEntityCollection2 collectionToFill, IRelationPredicateBucket filterBucket)
		{
			FetchEntityCollection(collectionToFill, filterBucket, 0, null, null, null, 0, 0);
		}

		public void FetchEntityCollection(IEntityCollection2 collectionToFill, IRelationPredicateBucket filterBucket, IPrefetchPath2 prefetchPath)
		{
			FetchEntityCollection(collectionToFill, filterBucket, 0, null, prefetchPath, null, 0, 0);
		}

		public void FetchEntityCollection(IEntityCollection2 collectionToFill, IRelationPredicateBucket filterBucket, int maxNumberOfItemsToReturn)
		{
			FetchEntityCollection(collectionToFill, filterBucket, maxNumberOfItemsToReturn, null, null, null, 0, 0);
		}

		public void FetchEntityCollection(IEntityCollection2 collectionToFill, IRelationPredicateBucket filterBucket, int maxNumberOfItemsToReturn, ISortExpression sortClauses)
		{
			FetchEntityCollection(collectionToFill, filterBucket, maxNumberOfItemsToReturn, sortClauses, null, null, 0, 0);
		}

		public void FetchEntityCollection(IEntityCollection2 collectionToFill, IRelationPredicateBucket filterBucket, int maxNumberOfItemsToReturn, ISortExpression sortClauses, IPrefetchPath2 prefetchPath)
		{
			FetchEntityCollection(collectionToFill, filterBucket, maxNumberOfItemsToReturn, sortClauses, prefetchPath, null, 0, 0);
		}

		public void FetchEntityCollection(IEntityCollection2 collectionToFill, IRelationPredicateBucket filterBucket, int maxNumberOfItemsToReturn, ISortExpression sortClauses, IPrefetchPath2 prefetchPath, ExcludeIncludeFieldsList excludedIncludedFields)
		{
			FetchEntityCollection(collectionToFill, filterBucket, maxNumberOfItemsToReturn, sortClauses, prefetchPath, excludedIncludedFields, 0, 0);
		}

		public void FetchEntityCollection(IEntityCollection2 collectionToFill, IRelationPredicateBucket filterBucket, int maxNumberOfItemsToReturn, ISortExpression sortClauses, int pageNumber, int pageSize)
		{
			FetchEntityCollection(collectionToFill, filterBucket, maxNumberOfItemsToReturn, sortClauses, null, null, pageNumber, pageSize);
		}

		public void FetchEntityCollection(IEntityCollection2 collectionToFill, ExcludeIncludeFieldsList excludedIncludedFields, IRelationPredicateBucket filterBucket)
		{
			FetchEntityCollection(collectionToFill, filterBucket, 0, null, null, excludedIncludedFields, 0, 0);
		}

		public void FetchEntityCollection(IEntityCollection2 collectionToFill, IRelationPredicateBucket filterBucket, int maxNumberOfItemsToReturn, ISortExpression sortClauses, IPrefetchPath2 prefetchPath, ExcludeIncludeFieldsList excludedIncludedFields, int pageNumber, int pageSize)
		{
			var entities = FetchEntities(FactoryOf(collectionToFill), filterBucket, null, maxNumberOfItemsToReturn, sortClauses, excludedIncludedFields, pageNumber, pageSize);
			foreach (var e in entities) collectionToFill.AddFetched(e);
			FetchPrefetchPath(entities, prefetchPath);
		}

		private static IPredicateExpression PrimaryKeyFilter(IEntity2 entity)
		{
			var filter = new PredicateExpression();
			foreach (var pk in entity.Fields.PrimaryKeyFields)
			{
				var value = pk.DbValue ?? pk.CurrentValue;
				filter.Add(new FieldCompareValuePredicate(pk, null, ComparisonOperator.Equal, value));
			}
			return filter;
		}

		private bool FetchInto(IEntity2 entity, IPredicate filter, IPrefetchPath2 prefetchPath, ExcludeIncludeFieldsList excludedIncludedFields)
		{
			var factory = new SingleEntityFactory(entity);
			var bucket = new RelationPredicateBucket(filter);
			var found = FetchEntities(factory, bucket, null, 1, null, excludedIncludedFields, 0, 0);
			if (found.Count == 0) return false;
			FetchPrefetchPath(found, prefetchPath);
			return true;
		}

		public bool FetchEntity(IEntity2 entityToFetch)
		{
			return FetchEntity(entityToFetch, null, null);
		}

		public bool FetchEntity(IEntity2 entityToFetch, IPrefetchPath2 prefetchPath)
		{
			return FetchEntity(entityToFetch, prefetchPath, null);
		}

		public bool FetchEntity(IEntity2 entityToFetch, IPrefetchPath2 prefetchPath, ExcludeIncludeFieldsList excludedIncludedFields)
		{
			return FetchInto(entityToFetch, PrimaryKeyFilter(entityToFetch), prefetchPath, excludedIncludedFields);
		}

		public bool FetchEntityUsingUniqueConstraint(IEntity2 entityToFetch, IPredicateExpression uniqueConstraintFilter)
		{
			return FetchInto(entityToFetch, uniqueConstraintFilter, null, null);
		}

		public bool FetchEntityUsingUniqueConstraint(IEntity2 entityToFetch, IPredicateExpression uniqueConstraintFilter, IPrefetchPath2 prefetchPath)
		{
			return FetchInto(entityToFetch, uniqueConstraintFilter, prefetchPath, null);
		}

		public IEntity2 FetchNewEntity(IEntityFactory2 entityFactoryToUse, IRelationPredicateBucket filterBucket)
		{
			return FetchNewEntity(entityFactoryToUse, filterBucket, null);
		}

		public IEntity2 FetchNewEntity(IEntityFactory2 entityFactoryToUse, IRelationPredicateBucket filterBucket, IPrefetchPath2 prefetchPath)
		{
			var found = FetchEntities(entityFactoryToUse, filterBucket, null, 1, null, null, 0, 0);
			if (found.Count == 0) return entityFactoryToUse.Create();
			FetchPrefetchPath(found, prefetchPath);
			return found[0];
		}

		/// <summary>Lets a fetch fill an existing entity instance.</summary>
		private sealed class SingleEntityFactory : IEntityFactory2
		{
			private readonly IEntity2 _entity;
			public SingleEntityFactory(IEntity2 entity) { _entity = entity; }
			public IEntity2 Create() { return _entity; }
			public IEntity2 Create(IEntityFields2 fields) { return _entity; }
			public IEntityFields2 CreateFields() { return _entity.Fields.Clone(); }
			public string ForEntityName { get { return _entity.LLBLGenProEntityName; } }
			public IEntityCollection2 CreateEntityCollection() { return null; }
		}
		#endregion

		#region prefetch
		private void FetchPrefetchPath(List<IEntity2> roots, IPrefetchPath2 prefetchPath)
		{
			if (prefetchPath == null || roots.Count == 0) return;
			foreach (IPrefetchPathElement2 element in prefetchPath)
			{
				// As the runtime does, an element meant for another root entity type is refused.
				if (element.ParentEntityType != roots[0].LLBLGenProEntityTypeValue)
					throw new ORMException("The prefetch path element '" + element.PropertyName + "' is meant for another root entity type than " + roots[0].LLBLGenProEntityName + ".");
				var fetched = element.Relations.Count > 1 ? FetchManyToMany(roots, element) : FetchDirect(roots, element);
				if (element.SubPath != null && element.SubPath.Count > 0) FetchPrefetchPath(fetched, element.SubPath);
			}
		}

		private List<IEntity2> FetchDirect(List<IEntity2> roots, IPrefetchPathElement2 element)
		{
			var relation = (EntityRelation)element.Relations[0];
			var parentFields = relation.StartFields;
			var targetFields = relation.EndFields;
			var keys = new List<object[]>();
			var seenKeys = new HashSet<string>();
			foreach (var root in roots)
			{
				var key = KeyOf(root, parentFields);
				if (key.Any(k => k == null)) continue;
				if (seenKeys.Add(KeyText(key))) keys.Add(key);
			}
			if (keys.Count == 0) return new List<IEntity2>();
			var parameters = new List<IDataParameter>();
			int marker = 1000;
			string condition = KeysCondition(targetFields, targetFields[0].SourceObjectName, keys, parameters, ref marker);
			var filter = new RawPredicate(condition, parameters);
			IRelationPredicateBucket bucket = null;
			if (element.Filter != null || (element.FilterRelations != null && element.FilterRelations.Count > 0))
			{
				var b = new RelationPredicateBucket();
				if (element.Filter != null) b.PredicateExpression.Add(element.Filter);
				if (element.FilterRelations != null) b.Relations.AddRange(element.FilterRelations);
				bucket = b;
			}
			var targets = FetchEntities(element.EntityFactoryToUse, bucket, filter, 0, element.Sorter, element.ExcludedIncludedFields, 0, 0);
			var byKey = new Dictionary<string, List<IEntity2>>();
			foreach (var t in targets)
			{
				string k = KeyText(KeyOf(t, targetFields));
				List<IEntity2> list;
				if (!byKey.TryGetValue(k, out list)) byKey[k] = list = new List<IEntity2>();
				list.Add(t);
			}
			foreach (var root in roots)
			{
				List<IEntity2> list;
				if (!byKey.TryGetValue(KeyText(KeyOf(root, parentFields)), out list)) continue;
				foreach (var t in list) root.SetRelatedEntityProperty(element.PropertyName, t);
			}
			return targets;
		}

		private List<IEntity2> FetchManyToMany(List<IEntity2> roots, IPrefetchPathElement2 element)
		{
			var toLink = (EntityRelation)element.Relations[0];
			var toTarget = (EntityRelation)element.Relations[1];
			var parentFields = toLink.StartFields;
			var linkFields = toLink.EndFields;
			var keys = new List<object[]>();
			var seenKeys = new HashSet<string>();
			foreach (var root in roots)
			{
				var key = KeyOf(root, parentFields);
				if (key.Any(k => k == null)) continue;
				if (seenKeys.Add(KeyText(key))) keys.Add(key);
			}
			if (keys.Count == 0) return new List<IEntity2>();
			var factory = element.EntityFactoryToUse;
			var template = factory.CreateFields();
			const string linkAlias = "LPA_P2"; // callers sort on the link table under this alias (ProductManager.GetControlWithItems)
			var columns = new List<string>();
			for (int i = 0; i < template.Count; i++) columns.Add(ColumnOf(template[i]));
			foreach (var lf in linkFields) columns.Add(PostgreSqlSpecificCreator.Quote(linkAlias) + "." + PostgreSqlSpecificCreator.Quote(lf.SourceColumnName));
			var parameters = new List<IDataParameter>();
			int marker = 0;
			var join = new StringBuilder();
			var linkStart = toTarget.StartFields;
			var targetEnd = toTarget.EndFields;
			for (int i = 0; i < linkStart.Count; i++)
			{
				if (i > 0) join.Append(" AND ");
				join.Append(PostgreSqlSpecificCreator.Quote(linkAlias)).Append(".").Append(PostgreSqlSpecificCreator.Quote(linkStart[i].SourceColumnName))
					.Append(" = ").Append(ColumnOf(targetEnd[i]));
			}
			var sql = new StringBuilder("SELECT ").Append(string.Join(", ", columns))
				.Append(" FROM ").Append(_creator.CreateObjectName(template[0].SourceObjectName))
				.Append(" INNER JOIN ").Append(_creator.CreateObjectName(linkFields[0].SourceObjectName)).Append(" AS ").Append(PostgreSqlSpecificCreator.Quote(linkAlias))
				.Append(" ON ").Append(join)
				.Append(" WHERE ").Append(KeysCondition(linkFields, linkAlias, keys, parameters, ref marker));
			if (element.Filter != null)
			{
				element.Filter.DatabaseSpecificCreator = _creator;
				string f = element.Filter.ToQueryText(ref marker);
				if (!string.IsNullOrEmpty(f))
				{
					sql.Append(" AND (").Append(f).Append(")");
					parameters.AddRange(element.Filter.Parameters);
				}
			}
			sql.Append(OrderBy(element.Sorter));
			var rows = ExecuteRows(sql.ToString(), parameters);
			var targetPk = template.PrimaryKeyFields;
			var instances = new Dictionary<string, IEntity2>();
			var perRoot = new Dictionary<string, List<IEntity2>>();
			var result = new List<IEntity2>();
			foreach (var row in rows)
			{
				var values = new object[template.Count];
				for (int i = 0; i < template.Count; i++) values[i] = ValueConverter.FromDbValue(row[i], template[i].DataType);
				var rootKey = new object[linkFields.Count];
				for (int i = 0; i < linkFields.Count; i++) rootKey[i] = ValueConverter.FromDbValue(row[template.Count + i], linkFields[i].DataType);
				var entity = factory.Create();
				((EntityBase2)entity).LoadFromDatabase(values, null);
				string pk = KeyText(KeyOf(entity, targetPk));
				IEntity2 shared;
				if (!instances.TryGetValue(pk, out shared))
				{
					instances[pk] = shared = entity;
					result.Add(shared);
				}
				string rk = KeyText(rootKey);
				List<IEntity2> list;
				if (!perRoot.TryGetValue(rk, out list)) perRoot[rk] = list = new List<IEntity2>();
				if (!list.Contains(shared)) list.Add(shared);
			}
			foreach (var root in roots)
			{
				List<IEntity2> list;
				if (!perRoot.TryGetValue(KeyText(KeyOf(root, parentFields)), out list)) continue;
				foreach (var t in list) root.SetRelatedEntityProperty(element.PropertyName, t);
			}
			return result;
		}

		/// <summary>A ready-made condition with its parameters (prefetch key lists).</summary>
		private sealed class RawPredicate : Predicate
		{
			private readonly string _text;
			private readonly List<IDataParameter> _raw;
			public RawPredicate(string text, List<IDataParameter> parameters) { _text = text; _raw = parameters; }
			public override string ToQueryText(ref int uniqueMarker, bool inHavingClause)
			{
				Parameters.Clear();
				Parameters.AddRange(_raw);
				return _text;
			}
		}
		#endregion

		#region typed lists
		public void FetchTypedList(IEntityFields2 fieldCollectionToFetch, DataTable dataTableToFill, IRelationPredicateBucket filterBucket)
		{
			FetchTypedList(fieldCollectionToFetch, dataTableToFill, filterBucket, 0, null, true, null);
		}

		public void FetchTypedList(IEntityFields2 fieldCollectionToFetch, DataTable dataTableToFill, IRelationPredicateBucket filterBucket, bool allowDuplicates)
		{
			FetchTypedList(fieldCollectionToFetch, dataTableToFill, filterBucket, 0, null, allowDuplicates, null);
		}

		public void FetchTypedList(IEntityFields2 fieldCollectionToFetch, DataTable dataTableToFill, IRelationPredicateBucket filterBucket, int maxNumberOfItemsToReturn, ISortExpression sortClauses, bool allowDuplicates)
		{
			FetchTypedList(fieldCollectionToFetch, dataTableToFill, filterBucket, maxNumberOfItemsToReturn, sortClauses, allowDuplicates, null);
		}

		public void FetchTypedList(IEntityFields2 fieldCollectionToFetch, DataTable dataTableToFill, IRelationPredicateBucket filterBucket, int maxNumberOfItemsToReturn, ISortExpression sortClauses, bool allowDuplicates, IGroupByCollection groupByClause)
		{
			FetchTypedList(fieldCollectionToFetch, dataTableToFill, filterBucket, maxNumberOfItemsToReturn, sortClauses, allowDuplicates, groupByClause, 0, 0);
		}

		public void FetchTypedList(IEntityFields2 fieldCollectionToFetch, DataTable dataTableToFill, IRelationPredicateBucket filterBucket, int maxNumberOfItemsToReturn, ISortExpression sortClauses, bool allowDuplicates, IGroupByCollection groupByClause, int pageNumber, int pageSize)
		{
			var parameters = new List<IDataParameter>();
			int marker = 0;
			var columns = new List<string>();
			IEntityFieldCore firstTableField = null;
			for (int i = 0; i < fieldCollectionToFetch.Count; i++)
			{
				var f = fieldCollectionToFetch[i];
				string text;
				if (f.ExpressionToApply != null)
				{
					f.ExpressionToApply.DatabaseSpecificCreator = _creator;
					text = f.ExpressionToApply.ToQueryText(ref marker);
					parameters.AddRange(f.ExpressionToApply.Parameters);
				}
				else
				{
					text = _creator.CreateFieldName(f, f.ObjectAlias);
				}
				if (firstTableField == null && !string.IsNullOrEmpty(f.SourceObjectName)) firstTableField = f;
				columns.Add(text + " AS " + PostgreSqlSpecificCreator.Quote(f.Alias));
			}
			var relations = filterBucket == null ? null : filterBucket.Relations;
			var sql = new StringBuilder("SELECT ");
			if (!allowDuplicates) sql.Append("DISTINCT ");
			sql.Append(string.Join(", ", columns)).Append(" FROM ").Append(QueryBuilder.BuildFromClause(_creator, relations, firstTableField));
			sql.Append(Where(filterBucket == null ? null : filterBucket.PredicateExpression, parameters, ref marker));
			var groupBy = groupByClause as IEnumerable;
			if (groupByClause != null && groupByClause.Count > 0)
			{
				var parts = new List<string>();
				foreach (IEntityField2 g in groupBy) parts.Add(_creator.CreateFieldName(g, g.ObjectAlias));
				sql.Append(" GROUP BY ").Append(string.Join(", ", parts));
			}
			sql.Append(OrderBy(sortClauses));
			if (pageSize > 0 && pageNumber > 0) sql.Append(" LIMIT ").Append(pageSize).Append(" OFFSET ").Append((pageNumber - 1) * pageSize);
			else if (maxNumberOfItemsToReturn > 0) sql.Append(" LIMIT ").Append(maxNumberOfItemsToReturn);
			FillDataTable(sql.ToString(), parameters, dataTableToFill);
		}

		private void FillDataTable(string sql, IEnumerable<IDataParameter> parameters, DataTable table)
		{
			try
			{
				using (var cmd = CreateCommand(sql, parameters))
				using (var reader = cmd.ExecuteReader())
				{
					table.Load(reader, LoadOption.OverwriteChanges);
				}
			}
			catch (NpgsqlException ex)
			{
				throw new ORMQueryExecutionException(ex.Message, sql, ex);
			}
			finally
			{
				Done();
			}
		}

		/// <summary>Calls a stored procedure (a PostgreSQL function returning rows) and fills a DataSet.</summary>
		public bool CallRetrievalStoredProcedure(string storedProcedureToCall, DbParameter[] parameters, DataSet dataSetToFill)
		{
			var names = new List<string>();
			foreach (var p in parameters) names.Add(p.ParameterName.StartsWith("@") ? p.ParameterName : "@" + p.ParameterName);
			string sql = "SELECT * FROM " + PostgreSqlSpecificCreator.Quote(storedProcedureToCall) + "(" + string.Join(", ", names) + ")";
			var table = new DataTable(storedProcedureToCall);
			FillDataTable(sql, parameters.Cast<IDataParameter>(), table);
			dataSetToFill.Tables.Add(table);
			return true;
		}
		#endregion

		#region save and delete
		public bool SaveEntity(IEntity2 entityToSave)
		{
			return SaveEntity(entityToSave, false, true);
		}

		public bool SaveEntity(IEntity2 entityToSave, bool refetchAfterSave)
		{
			return SaveEntity(entityToSave, refetchAfterSave, true);
		}

		/// <summary>
		/// refetchAfterSave is ignored here: SaveSingle always reads the saved row back through
		/// RETURNING, so the entity stays readable afterwards. LLBLGen Pro instead leaves an entity
		/// saved without refetch out of sync, and reading one of its fields then throws
		/// ORMEntityOutOfSyncException.
		/// </summary>
		public bool SaveEntity(IEntity2 entityToSave, bool refetchAfterSave, bool recurse)
		{
			var visited = new HashSet<object>(new ReferenceComparer());
			return SaveRecursive(entityToSave, recurse, visited);
		}

		public int SaveEntityCollection(IEntityCollection2 collectionToSave)
		{
			return SaveEntityCollection(collectionToSave, false, true);
		}

		/// <summary>
		/// refetchSavedEntitiesAfterSave is ignored in the same way: each saved entity is reloaded
		/// from its RETURNING row whatever the flag says.
		/// </summary>
		public int SaveEntityCollection(IEntityCollection2 collectionToSave, bool refetchSavedEntitiesAfterSave, bool recurse)
		{
			var visited = new HashSet<object>(new ReferenceComparer());
			int count = 0;
			foreach (IEntity2 e in collectionToSave)
			{
				bool needed = e.IsNew || e.IsDirty;
				SaveRecursive(e, recurse, visited);
				if (needed) count++;
			}
			return count;
		}

		private bool SaveRecursive(IEntity2 entity, bool recurse, HashSet<object> visited)
		{
			if (!visited.Add(entity)) return true;
			if (recurse)
			{
				foreach (var dependent in entity.GetDependentRelatedEntities())
				{
					if (dependent != null && (dependent.IsNew || dependent.IsDirty)) SaveRecursive(dependent, true, visited);
				}
			}
			bool result = SaveSingle((EntityBase2)entity);
			if (recurse)
			{
				var children = new List<IEntity2>(entity.GetDependingRelatedEntities());
				foreach (var collection in entity.GetMemberEntityCollections())
				{
					if (collection == null || collection.IsReadOnly) continue;
					foreach (IEntity2 child in collection) children.Add(child);
				}
				foreach (var child in children)
				{
					if (child == null) continue;
					((EntityBase2)entity).SyncChildFkFields(child);
					if (child.IsNew || child.IsDirty) SaveRecursive(child, true, visited);
				}
			}
			return result;
		}

		private bool SaveSingle(EntityBase2 entity)
		{
			entity.SyncAllFkFields();
			if (!entity.IsNew && !entity.IsDirty) return true;
			var fields = entity.Fields;
			var parameters = new List<IDataParameter>();
			int marker = 0;
			string table = _creator.CreateObjectName(fields[0].SourceObjectName);
			var returning = new List<string>();
			for (int i = 0; i < fields.Count; i++) returning.Add(PostgreSqlSpecificCreator.Quote(fields[i].SourceColumnName));
			string sql;
			if (entity.IsNew)
			{
				var columns = new List<string>();
				var values = new List<string>();
				for (int i = 0; i < fields.Count; i++)
				{
					var f = fields[i];
					if (f.IsIdentity || f.IsReadOnly) continue;
					object value;
					if (f.IsChanged)
					{
						value = f.CurrentValue;
					}
					else if ((f.IsPrimaryKey || !f.IsForeignKey) && f.DataType == typeof(Guid))
					{
						// An unset GUID key (or other non-nullable GUID that is no foreign key) of a new row
						// gets a new GUID, as a newid() column default gives it.
						value = Guid.NewGuid();
						f.CurrentValue = value;
					}
					else if (!f.IsNullable && !f.IsPrimaryKey)
					{
						value = ValueConverter.DefaultFor(f.DataType);
					}
					else
					{
						continue;
					}
					var p = _creator.CreateParameter(f, value, ref marker);
					parameters.Add(p);
					columns.Add(PostgreSqlSpecificCreator.Quote(f.SourceColumnName));
					values.Add(p.ParameterName);
				}
				sql = columns.Count == 0
					? "INSERT INTO " + table + " DEFAULT VALUES"
					: "INSERT INTO " + table + " (" + string.Join(", ", columns) + ") VALUES (" + string.Join(", ", values) + ")";
			}
			else
			{
				var sets = new List<string>();
				for (int i = 0; i < fields.Count; i++)
				{
					var f = fields[i];
					if (!f.IsChanged || f.IsIdentity || f.IsReadOnly) continue;
					var p = _creator.CreateParameter(f, f.CurrentValue, ref marker);
					parameters.Add(p);
					sets.Add(PostgreSqlSpecificCreator.Quote(f.SourceColumnName) + " = " + p.ParameterName);
				}
				if (sets.Count == 0)
				{
					entity.MarkSaved();
					return true;
				}
				var keyFilter = PrimaryKeyFilter(entity);
				sql = "UPDATE " + table + " SET " + string.Join(", ", sets) + Where(keyFilter, parameters, ref marker);
			}
			sql += " RETURNING " + string.Join(", ", returning);
			var rows = ExecuteRows(sql, parameters);
			if (rows.Count == 0) return false;
			var row = rows[0];
			var read = new object[fields.Count];
			for (int i = 0; i < fields.Count; i++) read[i] = ValueConverter.FromDbValue(row[i], fields[i].DataType);
			entity.LoadFromDatabase(read, null);
			entity.FireAfterSave();
			return true;
		}

		/// <summary>Deletes the row by the entity's primary key; callers delete an unfetched entity made with just its key.</summary>
		public bool DeleteEntity(IEntity2 entityToDelete)
		{
			var parameters = new List<IDataParameter>();
			int marker = 0;
			string sql = "DELETE FROM " + _creator.CreateObjectName(entityToDelete.Fields[0].SourceObjectName) + Where(PrimaryKeyFilter(entityToDelete), parameters, ref marker);
			int affected = ExecuteNonQuery(sql, parameters);
			if (affected > 0)
			{
				entityToDelete.MarkedForDeletion = false;
				entityToDelete.Fields.State = EntityState.Deleted;
			}
			return affected > 0;
		}

		public int DeleteEntityCollection(IEntityCollection2 collectionToDelete)
		{
			int count = 0;
			foreach (IEntity2 e in collectionToDelete)
			{
				if (DeleteEntity(e)) count++;
			}
			return count;
		}

		/// <summary>Rows of the entity matching the bucket: "pk IN (SELECT pk FROM joins WHERE filter)", or the filter itself without joins.</summary>
		private string DirectFilter(IFieldInfo[] infos, IRelationPredicateBucket bucket, List<IDataParameter> parameters, ref int marker)
		{
			if (bucket == null) return string.Empty;
			if (bucket.Relations == null || bucket.Relations.Count == 0) return Where(bucket.PredicateExpression, parameters, ref marker);
			var pks = infos.Where(i => i.IsPrimaryKey).Cast<FieldInfo>().ToList();
			var pkColumns = pks.Select(p => PostgreSqlSpecificCreator.Quote(p.SourceObjectName) + "." + PostgreSqlSpecificCreator.Quote(p.SourceColumnName)).ToList();
			string inner = "SELECT " + string.Join(", ", pkColumns) + " FROM " + QueryBuilder.BuildFromClause(_creator, bucket.Relations, null)
				+ Where(bucket.PredicateExpression, parameters, ref marker);
			string outerColumns = string.Join(", ", pks.Select(p => PostgreSqlSpecificCreator.Quote(p.SourceColumnName)));
			return " WHERE (" + outerColumns + ") IN (" + inner + ")";
		}

		public int DeleteEntitiesDirectly(string entityName, IRelationPredicateBucket filterBucket)
		{
			var infos = FieldInfosFor(entityName);
			var parameters = new List<IDataParameter>();
			int marker = 0;
			string sql = "DELETE FROM " + _creator.CreateObjectName(((FieldInfo)infos[0]).SourceObjectName) + DirectFilter(infos, filterBucket, parameters, ref marker);
			return ExecuteNonQuery(sql, parameters);
		}

		public int DeleteEntitiesDirectly(Type typeOfEntity, IRelationPredicateBucket filterBucket)
		{
			return DeleteEntitiesDirectly(typeOfEntity.Name, filterBucket);
		}

		public int UpdateEntitiesDirectly(IEntity2 entityWithNewValues, IRelationPredicateBucket filterBucket)
		{
			var fields = entityWithNewValues.Fields;
			var infos = FieldInfosFor(entityWithNewValues.LLBLGenProEntityName);
			var parameters = new List<IDataParameter>();
			int marker = 0;
			var sets = new List<string>();
			for (int i = 0; i < fields.Count; i++)
			{
				var f = fields[i];
				if (!f.IsChanged || f.IsIdentity || f.IsReadOnly) continue;
				var p = _creator.CreateParameter(f, f.CurrentValue, ref marker);
				parameters.Add(p);
				sets.Add(PostgreSqlSpecificCreator.Quote(f.SourceColumnName) + " = " + p.ParameterName);
			}
			if (sets.Count == 0) return 0;
			string sql = "UPDATE " + _creator.CreateObjectName(fields[0].SourceObjectName) + " SET " + string.Join(", ", sets) + DirectFilter(infos, filterBucket, parameters, ref marker);
			return ExecuteNonQuery(sql, parameters);
		}

		public int GetDbCount(IEntityCollection2 collection, IRelationPredicateBucket filter)
		{
			var template = FactoryOf(collection).CreateFields();
			var parameters = new List<IDataParameter>();
			int marker = 0;
			var pkColumns = template.PrimaryKeyFields.Select(ColumnOf).ToList();
			string sql = "SELECT COUNT(*) FROM (SELECT DISTINCT " + string.Join(", ", pkColumns) + " FROM "
				+ QueryBuilder.BuildFromClause(_creator, filter == null ? null : filter.Relations, template[0])
				+ Where(filter == null ? null : filter.PredicateExpression, parameters, ref marker) + ") AS \"CountQuery\"";
			var rows = ExecuteRows(sql, parameters);
			return Convert.ToInt32(rows[0][0]);
		}

		public int GetDbCount(IEntityFields2 fields, IRelationPredicateBucket filter)
		{
			var table = new DataTable();
			FetchTypedList(fields, table, filter, 0, null, false, null);
			return table.Rows.Count;
		}
		#endregion
	}
}

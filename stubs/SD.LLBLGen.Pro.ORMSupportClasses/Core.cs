// Stand-in for the LLBLGen Pro runtime library SD.LLBLGen.Pro.ORMSupportClasses (Adapter
// template group): the enums, interfaces, field objects and field metadata that the generated
// entity layer of this project and its callers use; the data
// work is done through Npgsql against PostgreSQL (see DataAccessAdapterBase.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;

namespace SD.LLBLGen.Pro.ORMSupportClasses
{
	public enum ComparisonOperator { Equal, NotEqual, LesserThan, LessEqual, GreaterThan, GreaterEqual }
	public enum SortOperator { Ascending, Descending }
	public enum JoinHint { None, Inner, Left, Right, Cross }
	public enum SetOperator { In, NotIn, Exists, NotExists, Equal, EqualAny, EqualAll, LessEqual, LessEqualAny, LessEqualAll, LesserThan, LesserThanAny, LesserThanAll, GreaterEqual, GreaterEqualAny, GreaterEqualAll, GreaterThan, GreaterThanAny, GreaterThanAll, NotEqual, NotEqualAny, NotEqualAll }
	public enum RelationType { OneToOne, OneToMany, ManyToOne, ManyToMany }
	public enum SerializationOptimization { None, Fast }
	public enum EntityState { New, Fetched, OutOfSync, Deleted }
	public enum PredicateExpressionOperator { And, Or }
	public enum AggregateFunction { None, Count, CountDistinct, CountRow, Avg, AvgDistinct, Max, Min, Sum, SumDistinct }

	/// <summary>Global switch read by generated serialization code.</summary>
	public static class SerializationHelper
	{
		public static SerializationOptimization Optimization { get; set; }
	}

	public interface IValidator { }
	public interface ITypeDefaultValue { object GetDefaultValue(Type defaultValueType); }
	public interface IInheritanceInfoProvider { }
	public interface IExpression
	{
		string ToQueryText(ref int uniqueMarker);
		string ToQueryText(ref int uniqueMarker, bool inHavingClause);
		List<IDataParameter> Parameters { get; }
		IDbSpecificCreator DatabaseSpecificCreator { get; set; }
	}

	/// <summary>Renders names and parameters for the database in use (PostgreSQL here).</summary>
	public interface IDbSpecificCreator
	{
		string CreateFieldName(IEntityFieldCore field, string objectAlias);
		string CreateObjectName(string sourceObjectName);
		IDataParameter CreateParameter(IEntityFieldCore field, object value, ref int uniqueMarker);
		IDataParameter CreateParameter(object value, ref int uniqueMarker);
	}

	/// <summary>Field metadata: name, type, position and mapping (table/column).</summary>
	public interface IFieldInfo
	{
		string Name { get; }
		string ContainingObjectName { get; }
		Type DataType { get; }
		bool IsPrimaryKey { get; }
		bool IsForeignKey { get; }
		bool IsReadOnly { get; }
		bool IsNullable { get; }
		int FieldIndex { get; }
		int MaxLength { get; }
	}

	public interface IFieldPersistenceInfo
	{
		string SourceObjectName { get; }
		string SourceColumnName { get; }
		bool IsIdentity { get; }
	}

	public interface IFieldInfoProvider
	{
		IFieldInfo GetFieldInfo(string elementName, string elementFieldName);
		IFieldInfo[] GetFieldInfos(string elementName);
	}

	public interface IEntityFieldCore
	{
		string Name { get; }
		string Alias { get; set; }
		string ContainingObjectName { get; }
		Type DataType { get; }
		bool IsPrimaryKey { get; }
		bool IsForeignKey { get; }
		bool IsNullable { get; }
		bool IsReadOnly { get; }
		int FieldIndex { get; }
		object CurrentValue { get; set; }
		object DbValue { get; set; }
		bool IsChanged { get; set; }
		bool IsNull { get; set; }
		string ObjectAlias { get; set; }
		IExpression ExpressionToApply { get; set; }
		AggregateFunction AggregateFunctionToApply { get; set; }
		string SourceObjectName { get; }
		string SourceColumnName { get; }
		bool IsIdentity { get; }
	}

	public interface IEntityField2 : IEntityFieldCore
	{
		IEntityField2 SetExpression(IExpression expressionToApply);
		IEntityField2 Clone();
	}

	public interface IEntityFields2 : IEnumerable
	{
		IEntityField2 this[int index] { get; set; }
		IEntityField2 this[string name] { get; }
		int Count { get; }
		bool IsDirty { get; set; }
		EntityState State { get; set; }
		List<IEntityField2> PrimaryKeyFields { get; }
		IEntityFields2 Clone();
	}

	/// <summary>Field metadata plus its mapping; created by the generated FieldInfoProvider.</summary>
	[Serializable]
	public class FieldInfo : IFieldInfo, IFieldPersistenceInfo
	{
		public FieldInfo(string name, string containingObjectName, Type dataType, bool isPrimaryKey, bool isForeignKey, bool isReadOnly, bool isNullable, int fieldIndex, int maxLength)
		{
			Name = name;
			ContainingObjectName = containingObjectName;
			DataType = dataType;
			IsPrimaryKey = isPrimaryKey;
			IsForeignKey = isForeignKey;
			IsReadOnly = isReadOnly;
			IsNullable = isNullable;
			FieldIndex = fieldIndex;
			MaxLength = maxLength;
			SourceColumnName = name;
		}
		public string Name { get; private set; }
		public string ContainingObjectName { get; private set; }
		public Type DataType { get; private set; }
		public bool IsPrimaryKey { get; private set; }
		public bool IsForeignKey { get; private set; }
		public bool IsReadOnly { get; private set; }
		public bool IsNullable { get; private set; }
		public int FieldIndex { get; private set; }
		public int MaxLength { get; private set; }
		public string SourceObjectName { get; set; }
		public string SourceColumnName { get; set; }
		public bool IsIdentity { get; set; }
	}

	/// <summary>Base of the generated FieldInfoProvider: holds field metadata per entity name.</summary>
	public abstract class FieldInfoProviderBase : IFieldInfoProvider
	{
		private readonly Dictionary<string, List<FieldInfo>> _infos = new Dictionary<string, List<FieldInfo>>();
		private readonly Dictionary<string, string> _tables = new Dictionary<string, string>();
		private static readonly Dictionary<string, FieldInfoProviderBase> _byElement = new Dictionary<string, FieldInfoProviderBase>();

		/// <summary>
		/// InitClass does nothing in this stub, and the dictionaries grow as mappings and fields
		/// are added, while the library's InitClass sets up the provider's storage for the given
		/// number of elements before the generated code adds them.
		/// </summary>
		protected void InitClass(int numberOfElements) { }

		protected void AddElementMapping(string elementName, string sourceObjectName)
		{
			_tables[elementName] = sourceObjectName;
			lock (_byElement) { _byElement[elementName] = this; }
		}

		protected void AddElementFieldInfo(string elementName, string elementFieldName, Type dataType, bool isPrimaryKey, bool isForeignKey, bool isReadOnly, bool isNullable, int fieldIndex, int maxLength, string sourceColumnName, bool isIdentity)
		{
			List<FieldInfo> list;
			if (!_infos.TryGetValue(elementName, out list))
			{
				list = new List<FieldInfo>();
				_infos[elementName] = list;
			}
			var info = new FieldInfo(elementFieldName, elementName, dataType, isPrimaryKey, isForeignKey, isReadOnly, isNullable, fieldIndex, maxLength);
			info.SourceColumnName = sourceColumnName ?? elementFieldName;
			string table;
			info.SourceObjectName = _tables.TryGetValue(elementName, out table) ? table : elementName;
			info.IsIdentity = isIdentity;
			while (list.Count <= fieldIndex) list.Add(null);
			list[fieldIndex] = info;
		}

		public IFieldInfo GetFieldInfo(string elementName, string elementFieldName)
		{
			List<FieldInfo> list;
			if (!_infos.TryGetValue(elementName, out list)) return null;
			return list.Find(f => f != null && f.Name == elementFieldName);
		}

		public IFieldInfo[] GetFieldInfos(string elementName)
		{
			List<FieldInfo> list;
			if (!_infos.TryGetValue(elementName, out list)) return null;
			return list.ToArray();
		}

		/// <summary>Finds the provider that knows the entity (used by the adapter for entity names).</summary>
		public static IFieldInfoProvider GetProviderForElement(string elementName)
		{
			lock (_byElement)
			{
				FieldInfoProviderBase p;
				return _byElement.TryGetValue(elementName, out p) ? p : null;
			}
		}
	}

	/// <summary>Inheritance info: the generated project has no inheritance hierarchies.</summary>
	public abstract class InheritanceInfoProviderBase : IInheritanceInfoProvider
	{
		protected void InitClass() { }
	}

	/// <summary>One field of an entity (or of a resultset), with its value and mapping.</summary>
	[Serializable]
	public class EntityField2 : IEntityField2
	{
		private readonly FieldInfo _info;
		private string _alias;
		private object _currentValue;

		public EntityField2(IFieldInfo fieldInfo)
		{
			_info = (FieldInfo)fieldInfo;
			IsNull = true;
		}

		public EntityField2(string name, IExpression expressionToApply)
		{
			_info = new FieldInfo(name, string.Empty, typeof(object), false, false, true, true, 0, 0);
			_alias = name;
			ExpressionToApply = expressionToApply;
			IsNull = true;
		}

		public string Name { get { return _info.Name; } }
		public string Alias { get { return _alias ?? _info.Name; } set { _alias = value; } }
		public string ContainingObjectName { get { return _info.ContainingObjectName; } }
		public Type DataType { get { return _info.DataType; } }
		public bool IsPrimaryKey { get { return _info.IsPrimaryKey; } }
		public bool IsForeignKey { get { return _info.IsForeignKey; } }
		public bool IsNullable { get { return _info.IsNullable; } }
		public bool IsReadOnly { get { return _info.IsReadOnly; } }
		public int FieldIndex { get { return _info.FieldIndex; } }
		public int MaxLength { get { return _info.MaxLength; } }
		public string SourceObjectName { get { return _info.SourceObjectName; } }
		public string SourceColumnName { get { return _info.SourceColumnName; } }
		public bool IsIdentity { get { return _info.IsIdentity; } }
		internal FieldInfo Info { get { return _info; } }

		public object CurrentValue
		{
			get { return _currentValue; }
			set { _currentValue = value; IsNull = value == null || value == DBNull.Value; }
		}
		public object DbValue { get; set; }
		public bool IsChanged { get; set; }
		public bool IsNull { get; set; }
		public string ObjectAlias { get; set; }
		public IExpression ExpressionToApply { get; set; }
		public AggregateFunction AggregateFunctionToApply { get; set; }

		public IEntityField2 SetExpression(IExpression expressionToApply)
		{
			ExpressionToApply = expressionToApply;
			return this;
		}

		public EntityField2 SetObjectAlias(string objectAlias)
		{
			ObjectAlias = objectAlias;
			return this;
		}

		public IEntityField2 Clone()
		{
			var clone = (EntityField2)MemberwiseClone();
			return clone;
		}

		/// <summary>Sets a value read from the database: current and db value, not changed.</summary>
		internal void ForcedCurrentValueWrite(object value)
		{
			CurrentValue = value;
			DbValue = value;
			IsChanged = false;
		}

		public Predicate Equal(object value) { return this == value; }
		public Predicate NotEqual(object value) { return this != value; }

		private static Predicate Compare(EntityField2 field, ComparisonOperator op, object value)
		{
			if (value == null || value == DBNull.Value)
			{
				return new FieldCompareNullPredicate(field, null, null, op == ComparisonOperator.NotEqual);
			}
			return new FieldCompareValuePredicate(field, null, op, value);
		}

		public static Predicate operator ==(EntityField2 field, object value) { return Compare(field, ComparisonOperator.Equal, value); }
		public static Predicate operator !=(EntityField2 field, object value) { return Compare(field, ComparisonOperator.NotEqual, value); }
		public static Predicate operator <(EntityField2 field, object value) { return Compare(field, ComparisonOperator.LesserThan, value); }
		public static Predicate operator >(EntityField2 field, object value) { return Compare(field, ComparisonOperator.GreaterThan, value); }
		public static Predicate operator <=(EntityField2 field, object value) { return Compare(field, ComparisonOperator.LessEqual, value); }
		public static Predicate operator >=(EntityField2 field, object value) { return Compare(field, ComparisonOperator.GreaterEqual, value); }
		public static FieldLikePredicate operator %(EntityField2 field, object pattern) { return new FieldLikePredicate(field, null, Convert.ToString(pattern)); }
		public static SortClause operator |(EntityField2 field, SortOperator sortOperator) { return new SortClause(field, null, sortOperator); }

		public override bool Equals(object obj) { return ReferenceEquals(this, obj); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return ContainingObjectName + "." + Name; }
	}

	/// <summary>The fields of one entity instance.</summary>
	[Serializable]
	public class EntityFields2 : IEntityFields2
	{
		protected IEntityField2[] _fields;

		public EntityFields2(int amountOfFields)
		{
			_fields = new IEntityField2[amountOfFields];
		}

		public EntityFields2(IFieldInfo[] fieldInfos)
		{
			_fields = new IEntityField2[fieldInfos.Length];
			for (int i = 0; i < fieldInfos.Length; i++)
			{
				_fields[i] = new EntityField2(fieldInfos[i]);
			}
		}

		public IEntityField2 this[int index]
		{
			get { return _fields[index]; }
			set { _fields[index] = value; }
		}

		public IEntityField2 this[string name]
		{
			get
			{
				foreach (var f in _fields)
				{
					if (f != null && (f.Alias == name || f.Name == name)) return f;
				}
				return null;
			}
		}

		public int Count { get { return _fields.Length; } }
		public bool IsDirty { get; set; }
		public EntityState State { get; set; }

		public List<IEntityField2> PrimaryKeyFields
		{
			get
			{
				var list = new List<IEntityField2>();
				foreach (var f in _fields) if (f != null && f.IsPrimaryKey) list.Add(f);
				return list;
			}
		}

		public void DefineField(IEntityField2 fieldToDefine, int index)
		{
			DefineField(fieldToDefine, index, fieldToDefine.Name, fieldToDefine.ObjectAlias);
		}

		public void DefineField(IEntityField2 fieldToDefine, int index, string alias)
		{
			DefineField(fieldToDefine, index, alias, fieldToDefine.ObjectAlias);
		}

		public void DefineField(IEntityField2 fieldToDefine, int index, string alias, string entityAlias)
		{
			var f = fieldToDefine.Clone();
			f.Alias = alias;
			f.ObjectAlias = entityAlias;
			_fields[index] = f;
		}

		public IEntityFields2 Clone()
		{
			var clone = (EntityFields2)MemberwiseClone();
			clone._fields = new IEntityField2[_fields.Length];
			for (int i = 0; i < _fields.Length; i++) clone._fields[i] = _fields[i] == null ? null : _fields[i].Clone();
			return clone;
		}

		public IEnumerator GetEnumerator() { return _fields.GetEnumerator(); }
	}

	/// <summary>Fields of a dynamic list / typed list fetch.</summary>
	[Serializable]
	public class ResultsetFields : EntityFields2
	{
		public ResultsetFields(int amountOfFields) : base(amountOfFields) { }
	}

	/// <summary>Fields to leave out of an entity fetch.</summary>
	[Serializable]
	public class ExcludeIncludeFieldsList : List<IEntityField2>
	{
		public ExcludeIncludeFieldsList() { }
		public ExcludeIncludeFieldsList(bool excludeContainedFields) { ExcludeContainedFields = excludeContainedFields; }
		public bool ExcludeContainedFields { get; set; } = true;

		internal bool Excludes(IEntityFieldCore field)
		{
			bool contained = Exists(f => f.Name == field.Name && f.ContainingObjectName == field.ContainingObjectName);
			if (field.IsPrimaryKey) return false;
			return ExcludeContainedFields ? contained : !contained;
		}
	}

	[Serializable]
	public class ORMException : Exception
	{
		public ORMException() { }
		public ORMException(string message) : base(message) { }
		public ORMException(string message, Exception inner) : base(message, inner) { }
		protected ORMException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[Serializable]
	public class ORMQueryExecutionException : ORMException
	{
		/// <summary>
		/// The executed query text is dropped here, unlike in LLBLGen Pro, where the exception
		/// keeps it as QueryExecuted so that callers can read the failing SQL.
		/// </summary>
		public ORMQueryExecutionException(string message, string queryExecuted, Exception inner) : base(message, inner) { }
		protected ORMQueryExecutionException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>Marks the type of entity a collection property holds.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class TypeContainedAttribute : Attribute
	{
		/// <summary>
		/// The entity type is ignored in this stub and nothing keeps it, whereas the library's
		/// attribute stores that type so that it can be read back by reflection.
		/// </summary>
		public TypeContainedAttribute(Type typeContainedInCollection) { }
	}
}

// Stand-in for the LLBLGen Pro runtime library SD.LLBLGen.Pro.ORMSupportClasses: the filter
// objects (predicates, predicate expressions, expressions). Each renders itself as PostgreSQL
// text with its values as parameters, through the IDbSpecificCreator the adapter hands it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace SD.LLBLGen.Pro.ORMSupportClasses
{
	public interface IPredicate
	{
		List<IDataParameter> Parameters { get; }
		IDbSpecificCreator DatabaseSpecificCreator { get; set; }
		string ToQueryText(ref int uniqueMarker);
		string ToQueryText(ref int uniqueMarker, bool inHavingClause);
	}

	public interface IPredicateExpression : IPredicate, IEnumerable
	{
		IPredicateExpression Add(IPredicate predicateToAdd);
		IPredicateExpression AddWithAnd(IPredicate predicateToAdd);
		IPredicateExpression AddWithOr(IPredicate predicateToAdd);
		int Count { get; }
		void Clear();
	}

	/// <summary>Base of all predicates.</summary>
	[Serializable]
	public abstract class Predicate : IPredicate
	{
		private List<IDataParameter> _parameters = new List<IDataParameter>();

		internal bool Negate { get; set; }
		public List<IDataParameter> Parameters { get { return _parameters; } }
		[NonSerialized]
		private IDbSpecificCreator _creator;
		public IDbSpecificCreator DatabaseSpecificCreator { get { return _creator; } set { _creator = value; } }

		public virtual string ToQueryText(ref int uniqueMarker)
		{
			return ToQueryText(ref uniqueMarker, false);
		}

		public virtual string ToQueryText(ref int uniqueMarker, bool inHavingClause)
		{
			return string.Empty;
		}

		/// <summary>Renders a field: its expression if it has one, else its qualified column.</summary>
		protected string RenderField(IEntityFieldCore field, string objectAlias, ref int uniqueMarker)
		{
			if (field.ExpressionToApply != null)
			{
				field.ExpressionToApply.DatabaseSpecificCreator = DatabaseSpecificCreator;
				string text = field.ExpressionToApply.ToQueryText(ref uniqueMarker);
				Parameters.AddRange(field.ExpressionToApply.Parameters);
				return text;
			}
			return DatabaseSpecificCreator.CreateFieldName(field, string.IsNullOrEmpty(objectAlias) ? field.ObjectAlias : objectAlias);
		}

		protected string WrapNegate(string text)
		{
			return Negate ? "NOT (" + text + ")" : text;
		}

		public static PredicateExpression operator &(Predicate left, IPredicate right)
		{
			var e = new PredicateExpression(left);
			e.AddWithAnd(right);
			return e;
		}

		public static PredicateExpression operator |(Predicate left, IPredicate right)
		{
			var e = new PredicateExpression(left);
			e.AddWithOr(right);
			return e;
		}

		public static Predicate operator !(Predicate p)
		{
			p.Negate = !p.Negate;
			return p;
		}
	}

	/// <summary>field op value (or field op field when the value is a field).</summary>
	[Serializable]
	public class FieldCompareValuePredicate : Predicate
	{
		private readonly IEntityField2 _field;
		private readonly ComparisonOperator _operator;
		private readonly object _value;
		private readonly bool _useCurrentValue;

		/// <summary>
		/// The persistenceInfo argument is ignored here, and in the other predicates' constructors
		/// too; the column is named from the field itself through the creator. LLBLGen's Adapter
		/// predicates keep this persistence info to resolve the table and column names.
		/// </summary>
		public FieldCompareValuePredicate(IEntityField2 field, IFieldPersistenceInfo persistenceInfo, ComparisonOperator comparisonOperator)
		{
			_field = field;
			_operator = comparisonOperator;
			_useCurrentValue = true;
		}

		public FieldCompareValuePredicate(IEntityField2 field, IFieldPersistenceInfo persistenceInfo, ComparisonOperator comparisonOperator, object value)
			: this(field, persistenceInfo, comparisonOperator, value, null, false) { }

		public FieldCompareValuePredicate(IEntityField2 field, IFieldPersistenceInfo persistenceInfo, ComparisonOperator comparisonOperator, object value, string objectAlias)
			: this(field, persistenceInfo, comparisonOperator, value, objectAlias, false) { }

		public FieldCompareValuePredicate(IEntityField2 field, IFieldPersistenceInfo persistenceInfo, ComparisonOperator comparisonOperator, object value, string objectAlias, bool negate)
		{
			_field = field;
			_operator = comparisonOperator;
			_value = value;
			ObjectAlias = objectAlias;
			Negate = negate;
		}

		public string ObjectAlias { get; set; }
		public IEntityField2 FieldCore { get { return _field; } }
		public ComparisonOperator Operator { get { return _operator; } }
		public object Value { get { return _useCurrentValue ? _field.CurrentValue : _value; } }

		internal static string OperatorText(ComparisonOperator op)
		{
			switch (op)
			{
				case ComparisonOperator.Equal: return "=";
				case ComparisonOperator.NotEqual: return "<>";
				case ComparisonOperator.LesserThan: return "<";
				case ComparisonOperator.LessEqual: return "<=";
				case ComparisonOperator.GreaterThan: return ">";
				default: return ">=";
			}
		}

		public override string ToQueryText(ref int uniqueMarker, bool inHavingClause)
		{
			Parameters.Clear();
			string left = RenderField(_field, ObjectAlias, ref uniqueMarker);
			object value = Value;
			string right;
			var otherField = value as IEntityField2;
			if (otherField != null)
			{
				right = RenderField(otherField, null, ref uniqueMarker);
			}
			else if (value == null || value == DBNull.Value)
			{
				string isNull = _operator == ComparisonOperator.NotEqual ? " IS NOT NULL" : " IS NULL";
				return WrapNegate(left + isNull);
			}
			else
			{
				var p = DatabaseSpecificCreator.CreateParameter(_field.ExpressionToApply == null ? _field : null, value, ref uniqueMarker);
				Parameters.Add(p);
				right = p.ParameterName;
				// strings compare regardless of case, as under SQL Server's default collation
				if (value is string && (_operator == ComparisonOperator.Equal || _operator == ComparisonOperator.NotEqual))
				{
					left = "lower(CAST(" + left + " AS text))";
					right = "lower(" + right + ")";
				}
			}
			return WrapNegate(left + " " + OperatorText(_operator) + " " + right);
		}
	}

	/// <summary>field IS NULL.</summary>
	[Serializable]
	public class FieldCompareNullPredicate : Predicate
	{
		private readonly IEntityField2 _field;

		public FieldCompareNullPredicate(IEntityField2 field, IFieldPersistenceInfo persistenceInfo) : this(field, persistenceInfo, null, false) { }
		public FieldCompareNullPredicate(IEntityField2 field, IFieldPersistenceInfo persistenceInfo, string objectAlias) : this(field, persistenceInfo, objectAlias, false) { }
		public FieldCompareNullPredicate(IEntityField2 field, IFieldPersistenceInfo persistenceInfo, string objectAlias, bool negate)
		{
			_field = field;
			ObjectAlias = objectAlias;
			Negate = negate;
		}

		public string ObjectAlias { get; set; }

		public override string ToQueryText(ref int uniqueMarker, bool inHavingClause)
		{
			Parameters.Clear();
			string left = RenderField(_field, ObjectAlias, ref uniqueMarker);
			return left + (Negate ? " IS NOT NULL" : " IS NULL");
		}
	}

	/// <summary>field LIKE pattern.</summary>
	[Serializable]
	public class FieldLikePredicate : Predicate
	{
		private readonly IEntityField2 _field;
		private readonly string _pattern;

		public FieldLikePredicate(IEntityField2 field, IFieldPersistenceInfo persistenceInfo, string pattern) : this(field, persistenceInfo, null, pattern, false) { }
		public FieldLikePredicate(IEntityField2 field, IFieldPersistenceInfo persistenceInfo, string pattern, bool negate) : this(field, persistenceInfo, null, pattern, negate) { }
		public FieldLikePredicate(IEntityField2 field, IFieldPersistenceInfo persistenceInfo, string objectAlias, string pattern, bool negate)
		{
			_field = field;
			_pattern = pattern;
			ObjectAlias = objectAlias;
			Negate = negate;
		}

		public string ObjectAlias { get; set; }

		public override string ToQueryText(ref int uniqueMarker, bool inHavingClause)
		{
			Parameters.Clear();
			string left = RenderField(_field, ObjectAlias, ref uniqueMarker);
			var p = DatabaseSpecificCreator.CreateParameter(_pattern, ref uniqueMarker);
			Parameters.Add(p);
			// SQL Server's default collation compares case-insensitively; ILIKE keeps that.
			return left + (Negate ? " NOT ILIKE " : " ILIKE ") + p.ParameterName;
		}
	}

	/// <summary>field IN (values).</summary>
	[Serializable]
	public class FieldCompareRangePredicate : Predicate
	{
		private readonly IEntityField2 _field;
		private readonly List<object> _values = new List<object>();

		public FieldCompareRangePredicate(IEntityField2 field, IFieldPersistenceInfo persistenceInfo, params object[] values) : this(field, persistenceInfo, null, false, values) { }
		public FieldCompareRangePredicate(IEntityField2 field, IFieldPersistenceInfo persistenceInfo, string objectAlias, bool negate, params object[] values)
		{
			_field = field;
			ObjectAlias = objectAlias;
			Negate = negate;
			if (values != null)
			{
				foreach (var v in values)
				{
					var e = v as IEnumerable;
					if (e != null && !(v is string) && !(v is byte[]))
					{
						foreach (var item in e) _values.Add(item);
					}
					else
					{
						_values.Add(v);
					}
				}
			}
		}

		public string ObjectAlias { get; set; }

		public override string ToQueryText(ref int uniqueMarker, bool inHavingClause)
		{
			Parameters.Clear();
			string left = RenderField(_field, ObjectAlias, ref uniqueMarker);
			if (_values.Count == 0)
			{
				return Negate ? "1=1" : "1=0";
			}
			var names = new List<string>();
			foreach (var v in _values)
			{
				var p = DatabaseSpecificCreator.CreateParameter(_field, v, ref uniqueMarker);
				Parameters.Add(p);
				names.Add(p.ParameterName);
			}
			return left + (Negate ? " NOT IN (" : " IN (") + string.Join(", ", names) + ")";
		}
	}

	/// <summary>field IN (SELECT setField FROM ... WHERE filter).</summary>
	[Serializable]
	public class FieldCompareSetPredicate : Predicate
	{
		private readonly IEntityField2 _field;
		private readonly IEntityField2 _setField;
		private readonly SetOperator _operator;
		private readonly IPredicate _filter;
		private readonly IRelationCollection _relations;

		public FieldCompareSetPredicate(IEntityField2 field, IFieldPersistenceInfo persistenceInfoField, IEntityField2 setField, IFieldPersistenceInfo persistenceInfoSetField, SetOperator operatorToUse, IPredicate filter)
			: this(field, persistenceInfoField, setField, persistenceInfoSetField, operatorToUse, filter, null, false) { }

		public FieldCompareSetPredicate(IEntityField2 field, IFieldPersistenceInfo persistenceInfoField, IEntityField2 setField, IFieldPersistenceInfo persistenceInfoSetField, SetOperator operatorToUse, IPredicate filter, bool negate)
			: this(field, persistenceInfoField, setField, persistenceInfoSetField, operatorToUse, filter, null, negate) { }

		public FieldCompareSetPredicate(IEntityField2 field, IFieldPersistenceInfo persistenceInfoField, IEntityField2 setField, IFieldPersistenceInfo persistenceInfoSetField, SetOperator operatorToUse, IPredicate filter, IRelationCollection relations, bool negate)
		{
			_field = field;
			_setField = setField;
			_operator = operatorToUse;
			_filter = filter;
			_relations = relations;
			Negate = negate;
		}

		public override string ToQueryText(ref int uniqueMarker, bool inHavingClause)
		{
			Parameters.Clear();
			var sb = new StringBuilder();
			string from = _relations != null && _relations.Count > 0
				? QueryBuilder.BuildFromClause(DatabaseSpecificCreator, _relations, null)
				: DatabaseSpecificCreator.CreateObjectName(_setField.SourceObjectName);
			sb.Append("SELECT ").Append(RenderField(_setField, null, ref uniqueMarker)).Append(" FROM ").Append(from);
			if (_filter != null)
			{
				_filter.DatabaseSpecificCreator = DatabaseSpecificCreator;
				string where = _filter.ToQueryText(ref uniqueMarker);
				if (!string.IsNullOrEmpty(where))
				{
					sb.Append(" WHERE ").Append(where);
					Parameters.AddRange(_filter.Parameters);
				}
			}
			string op;
			switch (_operator)
			{
				case SetOperator.In: op = " IN "; break;
				case SetOperator.NotIn: op = " NOT IN "; break;
				case SetOperator.Exists: return WrapNegate("EXISTS (" + sb + ")");
				case SetOperator.NotExists: return WrapNegate("NOT EXISTS (" + sb + ")");
				case SetOperator.Equal: op = " = "; break;
				case SetOperator.NotEqual: op = " <> "; break;
				case SetOperator.EqualAny: op = " = ANY "; break;
				case SetOperator.EqualAll: op = " = ALL "; break;
				default: op = " IN "; break;
			}
			return WrapNegate(RenderField(_field, null, ref uniqueMarker) + op + "(" + sb + ")");
		}
	}

	/// <summary>A list of predicates joined with AND / OR.</summary>
	[Serializable]
	public class PredicateExpression : Predicate, IPredicateExpression
	{
		private readonly List<KeyValuePair<PredicateExpressionOperator, IPredicate>> _elements = new List<KeyValuePair<PredicateExpressionOperator, IPredicate>>();

		public PredicateExpression() { }
		public PredicateExpression(IPredicate predicate) { Add(predicate); }

		public int Count { get { return _elements.Count; } }

		public IPredicateExpression Add(IPredicate predicateToAdd) { return AddWithAnd(predicateToAdd); }

		public IPredicateExpression AddWithAnd(IPredicate predicateToAdd)
		{
			if (predicateToAdd != null) _elements.Add(new KeyValuePair<PredicateExpressionOperator, IPredicate>(PredicateExpressionOperator.And, predicateToAdd));
			return this;
		}

		public IPredicateExpression AddWithOr(IPredicate predicateToAdd)
		{
			if (predicateToAdd != null) _elements.Add(new KeyValuePair<PredicateExpressionOperator, IPredicate>(PredicateExpressionOperator.Or, predicateToAdd));
			return this;
		}

		public void Clear() { _elements.Clear(); }

		public override string ToQueryText(ref int uniqueMarker, bool inHavingClause)
		{
			Parameters.Clear();
			var sb = new StringBuilder();
			bool first = true;
			foreach (var element in _elements)
			{
				element.Value.DatabaseSpecificCreator = DatabaseSpecificCreator;
				string text = element.Value.ToQueryText(ref uniqueMarker, inHavingClause);
				if (string.IsNullOrEmpty(text)) continue;
				Parameters.AddRange(element.Value.Parameters);
				if (!first) sb.Append(element.Key == PredicateExpressionOperator.Or ? " OR " : " AND ");
				sb.Append("(").Append(text).Append(")");
				first = false;
			}
			if (sb.Length == 0) return string.Empty;
			return Negate ? "NOT (" + sb + ")" : sb.ToString();
		}

		public IEnumerator GetEnumerator()
		{
			foreach (var e in _elements) yield return e.Value;
		}
	}

	/// <summary>Base of expressions applied to a field (e.g. a function over the column).</summary>
	[Serializable]
	public class Expression : IExpression
	{
		private List<IDataParameter> _parameters = new List<IDataParameter>();
		[NonSerialized]
		private IDbSpecificCreator _creator;

		public Expression() { }
		public Expression(IEntityField2 field) { LeftOperand = field; }

		public IEntityField2 LeftOperand { get; set; }
		public List<IDataParameter> Parameters { get { return _parameters; } }
		public IDbSpecificCreator DatabaseSpecificCreator { get { return _creator; } set { _creator = value; } }

		public virtual string ToQueryText(ref int uniqueMarker)
		{
			return ToQueryText(ref uniqueMarker, false);
		}

		public virtual string ToQueryText(ref int uniqueMarker, bool inHavingClause)
		{
			Parameters.Clear();
			if (LeftOperand == null) return "NULL";
			return DatabaseSpecificCreator.CreateFieldName(LeftOperand, LeftOperand.ObjectAlias);
		}
	}
}

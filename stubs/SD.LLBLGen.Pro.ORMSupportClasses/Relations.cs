// Stand-in for the LLBLGen Pro runtime library SD.LLBLGen.Pro.ORMSupportClasses: relations
// (joins), relation collections, the relation/predicate bucket, sorting and prefetch paths.
using System;
using System.Collections;
using System.Collections.Generic;

namespace SD.LLBLGen.Pro.ORMSupportClasses
{
	/// <summary>
	/// Models a query's joins, filters, sorting and prefetch paths as plain in-memory lists: a
	/// relation keeps parallel primary-key and foreign-key field lists, a relation collection
	/// stores clones of the relations added to it along with their aliases and join hints, a bucket
	/// pairs one predicate expression with one relation collection, and prefetch paths nest their
	/// elements through each element's sub path.
	/// </summary>
	public interface IEntityRelation
	{
		List<IEntityField2> GetAllPKEntityFieldCoreObjects();
		List<IEntityField2> GetAllFKEntityFieldCoreObjects();
		string AliasStartEntity { get; set; }
		string AliasEndEntity { get; set; }
		JoinHint HintForJoins { get; set; }
		IEntityRelation Clone();
	}

	/// <summary>A relation between two entities over one or more field pairs.</summary>
	[Serializable]
	public class EntityRelation : IEntityRelation
	{
		private readonly List<IEntityField2> _pkFields = new List<IEntityField2>();
		private readonly List<IEntityField2> _fkFields = new List<IEntityField2>();

		public EntityRelation(RelationType relationType) : this(relationType, string.Empty, false) { }

		/// <summary>
		/// This stub ignores the relation type and mapped field name, so a relation carries no type
		/// or field name of its own, and Clone passes the default type. LLBLGen Pro's
		/// EntityRelation keeps both, as TypeOfRelation and MappedFieldName.
		/// </summary>
		public EntityRelation(RelationType relationType, string mappedFieldName, bool startEntityIsPkSide)
		{
			StartEntityIsPkSide = startEntityIsPkSide;
		}

		public EntityRelation(IEntityField2 primaryKeyField, IEntityField2 foreignKeyField, RelationType relationType)
			: this(relationType, string.Empty, relationType == RelationType.OneToMany)
		{
			AddEntityFieldPair(primaryKeyField, foreignKeyField);
		}

		internal bool StartEntityIsPkSide { get; private set; }
		public string AliasStartEntity { get; set; }
		public string AliasEndEntity { get; set; }
		public JoinHint HintForJoins { get; set; }

		public void AddEntityFieldPair(IEntityField2 primaryKeyField, IEntityField2 foreignKeyField)
		{
			_pkFields.Add(primaryKeyField);
			_fkFields.Add(foreignKeyField);
		}

		public List<IEntityField2> GetAllPKEntityFieldCoreObjects() { return _pkFields; }
		public List<IEntityField2> GetAllFKEntityFieldCoreObjects() { return _fkFields; }

		internal List<IEntityField2> StartFields { get { return StartEntityIsPkSide ? _pkFields : _fkFields; } }
		internal List<IEntityField2> EndFields { get { return StartEntityIsPkSide ? _fkFields : _pkFields; } }
		internal string StartEntityName { get { return StartFields[0].ContainingObjectName; } }
		internal string EndEntityName { get { return EndFields[0].ContainingObjectName; } }
		internal string StartTable { get { return StartFields[0].SourceObjectName; } }
		internal string EndTable { get { return EndFields[0].SourceObjectName; } }

		public IEntityRelation Clone()
		{
			var clone = new EntityRelation(default(RelationType), null, StartEntityIsPkSide);
			for (int i = 0; i < _pkFields.Count; i++) clone.AddEntityFieldPair(_pkFields[i], _fkFields[i]);
			clone.AliasStartEntity = AliasStartEntity;
			clone.AliasEndEntity = AliasEndEntity;
			clone.HintForJoins = HintForJoins;
			return clone;
		}
	}

	public interface IRelationCollection : IEnumerable
	{
		int Add(IEntityRelation relationToAdd);
		int Add(IEntityRelation relationToAdd, JoinHint hint);
		int Add(IEntityRelation relationToAdd, string aliasRelationEndEntity, JoinHint hint);
		int Add(IEntityRelation relationToAdd, string aliasRelationStartEntity, string aliasRelationEndEntity, JoinHint hint);
		void AddRange(IEnumerable relations);
		int Count { get; }
		IEntityRelation this[int index] { get; }
	}

	/// <summary>The joins of a query, in order.</summary>
	[Serializable]
	public class RelationCollection : IRelationCollection
	{
		private readonly List<IEntityRelation> _relations = new List<IEntityRelation>();

		public RelationCollection() { }
		public RelationCollection(params IEntityRelation[] relations)
		{
			foreach (var r in relations) Add(r);
		}

		public int Count { get { return _relations.Count; } }
		public IEntityRelation this[int index] { get { return _relations[index]; } }

		public int Add(IEntityRelation relationToAdd) { return Add(relationToAdd, null, null, JoinHint.None); }
		public int Add(IEntityRelation relationToAdd, JoinHint hint) { return Add(relationToAdd, null, null, hint); }
		public int Add(IEntityRelation relationToAdd, string aliasRelationEndEntity, JoinHint hint) { return Add(relationToAdd, null, aliasRelationEndEntity, hint); }

		public int Add(IEntityRelation relationToAdd, string aliasRelationStartEntity, string aliasRelationEndEntity, JoinHint hint)
		{
			var r = relationToAdd.Clone();
			if (aliasRelationStartEntity != null) r.AliasStartEntity = aliasRelationStartEntity;
			if (aliasRelationEndEntity != null) r.AliasEndEntity = aliasRelationEndEntity;
			if (hint != JoinHint.None || r.HintForJoins == JoinHint.None) r.HintForJoins = hint;
			_relations.Add(r);
			return _relations.Count - 1;
		}

		public void AddRange(IEnumerable relations)
		{
			if (relations == null) return;
			foreach (IEntityRelation r in relations) _relations.Add(r.Clone());
		}

		public void Clear() { _relations.Clear(); }

		public IEnumerator GetEnumerator() { return _relations.GetEnumerator(); }
	}

	public interface IRelationPredicateBucket
	{
		IPredicateExpression PredicateExpression { get; }
		IRelationCollection Relations { get; }
	}

	/// <summary>Filter (predicate expression) plus the joins it needs.</summary>
	[Serializable]
	public class RelationPredicateBucket : IRelationPredicateBucket
	{
		private readonly PredicateExpression _predicateExpression = new PredicateExpression();
		private readonly RelationCollection _relations = new RelationCollection();

		public RelationPredicateBucket() { }
		public RelationPredicateBucket(IPredicate filter) { _predicateExpression.Add(filter); }

		public IPredicateExpression PredicateExpression { get { return _predicateExpression; } }
		public IRelationCollection Relations { get { return _relations; } }
	}

	public interface ISortClause
	{
		IEntityField2 FieldToSortCore { get; }
		SortOperator SortOperatorToUse { get; set; }
		string ObjectAlias { get; set; }
	}

	[Serializable]
	public class SortClause : ISortClause
	{
		/// <summary>
		/// This stub ignores persistenceInfo and keeps only the field, operator and alias, whereas
		/// LLBLGen Pro's SortClause keeps the persistence info with the clause.
		/// </summary>
		public SortClause(IEntityField2 fieldToSort, IFieldPersistenceInfo persistenceInfo, SortOperator operatorToUse)
			: this(fieldToSort, persistenceInfo, operatorToUse, null) { }

		public SortClause(IEntityField2 fieldToSort, SortOperator operatorToUse) : this(fieldToSort, null, operatorToUse, null) { }

		public SortClause(IEntityField2 fieldToSort, IFieldPersistenceInfo persistenceInfo, SortOperator operatorToUse, string objectAlias)
		{
			FieldToSortCore = fieldToSort;
			SortOperatorToUse = operatorToUse;
			ObjectAlias = objectAlias;
		}

		public IEntityField2 FieldToSortCore { get; private set; }
		public SortOperator SortOperatorToUse { get; set; }
		public string ObjectAlias { get; set; }
	}

	public interface ISortExpression : IEnumerable
	{
		int Add(ISortClause clauseToAdd);
		int Count { get; }
		ISortClause this[int index] { get; }
	}

	[Serializable]
	public class SortExpression : ISortExpression
	{
		private readonly List<ISortClause> _clauses = new List<ISortClause>();

		public SortExpression() { }
		public SortExpression(ISortClause clause) { Add(clause); }

		public int Add(ISortClause clauseToAdd)
		{
			_clauses.Add(clauseToAdd);
			return _clauses.Count - 1;
		}

		public int Count { get { return _clauses.Count; } }
		public ISortClause this[int index] { get { return _clauses[index]; } }
		public IEnumerator GetEnumerator() { return _clauses.GetEnumerator(); }

		public static SortExpression operator &(SortExpression left, ISortClause right)
		{
			left.Add(right);
			return left;
		}
	}

	public interface IGroupByCollection : IEnumerable
	{
		int Count { get; }
	}

	[Serializable]
	public class GroupByCollection : List<IEntityField2>, IGroupByCollection
	{
	}

	public interface IPrefetchPathElement2
	{
		string PropertyName { get; }
		int ParentEntityType { get; }
		IEntityFactory2 EntityFactoryToUse { get; }
		IRelationCollection Relations { get; }
		IPrefetchPath2 SubPath { get; set; }
		IPredicateExpression Filter { get; set; }
		IRelationCollection FilterRelations { get; set; }
		ISortExpression Sorter { get; set; }
		ExcludeIncludeFieldsList ExcludedIncludedFields { get; set; }
	}

	/// <summary>One node of a prefetch path: the related entities to load for a property.</summary>
	[Serializable]
	public class PrefetchPathElement2 : IPrefetchPathElement2
	{
		private readonly RelationCollection _relations = new RelationCollection();

		/// <summary>
		/// This stub ignores maxAmountOfItemsToReturn and typeOfRelation, and uses
		/// retrievalCollection only for its factory when no factory is given. LLBLGen Pro's element
		/// keeps these as MaxAmountOfItemsToReturn, TypeOfRelation and RetrievalCollection.
		/// </summary>
		public PrefetchPathElement2(IEntityCollection2 retrievalCollection, IEntityRelation relation, int parentEntityType, int toFetchEntityType, int maxAmountOfItemsToReturn, ISortExpression sorter, IPredicateExpression filter, IRelationCollection filterRelations, IEntityFactory2 entityFactoryToUse, string propertyName, RelationType typeOfRelation)
		{
			if (relation != null) _relations.Add(relation);
			Sorter = sorter;
			Filter = filter;
			FilterRelations = filterRelations;
			EntityFactoryToUse = entityFactoryToUse ?? (retrievalCollection == null ? null : retrievalCollection.EntityFactoryToUse);
			PropertyName = propertyName;
			ParentEntityType = parentEntityType;
			SubPath = new PrefetchPath2(toFetchEntityType);
		}

		/// <summary>m:n element: the relation from the parent to the link entity, then to the target.</summary>
		public PrefetchPathElement2(IEntityCollection2 retrievalCollection, IEntityRelation relation, IEntityRelation relationToTarget, int parentEntityType, int toFetchEntityType, int maxAmountOfItemsToReturn, ISortExpression sorter, IPredicateExpression filter, IRelationCollection filterRelations, IEntityFactory2 entityFactoryToUse, string propertyName, RelationType typeOfRelation)
			: this(retrievalCollection, relation, parentEntityType, toFetchEntityType, maxAmountOfItemsToReturn, sorter, filter, filterRelations, entityFactoryToUse, propertyName, typeOfRelation)
		{
			_relations.Add(relationToTarget);
		}

		public string PropertyName { get; private set; }
		public int ParentEntityType { get; private set; }
		public IEntityFactory2 EntityFactoryToUse { get; private set; }
		public IRelationCollection Relations { get { return _relations; } }
		public IPrefetchPath2 SubPath { get; set; }
		public IPredicateExpression Filter { get; set; }
		public IRelationCollection FilterRelations { get; set; }
		public ISortExpression Sorter { get; set; }
		public ExcludeIncludeFieldsList ExcludedIncludedFields { get; set; }
	}

	public interface IPrefetchPath2 : IEnumerable
	{
		IPrefetchPathElement2 Add(IPrefetchPathElement2 elementToAdd);
		IPrefetchPathElement2 Add(IPrefetchPathElement2 elementToAdd, ExcludeIncludeFieldsList excludedIncludedFields);
		IPrefetchPathElement2 Add(IPrefetchPathElement2 elementToAdd, int maxAmountOfItemsToReturn, IPredicateExpression additionalFilter, IRelationCollection additionalFilterRelations, ISortExpression additionalSorter);
		int Count { get; }
		IPrefetchPathElement2 this[int index] { get; }
		int EntityType { get; }
	}

	[Serializable]
	public class PrefetchPath2 : IPrefetchPath2
	{
		private readonly List<IPrefetchPathElement2> _elements = new List<IPrefetchPathElement2>();

		public PrefetchPath2(int entityType) { EntityType = entityType; }
		public PrefetchPath2(Enum entityType) { EntityType = Convert.ToInt32(entityType); }

		public int EntityType { get; private set; }
		public int Count { get { return _elements.Count; } }
		public IPrefetchPathElement2 this[int index] { get { return _elements[index]; } }

		public IPrefetchPathElement2 Add(IPrefetchPathElement2 elementToAdd)
		{
			_elements.Add(elementToAdd);
			return elementToAdd;
		}

		public IPrefetchPathElement2 Add(IPrefetchPathElement2 elementToAdd, ExcludeIncludeFieldsList excludedIncludedFields)
		{
			elementToAdd.ExcludedIncludedFields = excludedIncludedFields;
			return Add(elementToAdd);
		}

		/// <summary>
		/// This stub drops maxAmountOfItemsToReturn, so the element gets no row limit, whereas
		/// LLBLGen Pro sets it on the element along with the filter, filter relations and sorter.
		/// </summary>
		public IPrefetchPathElement2 Add(IPrefetchPathElement2 elementToAdd, int maxAmountOfItemsToReturn, IPredicateExpression additionalFilter, IRelationCollection additionalFilterRelations, ISortExpression additionalSorter)
		{
			elementToAdd.Filter = additionalFilter;
			elementToAdd.FilterRelations = additionalFilterRelations;
			elementToAdd.Sorter = additionalSorter;
			return Add(elementToAdd);
		}

		public IEnumerator GetEnumerator() { return _elements.GetEnumerator(); }
	}
}

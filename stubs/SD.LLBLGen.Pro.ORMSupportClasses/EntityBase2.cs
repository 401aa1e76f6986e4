// Stand-in for the LLBLGen Pro runtime library SD.LLBLGen.Pro.ORMSupportClasses: the entity
// base class (field values, change tracking, related-entity synchronisation, serialization),
// entity collections and entity factories, as the generated entity layer uses them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SD.LLBLGen.Pro.ORMSupportClasses
{
	public interface IEntityCore
	{
		IEntityFields2 Fields { get; set; }
		bool IsNew { get; set; }
		bool IsDirty { get; set; }
		string LLBLGenProEntityName { get; }
	}

	public interface IEntity2 : IEntityCore
	{
		bool MarkedForDeletion { get; set; }
		/// <summary>The entity's value of the generated EntityType enum.</summary>
		int LLBLGenProEntityTypeValue { get; }
		void SetRelatedEntityProperty(string propertyName, IEntity2 entity);
		void SetRelatedEntity(IEntity2 relatedEntity, string fieldName);
		void UnsetRelatedEntity(IEntity2 relatedEntity, string fieldName, bool signalRelatedEntityManyToOne);
		List<IEntity2> GetDependingRelatedEntities();
		List<IEntity2> GetDependentRelatedEntities();
		List<IEntityCollection2> GetMemberEntityCollections();
		bool SetNewFieldValue(int fieldIndex, object value);
		bool SetNewFieldValue(string fieldName, object value);
		event EventHandler AfterSave;
	}

	public interface IEntityFactory2
	{
		IEntity2 Create();
		IEntity2 Create(IEntityFields2 fields);
		IEntityFields2 CreateFields();
		string ForEntityName { get; }
		IEntityCollection2 CreateEntityCollection();
	}

	public interface IEntityCollection2 : IList
	{
		IEntityFactory2 EntityFactoryToUse { get; set; }
		new bool IsReadOnly { get; set; }
		void SetContainingEntityInfo(IEntity2 containingEntity, string containingEntityMappedField);
		void AddFetched(IEntity2 entity);
	}

	/// <summary>Base of all entities.</summary>
	[Serializable]
	public abstract class EntityBase2 : IEntity2, ISerializable, IXmlSerializable
	{
		private IEntityFields2 _fields;
		private string _entityName;
		private bool _isNew = true;
		private bool _markedForDeletion;
		[NonSerialized]
		private ITypeDefaultValue _typeDefaultValueProvider;
		[NonSerialized]
		private Dictionary<string, SyncInfo> _syncInfos;
		[NonSerialized]
		private bool _isDeserializing;
		[NonSerialized]
		private EventHandler _afterSave;

		[Serializable]
		private sealed class SyncInfo
		{
			public IEntity2 Related;
			public IEntityRelation Relation;
			public bool ThisIsFkSide;
		}

		protected EntityBase2(string name)
		{
			_entityName = name;
		}

		protected EntityBase2(SerializationInfo info, StreamingContext context)
		{
			_isDeserializing = true;
			_entityName = info.GetString("_entityName");
			_fields = (IEntityFields2)info.GetValue("_fields", typeof(IEntityFields2));
			_isNew = info.GetBoolean("_isNew");
			_isDeserializing = false;
		}

		public string LLBLGenProEntityName { get { return _entityName; } }

		public IEntityFields2 Fields
		{
			get { return _fields; }
			set { _fields = value; }
		}

		public bool IsNew
		{
			get { return _isNew; }
			set { _isNew = value; }
		}

		public bool IsDirty
		{
			get { return _fields != null && _fields.IsDirty; }
			set { if (_fields != null) _fields.IsDirty = value; }
		}

		public bool MarkedForDeletion
		{
			get { return _markedForDeletion; }
			set { _markedForDeletion = value; }
		}

		protected bool IsDeserializing { get { return _isDeserializing; } }

		/// <summary>Each generated entity declares its own LLBLGenProEntityTypeValue; this reads it.</summary>
		int IEntity2.LLBLGenProEntityTypeValue
		{
			get { return (int)GetType().GetProperty("LLBLGenProEntityTypeValue").GetValue(this); }
		}

		public IValidator Validator { get; set; }

		public event EventHandler AfterSave
		{
			add { _afterSave += value; }
			remove { _afterSave -= value; }
		}

		/// <summary>Raised by the adapter once this entity has been saved.</summary>
		public virtual void FireAfterSave()
		{
			var handler = _afterSave;
			if (handler != null) handler(this, EventArgs.Empty);
		}

		/// <summary>Handler attached to related entities' AfterSave: re-syncs the FK fields.</summary>
		protected virtual void OnEntityAfterSave(object sender, EventArgs e)
		{
			var related = sender as IEntity2;
			if (related == null || _syncInfos == null) return;
			foreach (var s in _syncInfos.Values)
			{
				if (ReferenceEquals(s.Related, related) && s.ThisIsFkSide) SyncFkFields(s);
			}
		}

		#region field values
		protected void InitClassEmptyCore(IValidator validator, IEntityFields2 fields)
		{
			Validator = validator;
			_fields = fields;
			_isNew = true;
			_fields.State = EntityState.New;
		}

		protected ITypeDefaultValue TypeDefaultValueProvider
		{
			get
			{
				if (_typeDefaultValueProvider == null) _typeDefaultValueProvider = CreateTypeDefaultValueProvider();
				return _typeDefaultValueProvider;
			}
		}

		protected object GetValue(int fieldIndex, bool returnDefaultIfNull)
		{
			var field = _fields[fieldIndex];
			object value = field.CurrentValue;
			if (value == DBNull.Value) value = null;
			if (value == null && returnDefaultIfNull)
			{
				var provider = TypeDefaultValueProvider;
				if (provider != null) value = provider.GetDefaultValue(field.DataType);
				else if (field.DataType.IsValueType) value = Activator.CreateInstance(field.DataType);
			}
			return value;
		}

		protected bool SetValue(int fieldIndex, object value, bool performDesyncForFKFields)
		{
			var field = _fields[fieldIndex];
			if (value == DBNull.Value) value = null;
			object current = field.CurrentValue == DBNull.Value ? null : field.CurrentValue;
			if (Equals(current, value) && (!_isNew || field.IsChanged)) return false;
			field.CurrentValue = value;
			field.IsChanged = true;
			_fields.IsDirty = true;
			if (performDesyncForFKFields && field.IsForeignKey && !_isDeserializing)
			{
				PerformDesyncSetupFKFieldChange(fieldIndex);
			}
			return true;
		}

		public bool SetNewFieldValue(int fieldIndex, object value)
		{
			return SetValue(fieldIndex, value, true);
		}

		public bool SetNewFieldValue(string fieldName, object value)
		{
			var f = _fields[fieldName];
			if (f == null) return false;
			return SetValue(f.FieldIndex, value, true);
		}

		public bool CheckIfCurrentFieldValueIsNull(int fieldIndex)
		{
			var v = _fields[fieldIndex].CurrentValue;
			return v == null || v == DBNull.Value;
		}

		/// <summary>Returns the primary key fields.</summary>
		public List<IEntityField2> PrimaryKeyFields { get { return _fields.PrimaryKeyFields; } }
		#endregion

		#region overridable members of the generated code
		public virtual void SetRelatedEntityProperty(string propertyName, IEntity2 entity) { }
		public virtual void SetRelatedEntity(IEntity2 relatedEntity, string fieldName) { }
		public virtual void UnsetRelatedEntity(IEntity2 relatedEntity, string fieldName, bool signalRelatedEntityManyToOne) { }
		public virtual RelationCollection GetRelationsForFieldOfType(string fieldName) { return new RelationCollection(); }
		protected virtual bool CheckOneWayRelations(string propertyName) { return false; }
		public virtual List<IEntity2> GetDependingRelatedEntities() { return new List<IEntity2>(); }
		public virtual List<IEntity2> GetDependentRelatedEntities() { return new List<IEntity2>(); }
		public virtual List<IEntityCollection2> GetMemberEntityCollections() { return new List<IEntityCollection2>(); }
		public virtual List<IEntityRelation> GetAllRelations() { return new List<IEntityRelation>(); }
		protected virtual void PerformDesyncSetupFKFieldChange(int fieldIndex) { }
		protected virtual IInheritanceInfoProvider GetInheritanceInfoProvider() { return null; }
		protected virtual ITypeDefaultValue CreateTypeDefaultValueProvider() { return null; }
		protected virtual IEntityFactory2 CreateEntityFactory() { return null; }
		protected virtual void AddToMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue) { }
		protected virtual void GetFromMemberEntityCollectionsQueue(Queue<IEntityCollection2> collectionsQueue) { }
		protected virtual bool HasPopulatedMemberEntityCollections() { return false; }

		public IEntityFactory2 GetEntityFactory() { return CreateEntityFactory(); }
		#endregion

		#region related entity synchronisation
		/// <summary>Registers a related entity reached over a relation; on the FK side the FK fields take its PK values.</summary>
		protected void PerformSetupSyncRelatedEntity(IEntity2 relatedEntity, string fieldName, IEntityRelation relation, bool thisIsFkSide)
		{
			if (_syncInfos == null) _syncInfos = new Dictionary<string, SyncInfo>();
			if (relatedEntity == null)
			{
				_syncInfos.Remove(fieldName);
				return;
			}
			var info = new SyncInfo { Related = relatedEntity, Relation = relation, ThisIsFkSide = thisIsFkSide };
			_syncInfos[fieldName] = info;
			relatedEntity.AfterSave += OnEntityAfterSave;
			if (thisIsFkSide && !_isDeserializing) SyncFkFields(info);
		}

		/// <summary>Drops a related entity; optionally sets the FK fields to null.</summary>
		protected void PerformDesetupSyncRelatedEntity(IEntity2 relatedEntity, string fieldName, IEntityRelation relation, bool thisIsFkSide, bool resetFKFields)
		{
			if (_syncInfos != null) _syncInfos.Remove(fieldName);
			if (relatedEntity != null) relatedEntity.AfterSave -= OnEntityAfterSave;
			if (resetFKFields && thisIsFkSide && relation != null)
			{
				foreach (var fk in relation.GetAllFKEntityFieldCoreObjects())
				{
					var own = _fields[fk.Name];
					if (own != null && own.IsNullable) SetValue(own.FieldIndex, null, false);
				}
			}
		}

		private void SyncFkFields(SyncInfo info)
		{
			var pks = info.Relation.GetAllPKEntityFieldCoreObjects();
			var fks = info.Relation.GetAllFKEntityFieldCoreObjects();
			for (int i = 0; i < pks.Count; i++)
			{
				var source = info.Related.Fields[pks[i].Name];
				var target = _fields[fks[i].Name];
				if (source == null || target == null) continue;
				if (info.Related.IsNew && !source.IsChanged) continue;
				SetValue(target.FieldIndex, source.CurrentValue, false);
			}
		}

		/// <summary>Copies PK values of every related PK-side entity into the FK fields (before a save).</summary>
		internal void SyncAllFkFields()
		{
			if (_syncInfos == null) return;
			foreach (var s in new List<SyncInfo>(_syncInfos.Values))
			{
				if (s.ThisIsFkSide) SyncFkFields(s);
			}
		}

		/// <summary>Copies this entity's PK into the FK fields of a depending entity (1:1 / 1:n children).</summary>
		internal void SyncChildFkFields(IEntity2 child)
		{
			var childBase = child as EntityBase2;
			if (childBase == null) return;
			childBase.SyncAllFkFields();
		}

		protected void PerformRelatedEntityRemoval(IEntityCollection2 collectionToRemoveFrom, IEntity2 entity, bool signalRelatedEntityManyToOne)
		{
			if (collectionToRemoveFrom != null && collectionToRemoveFrom.Contains(entity))
			{
				bool readOnly = collectionToRemoveFrom.IsReadOnly;
				collectionToRemoveFrom.IsReadOnly = false;
				collectionToRemoveFrom.Remove(entity);
				collectionToRemoveFrom.IsReadOnly = readOnly;
			}
		}

		protected void FixupDeserialization(IFieldInfoProvider fieldInfoProvider) { }
		#endregion

		#region fetch support
		/// <summary>Fills the fields with values read from the database.</summary>
		internal void LoadFromDatabase(object[] values, bool[] loaded)
		{
			for (int i = 0; i < _fields.Count; i++)
			{
				var f = (EntityField2)_fields[i];
				if (loaded != null && !loaded[i]) { f.ForcedCurrentValueWrite(null); continue; }
				object v = values[i];
				if (v == DBNull.Value) v = null;
				f.ForcedCurrentValueWrite(v);
			}
			_isNew = false;
			_fields.IsDirty = false;
			_fields.State = EntityState.Fetched;
		}

		internal void MarkSaved()
		{
			for (int i = 0; i < _fields.Count; i++)
			{
				var f = _fields[i];
				f.DbValue = f.CurrentValue;
				f.IsChanged = false;
			}
			_isNew = false;
			_fields.IsDirty = false;
			_fields.State = EntityState.Fetched;
		}
		#endregion

		#region serialization
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("_entityName", _entityName);
			// Binary serialization carries only the entity name, the fields and the new flag in
			// this stub, so related entities and collections are not part of the data, unlike in
			// the library, which serializes the entity together with its related entities.
			info.AddValue("_fields", _fields, typeof(IEntityFields2));
			info.AddValue("_isNew", _isNew);
		}

		public XmlSchema GetSchema() { return null; }

		public void ReadXml(XmlReader reader)
		{
			if (reader.IsEmptyElement) { reader.Read(); return; }
			reader.ReadStartElement();
			while (reader.NodeType != XmlNodeType.EndElement && !reader.EOF)
			{
				if (reader.NodeType != XmlNodeType.Element) { reader.Read(); continue; }
				string name = reader.LocalName;
				bool isNull = reader.GetAttribute("nil", XmlSchema.InstanceNamespace) == "true";
				string text = reader.ReadElementContentAsString();
				var field = _fields[name];
				if (field == null) continue;
				object value = null;
				if (!isNull)
				{
					var t = Nullable.GetUnderlyingType(field.DataType) ?? field.DataType;
					if (t == typeof(Guid)) value = new Guid(text);
					else if (t == typeof(byte[])) value = Convert.FromBase64String(text);
					else if (t == typeof(DateTime)) value = XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.RoundtripKind);
					else value = Convert.ChangeType(text, t, System.Globalization.CultureInfo.InvariantCulture);
				}
				((EntityField2)field).ForcedCurrentValueWrite(value);
			}
			reader.ReadEndElement();
			_isNew = false;
			_fields.State = EntityState.Fetched;
		}

		public void WriteXml(XmlWriter writer)
		{
			for (int i = 0; i < _fields.Count; i++)
			{
				var f = _fields[i];
				writer.WriteStartElement(f.Name);
				object v = f.CurrentValue;
				if (v == null || v == DBNull.Value)
				{
					writer.WriteAttributeString("xsi", "nil", XmlSchema.InstanceNamespace, "true");
				}
				else if (v is byte[])
				{
					writer.WriteString(Convert.ToBase64String((byte[])v));
				}
				else if (v is DateTime)
				{
					writer.WriteString(XmlConvert.ToString((DateTime)v, XmlDateTimeSerializationMode.RoundtripKind));
				}
				else
				{
					writer.WriteString(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
				}
				writer.WriteEndElement();
			}
		}

		/// <summary>Builds the XML schema type used by the generated GetEntitySchema methods.</summary>
		protected static XmlQualifiedName BuildEntitySchema(XmlSchemaSet schemaSet, string entityName)
		{
			const string ns = "http://www.llblgen.com/pro/entities";
			XmlSchema schema = null;
			foreach (XmlSchema s in schemaSet.Schemas(ns)) { schema = s; }
			if (schema == null)
			{
				schema = new XmlSchema { TargetNamespace = ns, ElementFormDefault = XmlSchemaForm.Qualified };
				schemaSet.Add(schema);
			}
			bool exists = false;
			foreach (XmlSchemaObject item in schema.Items)
			{
				var ct = item as XmlSchemaComplexType;
				if (ct != null && ct.Name == entityName) exists = true;
			}
			if (!exists)
			{
				var any = new XmlSchemaAny { MinOccurs = 0, MaxOccursString = "unbounded", ProcessContents = XmlSchemaContentProcessing.Lax };
				var sequence = new XmlSchemaSequence();
				sequence.Items.Add(any);
				schema.Items.Add(new XmlSchemaComplexType { Name = entityName, Particle = sequence });
				schemaSet.Reprocess(schema);
			}
			return new XmlQualifiedName(entityName, ns);
		}
		#endregion

		public override string ToString() { return _entityName; }
	}

	/// <summary>A typed list of entities; also the non-generic collection's base.</summary>
	[Serializable]
	public abstract class EntityCollectionBase2<TEntity> : IEntityCollection2, IList<TEntity>, IXmlSerializable
		where TEntity : EntityBase2, IEntity2
	{
		private readonly List<TEntity> _items = new List<TEntity>();
		private IEntityFactory2 _factory;
		private IEntity2 _containingEntity;
		private string _containingEntityMappedField;

		// XML (web services): one element per entity, named as the entity, holding its fields.
		XmlSchema IXmlSerializable.GetSchema() { return null; }

		void IXmlSerializable.WriteXml(XmlWriter writer)
		{
			foreach (var e in _items)
			{
				writer.WriteStartElement(e.LLBLGenProEntityName);
				e.WriteXml(writer);
				writer.WriteEndElement();
			}
		}

		void IXmlSerializable.ReadXml(XmlReader reader)
		{
			if (reader.IsEmptyElement) { reader.Read(); return; }
			reader.ReadStartElement();
			while (reader.NodeType != XmlNodeType.EndElement && !reader.EOF)
			{
				if (reader.NodeType != XmlNodeType.Element || _factory == null) { reader.Skip(); continue; }
				var e = (TEntity)_factory.Create();
				e.ReadXml(reader);
				Add(e);
			}
			reader.ReadEndElement();
		}

		protected EntityCollectionBase2() { }
		protected EntityCollectionBase2(IEntityFactory2 entityFactoryToUse) { _factory = entityFactoryToUse; }
		protected EntityCollectionBase2(IEnumerable<TEntity> entities)
		{
			foreach (var e in entities) Add(e);
		}

		public IEntityFactory2 EntityFactoryToUse { get { return _factory; } set { _factory = value; } }
		public bool IsReadOnly { get; set; }

		public void SetContainingEntityInfo(IEntity2 containingEntity, string containingEntityMappedField)
		{
			_containingEntity = containingEntity;
			_containingEntityMappedField = containingEntityMappedField;
		}

		public int Count { get { return _items.Count; } }

		public TEntity this[int index]
		{
			get { return _items[index]; }
			set { _items[index] = value; }
		}

		public int Add(TEntity entity)
		{
			if (entity == null) return -1;
			if (IsReadOnly) throw new InvalidOperationException("This collection is read-only.");
			int index = _items.IndexOf(entity);
			if (index >= 0) return index;
			_items.Add(entity);
			if (_containingEntity != null && !string.IsNullOrEmpty(_containingEntityMappedField))
			{
				entity.SetRelatedEntity(_containingEntity, _containingEntityMappedField);
			}
			return _items.Count - 1;
		}

		/// <summary>Adds an entity read by the adapter, bypassing read-only state.</summary>
		public void AddFetched(IEntity2 entity)
		{
			bool ro = IsReadOnly;
			IsReadOnly = false;
			Add((TEntity)entity);
			IsReadOnly = ro;
		}

		public void AddRange(IEnumerable<TEntity> entities)
		{
			foreach (var e in entities) Add(e);
		}

		public void Insert(int index, TEntity entity)
		{
			if (IsReadOnly) throw new InvalidOperationException("This collection is read-only.");
			_items.Insert(index, entity);
		}

		public bool Remove(TEntity entity)
		{
			if (IsReadOnly) throw new InvalidOperationException("This collection is read-only.");
			return _items.Remove(entity);
		}

		public void RemoveAt(int index)
		{
			Remove(_items[index]);
		}

		public void Clear()
		{
			if (IsReadOnly) throw new InvalidOperationException("This collection is read-only.");
			_items.Clear();
		}

		public bool Contains(TEntity entity) { return _items.Contains(entity); }
		public int IndexOf(TEntity entity) { return _items.IndexOf(entity); }
		public void CopyTo(TEntity[] array, int arrayIndex) { _items.CopyTo(array, arrayIndex); }
		public void Sort(Comparison<TEntity> comparison) { _items.Sort(comparison); }

		/// <summary>Sorts the collection in memory on the given field.</summary>
		public void Sort(int fieldIndex, ListSortDirection direction)
		{
			_items.Sort((a, b) =>
			{
				int c = Comparer.Default.Compare(a.Fields[fieldIndex].CurrentValue, b.Fields[fieldIndex].CurrentValue);
				return direction == ListSortDirection.Ascending ? c : -c;
			});
		}

		/// <summary>The indexes of the items a field = / &lt;&gt; value filter matches (the one kind callers filter in memory with).</summary>
		public List<int> FindMatches(IPredicate filter)
		{
			// Only a field compared with = or <> to a value is evaluated in this stub, and every
			// other predicate throws NotSupportedException, while the library's FindMatches
			// evaluates any predicate in memory.
			var compare = filter as FieldCompareValuePredicate;
			if (compare == null || (compare.Operator != ComparisonOperator.Equal && compare.Operator != ComparisonOperator.NotEqual))
				throw new NotSupportedException("In-memory filtering is available for field = value only.");
			var matches = new List<int>();
			for (int i = 0; i < _items.Count; i++)
			{
				bool equal = Equals(_items[i].Fields[compare.FieldCore.Name].CurrentValue ?? DBNull.Value, compare.Value ?? DBNull.Value);
				if (equal == (compare.Operator == ComparisonOperator.Equal) != compare.Negate) matches.Add(i);
			}
			return matches;
		}

		public IEnumerator<TEntity> GetEnumerator() { return _items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }

		#region IList
		object IList.this[int index] { get { return _items[index]; } set { _items[index] = (TEntity)value; } }
		int IList.Add(object value) { return Add((TEntity)value); }
		bool IList.Contains(object value) { return value is TEntity && _items.Contains((TEntity)value); }
		int IList.IndexOf(object value) { return value is TEntity ? _items.IndexOf((TEntity)value) : -1; }
		void IList.Insert(int index, object value) { Insert(index, (TEntity)value); }
		void IList.Remove(object value) { if (value is TEntity) Remove((TEntity)value); }
		bool IList.IsFixedSize { get { return false; } }
		bool IList.IsReadOnly { get { return IsReadOnly; } }
		void ICollection<TEntity>.Add(TEntity item) { Add(item); }
		bool ICollection<TEntity>.IsReadOnly { get { return IsReadOnly; } }
		void ICollection.CopyTo(Array array, int index) { ((ICollection)_items).CopyTo(array, index); }
		bool ICollection.IsSynchronized { get { return false; } }
		object ICollection.SyncRoot { get { return this; } }
		#endregion
	}

	/// <summary>Base of the generated entity factories.</summary>
	[Serializable]
	public abstract class EntityFactoryBase2<TEntity> : IEntityFactory2
		where TEntity : EntityBase2, IEntity2
	{
		protected EntityFactoryBase2(string entityName, int typeOfEntity)
		{
			ForEntityName = entityName;
		}

		public string ForEntityName { get; private set; }

		public virtual IEntity2 Create() { return Create(CreateFields()); }
		public abstract IEntity2 Create(IEntityFields2 fields);
		public abstract IEntityFields2 CreateFields();
		public abstract IEntityCollection2 CreateEntityCollection();
	}

	/// <summary>Caches one factory instance per factory type.</summary>
	public static class EntityFactoryCache2
	{
		private static readonly Dictionary<Type, IEntityFactory2> _cache = new Dictionary<Type, IEntityFactory2>();

		public static IEntityFactory2 GetEntityFactory(Type factoryType)
		{
			lock (_cache)
			{
				IEntityFactory2 f;
				if (!_cache.TryGetValue(factoryType, out f))
				{
					f = (IEntityFactory2)Activator.CreateInstance(factoryType);
					_cache[factoryType] = f;
				}
				return f;
			}
		}
	}
}

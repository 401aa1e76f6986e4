///////////////////////////////////////////////////////////////
// Entity layer of the project (LLBLGen Pro adapter shape).
///////////////////////////////////////////////////////////////
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.RelationClasses;

namespace Zalrivex.Skyline.EntityClasses
{
	/// <summary>Entity class which represents the entity 'ProductControl'.</summary>
	[Serializable]
	public partial class ProductControlEntity : CommonEntityBase, ISerializable
	{
		#region Class Member Declarations
		private EntityCollection<ProductControlControlItemEntity> _productControlControlItem;
		private EntityCollection<ProductControlItemEntity> _productControlItemCollectionViaProductControlControlItem;
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;
		#endregion

		/// <summary>Static CTor for setting up custom property hashtables.</summary>
		static ProductControlEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary>CTor</summary>
		public ProductControlEntity() : base("ProductControlEntity")
		{
			InitClassEmpty(null, CreateFields());
		}

		/// <summary>CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public ProductControlEntity(IEntityFields2 fields) : base("ProductControlEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary>CTor</summary>
		/// <param name="validator">The custom validator object for this ProductControlEntity</param>
		public ProductControlEntity(IValidator validator) : base("ProductControlEntity")
		{
			InitClassEmpty(validator, CreateFields());
		}

		/// <summary>CTor</summary>
		public ProductControlEntity(System.Guid controlId) : base("ProductControlEntity")
		{
			InitClassEmpty(null, CreateFields());
			this.ControlId = controlId;
		}

		/// <summary>Protected CTor for deserialization</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected ProductControlEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				_productControlControlItem = (EntityCollection<ProductControlControlItemEntity>)info.GetValue("_productControlControlItem", typeof(EntityCollection<ProductControlControlItemEntity>));
				_productControlItemCollectionViaProductControlControlItem = (EntityCollection<ProductControlItemEntity>)info.GetValue("_productControlItemCollectionViaProductControlControlItem", typeof(EntityCollection<ProductControlItemEntity>));
				this.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}

		/// <summary>Performs the desync setup when an FK field has been changed.</summary>
		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			switch((ProductControlFieldIndex)fieldIndex)
			{
				default:
					base.PerformDesyncSetupFKFieldChange(fieldIndex);
					break;
			}
		}

		/// <summary>Sets the related entity property to the entity specified.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SetRelatedEntityProperty(string propertyName, IEntity2 entity)
		{
			switch(propertyName)
			{
				case "ProductControlControlItem":
					this.ProductControlControlItem.Add((ProductControlControlItemEntity)entity);
					break;
				case "ProductControlItemCollectionViaProductControlControlItem":
					this.ProductControlItemCollectionViaProductControlControlItem.IsReadOnly = false;
					this.ProductControlItemCollectionViaProductControlControlItem.Add((ProductControlItemEntity)entity);
					this.ProductControlItemCollectionViaProductControlControlItem.IsReadOnly = true;
					break;
				default:
					break;
			}
		}

		/// <summary>Gets the relation objects which represent the relation the fieldName specified.</summary>
		public override RelationCollection GetRelationsForFieldOfType(string fieldName)
		{
			return GetRelationsForField(fieldName);
		}

		/// <summary>Gets the relation objects which represent the relation the fieldName specified.</summary>
		public static RelationCollection GetRelationsForField(string fieldName)
		{
			RelationCollection toReturn = new RelationCollection();
			switch(fieldName)
			{
				case "ProductControlControlItem":
					toReturn.Add(ProductControlEntity.Relations.ProductControlControlItemEntityUsingControlId);
					break;
				case "ProductControlItemCollectionViaProductControlControlItem":
					toReturn.Add(ProductControlEntity.Relations.ProductControlControlItemEntityUsingControlId, "ProductControlEntity__", "ProductControlControlItem_", JoinHint.None);
					toReturn.Add(ProductControlControlItemEntity.Relations.ProductControlItemEntityUsingControlItemId, "ProductControlControlItem_", string.Empty, JoinHint.None);
					break;
				default:
					break;
			}
			return toReturn;
		}

		/// <summary>Sets the internal parameter related to the fieldname passed to the instance relatedEntity.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SetRelatedEntity(IEntity2 relatedEntity, string fieldName)
		{
			switch(fieldName)
			{
				case "ProductControlControlItem":
					this.ProductControlControlItem.Add((ProductControlControlItemEntity)relatedEntity);
					break;
				default:
					break;
			}
		}

		/// <summary>Unsets the internal parameter related to the fieldname passed to the instance relatedEntity.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void UnsetRelatedEntity(IEntity2 relatedEntity, string fieldName, bool signalRelatedEntityManyToOne)
		{
			switch(fieldName)
			{
				case "ProductControlControlItem":
					this.PerformRelatedEntityRemoval(this.ProductControlControlItem, relatedEntity, signalRelatedEntityManyToOne);
					break;
				default:
					break;
			}
		}

		/// <summary>Gets a list of all entities which depend on this entity (this entity is their PK side, 1:1).</summary>
		public override List<IEntity2> GetDependingRelatedEntities()
		{
			List<IEntity2> toReturn = new List<IEntity2>();
			return toReturn;
		}

		/// <summary>Gets a list of all entities this entity depends on (this entity holds their PK as FK).</summary>
		public override List<IEntity2> GetDependentRelatedEntities()
		{
			List<IEntity2> toReturn = new List<IEntity2>();
			return toReturn;
		}

		/// <summary>Gets a list of all EntityCollections this entity has a 1:n relation to.</summary>
		public override List<IEntityCollection2> GetMemberEntityCollections()
		{
			List<IEntityCollection2> toReturn = new List<IEntityCollection2>();
			toReturn.Add(this.ProductControlControlItem);
			return toReturn;
		}

		/// <summary>Returns all relations of this entity.</summary>
		public override List<IEntityRelation> GetAllRelations()
		{
			return new ProductControlRelations().GetAllRelations();
		}

		/// <summary>ISerializable member. Does custom serialization so event handlers do not get serialized.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				info.AddValue("_productControlControlItem", ((_productControlControlItem!=null) && (_productControlControlItem.Count>0) && !this.MarkedForDeletion)?_productControlControlItem:null);
				info.AddValue("_productControlItemCollectionViaProductControlControlItem", ((_productControlItemCollectionViaProductControlControlItem!=null) && (_productControlItemCollectionViaProductControlControlItem.Count>0) && !this.MarkedForDeletion)?_productControlItemCollectionViaProductControlControlItem:null);
			}
			base.GetObjectData(info, context);
		}

		/// <summary>Returns a new IRelationPredicateBucket object which contains all the information to fetch the related entities of type 'ProductControlControlItemEntity'.</summary>
		public virtual IRelationPredicateBucket GetRelationInfoProductControlControlItem()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(ProductControlControlItemFields.ControlId, null, ComparisonOperator.Equal, this.ControlId));
			return bucket;
		}

		/// <summary>Gets the inheritance info provider instance of the project this entity instance is located in.</summary>
		protected override IInheritanceInfoProvider GetInheritanceInfoProvider()
		{
			return InheritanceInfoProviderSingleton.GetInstance();
		}

		/// <summary>Creates entity fields object for this entity.</summary>
		protected virtual IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.ProductControlEntity);
		}

		/// <summary>Creates a new instance of the factory related to this entity.</summary>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(ProductControlEntityFactory));
		}

		/// <summary>Initializes the class with empty data, as if it is a new Entity.</summary>
		private void InitClassEmpty(IValidator validator, IEntityFields2 fields)
		{
			base.InitClassEmptyCore(validator, fields ?? CreateFields());
			InitClassMembers();
		}

		/// <summary>Initializes the class members</summary>
		private void InitClassMembers()
		{
			_productControlControlItem = null;
			_productControlItemCollectionViaProductControlControlItem = null;
			OnInitClassMembersComplete();
		}

		/// <summary>Initializes the hashtables for the entity type and entity field custom properties.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			_fieldsCustomProperties.Add("ControlId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("PortalId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Name", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Caption", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ControlType", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("GroupType", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ControlXml", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ParentControlId", new Dictionary<string, string>());
		}

		#region Class Property Declarations
		/// <summary>The relations object holding all relations of this entity with other entity classes.</summary>
		public static ProductControlRelations Relations
		{
			get { return new ProductControlRelations(); }
		}

		/// <summary>The custom properties for this entity type.</summary>
		public static Dictionary<string, string> CustomProperties
		{
			get { return _customProperties; }
		}

		/// <summary>The custom properties for the fields of this entity type.</summary>
		public static Dictionary<string, Dictionary<string, string>> FieldsCustomProperties
		{
			get { return _fieldsCustomProperties; }
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'ProductControlControlItemEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathProductControlControlItem
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(ProductControlControlItemEntityFactory))), ProductControlEntity.Relations.ProductControlControlItemEntityUsingControlId, (int)Zalrivex.Skyline.EntityType.ProductControlEntity, (int)Zalrivex.Skyline.EntityType.ProductControlControlItemEntity, 0, null, null, null, null, "ProductControlControlItem", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'ProductControlItemEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathProductControlItemCollectionViaProductControlControlItem
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(ProductControlItemEntityFactory))), ProductControlEntity.Relations.ProductControlControlItemEntityUsingControlId, ProductControlControlItemEntity.Relations.ProductControlItemEntityUsingControlItemId, (int)Zalrivex.Skyline.EntityType.ProductControlEntity, (int)Zalrivex.Skyline.EntityType.ProductControlItemEntity, 0, null, null, null, null, "ProductControlItemCollectionViaProductControlControlItem", RelationType.ManyToMany);
			}
		}

		/// <summary>The ControlId property of the Entity ProductControl (mapped on "ProductControl"."ControlId").</summary>
		public virtual System.Guid ControlId
		{
			get { return (System.Guid)GetValue((int)ProductControlFieldIndex.ControlId, true); }
			set	{ SetValue((int)ProductControlFieldIndex.ControlId, value, true); }
		}

		/// <summary>The PortalId property of the Entity ProductControl (mapped on "ProductControl"."PortalId").</summary>
		public virtual Nullable<System.Guid> PortalId
		{
			get { return (Nullable<System.Guid>)GetValue((int)ProductControlFieldIndex.PortalId, false); }
			set	{ SetValue((int)ProductControlFieldIndex.PortalId, value, true); }
		}

		/// <summary>The Name property of the Entity ProductControl (mapped on "ProductControl"."Name").</summary>
		public virtual System.String Name
		{
			get { return (System.String)GetValue((int)ProductControlFieldIndex.Name, true); }
			set	{ SetValue((int)ProductControlFieldIndex.Name, value, true); }
		}

		/// <summary>The Caption property of the Entity ProductControl (mapped on "ProductControl"."Caption").</summary>
		public virtual System.String Caption
		{
			get { return (System.String)GetValue((int)ProductControlFieldIndex.Caption, true); }
			set	{ SetValue((int)ProductControlFieldIndex.Caption, value, true); }
		}

		/// <summary>The ControlType property of the Entity ProductControl (mapped on "ProductControl"."ControlType").</summary>
		public virtual System.String ControlType
		{
			get { return (System.String)GetValue((int)ProductControlFieldIndex.ControlType, true); }
			set	{ SetValue((int)ProductControlFieldIndex.ControlType, value, true); }
		}

		/// <summary>The GroupType property of the Entity ProductControl (mapped on "ProductControl"."GroupType").</summary>
		public virtual System.String GroupType
		{
			get { return (System.String)GetValue((int)ProductControlFieldIndex.GroupType, true); }
			set	{ SetValue((int)ProductControlFieldIndex.GroupType, value, true); }
		}

		/// <summary>The ControlXml property of the Entity ProductControl (mapped on "ProductControl"."ControlXML").</summary>
		public virtual System.String ControlXml
		{
			get { return (System.String)GetValue((int)ProductControlFieldIndex.ControlXml, true); }
			set	{ SetValue((int)ProductControlFieldIndex.ControlXml, value, true); }
		}

		/// <summary>The ParentControlId property of the Entity ProductControl (mapped on "ProductControl"."ParentControlId").</summary>
		public virtual Nullable<System.Guid> ParentControlId
		{
			get { return (Nullable<System.Guid>)GetValue((int)ProductControlFieldIndex.ParentControlId, false); }
			set	{ SetValue((int)ProductControlFieldIndex.ParentControlId, value, true); }
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'ProductControlControlItemEntity'.</summary>
		[TypeContained(typeof(ProductControlControlItemEntity))]
		public virtual EntityCollection<ProductControlControlItemEntity> ProductControlControlItem
		{
			get
			{
				if(_productControlControlItem==null)
				{
					_productControlControlItem = new EntityCollection<ProductControlControlItemEntity>(EntityFactoryCache2.GetEntityFactory(typeof(ProductControlControlItemEntityFactory)));
					_productControlControlItem.SetContainingEntityInfo(this, "ProductControl");
				}
				return _productControlControlItem;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'ProductControlItemEntity'.</summary>
		[TypeContained(typeof(ProductControlItemEntity))]
		public virtual EntityCollection<ProductControlItemEntity> ProductControlItemCollectionViaProductControlControlItem
		{
			get
			{
				if(_productControlItemCollectionViaProductControlControlItem==null)
				{
					_productControlItemCollectionViaProductControlControlItem = new EntityCollection<ProductControlItemEntity>(EntityFactoryCache2.GetEntityFactory(typeof(ProductControlItemEntityFactory)));
					_productControlItemCollectionViaProductControlControlItem.IsReadOnly = true;
				}
				return _productControlItemCollectionViaProductControlControlItem;
			}
		}

		/// <summary>Returns the EntityType enum value for this entity.</summary>
		[Browsable(false)]
		public virtual int LLBLGenProEntityTypeValue
		{
			get { return (int)Zalrivex.Skyline.EntityType.ProductControlEntity; }
		}
		#endregion
	}
}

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
	/// <summary>Entity class which represents the entity 'ProductElementControl'.</summary>
	[Serializable]
	public partial class ProductElementControlEntity : CommonEntityBase, ISerializable
	{
		#region Class Member Declarations
		private EntityCollection<ProductElementControlElementEntity> _productElementControlElement;
		private EntityCollection<ProductElementEntity> _productElementCollectionViaProductElementControlElement;
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;
		#endregion

		/// <summary>Static CTor for setting up custom property hashtables.</summary>
		static ProductElementControlEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary>CTor</summary>
		public ProductElementControlEntity() : base("ProductElementControlEntity")
		{
			InitClassEmpty(null, CreateFields());
		}

		/// <summary>CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public ProductElementControlEntity(IEntityFields2 fields) : base("ProductElementControlEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary>CTor</summary>
		/// <param name="validator">The custom validator object for this ProductElementControlEntity</param>
		public ProductElementControlEntity(IValidator validator) : base("ProductElementControlEntity")
		{
			InitClassEmpty(validator, CreateFields());
		}

		/// <summary>CTor</summary>
		public ProductElementControlEntity(System.Guid elementControlId) : base("ProductElementControlEntity")
		{
			InitClassEmpty(null, CreateFields());
			this.ElementControlId = elementControlId;
		}

		/// <summary>Protected CTor for deserialization</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected ProductElementControlEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				_productElementControlElement = (EntityCollection<ProductElementControlElementEntity>)info.GetValue("_productElementControlElement", typeof(EntityCollection<ProductElementControlElementEntity>));
				_productElementCollectionViaProductElementControlElement = (EntityCollection<ProductElementEntity>)info.GetValue("_productElementCollectionViaProductElementControlElement", typeof(EntityCollection<ProductElementEntity>));
				this.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}

		/// <summary>Performs the desync setup when an FK field has been changed.</summary>
		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			switch((ProductElementControlFieldIndex)fieldIndex)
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
				case "ProductElementControlElement":
					this.ProductElementControlElement.Add((ProductElementControlElementEntity)entity);
					break;
				case "ProductElementCollectionViaProductElementControlElement":
					this.ProductElementCollectionViaProductElementControlElement.IsReadOnly = false;
					this.ProductElementCollectionViaProductElementControlElement.Add((ProductElementEntity)entity);
					this.ProductElementCollectionViaProductElementControlElement.IsReadOnly = true;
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
				case "ProductElementControlElement":
					toReturn.Add(ProductElementControlEntity.Relations.ProductElementControlElementEntityUsingElementControlId);
					break;
				case "ProductElementCollectionViaProductElementControlElement":
					toReturn.Add(ProductElementControlEntity.Relations.ProductElementControlElementEntityUsingElementControlId, "ProductElementControlEntity__", "ProductElementControlElement_", JoinHint.None);
					toReturn.Add(ProductElementControlElementEntity.Relations.ProductElementEntityUsingElementId, "ProductElementControlElement_", string.Empty, JoinHint.None);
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
				case "ProductElementControlElement":
					this.ProductElementControlElement.Add((ProductElementControlElementEntity)relatedEntity);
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
				case "ProductElementControlElement":
					this.PerformRelatedEntityRemoval(this.ProductElementControlElement, relatedEntity, signalRelatedEntityManyToOne);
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
			toReturn.Add(this.ProductElementControlElement);
			return toReturn;
		}

		/// <summary>Returns all relations of this entity.</summary>
		public override List<IEntityRelation> GetAllRelations()
		{
			return new ProductElementControlRelations().GetAllRelations();
		}

		/// <summary>ISerializable member. Does custom serialization so event handlers do not get serialized.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				info.AddValue("_productElementControlElement", ((_productElementControlElement!=null) && (_productElementControlElement.Count>0) && !this.MarkedForDeletion)?_productElementControlElement:null);
				info.AddValue("_productElementCollectionViaProductElementControlElement", ((_productElementCollectionViaProductElementControlElement!=null) && (_productElementCollectionViaProductElementControlElement.Count>0) && !this.MarkedForDeletion)?_productElementCollectionViaProductElementControlElement:null);
			}
			base.GetObjectData(info, context);
		}

		/// <summary>Returns a new IRelationPredicateBucket object which contains all the information to fetch the related entities of type 'ProductElementControlElementEntity'.</summary>
		public virtual IRelationPredicateBucket GetRelationInfoProductElementControlElement()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(ProductElementControlElementFields.ElementControlId, null, ComparisonOperator.Equal, this.ElementControlId));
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
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.ProductElementControlEntity);
		}

		/// <summary>Creates a new instance of the factory related to this entity.</summary>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(ProductElementControlEntityFactory));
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
			_productElementControlElement = null;
			_productElementCollectionViaProductElementControlElement = null;
			OnInitClassMembersComplete();
		}

		/// <summary>Initializes the hashtables for the entity type and entity field custom properties.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			_fieldsCustomProperties.Add("ElementControlId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("PortalId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Name", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Caption", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ControlType", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ElementType", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ControlXml", new Dictionary<string, string>());
		}

		#region Class Property Declarations
		/// <summary>The relations object holding all relations of this entity with other entity classes.</summary>
		public static ProductElementControlRelations Relations
		{
			get { return new ProductElementControlRelations(); }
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

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'ProductElementControlElementEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathProductElementControlElement
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(ProductElementControlElementEntityFactory))), ProductElementControlEntity.Relations.ProductElementControlElementEntityUsingElementControlId, (int)Zalrivex.Skyline.EntityType.ProductElementControlEntity, (int)Zalrivex.Skyline.EntityType.ProductElementControlElementEntity, 0, null, null, null, null, "ProductElementControlElement", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'ProductElementEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathProductElementCollectionViaProductElementControlElement
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(ProductElementEntityFactory))), ProductElementControlEntity.Relations.ProductElementControlElementEntityUsingElementControlId, ProductElementControlElementEntity.Relations.ProductElementEntityUsingElementId, (int)Zalrivex.Skyline.EntityType.ProductElementControlEntity, (int)Zalrivex.Skyline.EntityType.ProductElementEntity, 0, null, null, null, null, "ProductElementCollectionViaProductElementControlElement", RelationType.ManyToMany);
			}
		}

		/// <summary>The ElementControlId property of the Entity ProductElementControl (mapped on "ProductElementControl"."ElementControlId").</summary>
		public virtual System.Guid ElementControlId
		{
			get { return (System.Guid)GetValue((int)ProductElementControlFieldIndex.ElementControlId, true); }
			set	{ SetValue((int)ProductElementControlFieldIndex.ElementControlId, value, true); }
		}

		/// <summary>The PortalId property of the Entity ProductElementControl (mapped on "ProductElementControl"."PortalId").</summary>
		public virtual Nullable<System.Guid> PortalId
		{
			get { return (Nullable<System.Guid>)GetValue((int)ProductElementControlFieldIndex.PortalId, false); }
			set	{ SetValue((int)ProductElementControlFieldIndex.PortalId, value, true); }
		}

		/// <summary>The Name property of the Entity ProductElementControl (mapped on "ProductElementControl"."Name").</summary>
		public virtual System.String Name
		{
			get { return (System.String)GetValue((int)ProductElementControlFieldIndex.Name, true); }
			set	{ SetValue((int)ProductElementControlFieldIndex.Name, value, true); }
		}

		/// <summary>The Caption property of the Entity ProductElementControl (mapped on "ProductElementControl"."Caption").</summary>
		public virtual System.String Caption
		{
			get { return (System.String)GetValue((int)ProductElementControlFieldIndex.Caption, true); }
			set	{ SetValue((int)ProductElementControlFieldIndex.Caption, value, true); }
		}

		/// <summary>The ControlType property of the Entity ProductElementControl (mapped on "ProductElementControl"."ControlType").</summary>
		public virtual System.String ControlType
		{
			get { return (System.String)GetValue((int)ProductElementControlFieldIndex.ControlType, true); }
			set	{ SetValue((int)ProductElementControlFieldIndex.ControlType, value, true); }
		}

		/// <summary>The ElementType property of the Entity ProductElementControl (mapped on "ProductElementControl"."ElementType").</summary>
		public virtual System.String ElementType
		{
			get { return (System.String)GetValue((int)ProductElementControlFieldIndex.ElementType, true); }
			set	{ SetValue((int)ProductElementControlFieldIndex.ElementType, value, true); }
		}

		/// <summary>The ControlXml property of the Entity ProductElementControl (mapped on "ProductElementControl"."ControlXML").</summary>
		public virtual System.String ControlXml
		{
			get { return (System.String)GetValue((int)ProductElementControlFieldIndex.ControlXml, true); }
			set	{ SetValue((int)ProductElementControlFieldIndex.ControlXml, value, true); }
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'ProductElementControlElementEntity'.</summary>
		[TypeContained(typeof(ProductElementControlElementEntity))]
		public virtual EntityCollection<ProductElementControlElementEntity> ProductElementControlElement
		{
			get
			{
				if(_productElementControlElement==null)
				{
					_productElementControlElement = new EntityCollection<ProductElementControlElementEntity>(EntityFactoryCache2.GetEntityFactory(typeof(ProductElementControlElementEntityFactory)));
					_productElementControlElement.SetContainingEntityInfo(this, "ProductElementControl");
				}
				return _productElementControlElement;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'ProductElementEntity'.</summary>
		[TypeContained(typeof(ProductElementEntity))]
		public virtual EntityCollection<ProductElementEntity> ProductElementCollectionViaProductElementControlElement
		{
			get
			{
				if(_productElementCollectionViaProductElementControlElement==null)
				{
					_productElementCollectionViaProductElementControlElement = new EntityCollection<ProductElementEntity>(EntityFactoryCache2.GetEntityFactory(typeof(ProductElementEntityFactory)));
					_productElementCollectionViaProductElementControlElement.IsReadOnly = true;
				}
				return _productElementCollectionViaProductElementControlElement;
			}
		}

		/// <summary>Returns the EntityType enum value for this entity.</summary>
		[Browsable(false)]
		public virtual int LLBLGenProEntityTypeValue
		{
			get { return (int)Zalrivex.Skyline.EntityType.ProductElementControlEntity; }
		}
		#endregion
	}
}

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
	/// <summary>Entity class which represents the entity 'ProductControlItem'.</summary>
	[Serializable]
	public partial class ProductControlItemEntity : CommonEntityBase, ISerializable
	{
		#region Class Member Declarations
		private EntityCollection<ProductElementEntity> _productElementCollectionViaProductControlItemElement;
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;
		#endregion

		/// <summary>Static CTor for setting up custom property hashtables.</summary>
		static ProductControlItemEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary>CTor</summary>
		public ProductControlItemEntity() : base("ProductControlItemEntity")
		{
			InitClassEmpty(null, CreateFields());
		}

		/// <summary>CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public ProductControlItemEntity(IEntityFields2 fields) : base("ProductControlItemEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary>CTor</summary>
		/// <param name="validator">The custom validator object for this ProductControlItemEntity</param>
		public ProductControlItemEntity(IValidator validator) : base("ProductControlItemEntity")
		{
			InitClassEmpty(validator, CreateFields());
		}

		/// <summary>CTor</summary>
		public ProductControlItemEntity(System.Guid controlItemId) : base("ProductControlItemEntity")
		{
			InitClassEmpty(null, CreateFields());
			this.ControlItemId = controlItemId;
		}

		/// <summary>Protected CTor for deserialization</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected ProductControlItemEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				_productElementCollectionViaProductControlItemElement = (EntityCollection<ProductElementEntity>)info.GetValue("_productElementCollectionViaProductControlItemElement", typeof(EntityCollection<ProductElementEntity>));
				this.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}

		/// <summary>Performs the desync setup when an FK field has been changed.</summary>
		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			switch((ProductControlItemFieldIndex)fieldIndex)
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
				case "ProductElementCollectionViaProductControlItemElement":
					this.ProductElementCollectionViaProductControlItemElement.IsReadOnly = false;
					this.ProductElementCollectionViaProductControlItemElement.Add((ProductElementEntity)entity);
					this.ProductElementCollectionViaProductControlItemElement.IsReadOnly = true;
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
				case "ProductElementCollectionViaProductControlItemElement":
					toReturn.Add(ProductControlItemEntity.Relations.ProductControlItemElementEntityUsingControlItemId, "ProductControlItemEntity__", "ProductControlItemElement_", JoinHint.None);
					toReturn.Add(ProductControlItemElementEntity.Relations.ProductElementEntityUsingElementId, "ProductControlItemElement_", string.Empty, JoinHint.None);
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
			return toReturn;
		}

		/// <summary>Returns all relations of this entity.</summary>
		public override List<IEntityRelation> GetAllRelations()
		{
			return new ProductControlItemRelations().GetAllRelations();
		}

		/// <summary>ISerializable member. Does custom serialization so event handlers do not get serialized.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				info.AddValue("_productElementCollectionViaProductControlItemElement", ((_productElementCollectionViaProductControlItemElement!=null) && (_productElementCollectionViaProductControlItemElement.Count>0) && !this.MarkedForDeletion)?_productElementCollectionViaProductControlItemElement:null);
			}
			base.GetObjectData(info, context);
		}

		/// <summary>Gets the inheritance info provider instance of the project this entity instance is located in.</summary>
		protected override IInheritanceInfoProvider GetInheritanceInfoProvider()
		{
			return InheritanceInfoProviderSingleton.GetInstance();
		}

		/// <summary>Creates entity fields object for this entity.</summary>
		protected virtual IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.ProductControlItemEntity);
		}

		/// <summary>Creates a new instance of the factory related to this entity.</summary>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(ProductControlItemEntityFactory));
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
			_productElementCollectionViaProductControlItemElement = null;
			OnInitClassMembersComplete();
		}

		/// <summary>Initializes the hashtables for the entity type and entity field custom properties.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			_fieldsCustomProperties.Add("ControlItemId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("PortalId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Name", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Caption", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ItemLocXml", new Dictionary<string, string>());
		}

		#region Class Property Declarations
		/// <summary>The relations object holding all relations of this entity with other entity classes.</summary>
		public static ProductControlItemRelations Relations
		{
			get { return new ProductControlItemRelations(); }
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

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'ProductElementEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathProductElementCollectionViaProductControlItemElement
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(ProductElementEntityFactory))), ProductControlItemEntity.Relations.ProductControlItemElementEntityUsingControlItemId, ProductControlItemElementEntity.Relations.ProductElementEntityUsingElementId, (int)Zalrivex.Skyline.EntityType.ProductControlItemEntity, (int)Zalrivex.Skyline.EntityType.ProductElementEntity, 0, null, null, null, null, "ProductElementCollectionViaProductControlItemElement", RelationType.ManyToMany);
			}
		}

		/// <summary>The ControlItemId property of the Entity ProductControlItem (mapped on "ProductControlItem"."ControlItemId").</summary>
		public virtual System.Guid ControlItemId
		{
			get { return (System.Guid)GetValue((int)ProductControlItemFieldIndex.ControlItemId, true); }
			set	{ SetValue((int)ProductControlItemFieldIndex.ControlItemId, value, true); }
		}

		/// <summary>The PortalId property of the Entity ProductControlItem (mapped on "ProductControlItem"."PortalId").</summary>
		public virtual Nullable<System.Guid> PortalId
		{
			get { return (Nullable<System.Guid>)GetValue((int)ProductControlItemFieldIndex.PortalId, false); }
			set	{ SetValue((int)ProductControlItemFieldIndex.PortalId, value, true); }
		}

		/// <summary>The Name property of the Entity ProductControlItem (mapped on "ProductControlItem"."Name").</summary>
		public virtual System.String Name
		{
			get { return (System.String)GetValue((int)ProductControlItemFieldIndex.Name, true); }
			set	{ SetValue((int)ProductControlItemFieldIndex.Name, value, true); }
		}

		/// <summary>The Caption property of the Entity ProductControlItem (mapped on "ProductControlItem"."Caption").</summary>
		public virtual System.String Caption
		{
			get { return (System.String)GetValue((int)ProductControlItemFieldIndex.Caption, true); }
			set	{ SetValue((int)ProductControlItemFieldIndex.Caption, value, true); }
		}

		/// <summary>The ItemLocXml property of the Entity ProductControlItem (mapped on "ProductControlItem"."ItemLocXML").</summary>
		public virtual System.String ItemLocXml
		{
			get { return (System.String)GetValue((int)ProductControlItemFieldIndex.ItemLocXml, true); }
			set	{ SetValue((int)ProductControlItemFieldIndex.ItemLocXml, value, true); }
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'ProductElementEntity'.</summary>
		[TypeContained(typeof(ProductElementEntity))]
		public virtual EntityCollection<ProductElementEntity> ProductElementCollectionViaProductControlItemElement
		{
			get
			{
				if(_productElementCollectionViaProductControlItemElement==null)
				{
					_productElementCollectionViaProductControlItemElement = new EntityCollection<ProductElementEntity>(EntityFactoryCache2.GetEntityFactory(typeof(ProductElementEntityFactory)));
					_productElementCollectionViaProductControlItemElement.IsReadOnly = true;
				}
				return _productElementCollectionViaProductControlItemElement;
			}
		}

		/// <summary>Returns the EntityType enum value for this entity.</summary>
		[Browsable(false)]
		public virtual int LLBLGenProEntityTypeValue
		{
			get { return (int)Zalrivex.Skyline.EntityType.ProductControlItemEntity; }
		}
		#endregion
	}
}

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
	/// <summary>Entity class which represents the entity 'ProductControlItemElement'.</summary>
	[Serializable]
	public partial class ProductControlItemElementEntity : CommonEntityBase, ISerializable
	{
		#region Class Member Declarations
		private ProductControlItemEntity _productControlItem;
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;
		#endregion

		/// <summary>Static CTor for setting up custom property hashtables.</summary>
		static ProductControlItemElementEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary>CTor</summary>
		public ProductControlItemElementEntity() : base("ProductControlItemElementEntity")
		{
			InitClassEmpty(null, CreateFields());
		}

		/// <summary>CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public ProductControlItemElementEntity(IEntityFields2 fields) : base("ProductControlItemElementEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary>CTor</summary>
		/// <param name="validator">The custom validator object for this ProductControlItemElementEntity</param>
		public ProductControlItemElementEntity(IValidator validator) : base("ProductControlItemElementEntity")
		{
			InitClassEmpty(validator, CreateFields());
		}

		/// <summary>CTor</summary>
		public ProductControlItemElementEntity(System.Guid controlItemId, System.Guid elementId) : base("ProductControlItemElementEntity")
		{
			InitClassEmpty(null, CreateFields());
			this.ControlItemId = controlItemId;
			this.ElementId = elementId;
		}

		/// <summary>Protected CTor for deserialization</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected ProductControlItemElementEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				_productControlItem = (ProductControlItemEntity)info.GetValue("_productControlItem", typeof(ProductControlItemEntity));
				if(_productControlItem!=null)
				{
					_productControlItem.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
				this.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}

		/// <summary>Performs the desync setup when an FK field has been changed.</summary>
		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			switch((ProductControlItemElementFieldIndex)fieldIndex)
			{
				case ProductControlItemElementFieldIndex.ControlItemId:
					DesetupSyncProductControlItem(true, false);
					break;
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
				case "ProductControlItem":
					this.ProductControlItem = (ProductControlItemEntity)entity;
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
				case "ProductControlItem":
					toReturn.Add(ProductControlItemElementEntity.Relations.ProductControlItemEntityUsingControlItemId);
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
				case "ProductControlItem":
					SetupSyncProductControlItem(relatedEntity);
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
				case "ProductControlItem":
					DesetupSyncProductControlItem(false, true);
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
			if(_productControlItem!=null)
			{
				toReturn.Add(_productControlItem);
			}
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
			return new ProductControlItemElementRelations().GetAllRelations();
		}

		/// <summary>ISerializable member. Does custom serialization so event handlers do not get serialized.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				info.AddValue("_productControlItem", (!this.MarkedForDeletion?_productControlItem:null));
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
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.ProductControlItemElementEntity);
		}

		/// <summary>Creates a new instance of the factory related to this entity.</summary>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(ProductControlItemElementEntityFactory));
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
			_productControlItem = null;
			OnInitClassMembersComplete();
		}

		/// <summary>Initializes the hashtables for the entity type and entity field custom properties.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			_fieldsCustomProperties.Add("ControlItemId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ElementId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ProductControlItemElementId", new Dictionary<string, string>());
		}

		/// <summary>Removes the sync logic for member _productControlItem</summary>
		private void DesetupSyncProductControlItem(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity(_productControlItem, "ProductControlItem", ProductControlItemElementEntity.Relations.ProductControlItemEntityUsingControlItemId, true, resetFKFields);
			_productControlItem = null;
		}

		/// <summary>Setup the sync logic for member _productControlItem</summary>
		private void SetupSyncProductControlItem(IEntity2 relatedEntity)
		{
			if(!ReferenceEquals(_productControlItem, relatedEntity))
			{
				DesetupSyncProductControlItem(true, false);
				_productControlItem = (ProductControlItemEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity(_productControlItem, "ProductControlItem", ProductControlItemElementEntity.Relations.ProductControlItemEntityUsingControlItemId, true);
			}
		}

		#region Class Property Declarations
		/// <summary>The relations object holding all relations of this entity with other entity classes.</summary>
		public static ProductControlItemElementRelations Relations
		{
			get { return new ProductControlItemElementRelations(); }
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

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'ProductControlItemEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathProductControlItem
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(ProductControlItemEntityFactory))), ProductControlItemElementEntity.Relations.ProductControlItemEntityUsingControlItemId, (int)Zalrivex.Skyline.EntityType.ProductControlItemElementEntity, (int)Zalrivex.Skyline.EntityType.ProductControlItemEntity, 0, null, null, null, null, "ProductControlItem", RelationType.ManyToOne);
			}
		}

		/// <summary>The ControlItemId property of the Entity ProductControlItemElement (mapped on "ProductControlItemElement"."ControlItemId").</summary>
		public virtual System.Guid ControlItemId
		{
			get { return (System.Guid)GetValue((int)ProductControlItemElementFieldIndex.ControlItemId, true); }
			set	{ SetValue((int)ProductControlItemElementFieldIndex.ControlItemId, value, true); }
		}

		/// <summary>The ElementId property of the Entity ProductControlItemElement (mapped on "ProductControlItemElement"."ElementId").</summary>
		public virtual System.Guid ElementId
		{
			get { return (System.Guid)GetValue((int)ProductControlItemElementFieldIndex.ElementId, true); }
			set	{ SetValue((int)ProductControlItemElementFieldIndex.ElementId, value, true); }
		}

		/// <summary>The ProductControlItemElementId property of the Entity ProductControlItemElement (mapped on "ProductControlItemElement"."ProductControlItemElementId").</summary>
		public virtual System.Guid ProductControlItemElementId
		{
			get { return (System.Guid)GetValue((int)ProductControlItemElementFieldIndex.ProductControlItemElementId, true); }
			set	{ SetValue((int)ProductControlItemElementFieldIndex.ProductControlItemElementId, value, true); }
		}

		/// <summary>Gets / sets related entity of type 'ProductControlItemEntity'.</summary>
		[Browsable(false)]
		public virtual ProductControlItemEntity ProductControlItem
		{
			get { return _productControlItem; }
			set
			{
				if(value==null)
				{
					DesetupSyncProductControlItem(true, true);
				}
				else
				{
					SetupSyncProductControlItem(value);
				}
			}
		}

		/// <summary>Returns the EntityType enum value for this entity.</summary>
		[Browsable(false)]
		public virtual int LLBLGenProEntityTypeValue
		{
			get { return (int)Zalrivex.Skyline.EntityType.ProductControlItemElementEntity; }
		}
		#endregion
	}
}

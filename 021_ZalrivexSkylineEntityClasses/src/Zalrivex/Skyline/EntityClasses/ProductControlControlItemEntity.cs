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
	/// <summary>Entity class which represents the entity 'ProductControlControlItem'.</summary>
	[Serializable]
	public partial class ProductControlControlItemEntity : CommonEntityBase, ISerializable
	{
		#region Class Member Declarations
		private ProductControlEntity _productControl;
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;
		#endregion

		/// <summary>Static CTor for setting up custom property hashtables.</summary>
		static ProductControlControlItemEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary>CTor</summary>
		public ProductControlControlItemEntity() : base("ProductControlControlItemEntity")
		{
			InitClassEmpty(null, CreateFields());
		}

		/// <summary>CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public ProductControlControlItemEntity(IEntityFields2 fields) : base("ProductControlControlItemEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary>CTor</summary>
		/// <param name="validator">The custom validator object for this ProductControlControlItemEntity</param>
		public ProductControlControlItemEntity(IValidator validator) : base("ProductControlControlItemEntity")
		{
			InitClassEmpty(validator, CreateFields());
		}

		/// <summary>CTor</summary>
		public ProductControlControlItemEntity(System.Guid controlItemId, System.Guid controlId) : base("ProductControlControlItemEntity")
		{
			InitClassEmpty(null, CreateFields());
			this.ControlItemId = controlItemId;
			this.ControlId = controlId;
		}

		/// <summary>Protected CTor for deserialization</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected ProductControlControlItemEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				_productControl = (ProductControlEntity)info.GetValue("_productControl", typeof(ProductControlEntity));
				if(_productControl!=null)
				{
					_productControl.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
				this.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}

		/// <summary>Performs the desync setup when an FK field has been changed.</summary>
		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			switch((ProductControlControlItemFieldIndex)fieldIndex)
			{
				case ProductControlControlItemFieldIndex.ControlId:
					DesetupSyncProductControl(true, false);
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
				case "ProductControl":
					this.ProductControl = (ProductControlEntity)entity;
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
				case "ProductControl":
					toReturn.Add(ProductControlControlItemEntity.Relations.ProductControlEntityUsingControlId);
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
				case "ProductControl":
					SetupSyncProductControl(relatedEntity);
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
				case "ProductControl":
					DesetupSyncProductControl(false, true);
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
			if(_productControl!=null)
			{
				toReturn.Add(_productControl);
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
			return new ProductControlControlItemRelations().GetAllRelations();
		}

		/// <summary>ISerializable member. Does custom serialization so event handlers do not get serialized.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				info.AddValue("_productControl", (!this.MarkedForDeletion?_productControl:null));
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
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.ProductControlControlItemEntity);
		}

		/// <summary>Creates a new instance of the factory related to this entity.</summary>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(ProductControlControlItemEntityFactory));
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
			_productControl = null;
			OnInitClassMembersComplete();
		}

		/// <summary>Initializes the hashtables for the entity type and entity field custom properties.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			_fieldsCustomProperties.Add("ControlItemId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ControlId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Order", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ProductControlControlItemId", new Dictionary<string, string>());
		}

		/// <summary>Removes the sync logic for member _productControl</summary>
		private void DesetupSyncProductControl(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity(_productControl, "ProductControl", ProductControlControlItemEntity.Relations.ProductControlEntityUsingControlId, true, resetFKFields);
			_productControl = null;
		}

		/// <summary>Setup the sync logic for member _productControl</summary>
		private void SetupSyncProductControl(IEntity2 relatedEntity)
		{
			if(!ReferenceEquals(_productControl, relatedEntity))
			{
				DesetupSyncProductControl(true, false);
				_productControl = (ProductControlEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity(_productControl, "ProductControl", ProductControlControlItemEntity.Relations.ProductControlEntityUsingControlId, true);
			}
		}

		#region Class Property Declarations
		/// <summary>The relations object holding all relations of this entity with other entity classes.</summary>
		public static ProductControlControlItemRelations Relations
		{
			get { return new ProductControlControlItemRelations(); }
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

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'ProductControlEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathProductControl
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(ProductControlEntityFactory))), ProductControlControlItemEntity.Relations.ProductControlEntityUsingControlId, (int)Zalrivex.Skyline.EntityType.ProductControlControlItemEntity, (int)Zalrivex.Skyline.EntityType.ProductControlEntity, 0, null, null, null, null, "ProductControl", RelationType.ManyToOne);
			}
		}

		/// <summary>The ControlItemId property of the Entity ProductControlControlItem (mapped on "ProductControlControlItem"."ControlItemId").</summary>
		public virtual System.Guid ControlItemId
		{
			get { return (System.Guid)GetValue((int)ProductControlControlItemFieldIndex.ControlItemId, true); }
			set	{ SetValue((int)ProductControlControlItemFieldIndex.ControlItemId, value, true); }
		}

		/// <summary>The ControlId property of the Entity ProductControlControlItem (mapped on "ProductControlControlItem"."ControlId").</summary>
		public virtual System.Guid ControlId
		{
			get { return (System.Guid)GetValue((int)ProductControlControlItemFieldIndex.ControlId, true); }
			set	{ SetValue((int)ProductControlControlItemFieldIndex.ControlId, value, true); }
		}

		/// <summary>The Order property of the Entity ProductControlControlItem (mapped on "ProductControlControlItem"."order").</summary>
		public virtual Nullable<System.Int32> Order
		{
			get { return (Nullable<System.Int32>)GetValue((int)ProductControlControlItemFieldIndex.Order, false); }
			set	{ SetValue((int)ProductControlControlItemFieldIndex.Order, value, true); }
		}

		/// <summary>The ProductControlControlItemId property of the Entity ProductControlControlItem (mapped on "ProductControlControlItem"."ProductControlControlItemId").</summary>
		public virtual System.Guid ProductControlControlItemId
		{
			get { return (System.Guid)GetValue((int)ProductControlControlItemFieldIndex.ProductControlControlItemId, true); }
			set	{ SetValue((int)ProductControlControlItemFieldIndex.ProductControlControlItemId, value, true); }
		}

		/// <summary>Gets / sets related entity of type 'ProductControlEntity'.</summary>
		[Browsable(false)]
		public virtual ProductControlEntity ProductControl
		{
			get { return _productControl; }
			set
			{
				if(value==null)
				{
					DesetupSyncProductControl(true, true);
				}
				else
				{
					SetupSyncProductControl(value);
				}
			}
		}

		/// <summary>Returns the EntityType enum value for this entity.</summary>
		[Browsable(false)]
		public virtual int LLBLGenProEntityTypeValue
		{
			get { return (int)Zalrivex.Skyline.EntityType.ProductControlControlItemEntity; }
		}
		#endregion
	}
}

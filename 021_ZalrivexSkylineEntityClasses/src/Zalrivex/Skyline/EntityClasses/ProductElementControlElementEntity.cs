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
	/// <summary>Entity class which represents the entity 'ProductElementControlElement'.</summary>
	[Serializable]
	public partial class ProductElementControlElementEntity : CommonEntityBase, ISerializable
	{
		#region Class Member Declarations
		private ProductElementControlEntity _productElementControl;
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;
		#endregion

		/// <summary>Static CTor for setting up custom property hashtables.</summary>
		static ProductElementControlElementEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary>CTor</summary>
		public ProductElementControlElementEntity() : base("ProductElementControlElementEntity")
		{
			InitClassEmpty(null, CreateFields());
		}

		/// <summary>CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public ProductElementControlElementEntity(IEntityFields2 fields) : base("ProductElementControlElementEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary>CTor</summary>
		/// <param name="validator">The custom validator object for this ProductElementControlElementEntity</param>
		public ProductElementControlElementEntity(IValidator validator) : base("ProductElementControlElementEntity")
		{
			InitClassEmpty(validator, CreateFields());
		}

		/// <summary>CTor</summary>
		public ProductElementControlElementEntity(System.Guid elementControlId, System.Guid elementId) : base("ProductElementControlElementEntity")
		{
			InitClassEmpty(null, CreateFields());
			this.ElementControlId = elementControlId;
			this.ElementId = elementId;
		}

		/// <summary>Protected CTor for deserialization</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected ProductElementControlElementEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				_productElementControl = (ProductElementControlEntity)info.GetValue("_productElementControl", typeof(ProductElementControlEntity));
				if(_productElementControl!=null)
				{
					_productElementControl.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
				this.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}

		/// <summary>Performs the desync setup when an FK field has been changed.</summary>
		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			switch((ProductElementControlElementFieldIndex)fieldIndex)
			{
				case ProductElementControlElementFieldIndex.ElementControlId:
					DesetupSyncProductElementControl(true, false);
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
				case "ProductElementControl":
					this.ProductElementControl = (ProductElementControlEntity)entity;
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
				case "ProductElementControl":
					toReturn.Add(ProductElementControlElementEntity.Relations.ProductElementControlEntityUsingElementControlId);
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
				case "ProductElementControl":
					SetupSyncProductElementControl(relatedEntity);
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
				case "ProductElementControl":
					DesetupSyncProductElementControl(false, true);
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
			if(_productElementControl!=null)
			{
				toReturn.Add(_productElementControl);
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
			return new ProductElementControlElementRelations().GetAllRelations();
		}

		/// <summary>ISerializable member. Does custom serialization so event handlers do not get serialized.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				info.AddValue("_productElementControl", (!this.MarkedForDeletion?_productElementControl:null));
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
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.ProductElementControlElementEntity);
		}

		/// <summary>Creates a new instance of the factory related to this entity.</summary>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(ProductElementControlElementEntityFactory));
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
			_productElementControl = null;
			OnInitClassMembersComplete();
		}

		/// <summary>Initializes the hashtables for the entity type and entity field custom properties.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			_fieldsCustomProperties.Add("ElementControlId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ElementId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Order", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ProductElementControlElementId", new Dictionary<string, string>());
		}

		/// <summary>Removes the sync logic for member _productElementControl</summary>
		private void DesetupSyncProductElementControl(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity(_productElementControl, "ProductElementControl", ProductElementControlElementEntity.Relations.ProductElementControlEntityUsingElementControlId, true, resetFKFields);
			_productElementControl = null;
		}

		/// <summary>Setup the sync logic for member _productElementControl</summary>
		private void SetupSyncProductElementControl(IEntity2 relatedEntity)
		{
			if(!ReferenceEquals(_productElementControl, relatedEntity))
			{
				DesetupSyncProductElementControl(true, false);
				_productElementControl = (ProductElementControlEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity(_productElementControl, "ProductElementControl", ProductElementControlElementEntity.Relations.ProductElementControlEntityUsingElementControlId, true);
			}
		}

		#region Class Property Declarations
		/// <summary>The relations object holding all relations of this entity with other entity classes.</summary>
		public static ProductElementControlElementRelations Relations
		{
			get { return new ProductElementControlElementRelations(); }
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

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'ProductElementControlEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathProductElementControl
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(ProductElementControlEntityFactory))), ProductElementControlElementEntity.Relations.ProductElementControlEntityUsingElementControlId, (int)Zalrivex.Skyline.EntityType.ProductElementControlElementEntity, (int)Zalrivex.Skyline.EntityType.ProductElementControlEntity, 0, null, null, null, null, "ProductElementControl", RelationType.ManyToOne);
			}
		}

		/// <summary>The ElementControlId property of the Entity ProductElementControlElement (mapped on "ProductElementControlElement"."ElementControlId").</summary>
		public virtual System.Guid ElementControlId
		{
			get { return (System.Guid)GetValue((int)ProductElementControlElementFieldIndex.ElementControlId, true); }
			set	{ SetValue((int)ProductElementControlElementFieldIndex.ElementControlId, value, true); }
		}

		/// <summary>The ElementId property of the Entity ProductElementControlElement (mapped on "ProductElementControlElement"."ElementId").</summary>
		public virtual System.Guid ElementId
		{
			get { return (System.Guid)GetValue((int)ProductElementControlElementFieldIndex.ElementId, true); }
			set	{ SetValue((int)ProductElementControlElementFieldIndex.ElementId, value, true); }
		}

		/// <summary>The Order property of the Entity ProductElementControlElement (mapped on "ProductElementControlElement"."order").</summary>
		public virtual Nullable<System.Int32> Order
		{
			get { return (Nullable<System.Int32>)GetValue((int)ProductElementControlElementFieldIndex.Order, false); }
			set	{ SetValue((int)ProductElementControlElementFieldIndex.Order, value, true); }
		}

		/// <summary>The ProductElementControlElementId property of the Entity ProductElementControlElement (mapped on "ProductElementControlElement"."ProductElementControlElementId").</summary>
		public virtual System.Guid ProductElementControlElementId
		{
			get { return (System.Guid)GetValue((int)ProductElementControlElementFieldIndex.ProductElementControlElementId, true); }
			set	{ SetValue((int)ProductElementControlElementFieldIndex.ProductElementControlElementId, value, true); }
		}

		/// <summary>Gets / sets related entity of type 'ProductElementControlEntity'.</summary>
		[Browsable(false)]
		public virtual ProductElementControlEntity ProductElementControl
		{
			get { return _productElementControl; }
			set
			{
				if(value==null)
				{
					DesetupSyncProductElementControl(true, true);
				}
				else
				{
					SetupSyncProductElementControl(value);
				}
			}
		}

		/// <summary>Returns the EntityType enum value for this entity.</summary>
		[Browsable(false)]
		public virtual int LLBLGenProEntityTypeValue
		{
			get { return (int)Zalrivex.Skyline.EntityType.ProductElementControlElementEntity; }
		}
		#endregion
	}
}

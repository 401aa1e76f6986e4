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
	/// <summary>Entity class which represents the entity 'PortalPricePart'.</summary>
	[Serializable]
	public partial class PortalPricePartEntity : CommonEntityBase, ISerializable
	{
		#region Class Member Declarations
		private PortalEntity _portal;
		private PricePartEntity _pricePart;
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;
		#endregion

		/// <summary>Static CTor for setting up custom property hashtables.</summary>
		static PortalPricePartEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary>CTor</summary>
		public PortalPricePartEntity() : base("PortalPricePartEntity")
		{
			InitClassEmpty(null, CreateFields());
		}

		/// <summary>CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public PortalPricePartEntity(IEntityFields2 fields) : base("PortalPricePartEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary>CTor</summary>
		/// <param name="validator">The custom validator object for this PortalPricePartEntity</param>
		public PortalPricePartEntity(IValidator validator) : base("PortalPricePartEntity")
		{
			InitClassEmpty(validator, CreateFields());
		}

		/// <summary>CTor</summary>
		public PortalPricePartEntity(System.Guid portalId, System.Guid pricePartId) : base("PortalPricePartEntity")
		{
			InitClassEmpty(null, CreateFields());
			this.PortalId = portalId;
			this.PricePartId = pricePartId;
		}

		/// <summary>Protected CTor for deserialization</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected PortalPricePartEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				_portal = (PortalEntity)info.GetValue("_portal", typeof(PortalEntity));
				if(_portal!=null)
				{
					_portal.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
				_pricePart = (PricePartEntity)info.GetValue("_pricePart", typeof(PricePartEntity));
				if(_pricePart!=null)
				{
					_pricePart.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
				this.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}

		/// <summary>Performs the desync setup when an FK field has been changed.</summary>
		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			switch((PortalPricePartFieldIndex)fieldIndex)
			{
				case PortalPricePartFieldIndex.PortalId:
					DesetupSyncPortal(true, false);
					break;
				case PortalPricePartFieldIndex.PricePartId:
					DesetupSyncPricePart(true, false);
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
				case "Portal":
					this.Portal = (PortalEntity)entity;
					break;
				case "PricePart":
					this.PricePart = (PricePartEntity)entity;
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
				case "Portal":
					toReturn.Add(PortalPricePartEntity.Relations.PortalEntityUsingPortalId);
					break;
				case "PricePart":
					toReturn.Add(PortalPricePartEntity.Relations.PricePartEntityUsingPricePartId);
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
				case "Portal":
					SetupSyncPortal(relatedEntity);
					break;
				case "PricePart":
					SetupSyncPricePart(relatedEntity);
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
				case "Portal":
					DesetupSyncPortal(false, true);
					break;
				case "PricePart":
					DesetupSyncPricePart(false, true);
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
			if(_portal!=null)
			{
				toReturn.Add(_portal);
			}
			if(_pricePart!=null)
			{
				toReturn.Add(_pricePart);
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
			return new PortalPricePartRelations().GetAllRelations();
		}

		/// <summary>ISerializable member. Does custom serialization so event handlers do not get serialized.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				info.AddValue("_portal", (!this.MarkedForDeletion?_portal:null));
				info.AddValue("_pricePart", (!this.MarkedForDeletion?_pricePart:null));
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
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.PortalPricePartEntity);
		}

		/// <summary>Creates a new instance of the factory related to this entity.</summary>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(PortalPricePartEntityFactory));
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
			_portal = null;
			_pricePart = null;
			OnInitClassMembersComplete();
		}

		/// <summary>Initializes the hashtables for the entity type and entity field custom properties.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			_fieldsCustomProperties.Add("PortalId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("PricePartId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Order", new Dictionary<string, string>());
		}

		/// <summary>Removes the sync logic for member _portal</summary>
		private void DesetupSyncPortal(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity(_portal, "Portal", PortalPricePartEntity.Relations.PortalEntityUsingPortalId, true, resetFKFields);
			_portal = null;
		}

		/// <summary>Setup the sync logic for member _portal</summary>
		private void SetupSyncPortal(IEntity2 relatedEntity)
		{
			if(!ReferenceEquals(_portal, relatedEntity))
			{
				DesetupSyncPortal(true, false);
				_portal = (PortalEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity(_portal, "Portal", PortalPricePartEntity.Relations.PortalEntityUsingPortalId, true);
			}
		}

		/// <summary>Removes the sync logic for member _pricePart</summary>
		private void DesetupSyncPricePart(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity(_pricePart, "PricePart", PortalPricePartEntity.Relations.PricePartEntityUsingPricePartId, true, resetFKFields);
			_pricePart = null;
		}

		/// <summary>Setup the sync logic for member _pricePart</summary>
		private void SetupSyncPricePart(IEntity2 relatedEntity)
		{
			if(!ReferenceEquals(_pricePart, relatedEntity))
			{
				DesetupSyncPricePart(true, false);
				_pricePart = (PricePartEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity(_pricePart, "PricePart", PortalPricePartEntity.Relations.PricePartEntityUsingPricePartId, true);
			}
		}

		#region Class Property Declarations
		/// <summary>The relations object holding all relations of this entity with other entity classes.</summary>
		public static PortalPricePartRelations Relations
		{
			get { return new PortalPricePartRelations(); }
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

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'PortalEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathPortal
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(PortalEntityFactory))), PortalPricePartEntity.Relations.PortalEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.PortalPricePartEntity, (int)Zalrivex.Skyline.EntityType.PortalEntity, 0, null, null, null, null, "Portal", RelationType.ManyToOne);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'PricePartEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathPricePart
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(PricePartEntityFactory))), PortalPricePartEntity.Relations.PricePartEntityUsingPricePartId, (int)Zalrivex.Skyline.EntityType.PortalPricePartEntity, (int)Zalrivex.Skyline.EntityType.PricePartEntity, 0, null, null, null, null, "PricePart", RelationType.ManyToOne);
			}
		}

		/// <summary>The PortalId property of the Entity PortalPricePart (mapped on "PortalPricePart"."PortalId").</summary>
		public virtual System.Guid PortalId
		{
			get { return (System.Guid)GetValue((int)PortalPricePartFieldIndex.PortalId, true); }
			set	{ SetValue((int)PortalPricePartFieldIndex.PortalId, value, true); }
		}

		/// <summary>The PricePartId property of the Entity PortalPricePart (mapped on "PortalPricePart"."PricePartId").</summary>
		public virtual System.Guid PricePartId
		{
			get { return (System.Guid)GetValue((int)PortalPricePartFieldIndex.PricePartId, true); }
			set	{ SetValue((int)PortalPricePartFieldIndex.PricePartId, value, true); }
		}

		/// <summary>The Order property of the Entity PortalPricePart (mapped on "PortalPricePart"."Order").</summary>
		public virtual Nullable<System.Int32> Order
		{
			get { return (Nullable<System.Int32>)GetValue((int)PortalPricePartFieldIndex.Order, false); }
			set	{ SetValue((int)PortalPricePartFieldIndex.Order, value, true); }
		}

		/// <summary>Gets / sets related entity of type 'PortalEntity'.</summary>
		[Browsable(false)]
		public virtual PortalEntity Portal
		{
			get { return _portal; }
			set
			{
				if(value==null)
				{
					DesetupSyncPortal(true, true);
				}
				else
				{
					SetupSyncPortal(value);
				}
			}
		}

		/// <summary>Gets / sets related entity of type 'PricePartEntity'.</summary>
		[Browsable(false)]
		public virtual PricePartEntity PricePart
		{
			get { return _pricePart; }
			set
			{
				if(value==null)
				{
					DesetupSyncPricePart(true, true);
				}
				else
				{
					SetupSyncPricePart(value);
				}
			}
		}

		/// <summary>Returns the EntityType enum value for this entity.</summary>
		[Browsable(false)]
		public virtual int LLBLGenProEntityTypeValue
		{
			get { return (int)Zalrivex.Skyline.EntityType.PortalPricePartEntity; }
		}
		#endregion
	}
}

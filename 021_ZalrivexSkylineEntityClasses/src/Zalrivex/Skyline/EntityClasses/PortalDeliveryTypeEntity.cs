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
	/// <summary>Entity class which represents the entity 'PortalDeliveryType'.</summary>
	[Serializable]
	public partial class PortalDeliveryTypeEntity : CommonEntityBase, ISerializable
	{
		#region Class Member Declarations
		private DeliveryTypeEntity _deliveryType;
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;
		#endregion

		/// <summary>Static CTor for setting up custom property hashtables.</summary>
		static PortalDeliveryTypeEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary>CTor</summary>
		public PortalDeliveryTypeEntity() : base("PortalDeliveryTypeEntity")
		{
			InitClassEmpty(null, CreateFields());
		}

		/// <summary>CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public PortalDeliveryTypeEntity(IEntityFields2 fields) : base("PortalDeliveryTypeEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary>CTor</summary>
		/// <param name="validator">The custom validator object for this PortalDeliveryTypeEntity</param>
		public PortalDeliveryTypeEntity(IValidator validator) : base("PortalDeliveryTypeEntity")
		{
			InitClassEmpty(validator, CreateFields());
		}

		/// <summary>CTor</summary>
		public PortalDeliveryTypeEntity(System.Guid portalId, System.Guid deliveryTypeId) : base("PortalDeliveryTypeEntity")
		{
			InitClassEmpty(null, CreateFields());
			this.PortalId = portalId;
			this.DeliveryTypeId = deliveryTypeId;
		}

		/// <summary>Protected CTor for deserialization</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected PortalDeliveryTypeEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				_deliveryType = (DeliveryTypeEntity)info.GetValue("_deliveryType", typeof(DeliveryTypeEntity));
				if(_deliveryType!=null)
				{
					_deliveryType.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
				this.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}

		/// <summary>Performs the desync setup when an FK field has been changed.</summary>
		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			switch((PortalDeliveryTypeFieldIndex)fieldIndex)
			{
				case PortalDeliveryTypeFieldIndex.DeliveryTypeId:
					DesetupSyncDeliveryType(true, false);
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
				case "DeliveryType":
					this.DeliveryType = (DeliveryTypeEntity)entity;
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
				case "DeliveryType":
					toReturn.Add(PortalDeliveryTypeEntity.Relations.DeliveryTypeEntityUsingDeliveryTypeId);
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
				case "DeliveryType":
					SetupSyncDeliveryType(relatedEntity);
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
				case "DeliveryType":
					DesetupSyncDeliveryType(false, true);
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
			if(_deliveryType!=null)
			{
				toReturn.Add(_deliveryType);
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
			return new PortalDeliveryTypeRelations().GetAllRelations();
		}

		/// <summary>ISerializable member. Does custom serialization so event handlers do not get serialized.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				info.AddValue("_deliveryType", (!this.MarkedForDeletion?_deliveryType:null));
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
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.PortalDeliveryTypeEntity);
		}

		/// <summary>Creates a new instance of the factory related to this entity.</summary>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(PortalDeliveryTypeEntityFactory));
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
			_deliveryType = null;
			OnInitClassMembersComplete();
		}

		/// <summary>Initializes the hashtables for the entity type and entity field custom properties.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			_fieldsCustomProperties.Add("PortalId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("DeliveryTypeId", new Dictionary<string, string>());
		}

		/// <summary>Removes the sync logic for member _deliveryType</summary>
		private void DesetupSyncDeliveryType(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity(_deliveryType, "DeliveryType", PortalDeliveryTypeEntity.Relations.DeliveryTypeEntityUsingDeliveryTypeId, true, resetFKFields);
			_deliveryType = null;
		}

		/// <summary>Setup the sync logic for member _deliveryType</summary>
		private void SetupSyncDeliveryType(IEntity2 relatedEntity)
		{
			if(!ReferenceEquals(_deliveryType, relatedEntity))
			{
				DesetupSyncDeliveryType(true, false);
				_deliveryType = (DeliveryTypeEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity(_deliveryType, "DeliveryType", PortalDeliveryTypeEntity.Relations.DeliveryTypeEntityUsingDeliveryTypeId, true);
			}
		}

		#region Class Property Declarations
		/// <summary>The relations object holding all relations of this entity with other entity classes.</summary>
		public static PortalDeliveryTypeRelations Relations
		{
			get { return new PortalDeliveryTypeRelations(); }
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

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'DeliveryTypeEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathDeliveryType
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(DeliveryTypeEntityFactory))), PortalDeliveryTypeEntity.Relations.DeliveryTypeEntityUsingDeliveryTypeId, (int)Zalrivex.Skyline.EntityType.PortalDeliveryTypeEntity, (int)Zalrivex.Skyline.EntityType.DeliveryTypeEntity, 0, null, null, null, null, "DeliveryType", RelationType.ManyToOne);
			}
		}

		/// <summary>The PortalId property of the Entity PortalDeliveryType (mapped on "PortalDeliveryType"."PortalId").</summary>
		public virtual System.Guid PortalId
		{
			get { return (System.Guid)GetValue((int)PortalDeliveryTypeFieldIndex.PortalId, true); }
			set	{ SetValue((int)PortalDeliveryTypeFieldIndex.PortalId, value, true); }
		}

		/// <summary>The DeliveryTypeId property of the Entity PortalDeliveryType (mapped on "PortalDeliveryType"."DeliveryTypeId").</summary>
		public virtual System.Guid DeliveryTypeId
		{
			get { return (System.Guid)GetValue((int)PortalDeliveryTypeFieldIndex.DeliveryTypeId, true); }
			set	{ SetValue((int)PortalDeliveryTypeFieldIndex.DeliveryTypeId, value, true); }
		}

		/// <summary>Gets / sets related entity of type 'DeliveryTypeEntity'.</summary>
		[Browsable(false)]
		public virtual DeliveryTypeEntity DeliveryType
		{
			get { return _deliveryType; }
			set
			{
				if(value==null)
				{
					DesetupSyncDeliveryType(true, true);
				}
				else
				{
					SetupSyncDeliveryType(value);
				}
			}
		}

		/// <summary>Returns the EntityType enum value for this entity.</summary>
		[Browsable(false)]
		public virtual int LLBLGenProEntityTypeValue
		{
			get { return (int)Zalrivex.Skyline.EntityType.PortalDeliveryTypeEntity; }
		}
		#endregion
	}
}

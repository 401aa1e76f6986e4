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
	/// <summary>Entity class which represents the entity 'JobTicketTracking'.</summary>
	[Serializable]
	public partial class JobTicketTrackingEntity : CommonEntityBase, ISerializable
	{
		#region Class Member Declarations
		private PortalEntity _portal;
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;
		#endregion

		/// <summary>Static CTor for setting up custom property hashtables.</summary>
		static JobTicketTrackingEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary>CTor</summary>
		public JobTicketTrackingEntity() : base("JobTicketTrackingEntity")
		{
			InitClassEmpty(null, CreateFields());
		}

		/// <summary>CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public JobTicketTrackingEntity(IEntityFields2 fields) : base("JobTicketTrackingEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary>CTor</summary>
		/// <param name="validator">The custom validator object for this JobTicketTrackingEntity</param>
		public JobTicketTrackingEntity(IValidator validator) : base("JobTicketTrackingEntity")
		{
			InitClassEmpty(validator, CreateFields());
		}

		/// <summary>CTor</summary>
		public JobTicketTrackingEntity(System.Guid trackingId) : base("JobTicketTrackingEntity")
		{
			InitClassEmpty(null, CreateFields());
			this.TrackingId = trackingId;
		}

		/// <summary>Protected CTor for deserialization</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected JobTicketTrackingEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				_portal = (PortalEntity)info.GetValue("_portal", typeof(PortalEntity));
				if(_portal!=null)
				{
					_portal.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
				this.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}

		/// <summary>Performs the desync setup when an FK field has been changed.</summary>
		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			switch((JobTicketTrackingFieldIndex)fieldIndex)
			{
				case JobTicketTrackingFieldIndex.PortalId:
					DesetupSyncPortal(true, false);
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
					toReturn.Add(JobTicketTrackingEntity.Relations.PortalEntityUsingPortalId);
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
			return new JobTicketTrackingRelations().GetAllRelations();
		}

		/// <summary>ISerializable member. Does custom serialization so event handlers do not get serialized.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				info.AddValue("_portal", (!this.MarkedForDeletion?_portal:null));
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
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.JobTicketTrackingEntity);
		}

		/// <summary>Creates a new instance of the factory related to this entity.</summary>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(JobTicketTrackingEntityFactory));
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
			OnInitClassMembersComplete();
		}

		/// <summary>Initializes the hashtables for the entity type and entity field custom properties.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			_fieldsCustomProperties.Add("TrackingId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("PortalId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("OrderId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("OrderDetailId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("OrderDetailStatusId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("UserId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("DateChanged", new Dictionary<string, string>());
		}

		/// <summary>Removes the sync logic for member _portal</summary>
		private void DesetupSyncPortal(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity(_portal, "Portal", JobTicketTrackingEntity.Relations.PortalEntityUsingPortalId, true, resetFKFields);
			_portal = null;
		}

		/// <summary>Setup the sync logic for member _portal</summary>
		private void SetupSyncPortal(IEntity2 relatedEntity)
		{
			if(!ReferenceEquals(_portal, relatedEntity))
			{
				DesetupSyncPortal(true, false);
				_portal = (PortalEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity(_portal, "Portal", JobTicketTrackingEntity.Relations.PortalEntityUsingPortalId, true);
			}
		}

		#region Class Property Declarations
		/// <summary>The relations object holding all relations of this entity with other entity classes.</summary>
		public static JobTicketTrackingRelations Relations
		{
			get { return new JobTicketTrackingRelations(); }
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
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(PortalEntityFactory))), JobTicketTrackingEntity.Relations.PortalEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.JobTicketTrackingEntity, (int)Zalrivex.Skyline.EntityType.PortalEntity, 0, null, null, null, null, "Portal", RelationType.ManyToOne);
			}
		}

		/// <summary>The TrackingId property of the Entity JobTicketTracking (mapped on "JobTicketTracking"."TrackingId").</summary>
		public virtual System.Guid TrackingId
		{
			get { return (System.Guid)GetValue((int)JobTicketTrackingFieldIndex.TrackingId, true); }
			set	{ SetValue((int)JobTicketTrackingFieldIndex.TrackingId, value, true); }
		}

		/// <summary>The PortalId property of the Entity JobTicketTracking (mapped on "JobTicketTracking"."PortalId").</summary>
		public virtual Nullable<System.Guid> PortalId
		{
			get { return (Nullable<System.Guid>)GetValue((int)JobTicketTrackingFieldIndex.PortalId, false); }
			set	{ SetValue((int)JobTicketTrackingFieldIndex.PortalId, value, true); }
		}

		/// <summary>The OrderId property of the Entity JobTicketTracking (mapped on "JobTicketTracking"."OrderId").</summary>
		public virtual Nullable<System.Guid> OrderId
		{
			get { return (Nullable<System.Guid>)GetValue((int)JobTicketTrackingFieldIndex.OrderId, false); }
			set	{ SetValue((int)JobTicketTrackingFieldIndex.OrderId, value, true); }
		}

		/// <summary>The OrderDetailId property of the Entity JobTicketTracking (mapped on "JobTicketTracking"."OrderDetailId").</summary>
		public virtual Nullable<System.Guid> OrderDetailId
		{
			get { return (Nullable<System.Guid>)GetValue((int)JobTicketTrackingFieldIndex.OrderDetailId, false); }
			set	{ SetValue((int)JobTicketTrackingFieldIndex.OrderDetailId, value, true); }
		}

		/// <summary>The OrderDetailStatusId property of the Entity JobTicketTracking (mapped on "JobTicketTracking"."OrderDetailStatusId").</summary>
		public virtual Nullable<System.Guid> OrderDetailStatusId
		{
			get { return (Nullable<System.Guid>)GetValue((int)JobTicketTrackingFieldIndex.OrderDetailStatusId, false); }
			set	{ SetValue((int)JobTicketTrackingFieldIndex.OrderDetailStatusId, value, true); }
		}

		/// <summary>The UserId property of the Entity JobTicketTracking (mapped on "JobTicketTracking"."UserId").</summary>
		public virtual Nullable<System.Guid> UserId
		{
			get { return (Nullable<System.Guid>)GetValue((int)JobTicketTrackingFieldIndex.UserId, false); }
			set	{ SetValue((int)JobTicketTrackingFieldIndex.UserId, value, true); }
		}

		/// <summary>The DateChanged property of the Entity JobTicketTracking (mapped on "JobTicketTracking"."DateChanged").</summary>
		public virtual System.DateTime DateChanged
		{
			get { return (System.DateTime)GetValue((int)JobTicketTrackingFieldIndex.DateChanged, true); }
			set	{ SetValue((int)JobTicketTrackingFieldIndex.DateChanged, value, true); }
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

		/// <summary>Returns the EntityType enum value for this entity.</summary>
		[Browsable(false)]
		public virtual int LLBLGenProEntityTypeValue
		{
			get { return (int)Zalrivex.Skyline.EntityType.JobTicketTrackingEntity; }
		}
		#endregion
	}
}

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
	/// <summary>Entity class which represents the entity 'PrintStationStaffPortal'.</summary>
	[Serializable]
	public partial class PrintStationStaffPortalEntity : CommonEntityBase, ISerializable
	{
		#region Class Member Declarations
		private PortalEntity _portal;
		private UserEntity _user;
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;
		#endregion

		/// <summary>Static CTor for setting up custom property hashtables.</summary>
		static PrintStationStaffPortalEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary>CTor</summary>
		public PrintStationStaffPortalEntity() : base("PrintStationStaffPortalEntity")
		{
			InitClassEmpty(null, CreateFields());
		}

		/// <summary>CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public PrintStationStaffPortalEntity(IEntityFields2 fields) : base("PrintStationStaffPortalEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary>CTor</summary>
		/// <param name="validator">The custom validator object for this PrintStationStaffPortalEntity</param>
		public PrintStationStaffPortalEntity(IValidator validator) : base("PrintStationStaffPortalEntity")
		{
			InitClassEmpty(validator, CreateFields());
		}

		/// <summary>CTor</summary>
		public PrintStationStaffPortalEntity(System.Guid printStationStaffPortalId) : base("PrintStationStaffPortalEntity")
		{
			InitClassEmpty(null, CreateFields());
			this.PrintStationStaffPortalId = printStationStaffPortalId;
		}

		/// <summary>Protected CTor for deserialization</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected PrintStationStaffPortalEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				_portal = (PortalEntity)info.GetValue("_portal", typeof(PortalEntity));
				if(_portal!=null)
				{
					_portal.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
				_user = (UserEntity)info.GetValue("_user", typeof(UserEntity));
				if(_user!=null)
				{
					_user.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
				this.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}

		/// <summary>Performs the desync setup when an FK field has been changed.</summary>
		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			switch((PrintStationStaffPortalFieldIndex)fieldIndex)
			{
				case PrintStationStaffPortalFieldIndex.PortalId:
					DesetupSyncPortal(true, false);
					break;
				case PrintStationStaffPortalFieldIndex.UserId:
					DesetupSyncUser(true, false);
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
				case "User":
					this.User = (UserEntity)entity;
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
					toReturn.Add(PrintStationStaffPortalEntity.Relations.PortalEntityUsingPortalId);
					break;
				case "User":
					toReturn.Add(PrintStationStaffPortalEntity.Relations.UserEntityUsingUserId);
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
				case "User":
					SetupSyncUser(relatedEntity);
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
				case "User":
					DesetupSyncUser(false, true);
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
			if(_user!=null)
			{
				toReturn.Add(_user);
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
			return new PrintStationStaffPortalRelations().GetAllRelations();
		}

		/// <summary>ISerializable member. Does custom serialization so event handlers do not get serialized.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				info.AddValue("_portal", (!this.MarkedForDeletion?_portal:null));
				info.AddValue("_user", (!this.MarkedForDeletion?_user:null));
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
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.PrintStationStaffPortalEntity);
		}

		/// <summary>Creates a new instance of the factory related to this entity.</summary>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(PrintStationStaffPortalEntityFactory));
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
			_user = null;
			OnInitClassMembersComplete();
		}

		/// <summary>Initializes the hashtables for the entity type and entity field custom properties.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			_fieldsCustomProperties.Add("PrintStationStaffPortalId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("PortalId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("UserId", new Dictionary<string, string>());
		}

		/// <summary>Removes the sync logic for member _portal</summary>
		private void DesetupSyncPortal(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity(_portal, "Portal", PrintStationStaffPortalEntity.Relations.PortalEntityUsingPortalId, true, resetFKFields);
			_portal = null;
		}

		/// <summary>Setup the sync logic for member _portal</summary>
		private void SetupSyncPortal(IEntity2 relatedEntity)
		{
			if(!ReferenceEquals(_portal, relatedEntity))
			{
				DesetupSyncPortal(true, false);
				_portal = (PortalEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity(_portal, "Portal", PrintStationStaffPortalEntity.Relations.PortalEntityUsingPortalId, true);
			}
		}

		/// <summary>Removes the sync logic for member _user</summary>
		private void DesetupSyncUser(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity(_user, "User", PrintStationStaffPortalEntity.Relations.UserEntityUsingUserId, true, resetFKFields);
			_user = null;
		}

		/// <summary>Setup the sync logic for member _user</summary>
		private void SetupSyncUser(IEntity2 relatedEntity)
		{
			if(!ReferenceEquals(_user, relatedEntity))
			{
				DesetupSyncUser(true, false);
				_user = (UserEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity(_user, "User", PrintStationStaffPortalEntity.Relations.UserEntityUsingUserId, true);
			}
		}

		#region Class Property Declarations
		/// <summary>The relations object holding all relations of this entity with other entity classes.</summary>
		public static PrintStationStaffPortalRelations Relations
		{
			get { return new PrintStationStaffPortalRelations(); }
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
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(PortalEntityFactory))), PrintStationStaffPortalEntity.Relations.PortalEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.PrintStationStaffPortalEntity, (int)Zalrivex.Skyline.EntityType.PortalEntity, 0, null, null, null, null, "Portal", RelationType.ManyToOne);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'UserEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathUser
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(UserEntityFactory))), PrintStationStaffPortalEntity.Relations.UserEntityUsingUserId, (int)Zalrivex.Skyline.EntityType.PrintStationStaffPortalEntity, (int)Zalrivex.Skyline.EntityType.UserEntity, 0, null, null, null, null, "User", RelationType.ManyToOne);
			}
		}

		/// <summary>The PrintStationStaffPortalId property of the Entity PrintStationStaffPortal (mapped on "PrintStationStaffPortal"."PrintStationStaffPortalId").</summary>
		public virtual System.Guid PrintStationStaffPortalId
		{
			get { return (System.Guid)GetValue((int)PrintStationStaffPortalFieldIndex.PrintStationStaffPortalId, true); }
			set	{ SetValue((int)PrintStationStaffPortalFieldIndex.PrintStationStaffPortalId, value, true); }
		}

		/// <summary>The PortalId property of the Entity PrintStationStaffPortal (mapped on "PrintStationStaffPortal"."PortalId").</summary>
		public virtual System.Guid PortalId
		{
			get { return (System.Guid)GetValue((int)PrintStationStaffPortalFieldIndex.PortalId, true); }
			set	{ SetValue((int)PrintStationStaffPortalFieldIndex.PortalId, value, true); }
		}

		/// <summary>The UserId property of the Entity PrintStationStaffPortal (mapped on "PrintStationStaffPortal"."UserId").</summary>
		public virtual System.Guid UserId
		{
			get { return (System.Guid)GetValue((int)PrintStationStaffPortalFieldIndex.UserId, true); }
			set	{ SetValue((int)PrintStationStaffPortalFieldIndex.UserId, value, true); }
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

		/// <summary>Gets / sets related entity of type 'UserEntity'.</summary>
		[Browsable(false)]
		public virtual UserEntity User
		{
			get { return _user; }
			set
			{
				if(value==null)
				{
					DesetupSyncUser(true, true);
				}
				else
				{
					SetupSyncUser(value);
				}
			}
		}

		/// <summary>Returns the EntityType enum value for this entity.</summary>
		[Browsable(false)]
		public virtual int LLBLGenProEntityTypeValue
		{
			get { return (int)Zalrivex.Skyline.EntityType.PrintStationStaffPortalEntity; }
		}
		#endregion
	}
}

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
	/// <summary>Entity class which represents the entity 'UserLibrary'.</summary>
	[Serializable]
	public partial class UserLibraryEntity : CommonEntityBase, ISerializable
	{
		#region Class Member Declarations
		private UserEntity _user;
		private LibraryEntity _library;
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;
		#endregion

		/// <summary>Static CTor for setting up custom property hashtables.</summary>
		static UserLibraryEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary>CTor</summary>
		public UserLibraryEntity() : base("UserLibraryEntity")
		{
			InitClassEmpty(null, CreateFields());
		}

		/// <summary>CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public UserLibraryEntity(IEntityFields2 fields) : base("UserLibraryEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary>CTor</summary>
		/// <param name="validator">The custom validator object for this UserLibraryEntity</param>
		public UserLibraryEntity(IValidator validator) : base("UserLibraryEntity")
		{
			InitClassEmpty(validator, CreateFields());
		}

		/// <summary>CTor</summary>
		public UserLibraryEntity(System.Guid userId, System.Guid libraryId) : base("UserLibraryEntity")
		{
			InitClassEmpty(null, CreateFields());
			this.UserId = userId;
			this.LibraryId = libraryId;
		}

		/// <summary>Protected CTor for deserialization</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected UserLibraryEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				_user = (UserEntity)info.GetValue("_user", typeof(UserEntity));
				if(_user!=null)
				{
					_user.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
				_library = (LibraryEntity)info.GetValue("_library", typeof(LibraryEntity));
				if(_library!=null)
				{
					_library.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
				this.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}

		/// <summary>Performs the desync setup when an FK field has been changed.</summary>
		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			switch((UserLibraryFieldIndex)fieldIndex)
			{
				case UserLibraryFieldIndex.UserId:
					DesetupSyncUser(true, false);
					break;
				case UserLibraryFieldIndex.LibraryId:
					DesetupSyncLibrary(true, false);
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
				case "User":
					this.User = (UserEntity)entity;
					break;
				case "Library":
					this.Library = (LibraryEntity)entity;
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
				case "User":
					toReturn.Add(UserLibraryEntity.Relations.UserEntityUsingUserId);
					break;
				case "Library":
					toReturn.Add(UserLibraryEntity.Relations.LibraryEntityUsingLibraryId);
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
				case "User":
					SetupSyncUser(relatedEntity);
					break;
				case "Library":
					SetupSyncLibrary(relatedEntity);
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
				case "User":
					DesetupSyncUser(false, true);
					break;
				case "Library":
					DesetupSyncLibrary(false, true);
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
			if(_user!=null)
			{
				toReturn.Add(_user);
			}
			if(_library!=null)
			{
				toReturn.Add(_library);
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
			return new UserLibraryRelations().GetAllRelations();
		}

		/// <summary>ISerializable member. Does custom serialization so event handlers do not get serialized.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				info.AddValue("_user", (!this.MarkedForDeletion?_user:null));
				info.AddValue("_library", (!this.MarkedForDeletion?_library:null));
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
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.UserLibraryEntity);
		}

		/// <summary>Creates a new instance of the factory related to this entity.</summary>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(UserLibraryEntityFactory));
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
			_user = null;
			_library = null;
			OnInitClassMembersComplete();
		}

		/// <summary>Initializes the hashtables for the entity type and entity field custom properties.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			_fieldsCustomProperties.Add("UserId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("LibraryId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("UserLibraryId", new Dictionary<string, string>());
		}

		/// <summary>Removes the sync logic for member _user</summary>
		private void DesetupSyncUser(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity(_user, "User", UserLibraryEntity.Relations.UserEntityUsingUserId, true, resetFKFields);
			_user = null;
		}

		/// <summary>Setup the sync logic for member _user</summary>
		private void SetupSyncUser(IEntity2 relatedEntity)
		{
			if(!ReferenceEquals(_user, relatedEntity))
			{
				DesetupSyncUser(true, false);
				_user = (UserEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity(_user, "User", UserLibraryEntity.Relations.UserEntityUsingUserId, true);
			}
		}

		/// <summary>Removes the sync logic for member _library</summary>
		private void DesetupSyncLibrary(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity(_library, "Library", UserLibraryEntity.Relations.LibraryEntityUsingLibraryId, true, resetFKFields);
			_library = null;
		}

		/// <summary>Setup the sync logic for member _library</summary>
		private void SetupSyncLibrary(IEntity2 relatedEntity)
		{
			if(!ReferenceEquals(_library, relatedEntity))
			{
				DesetupSyncLibrary(true, false);
				_library = (LibraryEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity(_library, "Library", UserLibraryEntity.Relations.LibraryEntityUsingLibraryId, true);
			}
		}

		#region Class Property Declarations
		/// <summary>The relations object holding all relations of this entity with other entity classes.</summary>
		public static UserLibraryRelations Relations
		{
			get { return new UserLibraryRelations(); }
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

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'UserEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathUser
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(UserEntityFactory))), UserLibraryEntity.Relations.UserEntityUsingUserId, (int)Zalrivex.Skyline.EntityType.UserLibraryEntity, (int)Zalrivex.Skyline.EntityType.UserEntity, 0, null, null, null, null, "User", RelationType.ManyToOne);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'LibraryEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathLibrary
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(LibraryEntityFactory))), UserLibraryEntity.Relations.LibraryEntityUsingLibraryId, (int)Zalrivex.Skyline.EntityType.UserLibraryEntity, (int)Zalrivex.Skyline.EntityType.LibraryEntity, 0, null, null, null, null, "Library", RelationType.ManyToOne);
			}
		}

		/// <summary>The UserId property of the Entity UserLibrary (mapped on "UserLibrary"."UserId").</summary>
		public virtual System.Guid UserId
		{
			get { return (System.Guid)GetValue((int)UserLibraryFieldIndex.UserId, true); }
			set	{ SetValue((int)UserLibraryFieldIndex.UserId, value, true); }
		}

		/// <summary>The LibraryId property of the Entity UserLibrary (mapped on "UserLibrary"."LibraryId").</summary>
		public virtual System.Guid LibraryId
		{
			get { return (System.Guid)GetValue((int)UserLibraryFieldIndex.LibraryId, true); }
			set	{ SetValue((int)UserLibraryFieldIndex.LibraryId, value, true); }
		}

		/// <summary>The UserLibraryId property of the Entity UserLibrary (mapped on "UserLibrary"."UserLibraryId").</summary>
		public virtual System.Guid UserLibraryId
		{
			get { return (System.Guid)GetValue((int)UserLibraryFieldIndex.UserLibraryId, true); }
			set	{ SetValue((int)UserLibraryFieldIndex.UserLibraryId, value, true); }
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

		/// <summary>Gets / sets related entity of type 'LibraryEntity'.</summary>
		[Browsable(false)]
		public virtual LibraryEntity Library
		{
			get { return _library; }
			set
			{
				if(value==null)
				{
					DesetupSyncLibrary(true, true);
				}
				else
				{
					SetupSyncLibrary(value);
				}
			}
		}

		/// <summary>Returns the EntityType enum value for this entity.</summary>
		[Browsable(false)]
		public virtual int LLBLGenProEntityTypeValue
		{
			get { return (int)Zalrivex.Skyline.EntityType.UserLibraryEntity; }
		}
		#endregion
	}
}

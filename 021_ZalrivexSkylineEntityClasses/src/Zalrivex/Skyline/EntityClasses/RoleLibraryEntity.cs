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
	/// <summary>Entity class which represents the entity 'RoleLibrary'.</summary>
	[Serializable]
	public partial class RoleLibraryEntity : CommonEntityBase, ISerializable
	{
		#region Class Member Declarations
		private LibraryEntity _library;
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;
		#endregion

		/// <summary>Static CTor for setting up custom property hashtables.</summary>
		static RoleLibraryEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary>CTor</summary>
		public RoleLibraryEntity() : base("RoleLibraryEntity")
		{
			InitClassEmpty(null, CreateFields());
		}

		/// <summary>CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public RoleLibraryEntity(IEntityFields2 fields) : base("RoleLibraryEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary>CTor</summary>
		/// <param name="validator">The custom validator object for this RoleLibraryEntity</param>
		public RoleLibraryEntity(IValidator validator) : base("RoleLibraryEntity")
		{
			InitClassEmpty(validator, CreateFields());
		}

		/// <summary>CTor</summary>
		public RoleLibraryEntity(System.String roleId, System.Guid libraryId) : base("RoleLibraryEntity")
		{
			InitClassEmpty(null, CreateFields());
			this.RoleId = roleId;
			this.LibraryId = libraryId;
		}

		/// <summary>Protected CTor for deserialization</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected RoleLibraryEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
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
			switch((RoleLibraryFieldIndex)fieldIndex)
			{
				case RoleLibraryFieldIndex.LibraryId:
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
				case "Library":
					toReturn.Add(RoleLibraryEntity.Relations.LibraryEntityUsingLibraryId);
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
			return new RoleLibraryRelations().GetAllRelations();
		}

		/// <summary>ISerializable member. Does custom serialization so event handlers do not get serialized.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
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
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.RoleLibraryEntity);
		}

		/// <summary>Creates a new instance of the factory related to this entity.</summary>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(RoleLibraryEntityFactory));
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
			_library = null;
			OnInitClassMembersComplete();
		}

		/// <summary>Initializes the hashtables for the entity type and entity field custom properties.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			_fieldsCustomProperties.Add("RoleId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("LibraryId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ApplicationName", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("RoleLibraryId", new Dictionary<string, string>());
		}

		/// <summary>Removes the sync logic for member _library</summary>
		private void DesetupSyncLibrary(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity(_library, "Library", RoleLibraryEntity.Relations.LibraryEntityUsingLibraryId, true, resetFKFields);
			_library = null;
		}

		/// <summary>Setup the sync logic for member _library</summary>
		private void SetupSyncLibrary(IEntity2 relatedEntity)
		{
			if(!ReferenceEquals(_library, relatedEntity))
			{
				DesetupSyncLibrary(true, false);
				_library = (LibraryEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity(_library, "Library", RoleLibraryEntity.Relations.LibraryEntityUsingLibraryId, true);
			}
		}

		#region Class Property Declarations
		/// <summary>The relations object holding all relations of this entity with other entity classes.</summary>
		public static RoleLibraryRelations Relations
		{
			get { return new RoleLibraryRelations(); }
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

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'LibraryEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathLibrary
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(LibraryEntityFactory))), RoleLibraryEntity.Relations.LibraryEntityUsingLibraryId, (int)Zalrivex.Skyline.EntityType.RoleLibraryEntity, (int)Zalrivex.Skyline.EntityType.LibraryEntity, 0, null, null, null, null, "Library", RelationType.ManyToOne);
			}
		}

		/// <summary>The RoleId property of the Entity RoleLibrary (mapped on "RoleLibrary"."RoleId").</summary>
		public virtual System.String RoleId
		{
			get { return (System.String)GetValue((int)RoleLibraryFieldIndex.RoleId, true); }
			set	{ SetValue((int)RoleLibraryFieldIndex.RoleId, value, true); }
		}

		/// <summary>The LibraryId property of the Entity RoleLibrary (mapped on "RoleLibrary"."LibraryId").</summary>
		public virtual System.Guid LibraryId
		{
			get { return (System.Guid)GetValue((int)RoleLibraryFieldIndex.LibraryId, true); }
			set	{ SetValue((int)RoleLibraryFieldIndex.LibraryId, value, true); }
		}

		/// <summary>The ApplicationName property of the Entity RoleLibrary (mapped on "RoleLibrary"."ApplicationName").</summary>
		public virtual System.String ApplicationName
		{
			get { return (System.String)GetValue((int)RoleLibraryFieldIndex.ApplicationName, true); }
			set	{ SetValue((int)RoleLibraryFieldIndex.ApplicationName, value, true); }
		}

		/// <summary>The RoleLibraryId property of the Entity RoleLibrary (mapped on "RoleLibrary"."RoleLibraryId").</summary>
		public virtual System.Guid RoleLibraryId
		{
			get { return (System.Guid)GetValue((int)RoleLibraryFieldIndex.RoleLibraryId, true); }
			set	{ SetValue((int)RoleLibraryFieldIndex.RoleLibraryId, value, true); }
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
			get { return (int)Zalrivex.Skyline.EntityType.RoleLibraryEntity; }
		}
		#endregion
	}
}

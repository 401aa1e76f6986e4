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
	/// <summary>Entity class which represents the entity 'Library'.</summary>
	[Serializable]
	public partial class LibraryEntity : CommonEntityBase, ISerializable
	{
		#region Class Member Declarations
		private EntityCollection<DocumentEntity> _document;
		private EntityCollection<UserLibraryEntity> _userLibrary;
		private EntityCollection<RoleLibraryEntity> _roleLibrary;
		private EntityCollection<UserDefaultLibraryEntity> _userDefaultLibrary;
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;
		#endregion

		/// <summary>Static CTor for setting up custom property hashtables.</summary>
		static LibraryEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary>CTor</summary>
		public LibraryEntity() : base("LibraryEntity")
		{
			InitClassEmpty(null, CreateFields());
		}

		/// <summary>CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public LibraryEntity(IEntityFields2 fields) : base("LibraryEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary>CTor</summary>
		/// <param name="validator">The custom validator object for this LibraryEntity</param>
		public LibraryEntity(IValidator validator) : base("LibraryEntity")
		{
			InitClassEmpty(validator, CreateFields());
		}

		/// <summary>CTor</summary>
		public LibraryEntity(System.Guid libraryId) : base("LibraryEntity")
		{
			InitClassEmpty(null, CreateFields());
			this.LibraryId = libraryId;
		}

		/// <summary>Protected CTor for deserialization</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected LibraryEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				_document = (EntityCollection<DocumentEntity>)info.GetValue("_document", typeof(EntityCollection<DocumentEntity>));
				_userLibrary = (EntityCollection<UserLibraryEntity>)info.GetValue("_userLibrary", typeof(EntityCollection<UserLibraryEntity>));
				_roleLibrary = (EntityCollection<RoleLibraryEntity>)info.GetValue("_roleLibrary", typeof(EntityCollection<RoleLibraryEntity>));
				_userDefaultLibrary = (EntityCollection<UserDefaultLibraryEntity>)info.GetValue("_userDefaultLibrary", typeof(EntityCollection<UserDefaultLibraryEntity>));
				this.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}

		/// <summary>Performs the desync setup when an FK field has been changed.</summary>
		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			switch((LibraryFieldIndex)fieldIndex)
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
				case "Document":
					this.Document.Add((DocumentEntity)entity);
					break;
				case "UserLibrary":
					this.UserLibrary.Add((UserLibraryEntity)entity);
					break;
				case "RoleLibrary":
					this.RoleLibrary.Add((RoleLibraryEntity)entity);
					break;
				case "UserDefaultLibrary":
					this.UserDefaultLibrary.Add((UserDefaultLibraryEntity)entity);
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
				case "Document":
					toReturn.Add(LibraryEntity.Relations.DocumentEntityUsingLibraryId);
					break;
				case "UserLibrary":
					toReturn.Add(LibraryEntity.Relations.UserLibraryEntityUsingLibraryId);
					break;
				case "RoleLibrary":
					toReturn.Add(LibraryEntity.Relations.RoleLibraryEntityUsingLibraryId);
					break;
				case "UserDefaultLibrary":
					toReturn.Add(LibraryEntity.Relations.UserDefaultLibraryEntityUsingLibraryId);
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
				case "Document":
					this.Document.Add((DocumentEntity)relatedEntity);
					break;
				case "UserLibrary":
					this.UserLibrary.Add((UserLibraryEntity)relatedEntity);
					break;
				case "RoleLibrary":
					this.RoleLibrary.Add((RoleLibraryEntity)relatedEntity);
					break;
				case "UserDefaultLibrary":
					this.UserDefaultLibrary.Add((UserDefaultLibraryEntity)relatedEntity);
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
				case "Document":
					this.PerformRelatedEntityRemoval(this.Document, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "UserLibrary":
					this.PerformRelatedEntityRemoval(this.UserLibrary, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "RoleLibrary":
					this.PerformRelatedEntityRemoval(this.RoleLibrary, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "UserDefaultLibrary":
					this.PerformRelatedEntityRemoval(this.UserDefaultLibrary, relatedEntity, signalRelatedEntityManyToOne);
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
			return toReturn;
		}

		/// <summary>Gets a list of all EntityCollections this entity has a 1:n relation to.</summary>
		public override List<IEntityCollection2> GetMemberEntityCollections()
		{
			List<IEntityCollection2> toReturn = new List<IEntityCollection2>();
			toReturn.Add(this.Document);
			toReturn.Add(this.UserLibrary);
			toReturn.Add(this.RoleLibrary);
			toReturn.Add(this.UserDefaultLibrary);
			return toReturn;
		}

		/// <summary>Returns all relations of this entity.</summary>
		public override List<IEntityRelation> GetAllRelations()
		{
			return new LibraryRelations().GetAllRelations();
		}

		/// <summary>ISerializable member. Does custom serialization so event handlers do not get serialized.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				info.AddValue("_document", ((_document!=null) && (_document.Count>0) && !this.MarkedForDeletion)?_document:null);
				info.AddValue("_userLibrary", ((_userLibrary!=null) && (_userLibrary.Count>0) && !this.MarkedForDeletion)?_userLibrary:null);
				info.AddValue("_roleLibrary", ((_roleLibrary!=null) && (_roleLibrary.Count>0) && !this.MarkedForDeletion)?_roleLibrary:null);
				info.AddValue("_userDefaultLibrary", ((_userDefaultLibrary!=null) && (_userDefaultLibrary.Count>0) && !this.MarkedForDeletion)?_userDefaultLibrary:null);
			}
			base.GetObjectData(info, context);
		}

		/// <summary>Returns a new IRelationPredicateBucket object which contains all the information to fetch the related entities of type 'DocumentEntity'.</summary>
		public virtual IRelationPredicateBucket GetRelationInfoDocument()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(DocumentFields.LibraryId, null, ComparisonOperator.Equal, this.LibraryId));
			return bucket;
		}

		/// <summary>Returns a new IRelationPredicateBucket object which contains all the information to fetch the related entities of type 'UserLibraryEntity'.</summary>
		public virtual IRelationPredicateBucket GetRelationInfoUserLibrary()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(UserLibraryFields.LibraryId, null, ComparisonOperator.Equal, this.LibraryId));
			return bucket;
		}

		/// <summary>Returns a new IRelationPredicateBucket object which contains all the information to fetch the related entities of type 'RoleLibraryEntity'.</summary>
		public virtual IRelationPredicateBucket GetRelationInfoRoleLibrary()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(RoleLibraryFields.LibraryId, null, ComparisonOperator.Equal, this.LibraryId));
			return bucket;
		}

		/// <summary>Returns a new IRelationPredicateBucket object which contains all the information to fetch the related entities of type 'UserDefaultLibraryEntity'.</summary>
		public virtual IRelationPredicateBucket GetRelationInfoUserDefaultLibrary()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(UserDefaultLibraryFields.LibraryId, null, ComparisonOperator.Equal, this.LibraryId));
			return bucket;
		}

		/// <summary>Gets the inheritance info provider instance of the project this entity instance is located in.</summary>
		protected override IInheritanceInfoProvider GetInheritanceInfoProvider()
		{
			return InheritanceInfoProviderSingleton.GetInstance();
		}

		/// <summary>Creates entity fields object for this entity.</summary>
		protected virtual IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.LibraryEntity);
		}

		/// <summary>Creates a new instance of the factory related to this entity.</summary>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(LibraryEntityFactory));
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
			_document = null;
			_userLibrary = null;
			_roleLibrary = null;
			_userDefaultLibrary = null;
			OnInitClassMembersComplete();
		}

		/// <summary>Initializes the hashtables for the entity type and entity field custom properties.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			_fieldsCustomProperties.Add("LibraryId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Name", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("OwnerId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("AllUsersHaveFullControl", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("orderColumn", new Dictionary<string, string>());
		}

		#region Class Property Declarations
		/// <summary>The relations object holding all relations of this entity with other entity classes.</summary>
		public static LibraryRelations Relations
		{
			get { return new LibraryRelations(); }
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

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'DocumentEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathDocument
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(DocumentEntityFactory))), LibraryEntity.Relations.DocumentEntityUsingLibraryId, (int)Zalrivex.Skyline.EntityType.LibraryEntity, (int)Zalrivex.Skyline.EntityType.DocumentEntity, 0, null, null, null, null, "Document", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'UserLibraryEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathUserLibrary
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(UserLibraryEntityFactory))), LibraryEntity.Relations.UserLibraryEntityUsingLibraryId, (int)Zalrivex.Skyline.EntityType.LibraryEntity, (int)Zalrivex.Skyline.EntityType.UserLibraryEntity, 0, null, null, null, null, "UserLibrary", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'RoleLibraryEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathRoleLibrary
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(RoleLibraryEntityFactory))), LibraryEntity.Relations.RoleLibraryEntityUsingLibraryId, (int)Zalrivex.Skyline.EntityType.LibraryEntity, (int)Zalrivex.Skyline.EntityType.RoleLibraryEntity, 0, null, null, null, null, "RoleLibrary", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'UserDefaultLibraryEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathUserDefaultLibrary
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(UserDefaultLibraryEntityFactory))), LibraryEntity.Relations.UserDefaultLibraryEntityUsingLibraryId, (int)Zalrivex.Skyline.EntityType.LibraryEntity, (int)Zalrivex.Skyline.EntityType.UserDefaultLibraryEntity, 0, null, null, null, null, "UserDefaultLibrary", RelationType.OneToMany);
			}
		}

		/// <summary>The LibraryId property of the Entity Library (mapped on "Library"."LibraryId").</summary>
		public virtual System.Guid LibraryId
		{
			get { return (System.Guid)GetValue((int)LibraryFieldIndex.LibraryId, true); }
			set	{ SetValue((int)LibraryFieldIndex.LibraryId, value, true); }
		}

		/// <summary>The Name property of the Entity Library (mapped on "Library"."Name").</summary>
		public virtual System.String Name
		{
			get { return (System.String)GetValue((int)LibraryFieldIndex.Name, true); }
			set	{ SetValue((int)LibraryFieldIndex.Name, value, true); }
		}

		/// <summary>The OwnerId property of the Entity Library (mapped on "Library"."OwnerId").</summary>
		public virtual Nullable<System.Guid> OwnerId
		{
			get { return (Nullable<System.Guid>)GetValue((int)LibraryFieldIndex.OwnerId, false); }
			set	{ SetValue((int)LibraryFieldIndex.OwnerId, value, true); }
		}

		/// <summary>The AllUsersHaveFullControl property of the Entity Library (mapped on "Library"."AllUsersHaveFullControl").</summary>
		public virtual System.Boolean AllUsersHaveFullControl
		{
			get { return (System.Boolean)GetValue((int)LibraryFieldIndex.AllUsersHaveFullControl, true); }
			set	{ SetValue((int)LibraryFieldIndex.AllUsersHaveFullControl, value, true); }
		}

		/// <summary>The orderColumn property of the Entity Library (mapped on "Library"."orderColumn").</summary>
		public virtual System.Int32 orderColumn
		{
			get { return (System.Int32)GetValue((int)LibraryFieldIndex.orderColumn, true); }
			set	{ SetValue((int)LibraryFieldIndex.orderColumn, value, true); }
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'DocumentEntity'.</summary>
		[TypeContained(typeof(DocumentEntity))]
		public virtual EntityCollection<DocumentEntity> Document
		{
			get
			{
				if(_document==null)
				{
					_document = new EntityCollection<DocumentEntity>(EntityFactoryCache2.GetEntityFactory(typeof(DocumentEntityFactory)));
				}
				return _document;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'UserLibraryEntity'.</summary>
		[TypeContained(typeof(UserLibraryEntity))]
		public virtual EntityCollection<UserLibraryEntity> UserLibrary
		{
			get
			{
				if(_userLibrary==null)
				{
					_userLibrary = new EntityCollection<UserLibraryEntity>(EntityFactoryCache2.GetEntityFactory(typeof(UserLibraryEntityFactory)));
					_userLibrary.SetContainingEntityInfo(this, "Library");
				}
				return _userLibrary;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'RoleLibraryEntity'.</summary>
		[TypeContained(typeof(RoleLibraryEntity))]
		public virtual EntityCollection<RoleLibraryEntity> RoleLibrary
		{
			get
			{
				if(_roleLibrary==null)
				{
					_roleLibrary = new EntityCollection<RoleLibraryEntity>(EntityFactoryCache2.GetEntityFactory(typeof(RoleLibraryEntityFactory)));
					_roleLibrary.SetContainingEntityInfo(this, "Library");
				}
				return _roleLibrary;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'UserDefaultLibraryEntity'.</summary>
		[TypeContained(typeof(UserDefaultLibraryEntity))]
		public virtual EntityCollection<UserDefaultLibraryEntity> UserDefaultLibrary
		{
			get
			{
				if(_userDefaultLibrary==null)
				{
					_userDefaultLibrary = new EntityCollection<UserDefaultLibraryEntity>(EntityFactoryCache2.GetEntityFactory(typeof(UserDefaultLibraryEntityFactory)));
				}
				return _userDefaultLibrary;
			}
		}

		/// <summary>Returns the EntityType enum value for this entity.</summary>
		[Browsable(false)]
		public virtual int LLBLGenProEntityTypeValue
		{
			get { return (int)Zalrivex.Skyline.EntityType.LibraryEntity; }
		}
		#endregion
	}
}

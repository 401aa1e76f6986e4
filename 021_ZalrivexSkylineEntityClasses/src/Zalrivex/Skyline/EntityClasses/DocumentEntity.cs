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
	/// <summary>Entity class which represents the entity 'Document'.</summary>
	[Serializable]
	public partial class DocumentEntity : CommonEntityBase, ISerializable
	{
		#region Class Member Declarations
		private UserEntity _user;
		private DocumentStatusEntity _documentStatus;
		private ProductEntity _product;
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;
		#endregion

		/// <summary>Static CTor for setting up custom property hashtables.</summary>
		static DocumentEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary>CTor</summary>
		public DocumentEntity() : base("DocumentEntity")
		{
			InitClassEmpty(null, CreateFields());
		}

		/// <summary>CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public DocumentEntity(IEntityFields2 fields) : base("DocumentEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary>CTor</summary>
		/// <param name="validator">The custom validator object for this DocumentEntity</param>
		public DocumentEntity(IValidator validator) : base("DocumentEntity")
		{
			InitClassEmpty(validator, CreateFields());
		}

		/// <summary>CTor</summary>
		public DocumentEntity(System.Guid documentId) : base("DocumentEntity")
		{
			InitClassEmpty(null, CreateFields());
			this.DocumentId = documentId;
		}

		/// <summary>Protected CTor for deserialization</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected DocumentEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				_user = (UserEntity)info.GetValue("_user", typeof(UserEntity));
				if(_user!=null)
				{
					_user.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
				_documentStatus = (DocumentStatusEntity)info.GetValue("_documentStatus", typeof(DocumentStatusEntity));
				if(_documentStatus!=null)
				{
					_documentStatus.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
				_product = (ProductEntity)info.GetValue("_product", typeof(ProductEntity));
				if(_product!=null)
				{
					_product.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
				this.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}

		/// <summary>Performs the desync setup when an FK field has been changed.</summary>
		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			switch((DocumentFieldIndex)fieldIndex)
			{
				case DocumentFieldIndex.UploadedBy:
					DesetupSyncUser(true, false);
					break;
				case DocumentFieldIndex.StatusId:
					DesetupSyncDocumentStatus(true, false);
					break;
				case DocumentFieldIndex.ProductId:
					DesetupSyncProduct(true, false);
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
				case "DocumentStatus":
					this.DocumentStatus = (DocumentStatusEntity)entity;
					break;
				case "Product":
					this.Product = (ProductEntity)entity;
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
					toReturn.Add(DocumentEntity.Relations.UserEntityUsingUploadedBy);
					break;
				case "DocumentStatus":
					toReturn.Add(DocumentEntity.Relations.DocumentStatusEntityUsingStatusId);
					break;
				case "Product":
					toReturn.Add(DocumentEntity.Relations.ProductEntityUsingProductId);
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
				case "DocumentStatus":
					SetupSyncDocumentStatus(relatedEntity);
					break;
				case "Product":
					SetupSyncProduct(relatedEntity);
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
				case "DocumentStatus":
					DesetupSyncDocumentStatus(false, true);
					break;
				case "Product":
					DesetupSyncProduct(false, true);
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
			if(_documentStatus!=null)
			{
				toReturn.Add(_documentStatus);
			}
			if(_product!=null)
			{
				toReturn.Add(_product);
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
			return new DocumentRelations().GetAllRelations();
		}

		/// <summary>ISerializable member. Does custom serialization so event handlers do not get serialized.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				info.AddValue("_user", (!this.MarkedForDeletion?_user:null));
				info.AddValue("_documentStatus", (!this.MarkedForDeletion?_documentStatus:null));
				info.AddValue("_product", (!this.MarkedForDeletion?_product:null));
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
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.DocumentEntity);
		}

		/// <summary>Creates a new instance of the factory related to this entity.</summary>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(DocumentEntityFactory));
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
			_documentStatus = null;
			_product = null;
			OnInitClassMembersComplete();
		}

		/// <summary>Initializes the hashtables for the entity type and entity field custom properties.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			_fieldsCustomProperties.Add("DocumentId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("FileName", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Name", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Description", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("LibraryId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("UploadedBy", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ProductId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("StatusId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("FileTypeId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ProductXml", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("NumberOfPages", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("CreatedDate", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("UpdateDate", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("LastOrderedDate", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("FileSize", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("OriginalExtension", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("FinalExtension", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ErrorMessage", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("MissingFonts", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Hidden", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Previewed", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ThumbnailsCreated", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("DeleteOnOrder", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ColourAnalysed", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ColourPages", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("MonoPages", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Position", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("PortalId", new Dictionary<string, string>());
		}

		/// <summary>Removes the sync logic for member _user</summary>
		private void DesetupSyncUser(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity(_user, "User", DocumentEntity.Relations.UserEntityUsingUploadedBy, true, resetFKFields);
			_user = null;
		}

		/// <summary>Setup the sync logic for member _user</summary>
		private void SetupSyncUser(IEntity2 relatedEntity)
		{
			if(!ReferenceEquals(_user, relatedEntity))
			{
				DesetupSyncUser(true, false);
				_user = (UserEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity(_user, "User", DocumentEntity.Relations.UserEntityUsingUploadedBy, true);
			}
		}

		/// <summary>Removes the sync logic for member _documentStatus</summary>
		private void DesetupSyncDocumentStatus(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity(_documentStatus, "DocumentStatus", DocumentEntity.Relations.DocumentStatusEntityUsingStatusId, true, resetFKFields);
			_documentStatus = null;
		}

		/// <summary>Setup the sync logic for member _documentStatus</summary>
		private void SetupSyncDocumentStatus(IEntity2 relatedEntity)
		{
			if(!ReferenceEquals(_documentStatus, relatedEntity))
			{
				DesetupSyncDocumentStatus(true, false);
				_documentStatus = (DocumentStatusEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity(_documentStatus, "DocumentStatus", DocumentEntity.Relations.DocumentStatusEntityUsingStatusId, true);
			}
		}

		/// <summary>Removes the sync logic for member _product</summary>
		private void DesetupSyncProduct(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity(_product, "Product", DocumentEntity.Relations.ProductEntityUsingProductId, true, resetFKFields);
			_product = null;
		}

		/// <summary>Setup the sync logic for member _product</summary>
		private void SetupSyncProduct(IEntity2 relatedEntity)
		{
			if(!ReferenceEquals(_product, relatedEntity))
			{
				DesetupSyncProduct(true, false);
				_product = (ProductEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity(_product, "Product", DocumentEntity.Relations.ProductEntityUsingProductId, true);
			}
		}

		#region Class Property Declarations
		/// <summary>The relations object holding all relations of this entity with other entity classes.</summary>
		public static DocumentRelations Relations
		{
			get { return new DocumentRelations(); }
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
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(UserEntityFactory))), DocumentEntity.Relations.UserEntityUsingUploadedBy, (int)Zalrivex.Skyline.EntityType.DocumentEntity, (int)Zalrivex.Skyline.EntityType.UserEntity, 0, null, null, null, null, "User", RelationType.ManyToOne);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'DocumentStatusEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathDocumentStatus
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(DocumentStatusEntityFactory))), DocumentEntity.Relations.DocumentStatusEntityUsingStatusId, (int)Zalrivex.Skyline.EntityType.DocumentEntity, (int)Zalrivex.Skyline.EntityType.DocumentStatusEntity, 0, null, null, null, null, "DocumentStatus", RelationType.ManyToOne);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'ProductEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathProduct
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(ProductEntityFactory))), DocumentEntity.Relations.ProductEntityUsingProductId, (int)Zalrivex.Skyline.EntityType.DocumentEntity, (int)Zalrivex.Skyline.EntityType.ProductEntity, 0, null, null, null, null, "Product", RelationType.ManyToOne);
			}
		}

		/// <summary>The DocumentId property of the Entity Document (mapped on "Document"."DocumentId").</summary>
		public virtual System.Guid DocumentId
		{
			get { return (System.Guid)GetValue((int)DocumentFieldIndex.DocumentId, true); }
			set	{ SetValue((int)DocumentFieldIndex.DocumentId, value, true); }
		}

		/// <summary>The FileName property of the Entity Document (mapped on "Document"."FileName").</summary>
		public virtual System.String FileName
		{
			get { return (System.String)GetValue((int)DocumentFieldIndex.FileName, true); }
			set	{ SetValue((int)DocumentFieldIndex.FileName, value, true); }
		}

		/// <summary>The Name property of the Entity Document (mapped on "Document"."Name").</summary>
		public virtual System.String Name
		{
			get { return (System.String)GetValue((int)DocumentFieldIndex.Name, true); }
			set	{ SetValue((int)DocumentFieldIndex.Name, value, true); }
		}

		/// <summary>The Description property of the Entity Document (mapped on "Document"."Description").</summary>
		public virtual System.String Description
		{
			get { return (System.String)GetValue((int)DocumentFieldIndex.Description, true); }
			set	{ SetValue((int)DocumentFieldIndex.Description, value, true); }
		}

		/// <summary>The LibraryId property of the Entity Document (mapped on "Document"."LibraryId").</summary>
		public virtual Nullable<System.Guid> LibraryId
		{
			get { return (Nullable<System.Guid>)GetValue((int)DocumentFieldIndex.LibraryId, false); }
			set	{ SetValue((int)DocumentFieldIndex.LibraryId, value, true); }
		}

		/// <summary>The UploadedBy property of the Entity Document (mapped on "Document"."UploadedBy").</summary>
		public virtual Nullable<System.Guid> UploadedBy
		{
			get { return (Nullable<System.Guid>)GetValue((int)DocumentFieldIndex.UploadedBy, false); }
			set	{ SetValue((int)DocumentFieldIndex.UploadedBy, value, true); }
		}

		/// <summary>The ProductId property of the Entity Document (mapped on "Document"."ProductId").</summary>
		public virtual Nullable<System.Guid> ProductId
		{
			get { return (Nullable<System.Guid>)GetValue((int)DocumentFieldIndex.ProductId, false); }
			set	{ SetValue((int)DocumentFieldIndex.ProductId, value, true); }
		}

		/// <summary>The StatusId property of the Entity Document (mapped on "Document"."StatusId").</summary>
		public virtual System.String StatusId
		{
			get { return (System.String)GetValue((int)DocumentFieldIndex.StatusId, true); }
			set	{ SetValue((int)DocumentFieldIndex.StatusId, value, true); }
		}

		/// <summary>The FileTypeId property of the Entity Document (mapped on "Document"."FileTypeId").</summary>
		public virtual Nullable<System.Int32> FileTypeId
		{
			get { return (Nullable<System.Int32>)GetValue((int)DocumentFieldIndex.FileTypeId, false); }
			set	{ SetValue((int)DocumentFieldIndex.FileTypeId, value, true); }
		}

		/// <summary>The ProductXml property of the Entity Document (mapped on "Document"."ProductXml").</summary>
		public virtual System.String ProductXml
		{
			get { return (System.String)GetValue((int)DocumentFieldIndex.ProductXml, true); }
			set	{ SetValue((int)DocumentFieldIndex.ProductXml, value, true); }
		}

		/// <summary>The NumberOfPages property of the Entity Document (mapped on "Document"."NumberOfPages").</summary>
		public virtual Nullable<System.Int32> NumberOfPages
		{
			get { return (Nullable<System.Int32>)GetValue((int)DocumentFieldIndex.NumberOfPages, false); }
			set	{ SetValue((int)DocumentFieldIndex.NumberOfPages, value, true); }
		}

		/// <summary>The CreatedDate property of the Entity Document (mapped on "Document"."CreatedDate").</summary>
		public virtual System.DateTime CreatedDate
		{
			get { return (System.DateTime)GetValue((int)DocumentFieldIndex.CreatedDate, true); }
			set	{ SetValue((int)DocumentFieldIndex.CreatedDate, value, true); }
		}

		/// <summary>The UpdateDate property of the Entity Document (mapped on "Document"."UpdateDate").</summary>
		public virtual System.DateTime UpdateDate
		{
			get { return (System.DateTime)GetValue((int)DocumentFieldIndex.UpdateDate, true); }
			set	{ SetValue((int)DocumentFieldIndex.UpdateDate, value, true); }
		}

		/// <summary>The LastOrderedDate property of the Entity Document (mapped on "Document"."LastOrderedDate").</summary>
		public virtual Nullable<System.DateTime> LastOrderedDate
		{
			get { return (Nullable<System.DateTime>)GetValue((int)DocumentFieldIndex.LastOrderedDate, false); }
			set	{ SetValue((int)DocumentFieldIndex.LastOrderedDate, value, true); }
		}

		/// <summary>The FileSize property of the Entity Document (mapped on "Document"."FileSize").</summary>
		public virtual Nullable<System.Int32> FileSize
		{
			get { return (Nullable<System.Int32>)GetValue((int)DocumentFieldIndex.FileSize, false); }
			set	{ SetValue((int)DocumentFieldIndex.FileSize, value, true); }
		}

		/// <summary>The OriginalExtension property of the Entity Document (mapped on "Document"."OriginalExtension").</summary>
		public virtual System.String OriginalExtension
		{
			get { return (System.String)GetValue((int)DocumentFieldIndex.OriginalExtension, true); }
			set	{ SetValue((int)DocumentFieldIndex.OriginalExtension, value, true); }
		}

		/// <summary>The FinalExtension property of the Entity Document (mapped on "Document"."FinalExtension").</summary>
		public virtual System.String FinalExtension
		{
			get { return (System.String)GetValue((int)DocumentFieldIndex.FinalExtension, true); }
			set	{ SetValue((int)DocumentFieldIndex.FinalExtension, value, true); }
		}

		/// <summary>The ErrorMessage property of the Entity Document (mapped on "Document"."ErrorMessage").</summary>
		public virtual System.String ErrorMessage
		{
			get { return (System.String)GetValue((int)DocumentFieldIndex.ErrorMessage, true); }
			set	{ SetValue((int)DocumentFieldIndex.ErrorMessage, value, true); }
		}

		/// <summary>The MissingFonts property of the Entity Document (mapped on "Document"."MissingFonts").</summary>
		public virtual System.String MissingFonts
		{
			get { return (System.String)GetValue((int)DocumentFieldIndex.MissingFonts, true); }
			set	{ SetValue((int)DocumentFieldIndex.MissingFonts, value, true); }
		}

		/// <summary>The Hidden property of the Entity Document (mapped on "Document"."Hidden").</summary>
		public virtual Nullable<System.Boolean> Hidden
		{
			get { return (Nullable<System.Boolean>)GetValue((int)DocumentFieldIndex.Hidden, false); }
			set	{ SetValue((int)DocumentFieldIndex.Hidden, value, true); }
		}

		/// <summary>The Previewed property of the Entity Document (mapped on "Document"."Previewed").</summary>
		public virtual Nullable<System.Boolean> Previewed
		{
			get { return (Nullable<System.Boolean>)GetValue((int)DocumentFieldIndex.Previewed, false); }
			set	{ SetValue((int)DocumentFieldIndex.Previewed, value, true); }
		}

		/// <summary>The ThumbnailsCreated property of the Entity Document (mapped on "Document"."ThumbnailsCreated").</summary>
		public virtual Nullable<System.Int32> ThumbnailsCreated
		{
			get { return (Nullable<System.Int32>)GetValue((int)DocumentFieldIndex.ThumbnailsCreated, false); }
			set	{ SetValue((int)DocumentFieldIndex.ThumbnailsCreated, value, true); }
		}

		/// <summary>The DeleteOnOrder property of the Entity Document (mapped on "Document"."DeleteOnOrder").</summary>
		public virtual Nullable<System.Boolean> DeleteOnOrder
		{
			get { return (Nullable<System.Boolean>)GetValue((int)DocumentFieldIndex.DeleteOnOrder, false); }
			set	{ SetValue((int)DocumentFieldIndex.DeleteOnOrder, value, true); }
		}

		/// <summary>The ColourAnalysed property of the Entity Document (mapped on "Document"."ColourAnalysed").</summary>
		public virtual Nullable<System.Boolean> ColourAnalysed
		{
			get { return (Nullable<System.Boolean>)GetValue((int)DocumentFieldIndex.ColourAnalysed, false); }
			set	{ SetValue((int)DocumentFieldIndex.ColourAnalysed, value, true); }
		}

		/// <summary>The ColourPages property of the Entity Document (mapped on "Document"."ColourPages").</summary>
		public virtual Nullable<System.Int32> ColourPages
		{
			get { return (Nullable<System.Int32>)GetValue((int)DocumentFieldIndex.ColourPages, false); }
			set	{ SetValue((int)DocumentFieldIndex.ColourPages, value, true); }
		}

		/// <summary>The MonoPages property of the Entity Document (mapped on "Document"."MonoPages").</summary>
		public virtual Nullable<System.Int32> MonoPages
		{
			get { return (Nullable<System.Int32>)GetValue((int)DocumentFieldIndex.MonoPages, false); }
			set	{ SetValue((int)DocumentFieldIndex.MonoPages, value, true); }
		}

		/// <summary>The Position property of the Entity Document (mapped on "Document"."Position").</summary>
		public virtual Nullable<System.Int32> Position
		{
			get { return (Nullable<System.Int32>)GetValue((int)DocumentFieldIndex.Position, false); }
			set	{ SetValue((int)DocumentFieldIndex.Position, value, true); }
		}

		/// <summary>The PortalId property of the Entity Document (mapped on "Document"."PortalId").</summary>
		public virtual Nullable<System.Guid> PortalId
		{
			get { return (Nullable<System.Guid>)GetValue((int)DocumentFieldIndex.PortalId, false); }
			set	{ SetValue((int)DocumentFieldIndex.PortalId, value, true); }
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

		/// <summary>Gets / sets related entity of type 'DocumentStatusEntity'.</summary>
		[Browsable(false)]
		public virtual DocumentStatusEntity DocumentStatus
		{
			get { return _documentStatus; }
			set
			{
				if(value==null)
				{
					DesetupSyncDocumentStatus(true, true);
				}
				else
				{
					SetupSyncDocumentStatus(value);
				}
			}
		}

		/// <summary>Gets / sets related entity of type 'ProductEntity'.</summary>
		[Browsable(false)]
		public virtual ProductEntity Product
		{
			get { return _product; }
			set
			{
				if(value==null)
				{
					DesetupSyncProduct(true, true);
				}
				else
				{
					SetupSyncProduct(value);
				}
			}
		}

		/// <summary>Returns the EntityType enum value for this entity.</summary>
		[Browsable(false)]
		public virtual int LLBLGenProEntityTypeValue
		{
			get { return (int)Zalrivex.Skyline.EntityType.DocumentEntity; }
		}
		#endregion
	}
}

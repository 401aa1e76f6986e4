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
	/// <summary>Entity class which represents the entity 'User'.</summary>
	public partial class UserEntity : CommonEntityBase, ISerializable
	{
		/// <summary>Creates entity fields object for this entity.</summary>
		protected virtual IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.UserEntity);
		}

		/// <summary>Creates a new instance of the factory related to this entity.</summary>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(UserEntityFactory));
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
			_jobTicketTracking = null;
			_printStationStaffPortal = null;
			_document = null;
			_library = null;
			_order_ = null;
			_order = null;
			_orderPriceTracking = null;
			_orderStatusTracking = null;
			_userLibrary = null;
			_userMediaTemplate = null;
			_userTemplateLibrary = null;
			_documentStatusCollectionViaDocument = null;
			_fileTypeCollectionViaDocument = null;
			_libraryCollectionViaUserLibrary = null;
			_libraryCollectionViaDocument = null;
			_mediaTemplateCollectionViaUserMediaTemplate = null;
			_orderCollectionViaOrderPriceTracking = null;
			_orderCollectionViaJobTicketTracking = null;
			_orderDetailCollectionViaOrderStatusTracking = null;
			_orderDetailCollectionViaJobTicketTracking = null;
			_orderDetailStatusCollectionViaJobTicketTracking = null;
			_orderDetailStatusCollectionViaOrderStatusTracking = null;
			_portalCollectionViaPrintStationStaffPortal = null;
			_portalCollectionViaOrder = null;
			_portalCollectionViaJobTicketTracking = null;
			_portalCollectionViaOrder_ = null;
			_printstationCollectionViaOrderStatusTracking = null;
			_productCollectionViaDocument = null;
			_templateLibraryCollectionViaUserTemplateLibrary = null;
			_deliveryTemplate = null;
			_basket = null;
			OnInitClassMembersComplete();
		}

		/// <summary>Initializes the hashtables for the entity type and entity field custom properties.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			_fieldsCustomProperties.Add("UserId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("UserName", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ApplicationName", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("DeliveryTemplateId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("DeliveryXml", new Dictionary<string, string>());
		}

		/// <summary>Removes the sync logic for member _deliveryTemplate</summary>
		private void DesetupSyncDeliveryTemplate(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity(_deliveryTemplate, "DeliveryTemplate", UserEntity.Relations.DeliveryTemplateEntityUsingDeliveryTemplateId, true, resetFKFields);
			_deliveryTemplate = null;
		}

		/// <summary>Setup the sync logic for member _deliveryTemplate</summary>
		private void SetupSyncDeliveryTemplate(IEntity2 relatedEntity)
		{
			if(!ReferenceEquals(_deliveryTemplate, relatedEntity))
			{
				DesetupSyncDeliveryTemplate(true, false);
				_deliveryTemplate = (DeliveryTemplateEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity(_deliveryTemplate, "DeliveryTemplate", UserEntity.Relations.DeliveryTemplateEntityUsingDeliveryTemplateId, true);
			}
		}

		/// <summary>Removes the sync logic for member _basket</summary>
		private void DesetupSyncBasket(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity(_basket, "Basket", UserEntity.Relations.BasketEntityUsingUserId, false, resetFKFields);
			_basket = null;
		}

		/// <summary>Setup the sync logic for member _basket</summary>
		private void SetupSyncBasket(IEntity2 relatedEntity)
		{
			if(!ReferenceEquals(_basket, relatedEntity))
			{
				DesetupSyncBasket(true, false);
				_basket = (BasketEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity(_basket, "Basket", UserEntity.Relations.BasketEntityUsingUserId, false);
			}
		}

		/// <summary>Gets the XML schema type of this entity (named by XmlSchemaProvider).</summary>
		public static System.Xml.XmlQualifiedName GetEntitySchema(System.Xml.Schema.XmlSchemaSet schemaSet)
		{
			return BuildEntitySchema(schemaSet, "UserEntity");
		}

		#region Class Property Declarations
		/// <summary>The relations object holding all relations of this entity with other entity classes.</summary>
		public static UserRelations Relations
		{
			get { return new UserRelations(); }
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

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'DeliveryTemplateEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathDeliveryTemplate
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(DeliveryTemplateEntityFactory))), UserEntity.Relations.DeliveryTemplateEntityUsingDeliveryTemplateId, (int)Zalrivex.Skyline.EntityType.UserEntity, (int)Zalrivex.Skyline.EntityType.DeliveryTemplateEntity, 0, null, null, null, null, "DeliveryTemplate", RelationType.ManyToOne);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'BasketEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathBasket
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(BasketEntityFactory))), UserEntity.Relations.BasketEntityUsingUserId, (int)Zalrivex.Skyline.EntityType.UserEntity, (int)Zalrivex.Skyline.EntityType.BasketEntity, 0, null, null, null, null, "Basket", RelationType.OneToOne);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'JobTicketTrackingEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathJobTicketTracking
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(JobTicketTrackingEntityFactory))), UserEntity.Relations.JobTicketTrackingEntityUsingUserId, (int)Zalrivex.Skyline.EntityType.UserEntity, (int)Zalrivex.Skyline.EntityType.JobTicketTrackingEntity, 0, null, null, null, null, "JobTicketTracking", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'PrintStationStaffPortalEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathPrintStationStaffPortal
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(PrintStationStaffPortalEntityFactory))), UserEntity.Relations.PrintStationStaffPortalEntityUsingUserId, (int)Zalrivex.Skyline.EntityType.UserEntity, (int)Zalrivex.Skyline.EntityType.PrintStationStaffPortalEntity, 0, null, null, null, null, "PrintStationStaffPortal", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'DocumentEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathDocument
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(DocumentEntityFactory))), UserEntity.Relations.DocumentEntityUsingUploadedBy, (int)Zalrivex.Skyline.EntityType.UserEntity, (int)Zalrivex.Skyline.EntityType.DocumentEntity, 0, null, null, null, null, "Document", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'LibraryEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathLibrary
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(LibraryEntityFactory))), UserEntity.Relations.LibraryEntityUsingOwnerId, (int)Zalrivex.Skyline.EntityType.UserEntity, (int)Zalrivex.Skyline.EntityType.LibraryEntity, 0, null, null, null, null, "Library", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'OrderEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathOrder_
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(OrderEntityFactory))), UserEntity.Relations.OrderEntityUsingApprovedBy, (int)Zalrivex.Skyline.EntityType.UserEntity, (int)Zalrivex.Skyline.EntityType.OrderEntity, 0, null, null, null, null, "Order_", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'OrderEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathOrder
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(OrderEntityFactory))), UserEntity.Relations.OrderEntityUsingUserId, (int)Zalrivex.Skyline.EntityType.UserEntity, (int)Zalrivex.Skyline.EntityType.OrderEntity, 0, null, null, null, null, "Order", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'OrderPriceTrackingEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathOrderPriceTracking
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(OrderPriceTrackingEntityFactory))), UserEntity.Relations.OrderPriceTrackingEntityUsingUserId, (int)Zalrivex.Skyline.EntityType.UserEntity, (int)Zalrivex.Skyline.EntityType.OrderPriceTrackingEntity, 0, null, null, null, null, "OrderPriceTracking", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'OrderStatusTrackingEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathOrderStatusTracking
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(OrderStatusTrackingEntityFactory))), UserEntity.Relations.OrderStatusTrackingEntityUsingUserId, (int)Zalrivex.Skyline.EntityType.UserEntity, (int)Zalrivex.Skyline.EntityType.OrderStatusTrackingEntity, 0, null, null, null, null, "OrderStatusTracking", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'UserLibraryEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathUserLibrary
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(UserLibraryEntityFactory))), UserEntity.Relations.UserLibraryEntityUsingUserId, (int)Zalrivex.Skyline.EntityType.UserEntity, (int)Zalrivex.Skyline.EntityType.UserLibraryEntity, 0, null, null, null, null, "UserLibrary", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'UserMediaTemplateEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathUserMediaTemplate
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(UserMediaTemplateEntityFactory))), UserEntity.Relations.UserMediaTemplateEntityUsingUserId, (int)Zalrivex.Skyline.EntityType.UserEntity, (int)Zalrivex.Skyline.EntityType.UserMediaTemplateEntity, 0, null, null, null, null, "UserMediaTemplate", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'UserTemplateLibraryEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathUserTemplateLibrary
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(UserTemplateLibraryEntityFactory))), UserEntity.Relations.UserTemplateLibraryEntityUsingUserId, (int)Zalrivex.Skyline.EntityType.UserEntity, (int)Zalrivex.Skyline.EntityType.UserTemplateLibraryEntity, 0, null, null, null, null, "UserTemplateLibrary", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'DocumentStatusEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathDocumentStatusCollectionViaDocument
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(DocumentStatusEntityFactory))), UserEntity.Relations.DocumentEntityUsingUploadedBy, DocumentEntity.Relations.DocumentStatusEntityUsingStatusId, (int)Zalrivex.Skyline.EntityType.UserEntity, (int)Zalrivex.Skyline.EntityType.DocumentStatusEntity, 0, null, null, null, null, "DocumentStatusCollectionViaDocument", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'FileTypeEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathFileTypeCollectionViaDocument
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(FileTypeEntityFactory))), UserEntity.Relations.DocumentEntityUsingUploadedBy, DocumentEntity.Relations.FileTypeEntityUsingFileTypeId, (int)Zalrivex.Skyline.EntityType.UserEntity, (int)Zalrivex.Skyline.EntityType.FileTypeEntity, 0, null, null, null, null, "FileTypeCollectionViaDocument", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'LibraryEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathLibraryCollectionViaUserLibrary
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(LibraryEntityFactory))), UserEntity.Relations.UserLibraryEntityUsingUserId, UserLibraryEntity.Relations.LibraryEntityUsingLibraryId, (int)Zalrivex.Skyline.EntityType.UserEntity, (int)Zalrivex.Skyline.EntityType.LibraryEntity, 0, null, null, null, null, "LibraryCollectionViaUserLibrary", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'LibraryEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathLibraryCollectionViaDocument
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(LibraryEntityFactory))), UserEntity.Relations.DocumentEntityUsingUploadedBy, DocumentEntity.Relations.LibraryEntityUsingLibraryId, (int)Zalrivex.Skyline.EntityType.UserEntity, (int)Zalrivex.Skyline.EntityType.LibraryEntity, 0, null, null, null, null, "LibraryCollectionViaDocument", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'MediaTemplateEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathMediaTemplateCollectionViaUserMediaTemplate
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(MediaTemplateEntityFactory))), UserEntity.Relations.UserMediaTemplateEntityUsingUserId, UserMediaTemplateEntity.Relations.MediaTemplateEntityUsingMediaTemplateId, (int)Zalrivex.Skyline.EntityType.UserEntity, (int)Zalrivex.Skyline.EntityType.MediaTemplateEntity, 0, null, null, null, null, "MediaTemplateCollectionViaUserMediaTemplate", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'OrderEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathOrderCollectionViaOrderPriceTracking
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(OrderEntityFactory))), UserEntity.Relations.OrderPriceTrackingEntityUsingUserId, OrderPriceTrackingEntity.Relations.OrderEntityUsingOrderId, (int)Zalrivex.Skyline.EntityType.UserEntity, (int)Zalrivex.Skyline.EntityType.OrderEntity, 0, null, null, null, null, "OrderCollectionViaOrderPriceTracking", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'OrderEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathOrderCollectionViaJobTicketTracking
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(OrderEntityFactory))), UserEntity.Relations.JobTicketTrackingEntityUsingUserId, JobTicketTrackingEntity.Relations.OrderEntityUsingOrderId, (int)Zalrivex.Skyline.EntityType.UserEntity, (int)Zalrivex.Skyline.EntityType.OrderEntity, 0, null, null, null, null, "OrderCollectionViaJobTicketTracking", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'OrderDetailEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathOrderDetailCollectionViaOrderStatusTracking
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(OrderDetailEntityFactory))), UserEntity.Relations.OrderStatusTrackingEntityUsingUserId, OrderStatusTrackingEntity.Relations.OrderDetailEntityUsingOrderDetailId, (int)Zalrivex.Skyline.EntityType.UserEntity, (int)Zalrivex.Skyline.EntityType.OrderDetailEntity, 0, null, null, null, null, "OrderDetailCollectionViaOrderStatusTracking", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'OrderDetailEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathOrderDetailCollectionViaJobTicketTracking
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(OrderDetailEntityFactory))), UserEntity.Relations.JobTicketTrackingEntityUsingUserId, JobTicketTrackingEntity.Relations.OrderDetailEntityUsingOrderDetailId, (int)Zalrivex.Skyline.EntityType.UserEntity, (int)Zalrivex.Skyline.EntityType.OrderDetailEntity, 0, null, null, null, null, "OrderDetailCollectionViaJobTicketTracking", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'OrderDetailStatusEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathOrderDetailStatusCollectionViaJobTicketTracking
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(OrderDetailStatusEntityFactory))), UserEntity.Relations.JobTicketTrackingEntityUsingUserId, JobTicketTrackingEntity.Relations.OrderDetailStatusEntityUsingOrderDetailStatusId, (int)Zalrivex.Skyline.EntityType.UserEntity, (int)Zalrivex.Skyline.EntityType.OrderDetailStatusEntity, 0, null, null, null, null, "OrderDetailStatusCollectionViaJobTicketTracking", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'OrderDetailStatusEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathOrderDetailStatusCollectionViaOrderStatusTracking
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(OrderDetailStatusEntityFactory))), UserEntity.Relations.OrderStatusTrackingEntityUsingUserId, OrderStatusTrackingEntity.Relations.OrderDetailStatusEntityUsingOrderDetailStatusId, (int)Zalrivex.Skyline.EntityType.UserEntity, (int)Zalrivex.Skyline.EntityType.OrderDetailStatusEntity, 0, null, null, null, null, "OrderDetailStatusCollectionViaOrderStatusTracking", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'PortalEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathPortalCollectionViaPrintStationStaffPortal
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(PortalEntityFactory))), UserEntity.Relations.PrintStationStaffPortalEntityUsingUserId, PrintStationStaffPortalEntity.Relations.PortalEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.UserEntity, (int)Zalrivex.Skyline.EntityType.PortalEntity, 0, null, null, null, null, "PortalCollectionViaPrintStationStaffPortal", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'PortalEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathPortalCollectionViaOrder
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(PortalEntityFactory))), UserEntity.Relations.OrderEntityUsingUserId, OrderEntity.Relations.PortalEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.UserEntity, (int)Zalrivex.Skyline.EntityType.PortalEntity, 0, null, null, null, null, "PortalCollectionViaOrder", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'PortalEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathPortalCollectionViaJobTicketTracking
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(PortalEntityFactory))), UserEntity.Relations.JobTicketTrackingEntityUsingUserId, JobTicketTrackingEntity.Relations.PortalEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.UserEntity, (int)Zalrivex.Skyline.EntityType.PortalEntity, 0, null, null, null, null, "PortalCollectionViaJobTicketTracking", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'PortalEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathPortalCollectionViaOrder_
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(PortalEntityFactory))), UserEntity.Relations.OrderEntityUsingApprovedBy, OrderEntity.Relations.PortalEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.UserEntity, (int)Zalrivex.Skyline.EntityType.PortalEntity, 0, null, null, null, null, "PortalCollectionViaOrder_", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'PrintstationEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathPrintstationCollectionViaOrderStatusTracking
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(PrintstationEntityFactory))), UserEntity.Relations.OrderStatusTrackingEntityUsingUserId, OrderStatusTrackingEntity.Relations.PrintstationEntityUsingPrinstationId, (int)Zalrivex.Skyline.EntityType.UserEntity, (int)Zalrivex.Skyline.EntityType.PrintstationEntity, 0, null, null, null, null, "PrintstationCollectionViaOrderStatusTracking", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'ProductEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathProductCollectionViaDocument
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(ProductEntityFactory))), UserEntity.Relations.DocumentEntityUsingUploadedBy, DocumentEntity.Relations.ProductEntityUsingProductId, (int)Zalrivex.Skyline.EntityType.UserEntity, (int)Zalrivex.Skyline.EntityType.ProductEntity, 0, null, null, null, null, "ProductCollectionViaDocument", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'TemplateLibraryEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathTemplateLibraryCollectionViaUserTemplateLibrary
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(TemplateLibraryEntityFactory))), UserEntity.Relations.UserTemplateLibraryEntityUsingUserId, UserTemplateLibraryEntity.Relations.TemplateLibraryEntityUsingTemplateLibraryId, (int)Zalrivex.Skyline.EntityType.UserEntity, (int)Zalrivex.Skyline.EntityType.TemplateLibraryEntity, 0, null, null, null, null, "TemplateLibraryCollectionViaUserTemplateLibrary", RelationType.ManyToMany);
			}
		}

		/// <summary>The UserId property of the Entity User (mapped on "User"."UserId").</summary>
		public virtual System.Guid UserId
		{
			get { return (System.Guid)GetValue((int)UserFieldIndex.UserId, true); }
			set	{ SetValue((int)UserFieldIndex.UserId, value, true); }
		}

		/// <summary>The UserName property of the Entity User (mapped on "User"."UserName").</summary>
		public virtual System.String UserName
		{
			get { return (System.String)GetValue((int)UserFieldIndex.UserName, true); }
			set	{ SetValue((int)UserFieldIndex.UserName, value, true); }
		}

		/// <summary>The ApplicationName property of the Entity User (mapped on "User"."ApplicationName").</summary>
		public virtual System.String ApplicationName
		{
			get { return (System.String)GetValue((int)UserFieldIndex.ApplicationName, true); }
			set	{ SetValue((int)UserFieldIndex.ApplicationName, value, true); }
		}

		/// <summary>The DeliveryTemplateId property of the Entity User (mapped on "User"."DeliveryTemplateId").</summary>
		public virtual Nullable<System.Guid> DeliveryTemplateId
		{
			get { return (Nullable<System.Guid>)GetValue((int)UserFieldIndex.DeliveryTemplateId, false); }
			set	{ SetValue((int)UserFieldIndex.DeliveryTemplateId, value, true); }
		}

		/// <summary>The DeliveryXml property of the Entity User (mapped on "User"."DeliveryXml").</summary>
		public virtual System.String DeliveryXml
		{
			get { return (System.String)GetValue((int)UserFieldIndex.DeliveryXml, true); }
			set	{ SetValue((int)UserFieldIndex.DeliveryXml, value, true); }
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'JobTicketTrackingEntity'.</summary>
		[TypeContained(typeof(JobTicketTrackingEntity))]
		public virtual EntityCollection<JobTicketTrackingEntity> JobTicketTracking
		{
			get
			{
				if(_jobTicketTracking==null)
				{
					_jobTicketTracking = new EntityCollection<JobTicketTrackingEntity>(EntityFactoryCache2.GetEntityFactory(typeof(JobTicketTrackingEntityFactory)));
				}
				return _jobTicketTracking;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'PrintStationStaffPortalEntity'.</summary>
		[TypeContained(typeof(PrintStationStaffPortalEntity))]
		public virtual EntityCollection<PrintStationStaffPortalEntity> PrintStationStaffPortal
		{
			get
			{
				if(_printStationStaffPortal==null)
				{
					_printStationStaffPortal = new EntityCollection<PrintStationStaffPortalEntity>(EntityFactoryCache2.GetEntityFactory(typeof(PrintStationStaffPortalEntityFactory)));
					_printStationStaffPortal.SetContainingEntityInfo(this, "User");
				}
				return _printStationStaffPortal;
			}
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
					_document.SetContainingEntityInfo(this, "User");
				}
				return _document;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'LibraryEntity'.</summary>
		[TypeContained(typeof(LibraryEntity))]
		public virtual EntityCollection<LibraryEntity> Library
		{
			get
			{
				if(_library==null)
				{
					_library = new EntityCollection<LibraryEntity>(EntityFactoryCache2.GetEntityFactory(typeof(LibraryEntityFactory)));
				}
				return _library;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'OrderEntity'.</summary>
		[TypeContained(typeof(OrderEntity))]
		public virtual EntityCollection<OrderEntity> Order_
		{
			get
			{
				if(_order_==null)
				{
					_order_ = new EntityCollection<OrderEntity>(EntityFactoryCache2.GetEntityFactory(typeof(OrderEntityFactory)));
				}
				return _order_;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'OrderEntity'.</summary>
		[TypeContained(typeof(OrderEntity))]
		public virtual EntityCollection<OrderEntity> Order
		{
			get
			{
				if(_order==null)
				{
					_order = new EntityCollection<OrderEntity>(EntityFactoryCache2.GetEntityFactory(typeof(OrderEntityFactory)));
					_order.SetContainingEntityInfo(this, "User");
				}
				return _order;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'OrderPriceTrackingEntity'.</summary>
		[TypeContained(typeof(OrderPriceTrackingEntity))]
		public virtual EntityCollection<OrderPriceTrackingEntity> OrderPriceTracking
		{
			get
			{
				if(_orderPriceTracking==null)
				{
					_orderPriceTracking = new EntityCollection<OrderPriceTrackingEntity>(EntityFactoryCache2.GetEntityFactory(typeof(OrderPriceTrackingEntityFactory)));
				}
				return _orderPriceTracking;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'OrderStatusTrackingEntity'.</summary>
		[TypeContained(typeof(OrderStatusTrackingEntity))]
		public virtual EntityCollection<OrderStatusTrackingEntity> OrderStatusTracking
		{
			get
			{
				if(_orderStatusTracking==null)
				{
					_orderStatusTracking = new EntityCollection<OrderStatusTrackingEntity>(EntityFactoryCache2.GetEntityFactory(typeof(OrderStatusTrackingEntityFactory)));
				}
				return _orderStatusTracking;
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
					_userLibrary.SetContainingEntityInfo(this, "User");
				}
				return _userLibrary;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'UserMediaTemplateEntity'.</summary>
		[TypeContained(typeof(UserMediaTemplateEntity))]
		public virtual EntityCollection<UserMediaTemplateEntity> UserMediaTemplate
		{
			get
			{
				if(_userMediaTemplate==null)
				{
					_userMediaTemplate = new EntityCollection<UserMediaTemplateEntity>(EntityFactoryCache2.GetEntityFactory(typeof(UserMediaTemplateEntityFactory)));
				}
				return _userMediaTemplate;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'UserTemplateLibraryEntity'.</summary>
		[TypeContained(typeof(UserTemplateLibraryEntity))]
		public virtual EntityCollection<UserTemplateLibraryEntity> UserTemplateLibrary
		{
			get
			{
				if(_userTemplateLibrary==null)
				{
					_userTemplateLibrary = new EntityCollection<UserTemplateLibraryEntity>(EntityFactoryCache2.GetEntityFactory(typeof(UserTemplateLibraryEntityFactory)));
				}
				return _userTemplateLibrary;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'DocumentStatusEntity'.</summary>
		[TypeContained(typeof(DocumentStatusEntity))]
		public virtual EntityCollection<DocumentStatusEntity> DocumentStatusCollectionViaDocument
		{
			get
			{
				if(_documentStatusCollectionViaDocument==null)
				{
					_documentStatusCollectionViaDocument = new EntityCollection<DocumentStatusEntity>(EntityFactoryCache2.GetEntityFactory(typeof(DocumentStatusEntityFactory)));
					_documentStatusCollectionViaDocument.IsReadOnly = true;
				}
				return _documentStatusCollectionViaDocument;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'FileTypeEntity'.</summary>
		[TypeContained(typeof(FileTypeEntity))]
		public virtual EntityCollection<FileTypeEntity> FileTypeCollectionViaDocument
		{
			get
			{
				if(_fileTypeCollectionViaDocument==null)
				{
					_fileTypeCollectionViaDocument = new EntityCollection<FileTypeEntity>(EntityFactoryCache2.GetEntityFactory(typeof(FileTypeEntityFactory)));
					_fileTypeCollectionViaDocument.IsReadOnly = true;
				}
				return _fileTypeCollectionViaDocument;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'LibraryEntity'.</summary>
		[TypeContained(typeof(LibraryEntity))]
		public virtual EntityCollection<LibraryEntity> LibraryCollectionViaUserLibrary
		{
			get
			{
				if(_libraryCollectionViaUserLibrary==null)
				{
					_libraryCollectionViaUserLibrary = new EntityCollection<LibraryEntity>(EntityFactoryCache2.GetEntityFactory(typeof(LibraryEntityFactory)));
					_libraryCollectionViaUserLibrary.IsReadOnly = true;
				}
				return _libraryCollectionViaUserLibrary;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'LibraryEntity'.</summary>
		[TypeContained(typeof(LibraryEntity))]
		public virtual EntityCollection<LibraryEntity> LibraryCollectionViaDocument
		{
			get
			{
				if(_libraryCollectionViaDocument==null)
				{
					_libraryCollectionViaDocument = new EntityCollection<LibraryEntity>(EntityFactoryCache2.GetEntityFactory(typeof(LibraryEntityFactory)));
					_libraryCollectionViaDocument.IsReadOnly = true;
				}
				return _libraryCollectionViaDocument;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'MediaTemplateEntity'.</summary>
		[TypeContained(typeof(MediaTemplateEntity))]
		public virtual EntityCollection<MediaTemplateEntity> MediaTemplateCollectionViaUserMediaTemplate
		{
			get
			{
				if(_mediaTemplateCollectionViaUserMediaTemplate==null)
				{
					_mediaTemplateCollectionViaUserMediaTemplate = new EntityCollection<MediaTemplateEntity>(EntityFactoryCache2.GetEntityFactory(typeof(MediaTemplateEntityFactory)));
					_mediaTemplateCollectionViaUserMediaTemplate.IsReadOnly = true;
				}
				return _mediaTemplateCollectionViaUserMediaTemplate;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'OrderEntity'.</summary>
		[TypeContained(typeof(OrderEntity))]
		public virtual EntityCollection<OrderEntity> OrderCollectionViaOrderPriceTracking
		{
			get
			{
				if(_orderCollectionViaOrderPriceTracking==null)
				{
					_orderCollectionViaOrderPriceTracking = new EntityCollection<OrderEntity>(EntityFactoryCache2.GetEntityFactory(typeof(OrderEntityFactory)));
					_orderCollectionViaOrderPriceTracking.IsReadOnly = true;
				}
				return _orderCollectionViaOrderPriceTracking;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'OrderEntity'.</summary>
		[TypeContained(typeof(OrderEntity))]
		public virtual EntityCollection<OrderEntity> OrderCollectionViaJobTicketTracking
		{
			get
			{
				if(_orderCollectionViaJobTicketTracking==null)
				{
					_orderCollectionViaJobTicketTracking = new EntityCollection<OrderEntity>(EntityFactoryCache2.GetEntityFactory(typeof(OrderEntityFactory)));
					_orderCollectionViaJobTicketTracking.IsReadOnly = true;
				}
				return _orderCollectionViaJobTicketTracking;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'OrderDetailEntity'.</summary>
		[TypeContained(typeof(OrderDetailEntity))]
		public virtual EntityCollection<OrderDetailEntity> OrderDetailCollectionViaOrderStatusTracking
		{
			get
			{
				if(_orderDetailCollectionViaOrderStatusTracking==null)
				{
					_orderDetailCollectionViaOrderStatusTracking = new EntityCollection<OrderDetailEntity>(EntityFactoryCache2.GetEntityFactory(typeof(OrderDetailEntityFactory)));
					_orderDetailCollectionViaOrderStatusTracking.IsReadOnly = true;
				}
				return _orderDetailCollectionViaOrderStatusTracking;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'OrderDetailEntity'.</summary>
		[TypeContained(typeof(OrderDetailEntity))]
		public virtual EntityCollection<OrderDetailEntity> OrderDetailCollectionViaJobTicketTracking
		{
			get
			{
				if(_orderDetailCollectionViaJobTicketTracking==null)
				{
					_orderDetailCollectionViaJobTicketTracking = new EntityCollection<OrderDetailEntity>(EntityFactoryCache2.GetEntityFactory(typeof(OrderDetailEntityFactory)));
					_orderDetailCollectionViaJobTicketTracking.IsReadOnly = true;
				}
				return _orderDetailCollectionViaJobTicketTracking;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'OrderDetailStatusEntity'.</summary>
		[TypeContained(typeof(OrderDetailStatusEntity))]
		public virtual EntityCollection<OrderDetailStatusEntity> OrderDetailStatusCollectionViaJobTicketTracking
		{
			get
			{
				if(_orderDetailStatusCollectionViaJobTicketTracking==null)
				{
					_orderDetailStatusCollectionViaJobTicketTracking = new EntityCollection<OrderDetailStatusEntity>(EntityFactoryCache2.GetEntityFactory(typeof(OrderDetailStatusEntityFactory)));
					_orderDetailStatusCollectionViaJobTicketTracking.IsReadOnly = true;
				}
				return _orderDetailStatusCollectionViaJobTicketTracking;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'OrderDetailStatusEntity'.</summary>
		[TypeContained(typeof(OrderDetailStatusEntity))]
		public virtual EntityCollection<OrderDetailStatusEntity> OrderDetailStatusCollectionViaOrderStatusTracking
		{
			get
			{
				if(_orderDetailStatusCollectionViaOrderStatusTracking==null)
				{
					_orderDetailStatusCollectionViaOrderStatusTracking = new EntityCollection<OrderDetailStatusEntity>(EntityFactoryCache2.GetEntityFactory(typeof(OrderDetailStatusEntityFactory)));
					_orderDetailStatusCollectionViaOrderStatusTracking.IsReadOnly = true;
				}
				return _orderDetailStatusCollectionViaOrderStatusTracking;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'PortalEntity'.</summary>
		[TypeContained(typeof(PortalEntity))]
		public virtual EntityCollection<PortalEntity> PortalCollectionViaPrintStationStaffPortal
		{
			get
			{
				if(_portalCollectionViaPrintStationStaffPortal==null)
				{
					_portalCollectionViaPrintStationStaffPortal = new EntityCollection<PortalEntity>(EntityFactoryCache2.GetEntityFactory(typeof(PortalEntityFactory)));
					_portalCollectionViaPrintStationStaffPortal.IsReadOnly = true;
				}
				return _portalCollectionViaPrintStationStaffPortal;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'PortalEntity'.</summary>
		[TypeContained(typeof(PortalEntity))]
		public virtual EntityCollection<PortalEntity> PortalCollectionViaOrder
		{
			get
			{
				if(_portalCollectionViaOrder==null)
				{
					_portalCollectionViaOrder = new EntityCollection<PortalEntity>(EntityFactoryCache2.GetEntityFactory(typeof(PortalEntityFactory)));
					_portalCollectionViaOrder.IsReadOnly = true;
				}
				return _portalCollectionViaOrder;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'PortalEntity'.</summary>
		[TypeContained(typeof(PortalEntity))]
		public virtual EntityCollection<PortalEntity> PortalCollectionViaJobTicketTracking
		{
			get
			{
				if(_portalCollectionViaJobTicketTracking==null)
				{
					_portalCollectionViaJobTicketTracking = new EntityCollection<PortalEntity>(EntityFactoryCache2.GetEntityFactory(typeof(PortalEntityFactory)));
					_portalCollectionViaJobTicketTracking.IsReadOnly = true;
				}
				return _portalCollectionViaJobTicketTracking;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'PortalEntity'.</summary>
		[TypeContained(typeof(PortalEntity))]
		public virtual EntityCollection<PortalEntity> PortalCollectionViaOrder_
		{
			get
			{
				if(_portalCollectionViaOrder_==null)
				{
					_portalCollectionViaOrder_ = new EntityCollection<PortalEntity>(EntityFactoryCache2.GetEntityFactory(typeof(PortalEntityFactory)));
					_portalCollectionViaOrder_.IsReadOnly = true;
				}
				return _portalCollectionViaOrder_;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'PrintstationEntity'.</summary>
		[TypeContained(typeof(PrintstationEntity))]
		public virtual EntityCollection<PrintstationEntity> PrintstationCollectionViaOrderStatusTracking
		{
			get
			{
				if(_printstationCollectionViaOrderStatusTracking==null)
				{
					_printstationCollectionViaOrderStatusTracking = new EntityCollection<PrintstationEntity>(EntityFactoryCache2.GetEntityFactory(typeof(PrintstationEntityFactory)));
					_printstationCollectionViaOrderStatusTracking.IsReadOnly = true;
				}
				return _printstationCollectionViaOrderStatusTracking;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'ProductEntity'.</summary>
		[TypeContained(typeof(ProductEntity))]
		public virtual EntityCollection<ProductEntity> ProductCollectionViaDocument
		{
			get
			{
				if(_productCollectionViaDocument==null)
				{
					_productCollectionViaDocument = new EntityCollection<ProductEntity>(EntityFactoryCache2.GetEntityFactory(typeof(ProductEntityFactory)));
					_productCollectionViaDocument.IsReadOnly = true;
				}
				return _productCollectionViaDocument;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'TemplateLibraryEntity'.</summary>
		[TypeContained(typeof(TemplateLibraryEntity))]
		public virtual EntityCollection<TemplateLibraryEntity> TemplateLibraryCollectionViaUserTemplateLibrary
		{
			get
			{
				if(_templateLibraryCollectionViaUserTemplateLibrary==null)
				{
					_templateLibraryCollectionViaUserTemplateLibrary = new EntityCollection<TemplateLibraryEntity>(EntityFactoryCache2.GetEntityFactory(typeof(TemplateLibraryEntityFactory)));
					_templateLibraryCollectionViaUserTemplateLibrary.IsReadOnly = true;
				}
				return _templateLibraryCollectionViaUserTemplateLibrary;
			}
		}

		/// <summary>Gets / sets related entity of type 'DeliveryTemplateEntity'.</summary>
		[Browsable(false)]
		public virtual DeliveryTemplateEntity DeliveryTemplate
		{
			get { return _deliveryTemplate; }
			set
			{
				if(value==null)
				{
					DesetupSyncDeliveryTemplate(true, true);
				}
				else
				{
					SetupSyncDeliveryTemplate(value);
				}
			}
		}

		/// <summary>Gets / sets related entity of type 'BasketEntity'.</summary>
		[Browsable(false)]
		public virtual BasketEntity Basket
		{
			get { return _basket; }
			set
			{
				if(value==null)
				{
					DesetupSyncBasket(true, true);
				}
				else
				{
					SetupSyncBasket(value);
				}
			}
		}

		/// <summary>Returns the EntityType enum value for this entity.</summary>
		[Browsable(false)]
		public virtual int LLBLGenProEntityTypeValue
		{
			get { return (int)Zalrivex.Skyline.EntityType.UserEntity; }
		}
		#endregion
	}
}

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
	/// <summary>Entity class which represents the entity 'OrderDetail'.</summary>
	[Serializable]
	public partial class OrderDetailEntity : CommonEntityBase, ISerializable
	{
		#region Class Member Declarations
		private EntityCollection<JobTicketTrackingEntity> _jobTicketTracking;
		private EntityCollection<OrderStatusTrackingEntity> _orderStatusTracking;
		private EntityCollection<OrderItemPriceTrackingEntity> _orderItemPriceTracking;
		private EntityCollection<PriceQuoteEntity> _priceQuote;
		private EntityCollection<PrintedTrackingEntity> _printedTracking;
		private EntityCollection<OrderEntity> _orderCollectionViaJobTicketTracking;
		private EntityCollection<OrderDetailStatusEntity> _orderDetailStatusCollectionViaOrderStatusTracking;
		private EntityCollection<OrderDetailStatusEntity> _orderDetailStatusCollectionViaJobTicketTracking;
		private EntityCollection<OrderPriceTrackingEntity> _orderPriceTrackingCollectionViaOrderItemPriceTracking;
		private EntityCollection<PortalEntity> _portalCollectionViaJobTicketTracking;
		private EntityCollection<PrintstationEntity> _printstationCollectionViaOrderStatusTracking;
		private EntityCollection<UserEntity> _userCollectionViaOrderStatusTracking;
		private EntityCollection<UserEntity> _userCollectionViaJobTicketTracking;
		private DocumentEntity _document;
		private OrderEntity _order;
		private OrderDetailStatusEntity _orderDetailStatus;
		private PrintstationEntity _printstation;
		private ProductEntity _product;
		private CurrentTrackedOrderDetailsEntity _currentTrackedOrderDetails;
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;
		#endregion

		/// <summary>Creates entity fields object for this entity.</summary>
		protected virtual IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.OrderDetailEntity);
		}

		/// <summary>Creates a new instance of the factory related to this entity.</summary>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(OrderDetailEntityFactory));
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
			_orderStatusTracking = null;
			_orderItemPriceTracking = null;
			_priceQuote = null;
			_printedTracking = null;
			_orderCollectionViaJobTicketTracking = null;
			_orderDetailStatusCollectionViaOrderStatusTracking = null;
			_orderDetailStatusCollectionViaJobTicketTracking = null;
			_orderPriceTrackingCollectionViaOrderItemPriceTracking = null;
			_portalCollectionViaJobTicketTracking = null;
			_printstationCollectionViaOrderStatusTracking = null;
			_userCollectionViaOrderStatusTracking = null;
			_userCollectionViaJobTicketTracking = null;
			_document = null;
			_order = null;
			_orderDetailStatus = null;
			_printstation = null;
			_product = null;
			_currentTrackedOrderDetails = null;
			OnInitClassMembersComplete();
		}

		/// <summary>Initializes the hashtables for the entity type and entity field custom properties.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			_fieldsCustomProperties.Add("OrderDetailId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("OrderId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("DocumentId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ProductId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("OrderDetailStatusId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("PrintstationId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Jdf", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ProductXml", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Price", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("HoleType", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("FrontCoverFrontCoating", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("FrontCoverBackCoating", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("FrontCoverPrintedSides", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("FrontCoverPrinterType", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("FrontCoverNumUp", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("BackCoverFrontCoating", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("BackCoverBackCoating", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("BackCoverPrintedSides", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("BackCoverPrinterType", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("BackCoverNumUp", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("PaperCopies", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ApprovalRequired", new Dictionary<string, string>());
		}

		/// <summary>Removes the sync logic for member _document</summary>
		private void DesetupSyncDocument(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity(_document, "Document", OrderDetailEntity.Relations.DocumentEntityUsingDocumentId, true, resetFKFields);
			_document = null;
		}

		/// <summary>Setup the sync logic for member _document</summary>
		private void SetupSyncDocument(IEntity2 relatedEntity)
		{
			if(!ReferenceEquals(_document, relatedEntity))
			{
				DesetupSyncDocument(true, false);
				_document = (DocumentEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity(_document, "Document", OrderDetailEntity.Relations.DocumentEntityUsingDocumentId, true);
			}
		}

		/// <summary>Removes the sync logic for member _order</summary>
		private void DesetupSyncOrder(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity(_order, "Order", OrderDetailEntity.Relations.OrderEntityUsingOrderId, true, resetFKFields);
			_order = null;
		}

		/// <summary>Setup the sync logic for member _order</summary>
		private void SetupSyncOrder(IEntity2 relatedEntity)
		{
			if(!ReferenceEquals(_order, relatedEntity))
			{
				DesetupSyncOrder(true, false);
				_order = (OrderEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity(_order, "Order", OrderDetailEntity.Relations.OrderEntityUsingOrderId, true);
			}
		}

		/// <summary>Removes the sync logic for member _orderDetailStatus</summary>
		private void DesetupSyncOrderDetailStatus(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity(_orderDetailStatus, "OrderDetailStatus", OrderDetailEntity.Relations.OrderDetailStatusEntityUsingOrderDetailStatusId, true, resetFKFields);
			_orderDetailStatus = null;
		}

		/// <summary>Setup the sync logic for member _orderDetailStatus</summary>
		private void SetupSyncOrderDetailStatus(IEntity2 relatedEntity)
		{
			if(!ReferenceEquals(_orderDetailStatus, relatedEntity))
			{
				DesetupSyncOrderDetailStatus(true, false);
				_orderDetailStatus = (OrderDetailStatusEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity(_orderDetailStatus, "OrderDetailStatus", OrderDetailEntity.Relations.OrderDetailStatusEntityUsingOrderDetailStatusId, true);
			}
		}

		/// <summary>Removes the sync logic for member _printstation</summary>
		private void DesetupSyncPrintstation(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity(_printstation, "Printstation", OrderDetailEntity.Relations.PrintstationEntityUsingPrintstationId, true, resetFKFields);
			_printstation = null;
		}

		/// <summary>Setup the sync logic for member _printstation</summary>
		private void SetupSyncPrintstation(IEntity2 relatedEntity)
		{
			if(!ReferenceEquals(_printstation, relatedEntity))
			{
				DesetupSyncPrintstation(true, false);
				_printstation = (PrintstationEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity(_printstation, "Printstation", OrderDetailEntity.Relations.PrintstationEntityUsingPrintstationId, true);
			}
		}

		/// <summary>Removes the sync logic for member _product</summary>
		private void DesetupSyncProduct(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity(_product, "Product", OrderDetailEntity.Relations.ProductEntityUsingProductId, true, resetFKFields);
			_product = null;
		}

		/// <summary>Setup the sync logic for member _product</summary>
		private void SetupSyncProduct(IEntity2 relatedEntity)
		{
			if(!ReferenceEquals(_product, relatedEntity))
			{
				DesetupSyncProduct(true, false);
				_product = (ProductEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity(_product, "Product", OrderDetailEntity.Relations.ProductEntityUsingProductId, true);
			}
		}

		/// <summary>Removes the sync logic for member _currentTrackedOrderDetails</summary>
		private void DesetupSyncCurrentTrackedOrderDetails(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity(_currentTrackedOrderDetails, "CurrentTrackedOrderDetails", OrderDetailEntity.Relations.CurrentTrackedOrderDetailsEntityUsingOrderDetailId, false, resetFKFields);
			_currentTrackedOrderDetails = null;
		}

		/// <summary>Setup the sync logic for member _currentTrackedOrderDetails</summary>
		private void SetupSyncCurrentTrackedOrderDetails(IEntity2 relatedEntity)
		{
			if(!ReferenceEquals(_currentTrackedOrderDetails, relatedEntity))
			{
				DesetupSyncCurrentTrackedOrderDetails(true, false);
				_currentTrackedOrderDetails = (CurrentTrackedOrderDetailsEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity(_currentTrackedOrderDetails, "CurrentTrackedOrderDetails", OrderDetailEntity.Relations.CurrentTrackedOrderDetailsEntityUsingOrderDetailId, false);
			}
		}

		#region Class Property Declarations
		/// <summary>The relations object holding all relations of this entity with other entity classes.</summary>
		public static OrderDetailRelations Relations
		{
			get { return new OrderDetailRelations(); }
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
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(DocumentEntityFactory))), OrderDetailEntity.Relations.DocumentEntityUsingDocumentId, (int)Zalrivex.Skyline.EntityType.OrderDetailEntity, (int)Zalrivex.Skyline.EntityType.DocumentEntity, 0, null, null, null, null, "Document", RelationType.ManyToOne);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'OrderEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathOrder
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(OrderEntityFactory))), OrderDetailEntity.Relations.OrderEntityUsingOrderId, (int)Zalrivex.Skyline.EntityType.OrderDetailEntity, (int)Zalrivex.Skyline.EntityType.OrderEntity, 0, null, null, null, null, "Order", RelationType.ManyToOne);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'OrderDetailStatusEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathOrderDetailStatus
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(OrderDetailStatusEntityFactory))), OrderDetailEntity.Relations.OrderDetailStatusEntityUsingOrderDetailStatusId, (int)Zalrivex.Skyline.EntityType.OrderDetailEntity, (int)Zalrivex.Skyline.EntityType.OrderDetailStatusEntity, 0, null, null, null, null, "OrderDetailStatus", RelationType.ManyToOne);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'PrintstationEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathPrintstation
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(PrintstationEntityFactory))), OrderDetailEntity.Relations.PrintstationEntityUsingPrintstationId, (int)Zalrivex.Skyline.EntityType.OrderDetailEntity, (int)Zalrivex.Skyline.EntityType.PrintstationEntity, 0, null, null, null, null, "Printstation", RelationType.ManyToOne);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'ProductEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathProduct
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(ProductEntityFactory))), OrderDetailEntity.Relations.ProductEntityUsingProductId, (int)Zalrivex.Skyline.EntityType.OrderDetailEntity, (int)Zalrivex.Skyline.EntityType.ProductEntity, 0, null, null, null, null, "Product", RelationType.ManyToOne);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'CurrentTrackedOrderDetailsEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathCurrentTrackedOrderDetails
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(CurrentTrackedOrderDetailsEntityFactory))), OrderDetailEntity.Relations.CurrentTrackedOrderDetailsEntityUsingOrderDetailId, (int)Zalrivex.Skyline.EntityType.OrderDetailEntity, (int)Zalrivex.Skyline.EntityType.CurrentTrackedOrderDetailsEntity, 0, null, null, null, null, "CurrentTrackedOrderDetails", RelationType.OneToOne);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'JobTicketTrackingEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathJobTicketTracking
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(JobTicketTrackingEntityFactory))), OrderDetailEntity.Relations.JobTicketTrackingEntityUsingOrderDetailId, (int)Zalrivex.Skyline.EntityType.OrderDetailEntity, (int)Zalrivex.Skyline.EntityType.JobTicketTrackingEntity, 0, null, null, null, null, "JobTicketTracking", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'OrderStatusTrackingEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathOrderStatusTracking
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(OrderStatusTrackingEntityFactory))), OrderDetailEntity.Relations.OrderStatusTrackingEntityUsingOrderDetailId, (int)Zalrivex.Skyline.EntityType.OrderDetailEntity, (int)Zalrivex.Skyline.EntityType.OrderStatusTrackingEntity, 0, null, null, null, null, "OrderStatusTracking", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'OrderItemPriceTrackingEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathOrderItemPriceTracking
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(OrderItemPriceTrackingEntityFactory))), OrderDetailEntity.Relations.OrderItemPriceTrackingEntityUsingOrderDetailId, (int)Zalrivex.Skyline.EntityType.OrderDetailEntity, (int)Zalrivex.Skyline.EntityType.OrderItemPriceTrackingEntity, 0, null, null, null, null, "OrderItemPriceTracking", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'PriceQuoteEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathPriceQuote
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(PriceQuoteEntityFactory))), OrderDetailEntity.Relations.PriceQuoteEntityUsingOrderDetailId, (int)Zalrivex.Skyline.EntityType.OrderDetailEntity, (int)Zalrivex.Skyline.EntityType.PriceQuoteEntity, 0, null, null, null, null, "PriceQuote", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'PrintedTrackingEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathPrintedTracking
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(PrintedTrackingEntityFactory))), OrderDetailEntity.Relations.PrintedTrackingEntityUsingOrderDetailId, (int)Zalrivex.Skyline.EntityType.OrderDetailEntity, (int)Zalrivex.Skyline.EntityType.PrintedTrackingEntity, 0, null, null, null, null, "PrintedTracking", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'OrderEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathOrderCollectionViaJobTicketTracking
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(OrderEntityFactory))), OrderDetailEntity.Relations.JobTicketTrackingEntityUsingOrderDetailId, JobTicketTrackingEntity.Relations.OrderEntityUsingOrderId, (int)Zalrivex.Skyline.EntityType.OrderDetailEntity, (int)Zalrivex.Skyline.EntityType.OrderEntity, 0, null, null, null, null, "OrderCollectionViaJobTicketTracking", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'OrderDetailStatusEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathOrderDetailStatusCollectionViaOrderStatusTracking
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(OrderDetailStatusEntityFactory))), OrderDetailEntity.Relations.OrderStatusTrackingEntityUsingOrderDetailId, OrderStatusTrackingEntity.Relations.OrderDetailStatusEntityUsingOrderDetailStatusId, (int)Zalrivex.Skyline.EntityType.OrderDetailEntity, (int)Zalrivex.Skyline.EntityType.OrderDetailStatusEntity, 0, null, null, null, null, "OrderDetailStatusCollectionViaOrderStatusTracking", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'OrderDetailStatusEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathOrderDetailStatusCollectionViaJobTicketTracking
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(OrderDetailStatusEntityFactory))), OrderDetailEntity.Relations.JobTicketTrackingEntityUsingOrderDetailId, JobTicketTrackingEntity.Relations.OrderDetailStatusEntityUsingOrderDetailStatusId, (int)Zalrivex.Skyline.EntityType.OrderDetailEntity, (int)Zalrivex.Skyline.EntityType.OrderDetailStatusEntity, 0, null, null, null, null, "OrderDetailStatusCollectionViaJobTicketTracking", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'OrderPriceTrackingEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathOrderPriceTrackingCollectionViaOrderItemPriceTracking
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(OrderPriceTrackingEntityFactory))), OrderDetailEntity.Relations.OrderItemPriceTrackingEntityUsingOrderDetailId, OrderItemPriceTrackingEntity.Relations.OrderPriceTrackingEntityUsingOrderPriceId, (int)Zalrivex.Skyline.EntityType.OrderDetailEntity, (int)Zalrivex.Skyline.EntityType.OrderPriceTrackingEntity, 0, null, null, null, null, "OrderPriceTrackingCollectionViaOrderItemPriceTracking", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'PortalEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathPortalCollectionViaJobTicketTracking
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(PortalEntityFactory))), OrderDetailEntity.Relations.JobTicketTrackingEntityUsingOrderDetailId, JobTicketTrackingEntity.Relations.PortalEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.OrderDetailEntity, (int)Zalrivex.Skyline.EntityType.PortalEntity, 0, null, null, null, null, "PortalCollectionViaJobTicketTracking", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'PrintstationEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathPrintstationCollectionViaOrderStatusTracking
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(PrintstationEntityFactory))), OrderDetailEntity.Relations.OrderStatusTrackingEntityUsingOrderDetailId, OrderStatusTrackingEntity.Relations.PrintstationEntityUsingPrinstationId, (int)Zalrivex.Skyline.EntityType.OrderDetailEntity, (int)Zalrivex.Skyline.EntityType.PrintstationEntity, 0, null, null, null, null, "PrintstationCollectionViaOrderStatusTracking", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'UserEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathUserCollectionViaOrderStatusTracking
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(UserEntityFactory))), OrderDetailEntity.Relations.OrderStatusTrackingEntityUsingOrderDetailId, OrderStatusTrackingEntity.Relations.UserEntityUsingUserId, (int)Zalrivex.Skyline.EntityType.OrderDetailEntity, (int)Zalrivex.Skyline.EntityType.UserEntity, 0, null, null, null, null, "UserCollectionViaOrderStatusTracking", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'UserEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathUserCollectionViaJobTicketTracking
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(UserEntityFactory))), OrderDetailEntity.Relations.JobTicketTrackingEntityUsingOrderDetailId, JobTicketTrackingEntity.Relations.UserEntityUsingUserId, (int)Zalrivex.Skyline.EntityType.OrderDetailEntity, (int)Zalrivex.Skyline.EntityType.UserEntity, 0, null, null, null, null, "UserCollectionViaJobTicketTracking", RelationType.ManyToMany);
			}
		}

		/// <summary>The OrderDetailId property of the Entity OrderDetail (mapped on "OrderDetail"."OrderDetailId").</summary>
		public virtual System.Guid OrderDetailId
		{
			get { return (System.Guid)GetValue((int)OrderDetailFieldIndex.OrderDetailId, true); }
			set	{ SetValue((int)OrderDetailFieldIndex.OrderDetailId, value, true); }
		}

		/// <summary>The OrderId property of the Entity OrderDetail (mapped on "OrderDetail"."OrderId").</summary>
		public virtual System.Guid OrderId
		{
			get { return (System.Guid)GetValue((int)OrderDetailFieldIndex.OrderId, true); }
			set	{ SetValue((int)OrderDetailFieldIndex.OrderId, value, true); }
		}

		/// <summary>The DocumentId property of the Entity OrderDetail (mapped on "OrderDetail"."DocumentId").</summary>
		public virtual Nullable<System.Guid> DocumentId
		{
			get { return (Nullable<System.Guid>)GetValue((int)OrderDetailFieldIndex.DocumentId, false); }
			set	{ SetValue((int)OrderDetailFieldIndex.DocumentId, value, true); }
		}

		/// <summary>The ProductId property of the Entity OrderDetail (mapped on "OrderDetail"."ProductID").</summary>
		public virtual Nullable<System.Guid> ProductId
		{
			get { return (Nullable<System.Guid>)GetValue((int)OrderDetailFieldIndex.ProductId, false); }
			set	{ SetValue((int)OrderDetailFieldIndex.ProductId, value, true); }
		}

		/// <summary>The OrderDetailStatusId property of the Entity OrderDetail (mapped on "OrderDetail"."OrderDetailStatusId").</summary>
		public virtual Nullable<System.Guid> OrderDetailStatusId
		{
			get { return (Nullable<System.Guid>)GetValue((int)OrderDetailFieldIndex.OrderDetailStatusId, false); }
			set	{ SetValue((int)OrderDetailFieldIndex.OrderDetailStatusId, value, true); }
		}

		/// <summary>The PrintstationId property of the Entity OrderDetail (mapped on "OrderDetail"."PrintstationId").</summary>
		public virtual Nullable<System.Guid> PrintstationId
		{
			get { return (Nullable<System.Guid>)GetValue((int)OrderDetailFieldIndex.PrintstationId, false); }
			set	{ SetValue((int)OrderDetailFieldIndex.PrintstationId, value, true); }
		}

		/// <summary>The Jdf property of the Entity OrderDetail (mapped on "OrderDetail"."Jdf").</summary>
		public virtual System.String Jdf
		{
			get { return (System.String)GetValue((int)OrderDetailFieldIndex.Jdf, true); }
			set	{ SetValue((int)OrderDetailFieldIndex.Jdf, value, true); }
		}

		/// <summary>The ProductXml property of the Entity OrderDetail (mapped on "OrderDetail"."ProductXml").</summary>
		public virtual System.String ProductXml
		{
			get { return (System.String)GetValue((int)OrderDetailFieldIndex.ProductXml, true); }
			set	{ SetValue((int)OrderDetailFieldIndex.ProductXml, value, true); }
		}

		/// <summary>The Price property of the Entity OrderDetail (mapped on "OrderDetail"."Price").</summary>
		public virtual Nullable<System.Decimal> Price
		{
			get { return (Nullable<System.Decimal>)GetValue((int)OrderDetailFieldIndex.Price, false); }
			set	{ SetValue((int)OrderDetailFieldIndex.Price, value, true); }
		}

		/// <summary>The HoleType property of the Entity OrderDetail (mapped on "OrderDetail"."HoleType").</summary>
		public virtual System.String HoleType
		{
			get { return (System.String)GetValue((int)OrderDetailFieldIndex.HoleType, true); }
			set	{ SetValue((int)OrderDetailFieldIndex.HoleType, value, true); }
		}

		/// <summary>The FrontCoverFrontCoating property of the Entity OrderDetail (mapped on "OrderDetail"."FrontCoverFrontCoating").</summary>
		public virtual System.String FrontCoverFrontCoating
		{
			get { return (System.String)GetValue((int)OrderDetailFieldIndex.FrontCoverFrontCoating, true); }
			set	{ SetValue((int)OrderDetailFieldIndex.FrontCoverFrontCoating, value, true); }
		}

		/// <summary>The FrontCoverBackCoating property of the Entity OrderDetail (mapped on "OrderDetail"."FrontCoverBackCoating").</summary>
		public virtual System.String FrontCoverBackCoating
		{
			get { return (System.String)GetValue((int)OrderDetailFieldIndex.FrontCoverBackCoating, true); }
			set	{ SetValue((int)OrderDetailFieldIndex.FrontCoverBackCoating, value, true); }
		}

		/// <summary>The FrontCoverPrintedSides property of the Entity OrderDetail (mapped on "OrderDetail"."FrontCoverPrintedSides").</summary>
		public virtual System.String FrontCoverPrintedSides
		{
			get { return (System.String)GetValue((int)OrderDetailFieldIndex.FrontCoverPrintedSides, true); }
			set	{ SetValue((int)OrderDetailFieldIndex.FrontCoverPrintedSides, value, true); }
		}

		/// <summary>The FrontCoverPrinterType property of the Entity OrderDetail (mapped on "OrderDetail"."FrontCoverPrinterType").</summary>
		public virtual System.String FrontCoverPrinterType
		{
			get { return (System.String)GetValue((int)OrderDetailFieldIndex.FrontCoverPrinterType, true); }
			set	{ SetValue((int)OrderDetailFieldIndex.FrontCoverPrinterType, value, true); }
		}

		/// <summary>The FrontCoverNumUp property of the Entity OrderDetail (mapped on "OrderDetail"."FrontCoverNumUp").</summary>
		public virtual System.String FrontCoverNumUp
		{
			get { return (System.String)GetValue((int)OrderDetailFieldIndex.FrontCoverNumUp, true); }
			set	{ SetValue((int)OrderDetailFieldIndex.FrontCoverNumUp, value, true); }
		}

		/// <summary>The BackCoverFrontCoating property of the Entity OrderDetail (mapped on "OrderDetail"."BackCoverFrontCoating").</summary>
		public virtual System.String BackCoverFrontCoating
		{
			get { return (System.String)GetValue((int)OrderDetailFieldIndex.BackCoverFrontCoating, true); }
			set	{ SetValue((int)OrderDetailFieldIndex.BackCoverFrontCoating, value, true); }
		}

		/// <summary>The BackCoverBackCoating property of the Entity OrderDetail (mapped on "OrderDetail"."BackCoverBackCoating").</summary>
		public virtual System.String BackCoverBackCoating
		{
			get { return (System.String)GetValue((int)OrderDetailFieldIndex.BackCoverBackCoating, true); }
			set	{ SetValue((int)OrderDetailFieldIndex.BackCoverBackCoating, value, true); }
		}

		/// <summary>The BackCoverPrintedSides property of the Entity OrderDetail (mapped on "OrderDetail"."BackCoverPrintedSides").</summary>
		public virtual System.String BackCoverPrintedSides
		{
			get { return (System.String)GetValue((int)OrderDetailFieldIndex.BackCoverPrintedSides, true); }
			set	{ SetValue((int)OrderDetailFieldIndex.BackCoverPrintedSides, value, true); }
		}

		/// <summary>The BackCoverPrinterType property of the Entity OrderDetail (mapped on "OrderDetail"."BackCoverPrinterType").</summary>
		public virtual System.String BackCoverPrinterType
		{
			get { return (System.String)GetValue((int)OrderDetailFieldIndex.BackCoverPrinterType, true); }
			set	{ SetValue((int)OrderDetailFieldIndex.BackCoverPrinterType, value, true); }
		}

		/// <summary>The BackCoverNumUp property of the Entity OrderDetail (mapped on "OrderDetail"."BackCoverNumUp").</summary>
		public virtual System.String BackCoverNumUp
		{
			get { return (System.String)GetValue((int)OrderDetailFieldIndex.BackCoverNumUp, true); }
			set	{ SetValue((int)OrderDetailFieldIndex.BackCoverNumUp, value, true); }
		}

		/// <summary>The PaperCopies property of the Entity OrderDetail (mapped on "OrderDetail"."PaperCopies").</summary>
		public virtual System.Boolean PaperCopies
		{
			get { return (System.Boolean)GetValue((int)OrderDetailFieldIndex.PaperCopies, true); }
			set	{ SetValue((int)OrderDetailFieldIndex.PaperCopies, value, true); }
		}

		/// <summary>The ApprovalRequired property of the Entity OrderDetail (mapped on "OrderDetail"."ApprovalRequired").</summary>
		public virtual System.Boolean ApprovalRequired
		{
			get { return (System.Boolean)GetValue((int)OrderDetailFieldIndex.ApprovalRequired, true); }
			set	{ SetValue((int)OrderDetailFieldIndex.ApprovalRequired, value, true); }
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

		/// <summary>Gets the EntityCollection with the related entities of type 'OrderItemPriceTrackingEntity'.</summary>
		[TypeContained(typeof(OrderItemPriceTrackingEntity))]
		public virtual EntityCollection<OrderItemPriceTrackingEntity> OrderItemPriceTracking
		{
			get
			{
				if(_orderItemPriceTracking==null)
				{
					_orderItemPriceTracking = new EntityCollection<OrderItemPriceTrackingEntity>(EntityFactoryCache2.GetEntityFactory(typeof(OrderItemPriceTrackingEntityFactory)));
				}
				return _orderItemPriceTracking;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'PriceQuoteEntity'.</summary>
		[TypeContained(typeof(PriceQuoteEntity))]
		public virtual EntityCollection<PriceQuoteEntity> PriceQuote
		{
			get
			{
				if(_priceQuote==null)
				{
					_priceQuote = new EntityCollection<PriceQuoteEntity>(EntityFactoryCache2.GetEntityFactory(typeof(PriceQuoteEntityFactory)));
				}
				return _priceQuote;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'PrintedTrackingEntity'.</summary>
		[TypeContained(typeof(PrintedTrackingEntity))]
		public virtual EntityCollection<PrintedTrackingEntity> PrintedTracking
		{
			get
			{
				if(_printedTracking==null)
				{
					_printedTracking = new EntityCollection<PrintedTrackingEntity>(EntityFactoryCache2.GetEntityFactory(typeof(PrintedTrackingEntityFactory)));
				}
				return _printedTracking;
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

		/// <summary>Gets the EntityCollection with the related entities of type 'OrderPriceTrackingEntity'.</summary>
		[TypeContained(typeof(OrderPriceTrackingEntity))]
		public virtual EntityCollection<OrderPriceTrackingEntity> OrderPriceTrackingCollectionViaOrderItemPriceTracking
		{
			get
			{
				if(_orderPriceTrackingCollectionViaOrderItemPriceTracking==null)
				{
					_orderPriceTrackingCollectionViaOrderItemPriceTracking = new EntityCollection<OrderPriceTrackingEntity>(EntityFactoryCache2.GetEntityFactory(typeof(OrderPriceTrackingEntityFactory)));
					_orderPriceTrackingCollectionViaOrderItemPriceTracking.IsReadOnly = true;
				}
				return _orderPriceTrackingCollectionViaOrderItemPriceTracking;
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

		/// <summary>Gets the EntityCollection with the related entities of type 'UserEntity'.</summary>
		[TypeContained(typeof(UserEntity))]
		public virtual EntityCollection<UserEntity> UserCollectionViaOrderStatusTracking
		{
			get
			{
				if(_userCollectionViaOrderStatusTracking==null)
				{
					_userCollectionViaOrderStatusTracking = new EntityCollection<UserEntity>(EntityFactoryCache2.GetEntityFactory(typeof(UserEntityFactory)));
					_userCollectionViaOrderStatusTracking.IsReadOnly = true;
				}
				return _userCollectionViaOrderStatusTracking;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'UserEntity'.</summary>
		[TypeContained(typeof(UserEntity))]
		public virtual EntityCollection<UserEntity> UserCollectionViaJobTicketTracking
		{
			get
			{
				if(_userCollectionViaJobTicketTracking==null)
				{
					_userCollectionViaJobTicketTracking = new EntityCollection<UserEntity>(EntityFactoryCache2.GetEntityFactory(typeof(UserEntityFactory)));
					_userCollectionViaJobTicketTracking.IsReadOnly = true;
				}
				return _userCollectionViaJobTicketTracking;
			}
		}

		/// <summary>Gets / sets related entity of type 'DocumentEntity'.</summary>
		[Browsable(false)]
		public virtual DocumentEntity Document
		{
			get { return _document; }
			set
			{
				if(value==null)
				{
					DesetupSyncDocument(true, true);
				}
				else
				{
					SetupSyncDocument(value);
				}
			}
		}

		/// <summary>Gets / sets related entity of type 'OrderEntity'.</summary>
		[Browsable(false)]
		public virtual OrderEntity Order
		{
			get { return _order; }
			set
			{
				if(value==null)
				{
					DesetupSyncOrder(true, true);
				}
				else
				{
					SetupSyncOrder(value);
				}
			}
		}

		/// <summary>Gets / sets related entity of type 'OrderDetailStatusEntity'.</summary>
		[Browsable(false)]
		public virtual OrderDetailStatusEntity OrderDetailStatus
		{
			get { return _orderDetailStatus; }
			set
			{
				if(value==null)
				{
					DesetupSyncOrderDetailStatus(true, true);
				}
				else
				{
					SetupSyncOrderDetailStatus(value);
				}
			}
		}

		/// <summary>Gets / sets related entity of type 'PrintstationEntity'.</summary>
		[Browsable(false)]
		public virtual PrintstationEntity Printstation
		{
			get { return _printstation; }
			set
			{
				if(value==null)
				{
					DesetupSyncPrintstation(true, true);
				}
				else
				{
					SetupSyncPrintstation(value);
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

		/// <summary>Gets / sets related entity of type 'CurrentTrackedOrderDetailsEntity'.</summary>
		[Browsable(false)]
		public virtual CurrentTrackedOrderDetailsEntity CurrentTrackedOrderDetails
		{
			get { return _currentTrackedOrderDetails; }
			set
			{
				if(value==null)
				{
					DesetupSyncCurrentTrackedOrderDetails(true, true);
				}
				else
				{
					SetupSyncCurrentTrackedOrderDetails(value);
				}
			}
		}

		/// <summary>Returns the EntityType enum value for this entity.</summary>
		[Browsable(false)]
		public virtual int LLBLGenProEntityTypeValue
		{
			get { return (int)Zalrivex.Skyline.EntityType.OrderDetailEntity; }
		}
		#endregion
	}
}

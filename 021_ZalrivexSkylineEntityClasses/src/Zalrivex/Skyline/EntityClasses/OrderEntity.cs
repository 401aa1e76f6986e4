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
	/// <summary>Entity class which represents the entity 'Order'.</summary>
	[Serializable]
	public partial class OrderEntity : CommonEntityBase, ISerializable
	{
		#region Class Member Declarations
		private EntityCollection<OrderDetailEntity> _orderDetail;
		private EntityCollection<DocumentEntity> _documentCollectionViaOrderDetail;
		private PortalEntity _portal;
		private UserEntity _user;
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;
		#endregion

		/// <summary>Static CTor for setting up custom property hashtables.</summary>
		static OrderEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary>CTor</summary>
		public OrderEntity() : base("OrderEntity")
		{
			InitClassEmpty(null, CreateFields());
		}

		/// <summary>CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public OrderEntity(IEntityFields2 fields) : base("OrderEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary>CTor</summary>
		/// <param name="validator">The custom validator object for this OrderEntity</param>
		public OrderEntity(IValidator validator) : base("OrderEntity")
		{
			InitClassEmpty(validator, CreateFields());
		}

		/// <summary>CTor</summary>
		public OrderEntity(System.Guid orderId) : base("OrderEntity")
		{
			InitClassEmpty(null, CreateFields());
			this.OrderId = orderId;
		}

		/// <summary>Protected CTor for deserialization</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected OrderEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				_orderDetail = (EntityCollection<OrderDetailEntity>)info.GetValue("_orderDetail", typeof(EntityCollection<OrderDetailEntity>));
				_documentCollectionViaOrderDetail = (EntityCollection<DocumentEntity>)info.GetValue("_documentCollectionViaOrderDetail", typeof(EntityCollection<DocumentEntity>));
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
			switch((OrderFieldIndex)fieldIndex)
			{
				case OrderFieldIndex.PortalId:
					DesetupSyncPortal(true, false);
					break;
				case OrderFieldIndex.UserId:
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
				case "OrderDetail":
					this.OrderDetail.Add((OrderDetailEntity)entity);
					break;
				case "DocumentCollectionViaOrderDetail":
					this.DocumentCollectionViaOrderDetail.IsReadOnly = false;
					this.DocumentCollectionViaOrderDetail.Add((DocumentEntity)entity);
					this.DocumentCollectionViaOrderDetail.IsReadOnly = true;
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
					toReturn.Add(OrderEntity.Relations.PortalEntityUsingPortalId);
					break;
				case "User":
					toReturn.Add(OrderEntity.Relations.UserEntityUsingUserId);
					break;
				case "OrderDetail":
					toReturn.Add(OrderEntity.Relations.OrderDetailEntityUsingOrderId);
					break;
				case "DocumentCollectionViaOrderDetail":
					toReturn.Add(OrderEntity.Relations.OrderDetailEntityUsingOrderId, "OrderEntity__", "OrderDetail_", JoinHint.None);
					toReturn.Add(OrderDetailEntity.Relations.DocumentEntityUsingDocumentId, "OrderDetail_", string.Empty, JoinHint.None);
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
				case "OrderDetail":
					this.OrderDetail.Add((OrderDetailEntity)relatedEntity);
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
				case "OrderDetail":
					this.PerformRelatedEntityRemoval(this.OrderDetail, relatedEntity, signalRelatedEntityManyToOne);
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
			toReturn.Add(this.OrderDetail);
			return toReturn;
		}

		/// <summary>Returns all relations of this entity.</summary>
		public override List<IEntityRelation> GetAllRelations()
		{
			return new OrderRelations().GetAllRelations();
		}

		/// <summary>ISerializable member. Does custom serialization so event handlers do not get serialized.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				info.AddValue("_orderDetail", ((_orderDetail!=null) && (_orderDetail.Count>0) && !this.MarkedForDeletion)?_orderDetail:null);
				info.AddValue("_documentCollectionViaOrderDetail", ((_documentCollectionViaOrderDetail!=null) && (_documentCollectionViaOrderDetail.Count>0) && !this.MarkedForDeletion)?_documentCollectionViaOrderDetail:null);
				info.AddValue("_portal", (!this.MarkedForDeletion?_portal:null));
				info.AddValue("_user", (!this.MarkedForDeletion?_user:null));
			}
			base.GetObjectData(info, context);
		}

		/// <summary>Returns a new IRelationPredicateBucket object which contains all the information to fetch the related entities of type 'OrderDetailEntity'.</summary>
		public virtual IRelationPredicateBucket GetRelationInfoOrderDetail()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(OrderDetailFields.OrderId, null, ComparisonOperator.Equal, this.OrderId));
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
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.OrderEntity);
		}

		/// <summary>Creates a new instance of the factory related to this entity.</summary>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(OrderEntityFactory));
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
			_orderDetail = null;
			_documentCollectionViaOrderDetail = null;
			_portal = null;
			_user = null;
			OnInitClassMembersComplete();
		}

		/// <summary>Initializes the hashtables for the entity type and entity field custom properties.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			_fieldsCustomProperties.Add("OrderId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("PortalId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("UserId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ApprovedBy", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("OrderDate", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ShortOrderId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ApprovalRequired", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("AwaitingQuote", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("PendingConfirmation", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("OrderComplete", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("CompletedDate", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Price", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("DeliveryPrice", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("PriorityPrice", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("AwaitingPayment", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("PaymentReceived", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("PaymentStatus", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("PayPalTxnID", new Dictionary<string, string>());
		}

		/// <summary>Removes the sync logic for member _portal</summary>
		private void DesetupSyncPortal(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity(_portal, "Portal", OrderEntity.Relations.PortalEntityUsingPortalId, true, resetFKFields);
			_portal = null;
		}

		/// <summary>Setup the sync logic for member _portal</summary>
		private void SetupSyncPortal(IEntity2 relatedEntity)
		{
			if(!ReferenceEquals(_portal, relatedEntity))
			{
				DesetupSyncPortal(true, false);
				_portal = (PortalEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity(_portal, "Portal", OrderEntity.Relations.PortalEntityUsingPortalId, true);
			}
		}

		/// <summary>Removes the sync logic for member _user</summary>
		private void DesetupSyncUser(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity(_user, "User", OrderEntity.Relations.UserEntityUsingUserId, true, resetFKFields);
			_user = null;
		}

		/// <summary>Setup the sync logic for member _user</summary>
		private void SetupSyncUser(IEntity2 relatedEntity)
		{
			if(!ReferenceEquals(_user, relatedEntity))
			{
				DesetupSyncUser(true, false);
				_user = (UserEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity(_user, "User", OrderEntity.Relations.UserEntityUsingUserId, true);
			}
		}

		#region Class Property Declarations
		/// <summary>The relations object holding all relations of this entity with other entity classes.</summary>
		public static OrderRelations Relations
		{
			get { return new OrderRelations(); }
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
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(PortalEntityFactory))), OrderEntity.Relations.PortalEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.OrderEntity, (int)Zalrivex.Skyline.EntityType.PortalEntity, 0, null, null, null, null, "Portal", RelationType.ManyToOne);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'UserEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathUser
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(UserEntityFactory))), OrderEntity.Relations.UserEntityUsingUserId, (int)Zalrivex.Skyline.EntityType.OrderEntity, (int)Zalrivex.Skyline.EntityType.UserEntity, 0, null, null, null, null, "User", RelationType.ManyToOne);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'OrderDetailEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathOrderDetail
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(OrderDetailEntityFactory))), OrderEntity.Relations.OrderDetailEntityUsingOrderId, (int)Zalrivex.Skyline.EntityType.OrderEntity, (int)Zalrivex.Skyline.EntityType.OrderDetailEntity, 0, null, null, null, null, "OrderDetail", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'DocumentEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathDocumentCollectionViaOrderDetail
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(DocumentEntityFactory))), OrderEntity.Relations.OrderDetailEntityUsingOrderId, OrderDetailEntity.Relations.DocumentEntityUsingDocumentId, (int)Zalrivex.Skyline.EntityType.OrderEntity, (int)Zalrivex.Skyline.EntityType.DocumentEntity, 0, null, null, null, null, "DocumentCollectionViaOrderDetail", RelationType.ManyToMany);
			}
		}

		/// <summary>The OrderId property of the Entity Order (mapped on "Order"."OrderId").</summary>
		public virtual System.Guid OrderId
		{
			get { return (System.Guid)GetValue((int)OrderFieldIndex.OrderId, true); }
			set	{ SetValue((int)OrderFieldIndex.OrderId, value, true); }
		}

		/// <summary>The PortalId property of the Entity Order (mapped on "Order"."PortalId").</summary>
		public virtual System.Guid PortalId
		{
			get { return (System.Guid)GetValue((int)OrderFieldIndex.PortalId, true); }
			set	{ SetValue((int)OrderFieldIndex.PortalId, value, true); }
		}

		/// <summary>The UserId property of the Entity Order (mapped on "Order"."UserId").</summary>
		public virtual System.Guid UserId
		{
			get { return (System.Guid)GetValue((int)OrderFieldIndex.UserId, true); }
			set	{ SetValue((int)OrderFieldIndex.UserId, value, true); }
		}

		/// <summary>The ApprovedBy property of the Entity Order (mapped on "Order"."ApprovedBy").</summary>
		public virtual Nullable<System.Guid> ApprovedBy
		{
			get { return (Nullable<System.Guid>)GetValue((int)OrderFieldIndex.ApprovedBy, false); }
			set	{ SetValue((int)OrderFieldIndex.ApprovedBy, value, true); }
		}

		/// <summary>The OrderDate property of the Entity Order (mapped on "Order"."OrderDate").</summary>
		public virtual System.DateTime OrderDate
		{
			get { return (System.DateTime)GetValue((int)OrderFieldIndex.OrderDate, true); }
			set	{ SetValue((int)OrderFieldIndex.OrderDate, value, true); }
		}

		/// <summary>The ShortOrderId property of the Entity Order (mapped on "Order"."ShortOrderId").</summary>
		public virtual System.String ShortOrderId
		{
			get { return (System.String)GetValue((int)OrderFieldIndex.ShortOrderId, true); }
			set	{ SetValue((int)OrderFieldIndex.ShortOrderId, value, true); }
		}

		/// <summary>The ApprovalRequired property of the Entity Order (mapped on "Order"."ApprovalRequired").</summary>
		public virtual Nullable<System.Boolean> ApprovalRequired
		{
			get { return (Nullable<System.Boolean>)GetValue((int)OrderFieldIndex.ApprovalRequired, false); }
			set	{ SetValue((int)OrderFieldIndex.ApprovalRequired, value, true); }
		}

		/// <summary>The AwaitingQuote property of the Entity Order (mapped on "Order"."AwaitingQuote").</summary>
		public virtual Nullable<System.Boolean> AwaitingQuote
		{
			get { return (Nullable<System.Boolean>)GetValue((int)OrderFieldIndex.AwaitingQuote, false); }
			set	{ SetValue((int)OrderFieldIndex.AwaitingQuote, value, true); }
		}

		/// <summary>The PendingConfirmation property of the Entity Order (mapped on "Order"."PendingConfirmation").</summary>
		public virtual Nullable<System.Boolean> PendingConfirmation
		{
			get { return (Nullable<System.Boolean>)GetValue((int)OrderFieldIndex.PendingConfirmation, false); }
			set	{ SetValue((int)OrderFieldIndex.PendingConfirmation, value, true); }
		}

		/// <summary>The OrderComplete property of the Entity Order (mapped on "Order"."OrderComplete").</summary>
		public virtual Nullable<System.Boolean> OrderComplete
		{
			get { return (Nullable<System.Boolean>)GetValue((int)OrderFieldIndex.OrderComplete, false); }
			set	{ SetValue((int)OrderFieldIndex.OrderComplete, value, true); }
		}

		/// <summary>The CompletedDate property of the Entity Order (mapped on "Order"."CompletedDate").</summary>
		public virtual Nullable<System.DateTime> CompletedDate
		{
			get { return (Nullable<System.DateTime>)GetValue((int)OrderFieldIndex.CompletedDate, false); }
			set	{ SetValue((int)OrderFieldIndex.CompletedDate, value, true); }
		}

		/// <summary>The Price property of the Entity Order (mapped on "Order"."Price").</summary>
		public virtual System.Decimal Price
		{
			get { return (System.Decimal)GetValue((int)OrderFieldIndex.Price, true); }
			set	{ SetValue((int)OrderFieldIndex.Price, value, true); }
		}

		/// <summary>The DeliveryPrice property of the Entity Order (mapped on "Order"."DeliveryPrice").</summary>
		public virtual System.Decimal DeliveryPrice
		{
			get { return (System.Decimal)GetValue((int)OrderFieldIndex.DeliveryPrice, true); }
			set	{ SetValue((int)OrderFieldIndex.DeliveryPrice, value, true); }
		}

		/// <summary>The PriorityPrice property of the Entity Order (mapped on "Order"."PriorityPrice").</summary>
		public virtual System.Decimal PriorityPrice
		{
			get { return (System.Decimal)GetValue((int)OrderFieldIndex.PriorityPrice, true); }
			set	{ SetValue((int)OrderFieldIndex.PriorityPrice, value, true); }
		}

		/// <summary>The AwaitingPayment property of the Entity Order (mapped on "Order"."AwaitingPayment").</summary>
		public virtual System.Boolean AwaitingPayment
		{
			get { return (System.Boolean)GetValue((int)OrderFieldIndex.AwaitingPayment, true); }
			set	{ SetValue((int)OrderFieldIndex.AwaitingPayment, value, true); }
		}

		/// <summary>The PaymentReceived property of the Entity Order (mapped on "Order"."PaymentReceived").</summary>
		public virtual System.Boolean PaymentReceived
		{
			get { return (System.Boolean)GetValue((int)OrderFieldIndex.PaymentReceived, true); }
			set	{ SetValue((int)OrderFieldIndex.PaymentReceived, value, true); }
		}

		/// <summary>The PaymentStatus property of the Entity Order (mapped on "Order"."PaymentStatus").</summary>
		public virtual System.String PaymentStatus
		{
			get { return (System.String)GetValue((int)OrderFieldIndex.PaymentStatus, true); }
			set	{ SetValue((int)OrderFieldIndex.PaymentStatus, value, true); }
		}

		/// <summary>The PayPalTxnID property of the Entity Order (mapped on "Order"."PayPalTxnID").</summary>
		public virtual System.String PayPalTxnID
		{
			get { return (System.String)GetValue((int)OrderFieldIndex.PayPalTxnID, true); }
			set	{ SetValue((int)OrderFieldIndex.PayPalTxnID, value, true); }
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'OrderDetailEntity'.</summary>
		[TypeContained(typeof(OrderDetailEntity))]
		public virtual EntityCollection<OrderDetailEntity> OrderDetail
		{
			get
			{
				if(_orderDetail==null)
				{
					_orderDetail = new EntityCollection<OrderDetailEntity>(EntityFactoryCache2.GetEntityFactory(typeof(OrderDetailEntityFactory)));
					_orderDetail.SetContainingEntityInfo(this, "Order");
				}
				return _orderDetail;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'DocumentEntity'.</summary>
		[TypeContained(typeof(DocumentEntity))]
		public virtual EntityCollection<DocumentEntity> DocumentCollectionViaOrderDetail
		{
			get
			{
				if(_documentCollectionViaOrderDetail==null)
				{
					_documentCollectionViaOrderDetail = new EntityCollection<DocumentEntity>(EntityFactoryCache2.GetEntityFactory(typeof(DocumentEntityFactory)));
					_documentCollectionViaOrderDetail.IsReadOnly = true;
				}
				return _documentCollectionViaOrderDetail;
			}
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
			get { return (int)Zalrivex.Skyline.EntityType.OrderEntity; }
		}
		#endregion
	}
}

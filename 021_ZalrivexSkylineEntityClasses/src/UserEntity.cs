/*
 * UserEntity is the LLBLGen Pro entity for a user row, and it also reads some user data from
 * ASP.NET Membership and Roles. It holds one entity collection per related table, plus a single
 * DeliveryTemplate and Basket reference. On deserialization it restores all of these and
 * re-attaches OnEntityAfterSave to the two single references. SetRelatedEntityProperty routes a
 * related entity to the right member by property name. Email and Locked ask the Membership
 * provider on every read, and the static IsMemberOf briefly swaps the process-wide
 * Roles.ApplicationName under a shared lock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Web.Security;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.HelperClasses;

namespace Zalrivex.Skyline.EntityClasses
{
    /// <summary>
    /// Entity class which represents the entity 'User'.<br/><br/>
    /// 
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlSchemaProviderAttribute("GetEntitySchema")]
    public partial class UserEntity : CommonEntityBase, ISerializable
	{
		/// <summary>
		/// Direct one-to-many collections come first. _order_ and _order hold the same entity type
		/// but are kept separate, and SetRelatedEntityProperty routes "Order_" and "Order" to them
		/// independently.
		/// </summary>
		private EntityCollection<DocumentEntity> _document;
		private EntityCollection<JobTicketTrackingEntity> _jobTicketTracking;
		private EntityCollection<LibraryEntity> _library;
		private EntityCollection<OrderEntity> _order_;
		private EntityCollection<OrderEntity> _order;
		private EntityCollection<OrderPriceTrackingEntity> _orderPriceTracking;
		private EntityCollection<OrderStatusTrackingEntity> _orderStatusTracking;
		private EntityCollection<PrintStationStaffPortalEntity> _printStationStaffPortal;
		private EntityCollection<UserLibraryEntity> _userLibrary;
		private EntityCollection<UserMediaTemplateEntity> _userMediaTemplate;
		private EntityCollection<UserTemplateLibraryEntity> _userTemplateLibrary;
		/// <summary>
		/// The "Via" collections reach entities through an intermediate table.
		/// SetRelatedEntityProperty treats them as read-only, unlocking each one only for the
		/// duration of a single Add.
		/// </summary>
		private EntityCollection<DocumentStatusEntity> _documentStatusCollectionViaDocument;
		private EntityCollection<FileTypeEntity> _fileTypeCollectionViaDocument;
		private EntityCollection<LibraryEntity> _libraryCollectionViaUserLibrary;
		private EntityCollection<LibraryEntity> _libraryCollectionViaDocument;
		private EntityCollection<MediaTemplateEntity> _mediaTemplateCollectionViaUserMediaTemplate;
		private EntityCollection<OrderEntity> _orderCollectionViaOrderPriceTracking;
		private EntityCollection<OrderEntity> _orderCollectionViaJobTicketTracking;
		private EntityCollection<OrderDetailEntity> _orderDetailCollectionViaOrderStatusTracking;
		private EntityCollection<OrderDetailEntity> _orderDetailCollectionViaJobTicketTracking;
		private EntityCollection<OrderDetailStatusEntity> _orderDetailStatusCollectionViaJobTicketTracking;
		private EntityCollection<OrderDetailStatusEntity> _orderDetailStatusCollectionViaOrderStatusTracking;
		private EntityCollection<PortalEntity> _portalCollectionViaPrintStationStaffPortal;
		private EntityCollection<PortalEntity> _portalCollectionViaOrder;
		private EntityCollection<PortalEntity> _portalCollectionViaJobTicketTracking;
		private EntityCollection<PortalEntity> _portalCollectionViaOrder_;
		private EntityCollection<PrintstationEntity> _printstationCollectionViaOrderStatusTracking;
		private EntityCollection<ProductEntity> _productCollectionViaDocument;
		private EntityCollection<TemplateLibraryEntity> _templateLibraryCollectionViaUserTemplateLibrary;
		/// <summary>
		/// These are the only single-valued related references. They are the two fields whose
		/// AfterSave event gets OnEntityAfterSave attached again after deserialization.
		/// </summary>
		private DeliveryTemplateEntity _deliveryTemplate;
		private BasketEntity _basket;
		/// <summary>
		/// These are static, so all UserEntity instances share them. They are filled once by the
		/// static constructor.
		/// </summary>
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;

		/// <summary> Static CTor for setting up custom property hashtables. Is executed before the first instance of this entity class or derived classes is constructed. </summary>
		static UserEntity()
		{
			// The runtime runs this once per AppDomain, before the first instance is created or
			// any static member is used, so the tables are ready before any instance code can read
			// them.
			SetupCustomPropertyHashtables();
		}

		/// <summary> CTor</summary>
		public UserEntity(): base("UserEntity")
		{
			// Runs with no validator and a freshly created fields object.
			InitClassEmpty(null, CreateFields());
		}

		/// <summary> CTor</summary>
		/// <param name="fields">Fields object. Will be owned by this entity.</param>
		public UserEntity(IEntityFields2 fields):base("UserEntity")
		{
			// Uses the given fields object as is instead of calling CreateFields.
			InitClassEmpty(null, fields);
		}

		/// <summary> CTor</summary>
		/// <param name="validator">The custom validator object for this UserEntity</param>
		public UserEntity(IValidator validator):base("UserEntity")
		{
			// Same as the default constructor, except that the given validator is passed to
			// initialization.
			InitClassEmpty(validator, CreateFields());
		}

		/// <summary> CTor</summary>
		/// <param name="userId">PK value for User which data should be fetched into this User object</param>
		public UserEntity(System.Guid userId):base("UserEntity")
		{
			InitClassEmpty(null, CreateFields());
			// The key is assigned only after InitClassEmpty has run. Nothing is fetched here; the
			// entity just carries the key value.
			UserId = userId;
		}

		/// <summary> CTor</summary>
		/// <param name="userId">PK value for User which data should be fetched into this User object</param>
		/// <param name="validator">The custom validator object for this UserEntity</param>
		public UserEntity(System.Guid userId, IValidator validator):base("UserEntity")
		{
			// Initialization with the validator comes first, and the key is set after it, in the
			// same order as the key-only constructor.
			InitClassEmpty(validator, CreateFields());
			UserId = userId;
		}

		/// <summary> Protected CTor for deserialization</summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected UserEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// When the optimization mode is Fast, none of the named values below are read and
			// FixupDeserialization is not called from this constructor. Only the base
			// constructor's work applies.
			if(SerializationHelper.Optimization != SD.LLBLGen.Pro.ORMSupportClasses.SerializationOptimization.Fast)
			{
				// SerializationInfo.GetValue throws SerializationException if a name is not
				// present, so every key string here must match the name the value was stored
				// under.
				_document = (EntityCollection<DocumentEntity>)info.GetValue("_document", typeof(EntityCollection<DocumentEntity>));
				_jobTicketTracking = (EntityCollection<JobTicketTrackingEntity>)info.GetValue("_jobTicketTracking", typeof(EntityCollection<JobTicketTrackingEntity>));
				_library = (EntityCollection<LibraryEntity>)info.GetValue("_library", typeof(EntityCollection<LibraryEntity>));
				_order_ = (EntityCollection<OrderEntity>)info.GetValue("_order_", typeof(EntityCollection<OrderEntity>));
				_order = (EntityCollection<OrderEntity>)info.GetValue("_order", typeof(EntityCollection<OrderEntity>));
				_orderPriceTracking = (EntityCollection<OrderPriceTrackingEntity>)info.GetValue("_orderPriceTracking", typeof(EntityCollection<OrderPriceTrackingEntity>));
				_orderStatusTracking = (EntityCollection<OrderStatusTrackingEntity>)info.GetValue("_orderStatusTracking", typeof(EntityCollection<OrderStatusTrackingEntity>));
				_printStationStaffPortal = (EntityCollection<PrintStationStaffPortalEntity>)info.GetValue("_printStationStaffPortal", typeof(EntityCollection<PrintStationStaffPortalEntity>));
				_userLibrary = (EntityCollection<UserLibraryEntity>)info.GetValue("_userLibrary", typeof(EntityCollection<UserLibraryEntity>));
				_userMediaTemplate = (EntityCollection<UserMediaTemplateEntity>)info.GetValue("_userMediaTemplate", typeof(EntityCollection<UserMediaTemplateEntity>));
				_userTemplateLibrary = (EntityCollection<UserTemplateLibraryEntity>)info.GetValue("_userTemplateLibrary", typeof(EntityCollection<UserTemplateLibraryEntity>));
				_documentStatusCollectionViaDocument = (EntityCollection<DocumentStatusEntity>)info.GetValue("_documentStatusCollectionViaDocument", typeof(EntityCollection<DocumentStatusEntity>));
				_fileTypeCollectionViaDocument = (EntityCollection<FileTypeEntity>)info.GetValue("_fileTypeCollectionViaDocument", typeof(EntityCollection<FileTypeEntity>));
				_libraryCollectionViaUserLibrary = (EntityCollection<LibraryEntity>)info.GetValue("_libraryCollectionViaUserLibrary", typeof(EntityCollection<LibraryEntity>));
				_libraryCollectionViaDocument = (EntityCollection<LibraryEntity>)info.GetValue("_libraryCollectionViaDocument", typeof(EntityCollection<LibraryEntity>));
				_mediaTemplateCollectionViaUserMediaTemplate = (EntityCollection<MediaTemplateEntity>)info.GetValue("_mediaTemplateCollectionViaUserMediaTemplate", typeof(EntityCollection<MediaTemplateEntity>));
				_orderCollectionViaOrderPriceTracking = (EntityCollection<OrderEntity>)info.GetValue("_orderCollectionViaOrderPriceTracking", typeof(EntityCollection<OrderEntity>));
				_orderCollectionViaJobTicketTracking = (EntityCollection<OrderEntity>)info.GetValue("_orderCollectionViaJobTicketTracking", typeof(EntityCollection<OrderEntity>));
				_orderDetailCollectionViaOrderStatusTracking = (EntityCollection<OrderDetailEntity>)info.GetValue("_orderDetailCollectionViaOrderStatusTracking", typeof(EntityCollection<OrderDetailEntity>));
				_orderDetailCollectionViaJobTicketTracking = (EntityCollection<OrderDetailEntity>)info.GetValue("_orderDetailCollectionViaJobTicketTracking", typeof(EntityCollection<OrderDetailEntity>));
				_orderDetailStatusCollectionViaJobTicketTracking = (EntityCollection<OrderDetailStatusEntity>)info.GetValue("_orderDetailStatusCollectionViaJobTicketTracking", typeof(EntityCollection<OrderDetailStatusEntity>));
				_orderDetailStatusCollectionViaOrderStatusTracking = (EntityCollection<OrderDetailStatusEntity>)info.GetValue("_orderDetailStatusCollectionViaOrderStatusTracking", typeof(EntityCollection<OrderDetailStatusEntity>));
				_portalCollectionViaPrintStationStaffPortal = (EntityCollection<PortalEntity>)info.GetValue("_portalCollectionViaPrintStationStaffPortal", typeof(EntityCollection<PortalEntity>));
				_portalCollectionViaOrder = (EntityCollection<PortalEntity>)info.GetValue("_portalCollectionViaOrder", typeof(EntityCollection<PortalEntity>));
				_portalCollectionViaJobTicketTracking = (EntityCollection<PortalEntity>)info.GetValue("_portalCollectionViaJobTicketTracking", typeof(EntityCollection<PortalEntity>));
				_portalCollectionViaOrder_ = (EntityCollection<PortalEntity>)info.GetValue("_portalCollectionViaOrder_", typeof(EntityCollection<PortalEntity>));
				_printstationCollectionViaOrderStatusTracking = (EntityCollection<PrintstationEntity>)info.GetValue("_printstationCollectionViaOrderStatusTracking", typeof(EntityCollection<PrintstationEntity>));
				_productCollectionViaDocument = (EntityCollection<ProductEntity>)info.GetValue("_productCollectionViaDocument", typeof(EntityCollection<ProductEntity>));
				_templateLibraryCollectionViaUserTemplateLibrary = (EntityCollection<TemplateLibraryEntity>)info.GetValue("_templateLibraryCollectionViaUserTemplateLibrary", typeof(EntityCollection<TemplateLibraryEntity>));
				// A null related entity is a valid stored value, so each single reference is
				// null-checked before its event is wired.
				_deliveryTemplate = (DeliveryTemplateEntity)info.GetValue("_deliveryTemplate", typeof(DeliveryTemplateEntity));
				if(_deliveryTemplate!=null)
				{
					// Subscribes this entity's OnEntityAfterSave to the restored template's
					// AfterSave, the same wiring the basket gets below.
					_deliveryTemplate.AfterSave += new EventHandler(OnEntityAfterSave);
				}
				_basket = (BasketEntity)info.GetValue("_basket", typeof(BasketEntity));
				if(_basket!=null)
				{
					_basket.AfterSave += new EventHandler(OnEntityAfterSave);
				}

				// This is called only after every collection and reference above has been
				// assigned, so the fixup sees the fully restored related data.
				base.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}

		/// <summary>Performs the desync setup when a FK field has been set. </summary>
		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			// Only DeliveryTemplateId is handled here. For example, a change to that field calls
			// DesetupSyncDeliveryTemplate(true, false). Any other field index is passed unchanged
			// to the base implementation.
			switch((UserFieldIndex)fieldIndex)
			{
				case UserFieldIndex.DeliveryTemplateId:
					DesetupSyncDeliveryTemplate(true, false);
					break;
				default:
					base.PerformDesyncSetupFKFieldChange(fieldIndex);
					break;
			}
		}

		/// <summary>Gets the inheritance info provider instance of the project this entity instance is located in.</summary>
		protected override IInheritanceInfoProvider GetInheritanceInfoProvider()
		{
			// Returns the shared singleton rather than a new provider per call.
			return InheritanceInfoProviderSingleton.GetInstance();
		}

		/// <summary>Sets a related entity property directly.</summary>
		/// <param name="propertyName">the name of the property to set the related entity to</param>
		/// <param name="entity">entity instance to set as the related entity of the property</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SetRelatedEntityProperty(string propertyName, IEntity2 entity)
		{
			// The property name must match exactly, since a C# string switch is case-sensitive. An
			// unknown name hits the default branch and is ignored without an error. A wrong entity
			// type for a known name throws InvalidCastException at the cast.
			switch(propertyName)
			{
				case "DeliveryTemplate":
					// Single-valued properties are replaced through their setter, while collection
					// properties below are appended to with Add.
					this.DeliveryTemplate = (DeliveryTemplateEntity)entity;
					break;
				case "Document":
					this.Document.Add((DocumentEntity)entity);
					break;
				case "JobTicketTracking":
					this.JobTicketTracking.Add((JobTicketTrackingEntity)entity);
					break;
				case "Library":
					this.Library.Add((LibraryEntity)entity);
					break;
				case "Order_":
					this.Order_.Add((OrderEntity)entity);
					break;
				case "Order":
					this.Order.Add((OrderEntity)entity);
					break;
				case "OrderPriceTracking":
					this.OrderPriceTracking.Add((OrderPriceTrackingEntity)entity);
					break;
				case "OrderStatusTracking":
					this.OrderStatusTracking.Add((OrderStatusTrackingEntity)entity);
					break;
				case "PrintStationStaffPortal":
					this.PrintStationStaffPortal.Add((PrintStationStaffPortalEntity)entity);
					break;
				case "UserLibrary":
					this.UserLibrary.Add((UserLibraryEntity)entity);
					break;
				case "UserMediaTemplate":
					this.UserMediaTemplate.Add((UserMediaTemplateEntity)entity);
					break;
				case "UserTemplateLibrary":
					this.UserTemplateLibrary.Add((UserTemplateLibraryEntity)entity);
					break;
				case "DocumentStatusCollectionViaDocument":
					// The Via collection is made writable just for this Add and then set read-only
					// again, so callers outside this method still see it as read-only.
					this.DocumentStatusCollectionViaDocument.IsReadOnly = false;
					this.DocumentStatusCollectionViaDocument.Add((DocumentStatusEntity)entity);
					this.DocumentStatusCollectionViaDocument.IsReadOnly = true;
					break;
				case "FileTypeCollectionViaDocument":
					this.FileTypeCollectionViaDocument.IsReadOnly = false;
					this.FileTypeCollectionViaDocument.Add((FileTypeEntity)entity);
					this.FileTypeCollectionViaDocument.IsReadOnly = true;
					break;
				case "LibraryCollectionViaUserLibrary":
					this.LibraryCollectionViaUserLibrary.IsReadOnly = false;
					this.LibraryCollectionViaUserLibrary.Add((LibraryEntity)entity);
					this.LibraryCollectionViaUserLibrary.IsReadOnly = true;
					break;
				case "LibraryCollectionViaDocument":
					this.LibraryCollectionViaDocument.IsReadOnly = false;
					this.LibraryCollectionViaDocument.Add((LibraryEntity)entity);
					this.LibraryCollectionViaDocument.IsReadOnly = true;
					break;
				case "MediaTemplateCollectionViaUserMediaTemplate":
					this.MediaTemplateCollectionViaUserMediaTemplate.IsReadOnly = false;
					this.MediaTemplateCollectionViaUserMediaTemplate.Add((MediaTemplateEntity)entity);
					this.MediaTemplateCollectionViaUserMediaTemplate.IsReadOnly = true;
					break;
				case "OrderCollectionViaOrderPriceTracking":
					this.OrderCollectionViaOrderPriceTracking.IsReadOnly = false;
					this.OrderCollectionViaOrderPriceTracking.Add((OrderEntity)entity);
					this.OrderCollectionViaOrderPriceTracking.IsReadOnly = true;
					break;
				case "OrderCollectionViaJobTicketTracking":
					this.OrderCollectionViaJobTicketTracking.IsReadOnly = false;
					this.OrderCollectionViaJobTicketTracking.Add((OrderEntity)entity);
					this.OrderCollectionViaJobTicketTracking.IsReadOnly = true;
					break;
				case "OrderDetailCollectionViaOrderStatusTracking":
					this.OrderDetailCollectionViaOrderStatusTracking.IsReadOnly = false;
					this.OrderDetailCollectionViaOrderStatusTracking.Add((OrderDetailEntity)entity);
					this.OrderDetailCollectionViaOrderStatusTracking.IsReadOnly = true;
					break;
				case "OrderDetailCollectionViaJobTicketTracking":
					this.OrderDetailCollectionViaJobTicketTracking.IsReadOnly = false;
					this.OrderDetailCollectionViaJobTicketTracking.Add((OrderDetailEntity)entity);
					this.OrderDetailCollectionViaJobTicketTracking.IsReadOnly = true;
					break;
				case "OrderDetailStatusCollectionViaJobTicketTracking":
					this.OrderDetailStatusCollectionViaJobTicketTracking.IsReadOnly = false;
					this.OrderDetailStatusCollectionViaJobTicketTracking.Add((OrderDetailStatusEntity)entity);
					this.OrderDetailStatusCollectionViaJobTicketTracking.IsReadOnly = true;
					break;
				case "OrderDetailStatusCollectionViaOrderStatusTracking":
					this.OrderDetailStatusCollectionViaOrderStatusTracking.IsReadOnly = false;
					this.OrderDetailStatusCollectionViaOrderStatusTracking.Add((OrderDetailStatusEntity)entity);
					this.OrderDetailStatusCollectionViaOrderStatusTracking.IsReadOnly = true;
					break;
				case "PortalCollectionViaPrintStationStaffPortal":
					this.PortalCollectionViaPrintStationStaffPortal.IsReadOnly = false;
					this.PortalCollectionViaPrintStationStaffPortal.Add((PortalEntity)entity);
					this.PortalCollectionViaPrintStationStaffPortal.IsReadOnly = true;
					break;
				case "PortalCollectionViaOrder":
					this.PortalCollectionViaOrder.IsReadOnly = false;
					this.PortalCollectionViaOrder.Add((PortalEntity)entity);
					this.PortalCollectionViaOrder.IsReadOnly = true;
					break;
				case "PortalCollectionViaJobTicketTracking":
					this.PortalCollectionViaJobTicketTracking.IsReadOnly = false;
					this.PortalCollectionViaJobTicketTracking.Add((PortalEntity)entity);
					this.PortalCollectionViaJobTicketTracking.IsReadOnly = true;
					break;
				case "PortalCollectionViaOrder_":
					this.PortalCollectionViaOrder_.IsReadOnly = false;
					this.PortalCollectionViaOrder_.Add((PortalEntity)entity);
					this.PortalCollectionViaOrder_.IsReadOnly = true;
					break;
				case "PrintstationCollectionViaOrderStatusTracking":
					this.PrintstationCollectionViaOrderStatusTracking.IsReadOnly = false;
					this.PrintstationCollectionViaOrderStatusTracking.Add((PrintstationEntity)entity);
					this.PrintstationCollectionViaOrderStatusTracking.IsReadOnly = true;
					break;
				case "ProductCollectionViaDocument":
					this.ProductCollectionViaDocument.IsReadOnly = false;
					this.ProductCollectionViaDocument.Add((ProductEntity)entity);
					this.ProductCollectionViaDocument.IsReadOnly = true;
					break;
				case "TemplateLibraryCollectionViaUserTemplateLibrary":
					this.TemplateLibraryCollectionViaUserTemplateLibrary.IsReadOnly = false;
					this.TemplateLibraryCollectionViaUserTemplateLibrary.Add((TemplateLibraryEntity)entity);
					this.TemplateLibraryCollectionViaUserTemplateLibrary.IsReadOnly = true;
					break;
				case "Basket":
					// Like DeliveryTemplate, this replaces the current reference rather than
					// adding to a collection.
					this.Basket = (BasketEntity)entity;
					break;
				default:
					break;
			}
		}

		/// <summary>Returns a collection of relations the entity has with other entities, related to the field with the specified name</summary>
		/// <param name="fieldName">Name of the field for which to get the relations it has</param>
		public override RelationCollection GetRelationsForFieldOfType(string fieldName)
		{
			// Forwards to GetRelationsForField with the same name and returns its result
			// unchanged.
			return GetRelationsForField(fieldName);
		}

		/// <summary> The Email property of the Entity User<br/><br/></summary>
		public virtual string Email
		{
			get
			{
				// Each read of Email asks the Membership provider for the user by UserName, with
				// nothing cached in between. Passing true marks the user as online, which updates
				// the provider's last-activity time.
				MembershipUser membershipUser = Membership.Provider.GetUser(this.UserName, true);
				if(membershipUser!=null)
				{
					return membershipUser.Email;
				}
				else
				{
					// If the provider finds no user with this UserName, Email returns an empty
					// string instead of null.
					return string.Empty;
				}
			}
		}

		/// <summary> The Locked property of the Entity User<br/><br/></summary>
		public virtual bool Locked
		{
			get
			{
				// This is the same provider lookup as Email, and it also passes true for
				// userIsOnline on every read.
				MembershipUser membershipUser = Membership.Provider.GetUser(this.UserName, true);
				if(membershipUser!=null)
				{
					return membershipUser.IsLockedOut;
				}
				else
				{
					// If no membership user exists, the user is reported as not locked out.
					return false;
				}
			}
		}

		/// <summary>
		/// Checks role membership through the ASP.NET Roles API. When applicationName is not empty
		/// it is written to Roles.ApplicationName, a static setting shared by the whole process, so
		/// the lookup is serialized and the previous value is put back once the check is done.
		/// An empty string leaves the current application name as it is. A null
		/// applicationName is not equal to string.Empty, so it is assigned as well.
		/// </summary>
		public static bool IsMemberOf(string userName, string role, string applicationName)
		{
			// The lock covers only callers of this method. Code elsewhere that sets
			// Roles.ApplicationName without taking _applicationNameLock is not serialized with it.
			lock (_applicationNameLock)
			{
				// The current name is read before the try block, so the finally block always has a
				// value to restore, even if the role check throws.
				string previousApplicationName = Roles.ApplicationName;
				try
				{
		            // Examples: "Sales" is assigned, checked, and then the earlier name is
		            // restored. string.Empty skips both the assignment and the restore, so the
		            // lookup uses whatever name is already set.
		            if (applicationName != string.Empty)
		            {
		                Roles.ApplicationName = applicationName;
		            }

		            // Any exception from Roles.IsUserInRole propagates to the caller, but the
		            // finally block still runs first.
		            bool value = Roles.IsUserInRole(userName, role);

					return value;
				}
				finally
				{
					// The restore uses the same condition as the assignment, so the name is put
					// back exactly when it was changed.
					if (applicationName != string.Empty)
						Roles.ApplicationName = previousApplicationName;
				}
			}
		}

		/// <summary>
		/// This is a single static lock object shared by every call to IsMemberOf. It is
		/// initialized as a static field before any call can use it, even though it is declared
		/// after the method.
		/// </summary>
		private static readonly object _applicationNameLock = new object();

	}
}

/*
 * Represents a Portal row as an entity. It carries collections of related entities, two single
 * related entities (membership provider and order number), and helpers that map a portal name to a
 * lowercase membership application name with a fixed prefix and back. A static constructor fills
 * two shared custom-property tables once for the type. Every public constructor runs
 * InitClassEmpty before anything else, and the key-taking ones then assign PortalId. The
 * deserialization constructor restores the related members by name only when serialization
 * optimization is not Fast, then hooks save events and calls FixupDeserialization. A change to the
 * MembershipProviderId foreign key detaches the referenced membership provider instead of going
 * through the base handling.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace Zalrivex.Skyline.EntityClasses
{
	/// <summary>
	/// Entity class which represents the entity 'Portal'. This class is partial to 
	/// allow adding user code which will not get overwritten by code regeneration.
	/// </summary>
	[Serializable]
	[System.Xml.Serialization.XmlSchemaProvider("GetEntitySchema")]	public partial class PortalEntity : CommonEntityBase, ISerializable
	{		
		#region Class Member Declarations
		/// <summary>
		/// Each collection below is restored in the deserialization constructor under a key string
		/// equal to its field name, so renaming one of these fields means changing that key string
		/// too.
		/// </summary>
		private Zalrivex.Skyline.HelperClasses.EntityCollection<BasketEntity> _basket;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<ConfigurationEntity> _configuration;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<DeliveryTemplateEntity> _deliveryTemplate;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<EmailTemplateEntity> _emailTemplate;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<ExternalAccountEntity> _externalAccount;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<JobTicketTrackingEntity> _jobTicketTracking;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<LanguageEntity> _language;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<LocalisationEntity> _localisation;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<OrderEntity> _order;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<OrderDetailStatusEntity> _orderDetailStatus;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<PortalDeliveryTemplateEntity> _portalDeliveryTemplate;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<PortalDeliveryTypeEntity> _portalDeliveryType;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<PortalExternalAccountEntity> _portalExternalAccount;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<PortalMenuEntity> _portalMenu;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<PortalPaymentProviderEntity> _portalPaymentProvider;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<PortalPricePartEntity> _portalPricePart;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<PortalProductEntity> _portalProduct;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<PortalThemeEntity> _portalTheme;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<PortalWatermarkEntity> _portalWatermark;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<PricePartEntity> _pricePart;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<PrintStationPortalEntity> _printStationPortal;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<PrintStationStaffPortalEntity> _printStationStaffPortal;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<ProductEntity> _product;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<ProductControlItemEntity> _productControlItem;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<ProductElementEntity> _productElement;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<ReportQueryEntity> _reportQuery;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<SecurityGroupEntity> _securityGroup;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<TemplateLibraryEntity> _templateLibrary;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<WebsiteEntity> _website;
		/// <summary>
		/// These members reuse entity types already held above, such as DeliveryTemplateEntity in
		/// both _deliveryTemplate and _deliveryTemplateCollectionViaPortalDeliveryTemplate, but
		/// each is a separate collection with its own serialization key and must not be merged with
		/// the other.
		/// </summary>
		private Zalrivex.Skyline.HelperClasses.EntityCollection<ConfigurationDataTypeEntity> _configurationDataTypeCollectionViaConfiguration;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<DeliveryTemplateEntity> _deliveryTemplateCollectionViaPortalDeliveryTemplate;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<DeliveryTypeEntity> _deliveryTypeCollectionViaPortalDeliveryType;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<ExternalAccountEntity> _externalAccountCollectionViaPortalExternalAccount;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<LanguageEntity> _languageCollectionViaLocalisation;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<MenuEntity> _menuCollectionViaPortalMenu;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<OrderEntity> _orderCollectionViaJobTicketTracking;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<OrderDetailEntity> _orderDetailCollectionViaJobTicketTracking;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<OrderDetailStatusEntity> _orderDetailStatusCollectionViaJobTicketTracking;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<PaymentProviderEntity> _paymentProviderCollectionViaPortalPaymentProvider;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<PricePartEntity> _pricePartCollectionViaPortalPricePart;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<PriceSectionEntity> _priceSectionCollectionViaPricePart;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<PrintstationEntity> _printstationCollectionViaPrintStationPortal;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<ProductEntity> _productCollectionViaPortalProduct;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<SecurityGroupNameEntity> _securityGroupNameCollectionViaSecurityGroup;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<UserEntity> _userCollectionViaPrintStationStaffPortal;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<UserEntity> _userCollectionViaJobTicketTracking;
		private Zalrivex.Skyline.HelperClasses.EntityCollection<WatermarkEntity> _watermarkCollectionViaPortalWatermark;
		/// <summary>
		/// Unlike the fields above, these are single references that may be null. After
		/// deserialization each non-null one gets OnEntityAfterSave subscribed to its AfterSave
		/// event. _membershipProvider is the reference detached when the MembershipProviderId field
		/// changes.
		/// </summary>
		private MembershipProviderEntity _membershipProvider;
		private OrderNumberEntity _orderNumber;
		#endregion

		#region Custom Portal attributes

		/// <summary>
		/// Both conversion methods match this prefix case-sensitively, so a name starting with
		/// "SKYLINE:" is not seen as prefixed and comes out as "skyline:skyline:..." after
		/// lowercasing.
		/// </summary>
		private const string ApplicationNamePrefix = "skyline:";

		/// <summary>
		/// Gets the field ApplicationName.
		/// </summary>
		public String ApplicationName
		{
			// Computed on every read from PortalName and never stored, so it always follows the
			// current portal name; for example PortalName "MyShop" gives "skyline:myshop". A null
			// PortalName makes the conversion throw NullReferenceException at the StartsWith call.
			get { return PortalEntity.ConvertPortalNameToMembershipApplicationName(this.PortalName); }
		}

		/// <summary>
		/// Adds the specified prefix to the portal name
		/// </summary>
		public static String ConvertPortalNameToMembershipApplicationName(string portalName)
		{
			// Adds the prefix only when it is missing, so running the method twice gives the same
			// result: "Shop" gives "skyline:shop", and "skyline:shop" stays "skyline:shop".
			string value;
			if (!portalName.StartsWith(ApplicationNamePrefix))
				value = ApplicationNamePrefix + portalName;
			else
				value = portalName;
			// Lowercasing happens after prefixing, so the whole result is lowercase and portal
			// names that differ only in case, such as "Shop" and "SHOP", map to the same
			// application name "skyline:shop". ToLower uses the current culture.
			value = value.ToLower();
			return value;
		}

		/// <summary>
		/// Removes the specified prefix from the portal name
		/// </summary>
		public static String ConvertApplicationNameToPortalName(string applicationName)
		{
			// Replace removes every occurrence of the prefix, not only a leading one, so
			// "skyline:a-skyline:b" becomes "a-b". Because of the lowercasing, a round trip loses
			// case: "MyShop" becomes "skyline:myshop" and then "myshop". A null argument throws
			// NullReferenceException.
			return applicationName.Replace(ApplicationNamePrefix, "").ToLower();
		}
		#endregion

		#region Static Custom Properties

		/// <summary>
		/// Static, so one set of tables is shared by every PortalEntity instance. It is filled by
		/// SetupCustomPropertyHashtables from the static constructor.
		/// </summary>
		static Dictionary<string, string> _customProperties;
		/// <summary>
		/// The outer key is a string and each value is its own string-to-string dictionary. Like
		/// _customProperties, it is static and populated once for the type.
		/// </summary>
		static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;
		#endregion


#region Custom Constructors

		/// <summary>
		/// The runtime runs a static constructor once, before the first instance is created or any
		/// static member is used, so both tables are set up before any code in this class can read
		/// them.
		/// </summary>
		static PortalEntity()
		{
			// This is the only call site here that fills the static tables.
			SetupCustomPropertyHashtables();
		}
		#endregion

		#region Class Constructors
		
		/// <summary>
		/// Initializes new "Portal" entity class
		/// </summary>
		public PortalEntity():base("PortalEntity")
		{
			// No validator is given, and the field set comes from CreateFields.
			InitClassEmpty(null, CreateFields());
		}

		/// <summary>
		/// Initializes new "Portal" entity class
		/// </summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public PortalEntity(IEntityFields2 fields):base("PortalEntity")
		{
			// The caller's field set is used as-is instead of a new one from CreateFields, so
			// whatever values it already holds become this entity's values.
			InitClassEmpty(null, fields);
		}

		/// <summary>
		/// Initializes new "Portal" entity class
		/// </summary>
		/// <param name = "validator"> Validator Object which will be used for validating this entity.</param>
		public PortalEntity(IValidator validator):base("PortalEntity")
		{
			// Same as the parameterless constructor, except that the given validator is passed to
			// InitClassEmpty.
			InitClassEmpty(validator, CreateFields());
		}
				
		/// <summary>
		/// Initializes new "Portal" entity class
		/// </summary>
		/// <param name = "portalId">PK Value for Portal which data should be fetched into this Portal object</param>
		public PortalEntity(System.Guid portalId):base("PortalEntity")
		{
			// InitClassEmpty must run first so the fields exist before PortalId is assigned on the
			// next line.
			InitClassEmpty(null, CreateFields());
			// Only the primary key is assigned here. Nothing is loaded in this constructor, so the
			// other fields keep their initial values until a fetch fills them.
			this.PortalId = portalId;
		}

		/// <summary>
		/// Initializes new "Portal" entity class
		/// </summary>
		/// <param name="portalId">PK Value for Portal which data should be fetched into this Portal object</param>
		/// <param name = "validator"> Validator Object which will be used for validating this entity.</param>
		public PortalEntity(System.Guid portalId, IValidator validator):base("PortalEntity")
		{
			// Same order as the single-argument key constructor: initialise with the validator and
			// new fields, then assign the key.
			InitClassEmpty(validator, CreateFields());
			this.PortalId = portalId;
		}

		/// <summary>Protected constructor for deserialization code.</summary>
		/// <param name="info">Info.</param>
		/// <param name="context">Context.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected PortalEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// Under Fast optimization this block is skipped entirely. No related collection or
			// reference is read here, and FixupDeserialization is not called by this constructor,
			// so these fields keep their default null values.
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				// Each GetValue looks up a key equal to the field name and casts to the declared
				// collection type. SerializationInfo.GetValue throws SerializationException when a
				// key is absent, so the stream must contain every key read below.
				_basket = (Zalrivex.Skyline.HelperClasses.EntityCollection<BasketEntity>)info.GetValue("_basket", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<BasketEntity>));
				_configuration = (Zalrivex.Skyline.HelperClasses.EntityCollection<ConfigurationEntity>)info.GetValue("_configuration", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<ConfigurationEntity>));
				_deliveryTemplate = (Zalrivex.Skyline.HelperClasses.EntityCollection<DeliveryTemplateEntity>)info.GetValue("_deliveryTemplate", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<DeliveryTemplateEntity>));
				_emailTemplate = (Zalrivex.Skyline.HelperClasses.EntityCollection<EmailTemplateEntity>)info.GetValue("_emailTemplate", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<EmailTemplateEntity>));
				_externalAccount = (Zalrivex.Skyline.HelperClasses.EntityCollection<ExternalAccountEntity>)info.GetValue("_externalAccount", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<ExternalAccountEntity>));
				_jobTicketTracking = (Zalrivex.Skyline.HelperClasses.EntityCollection<JobTicketTrackingEntity>)info.GetValue("_jobTicketTracking", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<JobTicketTrackingEntity>));
				_language = (Zalrivex.Skyline.HelperClasses.EntityCollection<LanguageEntity>)info.GetValue("_language", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<LanguageEntity>));
				_localisation = (Zalrivex.Skyline.HelperClasses.EntityCollection<LocalisationEntity>)info.GetValue("_localisation", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<LocalisationEntity>));
				_order = (Zalrivex.Skyline.HelperClasses.EntityCollection<OrderEntity>)info.GetValue("_order", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<OrderEntity>));
				_orderDetailStatus = (Zalrivex.Skyline.HelperClasses.EntityCollection<OrderDetailStatusEntity>)info.GetValue("_orderDetailStatus", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<OrderDetailStatusEntity>));
				_portalDeliveryTemplate = (Zalrivex.Skyline.HelperClasses.EntityCollection<PortalDeliveryTemplateEntity>)info.GetValue("_portalDeliveryTemplate", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<PortalDeliveryTemplateEntity>));
				_portalDeliveryType = (Zalrivex.Skyline.HelperClasses.EntityCollection<PortalDeliveryTypeEntity>)info.GetValue("_portalDeliveryType", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<PortalDeliveryTypeEntity>));
				_portalExternalAccount = (Zalrivex.Skyline.HelperClasses.EntityCollection<PortalExternalAccountEntity>)info.GetValue("_portalExternalAccount", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<PortalExternalAccountEntity>));
				_portalMenu = (Zalrivex.Skyline.HelperClasses.EntityCollection<PortalMenuEntity>)info.GetValue("_portalMenu", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<PortalMenuEntity>));
				_portalPaymentProvider = (Zalrivex.Skyline.HelperClasses.EntityCollection<PortalPaymentProviderEntity>)info.GetValue("_portalPaymentProvider", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<PortalPaymentProviderEntity>));
				_portalPricePart = (Zalrivex.Skyline.HelperClasses.EntityCollection<PortalPricePartEntity>)info.GetValue("_portalPricePart", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<PortalPricePartEntity>));
				_portalProduct = (Zalrivex.Skyline.HelperClasses.EntityCollection<PortalProductEntity>)info.GetValue("_portalProduct", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<PortalProductEntity>));
				_portalTheme = (Zalrivex.Skyline.HelperClasses.EntityCollection<PortalThemeEntity>)info.GetValue("_portalTheme", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<PortalThemeEntity>));
				_portalWatermark = (Zalrivex.Skyline.HelperClasses.EntityCollection<PortalWatermarkEntity>)info.GetValue("_portalWatermark", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<PortalWatermarkEntity>));
				_pricePart = (Zalrivex.Skyline.HelperClasses.EntityCollection<PricePartEntity>)info.GetValue("_pricePart", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<PricePartEntity>));
				_printStationPortal = (Zalrivex.Skyline.HelperClasses.EntityCollection<PrintStationPortalEntity>)info.GetValue("_printStationPortal", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<PrintStationPortalEntity>));
				_printStationStaffPortal = (Zalrivex.Skyline.HelperClasses.EntityCollection<PrintStationStaffPortalEntity>)info.GetValue("_printStationStaffPortal", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<PrintStationStaffPortalEntity>));
				_product = (Zalrivex.Skyline.HelperClasses.EntityCollection<ProductEntity>)info.GetValue("_product", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<ProductEntity>));
				_productControlItem = (Zalrivex.Skyline.HelperClasses.EntityCollection<ProductControlItemEntity>)info.GetValue("_productControlItem", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<ProductControlItemEntity>));
				_productElement = (Zalrivex.Skyline.HelperClasses.EntityCollection<ProductElementEntity>)info.GetValue("_productElement", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<ProductElementEntity>));
				_reportQuery = (Zalrivex.Skyline.HelperClasses.EntityCollection<ReportQueryEntity>)info.GetValue("_reportQuery", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<ReportQueryEntity>));
				_securityGroup = (Zalrivex.Skyline.HelperClasses.EntityCollection<SecurityGroupEntity>)info.GetValue("_securityGroup", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<SecurityGroupEntity>));
				_templateLibrary = (Zalrivex.Skyline.HelperClasses.EntityCollection<TemplateLibraryEntity>)info.GetValue("_templateLibrary", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<TemplateLibraryEntity>));
				_website = (Zalrivex.Skyline.HelperClasses.EntityCollection<WebsiteEntity>)info.GetValue("_website", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<WebsiteEntity>));
				// The reads continue in declaration order. Order is not required for name-based
				// lookup, but keeping it makes it easy to check that every field has a matching
				// read.
				_configurationDataTypeCollectionViaConfiguration = (Zalrivex.Skyline.HelperClasses.EntityCollection<ConfigurationDataTypeEntity>)info.GetValue("_configurationDataTypeCollectionViaConfiguration", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<ConfigurationDataTypeEntity>));
				_deliveryTemplateCollectionViaPortalDeliveryTemplate = (Zalrivex.Skyline.HelperClasses.EntityCollection<DeliveryTemplateEntity>)info.GetValue("_deliveryTemplateCollectionViaPortalDeliveryTemplate", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<DeliveryTemplateEntity>));
				_deliveryTypeCollectionViaPortalDeliveryType = (Zalrivex.Skyline.HelperClasses.EntityCollection<DeliveryTypeEntity>)info.GetValue("_deliveryTypeCollectionViaPortalDeliveryType", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<DeliveryTypeEntity>));
				_externalAccountCollectionViaPortalExternalAccount = (Zalrivex.Skyline.HelperClasses.EntityCollection<ExternalAccountEntity>)info.GetValue("_externalAccountCollectionViaPortalExternalAccount", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<ExternalAccountEntity>));
				_languageCollectionViaLocalisation = (Zalrivex.Skyline.HelperClasses.EntityCollection<LanguageEntity>)info.GetValue("_languageCollectionViaLocalisation", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<LanguageEntity>));
				_menuCollectionViaPortalMenu = (Zalrivex.Skyline.HelperClasses.EntityCollection<MenuEntity>)info.GetValue("_menuCollectionViaPortalMenu", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<MenuEntity>));
				_orderCollectionViaJobTicketTracking = (Zalrivex.Skyline.HelperClasses.EntityCollection<OrderEntity>)info.GetValue("_orderCollectionViaJobTicketTracking", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<OrderEntity>));
				_orderDetailCollectionViaJobTicketTracking = (Zalrivex.Skyline.HelperClasses.EntityCollection<OrderDetailEntity>)info.GetValue("_orderDetailCollectionViaJobTicketTracking", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<OrderDetailEntity>));
				_orderDetailStatusCollectionViaJobTicketTracking = (Zalrivex.Skyline.HelperClasses.EntityCollection<OrderDetailStatusEntity>)info.GetValue("_orderDetailStatusCollectionViaJobTicketTracking", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<OrderDetailStatusEntity>));
				_paymentProviderCollectionViaPortalPaymentProvider = (Zalrivex.Skyline.HelperClasses.EntityCollection<PaymentProviderEntity>)info.GetValue("_paymentProviderCollectionViaPortalPaymentProvider", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<PaymentProviderEntity>));
				_pricePartCollectionViaPortalPricePart = (Zalrivex.Skyline.HelperClasses.EntityCollection<PricePartEntity>)info.GetValue("_pricePartCollectionViaPortalPricePart", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<PricePartEntity>));
				_priceSectionCollectionViaPricePart = (Zalrivex.Skyline.HelperClasses.EntityCollection<PriceSectionEntity>)info.GetValue("_priceSectionCollectionViaPricePart", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<PriceSectionEntity>));
				_printstationCollectionViaPrintStationPortal = (Zalrivex.Skyline.HelperClasses.EntityCollection<PrintstationEntity>)info.GetValue("_printstationCollectionViaPrintStationPortal", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<PrintstationEntity>));
				_productCollectionViaPortalProduct = (Zalrivex.Skyline.HelperClasses.EntityCollection<ProductEntity>)info.GetValue("_productCollectionViaPortalProduct", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<ProductEntity>));
				_securityGroupNameCollectionViaSecurityGroup = (Zalrivex.Skyline.HelperClasses.EntityCollection<SecurityGroupNameEntity>)info.GetValue("_securityGroupNameCollectionViaSecurityGroup", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<SecurityGroupNameEntity>));
				_userCollectionViaPrintStationStaffPortal = (Zalrivex.Skyline.HelperClasses.EntityCollection<UserEntity>)info.GetValue("_userCollectionViaPrintStationStaffPortal", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<UserEntity>));
				_userCollectionViaJobTicketTracking = (Zalrivex.Skyline.HelperClasses.EntityCollection<UserEntity>)info.GetValue("_userCollectionViaJobTicketTracking", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<UserEntity>));
				_watermarkCollectionViaPortalWatermark = (Zalrivex.Skyline.HelperClasses.EntityCollection<WatermarkEntity>)info.GetValue("_watermarkCollectionViaPortalWatermark", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<WatermarkEntity>));
				// The stored reference may be null, and a null cast succeeds, so the check below
				// decides whether to subscribe.
				_membershipProvider = (MembershipProviderEntity)info.GetValue("_membershipProvider", typeof(MembershipProviderEntity));
				if(_membershipProvider != null)
				{
					// A save on the restored membership provider then raises OnEntityAfterSave on
					// this portal. Without the null check, a portal with no membership provider
					// would throw here.
					_membershipProvider.AfterSave += new EventHandler(OnEntityAfterSave);
				}
				// Handled the same way as _membershipProvider: read by name, then the save handler
				// is attached only when the value is non-null.
				_orderNumber = (OrderNumberEntity)info.GetValue("_orderNumber", typeof(OrderNumberEntity));
				if(_orderNumber != null)
				{
					_orderNumber.AfterSave += new EventHandler(OnEntityAfterSave);
				}
				// Runs after every collection and reference has been assigned, and receives the
				// field info provider singleton, so it sees this entity's fully restored state.
				this.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}
			
		#endregion

		/// <summary>Performs the desync setup when an FK field has been changed. The entity referenced based on the FK field will be dereferenced and sync info will be removed.</summary>
		/// <param name="fieldIndex">The fieldindex.</param>
		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			// MembershipProviderId is the only foreign key index this override handles itself.
			// Every other index goes to the base implementation.
			if(fieldIndex == (int)PortalFieldIndex.MembershipProviderId)
			{
				// Detaches the membership provider referenced through the old key value. The two
				// flags are passed to DesetupSyncMembershipProvider unchanged.
				DesetupSyncMembershipProvider(true, false);
				// Returning here keeps the base method from also handling the same field index.
				return;
			}
			// Any field index other than MembershipProviderId, including non-key fields, goes to
			// the base class unchanged.
			base.PerformDesyncSetupFKFieldChange(fieldIndex);
		}

		/// <summary>Gets the inheritance info provider instance of the project this entity instance is located in. </summary>
		/// <returns>ready to use inheritance info provider instance.</returns>
		protected override IInheritanceInfoProvider GetInheritanceInfoProvider()
		{
			// Returns the shared singleton on each call rather than building a new provider, so
			// every PortalEntity uses the same inheritance info provider.
			return InheritanceInfoProviderSingleton.GetInstance();
		}
    }
}

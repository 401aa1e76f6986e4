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
	/// <summary>Entity class which represents the entity 'Portal'.</summary>
	public partial class PortalEntity : CommonEntityBase, ISerializable
	{
		/// <summary>Initializes the class with empty data, as if it is a new Entity.</summary>
		private void InitClassEmpty(IValidator validator, IEntityFields2 fields)
		{
			base.InitClassEmptyCore(validator, fields ?? CreateFields());
			InitClassMembers();
		}

		/// <summary>Initializes the class members</summary>
		private void InitClassMembers()
		{
			_basket = null;
			_configuration = null;
			_deliveryTemplate = null;
			_emailTemplate = null;
			_externalAccount = null;
			_jobTicketTracking = null;
			_language = null;
			_localisation = null;
			_order = null;
			_orderDetailStatus = null;
			_portalDeliveryTemplate = null;
			_portalDeliveryType = null;
			_portalExternalAccount = null;
			_portalMenu = null;
			_portalPaymentProvider = null;
			_portalPricePart = null;
			_portalProduct = null;
			_portalTheme = null;
			_portalWatermark = null;
			_pricePart = null;
			_printStationPortal = null;
			_printStationStaffPortal = null;
			_product = null;
			_productControlItem = null;
			_productElement = null;
			_reportQuery = null;
			_securityGroup = null;
			_templateLibrary = null;
			_website = null;
			_configurationDataTypeCollectionViaConfiguration = null;
			_deliveryTemplateCollectionViaPortalDeliveryTemplate = null;
			_deliveryTypeCollectionViaPortalDeliveryType = null;
			_externalAccountCollectionViaPortalExternalAccount = null;
			_languageCollectionViaLocalisation = null;
			_menuCollectionViaPortalMenu = null;
			_orderCollectionViaJobTicketTracking = null;
			_orderDetailCollectionViaJobTicketTracking = null;
			_orderDetailStatusCollectionViaJobTicketTracking = null;
			_paymentProviderCollectionViaPortalPaymentProvider = null;
			_pricePartCollectionViaPortalPricePart = null;
			_priceSectionCollectionViaPricePart = null;
			_printstationCollectionViaPrintStationPortal = null;
			_productCollectionViaPortalProduct = null;
			_securityGroupNameCollectionViaSecurityGroup = null;
			_userCollectionViaPrintStationStaffPortal = null;
			_userCollectionViaJobTicketTracking = null;
			_watermarkCollectionViaPortalWatermark = null;
			_membershipProvider = null;
			_orderNumber = null;
			OnInitClassMembersComplete();
		}

		/// <summary>Initializes the hashtables for the entity type and entity field custom properties.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			_fieldsCustomProperties.Add("PortalId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("PortalName", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("MembershipProviderId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("MembershipProviderName", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Culture", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Default", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("HTTPS", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ExpiryDate", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("AutoDeleteDate", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("AwaitingUpdate", new Dictionary<string, string>());
		}

		/// <summary>Removes the sync logic for member _membershipProvider</summary>
		private void DesetupSyncMembershipProvider(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity(_membershipProvider, "MembershipProvider", PortalEntity.Relations.MembershipProviderEntityUsingMembershipProviderName, true, resetFKFields);
			_membershipProvider = null;
		}

		/// <summary>Setup the sync logic for member _membershipProvider</summary>
		private void SetupSyncMembershipProvider(IEntity2 relatedEntity)
		{
			if(!ReferenceEquals(_membershipProvider, relatedEntity))
			{
				DesetupSyncMembershipProvider(true, false);
				_membershipProvider = (MembershipProviderEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity(_membershipProvider, "MembershipProvider", PortalEntity.Relations.MembershipProviderEntityUsingMembershipProviderName, true);
			}
		}

		/// <summary>Removes the sync logic for member _orderNumber</summary>
		private void DesetupSyncOrderNumber(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity(_orderNumber, "OrderNumber", PortalEntity.Relations.OrderNumberEntityUsingPortalId, false, resetFKFields);
			_orderNumber = null;
		}

		/// <summary>Setup the sync logic for member _orderNumber</summary>
		private void SetupSyncOrderNumber(IEntity2 relatedEntity)
		{
			if(!ReferenceEquals(_orderNumber, relatedEntity))
			{
				DesetupSyncOrderNumber(true, false);
				_orderNumber = (OrderNumberEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity(_orderNumber, "OrderNumber", PortalEntity.Relations.OrderNumberEntityUsingPortalId, false);
			}
		}

		/// <summary>Gets the XML schema type of this entity (named by XmlSchemaProvider).</summary>
		public static System.Xml.XmlQualifiedName GetEntitySchema(System.Xml.Schema.XmlSchemaSet schemaSet)
		{
			return BuildEntitySchema(schemaSet, "PortalEntity");
		}

		#region Class Property Declarations
		/// <summary>The relations object holding all relations of this entity with other entity classes.</summary>
		public static PortalRelations Relations
		{
			get { return new PortalRelations(); }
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

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'MembershipProviderEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathMembershipProvider
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(MembershipProviderEntityFactory))), PortalEntity.Relations.MembershipProviderEntityUsingMembershipProviderName, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.MembershipProviderEntity, 0, null, null, null, null, "MembershipProvider", RelationType.ManyToOne);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'OrderNumberEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathOrderNumber
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(OrderNumberEntityFactory))), PortalEntity.Relations.OrderNumberEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.OrderNumberEntity, 0, null, null, null, null, "OrderNumber", RelationType.OneToOne);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'BasketEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathBasket
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(BasketEntityFactory))), PortalEntity.Relations.BasketEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.BasketEntity, 0, null, null, null, null, "Basket", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'ConfigurationEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathConfiguration
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(ConfigurationEntityFactory))), PortalEntity.Relations.ConfigurationEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.ConfigurationEntity, 0, null, null, null, null, "Configuration", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'DeliveryTemplateEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathDeliveryTemplate
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(DeliveryTemplateEntityFactory))), PortalEntity.Relations.DeliveryTemplateEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.DeliveryTemplateEntity, 0, null, null, null, null, "DeliveryTemplate", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'EmailTemplateEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathEmailTemplate
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(EmailTemplateEntityFactory))), PortalEntity.Relations.EmailTemplateEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.EmailTemplateEntity, 0, null, null, null, null, "EmailTemplate", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'ExternalAccountEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathExternalAccount
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(ExternalAccountEntityFactory))), PortalEntity.Relations.ExternalAccountEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.ExternalAccountEntity, 0, null, null, null, null, "ExternalAccount", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'JobTicketTrackingEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathJobTicketTracking
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(JobTicketTrackingEntityFactory))), PortalEntity.Relations.JobTicketTrackingEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.JobTicketTrackingEntity, 0, null, null, null, null, "JobTicketTracking", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'LanguageEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathLanguage
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(LanguageEntityFactory))), PortalEntity.Relations.LanguageEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.LanguageEntity, 0, null, null, null, null, "Language", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'LocalisationEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathLocalisation
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(LocalisationEntityFactory))), PortalEntity.Relations.LocalisationEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.LocalisationEntity, 0, null, null, null, null, "Localisation", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'OrderEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathOrder
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(OrderEntityFactory))), PortalEntity.Relations.OrderEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.OrderEntity, 0, null, null, null, null, "Order", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'OrderDetailStatusEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathOrderDetailStatus
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(OrderDetailStatusEntityFactory))), PortalEntity.Relations.OrderDetailStatusEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.OrderDetailStatusEntity, 0, null, null, null, null, "OrderDetailStatus", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'PortalDeliveryTemplateEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathPortalDeliveryTemplate
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(PortalDeliveryTemplateEntityFactory))), PortalEntity.Relations.PortalDeliveryTemplateEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.PortalDeliveryTemplateEntity, 0, null, null, null, null, "PortalDeliveryTemplate", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'PortalDeliveryTypeEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathPortalDeliveryType
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(PortalDeliveryTypeEntityFactory))), PortalEntity.Relations.PortalDeliveryTypeEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.PortalDeliveryTypeEntity, 0, null, null, null, null, "PortalDeliveryType", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'PortalExternalAccountEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathPortalExternalAccount
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(PortalExternalAccountEntityFactory))), PortalEntity.Relations.PortalExternalAccountEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.PortalExternalAccountEntity, 0, null, null, null, null, "PortalExternalAccount", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'PortalMenuEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathPortalMenu
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(PortalMenuEntityFactory))), PortalEntity.Relations.PortalMenuEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.PortalMenuEntity, 0, null, null, null, null, "PortalMenu", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'PortalPaymentProviderEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathPortalPaymentProvider
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(PortalPaymentProviderEntityFactory))), PortalEntity.Relations.PortalPaymentProviderEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.PortalPaymentProviderEntity, 0, null, null, null, null, "PortalPaymentProvider", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'PortalPricePartEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathPortalPricePart
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(PortalPricePartEntityFactory))), PortalEntity.Relations.PortalPricePartEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.PortalPricePartEntity, 0, null, null, null, null, "PortalPricePart", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'PortalProductEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathPortalProduct
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(PortalProductEntityFactory))), PortalEntity.Relations.PortalProductEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.PortalProductEntity, 0, null, null, null, null, "PortalProduct", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'PortalThemeEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathPortalTheme
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(PortalThemeEntityFactory))), PortalEntity.Relations.PortalThemeEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.PortalThemeEntity, 0, null, null, null, null, "PortalTheme", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'PortalWatermarkEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathPortalWatermark
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(PortalWatermarkEntityFactory))), PortalEntity.Relations.PortalWatermarkEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.PortalWatermarkEntity, 0, null, null, null, null, "PortalWatermark", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'PricePartEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathPricePart
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(PricePartEntityFactory))), PortalEntity.Relations.PricePartEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.PricePartEntity, 0, null, null, null, null, "PricePart", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'PrintStationPortalEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathPrintStationPortal
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(PrintStationPortalEntityFactory))), PortalEntity.Relations.PrintStationPortalEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.PrintStationPortalEntity, 0, null, null, null, null, "PrintStationPortal", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'PrintStationStaffPortalEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathPrintStationStaffPortal
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(PrintStationStaffPortalEntityFactory))), PortalEntity.Relations.PrintStationStaffPortalEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.PrintStationStaffPortalEntity, 0, null, null, null, null, "PrintStationStaffPortal", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'ProductEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathProduct
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(ProductEntityFactory))), PortalEntity.Relations.ProductEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.ProductEntity, 0, null, null, null, null, "Product", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'ProductControlItemEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathProductControlItem
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(ProductControlItemEntityFactory))), PortalEntity.Relations.ProductControlItemEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.ProductControlItemEntity, 0, null, null, null, null, "ProductControlItem", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'ProductElementEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathProductElement
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(ProductElementEntityFactory))), PortalEntity.Relations.ProductElementEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.ProductElementEntity, 0, null, null, null, null, "ProductElement", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'ReportQueryEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathReportQuery
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(ReportQueryEntityFactory))), PortalEntity.Relations.ReportQueryEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.ReportQueryEntity, 0, null, null, null, null, "ReportQuery", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'SecurityGroupEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathSecurityGroup
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(SecurityGroupEntityFactory))), PortalEntity.Relations.SecurityGroupEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.SecurityGroupEntity, 0, null, null, null, null, "SecurityGroup", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'TemplateLibraryEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathTemplateLibrary
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(TemplateLibraryEntityFactory))), PortalEntity.Relations.TemplateLibraryEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.TemplateLibraryEntity, 0, null, null, null, null, "TemplateLibrary", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'WebsiteEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathWebsite
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(WebsiteEntityFactory))), PortalEntity.Relations.WebsiteEntityUsingPortalId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.WebsiteEntity, 0, null, null, null, null, "Website", RelationType.OneToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'ConfigurationDataTypeEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathConfigurationDataTypeCollectionViaConfiguration
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(ConfigurationDataTypeEntityFactory))), PortalEntity.Relations.ConfigurationEntityUsingPortalId, ConfigurationEntity.Relations.ConfigurationDataTypeEntityUsingDataType, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.ConfigurationDataTypeEntity, 0, null, null, null, null, "ConfigurationDataTypeCollectionViaConfiguration", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'DeliveryTemplateEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathDeliveryTemplateCollectionViaPortalDeliveryTemplate
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(DeliveryTemplateEntityFactory))), PortalEntity.Relations.PortalDeliveryTemplateEntityUsingPortalId, PortalDeliveryTemplateEntity.Relations.DeliveryTemplateEntityUsingDeliveryTemplateId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.DeliveryTemplateEntity, 0, null, null, null, null, "DeliveryTemplateCollectionViaPortalDeliveryTemplate", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'DeliveryTypeEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathDeliveryTypeCollectionViaPortalDeliveryType
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(DeliveryTypeEntityFactory))), PortalEntity.Relations.PortalDeliveryTypeEntityUsingPortalId, PortalDeliveryTypeEntity.Relations.DeliveryTypeEntityUsingDeliveryTypeId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.DeliveryTypeEntity, 0, null, null, null, null, "DeliveryTypeCollectionViaPortalDeliveryType", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'ExternalAccountEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathExternalAccountCollectionViaPortalExternalAccount
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(ExternalAccountEntityFactory))), PortalEntity.Relations.PortalExternalAccountEntityUsingPortalId, PortalExternalAccountEntity.Relations.ExternalAccountEntityUsingExternalAccountId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.ExternalAccountEntity, 0, null, null, null, null, "ExternalAccountCollectionViaPortalExternalAccount", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'LanguageEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathLanguageCollectionViaLocalisation
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(LanguageEntityFactory))), PortalEntity.Relations.LocalisationEntityUsingPortalId, LocalisationEntity.Relations.LanguageEntityUsingLanguageId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.LanguageEntity, 0, null, null, null, null, "LanguageCollectionViaLocalisation", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'MenuEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathMenuCollectionViaPortalMenu
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(MenuEntityFactory))), PortalEntity.Relations.PortalMenuEntityUsingPortalId, PortalMenuEntity.Relations.MenuEntityUsingMenuId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.MenuEntity, 0, null, null, null, null, "MenuCollectionViaPortalMenu", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'OrderEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathOrderCollectionViaJobTicketTracking
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(OrderEntityFactory))), PortalEntity.Relations.JobTicketTrackingEntityUsingPortalId, JobTicketTrackingEntity.Relations.OrderEntityUsingOrderId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.OrderEntity, 0, null, null, null, null, "OrderCollectionViaJobTicketTracking", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'OrderDetailEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathOrderDetailCollectionViaJobTicketTracking
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(OrderDetailEntityFactory))), PortalEntity.Relations.JobTicketTrackingEntityUsingPortalId, JobTicketTrackingEntity.Relations.OrderDetailEntityUsingOrderDetailId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.OrderDetailEntity, 0, null, null, null, null, "OrderDetailCollectionViaJobTicketTracking", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'OrderDetailStatusEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathOrderDetailStatusCollectionViaJobTicketTracking
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(OrderDetailStatusEntityFactory))), PortalEntity.Relations.JobTicketTrackingEntityUsingPortalId, JobTicketTrackingEntity.Relations.OrderDetailStatusEntityUsingOrderDetailStatusId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.OrderDetailStatusEntity, 0, null, null, null, null, "OrderDetailStatusCollectionViaJobTicketTracking", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'PaymentProviderEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathPaymentProviderCollectionViaPortalPaymentProvider
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(PaymentProviderEntityFactory))), PortalEntity.Relations.PortalPaymentProviderEntityUsingPortalId, PortalPaymentProviderEntity.Relations.PaymentProviderEntityUsingPaymentProviderId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.PaymentProviderEntity, 0, null, null, null, null, "PaymentProviderCollectionViaPortalPaymentProvider", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'PricePartEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathPricePartCollectionViaPortalPricePart
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(PricePartEntityFactory))), PortalEntity.Relations.PortalPricePartEntityUsingPortalId, PortalPricePartEntity.Relations.PricePartEntityUsingPricePartId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.PricePartEntity, 0, null, null, null, null, "PricePartCollectionViaPortalPricePart", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'PriceSectionEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathPriceSectionCollectionViaPricePart
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(PriceSectionEntityFactory))), PortalEntity.Relations.PricePartEntityUsingPortalId, PricePartEntity.Relations.PriceSectionEntityUsingPriceSectionId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.PriceSectionEntity, 0, null, null, null, null, "PriceSectionCollectionViaPricePart", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'PrintstationEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathPrintstationCollectionViaPrintStationPortal
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(PrintstationEntityFactory))), PortalEntity.Relations.PrintStationPortalEntityUsingPortalId, PrintStationPortalEntity.Relations.PrintstationEntityUsingPrintStationId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.PrintstationEntity, 0, null, null, null, null, "PrintstationCollectionViaPrintStationPortal", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'ProductEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathProductCollectionViaPortalProduct
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(ProductEntityFactory))), PortalEntity.Relations.PortalProductEntityUsingPortalId, PortalProductEntity.Relations.ProductEntityUsingProductId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.ProductEntity, 0, null, null, null, null, "ProductCollectionViaPortalProduct", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'SecurityGroupNameEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathSecurityGroupNameCollectionViaSecurityGroup
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(SecurityGroupNameEntityFactory))), PortalEntity.Relations.SecurityGroupEntityUsingPortalId, SecurityGroupEntity.Relations.SecurityGroupNameEntityUsingSecurityGroupName, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.SecurityGroupNameEntity, 0, null, null, null, null, "SecurityGroupNameCollectionViaSecurityGroup", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'UserEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathUserCollectionViaPrintStationStaffPortal
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(UserEntityFactory))), PortalEntity.Relations.PrintStationStaffPortalEntityUsingPortalId, PrintStationStaffPortalEntity.Relations.UserEntityUsingUserId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.UserEntity, 0, null, null, null, null, "UserCollectionViaPrintStationStaffPortal", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'UserEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathUserCollectionViaJobTicketTracking
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(UserEntityFactory))), PortalEntity.Relations.JobTicketTrackingEntityUsingPortalId, JobTicketTrackingEntity.Relations.UserEntityUsingUserId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.UserEntity, 0, null, null, null, null, "UserCollectionViaJobTicketTracking", RelationType.ManyToMany);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'WatermarkEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathWatermarkCollectionViaPortalWatermark
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(WatermarkEntityFactory))), PortalEntity.Relations.PortalWatermarkEntityUsingPortalId, PortalWatermarkEntity.Relations.WatermarkEntityUsingWatermarkId, (int)Zalrivex.Skyline.EntityType.PortalEntity, (int)Zalrivex.Skyline.EntityType.WatermarkEntity, 0, null, null, null, null, "WatermarkCollectionViaPortalWatermark", RelationType.ManyToMany);
			}
		}

		/// <summary>The PortalId property of the Entity Portal (mapped on "Portal"."PortalId").</summary>
		public virtual System.Guid PortalId
		{
			get { return (System.Guid)GetValue((int)PortalFieldIndex.PortalId, true); }
			set	{ SetValue((int)PortalFieldIndex.PortalId, value, true); }
		}

		/// <summary>The PortalName property of the Entity Portal (mapped on "Portal"."PortalName").</summary>
		public virtual System.String PortalName
		{
			get { return (System.String)GetValue((int)PortalFieldIndex.PortalName, true); }
			set	{ SetValue((int)PortalFieldIndex.PortalName, value, true); }
		}

		/// <summary>The MembershipProviderId property of the Entity Portal (mapped on "Portal"."MembershipProviderId").</summary>
		public virtual Nullable<System.Guid> MembershipProviderId
		{
			get { return (Nullable<System.Guid>)GetValue((int)PortalFieldIndex.MembershipProviderId, false); }
			set	{ SetValue((int)PortalFieldIndex.MembershipProviderId, value, true); }
		}

		/// <summary>The MembershipProviderName property of the Entity Portal (mapped on "Portal"."MembershipProviderName").</summary>
		public virtual System.String MembershipProviderName
		{
			get { return (System.String)GetValue((int)PortalFieldIndex.MembershipProviderName, true); }
			set	{ SetValue((int)PortalFieldIndex.MembershipProviderName, value, true); }
		}

		/// <summary>The Culture property of the Entity Portal (mapped on "Portal"."Culture").</summary>
		public virtual System.String Culture
		{
			get { return (System.String)GetValue((int)PortalFieldIndex.Culture, true); }
			set	{ SetValue((int)PortalFieldIndex.Culture, value, true); }
		}

		/// <summary>The Default property of the Entity Portal (mapped on "Portal"."Default").</summary>
		public virtual System.Boolean Default
		{
			get { return (System.Boolean)GetValue((int)PortalFieldIndex.Default, true); }
			set	{ SetValue((int)PortalFieldIndex.Default, value, true); }
		}

		/// <summary>The HTTPS property of the Entity Portal (mapped on "Portal"."HTTPS").</summary>
		public virtual Nullable<System.Boolean> HTTPS
		{
			get { return (Nullable<System.Boolean>)GetValue((int)PortalFieldIndex.HTTPS, false); }
			set	{ SetValue((int)PortalFieldIndex.HTTPS, value, true); }
		}

		/// <summary>The ExpiryDate property of the Entity Portal (mapped on "Portal"."ExpiryDate").</summary>
		public virtual Nullable<System.DateTime> ExpiryDate
		{
			get { return (Nullable<System.DateTime>)GetValue((int)PortalFieldIndex.ExpiryDate, false); }
			set	{ SetValue((int)PortalFieldIndex.ExpiryDate, value, true); }
		}

		/// <summary>The AutoDeleteDate property of the Entity Portal (mapped on "Portal"."AutoDeleteDate").</summary>
		public virtual Nullable<System.DateTime> AutoDeleteDate
		{
			get { return (Nullable<System.DateTime>)GetValue((int)PortalFieldIndex.AutoDeleteDate, false); }
			set	{ SetValue((int)PortalFieldIndex.AutoDeleteDate, value, true); }
		}

		/// <summary>The AwaitingUpdate property of the Entity Portal (mapped on "Portal"."AwaitingUpdate").</summary>
		public virtual System.Boolean AwaitingUpdate
		{
			get { return (System.Boolean)GetValue((int)PortalFieldIndex.AwaitingUpdate, true); }
			set	{ SetValue((int)PortalFieldIndex.AwaitingUpdate, value, true); }
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'BasketEntity'.</summary>
		[TypeContained(typeof(BasketEntity))]
		public virtual EntityCollection<BasketEntity> Basket
		{
			get
			{
				if(_basket==null)
				{
					_basket = new EntityCollection<BasketEntity>(EntityFactoryCache2.GetEntityFactory(typeof(BasketEntityFactory)));
				}
				return _basket;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'ConfigurationEntity'.</summary>
		[TypeContained(typeof(ConfigurationEntity))]
		public virtual EntityCollection<ConfigurationEntity> Configuration
		{
			get
			{
				if(_configuration==null)
				{
					_configuration = new EntityCollection<ConfigurationEntity>(EntityFactoryCache2.GetEntityFactory(typeof(ConfigurationEntityFactory)));
				}
				return _configuration;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'DeliveryTemplateEntity'.</summary>
		[TypeContained(typeof(DeliveryTemplateEntity))]
		public virtual EntityCollection<DeliveryTemplateEntity> DeliveryTemplate
		{
			get
			{
				if(_deliveryTemplate==null)
				{
					_deliveryTemplate = new EntityCollection<DeliveryTemplateEntity>(EntityFactoryCache2.GetEntityFactory(typeof(DeliveryTemplateEntityFactory)));
				}
				return _deliveryTemplate;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'EmailTemplateEntity'.</summary>
		[TypeContained(typeof(EmailTemplateEntity))]
		public virtual EntityCollection<EmailTemplateEntity> EmailTemplate
		{
			get
			{
				if(_emailTemplate==null)
				{
					_emailTemplate = new EntityCollection<EmailTemplateEntity>(EntityFactoryCache2.GetEntityFactory(typeof(EmailTemplateEntityFactory)));
				}
				return _emailTemplate;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'ExternalAccountEntity'.</summary>
		[TypeContained(typeof(ExternalAccountEntity))]
		public virtual EntityCollection<ExternalAccountEntity> ExternalAccount
		{
			get
			{
				if(_externalAccount==null)
				{
					_externalAccount = new EntityCollection<ExternalAccountEntity>(EntityFactoryCache2.GetEntityFactory(typeof(ExternalAccountEntityFactory)));
				}
				return _externalAccount;
			}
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
					_jobTicketTracking.SetContainingEntityInfo(this, "Portal");
				}
				return _jobTicketTracking;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'LanguageEntity'.</summary>
		[TypeContained(typeof(LanguageEntity))]
		public virtual EntityCollection<LanguageEntity> Language
		{
			get
			{
				if(_language==null)
				{
					_language = new EntityCollection<LanguageEntity>(EntityFactoryCache2.GetEntityFactory(typeof(LanguageEntityFactory)));
				}
				return _language;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'LocalisationEntity'.</summary>
		[TypeContained(typeof(LocalisationEntity))]
		public virtual EntityCollection<LocalisationEntity> Localisation
		{
			get
			{
				if(_localisation==null)
				{
					_localisation = new EntityCollection<LocalisationEntity>(EntityFactoryCache2.GetEntityFactory(typeof(LocalisationEntityFactory)));
				}
				return _localisation;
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
					_order.SetContainingEntityInfo(this, "Portal");
				}
				return _order;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'OrderDetailStatusEntity'.</summary>
		[TypeContained(typeof(OrderDetailStatusEntity))]
		public virtual EntityCollection<OrderDetailStatusEntity> OrderDetailStatus
		{
			get
			{
				if(_orderDetailStatus==null)
				{
					_orderDetailStatus = new EntityCollection<OrderDetailStatusEntity>(EntityFactoryCache2.GetEntityFactory(typeof(OrderDetailStatusEntityFactory)));
				}
				return _orderDetailStatus;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'PortalDeliveryTemplateEntity'.</summary>
		[TypeContained(typeof(PortalDeliveryTemplateEntity))]
		public virtual EntityCollection<PortalDeliveryTemplateEntity> PortalDeliveryTemplate
		{
			get
			{
				if(_portalDeliveryTemplate==null)
				{
					_portalDeliveryTemplate = new EntityCollection<PortalDeliveryTemplateEntity>(EntityFactoryCache2.GetEntityFactory(typeof(PortalDeliveryTemplateEntityFactory)));
				}
				return _portalDeliveryTemplate;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'PortalDeliveryTypeEntity'.</summary>
		[TypeContained(typeof(PortalDeliveryTypeEntity))]
		public virtual EntityCollection<PortalDeliveryTypeEntity> PortalDeliveryType
		{
			get
			{
				if(_portalDeliveryType==null)
				{
					_portalDeliveryType = new EntityCollection<PortalDeliveryTypeEntity>(EntityFactoryCache2.GetEntityFactory(typeof(PortalDeliveryTypeEntityFactory)));
				}
				return _portalDeliveryType;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'PortalExternalAccountEntity'.</summary>
		[TypeContained(typeof(PortalExternalAccountEntity))]
		public virtual EntityCollection<PortalExternalAccountEntity> PortalExternalAccount
		{
			get
			{
				if(_portalExternalAccount==null)
				{
					_portalExternalAccount = new EntityCollection<PortalExternalAccountEntity>(EntityFactoryCache2.GetEntityFactory(typeof(PortalExternalAccountEntityFactory)));
				}
				return _portalExternalAccount;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'PortalMenuEntity'.</summary>
		[TypeContained(typeof(PortalMenuEntity))]
		public virtual EntityCollection<PortalMenuEntity> PortalMenu
		{
			get
			{
				if(_portalMenu==null)
				{
					_portalMenu = new EntityCollection<PortalMenuEntity>(EntityFactoryCache2.GetEntityFactory(typeof(PortalMenuEntityFactory)));
				}
				return _portalMenu;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'PortalPaymentProviderEntity'.</summary>
		[TypeContained(typeof(PortalPaymentProviderEntity))]
		public virtual EntityCollection<PortalPaymentProviderEntity> PortalPaymentProvider
		{
			get
			{
				if(_portalPaymentProvider==null)
				{
					_portalPaymentProvider = new EntityCollection<PortalPaymentProviderEntity>(EntityFactoryCache2.GetEntityFactory(typeof(PortalPaymentProviderEntityFactory)));
				}
				return _portalPaymentProvider;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'PortalPricePartEntity'.</summary>
		[TypeContained(typeof(PortalPricePartEntity))]
		public virtual EntityCollection<PortalPricePartEntity> PortalPricePart
		{
			get
			{
				if(_portalPricePart==null)
				{
					_portalPricePart = new EntityCollection<PortalPricePartEntity>(EntityFactoryCache2.GetEntityFactory(typeof(PortalPricePartEntityFactory)));
					_portalPricePart.SetContainingEntityInfo(this, "Portal");
				}
				return _portalPricePart;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'PortalProductEntity'.</summary>
		[TypeContained(typeof(PortalProductEntity))]
		public virtual EntityCollection<PortalProductEntity> PortalProduct
		{
			get
			{
				if(_portalProduct==null)
				{
					_portalProduct = new EntityCollection<PortalProductEntity>(EntityFactoryCache2.GetEntityFactory(typeof(PortalProductEntityFactory)));
				}
				return _portalProduct;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'PortalThemeEntity'.</summary>
		[TypeContained(typeof(PortalThemeEntity))]
		public virtual EntityCollection<PortalThemeEntity> PortalTheme
		{
			get
			{
				if(_portalTheme==null)
				{
					_portalTheme = new EntityCollection<PortalThemeEntity>(EntityFactoryCache2.GetEntityFactory(typeof(PortalThemeEntityFactory)));
				}
				return _portalTheme;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'PortalWatermarkEntity'.</summary>
		[TypeContained(typeof(PortalWatermarkEntity))]
		public virtual EntityCollection<PortalWatermarkEntity> PortalWatermark
		{
			get
			{
				if(_portalWatermark==null)
				{
					_portalWatermark = new EntityCollection<PortalWatermarkEntity>(EntityFactoryCache2.GetEntityFactory(typeof(PortalWatermarkEntityFactory)));
				}
				return _portalWatermark;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'PricePartEntity'.</summary>
		[TypeContained(typeof(PricePartEntity))]
		public virtual EntityCollection<PricePartEntity> PricePart
		{
			get
			{
				if(_pricePart==null)
				{
					_pricePart = new EntityCollection<PricePartEntity>(EntityFactoryCache2.GetEntityFactory(typeof(PricePartEntityFactory)));
				}
				return _pricePart;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'PrintStationPortalEntity'.</summary>
		[TypeContained(typeof(PrintStationPortalEntity))]
		public virtual EntityCollection<PrintStationPortalEntity> PrintStationPortal
		{
			get
			{
				if(_printStationPortal==null)
				{
					_printStationPortal = new EntityCollection<PrintStationPortalEntity>(EntityFactoryCache2.GetEntityFactory(typeof(PrintStationPortalEntityFactory)));
				}
				return _printStationPortal;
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
					_printStationStaffPortal.SetContainingEntityInfo(this, "Portal");
				}
				return _printStationStaffPortal;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'ProductEntity'.</summary>
		[TypeContained(typeof(ProductEntity))]
		public virtual EntityCollection<ProductEntity> Product
		{
			get
			{
				if(_product==null)
				{
					_product = new EntityCollection<ProductEntity>(EntityFactoryCache2.GetEntityFactory(typeof(ProductEntityFactory)));
				}
				return _product;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'ProductControlItemEntity'.</summary>
		[TypeContained(typeof(ProductControlItemEntity))]
		public virtual EntityCollection<ProductControlItemEntity> ProductControlItem
		{
			get
			{
				if(_productControlItem==null)
				{
					_productControlItem = new EntityCollection<ProductControlItemEntity>(EntityFactoryCache2.GetEntityFactory(typeof(ProductControlItemEntityFactory)));
				}
				return _productControlItem;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'ProductElementEntity'.</summary>
		[TypeContained(typeof(ProductElementEntity))]
		public virtual EntityCollection<ProductElementEntity> ProductElement
		{
			get
			{
				if(_productElement==null)
				{
					_productElement = new EntityCollection<ProductElementEntity>(EntityFactoryCache2.GetEntityFactory(typeof(ProductElementEntityFactory)));
				}
				return _productElement;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'ReportQueryEntity'.</summary>
		[TypeContained(typeof(ReportQueryEntity))]
		public virtual EntityCollection<ReportQueryEntity> ReportQuery
		{
			get
			{
				if(_reportQuery==null)
				{
					_reportQuery = new EntityCollection<ReportQueryEntity>(EntityFactoryCache2.GetEntityFactory(typeof(ReportQueryEntityFactory)));
				}
				return _reportQuery;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'SecurityGroupEntity'.</summary>
		[TypeContained(typeof(SecurityGroupEntity))]
		public virtual EntityCollection<SecurityGroupEntity> SecurityGroup
		{
			get
			{
				if(_securityGroup==null)
				{
					_securityGroup = new EntityCollection<SecurityGroupEntity>(EntityFactoryCache2.GetEntityFactory(typeof(SecurityGroupEntityFactory)));
				}
				return _securityGroup;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'TemplateLibraryEntity'.</summary>
		[TypeContained(typeof(TemplateLibraryEntity))]
		public virtual EntityCollection<TemplateLibraryEntity> TemplateLibrary
		{
			get
			{
				if(_templateLibrary==null)
				{
					_templateLibrary = new EntityCollection<TemplateLibraryEntity>(EntityFactoryCache2.GetEntityFactory(typeof(TemplateLibraryEntityFactory)));
				}
				return _templateLibrary;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'WebsiteEntity'.</summary>
		[TypeContained(typeof(WebsiteEntity))]
		public virtual EntityCollection<WebsiteEntity> Website
		{
			get
			{
				if(_website==null)
				{
					_website = new EntityCollection<WebsiteEntity>(EntityFactoryCache2.GetEntityFactory(typeof(WebsiteEntityFactory)));
				}
				return _website;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'ConfigurationDataTypeEntity'.</summary>
		[TypeContained(typeof(ConfigurationDataTypeEntity))]
		public virtual EntityCollection<ConfigurationDataTypeEntity> ConfigurationDataTypeCollectionViaConfiguration
		{
			get
			{
				if(_configurationDataTypeCollectionViaConfiguration==null)
				{
					_configurationDataTypeCollectionViaConfiguration = new EntityCollection<ConfigurationDataTypeEntity>(EntityFactoryCache2.GetEntityFactory(typeof(ConfigurationDataTypeEntityFactory)));
					_configurationDataTypeCollectionViaConfiguration.IsReadOnly = true;
				}
				return _configurationDataTypeCollectionViaConfiguration;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'DeliveryTemplateEntity'.</summary>
		[TypeContained(typeof(DeliveryTemplateEntity))]
		public virtual EntityCollection<DeliveryTemplateEntity> DeliveryTemplateCollectionViaPortalDeliveryTemplate
		{
			get
			{
				if(_deliveryTemplateCollectionViaPortalDeliveryTemplate==null)
				{
					_deliveryTemplateCollectionViaPortalDeliveryTemplate = new EntityCollection<DeliveryTemplateEntity>(EntityFactoryCache2.GetEntityFactory(typeof(DeliveryTemplateEntityFactory)));
					_deliveryTemplateCollectionViaPortalDeliveryTemplate.IsReadOnly = true;
				}
				return _deliveryTemplateCollectionViaPortalDeliveryTemplate;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'DeliveryTypeEntity'.</summary>
		[TypeContained(typeof(DeliveryTypeEntity))]
		public virtual EntityCollection<DeliveryTypeEntity> DeliveryTypeCollectionViaPortalDeliveryType
		{
			get
			{
				if(_deliveryTypeCollectionViaPortalDeliveryType==null)
				{
					_deliveryTypeCollectionViaPortalDeliveryType = new EntityCollection<DeliveryTypeEntity>(EntityFactoryCache2.GetEntityFactory(typeof(DeliveryTypeEntityFactory)));
					_deliveryTypeCollectionViaPortalDeliveryType.IsReadOnly = true;
				}
				return _deliveryTypeCollectionViaPortalDeliveryType;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'ExternalAccountEntity'.</summary>
		[TypeContained(typeof(ExternalAccountEntity))]
		public virtual EntityCollection<ExternalAccountEntity> ExternalAccountCollectionViaPortalExternalAccount
		{
			get
			{
				if(_externalAccountCollectionViaPortalExternalAccount==null)
				{
					_externalAccountCollectionViaPortalExternalAccount = new EntityCollection<ExternalAccountEntity>(EntityFactoryCache2.GetEntityFactory(typeof(ExternalAccountEntityFactory)));
					_externalAccountCollectionViaPortalExternalAccount.IsReadOnly = true;
				}
				return _externalAccountCollectionViaPortalExternalAccount;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'LanguageEntity'.</summary>
		[TypeContained(typeof(LanguageEntity))]
		public virtual EntityCollection<LanguageEntity> LanguageCollectionViaLocalisation
		{
			get
			{
				if(_languageCollectionViaLocalisation==null)
				{
					_languageCollectionViaLocalisation = new EntityCollection<LanguageEntity>(EntityFactoryCache2.GetEntityFactory(typeof(LanguageEntityFactory)));
					_languageCollectionViaLocalisation.IsReadOnly = true;
				}
				return _languageCollectionViaLocalisation;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'MenuEntity'.</summary>
		[TypeContained(typeof(MenuEntity))]
		public virtual EntityCollection<MenuEntity> MenuCollectionViaPortalMenu
		{
			get
			{
				if(_menuCollectionViaPortalMenu==null)
				{
					_menuCollectionViaPortalMenu = new EntityCollection<MenuEntity>(EntityFactoryCache2.GetEntityFactory(typeof(MenuEntityFactory)));
					_menuCollectionViaPortalMenu.IsReadOnly = true;
				}
				return _menuCollectionViaPortalMenu;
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

		/// <summary>Gets the EntityCollection with the related entities of type 'PaymentProviderEntity'.</summary>
		[TypeContained(typeof(PaymentProviderEntity))]
		public virtual EntityCollection<PaymentProviderEntity> PaymentProviderCollectionViaPortalPaymentProvider
		{
			get
			{
				if(_paymentProviderCollectionViaPortalPaymentProvider==null)
				{
					_paymentProviderCollectionViaPortalPaymentProvider = new EntityCollection<PaymentProviderEntity>(EntityFactoryCache2.GetEntityFactory(typeof(PaymentProviderEntityFactory)));
					_paymentProviderCollectionViaPortalPaymentProvider.IsReadOnly = true;
				}
				return _paymentProviderCollectionViaPortalPaymentProvider;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'PricePartEntity'.</summary>
		[TypeContained(typeof(PricePartEntity))]
		public virtual EntityCollection<PricePartEntity> PricePartCollectionViaPortalPricePart
		{
			get
			{
				if(_pricePartCollectionViaPortalPricePart==null)
				{
					_pricePartCollectionViaPortalPricePart = new EntityCollection<PricePartEntity>(EntityFactoryCache2.GetEntityFactory(typeof(PricePartEntityFactory)));
					_pricePartCollectionViaPortalPricePart.IsReadOnly = true;
				}
				return _pricePartCollectionViaPortalPricePart;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'PriceSectionEntity'.</summary>
		[TypeContained(typeof(PriceSectionEntity))]
		public virtual EntityCollection<PriceSectionEntity> PriceSectionCollectionViaPricePart
		{
			get
			{
				if(_priceSectionCollectionViaPricePart==null)
				{
					_priceSectionCollectionViaPricePart = new EntityCollection<PriceSectionEntity>(EntityFactoryCache2.GetEntityFactory(typeof(PriceSectionEntityFactory)));
					_priceSectionCollectionViaPricePart.IsReadOnly = true;
				}
				return _priceSectionCollectionViaPricePart;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'PrintstationEntity'.</summary>
		[TypeContained(typeof(PrintstationEntity))]
		public virtual EntityCollection<PrintstationEntity> PrintstationCollectionViaPrintStationPortal
		{
			get
			{
				if(_printstationCollectionViaPrintStationPortal==null)
				{
					_printstationCollectionViaPrintStationPortal = new EntityCollection<PrintstationEntity>(EntityFactoryCache2.GetEntityFactory(typeof(PrintstationEntityFactory)));
					_printstationCollectionViaPrintStationPortal.IsReadOnly = true;
				}
				return _printstationCollectionViaPrintStationPortal;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'ProductEntity'.</summary>
		[TypeContained(typeof(ProductEntity))]
		public virtual EntityCollection<ProductEntity> ProductCollectionViaPortalProduct
		{
			get
			{
				if(_productCollectionViaPortalProduct==null)
				{
					_productCollectionViaPortalProduct = new EntityCollection<ProductEntity>(EntityFactoryCache2.GetEntityFactory(typeof(ProductEntityFactory)));
					_productCollectionViaPortalProduct.IsReadOnly = true;
				}
				return _productCollectionViaPortalProduct;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'SecurityGroupNameEntity'.</summary>
		[TypeContained(typeof(SecurityGroupNameEntity))]
		public virtual EntityCollection<SecurityGroupNameEntity> SecurityGroupNameCollectionViaSecurityGroup
		{
			get
			{
				if(_securityGroupNameCollectionViaSecurityGroup==null)
				{
					_securityGroupNameCollectionViaSecurityGroup = new EntityCollection<SecurityGroupNameEntity>(EntityFactoryCache2.GetEntityFactory(typeof(SecurityGroupNameEntityFactory)));
					_securityGroupNameCollectionViaSecurityGroup.IsReadOnly = true;
				}
				return _securityGroupNameCollectionViaSecurityGroup;
			}
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'UserEntity'.</summary>
		[TypeContained(typeof(UserEntity))]
		public virtual EntityCollection<UserEntity> UserCollectionViaPrintStationStaffPortal
		{
			get
			{
				if(_userCollectionViaPrintStationStaffPortal==null)
				{
					_userCollectionViaPrintStationStaffPortal = new EntityCollection<UserEntity>(EntityFactoryCache2.GetEntityFactory(typeof(UserEntityFactory)));
					_userCollectionViaPrintStationStaffPortal.IsReadOnly = true;
				}
				return _userCollectionViaPrintStationStaffPortal;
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

		/// <summary>Gets the EntityCollection with the related entities of type 'WatermarkEntity'.</summary>
		[TypeContained(typeof(WatermarkEntity))]
		public virtual EntityCollection<WatermarkEntity> WatermarkCollectionViaPortalWatermark
		{
			get
			{
				if(_watermarkCollectionViaPortalWatermark==null)
				{
					_watermarkCollectionViaPortalWatermark = new EntityCollection<WatermarkEntity>(EntityFactoryCache2.GetEntityFactory(typeof(WatermarkEntityFactory)));
					_watermarkCollectionViaPortalWatermark.IsReadOnly = true;
				}
				return _watermarkCollectionViaPortalWatermark;
			}
		}

		/// <summary>Gets / sets related entity of type 'MembershipProviderEntity'.</summary>
		[Browsable(false)]
		public virtual MembershipProviderEntity MembershipProvider
		{
			get { return _membershipProvider; }
			set
			{
				if(value==null)
				{
					DesetupSyncMembershipProvider(true, true);
				}
				else
				{
					SetupSyncMembershipProvider(value);
				}
			}
		}

		/// <summary>Gets / sets related entity of type 'OrderNumberEntity'.</summary>
		[Browsable(false)]
		public virtual OrderNumberEntity OrderNumber
		{
			get { return _orderNumber; }
			set
			{
				if(value==null)
				{
					DesetupSyncOrderNumber(true, true);
				}
				else
				{
					SetupSyncOrderNumber(value);
				}
			}
		}

		/// <summary>Returns the EntityType enum value for this entity.</summary>
		[Browsable(false)]
		public virtual int LLBLGenProEntityTypeValue
		{
			get { return (int)Zalrivex.Skyline.EntityType.PortalEntity; }
		}
		#endregion
	}
}

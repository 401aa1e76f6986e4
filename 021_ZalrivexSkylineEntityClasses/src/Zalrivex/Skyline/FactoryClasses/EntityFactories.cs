///////////////////////////////////////////////////////////////
// Entity layer of the project (LLBLGen Pro adapter shape).
///////////////////////////////////////////////////////////////
using System;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.HelperClasses;

namespace Zalrivex.Skyline.FactoryClasses
{
	/// <summary>Factory to create new, empty EntityFields objects.</summary>
	public static partial class EntityFieldsFactory
	{
		/// <summary>Creates a new entity fields object for the entity specified.</summary>
		public static IEntityFields2 CreateEntityFieldsObject(Zalrivex.Skyline.EntityType relatedEntityType)
		{
			return new EntityFields2(FieldInfoProviderSingleton.GetInstance().GetFieldInfos(relatedEntityType.ToString()));
		}
	}

	/// <summary>Factory to create new, empty EntityField2 objects.</summary>
	public static partial class EntityFieldFactory
	{
		public static IEntityField2 Create(string entityName, string fieldName)
		{
			return new EntityField2(FieldInfoProviderSingleton.GetInstance().GetFieldInfo(entityName, fieldName));
		}

		/// <summary>Creates a new IEntityField2 instance for the field of AccountEntity.</summary>
		public static IEntityField2 Create(AccountFieldIndex fieldIndex)
		{
			return Create("AccountEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of BasketEntity.</summary>
		public static IEntityField2 Create(BasketFieldIndex fieldIndex)
		{
			return Create("BasketEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of BasketItemEntity.</summary>
		public static IEntityField2 Create(BasketItemFieldIndex fieldIndex)
		{
			return Create("BasketItemEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of ConfigurationEntity.</summary>
		public static IEntityField2 Create(ConfigurationFieldIndex fieldIndex)
		{
			return Create("ConfigurationEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of ConfigurationDataTypeEntity.</summary>
		public static IEntityField2 Create(ConfigurationDataTypeFieldIndex fieldIndex)
		{
			return Create("ConfigurationDataTypeEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of CurrentTrackedOrderDetailsEntity.</summary>
		public static IEntityField2 Create(CurrentTrackedOrderDetailsFieldIndex fieldIndex)
		{
			return Create("CurrentTrackedOrderDetailsEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of DeliveryTemplateEntity.</summary>
		public static IEntityField2 Create(DeliveryTemplateFieldIndex fieldIndex)
		{
			return Create("DeliveryTemplateEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of DeliveryTypeEntity.</summary>
		public static IEntityField2 Create(DeliveryTypeFieldIndex fieldIndex)
		{
			return Create("DeliveryTypeEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of DocumentEntity.</summary>
		public static IEntityField2 Create(DocumentFieldIndex fieldIndex)
		{
			return Create("DocumentEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of DocumentStatusEntity.</summary>
		public static IEntityField2 Create(DocumentStatusFieldIndex fieldIndex)
		{
			return Create("DocumentStatusEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of EmailTemplateEntity.</summary>
		public static IEntityField2 Create(EmailTemplateFieldIndex fieldIndex)
		{
			return Create("EmailTemplateEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of ExternalAccountEntity.</summary>
		public static IEntityField2 Create(ExternalAccountFieldIndex fieldIndex)
		{
			return Create("ExternalAccountEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of FileTypeEntity.</summary>
		public static IEntityField2 Create(FileTypeFieldIndex fieldIndex)
		{
			return Create("FileTypeEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of JobTicketTrackingEntity.</summary>
		public static IEntityField2 Create(JobTicketTrackingFieldIndex fieldIndex)
		{
			return Create("JobTicketTrackingEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of LanguageEntity.</summary>
		public static IEntityField2 Create(LanguageFieldIndex fieldIndex)
		{
			return Create("LanguageEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of LibraryEntity.</summary>
		public static IEntityField2 Create(LibraryFieldIndex fieldIndex)
		{
			return Create("LibraryEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of LocalisationEntity.</summary>
		public static IEntityField2 Create(LocalisationFieldIndex fieldIndex)
		{
			return Create("LocalisationEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of MediaTemplateEntity.</summary>
		public static IEntityField2 Create(MediaTemplateFieldIndex fieldIndex)
		{
			return Create("MediaTemplateEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of MembershipProviderEntity.</summary>
		public static IEntityField2 Create(MembershipProviderFieldIndex fieldIndex)
		{
			return Create("MembershipProviderEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of MenuEntity.</summary>
		public static IEntityField2 Create(MenuFieldIndex fieldIndex)
		{
			return Create("MenuEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of NamespaceEntity.</summary>
		public static IEntityField2 Create(NamespaceFieldIndex fieldIndex)
		{
			return Create("NamespaceEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of OrderEntity.</summary>
		public static IEntityField2 Create(OrderFieldIndex fieldIndex)
		{
			return Create("OrderEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of OrderDetailEntity.</summary>
		public static IEntityField2 Create(OrderDetailFieldIndex fieldIndex)
		{
			return Create("OrderDetailEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of OrderDetailStatusEntity.</summary>
		public static IEntityField2 Create(OrderDetailStatusFieldIndex fieldIndex)
		{
			return Create("OrderDetailStatusEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of OrderItemPriceTrackingEntity.</summary>
		public static IEntityField2 Create(OrderItemPriceTrackingFieldIndex fieldIndex)
		{
			return Create("OrderItemPriceTrackingEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of OrderNumberEntity.</summary>
		public static IEntityField2 Create(OrderNumberFieldIndex fieldIndex)
		{
			return Create("OrderNumberEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of OrderPriceTrackingEntity.</summary>
		public static IEntityField2 Create(OrderPriceTrackingFieldIndex fieldIndex)
		{
			return Create("OrderPriceTrackingEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of OrderStatusTrackingEntity.</summary>
		public static IEntityField2 Create(OrderStatusTrackingFieldIndex fieldIndex)
		{
			return Create("OrderStatusTrackingEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of PaymentProviderEntity.</summary>
		public static IEntityField2 Create(PaymentProviderFieldIndex fieldIndex)
		{
			return Create("PaymentProviderEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of PortalEntity.</summary>
		public static IEntityField2 Create(PortalFieldIndex fieldIndex)
		{
			return Create("PortalEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of PortalDeliveryTemplateEntity.</summary>
		public static IEntityField2 Create(PortalDeliveryTemplateFieldIndex fieldIndex)
		{
			return Create("PortalDeliveryTemplateEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of PortalDeliveryTypeEntity.</summary>
		public static IEntityField2 Create(PortalDeliveryTypeFieldIndex fieldIndex)
		{
			return Create("PortalDeliveryTypeEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of PortalExternalAccountEntity.</summary>
		public static IEntityField2 Create(PortalExternalAccountFieldIndex fieldIndex)
		{
			return Create("PortalExternalAccountEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of PortalMenuEntity.</summary>
		public static IEntityField2 Create(PortalMenuFieldIndex fieldIndex)
		{
			return Create("PortalMenuEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of PortalPaymentProviderEntity.</summary>
		public static IEntityField2 Create(PortalPaymentProviderFieldIndex fieldIndex)
		{
			return Create("PortalPaymentProviderEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of PortalPricePartEntity.</summary>
		public static IEntityField2 Create(PortalPricePartFieldIndex fieldIndex)
		{
			return Create("PortalPricePartEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of PortalProductEntity.</summary>
		public static IEntityField2 Create(PortalProductFieldIndex fieldIndex)
		{
			return Create("PortalProductEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of PortalThemeEntity.</summary>
		public static IEntityField2 Create(PortalThemeFieldIndex fieldIndex)
		{
			return Create("PortalThemeEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of PortalWatermarkEntity.</summary>
		public static IEntityField2 Create(PortalWatermarkFieldIndex fieldIndex)
		{
			return Create("PortalWatermarkEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of PricePartEntity.</summary>
		public static IEntityField2 Create(PricePartFieldIndex fieldIndex)
		{
			return Create("PricePartEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of PriceQuoteEntity.</summary>
		public static IEntityField2 Create(PriceQuoteFieldIndex fieldIndex)
		{
			return Create("PriceQuoteEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of PriceSectionEntity.</summary>
		public static IEntityField2 Create(PriceSectionFieldIndex fieldIndex)
		{
			return Create("PriceSectionEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of PrintLocationEntity.</summary>
		public static IEntityField2 Create(PrintLocationFieldIndex fieldIndex)
		{
			return Create("PrintLocationEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of PrintStationPortalEntity.</summary>
		public static IEntityField2 Create(PrintStationPortalFieldIndex fieldIndex)
		{
			return Create("PrintStationPortalEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of PrintStationStaffPortalEntity.</summary>
		public static IEntityField2 Create(PrintStationStaffPortalFieldIndex fieldIndex)
		{
			return Create("PrintStationStaffPortalEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of PrintedTrackingEntity.</summary>
		public static IEntityField2 Create(PrintedTrackingFieldIndex fieldIndex)
		{
			return Create("PrintedTrackingEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of PrintstationEntity.</summary>
		public static IEntityField2 Create(PrintstationFieldIndex fieldIndex)
		{
			return Create("PrintstationEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of ProductEntity.</summary>
		public static IEntityField2 Create(ProductFieldIndex fieldIndex)
		{
			return Create("ProductEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of ProductControlEntity.</summary>
		public static IEntityField2 Create(ProductControlFieldIndex fieldIndex)
		{
			return Create("ProductControlEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of ProductControlControlItemEntity.</summary>
		public static IEntityField2 Create(ProductControlControlItemFieldIndex fieldIndex)
		{
			return Create("ProductControlControlItemEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of ProductControlItemEntity.</summary>
		public static IEntityField2 Create(ProductControlItemFieldIndex fieldIndex)
		{
			return Create("ProductControlItemEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of ProductControlItemElementEntity.</summary>
		public static IEntityField2 Create(ProductControlItemElementFieldIndex fieldIndex)
		{
			return Create("ProductControlItemElementEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of ProductElementEntity.</summary>
		public static IEntityField2 Create(ProductElementFieldIndex fieldIndex)
		{
			return Create("ProductElementEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of ProductElementControlEntity.</summary>
		public static IEntityField2 Create(ProductElementControlFieldIndex fieldIndex)
		{
			return Create("ProductElementControlEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of ProductElementControlElementEntity.</summary>
		public static IEntityField2 Create(ProductElementControlElementFieldIndex fieldIndex)
		{
			return Create("ProductElementControlElementEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of ReportQueryEntity.</summary>
		public static IEntityField2 Create(ReportQueryFieldIndex fieldIndex)
		{
			return Create("ReportQueryEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of RoleLibraryEntity.</summary>
		public static IEntityField2 Create(RoleLibraryFieldIndex fieldIndex)
		{
			return Create("RoleLibraryEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of RuleEntity.</summary>
		public static IEntityField2 Create(RuleFieldIndex fieldIndex)
		{
			return Create("RuleEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of SecurityGroupEntity.</summary>
		public static IEntityField2 Create(SecurityGroupFieldIndex fieldIndex)
		{
			return Create("SecurityGroupEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of SecurityGroupNameEntity.</summary>
		public static IEntityField2 Create(SecurityGroupNameFieldIndex fieldIndex)
		{
			return Create("SecurityGroupNameEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of TemplateLibraryEntity.</summary>
		public static IEntityField2 Create(TemplateLibraryFieldIndex fieldIndex)
		{
			return Create("TemplateLibraryEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of UserEntity.</summary>
		public static IEntityField2 Create(UserFieldIndex fieldIndex)
		{
			return Create("UserEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of UserDefaultLibraryEntity.</summary>
		public static IEntityField2 Create(UserDefaultLibraryFieldIndex fieldIndex)
		{
			return Create("UserDefaultLibraryEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of UserLibraryEntity.</summary>
		public static IEntityField2 Create(UserLibraryFieldIndex fieldIndex)
		{
			return Create("UserLibraryEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of UserMediaTemplateEntity.</summary>
		public static IEntityField2 Create(UserMediaTemplateFieldIndex fieldIndex)
		{
			return Create("UserMediaTemplateEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of UserTemplateLibraryEntity.</summary>
		public static IEntityField2 Create(UserTemplateLibraryFieldIndex fieldIndex)
		{
			return Create("UserTemplateLibraryEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of WatermarkEntity.</summary>
		public static IEntityField2 Create(WatermarkFieldIndex fieldIndex)
		{
			return Create("WatermarkEntity", fieldIndex.ToString());
		}

		/// <summary>Creates a new IEntityField2 instance for the field of WebsiteEntity.</summary>
		public static IEntityField2 Create(WebsiteFieldIndex fieldIndex)
		{
			return Create("WebsiteEntity", fieldIndex.ToString());
		}
	}

	/// <summary>Factory to create new, empty AccountEntity objects.</summary>
	[Serializable]
	public partial class AccountEntityFactory : EntityFactoryBase2<AccountEntity>
	{
		/// <summary>CTor</summary>
		public AccountEntityFactory() : base("AccountEntity", (int)Zalrivex.Skyline.EntityType.AccountEntity) { }

		/// <summary>Creates a new AccountEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new AccountEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.AccountEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<AccountEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty BasketEntity objects.</summary>
	[Serializable]
	public partial class BasketEntityFactory : EntityFactoryBase2<BasketEntity>
	{
		/// <summary>CTor</summary>
		public BasketEntityFactory() : base("BasketEntity", (int)Zalrivex.Skyline.EntityType.BasketEntity) { }

		/// <summary>Creates a new BasketEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new BasketEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.BasketEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<BasketEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty BasketItemEntity objects.</summary>
	[Serializable]
	public partial class BasketItemEntityFactory : EntityFactoryBase2<BasketItemEntity>
	{
		/// <summary>CTor</summary>
		public BasketItemEntityFactory() : base("BasketItemEntity", (int)Zalrivex.Skyline.EntityType.BasketItemEntity) { }

		/// <summary>Creates a new BasketItemEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new BasketItemEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.BasketItemEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<BasketItemEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty ConfigurationEntity objects.</summary>
	[Serializable]
	public partial class ConfigurationEntityFactory : EntityFactoryBase2<ConfigurationEntity>
	{
		/// <summary>CTor</summary>
		public ConfigurationEntityFactory() : base("ConfigurationEntity", (int)Zalrivex.Skyline.EntityType.ConfigurationEntity) { }

		/// <summary>Creates a new ConfigurationEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new ConfigurationEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.ConfigurationEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<ConfigurationEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty ConfigurationDataTypeEntity objects.</summary>
	[Serializable]
	public partial class ConfigurationDataTypeEntityFactory : EntityFactoryBase2<ConfigurationDataTypeEntity>
	{
		/// <summary>CTor</summary>
		public ConfigurationDataTypeEntityFactory() : base("ConfigurationDataTypeEntity", (int)Zalrivex.Skyline.EntityType.ConfigurationDataTypeEntity) { }

		/// <summary>Creates a new ConfigurationDataTypeEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new ConfigurationDataTypeEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.ConfigurationDataTypeEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<ConfigurationDataTypeEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty CurrentTrackedOrderDetailsEntity objects.</summary>
	[Serializable]
	public partial class CurrentTrackedOrderDetailsEntityFactory : EntityFactoryBase2<CurrentTrackedOrderDetailsEntity>
	{
		/// <summary>CTor</summary>
		public CurrentTrackedOrderDetailsEntityFactory() : base("CurrentTrackedOrderDetailsEntity", (int)Zalrivex.Skyline.EntityType.CurrentTrackedOrderDetailsEntity) { }

		/// <summary>Creates a new CurrentTrackedOrderDetailsEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new CurrentTrackedOrderDetailsEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.CurrentTrackedOrderDetailsEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<CurrentTrackedOrderDetailsEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty DeliveryTemplateEntity objects.</summary>
	[Serializable]
	public partial class DeliveryTemplateEntityFactory : EntityFactoryBase2<DeliveryTemplateEntity>
	{
		/// <summary>CTor</summary>
		public DeliveryTemplateEntityFactory() : base("DeliveryTemplateEntity", (int)Zalrivex.Skyline.EntityType.DeliveryTemplateEntity) { }

		/// <summary>Creates a new DeliveryTemplateEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new DeliveryTemplateEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.DeliveryTemplateEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<DeliveryTemplateEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty DeliveryTypeEntity objects.</summary>
	[Serializable]
	public partial class DeliveryTypeEntityFactory : EntityFactoryBase2<DeliveryTypeEntity>
	{
		/// <summary>CTor</summary>
		public DeliveryTypeEntityFactory() : base("DeliveryTypeEntity", (int)Zalrivex.Skyline.EntityType.DeliveryTypeEntity) { }

		/// <summary>Creates a new DeliveryTypeEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new DeliveryTypeEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.DeliveryTypeEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<DeliveryTypeEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty DocumentEntity objects.</summary>
	[Serializable]
	public partial class DocumentEntityFactory : EntityFactoryBase2<DocumentEntity>
	{
		/// <summary>CTor</summary>
		public DocumentEntityFactory() : base("DocumentEntity", (int)Zalrivex.Skyline.EntityType.DocumentEntity) { }

		/// <summary>Creates a new DocumentEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new DocumentEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.DocumentEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<DocumentEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty DocumentStatusEntity objects.</summary>
	[Serializable]
	public partial class DocumentStatusEntityFactory : EntityFactoryBase2<DocumentStatusEntity>
	{
		/// <summary>CTor</summary>
		public DocumentStatusEntityFactory() : base("DocumentStatusEntity", (int)Zalrivex.Skyline.EntityType.DocumentStatusEntity) { }

		/// <summary>Creates a new DocumentStatusEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new DocumentStatusEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.DocumentStatusEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<DocumentStatusEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty EmailTemplateEntity objects.</summary>
	[Serializable]
	public partial class EmailTemplateEntityFactory : EntityFactoryBase2<EmailTemplateEntity>
	{
		/// <summary>CTor</summary>
		public EmailTemplateEntityFactory() : base("EmailTemplateEntity", (int)Zalrivex.Skyline.EntityType.EmailTemplateEntity) { }

		/// <summary>Creates a new EmailTemplateEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new EmailTemplateEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.EmailTemplateEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<EmailTemplateEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty ExternalAccountEntity objects.</summary>
	[Serializable]
	public partial class ExternalAccountEntityFactory : EntityFactoryBase2<ExternalAccountEntity>
	{
		/// <summary>CTor</summary>
		public ExternalAccountEntityFactory() : base("ExternalAccountEntity", (int)Zalrivex.Skyline.EntityType.ExternalAccountEntity) { }

		/// <summary>Creates a new ExternalAccountEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new ExternalAccountEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.ExternalAccountEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<ExternalAccountEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty FileTypeEntity objects.</summary>
	[Serializable]
	public partial class FileTypeEntityFactory : EntityFactoryBase2<FileTypeEntity>
	{
		/// <summary>CTor</summary>
		public FileTypeEntityFactory() : base("FileTypeEntity", (int)Zalrivex.Skyline.EntityType.FileTypeEntity) { }

		/// <summary>Creates a new FileTypeEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new FileTypeEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.FileTypeEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<FileTypeEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty JobTicketTrackingEntity objects.</summary>
	[Serializable]
	public partial class JobTicketTrackingEntityFactory : EntityFactoryBase2<JobTicketTrackingEntity>
	{
		/// <summary>CTor</summary>
		public JobTicketTrackingEntityFactory() : base("JobTicketTrackingEntity", (int)Zalrivex.Skyline.EntityType.JobTicketTrackingEntity) { }

		/// <summary>Creates a new JobTicketTrackingEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new JobTicketTrackingEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.JobTicketTrackingEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<JobTicketTrackingEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty LanguageEntity objects.</summary>
	[Serializable]
	public partial class LanguageEntityFactory : EntityFactoryBase2<LanguageEntity>
	{
		/// <summary>CTor</summary>
		public LanguageEntityFactory() : base("LanguageEntity", (int)Zalrivex.Skyline.EntityType.LanguageEntity) { }

		/// <summary>Creates a new LanguageEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new LanguageEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.LanguageEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<LanguageEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty LibraryEntity objects.</summary>
	[Serializable]
	public partial class LibraryEntityFactory : EntityFactoryBase2<LibraryEntity>
	{
		/// <summary>CTor</summary>
		public LibraryEntityFactory() : base("LibraryEntity", (int)Zalrivex.Skyline.EntityType.LibraryEntity) { }

		/// <summary>Creates a new LibraryEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new LibraryEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.LibraryEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<LibraryEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty LocalisationEntity objects.</summary>
	[Serializable]
	public partial class LocalisationEntityFactory : EntityFactoryBase2<LocalisationEntity>
	{
		/// <summary>CTor</summary>
		public LocalisationEntityFactory() : base("LocalisationEntity", (int)Zalrivex.Skyline.EntityType.LocalisationEntity) { }

		/// <summary>Creates a new LocalisationEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new LocalisationEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.LocalisationEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<LocalisationEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty MediaTemplateEntity objects.</summary>
	[Serializable]
	public partial class MediaTemplateEntityFactory : EntityFactoryBase2<MediaTemplateEntity>
	{
		/// <summary>CTor</summary>
		public MediaTemplateEntityFactory() : base("MediaTemplateEntity", (int)Zalrivex.Skyline.EntityType.MediaTemplateEntity) { }

		/// <summary>Creates a new MediaTemplateEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new MediaTemplateEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.MediaTemplateEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<MediaTemplateEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty MembershipProviderEntity objects.</summary>
	[Serializable]
	public partial class MembershipProviderEntityFactory : EntityFactoryBase2<MembershipProviderEntity>
	{
		/// <summary>CTor</summary>
		public MembershipProviderEntityFactory() : base("MembershipProviderEntity", (int)Zalrivex.Skyline.EntityType.MembershipProviderEntity) { }

		/// <summary>Creates a new MembershipProviderEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new MembershipProviderEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.MembershipProviderEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<MembershipProviderEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty MenuEntity objects.</summary>
	[Serializable]
	public partial class MenuEntityFactory : EntityFactoryBase2<MenuEntity>
	{
		/// <summary>CTor</summary>
		public MenuEntityFactory() : base("MenuEntity", (int)Zalrivex.Skyline.EntityType.MenuEntity) { }

		/// <summary>Creates a new MenuEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new MenuEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.MenuEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<MenuEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty NamespaceEntity objects.</summary>
	[Serializable]
	public partial class NamespaceEntityFactory : EntityFactoryBase2<NamespaceEntity>
	{
		/// <summary>CTor</summary>
		public NamespaceEntityFactory() : base("NamespaceEntity", (int)Zalrivex.Skyline.EntityType.NamespaceEntity) { }

		/// <summary>Creates a new NamespaceEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new NamespaceEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.NamespaceEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<NamespaceEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty OrderEntity objects.</summary>
	[Serializable]
	public partial class OrderEntityFactory : EntityFactoryBase2<OrderEntity>
	{
		/// <summary>CTor</summary>
		public OrderEntityFactory() : base("OrderEntity", (int)Zalrivex.Skyline.EntityType.OrderEntity) { }

		/// <summary>Creates a new OrderEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new OrderEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.OrderEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<OrderEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty OrderDetailEntity objects.</summary>
	[Serializable]
	public partial class OrderDetailEntityFactory : EntityFactoryBase2<OrderDetailEntity>
	{
		/// <summary>CTor</summary>
		public OrderDetailEntityFactory() : base("OrderDetailEntity", (int)Zalrivex.Skyline.EntityType.OrderDetailEntity) { }

		/// <summary>Creates a new OrderDetailEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new OrderDetailEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.OrderDetailEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<OrderDetailEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty OrderDetailStatusEntity objects.</summary>
	[Serializable]
	public partial class OrderDetailStatusEntityFactory : EntityFactoryBase2<OrderDetailStatusEntity>
	{
		/// <summary>CTor</summary>
		public OrderDetailStatusEntityFactory() : base("OrderDetailStatusEntity", (int)Zalrivex.Skyline.EntityType.OrderDetailStatusEntity) { }

		/// <summary>Creates a new OrderDetailStatusEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new OrderDetailStatusEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.OrderDetailStatusEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<OrderDetailStatusEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty OrderItemPriceTrackingEntity objects.</summary>
	[Serializable]
	public partial class OrderItemPriceTrackingEntityFactory : EntityFactoryBase2<OrderItemPriceTrackingEntity>
	{
		/// <summary>CTor</summary>
		public OrderItemPriceTrackingEntityFactory() : base("OrderItemPriceTrackingEntity", (int)Zalrivex.Skyline.EntityType.OrderItemPriceTrackingEntity) { }

		/// <summary>Creates a new OrderItemPriceTrackingEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new OrderItemPriceTrackingEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.OrderItemPriceTrackingEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<OrderItemPriceTrackingEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty OrderNumberEntity objects.</summary>
	[Serializable]
	public partial class OrderNumberEntityFactory : EntityFactoryBase2<OrderNumberEntity>
	{
		/// <summary>CTor</summary>
		public OrderNumberEntityFactory() : base("OrderNumberEntity", (int)Zalrivex.Skyline.EntityType.OrderNumberEntity) { }

		/// <summary>Creates a new OrderNumberEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new OrderNumberEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.OrderNumberEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<OrderNumberEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty OrderPriceTrackingEntity objects.</summary>
	[Serializable]
	public partial class OrderPriceTrackingEntityFactory : EntityFactoryBase2<OrderPriceTrackingEntity>
	{
		/// <summary>CTor</summary>
		public OrderPriceTrackingEntityFactory() : base("OrderPriceTrackingEntity", (int)Zalrivex.Skyline.EntityType.OrderPriceTrackingEntity) { }

		/// <summary>Creates a new OrderPriceTrackingEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new OrderPriceTrackingEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.OrderPriceTrackingEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<OrderPriceTrackingEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty OrderStatusTrackingEntity objects.</summary>
	[Serializable]
	public partial class OrderStatusTrackingEntityFactory : EntityFactoryBase2<OrderStatusTrackingEntity>
	{
		/// <summary>CTor</summary>
		public OrderStatusTrackingEntityFactory() : base("OrderStatusTrackingEntity", (int)Zalrivex.Skyline.EntityType.OrderStatusTrackingEntity) { }

		/// <summary>Creates a new OrderStatusTrackingEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new OrderStatusTrackingEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.OrderStatusTrackingEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<OrderStatusTrackingEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty PaymentProviderEntity objects.</summary>
	[Serializable]
	public partial class PaymentProviderEntityFactory : EntityFactoryBase2<PaymentProviderEntity>
	{
		/// <summary>CTor</summary>
		public PaymentProviderEntityFactory() : base("PaymentProviderEntity", (int)Zalrivex.Skyline.EntityType.PaymentProviderEntity) { }

		/// <summary>Creates a new PaymentProviderEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new PaymentProviderEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.PaymentProviderEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<PaymentProviderEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty PortalEntity objects.</summary>
	[Serializable]
	public partial class PortalEntityFactory : EntityFactoryBase2<PortalEntity>
	{
		/// <summary>CTor</summary>
		public PortalEntityFactory() : base("PortalEntity", (int)Zalrivex.Skyline.EntityType.PortalEntity) { }

		/// <summary>Creates a new PortalEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new PortalEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.PortalEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<PortalEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty PortalDeliveryTemplateEntity objects.</summary>
	[Serializable]
	public partial class PortalDeliveryTemplateEntityFactory : EntityFactoryBase2<PortalDeliveryTemplateEntity>
	{
		/// <summary>CTor</summary>
		public PortalDeliveryTemplateEntityFactory() : base("PortalDeliveryTemplateEntity", (int)Zalrivex.Skyline.EntityType.PortalDeliveryTemplateEntity) { }

		/// <summary>Creates a new PortalDeliveryTemplateEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new PortalDeliveryTemplateEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.PortalDeliveryTemplateEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<PortalDeliveryTemplateEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty PortalDeliveryTypeEntity objects.</summary>
	[Serializable]
	public partial class PortalDeliveryTypeEntityFactory : EntityFactoryBase2<PortalDeliveryTypeEntity>
	{
		/// <summary>CTor</summary>
		public PortalDeliveryTypeEntityFactory() : base("PortalDeliveryTypeEntity", (int)Zalrivex.Skyline.EntityType.PortalDeliveryTypeEntity) { }

		/// <summary>Creates a new PortalDeliveryTypeEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new PortalDeliveryTypeEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.PortalDeliveryTypeEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<PortalDeliveryTypeEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty PortalExternalAccountEntity objects.</summary>
	[Serializable]
	public partial class PortalExternalAccountEntityFactory : EntityFactoryBase2<PortalExternalAccountEntity>
	{
		/// <summary>CTor</summary>
		public PortalExternalAccountEntityFactory() : base("PortalExternalAccountEntity", (int)Zalrivex.Skyline.EntityType.PortalExternalAccountEntity) { }

		/// <summary>Creates a new PortalExternalAccountEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new PortalExternalAccountEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.PortalExternalAccountEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<PortalExternalAccountEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty PortalMenuEntity objects.</summary>
	[Serializable]
	public partial class PortalMenuEntityFactory : EntityFactoryBase2<PortalMenuEntity>
	{
		/// <summary>CTor</summary>
		public PortalMenuEntityFactory() : base("PortalMenuEntity", (int)Zalrivex.Skyline.EntityType.PortalMenuEntity) { }

		/// <summary>Creates a new PortalMenuEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new PortalMenuEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.PortalMenuEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<PortalMenuEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty PortalPaymentProviderEntity objects.</summary>
	[Serializable]
	public partial class PortalPaymentProviderEntityFactory : EntityFactoryBase2<PortalPaymentProviderEntity>
	{
		/// <summary>CTor</summary>
		public PortalPaymentProviderEntityFactory() : base("PortalPaymentProviderEntity", (int)Zalrivex.Skyline.EntityType.PortalPaymentProviderEntity) { }

		/// <summary>Creates a new PortalPaymentProviderEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new PortalPaymentProviderEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.PortalPaymentProviderEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<PortalPaymentProviderEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty PortalPricePartEntity objects.</summary>
	[Serializable]
	public partial class PortalPricePartEntityFactory : EntityFactoryBase2<PortalPricePartEntity>
	{
		/// <summary>CTor</summary>
		public PortalPricePartEntityFactory() : base("PortalPricePartEntity", (int)Zalrivex.Skyline.EntityType.PortalPricePartEntity) { }

		/// <summary>Creates a new PortalPricePartEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new PortalPricePartEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.PortalPricePartEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<PortalPricePartEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty PortalProductEntity objects.</summary>
	[Serializable]
	public partial class PortalProductEntityFactory : EntityFactoryBase2<PortalProductEntity>
	{
		/// <summary>CTor</summary>
		public PortalProductEntityFactory() : base("PortalProductEntity", (int)Zalrivex.Skyline.EntityType.PortalProductEntity) { }

		/// <summary>Creates a new PortalProductEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new PortalProductEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.PortalProductEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<PortalProductEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty PortalThemeEntity objects.</summary>
	[Serializable]
	public partial class PortalThemeEntityFactory : EntityFactoryBase2<PortalThemeEntity>
	{
		/// <summary>CTor</summary>
		public PortalThemeEntityFactory() : base("PortalThemeEntity", (int)Zalrivex.Skyline.EntityType.PortalThemeEntity) { }

		/// <summary>Creates a new PortalThemeEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new PortalThemeEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.PortalThemeEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<PortalThemeEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty PortalWatermarkEntity objects.</summary>
	[Serializable]
	public partial class PortalWatermarkEntityFactory : EntityFactoryBase2<PortalWatermarkEntity>
	{
		/// <summary>CTor</summary>
		public PortalWatermarkEntityFactory() : base("PortalWatermarkEntity", (int)Zalrivex.Skyline.EntityType.PortalWatermarkEntity) { }

		/// <summary>Creates a new PortalWatermarkEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new PortalWatermarkEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.PortalWatermarkEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<PortalWatermarkEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty PricePartEntity objects.</summary>
	[Serializable]
	public partial class PricePartEntityFactory : EntityFactoryBase2<PricePartEntity>
	{
		/// <summary>CTor</summary>
		public PricePartEntityFactory() : base("PricePartEntity", (int)Zalrivex.Skyline.EntityType.PricePartEntity) { }

		/// <summary>Creates a new PricePartEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new PricePartEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.PricePartEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<PricePartEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty PriceQuoteEntity objects.</summary>
	[Serializable]
	public partial class PriceQuoteEntityFactory : EntityFactoryBase2<PriceQuoteEntity>
	{
		/// <summary>CTor</summary>
		public PriceQuoteEntityFactory() : base("PriceQuoteEntity", (int)Zalrivex.Skyline.EntityType.PriceQuoteEntity) { }

		/// <summary>Creates a new PriceQuoteEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new PriceQuoteEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.PriceQuoteEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<PriceQuoteEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty PriceSectionEntity objects.</summary>
	[Serializable]
	public partial class PriceSectionEntityFactory : EntityFactoryBase2<PriceSectionEntity>
	{
		/// <summary>CTor</summary>
		public PriceSectionEntityFactory() : base("PriceSectionEntity", (int)Zalrivex.Skyline.EntityType.PriceSectionEntity) { }

		/// <summary>Creates a new PriceSectionEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new PriceSectionEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.PriceSectionEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<PriceSectionEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty PrintLocationEntity objects.</summary>
	[Serializable]
	public partial class PrintLocationEntityFactory : EntityFactoryBase2<PrintLocationEntity>
	{
		/// <summary>CTor</summary>
		public PrintLocationEntityFactory() : base("PrintLocationEntity", (int)Zalrivex.Skyline.EntityType.PrintLocationEntity) { }

		/// <summary>Creates a new PrintLocationEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new PrintLocationEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.PrintLocationEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<PrintLocationEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty PrintStationPortalEntity objects.</summary>
	[Serializable]
	public partial class PrintStationPortalEntityFactory : EntityFactoryBase2<PrintStationPortalEntity>
	{
		/// <summary>CTor</summary>
		public PrintStationPortalEntityFactory() : base("PrintStationPortalEntity", (int)Zalrivex.Skyline.EntityType.PrintStationPortalEntity) { }

		/// <summary>Creates a new PrintStationPortalEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new PrintStationPortalEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.PrintStationPortalEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<PrintStationPortalEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty PrintStationStaffPortalEntity objects.</summary>
	[Serializable]
	public partial class PrintStationStaffPortalEntityFactory : EntityFactoryBase2<PrintStationStaffPortalEntity>
	{
		/// <summary>CTor</summary>
		public PrintStationStaffPortalEntityFactory() : base("PrintStationStaffPortalEntity", (int)Zalrivex.Skyline.EntityType.PrintStationStaffPortalEntity) { }

		/// <summary>Creates a new PrintStationStaffPortalEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new PrintStationStaffPortalEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.PrintStationStaffPortalEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<PrintStationStaffPortalEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty PrintedTrackingEntity objects.</summary>
	[Serializable]
	public partial class PrintedTrackingEntityFactory : EntityFactoryBase2<PrintedTrackingEntity>
	{
		/// <summary>CTor</summary>
		public PrintedTrackingEntityFactory() : base("PrintedTrackingEntity", (int)Zalrivex.Skyline.EntityType.PrintedTrackingEntity) { }

		/// <summary>Creates a new PrintedTrackingEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new PrintedTrackingEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.PrintedTrackingEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<PrintedTrackingEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty PrintstationEntity objects.</summary>
	[Serializable]
	public partial class PrintstationEntityFactory : EntityFactoryBase2<PrintstationEntity>
	{
		/// <summary>CTor</summary>
		public PrintstationEntityFactory() : base("PrintstationEntity", (int)Zalrivex.Skyline.EntityType.PrintstationEntity) { }

		/// <summary>Creates a new PrintstationEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new PrintstationEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.PrintstationEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<PrintstationEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty ProductEntity objects.</summary>
	[Serializable]
	public partial class ProductEntityFactory : EntityFactoryBase2<ProductEntity>
	{
		/// <summary>CTor</summary>
		public ProductEntityFactory() : base("ProductEntity", (int)Zalrivex.Skyline.EntityType.ProductEntity) { }

		/// <summary>Creates a new ProductEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new ProductEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.ProductEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<ProductEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty ProductControlEntity objects.</summary>
	[Serializable]
	public partial class ProductControlEntityFactory : EntityFactoryBase2<ProductControlEntity>
	{
		/// <summary>CTor</summary>
		public ProductControlEntityFactory() : base("ProductControlEntity", (int)Zalrivex.Skyline.EntityType.ProductControlEntity) { }

		/// <summary>Creates a new ProductControlEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new ProductControlEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.ProductControlEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<ProductControlEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty ProductControlControlItemEntity objects.</summary>
	[Serializable]
	public partial class ProductControlControlItemEntityFactory : EntityFactoryBase2<ProductControlControlItemEntity>
	{
		/// <summary>CTor</summary>
		public ProductControlControlItemEntityFactory() : base("ProductControlControlItemEntity", (int)Zalrivex.Skyline.EntityType.ProductControlControlItemEntity) { }

		/// <summary>Creates a new ProductControlControlItemEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new ProductControlControlItemEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.ProductControlControlItemEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<ProductControlControlItemEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty ProductControlItemEntity objects.</summary>
	[Serializable]
	public partial class ProductControlItemEntityFactory : EntityFactoryBase2<ProductControlItemEntity>
	{
		/// <summary>CTor</summary>
		public ProductControlItemEntityFactory() : base("ProductControlItemEntity", (int)Zalrivex.Skyline.EntityType.ProductControlItemEntity) { }

		/// <summary>Creates a new ProductControlItemEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new ProductControlItemEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.ProductControlItemEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<ProductControlItemEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty ProductControlItemElementEntity objects.</summary>
	[Serializable]
	public partial class ProductControlItemElementEntityFactory : EntityFactoryBase2<ProductControlItemElementEntity>
	{
		/// <summary>CTor</summary>
		public ProductControlItemElementEntityFactory() : base("ProductControlItemElementEntity", (int)Zalrivex.Skyline.EntityType.ProductControlItemElementEntity) { }

		/// <summary>Creates a new ProductControlItemElementEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new ProductControlItemElementEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.ProductControlItemElementEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<ProductControlItemElementEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty ProductElementEntity objects.</summary>
	[Serializable]
	public partial class ProductElementEntityFactory : EntityFactoryBase2<ProductElementEntity>
	{
		/// <summary>CTor</summary>
		public ProductElementEntityFactory() : base("ProductElementEntity", (int)Zalrivex.Skyline.EntityType.ProductElementEntity) { }

		/// <summary>Creates a new ProductElementEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new ProductElementEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.ProductElementEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<ProductElementEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty ProductElementControlEntity objects.</summary>
	[Serializable]
	public partial class ProductElementControlEntityFactory : EntityFactoryBase2<ProductElementControlEntity>
	{
		/// <summary>CTor</summary>
		public ProductElementControlEntityFactory() : base("ProductElementControlEntity", (int)Zalrivex.Skyline.EntityType.ProductElementControlEntity) { }

		/// <summary>Creates a new ProductElementControlEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new ProductElementControlEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.ProductElementControlEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<ProductElementControlEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty ProductElementControlElementEntity objects.</summary>
	[Serializable]
	public partial class ProductElementControlElementEntityFactory : EntityFactoryBase2<ProductElementControlElementEntity>
	{
		/// <summary>CTor</summary>
		public ProductElementControlElementEntityFactory() : base("ProductElementControlElementEntity", (int)Zalrivex.Skyline.EntityType.ProductElementControlElementEntity) { }

		/// <summary>Creates a new ProductElementControlElementEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new ProductElementControlElementEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.ProductElementControlElementEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<ProductElementControlElementEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty ReportQueryEntity objects.</summary>
	[Serializable]
	public partial class ReportQueryEntityFactory : EntityFactoryBase2<ReportQueryEntity>
	{
		/// <summary>CTor</summary>
		public ReportQueryEntityFactory() : base("ReportQueryEntity", (int)Zalrivex.Skyline.EntityType.ReportQueryEntity) { }

		/// <summary>Creates a new ReportQueryEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new ReportQueryEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.ReportQueryEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<ReportQueryEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty RoleLibraryEntity objects.</summary>
	[Serializable]
	public partial class RoleLibraryEntityFactory : EntityFactoryBase2<RoleLibraryEntity>
	{
		/// <summary>CTor</summary>
		public RoleLibraryEntityFactory() : base("RoleLibraryEntity", (int)Zalrivex.Skyline.EntityType.RoleLibraryEntity) { }

		/// <summary>Creates a new RoleLibraryEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new RoleLibraryEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.RoleLibraryEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<RoleLibraryEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty RuleEntity objects.</summary>
	[Serializable]
	public partial class RuleEntityFactory : EntityFactoryBase2<RuleEntity>
	{
		/// <summary>CTor</summary>
		public RuleEntityFactory() : base("RuleEntity", (int)Zalrivex.Skyline.EntityType.RuleEntity) { }

		/// <summary>Creates a new RuleEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new RuleEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.RuleEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<RuleEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty SecurityGroupEntity objects.</summary>
	[Serializable]
	public partial class SecurityGroupEntityFactory : EntityFactoryBase2<SecurityGroupEntity>
	{
		/// <summary>CTor</summary>
		public SecurityGroupEntityFactory() : base("SecurityGroupEntity", (int)Zalrivex.Skyline.EntityType.SecurityGroupEntity) { }

		/// <summary>Creates a new SecurityGroupEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new SecurityGroupEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.SecurityGroupEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<SecurityGroupEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty SecurityGroupNameEntity objects.</summary>
	[Serializable]
	public partial class SecurityGroupNameEntityFactory : EntityFactoryBase2<SecurityGroupNameEntity>
	{
		/// <summary>CTor</summary>
		public SecurityGroupNameEntityFactory() : base("SecurityGroupNameEntity", (int)Zalrivex.Skyline.EntityType.SecurityGroupNameEntity) { }

		/// <summary>Creates a new SecurityGroupNameEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new SecurityGroupNameEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.SecurityGroupNameEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<SecurityGroupNameEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty TemplateLibraryEntity objects.</summary>
	[Serializable]
	public partial class TemplateLibraryEntityFactory : EntityFactoryBase2<TemplateLibraryEntity>
	{
		/// <summary>CTor</summary>
		public TemplateLibraryEntityFactory() : base("TemplateLibraryEntity", (int)Zalrivex.Skyline.EntityType.TemplateLibraryEntity) { }

		/// <summary>Creates a new TemplateLibraryEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new TemplateLibraryEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.TemplateLibraryEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<TemplateLibraryEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty UserEntity objects.</summary>
	[Serializable]
	public partial class UserEntityFactory : EntityFactoryBase2<UserEntity>
	{
		/// <summary>CTor</summary>
		public UserEntityFactory() : base("UserEntity", (int)Zalrivex.Skyline.EntityType.UserEntity) { }

		/// <summary>Creates a new UserEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new UserEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.UserEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<UserEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty UserDefaultLibraryEntity objects.</summary>
	[Serializable]
	public partial class UserDefaultLibraryEntityFactory : EntityFactoryBase2<UserDefaultLibraryEntity>
	{
		/// <summary>CTor</summary>
		public UserDefaultLibraryEntityFactory() : base("UserDefaultLibraryEntity", (int)Zalrivex.Skyline.EntityType.UserDefaultLibraryEntity) { }

		/// <summary>Creates a new UserDefaultLibraryEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new UserDefaultLibraryEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.UserDefaultLibraryEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<UserDefaultLibraryEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty UserLibraryEntity objects.</summary>
	[Serializable]
	public partial class UserLibraryEntityFactory : EntityFactoryBase2<UserLibraryEntity>
	{
		/// <summary>CTor</summary>
		public UserLibraryEntityFactory() : base("UserLibraryEntity", (int)Zalrivex.Skyline.EntityType.UserLibraryEntity) { }

		/// <summary>Creates a new UserLibraryEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new UserLibraryEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.UserLibraryEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<UserLibraryEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty UserMediaTemplateEntity objects.</summary>
	[Serializable]
	public partial class UserMediaTemplateEntityFactory : EntityFactoryBase2<UserMediaTemplateEntity>
	{
		/// <summary>CTor</summary>
		public UserMediaTemplateEntityFactory() : base("UserMediaTemplateEntity", (int)Zalrivex.Skyline.EntityType.UserMediaTemplateEntity) { }

		/// <summary>Creates a new UserMediaTemplateEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new UserMediaTemplateEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.UserMediaTemplateEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<UserMediaTemplateEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty UserTemplateLibraryEntity objects.</summary>
	[Serializable]
	public partial class UserTemplateLibraryEntityFactory : EntityFactoryBase2<UserTemplateLibraryEntity>
	{
		/// <summary>CTor</summary>
		public UserTemplateLibraryEntityFactory() : base("UserTemplateLibraryEntity", (int)Zalrivex.Skyline.EntityType.UserTemplateLibraryEntity) { }

		/// <summary>Creates a new UserTemplateLibraryEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new UserTemplateLibraryEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.UserTemplateLibraryEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<UserTemplateLibraryEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty WatermarkEntity objects.</summary>
	[Serializable]
	public partial class WatermarkEntityFactory : EntityFactoryBase2<WatermarkEntity>
	{
		/// <summary>CTor</summary>
		public WatermarkEntityFactory() : base("WatermarkEntity", (int)Zalrivex.Skyline.EntityType.WatermarkEntity) { }

		/// <summary>Creates a new WatermarkEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new WatermarkEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.WatermarkEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<WatermarkEntity>(this);
		}
	}

	/// <summary>Factory to create new, empty WebsiteEntity objects.</summary>
	[Serializable]
	public partial class WebsiteEntityFactory : EntityFactoryBase2<WebsiteEntity>
	{
		/// <summary>CTor</summary>
		public WebsiteEntityFactory() : base("WebsiteEntity", (int)Zalrivex.Skyline.EntityType.WebsiteEntity) { }

		/// <summary>Creates a new WebsiteEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new WebsiteEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.WebsiteEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<WebsiteEntity>(this);
		}
	}
}

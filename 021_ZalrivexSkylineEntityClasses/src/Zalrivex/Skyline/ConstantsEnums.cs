///////////////////////////////////////////////////////////////
// Entity layer of the project (LLBLGen Pro adapter shape).
///////////////////////////////////////////////////////////////
using System;

namespace Zalrivex.Skyline
{
	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: Account.</summary>
	public enum AccountFieldIndex
	{
		AccountId,
		PortalId,
		UserId,
		AccountCode,
		Description,
		Detail,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: Basket.</summary>
	public enum BasketFieldIndex
	{
		BasketId,
		UserId,
		PortalId,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: BasketItem.</summary>
	public enum BasketItemFieldIndex
	{
		ItemId,
		BasketId,
		DocumentId,
		ProductId,
		OrderDetailId,
		Jdf,
		ProductXml,
		Quantity,
		Pages,
		PaperCopies,
		Price,
		BillingCode,
		BillingCodeName,
		BillingCodeDescription,
		DocumentName,
		ProductName,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: Configuration.</summary>
	public enum ConfigurationFieldIndex
	{
		ConfigurationId,
		Key,
		Value,
		PortalId,
		DataType,
		AvailableValues,
		HostCanView,
		PortalCanView,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: ConfigurationDataType.</summary>
	public enum ConfigurationDataTypeFieldIndex
	{
		DataType,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: CurrentTrackedOrderDetails.</summary>
	public enum CurrentTrackedOrderDetailsFieldIndex
	{
		OrderDetailId,
		OrderId,
		CurrentJobTicketTrackingId,
		CurrentOrderPriceTrackingId,
		CurrentOrderDetailStatusTrackingId,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: DeliveryTemplate.</summary>
	public enum DeliveryTemplateFieldIndex
	{
		DeliveryTemplateId,
		PortalId,
		Name,
		Description,
		ProductXml,
		Default,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: DeliveryType.</summary>
	public enum DeliveryTypeFieldIndex
	{
		DeliveryTypeId,
		PortalId,
		Name,
		Description,
		ProductXml,
		Default,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: Document.</summary>
	public enum DocumentFieldIndex
	{
		DocumentId,
		FileName,
		Name,
		Description,
		LibraryId,
		UploadedBy,
		ProductId,
		StatusId,
		FileTypeId,
		ProductXml,
		NumberOfPages,
		CreatedDate,
		UpdateDate,
		LastOrderedDate,
		FileSize,
		OriginalExtension,
		FinalExtension,
		ErrorMessage,
		MissingFonts,
		Hidden,
		Previewed,
		ThumbnailsCreated,
		DeleteOnOrder,
		ColourAnalysed,
		ColourPages,
		MonoPages,
		Position,
		PortalId,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: DocumentStatus.</summary>
	public enum DocumentStatusFieldIndex
	{
		StatusId,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: EmailTemplate.</summary>
	public enum EmailTemplateFieldIndex
	{
		EmailTemplateId,
		PortalId,
		Template,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: ExternalAccount.</summary>
	public enum ExternalAccountFieldIndex
	{
		ExternalAccountId,
		PortalId,
		Name,
		ConnectionString,
		SelectStatement,
		SelectOneStatement,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: FileType.</summary>
	public enum FileTypeFieldIndex
	{
		FileTypeId,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: JobTicketTracking.</summary>
	public enum JobTicketTrackingFieldIndex
	{
		TrackingId,
		PortalId,
		OrderId,
		OrderDetailId,
		OrderDetailStatusId,
		UserId,
		DateChanged,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: Language.</summary>
	public enum LanguageFieldIndex
	{
		LanguageId,
		PortalId,
		Language,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: Library.</summary>
	public enum LibraryFieldIndex
	{
		LibraryId,
		Name,
		OwnerId,
		AllUsersHaveFullControl,
		orderColumn,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: Localisation.</summary>
	public enum LocalisationFieldIndex
	{
		LocalisationId,
		PortalId,
		LanguageId,
		Namespace,
		Key,
		Value,
		Type,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: MediaTemplate.</summary>
	public enum MediaTemplateFieldIndex
	{
		MediaTemplateId,
		PortalId,
		TemplateId,
		TemplateLibraryId,
		ProductId,
		Thumbnail,
		Title,
		Description,
		Xml,
		UploadedBy,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: MembershipProvider.</summary>
	public enum MembershipProviderFieldIndex
	{
		MembershipProviderName,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: Menu.</summary>
	public enum MenuFieldIndex
	{
		MenuId,
		Name,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: Namespace.</summary>
	public enum NamespaceFieldIndex
	{
		NamespaceId,
		Name,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: Order.</summary>
	public enum OrderFieldIndex
	{
		OrderId,
		PortalId,
		UserId,
		ApprovedBy,
		OrderDate,
		ShortOrderId,
		ApprovalRequired,
		AwaitingQuote,
		PendingConfirmation,
		OrderComplete,
		CompletedDate,
		Price,
		DeliveryPrice,
		PriorityPrice,
		AwaitingPayment,
		PaymentReceived,
		PaymentStatus,
		PayPalTxnID,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: OrderDetail.</summary>
	public enum OrderDetailFieldIndex
	{
		OrderDetailId,
		OrderId,
		DocumentId,
		ProductId,
		OrderDetailStatusId,
		PrintstationId,
		Jdf,
		ProductXml,
		Price,
		HoleType,
		FrontCoverFrontCoating,
		FrontCoverBackCoating,
		FrontCoverPrintedSides,
		FrontCoverPrinterType,
		FrontCoverNumUp,
		BackCoverFrontCoating,
		BackCoverBackCoating,
		BackCoverPrintedSides,
		BackCoverPrinterType,
		BackCoverNumUp,
		PaperCopies,
		ApprovalRequired,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: OrderDetailStatus.</summary>
	public enum OrderDetailStatusFieldIndex
	{
		OrderDetailStatusId,
		PortalId,
		InitialStatus,
		EmailUser,
		EmailSubject,
		EmailContent,
		Deleted,
		Downloaded,
		InProduction,
		QueryOutstanding,
		Printed,
		Complete,
		Archived,
		AwaitingPaperOriginals,
		PaperOriginalsRecieved,
		AllowDelete,
		ShowPrintStation,
		ShowUser,
		StatusName,
		DisplayOrder,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: OrderItemPriceTracking.</summary>
	public enum OrderItemPriceTrackingFieldIndex
	{
		OrderItemPriceId,
		OrderPriceId,
		OrderDetailId,
		PriceSectionId,
		TotalBodyCost,
		TotalFrontCoverCost,
		TotalBackCoverCost,
		TotalItemCost,
		Binding,
		ProductMarkUp,
		ProductPrice,
		ProductTax,
		Scaling,
		BackCoverPrintingCost,
		FrontCoverPrintingCost,
		FrontCoverMediaCost,
		FrontCoverLaminating,
		BodyPrintingCost,
		BodyMediaCost,
		BodyLaminating,
		BackCoverMediaCost,
		BackCoverLaminating,
		BackCoverLabour,
		FrontCoverLabour,
		BodyLabour,
		AdditionalBackCoverCost,
		AdditionalFrontCoverCost,
		AdditionalBodyCost,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: OrderNumber.</summary>
	public enum OrderNumberFieldIndex
	{
		PortalId,
		Number,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: OrderPriceTracking.</summary>
	public enum OrderPriceTrackingFieldIndex
	{
		OrderPriceId,
		OrderId,
		UserId,
		Delivery,
		DeliveryTax,
		FullOrderCost,
		Priority,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: OrderStatusTracking.</summary>
	public enum OrderStatusTrackingFieldIndex
	{
		OrderStatusTrackingId,
		OrderDetailId,
		OrderDetailStatusId,
		PrinstationId,
		UserId,
		Date,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: PaymentProvider.</summary>
	public enum PaymentProviderFieldIndex
	{
		PaymentProviderId,
		ProviderType,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: Portal.</summary>
	public enum PortalFieldIndex
	{
		PortalId,
		PortalName,
		MembershipProviderId,
		MembershipProviderName,
		Culture,
		Default,
		HTTPS,
		ExpiryDate,
		AutoDeleteDate,
		AwaitingUpdate,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: PortalDeliveryTemplate.</summary>
	public enum PortalDeliveryTemplateFieldIndex
	{
		PortalId,
		DeliveryTemplateId,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: PortalDeliveryType.</summary>
	public enum PortalDeliveryTypeFieldIndex
	{
		PortalId,
		DeliveryTypeId,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: PortalExternalAccount.</summary>
	public enum PortalExternalAccountFieldIndex
	{
		PortalId,
		ExternalAccountId,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: PortalMenu.</summary>
	public enum PortalMenuFieldIndex
	{
		PortalMenuId,
		PortalId,
		MenuId,
		Order,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: PortalPaymentProvider.</summary>
	public enum PortalPaymentProviderFieldIndex
	{
		PortalPaymentProviderId,
		PortalId,
		PaymentProviderId,
		PayPalEmail,
		TransactionCurrency,
		Sandbox,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: PortalPricePart.</summary>
	public enum PortalPricePartFieldIndex
	{
		PortalId,
		PricePartId,
		Order,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: PortalProduct.</summary>
	public enum PortalProductFieldIndex
	{
		PortalProductId,
		PortalId,
		ProductId,
		Order,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: PortalTheme.</summary>
	public enum PortalThemeFieldIndex
	{
		PortalThemeId,
		PortalId,
		Theme,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: PortalWatermark.</summary>
	public enum PortalWatermarkFieldIndex
	{
		PortalWatermarkId,
		PortalId,
		WatermarkId,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: PricePart.</summary>
	public enum PricePartFieldIndex
	{
		PricePartId,
		PortalId,
		PriceSectionId,
		Name,
		PricePartQuery,
		Constant,
		GlobalStatic,
		Number,
		String,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: PriceQuote.</summary>
	public enum PriceQuoteFieldIndex
	{
		PriceQuoteId,
		OrderDetailId,
		Approved,
		Quote,
		QuoteNotes,
		DateCreated,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: PriceSection.</summary>
	public enum PriceSectionFieldIndex
	{
		PriceSectionId,
		PortalId,
		Name,
		ContainsPrices,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: PrintLocation.</summary>
	public enum PrintLocationFieldIndex
	{
		PrintLocationId,
		PrintStationId,
		Name,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: PrintStationPortal.</summary>
	public enum PrintStationPortalFieldIndex
	{
		PrintStationPortalId,
		PrintStationId,
		PortalId,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: PrintStationStaffPortal.</summary>
	public enum PrintStationStaffPortalFieldIndex
	{
		PrintStationStaffPortalId,
		PortalId,
		UserId,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: PrintedTracking.</summary>
	public enum PrintedTrackingFieldIndex
	{
		PrintedTrackingId,
		OrderDetailId,
		PrintedId,
		OrderId,
		PortalId,
		ShortOrderId,
		UserName,
		ProductName,
		DocumentName,
		PrinterName,
		PrinterType,
		DatePrinted,
		DateRequired,
		DateSubmitted,
		RequestedCopies,
		PrintedCopies,
		TotalPages,
		PrintedPages,
		PrintedSides,
		Price,
		AccountCode,
		AccountCodeName,
		AccountCodeDescription,
		BodyPaperName,
		FrontCoverPaperName,
		BackCoverPaperName,
		BodySheets,
		FrontCoverSheets,
		BackCoverSheets,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: Printstation.</summary>
	public enum PrintstationFieldIndex
	{
		PrintstationId,
		ServerName,
		Preferences,
		Culture,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: Product.</summary>
	public enum ProductFieldIndex
	{
		ProductId,
		PortalId,
		Name,
		Description,
		Image,
		ProductXml,
		Deleted,
		TemplateProduct,
		Order,
		EquitracProduct,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: ProductControl.</summary>
	public enum ProductControlFieldIndex
	{
		ControlId,
		PortalId,
		Name,
		Caption,
		ControlType,
		GroupType,
		ControlXml,
		ParentControlId,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: ProductControlControlItem.</summary>
	public enum ProductControlControlItemFieldIndex
	{
		ControlItemId,
		ControlId,
		Order,
		ProductControlControlItemId,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: ProductControlItem.</summary>
	public enum ProductControlItemFieldIndex
	{
		ControlItemId,
		PortalId,
		Name,
		Caption,
		ItemLocXml,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: ProductControlItemElement.</summary>
	public enum ProductControlItemElementFieldIndex
	{
		ControlItemId,
		ElementId,
		ProductControlItemElementId,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: ProductElement.</summary>
	public enum ProductElementFieldIndex
	{
		ElementId,
		PortalId,
		Name,
		Type,
		Value,
		CustomXpath,
		ElementLocXml,
		Order,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: ProductElementControl.</summary>
	public enum ProductElementControlFieldIndex
	{
		ElementControlId,
		PortalId,
		Name,
		Caption,
		ControlType,
		ElementType,
		ControlXml,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: ProductElementControlElement.</summary>
	public enum ProductElementControlElementFieldIndex
	{
		ElementControlId,
		ElementId,
		Order,
		ProductElementControlElementId,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: ReportQuery.</summary>
	public enum ReportQueryFieldIndex
	{
		ReportQueryId,
		PortalId,
		QueryName,
		QueryDescription,
		Query,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: RoleLibrary.</summary>
	public enum RoleLibraryFieldIndex
	{
		RoleId,
		LibraryId,
		ApplicationName,
		RoleLibraryId,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: Rule.</summary>
	public enum RuleFieldIndex
	{
		RuleId,
		ProductId,
		RuleType,
		RuleExpression,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: SecurityGroup.</summary>
	public enum SecurityGroupFieldIndex
	{
		SecurityGroupId,
		PortalId,
		SecurityGroupName,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: SecurityGroupName.</summary>
	public enum SecurityGroupNameFieldIndex
	{
		SecurityGroupName,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: TemplateLibrary.</summary>
	public enum TemplateLibraryFieldIndex
	{
		TemplateLibraryId,
		PortalId,
		Name,
		ParentId,
		Order,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: User.</summary>
	public enum UserFieldIndex
	{
		UserId,
		UserName,
		ApplicationName,
		DeliveryTemplateId,
		DeliveryXml,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: UserDefaultLibrary.</summary>
	public enum UserDefaultLibraryFieldIndex
	{
		UserDefaultLibraryId,
		UserId,
		LibraryId,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: UserLibrary.</summary>
	public enum UserLibraryFieldIndex
	{
		UserId,
		LibraryId,
		UserLibraryId,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: UserMediaTemplate.</summary>
	public enum UserMediaTemplateFieldIndex
	{
		UserMediaTemplateId,
		UserId,
		MediaTemplateId,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: UserTemplateLibrary.</summary>
	public enum UserTemplateLibraryFieldIndex
	{
		UserTemplateLibraryId,
		UserId,
		TemplateLibraryId,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: Watermark.</summary>
	public enum WatermarkFieldIndex
	{
		WatermarkId,
		PortalId,
		Text,
		FontFamily,
		Size,
		Alpha,
		Red,
		Green,
		Blue,
		AmountOfFields
	}

	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: Website.</summary>
	public enum WebsiteFieldIndex
	{
		WebsiteId,
		PortalId,
		Url,
		AmountOfFields
	}

	/// <summary>Enum definition for all the entity types defined in this namespace.</summary>
	public enum EntityType
	{
		AccountEntity,
		BasketEntity,
		BasketItemEntity,
		ConfigurationEntity,
		ConfigurationDataTypeEntity,
		CurrentTrackedOrderDetailsEntity,
		CustomEmailEntity,
		DeliveryTemplateEntity,
		DeliveryTypeEntity,
		DocumentEntity,
		DocumentStatusEntity,
		EmailTemplateEntity,
		ExternalAccountEntity,
		FileTypeEntity,
		JobTicketTrackingEntity,
		LanguageEntity,
		LibraryEntity,
		LocalisationEntity,
		MediaTemplateEntity,
		MembershipProviderEntity,
		MenuEntity,
		NamespaceEntity,
		OrderEntity,
		OrderDetailEntity,
		OrderDetailStatusEntity,
		OrderItemPriceTrackingEntity,
		OrderNumberEntity,
		OrderPriceTrackingEntity,
		OrderStatusTrackingEntity,
		PaymentProviderEntity,
		PortalEntity,
		PortalDeliveryTemplateEntity,
		PortalDeliveryTypeEntity,
		PortalExternalAccountEntity,
		PortalMenuEntity,
		PortalPaymentProviderEntity,
		PortalPricePartEntity,
		PortalProductEntity,
		PortalThemeEntity,
		PortalWatermarkEntity,
		PricePartEntity,
		PriceQuoteEntity,
		PriceSectionEntity,
		PrintLocationEntity,
		PrintStationPortalEntity,
		PrintStationStaffPortalEntity,
		PrintedTrackingEntity,
		PrintstationEntity,
		ProductEntity,
		ProductControlEntity,
		ProductControlControlItemEntity,
		ProductControlItemEntity,
		ProductControlItemElementEntity,
		ProductElementEntity,
		ProductElementControlEntity,
		ProductElementControlElementEntity,
		ReportQueryEntity,
		RoleLibraryEntity,
		RuleEntity,
		SecurityGroupEntity,
		SecurityGroupNameEntity,
		TemplateLibraryEntity,
		UserEntity,
		UserDefaultLibraryEntity,
		UserLibraryEntity,
		UserMediaTemplateEntity,
		UserTemplateLibraryEntity,
		WatermarkEntity,
		WebsiteEntity
	}
}

///////////////////////////////////////////////////////////////
// Entity layer of the project (LLBLGen Pro adapter shape).
///////////////////////////////////////////////////////////////
using System;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace Zalrivex.Skyline.HelperClasses
{
	/// <summary>Singleton implementation of the FieldInfoProvider.</summary>
	public static class FieldInfoProviderSingleton
	{
		/// <summary>
		/// The single provider object lives in this static readonly field. It is created once, when
		/// the runtime first initializes this class, and the runtime runs that initializer on one
		/// thread, so concurrent first callers all get the same fully built instance. Creating it
		/// runs the whole Init sequence of FieldInfoProviderCore. An exception there surfaces as a
		/// TypeInitializationException on first access, and the class stays unusable for the rest
		/// of the process.
		/// </summary>
		private static readonly IFieldInfoProvider _providerInstance = new FieldInfoProviderCore();

		/// <summary>Gets the singleton instance of the FieldInfoProviderCore</summary>
		public static IFieldInfoProvider GetInstance()
		{
			// Every call returns the same object, so field info registered once is shared by all
			// callers. FieldInfoProviderCore is internal, so code outside this assembly sees the
			// provider only through IFieldInfoProvider.
			return _providerInstance;
		}
	}

	/// <summary>Field info and mapping (table, column) of every entity.</summary>
	internal class FieldInfoProviderCore : FieldInfoProviderBase
	{
		/// <summary>
		/// The constructor is internal, so no code outside this assembly can build a second
		/// provider. In the code shown, FieldInfoProviderSingleton is the one place that constructs
		/// it.
		/// </summary>
		internal FieldInfoProviderCore()
		{
			// Because all registration happens inside the constructor, the object is complete
			// before the singleton field is assigned. No caller can ever reach a provider that has
			// only some of its entities registered.
			Init();
		}

		/// <summary>
		/// Init calls InitClass first and then one Init...EntityInfos method per entity. Each of
		/// those methods names its entity once with AddElementMapping, then adds one
		/// AddElementFieldInfo row per field, repeating the entity name as a literal on every row.
		/// The per-entity methods call only base-class methods and share no other state, so each
		/// block can be read and changed on its own.
		/// </summary>
		private void Init()
		{
			// InitClass runs before any AddElementMapping or AddElementFieldInfo call, so the base
			// class is prepared before the per-entity methods below add data to it. The argument
			// is a literal; it is not computed from the list of calls that follow.
			this.InitClass(67);
			// Each call below registers one entity and touches only that entity's rows. Init is
			// the only caller of these private methods, so an Init...EntityInfos method left out
			// of this list never runs, and its entity gets no mapping and no fields.
			InitAccountEntityInfos();
			InitBasketEntityInfos();
			InitBasketItemEntityInfos();
			InitConfigurationEntityInfos();
			// ConfigurationDataType is registered separately from Configuration. Its string key
			// DataType is the value that ConfigurationEntity.DataType carries as a foreign-key
			// field.
			InitConfigurationDataTypeEntityInfos();
			InitCurrentTrackedOrderDetailsEntityInfos();
			// InitCustomEmailEntityInfos is defined further down the class, after the document
			// status block. Where a method sits in the file has no effect; only its position in
			// this call list decides when it runs.
			InitCustomEmailEntityInfos();
			InitDeliveryTemplateEntityInfos();
			InitDeliveryTypeEntityInfos();
			InitDocumentEntityInfos();
			InitDocumentStatusEntityInfos();
			InitEmailTemplateEntityInfos();
			InitExternalAccountEntityInfos();
			InitFileTypeEntityInfos();
			InitJobTicketTrackingEntityInfos();
			InitLanguageEntityInfos();
			InitLibraryEntityInfos();
			InitLocalisationEntityInfos();
			InitMediaTemplateEntityInfos();
			InitMembershipProviderEntityInfos();
			InitMenuEntityInfos();
			InitNamespaceEntityInfos();
			InitOrderEntityInfos();
			InitOrderDetailEntityInfos();
			InitOrderDetailStatusEntityInfos();
			InitOrderItemPriceTrackingEntityInfos();
			InitOrderNumberEntityInfos();
			InitOrderPriceTrackingEntityInfos();
			InitOrderStatusTrackingEntityInfos();
			InitPaymentProviderEntityInfos();
			InitPortalEntityInfos();
			InitPortalDeliveryTemplateEntityInfos();
			InitPortalDeliveryTypeEntityInfos();
			InitPortalExternalAccountEntityInfos();
			InitPortalMenuEntityInfos();
			InitPortalPaymentProviderEntityInfos();
			InitPortalPricePartEntityInfos();
			InitPortalProductEntityInfos();
			InitPortalThemeEntityInfos();
			InitPortalWatermarkEntityInfos();
			InitPricePartEntityInfos();
			InitPriceQuoteEntityInfos();
			InitPriceSectionEntityInfos();
			InitPrintLocationEntityInfos();
			InitPrintStationPortalEntityInfos();
			InitPrintStationStaffPortalEntityInfos();
			InitPrintedTrackingEntityInfos();
			InitPrintstationEntityInfos();
			InitProductEntityInfos();
			InitProductControlEntityInfos();
			InitProductControlControlItemEntityInfos();
			InitProductControlItemEntityInfos();
			InitProductControlItemElementEntityInfos();
			InitProductElementEntityInfos();
			InitProductElementControlEntityInfos();
			InitProductElementControlElementEntityInfos();
			InitReportQueryEntityInfos();
			InitRoleLibraryEntityInfos();
			InitRuleEntityInfos();
			InitSecurityGroupEntityInfos();
			InitSecurityGroupNameEntityInfos();
			InitTemplateLibraryEntityInfos();
			InitUserEntityInfos();
			InitUserDefaultLibraryEntityInfos();
			InitUserLibraryEntityInfos();
			InitUserMediaTemplateEntityInfos();
			InitUserTemplateLibraryEntityInfos();
			InitWatermarkEntityInfos();
			// Website is the last entity added. When the constructor returns after this call, the
			// provider holds every entity named in this list.
			InitWebsiteEntityInfos();
		}

		/// <summary>
		/// Registers AccountEntity with six fields. Each row passes, in order: the entity name, the
		/// field name and the CLR type; then four flags in the order the base method takes them
		/// (primary key, foreign key, read-only, nullable); then the field position from
		/// AccountFieldIndex, a 0, a name string and a final flag. AccountId reads true, false,
		/// false, false: it is the sole key, unrelated, writable and required. Neither PortalId nor
		/// UserId is flagged as a foreign key here.
		/// </summary>
		private void InitAccountEntityInfos()
		{
			// AddElementMapping pairs the entity name AccountEntity with the name string Account.
			// The rows that follow repeat AccountEntity literally as their first argument.
			// Renaming the entity means changing the mapping and all six rows together; otherwise
			// they stop sharing a name.
			this.AddElementMapping("AccountEntity", "Account");
			// The position comes from casting an AccountFieldIndex member to int, so every field
			// row needs its own member in that enum. A new row that names a missing member does
			// not compile. Reusing a member would give two rows the same integer position.
			this.AddElementFieldInfo("AccountEntity", "AccountId", typeof(System.Guid), true, false, false, false, (int)AccountFieldIndex.AccountId, 0, "AccountId", false);
			// PortalId and UserId are Nullable<Guid> with the nullable flag set. The mapping
			// therefore allows an account row with no portal value and no user value.
			this.AddElementFieldInfo("AccountEntity", "PortalId", typeof(Nullable<System.Guid>), false, false, false, true, (int)AccountFieldIndex.PortalId, 0, "PortalId", false);
			this.AddElementFieldInfo("AccountEntity", "UserId", typeof(Nullable<System.Guid>), false, false, false, true, (int)AccountFieldIndex.UserId, 0, "UserId", false);
			// AccountCode, Description and Detail are System.String. Because string is already a
			// reference type, only the nullable flag, set on all three, records that null is
			// allowed.
			this.AddElementFieldInfo("AccountEntity", "AccountCode", typeof(System.String), false, false, false, true, (int)AccountFieldIndex.AccountCode, 0, "AccountCode", false);
			this.AddElementFieldInfo("AccountEntity", "Description", typeof(System.String), false, false, false, true, (int)AccountFieldIndex.Description, 0, "Description", false);
			this.AddElementFieldInfo("AccountEntity", "Detail", typeof(System.String), false, false, false, true, (int)AccountFieldIndex.Detail, 0, "Detail", false);
		}

		/// <summary>
		/// Registers BasketEntity with three fields: the Guid key BasketId and two related ids.
		/// BasketItemEntity points back at BasketId, so one basket can own many items.
		/// </summary>
		private void InitBasketEntityInfos()
		{
			this.AddElementMapping("BasketEntity", "Basket");
			this.AddElementFieldInfo("BasketEntity", "BasketId", typeof(System.Guid), true, false, false, false, (int)BasketFieldIndex.BasketId, 0, "BasketId", false);
			// UserId is a plain Guid with the foreign-key flag on and the nullable flag off, so
			// every basket row must carry a user value.
			this.AddElementFieldInfo("BasketEntity", "UserId", typeof(System.Guid), false, true, false, false, (int)BasketFieldIndex.UserId, 0, "UserId", false);
			this.AddElementFieldInfo("BasketEntity", "PortalId", typeof(Nullable<System.Guid>), false, true, false, false, (int)BasketFieldIndex.PortalId, 0, "PortalId", false);
		}

		/// <summary>
		/// A basket item belongs to a basket through BasketId, a plain Guid foreign key that is not
		/// nullable. It may also point at a document and at a product through nullable Guid foreign
		/// keys. OrderDetailId is a nullable Guid without the foreign-key flag. The remaining
		/// fields are plain values: Jdf and ProductXml strings, Int32 quantity and page counts, a
		/// price, and billing and display-name strings.
		/// </summary>
		private void InitBasketItemEntityInfos()
		{
			this.AddElementMapping("BasketItemEntity", "BasketItem");
			// ItemId is the item's own Guid key. It is not BasketId, so one basket can hold any
			// number of items.
			this.AddElementFieldInfo("BasketItemEntity", "ItemId", typeof(System.Guid), true, false, false, false, (int)BasketItemFieldIndex.ItemId, 0, "ItemId", false);
			this.AddElementFieldInfo("BasketItemEntity", "BasketId", typeof(System.Guid), false, true, false, false, (int)BasketItemFieldIndex.BasketId, 0, "BasketId", false);
			this.AddElementFieldInfo("BasketItemEntity", "DocumentId", typeof(Nullable<System.Guid>), false, true, false, true, (int)BasketItemFieldIndex.DocumentId, 0, "DocumentId", false);
			this.AddElementFieldInfo("BasketItemEntity", "ProductId", typeof(Nullable<System.Guid>), false, true, false, true, (int)BasketItemFieldIndex.ProductId, 0, "ProductId", false);
			this.AddElementFieldInfo("BasketItemEntity", "OrderDetailId", typeof(Nullable<System.Guid>), false, false, false, true, (int)BasketItemFieldIndex.OrderDetailId, 0, "OrderDetailId", false);
			this.AddElementFieldInfo("BasketItemEntity", "Jdf", typeof(System.String), false, false, false, true, (int)BasketItemFieldIndex.Jdf, 0, "Jdf", false);
			this.AddElementFieldInfo("BasketItemEntity", "ProductXml", typeof(System.String), false, false, false, true, (int)BasketItemFieldIndex.ProductXml, 0, "ProductXml", false);
			// Quantity and Pages are Nullable<Int32> with the nullable flag set. Either one can be
			// stored as null rather than 0, so a reader must handle both.
			this.AddElementFieldInfo("BasketItemEntity", "Quantity", typeof(Nullable<System.Int32>), false, false, false, true, (int)BasketItemFieldIndex.Quantity, 0, "Quantity", false);
			this.AddElementFieldInfo("BasketItemEntity", "Pages", typeof(Nullable<System.Int32>), false, false, false, true, (int)BasketItemFieldIndex.Pages, 0, "Pages", false);
			this.AddElementFieldInfo("BasketItemEntity", "PaperCopies", typeof(Nullable<System.Boolean>), false, false, false, false, (int)BasketItemFieldIndex.PaperCopies, 0, "PaperCopies", false);
			this.AddElementFieldInfo("BasketItemEntity", "Price", typeof(Nullable<System.Decimal>), false, false, false, false, (int)BasketItemFieldIndex.Price, 0, "Price", false);
			// BillingCode, BillingCodeName and BillingCodeDescription are three independent
			// nullable strings. Nothing in this mapping ties the name or the description to the
			// code.
			this.AddElementFieldInfo("BasketItemEntity", "BillingCode", typeof(System.String), false, false, false, true, (int)BasketItemFieldIndex.BillingCode, 0, "BillingCode", false);
			this.AddElementFieldInfo("BasketItemEntity", "BillingCodeName", typeof(System.String), false, false, false, true, (int)BasketItemFieldIndex.BillingCodeName, 0, "BillingCodeName", false);
			this.AddElementFieldInfo("BasketItemEntity", "BillingCodeDescription", typeof(System.String), false, false, false, true, (int)BasketItemFieldIndex.BillingCodeDescription, 0, "BillingCodeDescription", false);
			this.AddElementFieldInfo("BasketItemEntity", "DocumentName", typeof(System.String), false, false, false, true, (int)BasketItemFieldIndex.DocumentName, 0, "DocumentName", false);
			this.AddElementFieldInfo("BasketItemEntity", "ProductName", typeof(System.String), false, false, false, true, (int)BasketItemFieldIndex.ProductName, 0, "ProductName", false);
		}

		/// <summary>
		/// Configuration rows are key/value string pairs under the Guid key ConfigurationId.
		/// PortalId and DataType are the two foreign-key fields. AvailableValues, HostCanView and
		/// PortalCanView complete the row.
		/// </summary>
		private void InitConfigurationEntityInfos()
		{
			this.AddElementMapping("ConfigurationEntity", "Configuration");
			this.AddElementFieldInfo("ConfigurationEntity", "ConfigurationId", typeof(System.Guid), true, false, false, false, (int)ConfigurationFieldIndex.ConfigurationId, 0, "ConfigurationId", false);
			// Key is a nullable string and is not part of the primary key. The mapping itself does
			// not stop two rows from holding the same Key for the same portal.
			this.AddElementFieldInfo("ConfigurationEntity", "Key", typeof(System.String), false, false, false, true, (int)ConfigurationFieldIndex.Key, 0, "Key", false);
			this.AddElementFieldInfo("ConfigurationEntity", "Value", typeof(System.String), false, false, false, true, (int)ConfigurationFieldIndex.Value, 0, "Value", false);
			this.AddElementFieldInfo("ConfigurationEntity", "PortalId", typeof(Nullable<System.Guid>), false, true, false, true, (int)ConfigurationFieldIndex.PortalId, 0, "PortalId", false);
			// DataType has the foreign-key and nullable flags set. It is a string, matching the
			// string key of ConfigurationDataTypeEntity, so changing the key type there means
			// changing this field's type too.
			this.AddElementFieldInfo("ConfigurationEntity", "DataType", typeof(System.String), false, true, false, true, (int)ConfigurationFieldIndex.DataType, 0, "DataType", false);
			this.AddElementFieldInfo("ConfigurationEntity", "AvailableValues", typeof(System.String), false, false, false, true, (int)ConfigurationFieldIndex.AvailableValues, 0, "AvailableValues", false);
			this.AddElementFieldInfo("ConfigurationEntity", "HostCanView", typeof(Nullable<System.Boolean>), false, false, false, true, (int)ConfigurationFieldIndex.HostCanView, 0, "HostCanView", false);
			this.AddElementFieldInfo("ConfigurationEntity", "PortalCanView", typeof(Nullable<System.Boolean>), false, false, false, false, (int)ConfigurationFieldIndex.PortalCanView, 0, "PortalCanView", false);
		}

		/// <summary>
		/// A single-field entity. Its only field, DataType, is a string primary key with no
		/// generated id, so the key value is the data type text itself, and configuration rows
		/// refer to it by that text.
		/// </summary>
		private void InitConfigurationDataTypeEntityInfos()
		{
			this.AddElementMapping("ConfigurationDataTypeEntity", "ConfigurationDataType");
			this.AddElementFieldInfo("ConfigurationDataTypeEntity", "DataType", typeof(System.String), true, false, false, false, (int)ConfigurationDataTypeFieldIndex.DataType, 0, "DataType", false);
		}

		/// <summary>
		/// OrderDetailId has both the key flag and the foreign-key flag set. Each order detail can
		/// therefore have at most one row here, and the row's identity is the detail it tracks.
		/// OrderId and CurrentJobTicketTrackingId are required Guids without foreign-key flags.
		/// CurrentOrderPriceTrackingId is the only nullable id. CurrentOrderDetailStatusTrackingId
		/// is an Int32, the same type as OrderStatusTrackingEntity's key.
		/// </summary>
		private void InitCurrentTrackedOrderDetailsEntityInfos()
		{
			this.AddElementMapping("CurrentTrackedOrderDetailsEntity", "CurrentTrackedOrderDetails");
			// Because this field is the key as well as a relation, a second row for the same order
			// detail collides on the key instead of adding history. Storing a new "current" value
			// means updating the existing row.
			this.AddElementFieldInfo("CurrentTrackedOrderDetailsEntity", "OrderDetailId", typeof(System.Guid), true, true, false, false, (int)CurrentTrackedOrderDetailsFieldIndex.OrderDetailId, 0, "OrderDetailId", false);
			this.AddElementFieldInfo("CurrentTrackedOrderDetailsEntity", "OrderId", typeof(System.Guid), false, false, false, false, (int)CurrentTrackedOrderDetailsFieldIndex.OrderId, 0, "OrderId", false);
			this.AddElementFieldInfo("CurrentTrackedOrderDetailsEntity", "CurrentJobTicketTrackingId", typeof(System.Guid), false, false, false, false, (int)CurrentTrackedOrderDetailsFieldIndex.CurrentJobTicketTrackingId, 0, "CurrentJobTicketTrackingId", false);
			this.AddElementFieldInfo("CurrentTrackedOrderDetailsEntity", "CurrentOrderPriceTrackingId", typeof(Nullable<System.Guid>), false, false, false, true, (int)CurrentTrackedOrderDetailsFieldIndex.CurrentOrderPriceTrackingId, 0, "CurrentOrderPriceTrackingId", false);
			this.AddElementFieldInfo("CurrentTrackedOrderDetailsEntity", "CurrentOrderDetailStatusTrackingId", typeof(System.Int32), false, false, false, false, (int)CurrentTrackedOrderDetailsFieldIndex.CurrentOrderDetailStatusTrackingId, 0, "CurrentOrderDetailStatusTrackingId", false);
		}

		/// <summary>
		/// A Guid-keyed delivery template, optionally tied to a portal through the nullable
		/// foreign-key PortalId. Name, Description and ProductXml are nullable strings, and Default
		/// is a Boolean-typed field. PortalDeliveryTemplateEntity uses DeliveryTemplateId as half
		/// of its key, and UserEntity refers to it through its own DeliveryTemplateId.
		/// </summary>
		private void InitDeliveryTemplateEntityInfos()
		{
			this.AddElementMapping("DeliveryTemplateEntity", "DeliveryTemplate");
			this.AddElementFieldInfo("DeliveryTemplateEntity", "DeliveryTemplateId", typeof(System.Guid), true, false, false, false, (int)DeliveryTemplateFieldIndex.DeliveryTemplateId, 0, "DeliveryTemplateId", false);
			this.AddElementFieldInfo("DeliveryTemplateEntity", "PortalId", typeof(Nullable<System.Guid>), false, true, false, true, (int)DeliveryTemplateFieldIndex.PortalId, 0, "PortalId", false);
			this.AddElementFieldInfo("DeliveryTemplateEntity", "Name", typeof(System.String), false, false, false, true, (int)DeliveryTemplateFieldIndex.Name, 0, "Name", false);
			this.AddElementFieldInfo("DeliveryTemplateEntity", "Description", typeof(System.String), false, false, false, true, (int)DeliveryTemplateFieldIndex.Description, 0, "Description", false);
			this.AddElementFieldInfo("DeliveryTemplateEntity", "ProductXml", typeof(System.String), false, false, false, true, (int)DeliveryTemplateFieldIndex.ProductXml, 0, "ProductXml", false);
			this.AddElementFieldInfo("DeliveryTemplateEntity", "Default", typeof(Nullable<System.Boolean>), false, false, false, false, (int)DeliveryTemplateFieldIndex.Default, 0, "Default", false);
		}

		/// <summary>
		/// Same field list as DeliveryTemplate, field for field: the Guid key, PortalId, Name,
		/// Description, ProductXml and Default. Here, however, PortalId does not carry the
		/// foreign-key flag. PortalDeliveryTypeEntity uses DeliveryTypeId as one half of its
		/// composite key.
		/// </summary>
		private void InitDeliveryTypeEntityInfos()
		{
			this.AddElementMapping("DeliveryTypeEntity", "DeliveryType");
			this.AddElementFieldInfo("DeliveryTypeEntity", "DeliveryTypeId", typeof(System.Guid), true, false, false, false, (int)DeliveryTypeFieldIndex.DeliveryTypeId, 0, "DeliveryTypeId", false);
			this.AddElementFieldInfo("DeliveryTypeEntity", "PortalId", typeof(Nullable<System.Guid>), false, false, false, true, (int)DeliveryTypeFieldIndex.PortalId, 0, "PortalId", false);
			this.AddElementFieldInfo("DeliveryTypeEntity", "Name", typeof(System.String), false, false, false, true, (int)DeliveryTypeFieldIndex.Name, 0, "Name", false);
			this.AddElementFieldInfo("DeliveryTypeEntity", "Description", typeof(System.String), false, false, false, true, (int)DeliveryTypeFieldIndex.Description, 0, "Description", false);
			this.AddElementFieldInfo("DeliveryTypeEntity", "ProductXml", typeof(System.String), false, false, false, true, (int)DeliveryTypeFieldIndex.ProductXml, 0, "ProductXml", false);
			this.AddElementFieldInfo("DeliveryTypeEntity", "Default", typeof(Nullable<System.Boolean>), false, false, false, false, (int)DeliveryTypeFieldIndex.Default, 0, "Default", false);
		}

		/// <summary>
		/// Registers DocumentEntity with 28 fields under the Guid key DocumentId. LibraryId,
		/// UploadedBy, ProductId, StatusId and FileTypeId carry the foreign-key flag; PortalId,
		/// registered last, does not. StatusId is a string and FileTypeId an Int32, matching the
		/// key types of DocumentStatusEntity and FileTypeEntity. A change to either of those keys
		/// must be mirrored here.
		/// </summary>
		private void InitDocumentEntityInfos()
		{
			this.AddElementMapping("DocumentEntity", "Document");
			this.AddElementFieldInfo("DocumentEntity", "DocumentId", typeof(System.Guid), true, false, false, false, (int)DocumentFieldIndex.DocumentId, 0, "DocumentId", false);
			this.AddElementFieldInfo("DocumentEntity", "FileName", typeof(System.String), false, false, false, true, (int)DocumentFieldIndex.FileName, 0, "FileName", false);
			this.AddElementFieldInfo("DocumentEntity", "Name", typeof(System.String), false, false, false, true, (int)DocumentFieldIndex.Name, 0, "Name", false);
			this.AddElementFieldInfo("DocumentEntity", "Description", typeof(System.String), false, false, false, true, (int)DocumentFieldIndex.Description, 0, "Description", false);
			// LibraryId is a nullable Guid foreign key. A document can sit outside any library, or
			// in exactly one, never in several through this field.
			this.AddElementFieldInfo("DocumentEntity", "LibraryId", typeof(Nullable<System.Guid>), false, true, false, true, (int)DocumentFieldIndex.LibraryId, 0, "LibraryId", false);
			this.AddElementFieldInfo("DocumentEntity", "UploadedBy", typeof(Nullable<System.Guid>), false, true, false, false, (int)DocumentFieldIndex.UploadedBy, 0, "UploadedBy", false);
			this.AddElementFieldInfo("DocumentEntity", "ProductId", typeof(Nullable<System.Guid>), false, true, false, true, (int)DocumentFieldIndex.ProductId, 0, "ProductId", false);
			// StatusId is a nullable string foreign key. Its type lines up with StatusId, the
			// string key of DocumentStatusEntity, and a document may have no status.
			this.AddElementFieldInfo("DocumentEntity", "StatusId", typeof(System.String), false, true, false, true, (int)DocumentFieldIndex.StatusId, 0, "StatusId", false);
			// FileTypeId is typed Nullable<Int32> over FileTypeEntity's Int32 key. It is the only
			// integer-typed relation on a document; all its other related ids are Guids or
			// strings.
			this.AddElementFieldInfo("DocumentEntity", "FileTypeId", typeof(Nullable<System.Int32>), false, true, false, false, (int)DocumentFieldIndex.FileTypeId, 0, "FileTypeId", false);
			this.AddElementFieldInfo("DocumentEntity", "ProductXml", typeof(System.String), false, false, false, true, (int)DocumentFieldIndex.ProductXml, 0, "ProductXml", false);
			this.AddElementFieldInfo("DocumentEntity", "NumberOfPages", typeof(Nullable<System.Int32>), false, false, false, true, (int)DocumentFieldIndex.NumberOfPages, 0, "NumberOfPages", false);
			// CreatedDate and UpdateDate are DateTime with every flag off, so the mapping does not
			// let either one be null. Every document row must supply both.
			this.AddElementFieldInfo("DocumentEntity", "CreatedDate", typeof(System.DateTime), false, false, false, false, (int)DocumentFieldIndex.CreatedDate, 0, "CreatedDate", false);
			this.AddElementFieldInfo("DocumentEntity", "UpdateDate", typeof(System.DateTime), false, false, false, false, (int)DocumentFieldIndex.UpdateDate, 0, "UpdateDate", false);
			// LastOrderedDate is Nullable<DateTime> with the nullable flag set. A document that
			// has never been ordered can keep null here instead of a placeholder date.
			this.AddElementFieldInfo("DocumentEntity", "LastOrderedDate", typeof(Nullable<System.DateTime>), false, false, false, true, (int)DocumentFieldIndex.LastOrderedDate, 0, "LastOrderedDate", false);
			this.AddElementFieldInfo("DocumentEntity", "FileSize", typeof(Nullable<System.Int32>), false, false, false, false, (int)DocumentFieldIndex.FileSize, 0, "FileSize", false);
			// OriginalExtension and FinalExtension are two separate nullable strings. For example,
			// a row could hold one value in the first and a different value in the second. The
			// mapping does not derive one from the other.
			this.AddElementFieldInfo("DocumentEntity", "OriginalExtension", typeof(System.String), false, false, false, true, (int)DocumentFieldIndex.OriginalExtension, 0, "OriginalExtension", false);
			this.AddElementFieldInfo("DocumentEntity", "FinalExtension", typeof(System.String), false, false, false, true, (int)DocumentFieldIndex.FinalExtension, 0, "FinalExtension", false);
			this.AddElementFieldInfo("DocumentEntity", "ErrorMessage", typeof(System.String), false, false, false, true, (int)DocumentFieldIndex.ErrorMessage, 0, "ErrorMessage", false);
			this.AddElementFieldInfo("DocumentEntity", "MissingFonts", typeof(System.String), false, false, false, true, (int)DocumentFieldIndex.MissingFonts, 0, "MissingFonts", false);
			this.AddElementFieldInfo("DocumentEntity", "Hidden", typeof(Nullable<System.Boolean>), false, false, false, true, (int)DocumentFieldIndex.Hidden, 0, "Hidden", false);
			this.AddElementFieldInfo("DocumentEntity", "Previewed", typeof(Nullable<System.Boolean>), false, false, false, true, (int)DocumentFieldIndex.Previewed, 0, "Previewed", false);
			// ThumbnailsCreated is a nullable Int32, not a Boolean like Previewed and
			// ColourAnalysed beside it, so it holds a number rather than a yes or no.
			this.AddElementFieldInfo("DocumentEntity", "ThumbnailsCreated", typeof(Nullable<System.Int32>), false, false, false, true, (int)DocumentFieldIndex.ThumbnailsCreated, 0, "ThumbnailsCreated", false);
			this.AddElementFieldInfo("DocumentEntity", "DeleteOnOrder", typeof(Nullable<System.Boolean>), false, false, false, true, (int)DocumentFieldIndex.DeleteOnOrder, 0, "DeleteOnOrder", false);
			this.AddElementFieldInfo("DocumentEntity", "ColourAnalysed", typeof(Nullable<System.Boolean>), false, false, false, true, (int)DocumentFieldIndex.ColourAnalysed, 0, "ColourAnalysed", false);
			// ColourPages and MonoPages are separate nullable Int32 values stored next to
			// NumberOfPages. Nothing in this mapping requires that, for example, 3 colour pages
			// and 5 mono pages add up to a NumberOfPages of 8.
			this.AddElementFieldInfo("DocumentEntity", "ColourPages", typeof(Nullable<System.Int32>), false, false, false, true, (int)DocumentFieldIndex.ColourPages, 0, "ColourPages", false);
			this.AddElementFieldInfo("DocumentEntity", "MonoPages", typeof(Nullable<System.Int32>), false, false, false, true, (int)DocumentFieldIndex.MonoPages, 0, "MonoPages", false);
			this.AddElementFieldInfo("DocumentEntity", "Position", typeof(Nullable<System.Int32>), false, false, false, true, (int)DocumentFieldIndex.Position, 0, "Position", false);
			this.AddElementFieldInfo("DocumentEntity", "PortalId", typeof(Nullable<System.Guid>), false, false, false, true, (int)DocumentFieldIndex.PortalId, 0, "PortalId", false);
		}

		/// <summary>
		/// A single-field entity keyed by the string StatusId. DocumentEntity.StatusId refers to it
		/// by that text, so the key values are the status strings themselves.
		/// </summary>
		private void InitDocumentStatusEntityInfos()
		{
			this.AddElementMapping("DocumentStatusEntity", "DocumentStatus");
			this.AddElementFieldInfo("DocumentStatusEntity", "StatusId", typeof(System.String), true, false, false, false, (int)DocumentStatusFieldIndex.StatusId, 0, "StatusId", false);
		}

		/// <summary>
		/// PortalId is a Guid foreign key with the nullable flag off, so each custom email row must
		/// name exactly one portal. EmailType is a required Int32. EmailSubject and EmailContent
		/// are nullable strings.
		/// </summary>
		private void InitCustomEmailEntityInfos()
		{
			this.AddElementMapping("CustomEmailEntity", "CustomEmail");
			this.AddElementFieldInfo("CustomEmailEntity", "CustomEmailId", typeof(System.Guid), true, false, false, false, (int)CustomEmailFieldIndex.CustomEmailId, 0, "CustomEmailId", false);
			this.AddElementFieldInfo("CustomEmailEntity", "PortalId", typeof(System.Guid), false, true, false, false, (int)CustomEmailFieldIndex.PortalId, 0, "PortalId", false);
			this.AddElementFieldInfo("CustomEmailEntity", "EmailType", typeof(System.Int32), false, false, false, false, (int)CustomEmailFieldIndex.EmailType, 0, "EmailType", false);
			this.AddElementFieldInfo("CustomEmailEntity", "EmailSubject", typeof(System.String), false, false, false, true, (int)CustomEmailFieldIndex.EmailSubject, 0, "EmailSubject", false);
			this.AddElementFieldInfo("CustomEmailEntity", "EmailContent", typeof(System.String), false, false, false, true, (int)CustomEmailFieldIndex.EmailContent, 0, "EmailContent", false);
		}

		/// <summary>
		/// An email template has a Guid key, an optional portal through the nullable foreign-key
		/// PortalId, and a single nullable string Template that holds the template body.
		/// </summary>
		private void InitEmailTemplateEntityInfos()
		{
			this.AddElementMapping("EmailTemplateEntity", "EmailTemplate");
			this.AddElementFieldInfo("EmailTemplateEntity", "EmailTemplateId", typeof(System.Guid), true, false, false, false, (int)EmailTemplateFieldIndex.EmailTemplateId, 0, "EmailTemplateId", false);
			this.AddElementFieldInfo("EmailTemplateEntity", "PortalId", typeof(Nullable<System.Guid>), false, true, false, true, (int)EmailTemplateFieldIndex.PortalId, 0, "PortalId", false);
			this.AddElementFieldInfo("EmailTemplateEntity", "Template", typeof(System.String), false, false, false, true, (int)EmailTemplateFieldIndex.Template, 0, "Template", false);
		}

		/// <summary>
		/// An external account has a Guid key, an optional portal through the nullable foreign-key
		/// PortalId, and four nullable strings: Name, ConnectionString, SelectStatement and
		/// SelectOneStatement. PortalExternalAccountEntity uses ExternalAccountId as one half of
		/// its composite key.
		/// </summary>
		private void InitExternalAccountEntityInfos()
		{
			this.AddElementMapping("ExternalAccountEntity", "ExternalAccount");
			this.AddElementFieldInfo("ExternalAccountEntity", "ExternalAccountId", typeof(System.Guid), true, false, false, false, (int)ExternalAccountFieldIndex.ExternalAccountId, 0, "ExternalAccountId", false);
			this.AddElementFieldInfo("ExternalAccountEntity", "PortalId", typeof(Nullable<System.Guid>), false, true, false, true, (int)ExternalAccountFieldIndex.PortalId, 0, "PortalId", false);
			this.AddElementFieldInfo("ExternalAccountEntity", "Name", typeof(System.String), false, false, false, true, (int)ExternalAccountFieldIndex.Name, 0, "Name", false);
			// ConnectionString and both select statements are registered as ordinary nullable
			// strings. The mapping gives them no type or flag beyond any other text field.
			this.AddElementFieldInfo("ExternalAccountEntity", "ConnectionString", typeof(System.String), false, false, false, true, (int)ExternalAccountFieldIndex.ConnectionString, 0, "ConnectionString", false);
			this.AddElementFieldInfo("ExternalAccountEntity", "SelectStatement", typeof(System.String), false, false, false, true, (int)ExternalAccountFieldIndex.SelectStatement, 0, "SelectStatement", false);
			this.AddElementFieldInfo("ExternalAccountEntity", "SelectOneStatement", typeof(System.String), false, false, false, true, (int)ExternalAccountFieldIndex.SelectOneStatement, 0, "SelectOneStatement", false);
		}

		/// <summary>
		/// A single-field entity keyed by the Int32 FileTypeId. Five other Int32 keys (Language,
		/// MediaTemplate, Namespace, OrderStatusTracking, TemplateLibrary) set the read-only flag
		/// and the trailing true. This key sets neither, so the mapping leaves its value writable.
		/// </summary>
		private void InitFileTypeEntityInfos()
		{
			this.AddElementMapping("FileTypeEntity", "FileType");
			this.AddElementFieldInfo("FileTypeEntity", "FileTypeId", typeof(System.Int32), true, false, false, false, (int)FileTypeFieldIndex.FileTypeId, 0, "FileTypeId", false);
		}

		/// <summary>
		/// A job ticket tracking row has a Guid key TrackingId and five Nullable&lt;Guid&gt; fields
		/// flagged as foreign keys: portal, order, order detail, order detail status and user.
		/// DateChanged is a required DateTime, so every row records when it was written.
		/// </summary>
		private void InitJobTicketTrackingEntityInfos()
		{
			this.AddElementMapping("JobTicketTrackingEntity", "JobTicketTracking");
			this.AddElementFieldInfo("JobTicketTrackingEntity", "TrackingId", typeof(System.Guid), true, false, false, false, (int)JobTicketTrackingFieldIndex.TrackingId, 0, "TrackingId", false);
			this.AddElementFieldInfo("JobTicketTrackingEntity", "PortalId", typeof(Nullable<System.Guid>), false, true, false, false, (int)JobTicketTrackingFieldIndex.PortalId, 0, "PortalId", false);
			this.AddElementFieldInfo("JobTicketTrackingEntity", "OrderId", typeof(Nullable<System.Guid>), false, true, false, false, (int)JobTicketTrackingFieldIndex.OrderId, 0, "OrderId", false);
			this.AddElementFieldInfo("JobTicketTrackingEntity", "OrderDetailId", typeof(Nullable<System.Guid>), false, true, false, false, (int)JobTicketTrackingFieldIndex.OrderDetailId, 0, "OrderDetailId", false);
			this.AddElementFieldInfo("JobTicketTrackingEntity", "OrderDetailStatusId", typeof(Nullable<System.Guid>), false, true, false, false, (int)JobTicketTrackingFieldIndex.OrderDetailStatusId, 0, "OrderDetailStatusId", false);
			this.AddElementFieldInfo("JobTicketTrackingEntity", "UserId", typeof(Nullable<System.Guid>), false, true, false, false, (int)JobTicketTrackingFieldIndex.UserId, 0, "UserId", false);
			this.AddElementFieldInfo("JobTicketTrackingEntity", "DateChanged", typeof(System.DateTime), false, false, false, false, (int)JobTicketTrackingFieldIndex.DateChanged, 0, "DateChanged", false);
		}

		/// <summary>
		/// LanguageId is an Int32 key whose flags read true, false, true, false, with a trailing
		/// true. Only five keys in this provider use that pattern, all of them Int32. The read-only
		/// flag keeps code from setting LanguageId through the entity. LocalisationEntity refers to
		/// this key with a Nullable&lt;Int32&gt;.
		/// </summary>
		private void InitLanguageEntityInfos()
		{
			this.AddElementMapping("LanguageEntity", "Language");
			this.AddElementFieldInfo("LanguageEntity", "LanguageId", typeof(System.Int32), true, false, true, false, (int)LanguageFieldIndex.LanguageId, 0, "LanguageId", true);
			this.AddElementFieldInfo("LanguageEntity", "PortalId", typeof(Nullable<System.Guid>), false, true, false, true, (int)LanguageFieldIndex.PortalId, 0, "PortalId", false);
			// The field named Language holds the language text as a nullable string. It shares its
			// name with the mapping name string Language used in the mapping above.
			this.AddElementFieldInfo("LanguageEntity", "Language", typeof(System.String), false, false, false, true, (int)LanguageFieldIndex.Language, 0, "Language", false);
		}

		/// <summary>
		/// A library has a Guid key, an OwnerId flagged as a foreign key, a required Boolean
		/// AllUsersHaveFullControl, and a required Int32 orderColumn. Document, RoleLibrary,
		/// UserDefaultLibrary and UserLibrary all carry a LibraryId of the same Guid type.
		/// </summary>
		private void InitLibraryEntityInfos()
		{
			this.AddElementMapping("LibraryEntity", "Library");
			this.AddElementFieldInfo("LibraryEntity", "LibraryId", typeof(System.Guid), true, false, false, false, (int)LibraryFieldIndex.LibraryId, 0, "LibraryId", false);
			this.AddElementFieldInfo("LibraryEntity", "Name", typeof(System.String), false, false, false, true, (int)LibraryFieldIndex.Name, 0, "Name", false);
			this.AddElementFieldInfo("LibraryEntity", "OwnerId", typeof(Nullable<System.Guid>), false, true, false, false, (int)LibraryFieldIndex.OwnerId, 0, "OwnerId", false);
			this.AddElementFieldInfo("LibraryEntity", "AllUsersHaveFullControl", typeof(System.Boolean), false, false, false, false, (int)LibraryFieldIndex.AllUsersHaveFullControl, 0, "AllUsersHaveFullControl", false);
			// The field name, the LibraryFieldIndex member and the name string are all spelled
			// orderColumn. Keep the three matching when renaming: the enum member is checked by
			// the compiler, but the two strings are not.
			this.AddElementFieldInfo("LibraryEntity", "orderColumn", typeof(System.Int32), false, false, false, false, (int)LibraryFieldIndex.orderColumn, 0, "orderColumn", false);
		}

		/// <summary>
		/// A localisation row has a Guid key, an optional portal, and an optional LanguageId typed
		/// Nullable&lt;Int32&gt; to match LanguageEntity's Int32 key. It also has four nullable
		/// strings: Namespace, Key, Value and Type. Namespace here is text, not NamespaceEntity's
		/// Int32 key, and it carries no foreign-key flag.
		/// </summary>
		private void InitLocalisationEntityInfos()
		{
			this.AddElementMapping("LocalisationEntity", "Localisation");
			this.AddElementFieldInfo("LocalisationEntity", "LocalisationId", typeof(System.Guid), true, false, false, false, (int)LocalisationFieldIndex.LocalisationId, 0, "LocalisationId", false);
			this.AddElementFieldInfo("LocalisationEntity", "PortalId", typeof(Nullable<System.Guid>), false, true, false, true, (int)LocalisationFieldIndex.PortalId, 0, "PortalId", false);
			this.AddElementFieldInfo("LocalisationEntity", "LanguageId", typeof(Nullable<System.Int32>), false, true, false, true, (int)LocalisationFieldIndex.LanguageId, 0, "LanguageId", false);
			this.AddElementFieldInfo("LocalisationEntity", "Namespace", typeof(System.String), false, false, false, true, (int)LocalisationFieldIndex.Namespace, 0, "Namespace", false);
			this.AddElementFieldInfo("LocalisationEntity", "Key", typeof(System.String), false, false, false, true, (int)LocalisationFieldIndex.Key, 0, "Key", false);
			this.AddElementFieldInfo("LocalisationEntity", "Value", typeof(System.String), false, false, false, true, (int)LocalisationFieldIndex.Value, 0, "Value", false);
			this.AddElementFieldInfo("LocalisationEntity", "Type", typeof(System.String), false, false, false, true, (int)LocalisationFieldIndex.Type, 0, "Type", false);
		}

		/// <summary>
		/// MediaTemplateId is a read-only Int32 key with the trailing true, the same pattern as
		/// LanguageId. TemplateLibraryId is a nullable Int32 foreign key matching
		/// TemplateLibraryEntity's Int32 key. PortalId, TemplateId, ProductId and UploadedBy are
		/// nullable Guids without the foreign-key flag. UserMediaTemplateEntity refers to
		/// MediaTemplateId with a plain Int32.
		/// </summary>
		private void InitMediaTemplateEntityInfos()
		{
			this.AddElementMapping("MediaTemplateEntity", "MediaTemplate");
			this.AddElementFieldInfo("MediaTemplateEntity", "MediaTemplateId", typeof(System.Int32), true, false, true, false, (int)MediaTemplateFieldIndex.MediaTemplateId, 0, "MediaTemplateId", true);
			this.AddElementFieldInfo("MediaTemplateEntity", "PortalId", typeof(Nullable<System.Guid>), false, false, false, true, (int)MediaTemplateFieldIndex.PortalId, 0, "PortalId", false);
			this.AddElementFieldInfo("MediaTemplateEntity", "TemplateId", typeof(Nullable<System.Guid>), false, false, false, true, (int)MediaTemplateFieldIndex.TemplateId, 0, "TemplateId", false);
			this.AddElementFieldInfo("MediaTemplateEntity", "TemplateLibraryId", typeof(Nullable<System.Int32>), false, true, false, true, (int)MediaTemplateFieldIndex.TemplateLibraryId, 0, "TemplateLibraryId", false);
			this.AddElementFieldInfo("MediaTemplateEntity", "ProductId", typeof(Nullable<System.Guid>), false, false, false, true, (int)MediaTemplateFieldIndex.ProductId, 0, "ProductId", false);
			// Thumbnail is typed System.Byte[], the only byte-array field in this provider. With
			// the nullable flag set, a template can have no thumbnail; because an array is a
			// reference type, no thumbnail is null rather than an empty value.
			this.AddElementFieldInfo("MediaTemplateEntity", "Thumbnail", typeof(System.Byte[]), false, false, false, true, (int)MediaTemplateFieldIndex.Thumbnail, 0, "Thumbnail", false);
			this.AddElementFieldInfo("MediaTemplateEntity", "Title", typeof(System.String), false, false, false, true, (int)MediaTemplateFieldIndex.Title, 0, "Title", false);
			this.AddElementFieldInfo("MediaTemplateEntity", "Description", typeof(System.String), false, false, false, true, (int)MediaTemplateFieldIndex.Description, 0, "Description", false);
			this.AddElementFieldInfo("MediaTemplateEntity", "Xml", typeof(System.String), false, false, false, true, (int)MediaTemplateFieldIndex.Xml, 0, "Xml", false);
			this.AddElementFieldInfo("MediaTemplateEntity", "UploadedBy", typeof(Nullable<System.Guid>), false, false, false, true, (int)MediaTemplateFieldIndex.UploadedBy, 0, "UploadedBy", false);
		}

		/// <summary>
		/// A single-field entity keyed by the string MembershipProviderName. PortalEntity refers to
		/// it through its own MembershipProviderName foreign key, so the key value is the provider
		/// name text.
		/// </summary>
		private void InitMembershipProviderEntityInfos()
		{
			this.AddElementMapping("MembershipProviderEntity", "MembershipProvider");
			this.AddElementFieldInfo("MembershipProviderEntity", "MembershipProviderName", typeof(System.String), true, false, false, false, (int)MembershipProviderFieldIndex.MembershipProviderName, 0, "MembershipProviderName", false);
		}

		/// <summary>
		/// A menu is a Guid key and a nullable Name. Portals attach menus through PortalMenuEntity,
		/// which adds ordering.
		/// </summary>
		private void InitMenuEntityInfos()
		{
			this.AddElementMapping("MenuEntity", "Menu");
			this.AddElementFieldInfo("MenuEntity", "MenuId", typeof(System.Guid), true, false, false, false, (int)MenuFieldIndex.MenuId, 0, "MenuId", false);
			this.AddElementFieldInfo("MenuEntity", "Name", typeof(System.String), false, false, false, true, (int)MenuFieldIndex.Name, 0, "Name", false);
		}

		/// <summary>
		/// NamespaceId is a read-only Int32 key with the trailing true. Name is the entity's only
		/// other field. No other entity in this provider declares an Int32 field that points at it.
		/// </summary>
		private void InitNamespaceEntityInfos()
		{
			this.AddElementMapping("NamespaceEntity", "Namespace");
			this.AddElementFieldInfo("NamespaceEntity", "NamespaceId", typeof(System.Int32), true, false, true, false, (int)NamespaceFieldIndex.NamespaceId, 0, "NamespaceId", true);
			this.AddElementFieldInfo("NamespaceEntity", "Name", typeof(System.String), false, false, false, true, (int)NamespaceFieldIndex.Name, 0, "Name", false);
		}

		/// <summary>
		/// An order has the Guid key OrderId. PortalId and UserId are required Guid foreign keys,
		/// so every order has both, while ApprovedBy is a nullable Guid foreign key. OrderDate is
		/// required and CompletedDate nullable. Price, DeliveryPrice and PriorityPrice are required
		/// Decimals. AwaitingPayment and PaymentReceived are plain Booleans. PaymentStatus and
		/// PayPalTxnID are nullable strings.
		/// </summary>
		private void InitOrderEntityInfos()
		{
			this.AddElementMapping("OrderEntity", "Order");
			this.AddElementFieldInfo("OrderEntity", "OrderId", typeof(System.Guid), true, false, false, false, (int)OrderFieldIndex.OrderId, 0, "OrderId", false);
			this.AddElementFieldInfo("OrderEntity", "PortalId", typeof(System.Guid), false, true, false, false, (int)OrderFieldIndex.PortalId, 0, "PortalId", false);
			this.AddElementFieldInfo("OrderEntity", "UserId", typeof(System.Guid), false, true, false, false, (int)OrderFieldIndex.UserId, 0, "UserId", false);
			this.AddElementFieldInfo("OrderEntity", "ApprovedBy", typeof(Nullable<System.Guid>), false, true, false, true, (int)OrderFieldIndex.ApprovedBy, 0, "ApprovedBy", false);
			this.AddElementFieldInfo("OrderEntity", "OrderDate", typeof(System.DateTime), false, false, false, false, (int)OrderFieldIndex.OrderDate, 0, "OrderDate", false);
			// ShortOrderId is a nullable string kept next to the Guid OrderId and is not a key.
			// PrintedTrackingEntity stores its own ShortOrderId string rather than a reference to
			// this field.
			this.AddElementFieldInfo("OrderEntity", "ShortOrderId", typeof(System.String), false, false, false, true, (int)OrderFieldIndex.ShortOrderId, 0, "ShortOrderId", false);
			this.AddElementFieldInfo("OrderEntity", "ApprovalRequired", typeof(Nullable<System.Boolean>), false, false, false, true, (int)OrderFieldIndex.ApprovalRequired, 0, "ApprovalRequired", false);
			this.AddElementFieldInfo("OrderEntity", "AwaitingQuote", typeof(Nullable<System.Boolean>), false, false, false, false, (int)OrderFieldIndex.AwaitingQuote, 0, "AwaitingQuote", false);
			this.AddElementFieldInfo("OrderEntity", "PendingConfirmation", typeof(Nullable<System.Boolean>), false, false, false, false, (int)OrderFieldIndex.PendingConfirmation, 0, "PendingConfirmation", false);
			this.AddElementFieldInfo("OrderEntity", "OrderComplete", typeof(Nullable<System.Boolean>), false, false, false, false, (int)OrderFieldIndex.OrderComplete, 0, "OrderComplete", false);
			this.AddElementFieldInfo("OrderEntity", "CompletedDate", typeof(Nullable<System.DateTime>), false, false, false, true, (int)OrderFieldIndex.CompletedDate, 0, "CompletedDate", false);
			// Price, DeliveryPrice and PriorityPrice are three separate required Decimal columns.
			// This mapping holds no total of them, so adding, for example, a price of 10.00 and a
			// delivery price of 2.50 happens outside these field definitions.
			this.AddElementFieldInfo("OrderEntity", "Price", typeof(System.Decimal), false, false, false, false, (int)OrderFieldIndex.Price, 0, "Price", false);
			this.AddElementFieldInfo("OrderEntity", "DeliveryPrice", typeof(System.Decimal), false, false, false, false, (int)OrderFieldIndex.DeliveryPrice, 0, "DeliveryPrice", false);
			this.AddElementFieldInfo("OrderEntity", "PriorityPrice", typeof(System.Decimal), false, false, false, false, (int)OrderFieldIndex.PriorityPrice, 0, "PriorityPrice", false);
			this.AddElementFieldInfo("OrderEntity", "AwaitingPayment", typeof(System.Boolean), false, false, false, false, (int)OrderFieldIndex.AwaitingPayment, 0, "AwaitingPayment", false);
			this.AddElementFieldInfo("OrderEntity", "PaymentReceived", typeof(System.Boolean), false, false, false, false, (int)OrderFieldIndex.PaymentReceived, 0, "PaymentReceived", false);
			this.AddElementFieldInfo("OrderEntity", "PaymentStatus", typeof(System.String), false, false, false, true, (int)OrderFieldIndex.PaymentStatus, 0, "PaymentStatus", false);
			this.AddElementFieldInfo("OrderEntity", "PayPalTxnID", typeof(System.String), false, false, false, true, (int)OrderFieldIndex.PayPalTxnID, 0, "PayPalTxnID", false);
		}

		/// <summary>
		/// An order detail has a Guid key and a required OrderId foreign key. DocumentId, ProductId
		/// and PrintstationId are nullable Guid foreign keys, and OrderDetailStatusId is a Guid
		/// foreign key as well. The row then carries Jdf and ProductXml, a nullable Decimal price,
		/// ten cover-setting strings (five for the front cover and five for the back), and two
		/// required Booleans.
		/// </summary>
		private void InitOrderDetailEntityInfos()
		{
			this.AddElementMapping("OrderDetailEntity", "OrderDetail");
			this.AddElementFieldInfo("OrderDetailEntity", "OrderDetailId", typeof(System.Guid), true, false, false, false, (int)OrderDetailFieldIndex.OrderDetailId, 0, "OrderDetailId", false);
			this.AddElementFieldInfo("OrderDetailEntity", "OrderId", typeof(System.Guid), false, true, false, false, (int)OrderDetailFieldIndex.OrderId, 0, "OrderId", false);
			this.AddElementFieldInfo("OrderDetailEntity", "DocumentId", typeof(Nullable<System.Guid>), false, true, false, true, (int)OrderDetailFieldIndex.DocumentId, 0, "DocumentId", false);
			// The name string here is ProductID, with a capital D, while the field and the index
			// member are ProductId. A search that matches these strings exactly will miss this row
			// unless it ignores case.
			this.AddElementFieldInfo("OrderDetailEntity", "ProductId", typeof(Nullable<System.Guid>), false, true, false, true, (int)OrderDetailFieldIndex.ProductId, 0, "ProductID", false);
			this.AddElementFieldInfo("OrderDetailEntity", "OrderDetailStatusId", typeof(Nullable<System.Guid>), false, true, false, false, (int)OrderDetailFieldIndex.OrderDetailStatusId, 0, "OrderDetailStatusId", false);
			this.AddElementFieldInfo("OrderDetailEntity", "PrintstationId", typeof(Nullable<System.Guid>), false, true, false, true, (int)OrderDetailFieldIndex.PrintstationId, 0, "PrintstationId", false);
			this.AddElementFieldInfo("OrderDetailEntity", "Jdf", typeof(System.String), false, false, false, true, (int)OrderDetailFieldIndex.Jdf, 0, "Jdf", false);
			this.AddElementFieldInfo("OrderDetailEntity", "ProductXml", typeof(System.String), false, false, false, true, (int)OrderDetailFieldIndex.ProductXml, 0, "ProductXml", false);
			this.AddElementFieldInfo("OrderDetailEntity", "Price", typeof(Nullable<System.Decimal>), false, false, false, true, (int)OrderDetailFieldIndex.Price, 0, "Price", false);
			this.AddElementFieldInfo("OrderDetailEntity", "HoleType", typeof(System.String), false, false, false, true, (int)OrderDetailFieldIndex.HoleType, 0, "HoleType", false);
			// The front-cover and back-cover groups each hold five strings in the same order:
			// front coating, back coating, printed sides, printer type and NumUp. Keeping the two
			// groups parallel lets a change to one be mirrored field for field in the other.
			this.AddElementFieldInfo("OrderDetailEntity", "FrontCoverFrontCoating", typeof(System.String), false, false, false, true, (int)OrderDetailFieldIndex.FrontCoverFrontCoating, 0, "FrontCoverFrontCoating", false);
			this.AddElementFieldInfo("OrderDetailEntity", "FrontCoverBackCoating", typeof(System.String), false, false, false, true, (int)OrderDetailFieldIndex.FrontCoverBackCoating, 0, "FrontCoverBackCoating", false);
			this.AddElementFieldInfo("OrderDetailEntity", "FrontCoverPrintedSides", typeof(System.String), false, false, false, true, (int)OrderDetailFieldIndex.FrontCoverPrintedSides, 0, "FrontCoverPrintedSides", false);
			this.AddElementFieldInfo("OrderDetailEntity", "FrontCoverPrinterType", typeof(System.String), false, false, false, true, (int)OrderDetailFieldIndex.FrontCoverPrinterType, 0, "FrontCoverPrinterType", false);
			this.AddElementFieldInfo("OrderDetailEntity", "FrontCoverNumUp", typeof(System.String), false, false, false, true, (int)OrderDetailFieldIndex.FrontCoverNumUp, 0, "FrontCoverNumUp", false);
			this.AddElementFieldInfo("OrderDetailEntity", "BackCoverFrontCoating", typeof(System.String), false, false, false, true, (int)OrderDetailFieldIndex.BackCoverFrontCoating, 0, "BackCoverFrontCoating", false);
			this.AddElementFieldInfo("OrderDetailEntity", "BackCoverBackCoating", typeof(System.String), false, false, false, true, (int)OrderDetailFieldIndex.BackCoverBackCoating, 0, "BackCoverBackCoating", false);
			this.AddElementFieldInfo("OrderDetailEntity", "BackCoverPrintedSides", typeof(System.String), false, false, false, true, (int)OrderDetailFieldIndex.BackCoverPrintedSides, 0, "BackCoverPrintedSides", false);
			this.AddElementFieldInfo("OrderDetailEntity", "BackCoverPrinterType", typeof(System.String), false, false, false, true, (int)OrderDetailFieldIndex.BackCoverPrinterType, 0, "BackCoverPrinterType", false);
			this.AddElementFieldInfo("OrderDetailEntity", "BackCoverNumUp", typeof(System.String), false, false, false, true, (int)OrderDetailFieldIndex.BackCoverNumUp, 0, "BackCoverNumUp", false);
			this.AddElementFieldInfo("OrderDetailEntity", "PaperCopies", typeof(System.Boolean), false, false, false, false, (int)OrderDetailFieldIndex.PaperCopies, 0, "PaperCopies", false);
			this.AddElementFieldInfo("OrderDetailEntity", "ApprovalRequired", typeof(System.Boolean), false, false, false, false, (int)OrderDetailFieldIndex.ApprovalRequired, 0, "ApprovalRequired", false);
		}

		/// <summary>
		/// An order detail status has a Guid key and a PortalId foreign key. It carries 14
		/// Booleans, all with every flag off, so each status row must set every one of them.
		/// EmailSubject, EmailContent and StatusName are nullable strings, and DisplayOrder is a
		/// nullable Int32.
		/// </summary>
		private void InitOrderDetailStatusEntityInfos()
		{
			this.AddElementMapping("OrderDetailStatusEntity", "OrderDetailStatus");
			this.AddElementFieldInfo("OrderDetailStatusEntity", "OrderDetailStatusId", typeof(System.Guid), true, false, false, false, (int)OrderDetailStatusFieldIndex.OrderDetailStatusId, 0, "OrderDetailStatusId", false);
			this.AddElementFieldInfo("OrderDetailStatusEntity", "PortalId", typeof(Nullable<System.Guid>), false, true, false, false, (int)OrderDetailStatusFieldIndex.PortalId, 0, "PortalId", false);
			// InitialStatus is one Boolean among many on the same row. The mapping does not limit
			// how many status rows have it set, whether for a single portal or overall.
			this.AddElementFieldInfo("OrderDetailStatusEntity", "InitialStatus", typeof(System.Boolean), false, false, false, false, (int)OrderDetailStatusFieldIndex.InitialStatus, 0, "InitialStatus", false);
			this.AddElementFieldInfo("OrderDetailStatusEntity", "EmailUser", typeof(System.Boolean), false, false, false, false, (int)OrderDetailStatusFieldIndex.EmailUser, 0, "EmailUser", false);
			this.AddElementFieldInfo("OrderDetailStatusEntity", "EmailSubject", typeof(System.String), false, false, false, true, (int)OrderDetailStatusFieldIndex.EmailSubject, 0, "EmailSubject", false);
			this.AddElementFieldInfo("OrderDetailStatusEntity", "EmailContent", typeof(System.String), false, false, false, true, (int)OrderDetailStatusFieldIndex.EmailContent, 0, "EmailContent", false);
			this.AddElementFieldInfo("OrderDetailStatusEntity", "Deleted", typeof(System.Boolean), false, false, false, false, (int)OrderDetailStatusFieldIndex.Deleted, 0, "Deleted", false);
			this.AddElementFieldInfo("OrderDetailStatusEntity", "Downloaded", typeof(System.Boolean), false, false, false, false, (int)OrderDetailStatusFieldIndex.Downloaded, 0, "Downloaded", false);
			this.AddElementFieldInfo("OrderDetailStatusEntity", "InProduction", typeof(System.Boolean), false, false, false, false, (int)OrderDetailStatusFieldIndex.InProduction, 0, "InProduction", false);
			this.AddElementFieldInfo("OrderDetailStatusEntity", "QueryOutstanding", typeof(System.Boolean), false, false, false, false, (int)OrderDetailStatusFieldIndex.QueryOutstanding, 0, "QueryOutstanding", false);
			this.AddElementFieldInfo("OrderDetailStatusEntity", "Printed", typeof(System.Boolean), false, false, false, false, (int)OrderDetailStatusFieldIndex.Printed, 0, "Printed", false);
			this.AddElementFieldInfo("OrderDetailStatusEntity", "Complete", typeof(System.Boolean), false, false, false, false, (int)OrderDetailStatusFieldIndex.Complete, 0, "Complete", false);
			this.AddElementFieldInfo("OrderDetailStatusEntity", "Archived", typeof(System.Boolean), false, false, false, false, (int)OrderDetailStatusFieldIndex.Archived, 0, "Archived", false);
			this.AddElementFieldInfo("OrderDetailStatusEntity", "AwaitingPaperOriginals", typeof(System.Boolean), false, false, false, false, (int)OrderDetailStatusFieldIndex.AwaitingPaperOriginals, 0, "AwaitingPaperOriginals", false);
			this.AddElementFieldInfo("OrderDetailStatusEntity", "PaperOriginalsRecieved", typeof(System.Boolean), false, false, false, false, (int)OrderDetailStatusFieldIndex.PaperOriginalsRecieved, 0, "PaperOriginalsRecieved", false);
			this.AddElementFieldInfo("OrderDetailStatusEntity", "AllowDelete", typeof(System.Boolean), false, false, false, false, (int)OrderDetailStatusFieldIndex.AllowDelete, 0, "AllowDelete", false);
			this.AddElementFieldInfo("OrderDetailStatusEntity", "ShowPrintStation", typeof(System.Boolean), false, false, false, false, (int)OrderDetailStatusFieldIndex.ShowPrintStation, 0, "ShowPrintStation", false);
			this.AddElementFieldInfo("OrderDetailStatusEntity", "ShowUser", typeof(System.Boolean), false, false, false, false, (int)OrderDetailStatusFieldIndex.ShowUser, 0, "ShowUser", false);
			this.AddElementFieldInfo("OrderDetailStatusEntity", "StatusName", typeof(System.String), false, false, false, true, (int)OrderDetailStatusFieldIndex.StatusName, 0, "StatusName", false);
			// DisplayOrder is Nullable<Int32> with the nullable flag set. A status can be stored
			// without a position, so any ordering of statuses has to handle null.
			this.AddElementFieldInfo("OrderDetailStatusEntity", "DisplayOrder", typeof(Nullable<System.Int32>), false, false, false, true, (int)OrderDetailStatusFieldIndex.DisplayOrder, 0, "DisplayOrder", false);
		}

		/// <summary>
		/// An item price row has a Guid key, with nullable Guid foreign keys OrderPriceId and
		/// OrderDetailId linking it to OrderPriceTrackingEntity and OrderDetailEntity.
		/// PriceSectionId is a nullable Guid without the foreign-key flag. The remaining 24 fields
		/// are all Nullable&lt;Decimal&gt; with the nullable flag set. They break the price into
		/// body, front cover and back cover parts, plus totals, binding, markup, price, tax and
		/// scaling.
		/// </summary>
		private void InitOrderItemPriceTrackingEntityInfos()
		{
			this.AddElementMapping("OrderItemPriceTrackingEntity", "OrderItemPriceTracking");
			this.AddElementFieldInfo("OrderItemPriceTrackingEntity", "OrderItemPriceId", typeof(System.Guid), true, false, false, false, (int)OrderItemPriceTrackingFieldIndex.OrderItemPriceId, 0, "OrderItemPriceId", false);
			this.AddElementFieldInfo("OrderItemPriceTrackingEntity", "OrderPriceId", typeof(Nullable<System.Guid>), false, true, false, true, (int)OrderItemPriceTrackingFieldIndex.OrderPriceId, 0, "OrderPriceId", false);
			this.AddElementFieldInfo("OrderItemPriceTrackingEntity", "OrderDetailId", typeof(Nullable<System.Guid>), false, true, false, true, (int)OrderItemPriceTrackingFieldIndex.OrderDetailId, 0, "OrderDetailId", false);
			this.AddElementFieldInfo("OrderItemPriceTrackingEntity", "PriceSectionId", typeof(Nullable<System.Guid>), false, false, false, true, (int)OrderItemPriceTrackingFieldIndex.PriceSectionId, 0, "PriceSectionId", false);
			// TotalBodyCost, TotalFrontCoverCost, TotalBackCoverCost and TotalItemCost are stored
			// as their own columns next to the parts they summarise. Nothing in this mapping
			// derives a total from its parts when a row is read or written.
			this.AddElementFieldInfo("OrderItemPriceTrackingEntity", "TotalBodyCost", typeof(Nullable<System.Decimal>), false, false, false, true, (int)OrderItemPriceTrackingFieldIndex.TotalBodyCost, 0, "TotalBodyCost", false);
			this.AddElementFieldInfo("OrderItemPriceTrackingEntity", "TotalFrontCoverCost", typeof(Nullable<System.Decimal>), false, false, false, true, (int)OrderItemPriceTrackingFieldIndex.TotalFrontCoverCost, 0, "TotalFrontCoverCost", false);
			this.AddElementFieldInfo("OrderItemPriceTrackingEntity", "TotalBackCoverCost", typeof(Nullable<System.Decimal>), false, false, false, true, (int)OrderItemPriceTrackingFieldIndex.TotalBackCoverCost, 0, "TotalBackCoverCost", false);
			this.AddElementFieldInfo("OrderItemPriceTrackingEntity", "TotalItemCost", typeof(Nullable<System.Decimal>), false, false, false, true, (int)OrderItemPriceTrackingFieldIndex.TotalItemCost, 0, "TotalItemCost", false);
			this.AddElementFieldInfo("OrderItemPriceTrackingEntity", "Binding", typeof(Nullable<System.Decimal>), false, false, false, true, (int)OrderItemPriceTrackingFieldIndex.Binding, 0, "Binding", false);
			this.AddElementFieldInfo("OrderItemPriceTrackingEntity", "ProductMarkUp", typeof(Nullable<System.Decimal>), false, false, false, true, (int)OrderItemPriceTrackingFieldIndex.ProductMarkUp, 0, "ProductMarkUp", false);
			this.AddElementFieldInfo("OrderItemPriceTrackingEntity", "ProductPrice", typeof(Nullable<System.Decimal>), false, false, false, true, (int)OrderItemPriceTrackingFieldIndex.ProductPrice, 0, "ProductPrice", false);
			this.AddElementFieldInfo("OrderItemPriceTrackingEntity", "ProductTax", typeof(Nullable<System.Decimal>), false, false, false, true, (int)OrderItemPriceTrackingFieldIndex.ProductTax, 0, "ProductTax", false);
			this.AddElementFieldInfo("OrderItemPriceTrackingEntity", "Scaling", typeof(Nullable<System.Decimal>), false, false, false, true, (int)OrderItemPriceTrackingFieldIndex.Scaling, 0, "Scaling", false);
			// Each of body, front cover and back cover has printing, media, laminating, labour and
			// additional-cost fields, so there are 15 part fields. They are spread out of order
			// below, so when adding one, check all three groups.
			this.AddElementFieldInfo("OrderItemPriceTrackingEntity", "BackCoverPrintingCost", typeof(Nullable<System.Decimal>), false, false, false, true, (int)OrderItemPriceTrackingFieldIndex.BackCoverPrintingCost, 0, "BackCoverPrintingCost", false);
			this.AddElementFieldInfo("OrderItemPriceTrackingEntity", "FrontCoverPrintingCost", typeof(Nullable<System.Decimal>), false, false, false, true, (int)OrderItemPriceTrackingFieldIndex.FrontCoverPrintingCost, 0, "FrontCoverPrintingCost", false);
			this.AddElementFieldInfo("OrderItemPriceTrackingEntity", "FrontCoverMediaCost", typeof(Nullable<System.Decimal>), false, false, false, true, (int)OrderItemPriceTrackingFieldIndex.FrontCoverMediaCost, 0, "FrontCoverMediaCost", false);
			this.AddElementFieldInfo("OrderItemPriceTrackingEntity", "FrontCoverLaminating", typeof(Nullable<System.Decimal>), false, false, false, true, (int)OrderItemPriceTrackingFieldIndex.FrontCoverLaminating, 0, "FrontCoverLaminating", false);
			this.AddElementFieldInfo("OrderItemPriceTrackingEntity", "BodyPrintingCost", typeof(Nullable<System.Decimal>), false, false, false, true, (int)OrderItemPriceTrackingFieldIndex.BodyPrintingCost, 0, "BodyPrintingCost", false);
			this.AddElementFieldInfo("OrderItemPriceTrackingEntity", "BodyMediaCost", typeof(Nullable<System.Decimal>), false, false, false, true, (int)OrderItemPriceTrackingFieldIndex.BodyMediaCost, 0, "BodyMediaCost", false);
			this.AddElementFieldInfo("OrderItemPriceTrackingEntity", "BodyLaminating", typeof(Nullable<System.Decimal>), false, false, false, true, (int)OrderItemPriceTrackingFieldIndex.BodyLaminating, 0, "BodyLaminating", false);
			this.AddElementFieldInfo("OrderItemPriceTrackingEntity", "BackCoverMediaCost", typeof(Nullable<System.Decimal>), false, false, false, true, (int)OrderItemPriceTrackingFieldIndex.BackCoverMediaCost, 0, "BackCoverMediaCost", false);
			this.AddElementFieldInfo("OrderItemPriceTrackingEntity", "BackCoverLaminating", typeof(Nullable<System.Decimal>), false, false, false, true, (int)OrderItemPriceTrackingFieldIndex.BackCoverLaminating, 0, "BackCoverLaminating", false);
			this.AddElementFieldInfo("OrderItemPriceTrackingEntity", "BackCoverLabour", typeof(Nullable<System.Decimal>), false, false, false, true, (int)OrderItemPriceTrackingFieldIndex.BackCoverLabour, 0, "BackCoverLabour", false);
			this.AddElementFieldInfo("OrderItemPriceTrackingEntity", "FrontCoverLabour", typeof(Nullable<System.Decimal>), false, false, false, true, (int)OrderItemPriceTrackingFieldIndex.FrontCoverLabour, 0, "FrontCoverLabour", false);
			this.AddElementFieldInfo("OrderItemPriceTrackingEntity", "BodyLabour", typeof(Nullable<System.Decimal>), false, false, false, true, (int)OrderItemPriceTrackingFieldIndex.BodyLabour, 0, "BodyLabour", false);
			this.AddElementFieldInfo("OrderItemPriceTrackingEntity", "AdditionalBackCoverCost", typeof(Nullable<System.Decimal>), false, false, false, true, (int)OrderItemPriceTrackingFieldIndex.AdditionalBackCoverCost, 0, "AdditionalBackCoverCost", false);
			this.AddElementFieldInfo("OrderItemPriceTrackingEntity", "AdditionalFrontCoverCost", typeof(Nullable<System.Decimal>), false, false, false, true, (int)OrderItemPriceTrackingFieldIndex.AdditionalFrontCoverCost, 0, "AdditionalFrontCoverCost", false);
			this.AddElementFieldInfo("OrderItemPriceTrackingEntity", "AdditionalBodyCost", typeof(Nullable<System.Decimal>), false, false, false, true, (int)OrderItemPriceTrackingFieldIndex.AdditionalBodyCost, 0, "AdditionalBodyCost", false);
		}

		/// <summary>
		/// PortalId is both the key and a foreign key, so each portal has at most one OrderNumber
		/// row, holding a required Int32 Number. For example, a portal whose row holds 41 keeps
		/// exactly that one row, and inserting a second row for the same portal collides on the
		/// key.
		/// </summary>
		private void InitOrderNumberEntityInfos()
		{
			this.AddElementMapping("OrderNumberEntity", "OrderNumber");
			this.AddElementFieldInfo("OrderNumberEntity", "PortalId", typeof(System.Guid), true, true, false, false, (int)OrderNumberFieldIndex.PortalId, 0, "PortalId", false);
			this.AddElementFieldInfo("OrderNumberEntity", "Number", typeof(System.Int32), false, false, false, false, (int)OrderNumberFieldIndex.Number, 0, "Number", false);
		}

		/// <summary>
		/// An order price row has a Guid key, nullable OrderId and UserId foreign keys, and four
		/// money fields: Delivery, DeliveryTax, FullOrderCost and Priority.
		/// OrderItemPriceTrackingEntity rows point back through OrderPriceId, so one order price
		/// row can stand above many item price rows.
		/// </summary>
		private void InitOrderPriceTrackingEntityInfos()
		{
			this.AddElementMapping("OrderPriceTrackingEntity", "OrderPriceTracking");
			this.AddElementFieldInfo("OrderPriceTrackingEntity", "OrderPriceId", typeof(System.Guid), true, false, false, false, (int)OrderPriceTrackingFieldIndex.OrderPriceId, 0, "OrderPriceId", false);
			this.AddElementFieldInfo("OrderPriceTrackingEntity", "OrderId", typeof(Nullable<System.Guid>), false, true, false, true, (int)OrderPriceTrackingFieldIndex.OrderId, 0, "OrderId", false);
			this.AddElementFieldInfo("OrderPriceTrackingEntity", "UserId", typeof(Nullable<System.Guid>), false, true, false, true, (int)OrderPriceTrackingFieldIndex.UserId, 0, "UserId", false);
			this.AddElementFieldInfo("OrderPriceTrackingEntity", "Delivery", typeof(System.Decimal), false, false, false, true, (int)OrderPriceTrackingFieldIndex.Delivery, 0, "Delivery", false);
			this.AddElementFieldInfo("OrderPriceTrackingEntity", "DeliveryTax", typeof(Nullable<System.Decimal>), false, false, false, true, (int)OrderPriceTrackingFieldIndex.DeliveryTax, 0, "DeliveryTax", false);
			// FullOrderCost is stored as its own field. Nothing here computes it from Delivery,
			// DeliveryTax, Priority or the item rows, so those values can differ from any sum of
			// them.
			this.AddElementFieldInfo("OrderPriceTrackingEntity", "FullOrderCost", typeof(System.Decimal), false, false, false, true, (int)OrderPriceTrackingFieldIndex.FullOrderCost, 0, "FullOrderCost", false);
			this.AddElementFieldInfo("OrderPriceTrackingEntity", "Priority", typeof(System.Decimal), false, false, false, true, (int)OrderPriceTrackingFieldIndex.Priority, 0, "Priority", false);
		}

		/// <summary>
		/// OrderStatusTrackingId is a read-only Int32 key with the trailing true, like LanguageId.
		/// OrderDetailId, OrderDetailStatusId, PrinstationId and UserId carry the foreign-key flag.
		/// Date is a required DateTime. Because the key is its own integer, one order detail can
		/// collect many status rows over time.
		/// </summary>
		private void InitOrderStatusTrackingEntityInfos()
		{
			this.AddElementMapping("OrderStatusTrackingEntity", "OrderStatusTracking");
			this.AddElementFieldInfo("OrderStatusTrackingEntity", "OrderStatusTrackingId", typeof(System.Int32), true, false, true, false, (int)OrderStatusTrackingFieldIndex.OrderStatusTrackingId, 0, "OrderStatusTrackingId", true);
			this.AddElementFieldInfo("OrderStatusTrackingEntity", "OrderDetailId", typeof(Nullable<System.Guid>), false, true, false, false, (int)OrderStatusTrackingFieldIndex.OrderDetailId, 0, "OrderDetailId", false);
			this.AddElementFieldInfo("OrderStatusTrackingEntity", "OrderDetailStatusId", typeof(Nullable<System.Guid>), false, true, false, false, (int)OrderStatusTrackingFieldIndex.OrderDetailStatusId, 0, "OrderDetailStatusId", false);
			this.AddElementFieldInfo("OrderStatusTrackingEntity", "PrinstationId", typeof(Nullable<System.Guid>), false, true, false, true, (int)OrderStatusTrackingFieldIndex.PrinstationId, 0, "PrinstationId", false);
			this.AddElementFieldInfo("OrderStatusTrackingEntity", "UserId", typeof(Nullable<System.Guid>), false, true, false, true, (int)OrderStatusTrackingFieldIndex.UserId, 0, "UserId", false);
			this.AddElementFieldInfo("OrderStatusTrackingEntity", "Date", typeof(System.DateTime), false, false, false, false, (int)OrderStatusTrackingFieldIndex.Date, 0, "Date", false);
		}

		/// <summary>
		/// A payment provider has a Guid key and a required Int32 ProviderType. Portals link to
		/// providers, with their own per-portal settings, through PortalPaymentProviderEntity.
		/// </summary>
		private void InitPaymentProviderEntityInfos()
		{
			this.AddElementMapping("PaymentProviderEntity", "PaymentProvider");
			this.AddElementFieldInfo("PaymentProviderEntity", "PaymentProviderId", typeof(System.Guid), true, false, false, false, (int)PaymentProviderFieldIndex.PaymentProviderId, 0, "PaymentProviderId", false);
			this.AddElementFieldInfo("PaymentProviderEntity", "ProviderType", typeof(System.Int32), false, false, false, false, (int)PaymentProviderFieldIndex.ProviderType, 0, "ProviderType", false);
		}

		/// <summary>
		/// A portal has a Guid key. PortalName and Culture are nullable strings.
		/// MembershipProviderId is a nullable Guid without the foreign-key flag, and
		/// MembershipProviderName is a string foreign key. Default and AwaitingUpdate are required
		/// Booleans, HTTPS is a nullable Boolean, and ExpiryDate and AutoDeleteDate are nullable
		/// DateTimes. PortalId appears on most other entities in this provider.
		/// </summary>
		private void InitPortalEntityInfos()
		{
			this.AddElementMapping("PortalEntity", "Portal");
			this.AddElementFieldInfo("PortalEntity", "PortalId", typeof(System.Guid), true, false, false, false, (int)PortalFieldIndex.PortalId, 0, "PortalId", false);
			this.AddElementFieldInfo("PortalEntity", "PortalName", typeof(System.String), false, false, false, true, (int)PortalFieldIndex.PortalName, 0, "PortalName", false);
			this.AddElementFieldInfo("PortalEntity", "MembershipProviderId", typeof(Nullable<System.Guid>), false, false, false, true, (int)PortalFieldIndex.MembershipProviderId, 0, "MembershipProviderId", false);
			// Of the two membership provider fields, only the name carries the foreign-key flag,
			// and its string type matches MembershipProviderEntity's key. No entity here has a
			// Guid key that MembershipProviderId lines up with.
			this.AddElementFieldInfo("PortalEntity", "MembershipProviderName", typeof(System.String), false, true, false, true, (int)PortalFieldIndex.MembershipProviderName, 0, "MembershipProviderName", false);
			this.AddElementFieldInfo("PortalEntity", "Culture", typeof(System.String), false, false, false, true, (int)PortalFieldIndex.Culture, 0, "Culture", false);
			this.AddElementFieldInfo("PortalEntity", "Default", typeof(System.Boolean), false, false, false, false, (int)PortalFieldIndex.Default, 0, "Default", false);
			this.AddElementFieldInfo("PortalEntity", "HTTPS", typeof(Nullable<System.Boolean>), false, false, false, true, (int)PortalFieldIndex.HTTPS, 0, "HTTPS", false);
			this.AddElementFieldInfo("PortalEntity", "ExpiryDate", typeof(Nullable<System.DateTime>), false, false, false, true, (int)PortalFieldIndex.ExpiryDate, 0, "ExpiryDate", false);
			this.AddElementFieldInfo("PortalEntity", "AutoDeleteDate", typeof(Nullable<System.DateTime>), false, false, false, true, (int)PortalFieldIndex.AutoDeleteDate, 0, "AutoDeleteDate", false);
			this.AddElementFieldInfo("PortalEntity", "AwaitingUpdate", typeof(System.Boolean), false, false, false, false, (int)PortalFieldIndex.AwaitingUpdate, 0, "AwaitingUpdate", false);
		}

		/// <summary>
		/// A link entity with two fields, both flagged as key and as foreign key. Together PortalId
		/// and DeliveryTemplateId form the key, so a given portal and template pair can appear only
		/// once, while each side can be paired with many partners.
		/// </summary>
		private void InitPortalDeliveryTemplateEntityInfos()
		{
			this.AddElementMapping("PortalDeliveryTemplateEntity", "PortalDeliveryTemplate");
			this.AddElementFieldInfo("PortalDeliveryTemplateEntity", "PortalId", typeof(System.Guid), true, true, false, false, (int)PortalDeliveryTemplateFieldIndex.PortalId, 0, "PortalId", false);
			this.AddElementFieldInfo("PortalDeliveryTemplateEntity", "DeliveryTemplateId", typeof(System.Guid), true, true, false, false, (int)PortalDeliveryTemplateFieldIndex.DeliveryTemplateId, 0, "DeliveryTemplateId", false);
		}

		/// <summary>
		/// Same shape as PortalDeliveryTemplate: PortalId and DeliveryTypeId together form a
		/// composite key and both are foreign keys. Each portal and delivery type pair is stored at
		/// most once.
		/// </summary>
		private void InitPortalDeliveryTypeEntityInfos()
		{
			this.AddElementMapping("PortalDeliveryTypeEntity", "PortalDeliveryType");
			this.AddElementFieldInfo("PortalDeliveryTypeEntity", "PortalId", typeof(System.Guid), true, true, false, false, (int)PortalDeliveryTypeFieldIndex.PortalId, 0, "PortalId", false);
			this.AddElementFieldInfo("PortalDeliveryTypeEntity", "DeliveryTypeId", typeof(System.Guid), true, true, false, false, (int)PortalDeliveryTypeFieldIndex.DeliveryTypeId, 0, "DeliveryTypeId", false);
		}

		/// <summary>
		/// Same two-field link shape: PortalId and ExternalAccountId are both key and foreign key.
		/// A portal can use many external accounts and an account can serve many portals, but each
		/// pair is stored once.
		/// </summary>
		private void InitPortalExternalAccountEntityInfos()
		{
			this.AddElementMapping("PortalExternalAccountEntity", "PortalExternalAccount");
			this.AddElementFieldInfo("PortalExternalAccountEntity", "PortalId", typeof(System.Guid), true, true, false, false, (int)PortalExternalAccountFieldIndex.PortalId, 0, "PortalId", false);
			this.AddElementFieldInfo("PortalExternalAccountEntity", "ExternalAccountId", typeof(System.Guid), true, true, false, false, (int)PortalExternalAccountFieldIndex.ExternalAccountId, 0, "ExternalAccountId", false);
		}

		/// <summary>
		/// Unlike the pure link entities, PortalMenu has its own Guid key PortalMenuId, with
		/// PortalId and MenuId as plain required foreign keys. Nothing in the key stops the same
		/// portal and menu pair from appearing twice. Order is a nullable Int32.
		/// </summary>
		private void InitPortalMenuEntityInfos()
		{
			this.AddElementMapping("PortalMenuEntity", "PortalMenu");
			this.AddElementFieldInfo("PortalMenuEntity", "PortalMenuId", typeof(System.Guid), true, false, false, false, (int)PortalMenuFieldIndex.PortalMenuId, 0, "PortalMenuId", false);
			this.AddElementFieldInfo("PortalMenuEntity", "PortalId", typeof(System.Guid), false, true, false, false, (int)PortalMenuFieldIndex.PortalId, 0, "PortalId", false);
			this.AddElementFieldInfo("PortalMenuEntity", "MenuId", typeof(System.Guid), false, true, false, false, (int)PortalMenuFieldIndex.MenuId, 0, "MenuId", false);
			this.AddElementFieldInfo("PortalMenuEntity", "Order", typeof(Nullable<System.Int32>), false, false, false, true, (int)PortalMenuFieldIndex.Order, 0, "Order", false);
		}

		/// <summary>
		/// A portal payment provider has its own Guid key and required foreign keys PortalId and
		/// PaymentProviderId. It also stores per-pairing settings: the nullable strings PayPalEmail
		/// and TransactionCurrency, and a required Boolean Sandbox. Because the key is its own id,
		/// one portal can hold several rows for the same provider.
		/// </summary>
		private void InitPortalPaymentProviderEntityInfos()
		{
			this.AddElementMapping("PortalPaymentProviderEntity", "PortalPaymentProvider");
			this.AddElementFieldInfo("PortalPaymentProviderEntity", "PortalPaymentProviderId", typeof(System.Guid), true, false, false, false, (int)PortalPaymentProviderFieldIndex.PortalPaymentProviderId, 0, "PortalPaymentProviderId", false);
			this.AddElementFieldInfo("PortalPaymentProviderEntity", "PortalId", typeof(System.Guid), false, true, false, false, (int)PortalPaymentProviderFieldIndex.PortalId, 0, "PortalId", false);
			this.AddElementFieldInfo("PortalPaymentProviderEntity", "PaymentProviderId", typeof(System.Guid), false, true, false, false, (int)PortalPaymentProviderFieldIndex.PaymentProviderId, 0, "PaymentProviderId", false);
			this.AddElementFieldInfo("PortalPaymentProviderEntity", "PayPalEmail", typeof(System.String), false, false, false, true, (int)PortalPaymentProviderFieldIndex.PayPalEmail, 0, "PayPalEmail", false);
			this.AddElementFieldInfo("PortalPaymentProviderEntity", "TransactionCurrency", typeof(System.String), false, false, false, true, (int)PortalPaymentProviderFieldIndex.TransactionCurrency, 0, "TransactionCurrency", false);
			this.AddElementFieldInfo("PortalPaymentProviderEntity", "Sandbox", typeof(System.Boolean), false, false, false, false, (int)PortalPaymentProviderFieldIndex.Sandbox, 0, "Sandbox", false);
		}

		/// <summary>
		/// PortalId and PricePartId together form the composite key, and both are foreign keys. The
		/// nullable Int32 Order sits on the pair, so the same price part can take a different
		/// position in each portal.
		/// </summary>
		private void InitPortalPricePartEntityInfos()
		{
			this.AddElementMapping("PortalPricePartEntity", "PortalPricePart");
			this.AddElementFieldInfo("PortalPricePartEntity", "PortalId", typeof(System.Guid), true, true, false, false, (int)PortalPricePartFieldIndex.PortalId, 0, "PortalId", false);
			this.AddElementFieldInfo("PortalPricePartEntity", "PricePartId", typeof(System.Guid), true, true, false, false, (int)PortalPricePartFieldIndex.PricePartId, 0, "PricePartId", false);
			this.AddElementFieldInfo("PortalPricePartEntity", "Order", typeof(Nullable<System.Int32>), false, false, false, true, (int)PortalPricePartFieldIndex.Order, 0, "Order", false);
		}

		/// <summary>
		/// Like PortalMenu, PortalProduct has its own Guid key. PortalId and ProductId are required
		/// foreign keys, and Order is a Nullable&lt;Int32&gt;. The key does not stop one product
		/// from being linked twice to the same portal.
		/// </summary>
		private void InitPortalProductEntityInfos()
		{
			this.AddElementMapping("PortalProductEntity", "PortalProduct");
			this.AddElementFieldInfo("PortalProductEntity", "PortalProductId", typeof(System.Guid), true, false, false, false, (int)PortalProductFieldIndex.PortalProductId, 0, "PortalProductId", false);
			this.AddElementFieldInfo("PortalProductEntity", "PortalId", typeof(System.Guid), false, true, false, false, (int)PortalProductFieldIndex.PortalId, 0, "PortalId", false);
			this.AddElementFieldInfo("PortalProductEntity", "ProductId", typeof(System.Guid), false, true, false, false, (int)PortalProductFieldIndex.ProductId, 0, "ProductId", false);
			this.AddElementFieldInfo("PortalProductEntity", "Order", typeof(Nullable<System.Int32>), false, false, false, false, (int)PortalProductFieldIndex.Order, 0, "Order", false);
		}

		/// <summary>
		/// The key is PortalThemeId, not PortalId, so a portal can have more than one theme row.
		/// PortalId is a required foreign key and Theme is a nullable string.
		/// </summary>
		private void InitPortalThemeEntityInfos()
		{
			this.AddElementMapping("PortalThemeEntity", "PortalTheme");
			this.AddElementFieldInfo("PortalThemeEntity", "PortalThemeId", typeof(System.Guid), true, false, false, false, (int)PortalThemeFieldIndex.PortalThemeId, 0, "PortalThemeId", false);
			this.AddElementFieldInfo("PortalThemeEntity", "PortalId", typeof(System.Guid), false, true, false, false, (int)PortalThemeFieldIndex.PortalId, 0, "PortalId", false);
			this.AddElementFieldInfo("PortalThemeEntity", "Theme", typeof(System.String), false, false, false, true, (int)PortalThemeFieldIndex.Theme, 0, "Theme", false);
		}

		/// <summary>
		/// A portal watermark has its own Guid key and two required foreign keys, PortalId and
		/// WatermarkId. It has no ordering field, unlike PortalMenu and PortalProduct.
		/// </summary>
		private void InitPortalWatermarkEntityInfos()
		{
			this.AddElementMapping("PortalWatermarkEntity", "PortalWatermark");
			this.AddElementFieldInfo("PortalWatermarkEntity", "PortalWatermarkId", typeof(System.Guid), true, false, false, false, (int)PortalWatermarkFieldIndex.PortalWatermarkId, 0, "PortalWatermarkId", false);
			this.AddElementFieldInfo("PortalWatermarkEntity", "PortalId", typeof(System.Guid), false, true, false, false, (int)PortalWatermarkFieldIndex.PortalId, 0, "PortalId", false);
			this.AddElementFieldInfo("PortalWatermarkEntity", "WatermarkId", typeof(System.Guid), false, true, false, false, (int)PortalWatermarkFieldIndex.WatermarkId, 0, "WatermarkId", false);
		}

		/// <summary>
		/// A price part has a Guid key and nullable foreign keys PortalId and PriceSectionId. Name
		/// and PricePartQuery are nullable strings. The last four fields, Constant, GlobalStatic,
		/// Number and String, are Nullable&lt;Boolean&gt;. Number and String are flags, not a
		/// numeric value or text.
		/// </summary>
		private void InitPricePartEntityInfos()
		{
			this.AddElementMapping("PricePartEntity", "PricePart");
			this.AddElementFieldInfo("PricePartEntity", "PricePartId", typeof(System.Guid), true, false, false, false, (int)PricePartFieldIndex.PricePartId, 0, "PricePartId", false);
			this.AddElementFieldInfo("PricePartEntity", "PortalId", typeof(Nullable<System.Guid>), false, true, false, true, (int)PricePartFieldIndex.PortalId, 0, "PortalId", false);
			this.AddElementFieldInfo("PricePartEntity", "PriceSectionId", typeof(Nullable<System.Guid>), false, true, false, true, (int)PricePartFieldIndex.PriceSectionId, 0, "PriceSectionId", false);
			this.AddElementFieldInfo("PricePartEntity", "Name", typeof(System.String), false, false, false, true, (int)PricePartFieldIndex.Name, 0, "Name", false);
			this.AddElementFieldInfo("PricePartEntity", "PricePartQuery", typeof(System.String), false, false, false, true, (int)PricePartFieldIndex.PricePartQuery, 0, "PricePartQuery", false);
			this.AddElementFieldInfo("PricePartEntity", "Constant", typeof(Nullable<System.Boolean>), false, false, false, true, (int)PricePartFieldIndex.Constant, 0, "Constant", false);
			this.AddElementFieldInfo("PricePartEntity", "GlobalStatic", typeof(Nullable<System.Boolean>), false, false, false, true, (int)PricePartFieldIndex.GlobalStatic, 0, "GlobalStatic", false);
			this.AddElementFieldInfo("PricePartEntity", "Number", typeof(Nullable<System.Boolean>), false, false, false, true, (int)PricePartFieldIndex.Number, 0, "Number", false);
			this.AddElementFieldInfo("PricePartEntity", "String", typeof(Nullable<System.Boolean>), false, false, false, true, (int)PricePartFieldIndex.String, 0, "String", false);
		}

		/// <summary>
		/// A price quote has a Guid key and a required OrderDetailId foreign key, so every quote
		/// belongs to one order detail, and a detail can have several quotes. Quote is a required
		/// Decimal. QuoteNotes is a nullable string, and DateCreated is a nullable DateTime.
		/// </summary>
		private void InitPriceQuoteEntityInfos()
		{
			this.AddElementMapping("PriceQuoteEntity", "PriceQuote");
			this.AddElementFieldInfo("PriceQuoteEntity", "PriceQuoteId", typeof(System.Guid), true, false, false, false, (int)PriceQuoteFieldIndex.PriceQuoteId, 0, "PriceQuoteId", false);
			this.AddElementFieldInfo("PriceQuoteEntity", "OrderDetailId", typeof(System.Guid), false, true, false, false, (int)PriceQuoteFieldIndex.OrderDetailId, 0, "OrderDetailId", false);
			// Approved is a Nullable<Boolean> with the nullable flag set, so null, true and false
			// are three distinct stored values. Code reading it must handle all three.
			this.AddElementFieldInfo("PriceQuoteEntity", "Approved", typeof(Nullable<System.Boolean>), false, false, false, true, (int)PriceQuoteFieldIndex.Approved, 0, "Approved", false);
			this.AddElementFieldInfo("PriceQuoteEntity", "Quote", typeof(System.Decimal), false, false, false, false, (int)PriceQuoteFieldIndex.Quote, 0, "Quote", false);
			this.AddElementFieldInfo("PriceQuoteEntity", "QuoteNotes", typeof(System.String), false, false, false, true, (int)PriceQuoteFieldIndex.QuoteNotes, 0, "QuoteNotes", false);
			this.AddElementFieldInfo("PriceQuoteEntity", "DateCreated", typeof(Nullable<System.DateTime>), false, false, false, true, (int)PriceQuoteFieldIndex.DateCreated, 0, "DateCreated", false);
		}

		/// <summary>
		/// A price section has a Guid key, a nullable PortalId without the foreign-key flag, a Name
		/// and a nullable Boolean ContainsPrices. Both PricePartEntity and
		/// OrderItemPriceTrackingEntity carry a PriceSectionId, but only PricePart flags it as a
		/// foreign key.
		/// </summary>
		private void InitPriceSectionEntityInfos()
		{
			this.AddElementMapping("PriceSectionEntity", "PriceSection");
			this.AddElementFieldInfo("PriceSectionEntity", "PriceSectionId", typeof(System.Guid), true, false, false, false, (int)PriceSectionFieldIndex.PriceSectionId, 0, "PriceSectionId", false);
			this.AddElementFieldInfo("PriceSectionEntity", "PortalId", typeof(Nullable<System.Guid>), false, false, false, true, (int)PriceSectionFieldIndex.PortalId, 0, "PortalId", false);
			this.AddElementFieldInfo("PriceSectionEntity", "Name", typeof(System.String), false, false, false, true, (int)PriceSectionFieldIndex.Name, 0, "Name", false);
			this.AddElementFieldInfo("PriceSectionEntity", "ContainsPrices", typeof(Nullable<System.Boolean>), false, false, false, true, (int)PriceSectionFieldIndex.ContainsPrices, 0, "ContainsPrices", false);
		}

		/// <summary>
		/// A print location has a Guid key, a required Guid PrintStationId flagged as a foreign key
		/// (the same type as PrintstationEntity's key), and a nullable Name.
		/// </summary>
		private void InitPrintLocationEntityInfos()
		{
			this.AddElementMapping("PrintLocationEntity", "PrintLocation");
			this.AddElementFieldInfo("PrintLocationEntity", "PrintLocationId", typeof(System.Guid), true, false, false, false, (int)PrintLocationFieldIndex.PrintLocationId, 0, "PrintLocationId", false);
			this.AddElementFieldInfo("PrintLocationEntity", "PrintStationId", typeof(System.Guid), false, true, false, false, (int)PrintLocationFieldIndex.PrintStationId, 0, "PrintStationId", false);
			this.AddElementFieldInfo("PrintLocationEntity", "Name", typeof(System.String), false, false, false, true, (int)PrintLocationFieldIndex.Name, 0, "Name", false);
		}

		/// <summary>
		/// A print station portal row has its own Guid key, with PrintStationId and PortalId as
		/// required foreign keys. Because the key is its own id, the same station and portal pair
		/// can appear more than once.
		/// </summary>
		private void InitPrintStationPortalEntityInfos()
		{
			this.AddElementMapping("PrintStationPortalEntity", "PrintStationPortal");
			this.AddElementFieldInfo("PrintStationPortalEntity", "PrintStationPortalId", typeof(System.Guid), true, false, false, false, (int)PrintStationPortalFieldIndex.PrintStationPortalId, 0, "PrintStationPortalId", false);
			this.AddElementFieldInfo("PrintStationPortalEntity", "PrintStationId", typeof(System.Guid), false, true, false, false, (int)PrintStationPortalFieldIndex.PrintStationId, 0, "PrintStationId", false);
			this.AddElementFieldInfo("PrintStationPortalEntity", "PortalId", typeof(System.Guid), false, true, false, false, (int)PrintStationPortalFieldIndex.PortalId, 0, "PortalId", false);
		}

		/// <summary>
		/// A print station staff portal row has its own Guid key, with PortalId and UserId as
		/// required foreign keys, so each row pairs one user with one portal.
		/// </summary>
		private void InitPrintStationStaffPortalEntityInfos()
		{
			this.AddElementMapping("PrintStationStaffPortalEntity", "PrintStationStaffPortal");
			this.AddElementFieldInfo("PrintStationStaffPortalEntity", "PrintStationStaffPortalId", typeof(System.Guid), true, false, false, false, (int)PrintStationStaffPortalFieldIndex.PrintStationStaffPortalId, 0, "PrintStationStaffPortalId", false);
			this.AddElementFieldInfo("PrintStationStaffPortalEntity", "PortalId", typeof(System.Guid), false, true, false, false, (int)PrintStationStaffPortalFieldIndex.PortalId, 0, "PortalId", false);
			this.AddElementFieldInfo("PrintStationStaffPortalEntity", "UserId", typeof(System.Guid), false, true, false, false, (int)PrintStationStaffPortalFieldIndex.UserId, 0, "UserId", false);
		}

		/// <summary>
		/// A printed tracking row has a Guid key, and OrderDetailId is its only foreign key. The
		/// other 27 fields are nullable values: PrintedId, OrderId and PortalId as Guids without
		/// foreign-key flags, then names, dates, counts, a price, account strings, paper names and
		/// sheet counts. User, product, document and printer names are stored as text on the row
		/// itself.
		/// </summary>
		private void InitPrintedTrackingEntityInfos()
		{
			this.AddElementMapping("PrintedTrackingEntity", "PrintedTracking");
			this.AddElementFieldInfo("PrintedTrackingEntity", "PrintedTrackingId", typeof(System.Guid), true, false, false, false, (int)PrintedTrackingFieldIndex.PrintedTrackingId, 0, "PrintedTrackingId", false);
			this.AddElementFieldInfo("PrintedTrackingEntity", "OrderDetailId", typeof(Nullable<System.Guid>), false, true, false, true, (int)PrintedTrackingFieldIndex.OrderDetailId, 0, "OrderDetailId", false);
			this.AddElementFieldInfo("PrintedTrackingEntity", "PrintedId", typeof(Nullable<System.Guid>), false, false, false, true, (int)PrintedTrackingFieldIndex.PrintedId, 0, "PrintedId", false);
			this.AddElementFieldInfo("PrintedTrackingEntity", "OrderId", typeof(Nullable<System.Guid>), false, false, false, true, (int)PrintedTrackingFieldIndex.OrderId, 0, "OrderId", false);
			this.AddElementFieldInfo("PrintedTrackingEntity", "PortalId", typeof(Nullable<System.Guid>), false, false, false, true, (int)PrintedTrackingFieldIndex.PortalId, 0, "PortalId", false);
			this.AddElementFieldInfo("PrintedTrackingEntity", "ShortOrderId", typeof(System.String), false, false, false, true, (int)PrintedTrackingFieldIndex.ShortOrderId, 0, "ShortOrderId", false);
			this.AddElementFieldInfo("PrintedTrackingEntity", "UserName", typeof(System.String), false, false, false, true, (int)PrintedTrackingFieldIndex.UserName, 0, "UserName", false);
			this.AddElementFieldInfo("PrintedTrackingEntity", "ProductName", typeof(System.String), false, false, false, true, (int)PrintedTrackingFieldIndex.ProductName, 0, "ProductName", false);
			this.AddElementFieldInfo("PrintedTrackingEntity", "DocumentName", typeof(System.String), false, false, false, true, (int)PrintedTrackingFieldIndex.DocumentName, 0, "DocumentName", false);
			this.AddElementFieldInfo("PrintedTrackingEntity", "PrinterName", typeof(System.String), false, false, false, true, (int)PrintedTrackingFieldIndex.PrinterName, 0, "PrinterName", false);
			this.AddElementFieldInfo("PrintedTrackingEntity", "PrinterType", typeof(System.String), false, false, false, true, (int)PrintedTrackingFieldIndex.PrinterType, 0, "PrinterType", false);
			// DatePrinted, DateRequired and DateSubmitted are three independent nullable
			// DateTimes. The mapping imposes no order between them, so for example a DatePrinted
			// earlier than DateSubmitted is not rejected here.
			this.AddElementFieldInfo("PrintedTrackingEntity", "DatePrinted", typeof(Nullable<System.DateTime>), false, false, false, true, (int)PrintedTrackingFieldIndex.DatePrinted, 0, "DatePrinted", false);
			this.AddElementFieldInfo("PrintedTrackingEntity", "DateRequired", typeof(Nullable<System.DateTime>), false, false, false, true, (int)PrintedTrackingFieldIndex.DateRequired, 0, "DateRequired", false);
			this.AddElementFieldInfo("PrintedTrackingEntity", "DateSubmitted", typeof(Nullable<System.DateTime>), false, false, false, true, (int)PrintedTrackingFieldIndex.DateSubmitted, 0, "DateSubmitted", false);
			// RequestedCopies and PrintedCopies, and likewise TotalPages and PrintedPages, are
			// separate nullable Int32 pairs. For example, a row could hold RequestedCopies 10 and
			// PrintedCopies 7, and nothing in this mapping requires the two to agree.
			this.AddElementFieldInfo("PrintedTrackingEntity", "RequestedCopies", typeof(Nullable<System.Int32>), false, false, false, true, (int)PrintedTrackingFieldIndex.RequestedCopies, 0, "RequestedCopies", false);
			this.AddElementFieldInfo("PrintedTrackingEntity", "PrintedCopies", typeof(Nullable<System.Int32>), false, false, false, true, (int)PrintedTrackingFieldIndex.PrintedCopies, 0, "PrintedCopies", false);
			this.AddElementFieldInfo("PrintedTrackingEntity", "TotalPages", typeof(Nullable<System.Int32>), false, false, false, true, (int)PrintedTrackingFieldIndex.TotalPages, 0, "TotalPages", false);
			this.AddElementFieldInfo("PrintedTrackingEntity", "PrintedPages", typeof(Nullable<System.Int32>), false, false, false, true, (int)PrintedTrackingFieldIndex.PrintedPages, 0, "PrintedPages", false);
			this.AddElementFieldInfo("PrintedTrackingEntity", "PrintedSides", typeof(System.String), false, false, false, true, (int)PrintedTrackingFieldIndex.PrintedSides, 0, "PrintedSides", false);
			this.AddElementFieldInfo("PrintedTrackingEntity", "Price", typeof(Nullable<System.Decimal>), false, false, false, true, (int)PrintedTrackingFieldIndex.Price, 0, "Price", false);
			this.AddElementFieldInfo("PrintedTrackingEntity", "AccountCode", typeof(System.String), false, false, false, true, (int)PrintedTrackingFieldIndex.AccountCode, 0, "AccountCode", false);
			this.AddElementFieldInfo("PrintedTrackingEntity", "AccountCodeName", typeof(System.String), false, false, false, true, (int)PrintedTrackingFieldIndex.AccountCodeName, 0, "AccountCodeName", false);
			this.AddElementFieldInfo("PrintedTrackingEntity", "AccountCodeDescription", typeof(System.String), false, false, false, true, (int)PrintedTrackingFieldIndex.AccountCodeDescription, 0, "AccountCodeDescription", false);
			// Each of body, front cover and back cover gets a paper name string here and a sheet
			// count Int32 further down. The two triples line up part for part, so adding a part
			// means adding to both.
			this.AddElementFieldInfo("PrintedTrackingEntity", "BodyPaperName", typeof(System.String), false, false, false, true, (int)PrintedTrackingFieldIndex.BodyPaperName, 0, "BodyPaperName", false);
			this.AddElementFieldInfo("PrintedTrackingEntity", "FrontCoverPaperName", typeof(System.String), false, false, false, true, (int)PrintedTrackingFieldIndex.FrontCoverPaperName, 0, "FrontCoverPaperName", false);
			this.AddElementFieldInfo("PrintedTrackingEntity", "BackCoverPaperName", typeof(System.String), false, false, false, true, (int)PrintedTrackingFieldIndex.BackCoverPaperName, 0, "BackCoverPaperName", false);
			this.AddElementFieldInfo("PrintedTrackingEntity", "BodySheets", typeof(Nullable<System.Int32>), false, false, false, true, (int)PrintedTrackingFieldIndex.BodySheets, 0, "BodySheets", false);
			this.AddElementFieldInfo("PrintedTrackingEntity", "FrontCoverSheets", typeof(Nullable<System.Int32>), false, false, false, true, (int)PrintedTrackingFieldIndex.FrontCoverSheets, 0, "FrontCoverSheets", false);
			this.AddElementFieldInfo("PrintedTrackingEntity", "BackCoverSheets", typeof(Nullable<System.Int32>), false, false, false, true, (int)PrintedTrackingFieldIndex.BackCoverSheets, 0, "BackCoverSheets", false);
		}

		/// <summary>
		/// A print station has a Guid key and three nullable strings: ServerName, Preferences and
		/// Culture. OrderDetailEntity refers to PrintstationId as a flagged foreign key.
		/// </summary>
		private void InitPrintstationEntityInfos()
		{
			this.AddElementMapping("PrintstationEntity", "Printstation");
			this.AddElementFieldInfo("PrintstationEntity", "PrintstationId", typeof(System.Guid), true, false, false, false, (int)PrintstationFieldIndex.PrintstationId, 0, "PrintstationId", false);
			this.AddElementFieldInfo("PrintstationEntity", "ServerName", typeof(System.String), false, false, false, true, (int)PrintstationFieldIndex.ServerName, 0, "ServerName", false);
			this.AddElementFieldInfo("PrintstationEntity", "Preferences", typeof(System.String), false, false, false, true, (int)PrintstationFieldIndex.Preferences, 0, "Preferences", false);
			this.AddElementFieldInfo("PrintstationEntity", "Culture", typeof(System.String), false, false, false, true, (int)PrintstationFieldIndex.Culture, 0, "Culture", false);
		}

		/// <summary>
		/// A product has a Guid key and a nullable PortalId foreign key. Name, Description, Image
		/// and ProductXml are nullable strings. Deleted, TemplateProduct and the third Boolean are
		/// required Booleans, and Order is a nullable Int32. Image is registered as a string, not a
		/// byte array like MediaTemplate's Thumbnail.
		/// </summary>
		private void InitProductEntityInfos()
		{
			this.AddElementMapping("ProductEntity", "Product");
			this.AddElementFieldInfo("ProductEntity", "ProductId", typeof(System.Guid), true, false, false, false, (int)ProductFieldIndex.ProductId, 0, "ProductId", false);
			this.AddElementFieldInfo("ProductEntity", "PortalId", typeof(Nullable<System.Guid>), false, true, false, true, (int)ProductFieldIndex.PortalId, 0, "PortalId", false);
			this.AddElementFieldInfo("ProductEntity", "Name", typeof(System.String), false, false, false, true, (int)ProductFieldIndex.Name, 0, "Name", false);
			this.AddElementFieldInfo("ProductEntity", "Description", typeof(System.String), false, false, false, true, (int)ProductFieldIndex.Description, 0, "Description", false);
			this.AddElementFieldInfo("ProductEntity", "Image", typeof(System.String), false, false, false, true, (int)ProductFieldIndex.Image, 0, "Image", false);
			this.AddElementFieldInfo("ProductEntity", "ProductXml", typeof(System.String), false, false, false, true, (int)ProductFieldIndex.ProductXml, 0, "ProductXml", false);
			// Deleted is an ordinary required Boolean field, so a product's deleted state is
			// stored as a value on the row. Every product row must set it to true or false.
			this.AddElementFieldInfo("ProductEntity", "Deleted", typeof(System.Boolean), false, false, false, false, (int)ProductFieldIndex.Deleted, 0, "Deleted", false);
			this.AddElementFieldInfo("ProductEntity", "TemplateProduct", typeof(System.Boolean), false, false, false, false, (int)ProductFieldIndex.TemplateProduct, 0, "TemplateProduct", false);
			this.AddElementFieldInfo("ProductEntity", "Order", typeof(Nullable<System.Int32>), false, false, false, true, (int)ProductFieldIndex.Order, 0, "Order", false);
			this.AddElementFieldInfo("ProductEntity", "EquitracProduct", typeof(System.Boolean), false, false, false, false, (int)ProductFieldIndex.EquitracProduct, 0, "EquitracProduct", false);
		}

		/// <summary>
		/// A product control has the Guid key ControlId and a nullable PortalId without the
		/// foreign-key flag. Name, Caption, ControlType, GroupType and ControlXml are nullable
		/// strings. ParentControlId is a nullable Guid without the foreign-key flag, so control
		/// nesting is not marked as a relation in this mapping.
		/// </summary>
		private void InitProductControlEntityInfos()
		{
			this.AddElementMapping("ProductControlEntity", "ProductControl");
			this.AddElementFieldInfo("ProductControlEntity", "ControlId", typeof(System.Guid), true, false, false, false, (int)ProductControlFieldIndex.ControlId, 0, "ControlId", false);
			this.AddElementFieldInfo("ProductControlEntity", "PortalId", typeof(Nullable<System.Guid>), false, false, false, true, (int)ProductControlFieldIndex.PortalId, 0, "PortalId", false);
			this.AddElementFieldInfo("ProductControlEntity", "Name", typeof(System.String), false, false, false, true, (int)ProductControlFieldIndex.Name, 0, "Name", false);
			this.AddElementFieldInfo("ProductControlEntity", "Caption", typeof(System.String), false, false, false, true, (int)ProductControlFieldIndex.Caption, 0, "Caption", false);
			this.AddElementFieldInfo("ProductControlEntity", "ControlType", typeof(System.String), false, false, false, true, (int)ProductControlFieldIndex.ControlType, 0, "ControlType", false);
			this.AddElementFieldInfo("ProductControlEntity", "GroupType", typeof(System.String), false, false, false, true, (int)ProductControlFieldIndex.GroupType, 0, "GroupType", false);
			// The field is ControlXml but the name string is ControlXML, in upper case. The same
			// split appears on ProductElementControlEntity, so a search that matches these strings
			// exactly must allow for it.
			this.AddElementFieldInfo("ProductControlEntity", "ControlXml", typeof(System.String), false, false, false, true, (int)ProductControlFieldIndex.ControlXml, 0, "ControlXML", false);
			this.AddElementFieldInfo("ProductControlEntity", "ParentControlId", typeof(Nullable<System.Guid>), false, false, false, true, (int)ProductControlFieldIndex.ParentControlId, 0, "ParentControlId", false);
		}

		/// <summary>
		/// ControlItemId and ControlId together form the key, and both are foreign keys, so an item
		/// can be attached to a given control only once. Order and ProductControlControlItemId are
		/// extra fields that sit outside the key.
		/// </summary>
		private void InitProductControlControlItemEntityInfos()
		{
			this.AddElementMapping("ProductControlControlItemEntity", "ProductControlControlItem");
			this.AddElementFieldInfo("ProductControlControlItemEntity", "ControlItemId", typeof(System.Guid), true, true, false, false, (int)ProductControlControlItemFieldIndex.ControlItemId, 0, "ControlItemId", false);
			this.AddElementFieldInfo("ProductControlControlItemEntity", "ControlId", typeof(System.Guid), true, true, false, false, (int)ProductControlControlItemFieldIndex.ControlId, 0, "ControlId", false);
			// The Order field's name string is lower-case order, while TemplateLibraryEntity, for
			// example, uses Order. Keep the existing spelling when editing.
			this.AddElementFieldInfo("ProductControlControlItemEntity", "Order", typeof(Nullable<System.Int32>), false, false, false, false, (int)ProductControlControlItemFieldIndex.Order, 0, "order", false);
			// ProductControlControlItemId is a Guid with every flag off. It is not part of the
			// key, so the uniqueness of a row comes from the ControlItemId and ControlId pair, not
			// from this id.
			this.AddElementFieldInfo("ProductControlControlItemEntity", "ProductControlControlItemId", typeof(System.Guid), false, false, false, false, (int)ProductControlControlItemFieldIndex.ProductControlControlItemId, 0, "ProductControlControlItemId", false);
		}

		/// <summary>
		/// A product control item has the Guid key ControlItemId and a nullable PortalId foreign
		/// key. Name and Caption are nullable strings. ItemLocXml uses the upper-case name string
		/// ItemLocXML.
		/// </summary>
		private void InitProductControlItemEntityInfos()
		{
			this.AddElementMapping("ProductControlItemEntity", "ProductControlItem");
			this.AddElementFieldInfo("ProductControlItemEntity", "ControlItemId", typeof(System.Guid), true, false, false, false, (int)ProductControlItemFieldIndex.ControlItemId, 0, "ControlItemId", false);
			this.AddElementFieldInfo("ProductControlItemEntity", "PortalId", typeof(Nullable<System.Guid>), false, true, false, true, (int)ProductControlItemFieldIndex.PortalId, 0, "PortalId", false);
			this.AddElementFieldInfo("ProductControlItemEntity", "Name", typeof(System.String), false, false, false, true, (int)ProductControlItemFieldIndex.Name, 0, "Name", false);
			this.AddElementFieldInfo("ProductControlItemEntity", "Caption", typeof(System.String), false, false, false, true, (int)ProductControlItemFieldIndex.Caption, 0, "Caption", false);
			this.AddElementFieldInfo("ProductControlItemEntity", "ItemLocXml", typeof(System.String), false, false, false, true, (int)ProductControlItemFieldIndex.ItemLocXml, 0, "ItemLocXML", false);
		}

		/// <summary>
		/// ControlItemId and ElementId together form the key, and both are foreign keys.
		/// ProductControlItemElementId is a Guid outside the key. Unlike the other two element link
		/// entities, this one has no Order field.
		/// </summary>
		private void InitProductControlItemElementEntityInfos()
		{
			this.AddElementMapping("ProductControlItemElementEntity", "ProductControlItemElement");
			this.AddElementFieldInfo("ProductControlItemElementEntity", "ControlItemId", typeof(System.Guid), true, true, false, false, (int)ProductControlItemElementFieldIndex.ControlItemId, 0, "ControlItemId", false);
			this.AddElementFieldInfo("ProductControlItemElementEntity", "ElementId", typeof(System.Guid), true, true, false, false, (int)ProductControlItemElementFieldIndex.ElementId, 0, "ElementId", false);
			this.AddElementFieldInfo("ProductControlItemElementEntity", "ProductControlItemElementId", typeof(System.Guid), false, false, false, false, (int)ProductControlItemElementFieldIndex.ProductControlItemElementId, 0, "ProductControlItemElementId", false);
		}

		/// <summary>
		/// A product element has the Guid key ElementId and a nullable PortalId foreign key. Name,
		/// Type, Value, CustomXpath and ElementLocXml are nullable strings. Order is a required
		/// Int32 whose name string is lower-case order. ElementLocXml keeps the field's own casing
		/// in its name string, unlike ItemLocXML and ControlXML.
		/// </summary>
		private void InitProductElementEntityInfos()
		{
			this.AddElementMapping("ProductElementEntity", "ProductElement");
			this.AddElementFieldInfo("ProductElementEntity", "ElementId", typeof(System.Guid), true, false, false, false, (int)ProductElementFieldIndex.ElementId, 0, "ElementId", false);
			this.AddElementFieldInfo("ProductElementEntity", "PortalId", typeof(Nullable<System.Guid>), false, true, false, true, (int)ProductElementFieldIndex.PortalId, 0, "PortalId", false);
			this.AddElementFieldInfo("ProductElementEntity", "Name", typeof(System.String), false, false, false, true, (int)ProductElementFieldIndex.Name, 0, "Name", false);
			this.AddElementFieldInfo("ProductElementEntity", "Type", typeof(System.String), false, false, false, true, (int)ProductElementFieldIndex.Type, 0, "Type", false);
			this.AddElementFieldInfo("ProductElementEntity", "Value", typeof(System.String), false, false, false, true, (int)ProductElementFieldIndex.Value, 0, "Value", false);
			this.AddElementFieldInfo("ProductElementEntity", "CustomXpath", typeof(System.String), false, false, false, true, (int)ProductElementFieldIndex.CustomXpath, 0, "CustomXpath", false);
			this.AddElementFieldInfo("ProductElementEntity", "ElementLocXml", typeof(System.String), false, false, false, true, (int)ProductElementFieldIndex.ElementLocXml, 0, "ElementLocXml", false);
			this.AddElementFieldInfo("ProductElementEntity", "Order", typeof(System.Int32), false, false, false, false, (int)ProductElementFieldIndex.Order, 0, "order", false);
		}

		/// <summary>
		/// A product element control has the Guid key ElementControlId and a nullable PortalId
		/// without the foreign-key flag. Name, Caption, ControlType, ElementType and ControlXml are
		/// nullable strings, with ControlXml again using the name string ControlXML.
		/// </summary>
		private void InitProductElementControlEntityInfos()
		{
			this.AddElementMapping("ProductElementControlEntity", "ProductElementControl");
			this.AddElementFieldInfo("ProductElementControlEntity", "ElementControlId", typeof(System.Guid), true, false, false, false, (int)ProductElementControlFieldIndex.ElementControlId, 0, "ElementControlId", false);
			this.AddElementFieldInfo("ProductElementControlEntity", "PortalId", typeof(Nullable<System.Guid>), false, false, false, true, (int)ProductElementControlFieldIndex.PortalId, 0, "PortalId", false);
			this.AddElementFieldInfo("ProductElementControlEntity", "Name", typeof(System.String), false, false, false, true, (int)ProductElementControlFieldIndex.Name, 0, "Name", false);
			this.AddElementFieldInfo("ProductElementControlEntity", "Caption", typeof(System.String), false, false, false, true, (int)ProductElementControlFieldIndex.Caption, 0, "Caption", false);
			this.AddElementFieldInfo("ProductElementControlEntity", "ControlType", typeof(System.String), false, false, false, true, (int)ProductElementControlFieldIndex.ControlType, 0, "ControlType", false);
			this.AddElementFieldInfo("ProductElementControlEntity", "ElementType", typeof(System.String), false, false, false, true, (int)ProductElementControlFieldIndex.ElementType, 0, "ElementType", false);
			this.AddElementFieldInfo("ProductElementControlEntity", "ControlXml", typeof(System.String), false, false, false, true, (int)ProductElementControlFieldIndex.ControlXml, 0, "ControlXML", false);
		}

		/// <summary>
		/// ElementControlId and ElementId together form the key, and both are foreign keys. Order,
		/// with the lower-case name string order, and the Guid ProductElementControlElementId sit
		/// outside the key, the same shape as ProductControlControlItem.
		/// </summary>
		private void InitProductElementControlElementEntityInfos()
		{
			this.AddElementMapping("ProductElementControlElementEntity", "ProductElementControlElement");
			this.AddElementFieldInfo("ProductElementControlElementEntity", "ElementControlId", typeof(System.Guid), true, true, false, false, (int)ProductElementControlElementFieldIndex.ElementControlId, 0, "ElementControlId", false);
			this.AddElementFieldInfo("ProductElementControlElementEntity", "ElementId", typeof(System.Guid), true, true, false, false, (int)ProductElementControlElementFieldIndex.ElementId, 0, "ElementId", false);
			this.AddElementFieldInfo("ProductElementControlElementEntity", "Order", typeof(Nullable<System.Int32>), false, false, false, false, (int)ProductElementControlElementFieldIndex.Order, 0, "order", false);
			this.AddElementFieldInfo("ProductElementControlElementEntity", "ProductElementControlElementId", typeof(System.Guid), false, false, false, false, (int)ProductElementControlElementFieldIndex.ProductElementControlElementId, 0, "ProductElementControlElementId", false);
		}

		/// <summary>
		/// A report query has a Guid key and a PortalId foreign key. QueryName, QueryDescription
		/// and Query are nullable strings, so the query text is stored as ordinary data on the row.
		/// </summary>
		private void InitReportQueryEntityInfos()
		{
			this.AddElementMapping("ReportQueryEntity", "ReportQuery");
			this.AddElementFieldInfo("ReportQueryEntity", "ReportQueryId", typeof(System.Guid), true, false, false, false, (int)ReportQueryFieldIndex.ReportQueryId, 0, "ReportQueryId", false);
			// The field and index member are PortalId, but the name string is PortalID with a
			// capital D. It is the only PortalId row in this provider spelled that way.
			this.AddElementFieldInfo("ReportQueryEntity", "PortalId", typeof(Nullable<System.Guid>), false, true, false, false, (int)ReportQueryFieldIndex.PortalId, 0, "PortalID", false);
			this.AddElementFieldInfo("ReportQueryEntity", "QueryName", typeof(System.String), false, false, false, true, (int)ReportQueryFieldIndex.QueryName, 0, "QueryName", false);
			this.AddElementFieldInfo("ReportQueryEntity", "QueryDescription", typeof(System.String), false, false, false, true, (int)ReportQueryFieldIndex.QueryDescription, 0, "QueryDescription", false);
			this.AddElementFieldInfo("ReportQueryEntity", "Query", typeof(System.String), false, false, false, true, (int)ReportQueryFieldIndex.Query, 0, "Query", false);
		}

		/// <summary>
		/// RoleLibrary has a composite key of a string RoleId and a Guid LibraryId. Only LibraryId
		/// carries the foreign-key flag. ApplicationName is a nullable string, and RoleLibraryId is
		/// a Guid outside the key. RoleId is text, unlike the Guid ids that identify most other
		/// rows here.
		/// </summary>
		private void InitRoleLibraryEntityInfos()
		{
			this.AddElementMapping("RoleLibraryEntity", "RoleLibrary");
			this.AddElementFieldInfo("RoleLibraryEntity", "RoleId", typeof(System.String), true, false, false, true, (int)RoleLibraryFieldIndex.RoleId, 0, "RoleId", false);
			this.AddElementFieldInfo("RoleLibraryEntity", "LibraryId", typeof(System.Guid), true, true, false, false, (int)RoleLibraryFieldIndex.LibraryId, 0, "LibraryId", false);
			this.AddElementFieldInfo("RoleLibraryEntity", "ApplicationName", typeof(System.String), false, false, false, true, (int)RoleLibraryFieldIndex.ApplicationName, 0, "ApplicationName", false);
			this.AddElementFieldInfo("RoleLibraryEntity", "RoleLibraryId", typeof(System.Guid), false, false, false, false, (int)RoleLibraryFieldIndex.RoleLibraryId, 0, "RoleLibraryId", false);
		}

		/// <summary>
		/// A rule has a Guid key, a Nullable&lt;Guid&gt; ProductId without the foreign-key flag, a
		/// required Int32 RuleType and a nullable string RuleExpression holding the rule text.
		/// </summary>
		private void InitRuleEntityInfos()
		{
			this.AddElementMapping("RuleEntity", "Rule");
			this.AddElementFieldInfo("RuleEntity", "RuleId", typeof(System.Guid), true, false, false, false, (int)RuleFieldIndex.RuleId, 0, "RuleId", false);
			this.AddElementFieldInfo("RuleEntity", "ProductId", typeof(Nullable<System.Guid>), false, false, false, false, (int)RuleFieldIndex.ProductId, 0, "ProductId", false);
			this.AddElementFieldInfo("RuleEntity", "RuleType", typeof(System.Int32), false, false, false, false, (int)RuleFieldIndex.RuleType, 0, "RuleType", false);
			this.AddElementFieldInfo("RuleEntity", "RuleExpression", typeof(System.String), false, false, false, true, (int)RuleFieldIndex.RuleExpression, 0, "RuleExpression", false);
		}

		/// <summary>
		/// A security group has a Guid key and two foreign keys: PortalId, and SecurityGroupName, a
		/// string that matches SecurityGroupNameEntity's string key. A group therefore refers to
		/// its name entry by the name text itself.
		/// </summary>
		private void InitSecurityGroupEntityInfos()
		{
			this.AddElementMapping("SecurityGroupEntity", "SecurityGroup");
			this.AddElementFieldInfo("SecurityGroupEntity", "SecurityGroupId", typeof(System.Guid), true, false, false, false, (int)SecurityGroupFieldIndex.SecurityGroupId, 0, "SecurityGroupId", false);
			this.AddElementFieldInfo("SecurityGroupEntity", "PortalId", typeof(Nullable<System.Guid>), false, true, false, true, (int)SecurityGroupFieldIndex.PortalId, 0, "PortalId", false);
			this.AddElementFieldInfo("SecurityGroupEntity", "SecurityGroupName", typeof(System.String), false, true, false, true, (int)SecurityGroupFieldIndex.SecurityGroupName, 0, "SecurityGroupName", false);
		}

		/// <summary>
		/// A single-field entity keyed by the string SecurityGroupName. Each distinct name can be
		/// stored once, and SecurityGroupEntity rows refer to it by that text.
		/// </summary>
		private void InitSecurityGroupNameEntityInfos()
		{
			this.AddElementMapping("SecurityGroupNameEntity", "SecurityGroupName");
			this.AddElementFieldInfo("SecurityGroupNameEntity", "SecurityGroupName", typeof(System.String), true, false, false, false, (int)SecurityGroupNameFieldIndex.SecurityGroupName, 0, "SecurityGroupName", false);
		}

		/// <summary>
		/// TemplateLibraryId is a read-only Int32 key with the trailing true. PortalId is a
		/// nullable foreign key. ParentId is a Nullable&lt;Int32&gt;, the nullable form of this
		/// entity's own key type, with no foreign-key flag. Order is a required Int32.
		/// MediaTemplateEntity and UserTemplateLibraryEntity both refer to TemplateLibraryId as an
		/// Int32.
		/// </summary>
		private void InitTemplateLibraryEntityInfos()
		{
			this.AddElementMapping("TemplateLibraryEntity", "TemplateLibrary");
			this.AddElementFieldInfo("TemplateLibraryEntity", "TemplateLibraryId", typeof(System.Int32), true, false, true, false, (int)TemplateLibraryFieldIndex.TemplateLibraryId, 0, "TemplateLibraryId", true);
			this.AddElementFieldInfo("TemplateLibraryEntity", "PortalId", typeof(Nullable<System.Guid>), false, true, false, true, (int)TemplateLibraryFieldIndex.PortalId, 0, "PortalId", false);
			this.AddElementFieldInfo("TemplateLibraryEntity", "Name", typeof(System.String), false, false, false, true, (int)TemplateLibraryFieldIndex.Name, 0, "Name", false);
			this.AddElementFieldInfo("TemplateLibraryEntity", "ParentId", typeof(Nullable<System.Int32>), false, false, false, true, (int)TemplateLibraryFieldIndex.ParentId, 0, "ParentId", false);
			this.AddElementFieldInfo("TemplateLibraryEntity", "Order", typeof(System.Int32), false, false, false, false, (int)TemplateLibraryFieldIndex.Order, 0, "Order", false);
		}

		/// <summary>
		/// A user has the Guid key UserId and two nullable strings, UserName and ApplicationName.
		/// DeliveryTemplateId is a nullable Guid foreign key matching DeliveryTemplateEntity's key,
		/// and DeliveryXml is a nullable string. Many other entities carry a UserId of the same
		/// Guid type.
		/// </summary>
		private void InitUserEntityInfos()
		{
			this.AddElementMapping("UserEntity", "User");
			this.AddElementFieldInfo("UserEntity", "UserId", typeof(System.Guid), true, false, false, false, (int)UserFieldIndex.UserId, 0, "UserId", false);
			this.AddElementFieldInfo("UserEntity", "UserName", typeof(System.String), false, false, false, true, (int)UserFieldIndex.UserName, 0, "UserName", false);
			this.AddElementFieldInfo("UserEntity", "ApplicationName", typeof(System.String), false, false, false, true, (int)UserFieldIndex.ApplicationName, 0, "ApplicationName", false);
			this.AddElementFieldInfo("UserEntity", "DeliveryTemplateId", typeof(Nullable<System.Guid>), false, true, false, true, (int)UserFieldIndex.DeliveryTemplateId, 0, "DeliveryTemplateId", false);
			this.AddElementFieldInfo("UserEntity", "DeliveryXml", typeof(System.String), false, false, false, true, (int)UserFieldIndex.DeliveryXml, 0, "DeliveryXml", false);
		}

		/// <summary>
		/// UserDefaultLibrary has its own Guid key. UserId is a required Guid with every flag off,
		/// and only LibraryId carries the foreign-key flag. Because the key is its own id, the
		/// mapping does not limit a user to a single row.
		/// </summary>
		private void InitUserDefaultLibraryEntityInfos()
		{
			this.AddElementMapping("UserDefaultLibraryEntity", "UserDefaultLibrary");
			this.AddElementFieldInfo("UserDefaultLibraryEntity", "UserDefaultLibraryId", typeof(System.Guid), true, false, false, false, (int)UserDefaultLibraryFieldIndex.UserDefaultLibraryId, 0, "UserDefaultLibraryId", false);
			this.AddElementFieldInfo("UserDefaultLibraryEntity", "UserId", typeof(System.Guid), false, false, false, false, (int)UserDefaultLibraryFieldIndex.UserId, 0, "UserId", false);
			this.AddElementFieldInfo("UserDefaultLibraryEntity", "LibraryId", typeof(System.Guid), false, true, false, false, (int)UserDefaultLibraryFieldIndex.LibraryId, 0, "LibraryId", false);
		}

		/// <summary>
		/// UserId and LibraryId together form the key, and both are foreign keys, so each user and
		/// library pair is stored once. UserLibraryId is a Guid outside the key. Compare
		/// UserDefaultLibrary, where a pair can repeat under different ids.
		/// </summary>
		private void InitUserLibraryEntityInfos()
		{
			this.AddElementMapping("UserLibraryEntity", "UserLibrary");
			this.AddElementFieldInfo("UserLibraryEntity", "UserId", typeof(System.Guid), true, true, false, false, (int)UserLibraryFieldIndex.UserId, 0, "UserId", false);
			this.AddElementFieldInfo("UserLibraryEntity", "LibraryId", typeof(System.Guid), true, true, false, false, (int)UserLibraryFieldIndex.LibraryId, 0, "LibraryId", false);
			this.AddElementFieldInfo("UserLibraryEntity", "UserLibraryId", typeof(System.Guid), false, false, false, false, (int)UserLibraryFieldIndex.UserLibraryId, 0, "UserLibraryId", false);
		}

		/// <summary>
		/// A user media template row has its own Guid key. UserId is a Guid foreign key, and
		/// MediaTemplateId is an Int32 foreign key matching MediaTemplateEntity's Int32 key, so
		/// each row pairs a Guid user with an integer template id.
		/// </summary>
		private void InitUserMediaTemplateEntityInfos()
		{
			this.AddElementMapping("UserMediaTemplateEntity", "UserMediaTemplate");
			this.AddElementFieldInfo("UserMediaTemplateEntity", "UserMediaTemplateId", typeof(System.Guid), true, false, false, false, (int)UserMediaTemplateFieldIndex.UserMediaTemplateId, 0, "UserMediaTemplateId", false);
			this.AddElementFieldInfo("UserMediaTemplateEntity", "UserId", typeof(System.Guid), false, true, false, false, (int)UserMediaTemplateFieldIndex.UserId, 0, "UserId", false);
			this.AddElementFieldInfo("UserMediaTemplateEntity", "MediaTemplateId", typeof(System.Int32), false, true, false, false, (int)UserMediaTemplateFieldIndex.MediaTemplateId, 0, "MediaTemplateId", false);
		}

		/// <summary>
		/// Same shape as UserMediaTemplate: its own Guid key, a Guid UserId foreign key, and an
		/// Int32 TemplateLibraryId foreign key matching TemplateLibraryEntity's Int32 key.
		/// </summary>
		private void InitUserTemplateLibraryEntityInfos()
		{
			this.AddElementMapping("UserTemplateLibraryEntity", "UserTemplateLibrary");
			this.AddElementFieldInfo("UserTemplateLibraryEntity", "UserTemplateLibraryId", typeof(System.Guid), true, false, false, false, (int)UserTemplateLibraryFieldIndex.UserTemplateLibraryId, 0, "UserTemplateLibraryId", false);
			this.AddElementFieldInfo("UserTemplateLibraryEntity", "UserId", typeof(System.Guid), false, true, false, false, (int)UserTemplateLibraryFieldIndex.UserId, 0, "UserId", false);
			this.AddElementFieldInfo("UserTemplateLibraryEntity", "TemplateLibraryId", typeof(System.Int32), false, true, false, false, (int)UserTemplateLibraryFieldIndex.TemplateLibraryId, 0, "TemplateLibraryId", false);
		}

		/// <summary>
		/// A watermark has a Guid key, a nullable PortalId without the foreign-key flag, and
		/// nullable Text and FontFamily strings. Size and the four channels Alpha, Red, Green and
		/// Blue are required Int32s.
		/// </summary>
		private void InitWatermarkEntityInfos()
		{
			this.AddElementMapping("WatermarkEntity", "Watermark");
			this.AddElementFieldInfo("WatermarkEntity", "WatermarkId", typeof(System.Guid), true, false, false, false, (int)WatermarkFieldIndex.WatermarkId, 0, "WatermarkId", false);
			this.AddElementFieldInfo("WatermarkEntity", "PortalId", typeof(Nullable<System.Guid>), false, false, false, true, (int)WatermarkFieldIndex.PortalId, 0, "PortalId", false);
			this.AddElementFieldInfo("WatermarkEntity", "Text", typeof(System.String), false, false, false, true, (int)WatermarkFieldIndex.Text, 0, "Text", false);
			this.AddElementFieldInfo("WatermarkEntity", "FontFamily", typeof(System.String), false, false, false, true, (int)WatermarkFieldIndex.FontFamily, 0, "FontFamily", false);
			this.AddElementFieldInfo("WatermarkEntity", "Size", typeof(System.Int32), false, false, false, false, (int)WatermarkFieldIndex.Size, 0, "Size", false);
			this.AddElementFieldInfo("WatermarkEntity", "Alpha", typeof(System.Int32), false, false, false, false, (int)WatermarkFieldIndex.Alpha, 0, "Alpha", false);
			// Red, Green and Blue, like Alpha above, are plain Int32 fields. The mapping sets no
			// range on them, so a value such as 300 or -1 is representable and is not rejected
			// here.
			this.AddElementFieldInfo("WatermarkEntity", "Red", typeof(System.Int32), false, false, false, false, (int)WatermarkFieldIndex.Red, 0, "Red", false);
			this.AddElementFieldInfo("WatermarkEntity", "Green", typeof(System.Int32), false, false, false, false, (int)WatermarkFieldIndex.Green, 0, "Green", false);
			this.AddElementFieldInfo("WatermarkEntity", "Blue", typeof(System.Int32), false, false, false, false, (int)WatermarkFieldIndex.Blue, 0, "Blue", false);
		}

		/// <summary>
		/// A website has a Guid key, a required PortalId foreign key and a nullable Url. Each
		/// website belongs to exactly one portal. Because PortalId is not part of the key, one
		/// portal can have many websites.
		/// </summary>
		private void InitWebsiteEntityInfos()
		{
			this.AddElementMapping("WebsiteEntity", "Website");
			this.AddElementFieldInfo("WebsiteEntity", "WebsiteId", typeof(System.Guid), true, false, false, false, (int)WebsiteFieldIndex.WebsiteId, 0, "WebsiteId", false);
			this.AddElementFieldInfo("WebsiteEntity", "PortalId", typeof(System.Guid), false, true, false, false, (int)WebsiteFieldIndex.PortalId, 0, "PortalId", false);
			this.AddElementFieldInfo("WebsiteEntity", "Url", typeof(System.String), false, false, false, true, (int)WebsiteFieldIndex.Url, 0, "Url", false);
		}
	}
}

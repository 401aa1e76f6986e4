///////////////////////////////////////////////////////////////
// Entity layer of the project (LLBLGen Pro adapter shape).
///////////////////////////////////////////////////////////////
using System;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.FactoryClasses;

namespace Zalrivex.Skyline.HelperClasses
{
	/// <summary>Field Creation Class for entity AccountEntity</summary>
	public partial class AccountFields
	{
		/// <summary>Creates a new AccountEntity.AccountId field instance</summary>
		public static EntityField2 AccountId { get { return (EntityField2)EntityFieldFactory.Create(AccountFieldIndex.AccountId); } }
		/// <summary>Creates a new AccountEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(AccountFieldIndex.PortalId); } }
		/// <summary>Creates a new AccountEntity.UserId field instance</summary>
		public static EntityField2 UserId { get { return (EntityField2)EntityFieldFactory.Create(AccountFieldIndex.UserId); } }
		/// <summary>Creates a new AccountEntity.AccountCode field instance</summary>
		public static EntityField2 AccountCode { get { return (EntityField2)EntityFieldFactory.Create(AccountFieldIndex.AccountCode); } }
		/// <summary>Creates a new AccountEntity.Description field instance</summary>
		public static EntityField2 Description { get { return (EntityField2)EntityFieldFactory.Create(AccountFieldIndex.Description); } }
		/// <summary>Creates a new AccountEntity.Detail field instance</summary>
		public static EntityField2 Detail { get { return (EntityField2)EntityFieldFactory.Create(AccountFieldIndex.Detail); } }
	}

	/// <summary>Field Creation Class for entity BasketEntity</summary>
	public partial class BasketFields
	{
		/// <summary>Creates a new BasketEntity.BasketId field instance</summary>
		public static EntityField2 BasketId { get { return (EntityField2)EntityFieldFactory.Create(BasketFieldIndex.BasketId); } }
		/// <summary>Creates a new BasketEntity.UserId field instance</summary>
		public static EntityField2 UserId { get { return (EntityField2)EntityFieldFactory.Create(BasketFieldIndex.UserId); } }
		/// <summary>Creates a new BasketEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(BasketFieldIndex.PortalId); } }
	}

	/// <summary>Field Creation Class for entity BasketItemEntity</summary>
	public partial class BasketItemFields
	{
		/// <summary>Creates a new BasketItemEntity.ItemId field instance</summary>
		public static EntityField2 ItemId { get { return (EntityField2)EntityFieldFactory.Create(BasketItemFieldIndex.ItemId); } }
		/// <summary>Creates a new BasketItemEntity.BasketId field instance</summary>
		public static EntityField2 BasketId { get { return (EntityField2)EntityFieldFactory.Create(BasketItemFieldIndex.BasketId); } }
		/// <summary>Creates a new BasketItemEntity.DocumentId field instance</summary>
		public static EntityField2 DocumentId { get { return (EntityField2)EntityFieldFactory.Create(BasketItemFieldIndex.DocumentId); } }
		/// <summary>Creates a new BasketItemEntity.ProductId field instance</summary>
		public static EntityField2 ProductId { get { return (EntityField2)EntityFieldFactory.Create(BasketItemFieldIndex.ProductId); } }
		/// <summary>Creates a new BasketItemEntity.OrderDetailId field instance</summary>
		public static EntityField2 OrderDetailId { get { return (EntityField2)EntityFieldFactory.Create(BasketItemFieldIndex.OrderDetailId); } }
		/// <summary>Creates a new BasketItemEntity.Jdf field instance</summary>
		public static EntityField2 Jdf { get { return (EntityField2)EntityFieldFactory.Create(BasketItemFieldIndex.Jdf); } }
		/// <summary>Creates a new BasketItemEntity.ProductXml field instance</summary>
		public static EntityField2 ProductXml { get { return (EntityField2)EntityFieldFactory.Create(BasketItemFieldIndex.ProductXml); } }
		/// <summary>Creates a new BasketItemEntity.Quantity field instance</summary>
		public static EntityField2 Quantity { get { return (EntityField2)EntityFieldFactory.Create(BasketItemFieldIndex.Quantity); } }
		/// <summary>Creates a new BasketItemEntity.Pages field instance</summary>
		public static EntityField2 Pages { get { return (EntityField2)EntityFieldFactory.Create(BasketItemFieldIndex.Pages); } }
		/// <summary>Creates a new BasketItemEntity.PaperCopies field instance</summary>
		public static EntityField2 PaperCopies { get { return (EntityField2)EntityFieldFactory.Create(BasketItemFieldIndex.PaperCopies); } }
		/// <summary>Creates a new BasketItemEntity.Price field instance</summary>
		public static EntityField2 Price { get { return (EntityField2)EntityFieldFactory.Create(BasketItemFieldIndex.Price); } }
		/// <summary>Creates a new BasketItemEntity.BillingCode field instance</summary>
		public static EntityField2 BillingCode { get { return (EntityField2)EntityFieldFactory.Create(BasketItemFieldIndex.BillingCode); } }
		/// <summary>Creates a new BasketItemEntity.BillingCodeName field instance</summary>
		public static EntityField2 BillingCodeName { get { return (EntityField2)EntityFieldFactory.Create(BasketItemFieldIndex.BillingCodeName); } }
		/// <summary>Creates a new BasketItemEntity.BillingCodeDescription field instance</summary>
		public static EntityField2 BillingCodeDescription { get { return (EntityField2)EntityFieldFactory.Create(BasketItemFieldIndex.BillingCodeDescription); } }
		/// <summary>Creates a new BasketItemEntity.DocumentName field instance</summary>
		public static EntityField2 DocumentName { get { return (EntityField2)EntityFieldFactory.Create(BasketItemFieldIndex.DocumentName); } }
		/// <summary>Creates a new BasketItemEntity.ProductName field instance</summary>
		public static EntityField2 ProductName { get { return (EntityField2)EntityFieldFactory.Create(BasketItemFieldIndex.ProductName); } }
	}

	/// <summary>Field Creation Class for entity ConfigurationEntity</summary>
	public partial class ConfigurationFields
	{
		/// <summary>Creates a new ConfigurationEntity.ConfigurationId field instance</summary>
		public static EntityField2 ConfigurationId { get { return (EntityField2)EntityFieldFactory.Create(ConfigurationFieldIndex.ConfigurationId); } }
		/// <summary>Creates a new ConfigurationEntity.Key field instance</summary>
		public static EntityField2 Key { get { return (EntityField2)EntityFieldFactory.Create(ConfigurationFieldIndex.Key); } }
		/// <summary>Creates a new ConfigurationEntity.Value field instance</summary>
		public static EntityField2 Value { get { return (EntityField2)EntityFieldFactory.Create(ConfigurationFieldIndex.Value); } }
		/// <summary>Creates a new ConfigurationEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(ConfigurationFieldIndex.PortalId); } }
		/// <summary>Creates a new ConfigurationEntity.DataType field instance</summary>
		public static EntityField2 DataType { get { return (EntityField2)EntityFieldFactory.Create(ConfigurationFieldIndex.DataType); } }
		/// <summary>Creates a new ConfigurationEntity.AvailableValues field instance</summary>
		public static EntityField2 AvailableValues { get { return (EntityField2)EntityFieldFactory.Create(ConfigurationFieldIndex.AvailableValues); } }
		/// <summary>Creates a new ConfigurationEntity.HostCanView field instance</summary>
		public static EntityField2 HostCanView { get { return (EntityField2)EntityFieldFactory.Create(ConfigurationFieldIndex.HostCanView); } }
		/// <summary>Creates a new ConfigurationEntity.PortalCanView field instance</summary>
		public static EntityField2 PortalCanView { get { return (EntityField2)EntityFieldFactory.Create(ConfigurationFieldIndex.PortalCanView); } }
	}

	/// <summary>Field Creation Class for entity ConfigurationDataTypeEntity</summary>
	public partial class ConfigurationDataTypeFields
	{
		/// <summary>Creates a new ConfigurationDataTypeEntity.DataType field instance</summary>
		public static EntityField2 DataType { get { return (EntityField2)EntityFieldFactory.Create(ConfigurationDataTypeFieldIndex.DataType); } }
	}

	/// <summary>Field Creation Class for entity CurrentTrackedOrderDetailsEntity</summary>
	public partial class CurrentTrackedOrderDetailsFields
	{
		/// <summary>Creates a new CurrentTrackedOrderDetailsEntity.OrderDetailId field instance</summary>
		public static EntityField2 OrderDetailId { get { return (EntityField2)EntityFieldFactory.Create(CurrentTrackedOrderDetailsFieldIndex.OrderDetailId); } }
		/// <summary>Creates a new CurrentTrackedOrderDetailsEntity.OrderId field instance</summary>
		public static EntityField2 OrderId { get { return (EntityField2)EntityFieldFactory.Create(CurrentTrackedOrderDetailsFieldIndex.OrderId); } }
		/// <summary>Creates a new CurrentTrackedOrderDetailsEntity.CurrentJobTicketTrackingId field instance</summary>
		public static EntityField2 CurrentJobTicketTrackingId { get { return (EntityField2)EntityFieldFactory.Create(CurrentTrackedOrderDetailsFieldIndex.CurrentJobTicketTrackingId); } }
		/// <summary>Creates a new CurrentTrackedOrderDetailsEntity.CurrentOrderPriceTrackingId field instance</summary>
		public static EntityField2 CurrentOrderPriceTrackingId { get { return (EntityField2)EntityFieldFactory.Create(CurrentTrackedOrderDetailsFieldIndex.CurrentOrderPriceTrackingId); } }
		/// <summary>Creates a new CurrentTrackedOrderDetailsEntity.CurrentOrderDetailStatusTrackingId field instance</summary>
		public static EntityField2 CurrentOrderDetailStatusTrackingId { get { return (EntityField2)EntityFieldFactory.Create(CurrentTrackedOrderDetailsFieldIndex.CurrentOrderDetailStatusTrackingId); } }
	}

	/// <summary>Field Creation Class for entity DeliveryTemplateEntity</summary>
	public partial class DeliveryTemplateFields
	{
		/// <summary>Creates a new DeliveryTemplateEntity.DeliveryTemplateId field instance</summary>
		public static EntityField2 DeliveryTemplateId { get { return (EntityField2)EntityFieldFactory.Create(DeliveryTemplateFieldIndex.DeliveryTemplateId); } }
		/// <summary>Creates a new DeliveryTemplateEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(DeliveryTemplateFieldIndex.PortalId); } }
		/// <summary>Creates a new DeliveryTemplateEntity.Name field instance</summary>
		public static EntityField2 Name { get { return (EntityField2)EntityFieldFactory.Create(DeliveryTemplateFieldIndex.Name); } }
		/// <summary>Creates a new DeliveryTemplateEntity.Description field instance</summary>
		public static EntityField2 Description { get { return (EntityField2)EntityFieldFactory.Create(DeliveryTemplateFieldIndex.Description); } }
		/// <summary>Creates a new DeliveryTemplateEntity.ProductXml field instance</summary>
		public static EntityField2 ProductXml { get { return (EntityField2)EntityFieldFactory.Create(DeliveryTemplateFieldIndex.ProductXml); } }
		/// <summary>Creates a new DeliveryTemplateEntity.Default field instance</summary>
		public static EntityField2 Default { get { return (EntityField2)EntityFieldFactory.Create(DeliveryTemplateFieldIndex.Default); } }
	}

	/// <summary>Field Creation Class for entity DeliveryTypeEntity</summary>
	public partial class DeliveryTypeFields
	{
		/// <summary>Creates a new DeliveryTypeEntity.DeliveryTypeId field instance</summary>
		public static EntityField2 DeliveryTypeId { get { return (EntityField2)EntityFieldFactory.Create(DeliveryTypeFieldIndex.DeliveryTypeId); } }
		/// <summary>Creates a new DeliveryTypeEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(DeliveryTypeFieldIndex.PortalId); } }
		/// <summary>Creates a new DeliveryTypeEntity.Name field instance</summary>
		public static EntityField2 Name { get { return (EntityField2)EntityFieldFactory.Create(DeliveryTypeFieldIndex.Name); } }
		/// <summary>Creates a new DeliveryTypeEntity.Description field instance</summary>
		public static EntityField2 Description { get { return (EntityField2)EntityFieldFactory.Create(DeliveryTypeFieldIndex.Description); } }
		/// <summary>Creates a new DeliveryTypeEntity.ProductXml field instance</summary>
		public static EntityField2 ProductXml { get { return (EntityField2)EntityFieldFactory.Create(DeliveryTypeFieldIndex.ProductXml); } }
		/// <summary>Creates a new DeliveryTypeEntity.Default field instance</summary>
		public static EntityField2 Default { get { return (EntityField2)EntityFieldFactory.Create(DeliveryTypeFieldIndex.Default); } }
	}

	/// <summary>Field Creation Class for entity DocumentEntity</summary>
	public partial class DocumentFields
	{
		/// <summary>Creates a new DocumentEntity.DocumentId field instance</summary>
		public static EntityField2 DocumentId { get { return (EntityField2)EntityFieldFactory.Create(DocumentFieldIndex.DocumentId); } }
		/// <summary>Creates a new DocumentEntity.FileName field instance</summary>
		public static EntityField2 FileName { get { return (EntityField2)EntityFieldFactory.Create(DocumentFieldIndex.FileName); } }
		/// <summary>Creates a new DocumentEntity.Name field instance</summary>
		public static EntityField2 Name { get { return (EntityField2)EntityFieldFactory.Create(DocumentFieldIndex.Name); } }
		/// <summary>Creates a new DocumentEntity.Description field instance</summary>
		public static EntityField2 Description { get { return (EntityField2)EntityFieldFactory.Create(DocumentFieldIndex.Description); } }
		/// <summary>Creates a new DocumentEntity.LibraryId field instance</summary>
		public static EntityField2 LibraryId { get { return (EntityField2)EntityFieldFactory.Create(DocumentFieldIndex.LibraryId); } }
		/// <summary>Creates a new DocumentEntity.UploadedBy field instance</summary>
		public static EntityField2 UploadedBy { get { return (EntityField2)EntityFieldFactory.Create(DocumentFieldIndex.UploadedBy); } }
		/// <summary>Creates a new DocumentEntity.ProductId field instance</summary>
		public static EntityField2 ProductId { get { return (EntityField2)EntityFieldFactory.Create(DocumentFieldIndex.ProductId); } }
		/// <summary>Creates a new DocumentEntity.StatusId field instance</summary>
		public static EntityField2 StatusId { get { return (EntityField2)EntityFieldFactory.Create(DocumentFieldIndex.StatusId); } }
		/// <summary>Creates a new DocumentEntity.FileTypeId field instance</summary>
		public static EntityField2 FileTypeId { get { return (EntityField2)EntityFieldFactory.Create(DocumentFieldIndex.FileTypeId); } }
		/// <summary>Creates a new DocumentEntity.ProductXml field instance</summary>
		public static EntityField2 ProductXml { get { return (EntityField2)EntityFieldFactory.Create(DocumentFieldIndex.ProductXml); } }
		/// <summary>Creates a new DocumentEntity.NumberOfPages field instance</summary>
		public static EntityField2 NumberOfPages { get { return (EntityField2)EntityFieldFactory.Create(DocumentFieldIndex.NumberOfPages); } }
		/// <summary>Creates a new DocumentEntity.CreatedDate field instance</summary>
		public static EntityField2 CreatedDate { get { return (EntityField2)EntityFieldFactory.Create(DocumentFieldIndex.CreatedDate); } }
		/// <summary>Creates a new DocumentEntity.UpdateDate field instance</summary>
		public static EntityField2 UpdateDate { get { return (EntityField2)EntityFieldFactory.Create(DocumentFieldIndex.UpdateDate); } }
		/// <summary>Creates a new DocumentEntity.LastOrderedDate field instance</summary>
		public static EntityField2 LastOrderedDate { get { return (EntityField2)EntityFieldFactory.Create(DocumentFieldIndex.LastOrderedDate); } }
		/// <summary>Creates a new DocumentEntity.FileSize field instance</summary>
		public static EntityField2 FileSize { get { return (EntityField2)EntityFieldFactory.Create(DocumentFieldIndex.FileSize); } }
		/// <summary>Creates a new DocumentEntity.OriginalExtension field instance</summary>
		public static EntityField2 OriginalExtension { get { return (EntityField2)EntityFieldFactory.Create(DocumentFieldIndex.OriginalExtension); } }
		/// <summary>Creates a new DocumentEntity.FinalExtension field instance</summary>
		public static EntityField2 FinalExtension { get { return (EntityField2)EntityFieldFactory.Create(DocumentFieldIndex.FinalExtension); } }
		/// <summary>Creates a new DocumentEntity.ErrorMessage field instance</summary>
		public static EntityField2 ErrorMessage { get { return (EntityField2)EntityFieldFactory.Create(DocumentFieldIndex.ErrorMessage); } }
		/// <summary>Creates a new DocumentEntity.MissingFonts field instance</summary>
		public static EntityField2 MissingFonts { get { return (EntityField2)EntityFieldFactory.Create(DocumentFieldIndex.MissingFonts); } }
		/// <summary>Creates a new DocumentEntity.Hidden field instance</summary>
		public static EntityField2 Hidden { get { return (EntityField2)EntityFieldFactory.Create(DocumentFieldIndex.Hidden); } }
		/// <summary>Creates a new DocumentEntity.Previewed field instance</summary>
		public static EntityField2 Previewed { get { return (EntityField2)EntityFieldFactory.Create(DocumentFieldIndex.Previewed); } }
		/// <summary>Creates a new DocumentEntity.ThumbnailsCreated field instance</summary>
		public static EntityField2 ThumbnailsCreated { get { return (EntityField2)EntityFieldFactory.Create(DocumentFieldIndex.ThumbnailsCreated); } }
		/// <summary>Creates a new DocumentEntity.DeleteOnOrder field instance</summary>
		public static EntityField2 DeleteOnOrder { get { return (EntityField2)EntityFieldFactory.Create(DocumentFieldIndex.DeleteOnOrder); } }
		/// <summary>Creates a new DocumentEntity.ColourAnalysed field instance</summary>
		public static EntityField2 ColourAnalysed { get { return (EntityField2)EntityFieldFactory.Create(DocumentFieldIndex.ColourAnalysed); } }
		/// <summary>Creates a new DocumentEntity.ColourPages field instance</summary>
		public static EntityField2 ColourPages { get { return (EntityField2)EntityFieldFactory.Create(DocumentFieldIndex.ColourPages); } }
		/// <summary>Creates a new DocumentEntity.MonoPages field instance</summary>
		public static EntityField2 MonoPages { get { return (EntityField2)EntityFieldFactory.Create(DocumentFieldIndex.MonoPages); } }
		/// <summary>Creates a new DocumentEntity.Position field instance</summary>
		public static EntityField2 Position { get { return (EntityField2)EntityFieldFactory.Create(DocumentFieldIndex.Position); } }
		/// <summary>Creates a new DocumentEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(DocumentFieldIndex.PortalId); } }
	}

	/// <summary>Field Creation Class for entity DocumentStatusEntity</summary>
	public partial class DocumentStatusFields
	{
		/// <summary>Creates a new DocumentStatusEntity.StatusId field instance</summary>
		public static EntityField2 StatusId { get { return (EntityField2)EntityFieldFactory.Create(DocumentStatusFieldIndex.StatusId); } }
	}

	/// <summary>Field Creation Class for entity EmailTemplateEntity</summary>
	public partial class EmailTemplateFields
	{
		/// <summary>Creates a new EmailTemplateEntity.EmailTemplateId field instance</summary>
		public static EntityField2 EmailTemplateId { get { return (EntityField2)EntityFieldFactory.Create(EmailTemplateFieldIndex.EmailTemplateId); } }
		/// <summary>Creates a new EmailTemplateEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(EmailTemplateFieldIndex.PortalId); } }
		/// <summary>Creates a new EmailTemplateEntity.Template field instance</summary>
		public static EntityField2 Template { get { return (EntityField2)EntityFieldFactory.Create(EmailTemplateFieldIndex.Template); } }
	}

	/// <summary>Field Creation Class for entity ExternalAccountEntity</summary>
	public partial class ExternalAccountFields
	{
		/// <summary>Creates a new ExternalAccountEntity.ExternalAccountId field instance</summary>
		public static EntityField2 ExternalAccountId { get { return (EntityField2)EntityFieldFactory.Create(ExternalAccountFieldIndex.ExternalAccountId); } }
		/// <summary>Creates a new ExternalAccountEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(ExternalAccountFieldIndex.PortalId); } }
		/// <summary>Creates a new ExternalAccountEntity.Name field instance</summary>
		public static EntityField2 Name { get { return (EntityField2)EntityFieldFactory.Create(ExternalAccountFieldIndex.Name); } }
		/// <summary>Creates a new ExternalAccountEntity.ConnectionString field instance</summary>
		public static EntityField2 ConnectionString { get { return (EntityField2)EntityFieldFactory.Create(ExternalAccountFieldIndex.ConnectionString); } }
		/// <summary>Creates a new ExternalAccountEntity.SelectStatement field instance</summary>
		public static EntityField2 SelectStatement { get { return (EntityField2)EntityFieldFactory.Create(ExternalAccountFieldIndex.SelectStatement); } }
		/// <summary>Creates a new ExternalAccountEntity.SelectOneStatement field instance</summary>
		public static EntityField2 SelectOneStatement { get { return (EntityField2)EntityFieldFactory.Create(ExternalAccountFieldIndex.SelectOneStatement); } }
	}

	/// <summary>Field Creation Class for entity FileTypeEntity</summary>
	public partial class FileTypeFields
	{
		/// <summary>Creates a new FileTypeEntity.FileTypeId field instance</summary>
		public static EntityField2 FileTypeId { get { return (EntityField2)EntityFieldFactory.Create(FileTypeFieldIndex.FileTypeId); } }
	}

	/// <summary>Field Creation Class for entity JobTicketTrackingEntity</summary>
	public partial class JobTicketTrackingFields
	{
		/// <summary>Creates a new JobTicketTrackingEntity.TrackingId field instance</summary>
		public static EntityField2 TrackingId { get { return (EntityField2)EntityFieldFactory.Create(JobTicketTrackingFieldIndex.TrackingId); } }
		/// <summary>Creates a new JobTicketTrackingEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(JobTicketTrackingFieldIndex.PortalId); } }
		/// <summary>Creates a new JobTicketTrackingEntity.OrderId field instance</summary>
		public static EntityField2 OrderId { get { return (EntityField2)EntityFieldFactory.Create(JobTicketTrackingFieldIndex.OrderId); } }
		/// <summary>Creates a new JobTicketTrackingEntity.OrderDetailId field instance</summary>
		public static EntityField2 OrderDetailId { get { return (EntityField2)EntityFieldFactory.Create(JobTicketTrackingFieldIndex.OrderDetailId); } }
		/// <summary>Creates a new JobTicketTrackingEntity.OrderDetailStatusId field instance</summary>
		public static EntityField2 OrderDetailStatusId { get { return (EntityField2)EntityFieldFactory.Create(JobTicketTrackingFieldIndex.OrderDetailStatusId); } }
		/// <summary>Creates a new JobTicketTrackingEntity.UserId field instance</summary>
		public static EntityField2 UserId { get { return (EntityField2)EntityFieldFactory.Create(JobTicketTrackingFieldIndex.UserId); } }
		/// <summary>Creates a new JobTicketTrackingEntity.DateChanged field instance</summary>
		public static EntityField2 DateChanged { get { return (EntityField2)EntityFieldFactory.Create(JobTicketTrackingFieldIndex.DateChanged); } }
	}

	/// <summary>Field Creation Class for entity LanguageEntity</summary>
	public partial class LanguageFields
	{
		/// <summary>Creates a new LanguageEntity.LanguageId field instance</summary>
		public static EntityField2 LanguageId { get { return (EntityField2)EntityFieldFactory.Create(LanguageFieldIndex.LanguageId); } }
		/// <summary>Creates a new LanguageEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(LanguageFieldIndex.PortalId); } }
		/// <summary>Creates a new LanguageEntity.Language field instance</summary>
		public static EntityField2 Language { get { return (EntityField2)EntityFieldFactory.Create(LanguageFieldIndex.Language); } }
	}

	/// <summary>Field Creation Class for entity LibraryEntity</summary>
	public partial class LibraryFields
	{
		/// <summary>Creates a new LibraryEntity.LibraryId field instance</summary>
		public static EntityField2 LibraryId { get { return (EntityField2)EntityFieldFactory.Create(LibraryFieldIndex.LibraryId); } }
		/// <summary>Creates a new LibraryEntity.Name field instance</summary>
		public static EntityField2 Name { get { return (EntityField2)EntityFieldFactory.Create(LibraryFieldIndex.Name); } }
		/// <summary>Creates a new LibraryEntity.OwnerId field instance</summary>
		public static EntityField2 OwnerId { get { return (EntityField2)EntityFieldFactory.Create(LibraryFieldIndex.OwnerId); } }
		/// <summary>Creates a new LibraryEntity.AllUsersHaveFullControl field instance</summary>
		public static EntityField2 AllUsersHaveFullControl { get { return (EntityField2)EntityFieldFactory.Create(LibraryFieldIndex.AllUsersHaveFullControl); } }
		/// <summary>Creates a new LibraryEntity.orderColumn field instance</summary>
		public static EntityField2 orderColumn { get { return (EntityField2)EntityFieldFactory.Create(LibraryFieldIndex.orderColumn); } }
	}

	/// <summary>Field Creation Class for entity LocalisationEntity</summary>
	public partial class LocalisationFields
	{
		/// <summary>Creates a new LocalisationEntity.LocalisationId field instance</summary>
		public static EntityField2 LocalisationId { get { return (EntityField2)EntityFieldFactory.Create(LocalisationFieldIndex.LocalisationId); } }
		/// <summary>Creates a new LocalisationEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(LocalisationFieldIndex.PortalId); } }
		/// <summary>Creates a new LocalisationEntity.LanguageId field instance</summary>
		public static EntityField2 LanguageId { get { return (EntityField2)EntityFieldFactory.Create(LocalisationFieldIndex.LanguageId); } }
		/// <summary>Creates a new LocalisationEntity.Namespace field instance</summary>
		public static EntityField2 Namespace { get { return (EntityField2)EntityFieldFactory.Create(LocalisationFieldIndex.Namespace); } }
		/// <summary>Creates a new LocalisationEntity.Key field instance</summary>
		public static EntityField2 Key { get { return (EntityField2)EntityFieldFactory.Create(LocalisationFieldIndex.Key); } }
		/// <summary>Creates a new LocalisationEntity.Value field instance</summary>
		public static EntityField2 Value { get { return (EntityField2)EntityFieldFactory.Create(LocalisationFieldIndex.Value); } }
		/// <summary>Creates a new LocalisationEntity.Type field instance</summary>
		public static EntityField2 Type { get { return (EntityField2)EntityFieldFactory.Create(LocalisationFieldIndex.Type); } }
	}

	/// <summary>Field Creation Class for entity MediaTemplateEntity</summary>
	public partial class MediaTemplateFields
	{
		/// <summary>Creates a new MediaTemplateEntity.MediaTemplateId field instance</summary>
		public static EntityField2 MediaTemplateId { get { return (EntityField2)EntityFieldFactory.Create(MediaTemplateFieldIndex.MediaTemplateId); } }
		/// <summary>Creates a new MediaTemplateEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(MediaTemplateFieldIndex.PortalId); } }
		/// <summary>Creates a new MediaTemplateEntity.TemplateId field instance</summary>
		public static EntityField2 TemplateId { get { return (EntityField2)EntityFieldFactory.Create(MediaTemplateFieldIndex.TemplateId); } }
		/// <summary>Creates a new MediaTemplateEntity.TemplateLibraryId field instance</summary>
		public static EntityField2 TemplateLibraryId { get { return (EntityField2)EntityFieldFactory.Create(MediaTemplateFieldIndex.TemplateLibraryId); } }
		/// <summary>Creates a new MediaTemplateEntity.ProductId field instance</summary>
		public static EntityField2 ProductId { get { return (EntityField2)EntityFieldFactory.Create(MediaTemplateFieldIndex.ProductId); } }
		/// <summary>Creates a new MediaTemplateEntity.Thumbnail field instance</summary>
		public static EntityField2 Thumbnail { get { return (EntityField2)EntityFieldFactory.Create(MediaTemplateFieldIndex.Thumbnail); } }
		/// <summary>Creates a new MediaTemplateEntity.Title field instance</summary>
		public static EntityField2 Title { get { return (EntityField2)EntityFieldFactory.Create(MediaTemplateFieldIndex.Title); } }
		/// <summary>Creates a new MediaTemplateEntity.Description field instance</summary>
		public static EntityField2 Description { get { return (EntityField2)EntityFieldFactory.Create(MediaTemplateFieldIndex.Description); } }
		/// <summary>Creates a new MediaTemplateEntity.Xml field instance</summary>
		public static EntityField2 Xml { get { return (EntityField2)EntityFieldFactory.Create(MediaTemplateFieldIndex.Xml); } }
		/// <summary>Creates a new MediaTemplateEntity.UploadedBy field instance</summary>
		public static EntityField2 UploadedBy { get { return (EntityField2)EntityFieldFactory.Create(MediaTemplateFieldIndex.UploadedBy); } }
	}

	/// <summary>Field Creation Class for entity MembershipProviderEntity</summary>
	public partial class MembershipProviderFields
	{
		/// <summary>Creates a new MembershipProviderEntity.MembershipProviderName field instance</summary>
		public static EntityField2 MembershipProviderName { get { return (EntityField2)EntityFieldFactory.Create(MembershipProviderFieldIndex.MembershipProviderName); } }
	}

	/// <summary>Field Creation Class for entity MenuEntity</summary>
	public partial class MenuFields
	{
		/// <summary>Creates a new MenuEntity.MenuId field instance</summary>
		public static EntityField2 MenuId { get { return (EntityField2)EntityFieldFactory.Create(MenuFieldIndex.MenuId); } }
		/// <summary>Creates a new MenuEntity.Name field instance</summary>
		public static EntityField2 Name { get { return (EntityField2)EntityFieldFactory.Create(MenuFieldIndex.Name); } }
	}

	/// <summary>Field Creation Class for entity NamespaceEntity</summary>
	public partial class NamespaceFields
	{
		/// <summary>Creates a new NamespaceEntity.NamespaceId field instance</summary>
		public static EntityField2 NamespaceId { get { return (EntityField2)EntityFieldFactory.Create(NamespaceFieldIndex.NamespaceId); } }
		/// <summary>Creates a new NamespaceEntity.Name field instance</summary>
		public static EntityField2 Name { get { return (EntityField2)EntityFieldFactory.Create(NamespaceFieldIndex.Name); } }
	}

	/// <summary>Field Creation Class for entity OrderEntity</summary>
	public partial class OrderFields
	{
		/// <summary>Creates a new OrderEntity.OrderId field instance</summary>
		public static EntityField2 OrderId { get { return (EntityField2)EntityFieldFactory.Create(OrderFieldIndex.OrderId); } }
		/// <summary>Creates a new OrderEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(OrderFieldIndex.PortalId); } }
		/// <summary>Creates a new OrderEntity.UserId field instance</summary>
		public static EntityField2 UserId { get { return (EntityField2)EntityFieldFactory.Create(OrderFieldIndex.UserId); } }
		/// <summary>Creates a new OrderEntity.ApprovedBy field instance</summary>
		public static EntityField2 ApprovedBy { get { return (EntityField2)EntityFieldFactory.Create(OrderFieldIndex.ApprovedBy); } }
		/// <summary>Creates a new OrderEntity.OrderDate field instance</summary>
		public static EntityField2 OrderDate { get { return (EntityField2)EntityFieldFactory.Create(OrderFieldIndex.OrderDate); } }
		/// <summary>Creates a new OrderEntity.ShortOrderId field instance</summary>
		public static EntityField2 ShortOrderId { get { return (EntityField2)EntityFieldFactory.Create(OrderFieldIndex.ShortOrderId); } }
		/// <summary>Creates a new OrderEntity.ApprovalRequired field instance</summary>
		public static EntityField2 ApprovalRequired { get { return (EntityField2)EntityFieldFactory.Create(OrderFieldIndex.ApprovalRequired); } }
		/// <summary>Creates a new OrderEntity.AwaitingQuote field instance</summary>
		public static EntityField2 AwaitingQuote { get { return (EntityField2)EntityFieldFactory.Create(OrderFieldIndex.AwaitingQuote); } }
		/// <summary>Creates a new OrderEntity.PendingConfirmation field instance</summary>
		public static EntityField2 PendingConfirmation { get { return (EntityField2)EntityFieldFactory.Create(OrderFieldIndex.PendingConfirmation); } }
		/// <summary>Creates a new OrderEntity.OrderComplete field instance</summary>
		public static EntityField2 OrderComplete { get { return (EntityField2)EntityFieldFactory.Create(OrderFieldIndex.OrderComplete); } }
		/// <summary>Creates a new OrderEntity.CompletedDate field instance</summary>
		public static EntityField2 CompletedDate { get { return (EntityField2)EntityFieldFactory.Create(OrderFieldIndex.CompletedDate); } }
		/// <summary>Creates a new OrderEntity.Price field instance</summary>
		public static EntityField2 Price { get { return (EntityField2)EntityFieldFactory.Create(OrderFieldIndex.Price); } }
		/// <summary>Creates a new OrderEntity.DeliveryPrice field instance</summary>
		public static EntityField2 DeliveryPrice { get { return (EntityField2)EntityFieldFactory.Create(OrderFieldIndex.DeliveryPrice); } }
		/// <summary>Creates a new OrderEntity.PriorityPrice field instance</summary>
		public static EntityField2 PriorityPrice { get { return (EntityField2)EntityFieldFactory.Create(OrderFieldIndex.PriorityPrice); } }
		/// <summary>Creates a new OrderEntity.AwaitingPayment field instance</summary>
		public static EntityField2 AwaitingPayment { get { return (EntityField2)EntityFieldFactory.Create(OrderFieldIndex.AwaitingPayment); } }
		/// <summary>Creates a new OrderEntity.PaymentReceived field instance</summary>
		public static EntityField2 PaymentReceived { get { return (EntityField2)EntityFieldFactory.Create(OrderFieldIndex.PaymentReceived); } }
		/// <summary>Creates a new OrderEntity.PaymentStatus field instance</summary>
		public static EntityField2 PaymentStatus { get { return (EntityField2)EntityFieldFactory.Create(OrderFieldIndex.PaymentStatus); } }
		/// <summary>Creates a new OrderEntity.PayPalTxnID field instance</summary>
		public static EntityField2 PayPalTxnID { get { return (EntityField2)EntityFieldFactory.Create(OrderFieldIndex.PayPalTxnID); } }
	}

	/// <summary>Field Creation Class for entity OrderDetailEntity</summary>
	public partial class OrderDetailFields
	{
		/// <summary>Creates a new OrderDetailEntity.OrderDetailId field instance</summary>
		public static EntityField2 OrderDetailId { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailFieldIndex.OrderDetailId); } }
		/// <summary>Creates a new OrderDetailEntity.OrderId field instance</summary>
		public static EntityField2 OrderId { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailFieldIndex.OrderId); } }
		/// <summary>Creates a new OrderDetailEntity.DocumentId field instance</summary>
		public static EntityField2 DocumentId { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailFieldIndex.DocumentId); } }
		/// <summary>Creates a new OrderDetailEntity.ProductId field instance</summary>
		public static EntityField2 ProductId { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailFieldIndex.ProductId); } }
		/// <summary>Creates a new OrderDetailEntity.OrderDetailStatusId field instance</summary>
		public static EntityField2 OrderDetailStatusId { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailFieldIndex.OrderDetailStatusId); } }
		/// <summary>Creates a new OrderDetailEntity.PrintstationId field instance</summary>
		public static EntityField2 PrintstationId { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailFieldIndex.PrintstationId); } }
		/// <summary>Creates a new OrderDetailEntity.Jdf field instance</summary>
		public static EntityField2 Jdf { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailFieldIndex.Jdf); } }
		/// <summary>Creates a new OrderDetailEntity.ProductXml field instance</summary>
		public static EntityField2 ProductXml { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailFieldIndex.ProductXml); } }
		/// <summary>Creates a new OrderDetailEntity.Price field instance</summary>
		public static EntityField2 Price { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailFieldIndex.Price); } }
		/// <summary>Creates a new OrderDetailEntity.HoleType field instance</summary>
		public static EntityField2 HoleType { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailFieldIndex.HoleType); } }
		/// <summary>Creates a new OrderDetailEntity.FrontCoverFrontCoating field instance</summary>
		public static EntityField2 FrontCoverFrontCoating { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailFieldIndex.FrontCoverFrontCoating); } }
		/// <summary>Creates a new OrderDetailEntity.FrontCoverBackCoating field instance</summary>
		public static EntityField2 FrontCoverBackCoating { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailFieldIndex.FrontCoverBackCoating); } }
		/// <summary>Creates a new OrderDetailEntity.FrontCoverPrintedSides field instance</summary>
		public static EntityField2 FrontCoverPrintedSides { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailFieldIndex.FrontCoverPrintedSides); } }
		/// <summary>Creates a new OrderDetailEntity.FrontCoverPrinterType field instance</summary>
		public static EntityField2 FrontCoverPrinterType { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailFieldIndex.FrontCoverPrinterType); } }
		/// <summary>Creates a new OrderDetailEntity.FrontCoverNumUp field instance</summary>
		public static EntityField2 FrontCoverNumUp { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailFieldIndex.FrontCoverNumUp); } }
		/// <summary>Creates a new OrderDetailEntity.BackCoverFrontCoating field instance</summary>
		public static EntityField2 BackCoverFrontCoating { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailFieldIndex.BackCoverFrontCoating); } }
		/// <summary>Creates a new OrderDetailEntity.BackCoverBackCoating field instance</summary>
		public static EntityField2 BackCoverBackCoating { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailFieldIndex.BackCoverBackCoating); } }
		/// <summary>Creates a new OrderDetailEntity.BackCoverPrintedSides field instance</summary>
		public static EntityField2 BackCoverPrintedSides { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailFieldIndex.BackCoverPrintedSides); } }
		/// <summary>Creates a new OrderDetailEntity.BackCoverPrinterType field instance</summary>
		public static EntityField2 BackCoverPrinterType { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailFieldIndex.BackCoverPrinterType); } }
		/// <summary>Creates a new OrderDetailEntity.BackCoverNumUp field instance</summary>
		public static EntityField2 BackCoverNumUp { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailFieldIndex.BackCoverNumUp); } }
		/// <summary>Creates a new OrderDetailEntity.PaperCopies field instance</summary>
		public static EntityField2 PaperCopies { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailFieldIndex.PaperCopies); } }
		/// <summary>Creates a new OrderDetailEntity.ApprovalRequired field instance</summary>
		public static EntityField2 ApprovalRequired { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailFieldIndex.ApprovalRequired); } }
	}

	/// <summary>Field Creation Class for entity OrderDetailStatusEntity</summary>
	public partial class OrderDetailStatusFields
	{
		/// <summary>Creates a new OrderDetailStatusEntity.StatusName field instance</summary>
		public static EntityField2 StatusName { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailStatusFieldIndex.StatusName); } }
		/// <summary>Creates a new OrderDetailStatusEntity.DisplayOrder field instance</summary>
		public static EntityField2 DisplayOrder { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailStatusFieldIndex.DisplayOrder); } }
		/// <summary>Creates a new OrderDetailStatusEntity.OrderDetailStatusId field instance</summary>
		public static EntityField2 OrderDetailStatusId { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailStatusFieldIndex.OrderDetailStatusId); } }
		/// <summary>Creates a new OrderDetailStatusEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailStatusFieldIndex.PortalId); } }
		/// <summary>Creates a new OrderDetailStatusEntity.InitialStatus field instance</summary>
		public static EntityField2 InitialStatus { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailStatusFieldIndex.InitialStatus); } }
		/// <summary>Creates a new OrderDetailStatusEntity.EmailUser field instance</summary>
		public static EntityField2 EmailUser { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailStatusFieldIndex.EmailUser); } }
		/// <summary>Creates a new OrderDetailStatusEntity.EmailSubject field instance</summary>
		public static EntityField2 EmailSubject { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailStatusFieldIndex.EmailSubject); } }
		/// <summary>Creates a new OrderDetailStatusEntity.EmailContent field instance</summary>
		public static EntityField2 EmailContent { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailStatusFieldIndex.EmailContent); } }
		/// <summary>Creates a new OrderDetailStatusEntity.Deleted field instance</summary>
		public static EntityField2 Deleted { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailStatusFieldIndex.Deleted); } }
		/// <summary>Creates a new OrderDetailStatusEntity.Downloaded field instance</summary>
		public static EntityField2 Downloaded { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailStatusFieldIndex.Downloaded); } }
		/// <summary>Creates a new OrderDetailStatusEntity.InProduction field instance</summary>
		public static EntityField2 InProduction { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailStatusFieldIndex.InProduction); } }
		/// <summary>Creates a new OrderDetailStatusEntity.QueryOutstanding field instance</summary>
		public static EntityField2 QueryOutstanding { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailStatusFieldIndex.QueryOutstanding); } }
		/// <summary>Creates a new OrderDetailStatusEntity.Printed field instance</summary>
		public static EntityField2 Printed { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailStatusFieldIndex.Printed); } }
		/// <summary>Creates a new OrderDetailStatusEntity.Complete field instance</summary>
		public static EntityField2 Complete { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailStatusFieldIndex.Complete); } }
		/// <summary>Creates a new OrderDetailStatusEntity.Archived field instance</summary>
		public static EntityField2 Archived { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailStatusFieldIndex.Archived); } }
		/// <summary>Creates a new OrderDetailStatusEntity.AwaitingPaperOriginals field instance</summary>
		public static EntityField2 AwaitingPaperOriginals { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailStatusFieldIndex.AwaitingPaperOriginals); } }
		/// <summary>Creates a new OrderDetailStatusEntity.PaperOriginalsRecieved field instance</summary>
		public static EntityField2 PaperOriginalsRecieved { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailStatusFieldIndex.PaperOriginalsRecieved); } }
		/// <summary>Creates a new OrderDetailStatusEntity.AllowDelete field instance</summary>
		public static EntityField2 AllowDelete { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailStatusFieldIndex.AllowDelete); } }
		/// <summary>Creates a new OrderDetailStatusEntity.ShowPrintStation field instance</summary>
		public static EntityField2 ShowPrintStation { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailStatusFieldIndex.ShowPrintStation); } }
		/// <summary>Creates a new OrderDetailStatusEntity.ShowUser field instance</summary>
		public static EntityField2 ShowUser { get { return (EntityField2)EntityFieldFactory.Create(OrderDetailStatusFieldIndex.ShowUser); } }
	}

	/// <summary>Field Creation Class for entity OrderItemPriceTrackingEntity</summary>
	public partial class OrderItemPriceTrackingFields
	{
		/// <summary>Creates a new OrderItemPriceTrackingEntity.OrderItemPriceId field instance</summary>
		public static EntityField2 OrderItemPriceId { get { return (EntityField2)EntityFieldFactory.Create(OrderItemPriceTrackingFieldIndex.OrderItemPriceId); } }
		/// <summary>Creates a new OrderItemPriceTrackingEntity.OrderPriceId field instance</summary>
		public static EntityField2 OrderPriceId { get { return (EntityField2)EntityFieldFactory.Create(OrderItemPriceTrackingFieldIndex.OrderPriceId); } }
		/// <summary>Creates a new OrderItemPriceTrackingEntity.OrderDetailId field instance</summary>
		public static EntityField2 OrderDetailId { get { return (EntityField2)EntityFieldFactory.Create(OrderItemPriceTrackingFieldIndex.OrderDetailId); } }
		/// <summary>Creates a new OrderItemPriceTrackingEntity.PriceSectionId field instance</summary>
		public static EntityField2 PriceSectionId { get { return (EntityField2)EntityFieldFactory.Create(OrderItemPriceTrackingFieldIndex.PriceSectionId); } }
		/// <summary>Creates a new OrderItemPriceTrackingEntity.TotalBodyCost field instance</summary>
		public static EntityField2 TotalBodyCost { get { return (EntityField2)EntityFieldFactory.Create(OrderItemPriceTrackingFieldIndex.TotalBodyCost); } }
		/// <summary>Creates a new OrderItemPriceTrackingEntity.TotalFrontCoverCost field instance</summary>
		public static EntityField2 TotalFrontCoverCost { get { return (EntityField2)EntityFieldFactory.Create(OrderItemPriceTrackingFieldIndex.TotalFrontCoverCost); } }
		/// <summary>Creates a new OrderItemPriceTrackingEntity.TotalBackCoverCost field instance</summary>
		public static EntityField2 TotalBackCoverCost { get { return (EntityField2)EntityFieldFactory.Create(OrderItemPriceTrackingFieldIndex.TotalBackCoverCost); } }
		/// <summary>Creates a new OrderItemPriceTrackingEntity.TotalItemCost field instance</summary>
		public static EntityField2 TotalItemCost { get { return (EntityField2)EntityFieldFactory.Create(OrderItemPriceTrackingFieldIndex.TotalItemCost); } }
		/// <summary>Creates a new OrderItemPriceTrackingEntity.Binding field instance</summary>
		public static EntityField2 Binding { get { return (EntityField2)EntityFieldFactory.Create(OrderItemPriceTrackingFieldIndex.Binding); } }
		/// <summary>Creates a new OrderItemPriceTrackingEntity.ProductMarkUp field instance</summary>
		public static EntityField2 ProductMarkUp { get { return (EntityField2)EntityFieldFactory.Create(OrderItemPriceTrackingFieldIndex.ProductMarkUp); } }
		/// <summary>Creates a new OrderItemPriceTrackingEntity.ProductPrice field instance</summary>
		public static EntityField2 ProductPrice { get { return (EntityField2)EntityFieldFactory.Create(OrderItemPriceTrackingFieldIndex.ProductPrice); } }
		/// <summary>Creates a new OrderItemPriceTrackingEntity.ProductTax field instance</summary>
		public static EntityField2 ProductTax { get { return (EntityField2)EntityFieldFactory.Create(OrderItemPriceTrackingFieldIndex.ProductTax); } }
		/// <summary>Creates a new OrderItemPriceTrackingEntity.Scaling field instance</summary>
		public static EntityField2 Scaling { get { return (EntityField2)EntityFieldFactory.Create(OrderItemPriceTrackingFieldIndex.Scaling); } }
		/// <summary>Creates a new OrderItemPriceTrackingEntity.BackCoverPrintingCost field instance</summary>
		public static EntityField2 BackCoverPrintingCost { get { return (EntityField2)EntityFieldFactory.Create(OrderItemPriceTrackingFieldIndex.BackCoverPrintingCost); } }
		/// <summary>Creates a new OrderItemPriceTrackingEntity.FrontCoverPrintingCost field instance</summary>
		public static EntityField2 FrontCoverPrintingCost { get { return (EntityField2)EntityFieldFactory.Create(OrderItemPriceTrackingFieldIndex.FrontCoverPrintingCost); } }
		/// <summary>Creates a new OrderItemPriceTrackingEntity.FrontCoverMediaCost field instance</summary>
		public static EntityField2 FrontCoverMediaCost { get { return (EntityField2)EntityFieldFactory.Create(OrderItemPriceTrackingFieldIndex.FrontCoverMediaCost); } }
		/// <summary>Creates a new OrderItemPriceTrackingEntity.FrontCoverLaminating field instance</summary>
		public static EntityField2 FrontCoverLaminating { get { return (EntityField2)EntityFieldFactory.Create(OrderItemPriceTrackingFieldIndex.FrontCoverLaminating); } }
		/// <summary>Creates a new OrderItemPriceTrackingEntity.BodyPrintingCost field instance</summary>
		public static EntityField2 BodyPrintingCost { get { return (EntityField2)EntityFieldFactory.Create(OrderItemPriceTrackingFieldIndex.BodyPrintingCost); } }
		/// <summary>Creates a new OrderItemPriceTrackingEntity.BodyMediaCost field instance</summary>
		public static EntityField2 BodyMediaCost { get { return (EntityField2)EntityFieldFactory.Create(OrderItemPriceTrackingFieldIndex.BodyMediaCost); } }
		/// <summary>Creates a new OrderItemPriceTrackingEntity.BodyLaminating field instance</summary>
		public static EntityField2 BodyLaminating { get { return (EntityField2)EntityFieldFactory.Create(OrderItemPriceTrackingFieldIndex.BodyLaminating); } }
		/// <summary>Creates a new OrderItemPriceTrackingEntity.BackCoverMediaCost field instance</summary>
		public static EntityField2 BackCoverMediaCost { get { return (EntityField2)EntityFieldFactory.Create(OrderItemPriceTrackingFieldIndex.BackCoverMediaCost); } }
		/// <summary>Creates a new OrderItemPriceTrackingEntity.BackCoverLaminating field instance</summary>
		public static EntityField2 BackCoverLaminating { get { return (EntityField2)EntityFieldFactory.Create(OrderItemPriceTrackingFieldIndex.BackCoverLaminating); } }
		/// <summary>Creates a new OrderItemPriceTrackingEntity.BackCoverLabour field instance</summary>
		public static EntityField2 BackCoverLabour { get { return (EntityField2)EntityFieldFactory.Create(OrderItemPriceTrackingFieldIndex.BackCoverLabour); } }
		/// <summary>Creates a new OrderItemPriceTrackingEntity.FrontCoverLabour field instance</summary>
		public static EntityField2 FrontCoverLabour { get { return (EntityField2)EntityFieldFactory.Create(OrderItemPriceTrackingFieldIndex.FrontCoverLabour); } }
		/// <summary>Creates a new OrderItemPriceTrackingEntity.BodyLabour field instance</summary>
		public static EntityField2 BodyLabour { get { return (EntityField2)EntityFieldFactory.Create(OrderItemPriceTrackingFieldIndex.BodyLabour); } }
		/// <summary>Creates a new OrderItemPriceTrackingEntity.AdditionalBackCoverCost field instance</summary>
		public static EntityField2 AdditionalBackCoverCost { get { return (EntityField2)EntityFieldFactory.Create(OrderItemPriceTrackingFieldIndex.AdditionalBackCoverCost); } }
		/// <summary>Creates a new OrderItemPriceTrackingEntity.AdditionalFrontCoverCost field instance</summary>
		public static EntityField2 AdditionalFrontCoverCost { get { return (EntityField2)EntityFieldFactory.Create(OrderItemPriceTrackingFieldIndex.AdditionalFrontCoverCost); } }
		/// <summary>Creates a new OrderItemPriceTrackingEntity.AdditionalBodyCost field instance</summary>
		public static EntityField2 AdditionalBodyCost { get { return (EntityField2)EntityFieldFactory.Create(OrderItemPriceTrackingFieldIndex.AdditionalBodyCost); } }
	}

	/// <summary>Field Creation Class for entity OrderNumberEntity</summary>
	public partial class OrderNumberFields
	{
		/// <summary>Creates a new OrderNumberEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(OrderNumberFieldIndex.PortalId); } }
		/// <summary>Creates a new OrderNumberEntity.Number field instance</summary>
		public static EntityField2 Number { get { return (EntityField2)EntityFieldFactory.Create(OrderNumberFieldIndex.Number); } }
	}

	/// <summary>Field Creation Class for entity OrderPriceTrackingEntity</summary>
	public partial class OrderPriceTrackingFields
	{
		/// <summary>Creates a new OrderPriceTrackingEntity.OrderPriceId field instance</summary>
		public static EntityField2 OrderPriceId { get { return (EntityField2)EntityFieldFactory.Create(OrderPriceTrackingFieldIndex.OrderPriceId); } }
		/// <summary>Creates a new OrderPriceTrackingEntity.OrderId field instance</summary>
		public static EntityField2 OrderId { get { return (EntityField2)EntityFieldFactory.Create(OrderPriceTrackingFieldIndex.OrderId); } }
		/// <summary>Creates a new OrderPriceTrackingEntity.UserId field instance</summary>
		public static EntityField2 UserId { get { return (EntityField2)EntityFieldFactory.Create(OrderPriceTrackingFieldIndex.UserId); } }
		/// <summary>Creates a new OrderPriceTrackingEntity.Delivery field instance</summary>
		public static EntityField2 Delivery { get { return (EntityField2)EntityFieldFactory.Create(OrderPriceTrackingFieldIndex.Delivery); } }
		/// <summary>Creates a new OrderPriceTrackingEntity.DeliveryTax field instance</summary>
		public static EntityField2 DeliveryTax { get { return (EntityField2)EntityFieldFactory.Create(OrderPriceTrackingFieldIndex.DeliveryTax); } }
		/// <summary>Creates a new OrderPriceTrackingEntity.FullOrderCost field instance</summary>
		public static EntityField2 FullOrderCost { get { return (EntityField2)EntityFieldFactory.Create(OrderPriceTrackingFieldIndex.FullOrderCost); } }
		/// <summary>Creates a new OrderPriceTrackingEntity.Priority field instance</summary>
		public static EntityField2 Priority { get { return (EntityField2)EntityFieldFactory.Create(OrderPriceTrackingFieldIndex.Priority); } }
	}

	/// <summary>Field Creation Class for entity OrderStatusTrackingEntity</summary>
	public partial class OrderStatusTrackingFields
	{
		/// <summary>Creates a new OrderStatusTrackingEntity.OrderStatusTrackingId field instance</summary>
		public static EntityField2 OrderStatusTrackingId { get { return (EntityField2)EntityFieldFactory.Create(OrderStatusTrackingFieldIndex.OrderStatusTrackingId); } }
		/// <summary>Creates a new OrderStatusTrackingEntity.OrderDetailId field instance</summary>
		public static EntityField2 OrderDetailId { get { return (EntityField2)EntityFieldFactory.Create(OrderStatusTrackingFieldIndex.OrderDetailId); } }
		/// <summary>Creates a new OrderStatusTrackingEntity.OrderDetailStatusId field instance</summary>
		public static EntityField2 OrderDetailStatusId { get { return (EntityField2)EntityFieldFactory.Create(OrderStatusTrackingFieldIndex.OrderDetailStatusId); } }
		/// <summary>Creates a new OrderStatusTrackingEntity.PrinstationId field instance</summary>
		public static EntityField2 PrinstationId { get { return (EntityField2)EntityFieldFactory.Create(OrderStatusTrackingFieldIndex.PrinstationId); } }
		/// <summary>Creates a new OrderStatusTrackingEntity.UserId field instance</summary>
		public static EntityField2 UserId { get { return (EntityField2)EntityFieldFactory.Create(OrderStatusTrackingFieldIndex.UserId); } }
		/// <summary>Creates a new OrderStatusTrackingEntity.Date field instance</summary>
		public static EntityField2 Date { get { return (EntityField2)EntityFieldFactory.Create(OrderStatusTrackingFieldIndex.Date); } }
	}

	/// <summary>Field Creation Class for entity PaymentProviderEntity</summary>
	public partial class PaymentProviderFields
	{
		/// <summary>Creates a new PaymentProviderEntity.PaymentProviderId field instance</summary>
		public static EntityField2 PaymentProviderId { get { return (EntityField2)EntityFieldFactory.Create(PaymentProviderFieldIndex.PaymentProviderId); } }
		/// <summary>Creates a new PaymentProviderEntity.ProviderType field instance</summary>
		public static EntityField2 ProviderType { get { return (EntityField2)EntityFieldFactory.Create(PaymentProviderFieldIndex.ProviderType); } }
	}

	/// <summary>Field Creation Class for entity PortalEntity</summary>
	public partial class PortalFields
	{
		/// <summary>Creates a new PortalEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(PortalFieldIndex.PortalId); } }
		/// <summary>Creates a new PortalEntity.PortalName field instance</summary>
		public static EntityField2 PortalName { get { return (EntityField2)EntityFieldFactory.Create(PortalFieldIndex.PortalName); } }
		/// <summary>Creates a new PortalEntity.MembershipProviderId field instance</summary>
		public static EntityField2 MembershipProviderId { get { return (EntityField2)EntityFieldFactory.Create(PortalFieldIndex.MembershipProviderId); } }
		/// <summary>Creates a new PortalEntity.MembershipProviderName field instance</summary>
		public static EntityField2 MembershipProviderName { get { return (EntityField2)EntityFieldFactory.Create(PortalFieldIndex.MembershipProviderName); } }
		/// <summary>Creates a new PortalEntity.Culture field instance</summary>
		public static EntityField2 Culture { get { return (EntityField2)EntityFieldFactory.Create(PortalFieldIndex.Culture); } }
		/// <summary>Creates a new PortalEntity.Default field instance</summary>
		public static EntityField2 Default { get { return (EntityField2)EntityFieldFactory.Create(PortalFieldIndex.Default); } }
		/// <summary>Creates a new PortalEntity.HTTPS field instance</summary>
		public static EntityField2 HTTPS { get { return (EntityField2)EntityFieldFactory.Create(PortalFieldIndex.HTTPS); } }
		/// <summary>Creates a new PortalEntity.ExpiryDate field instance</summary>
		public static EntityField2 ExpiryDate { get { return (EntityField2)EntityFieldFactory.Create(PortalFieldIndex.ExpiryDate); } }
		/// <summary>Creates a new PortalEntity.AutoDeleteDate field instance</summary>
		public static EntityField2 AutoDeleteDate { get { return (EntityField2)EntityFieldFactory.Create(PortalFieldIndex.AutoDeleteDate); } }
		/// <summary>Creates a new PortalEntity.AwaitingUpdate field instance</summary>
		public static EntityField2 AwaitingUpdate { get { return (EntityField2)EntityFieldFactory.Create(PortalFieldIndex.AwaitingUpdate); } }
	}

	/// <summary>Field Creation Class for entity PortalDeliveryTemplateEntity</summary>
	public partial class PortalDeliveryTemplateFields
	{
		/// <summary>Creates a new PortalDeliveryTemplateEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(PortalDeliveryTemplateFieldIndex.PortalId); } }
		/// <summary>Creates a new PortalDeliveryTemplateEntity.DeliveryTemplateId field instance</summary>
		public static EntityField2 DeliveryTemplateId { get { return (EntityField2)EntityFieldFactory.Create(PortalDeliveryTemplateFieldIndex.DeliveryTemplateId); } }
	}

	/// <summary>Field Creation Class for entity PortalDeliveryTypeEntity</summary>
	public partial class PortalDeliveryTypeFields
	{
		/// <summary>Creates a new PortalDeliveryTypeEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(PortalDeliveryTypeFieldIndex.PortalId); } }
		/// <summary>Creates a new PortalDeliveryTypeEntity.DeliveryTypeId field instance</summary>
		public static EntityField2 DeliveryTypeId { get { return (EntityField2)EntityFieldFactory.Create(PortalDeliveryTypeFieldIndex.DeliveryTypeId); } }
	}

	/// <summary>Field Creation Class for entity PortalExternalAccountEntity</summary>
	public partial class PortalExternalAccountFields
	{
		/// <summary>Creates a new PortalExternalAccountEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(PortalExternalAccountFieldIndex.PortalId); } }
		/// <summary>Creates a new PortalExternalAccountEntity.ExternalAccountId field instance</summary>
		public static EntityField2 ExternalAccountId { get { return (EntityField2)EntityFieldFactory.Create(PortalExternalAccountFieldIndex.ExternalAccountId); } }
	}

	/// <summary>Field Creation Class for entity PortalMenuEntity</summary>
	public partial class PortalMenuFields
	{
		/// <summary>Creates a new PortalMenuEntity.PortalMenuId field instance</summary>
		public static EntityField2 PortalMenuId { get { return (EntityField2)EntityFieldFactory.Create(PortalMenuFieldIndex.PortalMenuId); } }
		/// <summary>Creates a new PortalMenuEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(PortalMenuFieldIndex.PortalId); } }
		/// <summary>Creates a new PortalMenuEntity.MenuId field instance</summary>
		public static EntityField2 MenuId { get { return (EntityField2)EntityFieldFactory.Create(PortalMenuFieldIndex.MenuId); } }
		/// <summary>Creates a new PortalMenuEntity.Order field instance</summary>
		public static EntityField2 Order { get { return (EntityField2)EntityFieldFactory.Create(PortalMenuFieldIndex.Order); } }
	}

	/// <summary>Field Creation Class for entity PortalPaymentProviderEntity</summary>
	public partial class PortalPaymentProviderFields
	{
		/// <summary>Creates a new PortalPaymentProviderEntity.PortalPaymentProviderId field instance</summary>
		public static EntityField2 PortalPaymentProviderId { get { return (EntityField2)EntityFieldFactory.Create(PortalPaymentProviderFieldIndex.PortalPaymentProviderId); } }
		/// <summary>Creates a new PortalPaymentProviderEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(PortalPaymentProviderFieldIndex.PortalId); } }
		/// <summary>Creates a new PortalPaymentProviderEntity.PaymentProviderId field instance</summary>
		public static EntityField2 PaymentProviderId { get { return (EntityField2)EntityFieldFactory.Create(PortalPaymentProviderFieldIndex.PaymentProviderId); } }
		/// <summary>Creates a new PortalPaymentProviderEntity.PayPalEmail field instance</summary>
		public static EntityField2 PayPalEmail { get { return (EntityField2)EntityFieldFactory.Create(PortalPaymentProviderFieldIndex.PayPalEmail); } }
		/// <summary>Creates a new PortalPaymentProviderEntity.TransactionCurrency field instance</summary>
		public static EntityField2 TransactionCurrency { get { return (EntityField2)EntityFieldFactory.Create(PortalPaymentProviderFieldIndex.TransactionCurrency); } }
		/// <summary>Creates a new PortalPaymentProviderEntity.Sandbox field instance</summary>
		public static EntityField2 Sandbox { get { return (EntityField2)EntityFieldFactory.Create(PortalPaymentProviderFieldIndex.Sandbox); } }
	}

	/// <summary>Field Creation Class for entity PortalPricePartEntity</summary>
	public partial class PortalPricePartFields
	{
		/// <summary>Creates a new PortalPricePartEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(PortalPricePartFieldIndex.PortalId); } }
		/// <summary>Creates a new PortalPricePartEntity.PricePartId field instance</summary>
		public static EntityField2 PricePartId { get { return (EntityField2)EntityFieldFactory.Create(PortalPricePartFieldIndex.PricePartId); } }
		/// <summary>Creates a new PortalPricePartEntity.Order field instance</summary>
		public static EntityField2 Order { get { return (EntityField2)EntityFieldFactory.Create(PortalPricePartFieldIndex.Order); } }
	}

	/// <summary>Field Creation Class for entity PortalProductEntity</summary>
	public partial class PortalProductFields
	{
		/// <summary>Creates a new PortalProductEntity.PortalProductId field instance</summary>
		public static EntityField2 PortalProductId { get { return (EntityField2)EntityFieldFactory.Create(PortalProductFieldIndex.PortalProductId); } }
		/// <summary>Creates a new PortalProductEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(PortalProductFieldIndex.PortalId); } }
		/// <summary>Creates a new PortalProductEntity.ProductId field instance</summary>
		public static EntityField2 ProductId { get { return (EntityField2)EntityFieldFactory.Create(PortalProductFieldIndex.ProductId); } }
		/// <summary>Creates a new PortalProductEntity.Order field instance</summary>
		public static EntityField2 Order { get { return (EntityField2)EntityFieldFactory.Create(PortalProductFieldIndex.Order); } }
	}

	/// <summary>Field Creation Class for entity PortalThemeEntity</summary>
	public partial class PortalThemeFields
	{
		/// <summary>Creates a new PortalThemeEntity.PortalThemeId field instance</summary>
		public static EntityField2 PortalThemeId { get { return (EntityField2)EntityFieldFactory.Create(PortalThemeFieldIndex.PortalThemeId); } }
		/// <summary>Creates a new PortalThemeEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(PortalThemeFieldIndex.PortalId); } }
		/// <summary>Creates a new PortalThemeEntity.Theme field instance</summary>
		public static EntityField2 Theme { get { return (EntityField2)EntityFieldFactory.Create(PortalThemeFieldIndex.Theme); } }
	}

	/// <summary>Field Creation Class for entity PortalWatermarkEntity</summary>
	public partial class PortalWatermarkFields
	{
		/// <summary>Creates a new PortalWatermarkEntity.PortalWatermarkId field instance</summary>
		public static EntityField2 PortalWatermarkId { get { return (EntityField2)EntityFieldFactory.Create(PortalWatermarkFieldIndex.PortalWatermarkId); } }
		/// <summary>Creates a new PortalWatermarkEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(PortalWatermarkFieldIndex.PortalId); } }
		/// <summary>Creates a new PortalWatermarkEntity.WatermarkId field instance</summary>
		public static EntityField2 WatermarkId { get { return (EntityField2)EntityFieldFactory.Create(PortalWatermarkFieldIndex.WatermarkId); } }
	}

	/// <summary>Field Creation Class for entity PricePartEntity</summary>
	public partial class PricePartFields
	{
		/// <summary>Creates a new PricePartEntity.PricePartId field instance</summary>
		public static EntityField2 PricePartId { get { return (EntityField2)EntityFieldFactory.Create(PricePartFieldIndex.PricePartId); } }
		/// <summary>Creates a new PricePartEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(PricePartFieldIndex.PortalId); } }
		/// <summary>Creates a new PricePartEntity.PriceSectionId field instance</summary>
		public static EntityField2 PriceSectionId { get { return (EntityField2)EntityFieldFactory.Create(PricePartFieldIndex.PriceSectionId); } }
		/// <summary>Creates a new PricePartEntity.Name field instance</summary>
		public static EntityField2 Name { get { return (EntityField2)EntityFieldFactory.Create(PricePartFieldIndex.Name); } }
		/// <summary>Creates a new PricePartEntity.PricePartQuery field instance</summary>
		public static EntityField2 PricePartQuery { get { return (EntityField2)EntityFieldFactory.Create(PricePartFieldIndex.PricePartQuery); } }
		/// <summary>Creates a new PricePartEntity.Constant field instance</summary>
		public static EntityField2 Constant { get { return (EntityField2)EntityFieldFactory.Create(PricePartFieldIndex.Constant); } }
		/// <summary>Creates a new PricePartEntity.GlobalStatic field instance</summary>
		public static EntityField2 GlobalStatic { get { return (EntityField2)EntityFieldFactory.Create(PricePartFieldIndex.GlobalStatic); } }
		/// <summary>Creates a new PricePartEntity.Number field instance</summary>
		public static EntityField2 Number { get { return (EntityField2)EntityFieldFactory.Create(PricePartFieldIndex.Number); } }
		/// <summary>Creates a new PricePartEntity.String field instance</summary>
		public static EntityField2 String { get { return (EntityField2)EntityFieldFactory.Create(PricePartFieldIndex.String); } }
	}

	/// <summary>Field Creation Class for entity PriceQuoteEntity</summary>
	public partial class PriceQuoteFields
	{
		/// <summary>Creates a new PriceQuoteEntity.PriceQuoteId field instance</summary>
		public static EntityField2 PriceQuoteId { get { return (EntityField2)EntityFieldFactory.Create(PriceQuoteFieldIndex.PriceQuoteId); } }
		/// <summary>Creates a new PriceQuoteEntity.OrderDetailId field instance</summary>
		public static EntityField2 OrderDetailId { get { return (EntityField2)EntityFieldFactory.Create(PriceQuoteFieldIndex.OrderDetailId); } }
		/// <summary>Creates a new PriceQuoteEntity.Approved field instance</summary>
		public static EntityField2 Approved { get { return (EntityField2)EntityFieldFactory.Create(PriceQuoteFieldIndex.Approved); } }
	}

	/// <summary>Field Creation Class for entity PriceSectionEntity</summary>
	public partial class PriceSectionFields
	{
		/// <summary>Creates a new PriceSectionEntity.PriceSectionId field instance</summary>
		public static EntityField2 PriceSectionId { get { return (EntityField2)EntityFieldFactory.Create(PriceSectionFieldIndex.PriceSectionId); } }
		/// <summary>Creates a new PriceSectionEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(PriceSectionFieldIndex.PortalId); } }
		/// <summary>Creates a new PriceSectionEntity.Name field instance</summary>
		public static EntityField2 Name { get { return (EntityField2)EntityFieldFactory.Create(PriceSectionFieldIndex.Name); } }
		/// <summary>Creates a new PriceSectionEntity.ContainsPrices field instance</summary>
		public static EntityField2 ContainsPrices { get { return (EntityField2)EntityFieldFactory.Create(PriceSectionFieldIndex.ContainsPrices); } }
	}

	/// <summary>Field Creation Class for entity PrintLocationEntity</summary>
	public partial class PrintLocationFields
	{
		/// <summary>Creates a new PrintLocationEntity.PrintLocationId field instance</summary>
		public static EntityField2 PrintLocationId { get { return (EntityField2)EntityFieldFactory.Create(PrintLocationFieldIndex.PrintLocationId); } }
		/// <summary>Creates a new PrintLocationEntity.PrintStationId field instance</summary>
		public static EntityField2 PrintStationId { get { return (EntityField2)EntityFieldFactory.Create(PrintLocationFieldIndex.PrintStationId); } }
		/// <summary>Creates a new PrintLocationEntity.Name field instance</summary>
		public static EntityField2 Name { get { return (EntityField2)EntityFieldFactory.Create(PrintLocationFieldIndex.Name); } }
	}

	/// <summary>Field Creation Class for entity PrintStationPortalEntity</summary>
	public partial class PrintStationPortalFields
	{
		/// <summary>Creates a new PrintStationPortalEntity.PrintStationPortalId field instance</summary>
		public static EntityField2 PrintStationPortalId { get { return (EntityField2)EntityFieldFactory.Create(PrintStationPortalFieldIndex.PrintStationPortalId); } }
		/// <summary>Creates a new PrintStationPortalEntity.PrintStationId field instance</summary>
		public static EntityField2 PrintStationId { get { return (EntityField2)EntityFieldFactory.Create(PrintStationPortalFieldIndex.PrintStationId); } }
		/// <summary>Creates a new PrintStationPortalEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(PrintStationPortalFieldIndex.PortalId); } }
	}

	/// <summary>Field Creation Class for entity PrintStationStaffPortalEntity</summary>
	public partial class PrintStationStaffPortalFields
	{
		/// <summary>Creates a new PrintStationStaffPortalEntity.PrintStationStaffPortalId field instance</summary>
		public static EntityField2 PrintStationStaffPortalId { get { return (EntityField2)EntityFieldFactory.Create(PrintStationStaffPortalFieldIndex.PrintStationStaffPortalId); } }
		/// <summary>Creates a new PrintStationStaffPortalEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(PrintStationStaffPortalFieldIndex.PortalId); } }
		/// <summary>Creates a new PrintStationStaffPortalEntity.UserId field instance</summary>
		public static EntityField2 UserId { get { return (EntityField2)EntityFieldFactory.Create(PrintStationStaffPortalFieldIndex.UserId); } }
	}

	/// <summary>Field Creation Class for entity PrintedTrackingEntity</summary>
	public partial class PrintedTrackingFields
	{
		/// <summary>Creates a new PrintedTrackingEntity.PrintedTrackingId field instance</summary>
		public static EntityField2 PrintedTrackingId { get { return (EntityField2)EntityFieldFactory.Create(PrintedTrackingFieldIndex.PrintedTrackingId); } }
		/// <summary>Creates a new PrintedTrackingEntity.OrderDetailId field instance</summary>
		public static EntityField2 OrderDetailId { get { return (EntityField2)EntityFieldFactory.Create(PrintedTrackingFieldIndex.OrderDetailId); } }
		/// <summary>Creates a new PrintedTrackingEntity.PrintedId field instance</summary>
		public static EntityField2 PrintedId { get { return (EntityField2)EntityFieldFactory.Create(PrintedTrackingFieldIndex.PrintedId); } }
		/// <summary>Creates a new PrintedTrackingEntity.OrderId field instance</summary>
		public static EntityField2 OrderId { get { return (EntityField2)EntityFieldFactory.Create(PrintedTrackingFieldIndex.OrderId); } }
		/// <summary>Creates a new PrintedTrackingEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(PrintedTrackingFieldIndex.PortalId); } }
		/// <summary>Creates a new PrintedTrackingEntity.ShortOrderId field instance</summary>
		public static EntityField2 ShortOrderId { get { return (EntityField2)EntityFieldFactory.Create(PrintedTrackingFieldIndex.ShortOrderId); } }
		/// <summary>Creates a new PrintedTrackingEntity.UserName field instance</summary>
		public static EntityField2 UserName { get { return (EntityField2)EntityFieldFactory.Create(PrintedTrackingFieldIndex.UserName); } }
		/// <summary>Creates a new PrintedTrackingEntity.ProductName field instance</summary>
		public static EntityField2 ProductName { get { return (EntityField2)EntityFieldFactory.Create(PrintedTrackingFieldIndex.ProductName); } }
		/// <summary>Creates a new PrintedTrackingEntity.DocumentName field instance</summary>
		public static EntityField2 DocumentName { get { return (EntityField2)EntityFieldFactory.Create(PrintedTrackingFieldIndex.DocumentName); } }
		/// <summary>Creates a new PrintedTrackingEntity.PrinterName field instance</summary>
		public static EntityField2 PrinterName { get { return (EntityField2)EntityFieldFactory.Create(PrintedTrackingFieldIndex.PrinterName); } }
		/// <summary>Creates a new PrintedTrackingEntity.PrinterType field instance</summary>
		public static EntityField2 PrinterType { get { return (EntityField2)EntityFieldFactory.Create(PrintedTrackingFieldIndex.PrinterType); } }
		/// <summary>Creates a new PrintedTrackingEntity.DatePrinted field instance</summary>
		public static EntityField2 DatePrinted { get { return (EntityField2)EntityFieldFactory.Create(PrintedTrackingFieldIndex.DatePrinted); } }
		/// <summary>Creates a new PrintedTrackingEntity.DateRequired field instance</summary>
		public static EntityField2 DateRequired { get { return (EntityField2)EntityFieldFactory.Create(PrintedTrackingFieldIndex.DateRequired); } }
		/// <summary>Creates a new PrintedTrackingEntity.DateSubmitted field instance</summary>
		public static EntityField2 DateSubmitted { get { return (EntityField2)EntityFieldFactory.Create(PrintedTrackingFieldIndex.DateSubmitted); } }
		/// <summary>Creates a new PrintedTrackingEntity.RequestedCopies field instance</summary>
		public static EntityField2 RequestedCopies { get { return (EntityField2)EntityFieldFactory.Create(PrintedTrackingFieldIndex.RequestedCopies); } }
		/// <summary>Creates a new PrintedTrackingEntity.PrintedCopies field instance</summary>
		public static EntityField2 PrintedCopies { get { return (EntityField2)EntityFieldFactory.Create(PrintedTrackingFieldIndex.PrintedCopies); } }
		/// <summary>Creates a new PrintedTrackingEntity.TotalPages field instance</summary>
		public static EntityField2 TotalPages { get { return (EntityField2)EntityFieldFactory.Create(PrintedTrackingFieldIndex.TotalPages); } }
		/// <summary>Creates a new PrintedTrackingEntity.PrintedPages field instance</summary>
		public static EntityField2 PrintedPages { get { return (EntityField2)EntityFieldFactory.Create(PrintedTrackingFieldIndex.PrintedPages); } }
		/// <summary>Creates a new PrintedTrackingEntity.PrintedSides field instance</summary>
		public static EntityField2 PrintedSides { get { return (EntityField2)EntityFieldFactory.Create(PrintedTrackingFieldIndex.PrintedSides); } }
		/// <summary>Creates a new PrintedTrackingEntity.Price field instance</summary>
		public static EntityField2 Price { get { return (EntityField2)EntityFieldFactory.Create(PrintedTrackingFieldIndex.Price); } }
		/// <summary>Creates a new PrintedTrackingEntity.AccountCode field instance</summary>
		public static EntityField2 AccountCode { get { return (EntityField2)EntityFieldFactory.Create(PrintedTrackingFieldIndex.AccountCode); } }
		/// <summary>Creates a new PrintedTrackingEntity.AccountCodeName field instance</summary>
		public static EntityField2 AccountCodeName { get { return (EntityField2)EntityFieldFactory.Create(PrintedTrackingFieldIndex.AccountCodeName); } }
		/// <summary>Creates a new PrintedTrackingEntity.AccountCodeDescription field instance</summary>
		public static EntityField2 AccountCodeDescription { get { return (EntityField2)EntityFieldFactory.Create(PrintedTrackingFieldIndex.AccountCodeDescription); } }
		/// <summary>Creates a new PrintedTrackingEntity.BodyPaperName field instance</summary>
		public static EntityField2 BodyPaperName { get { return (EntityField2)EntityFieldFactory.Create(PrintedTrackingFieldIndex.BodyPaperName); } }
		/// <summary>Creates a new PrintedTrackingEntity.FrontCoverPaperName field instance</summary>
		public static EntityField2 FrontCoverPaperName { get { return (EntityField2)EntityFieldFactory.Create(PrintedTrackingFieldIndex.FrontCoverPaperName); } }
		/// <summary>Creates a new PrintedTrackingEntity.BackCoverPaperName field instance</summary>
		public static EntityField2 BackCoverPaperName { get { return (EntityField2)EntityFieldFactory.Create(PrintedTrackingFieldIndex.BackCoverPaperName); } }
		/// <summary>Creates a new PrintedTrackingEntity.BodySheets field instance</summary>
		public static EntityField2 BodySheets { get { return (EntityField2)EntityFieldFactory.Create(PrintedTrackingFieldIndex.BodySheets); } }
		/// <summary>Creates a new PrintedTrackingEntity.FrontCoverSheets field instance</summary>
		public static EntityField2 FrontCoverSheets { get { return (EntityField2)EntityFieldFactory.Create(PrintedTrackingFieldIndex.FrontCoverSheets); } }
		/// <summary>Creates a new PrintedTrackingEntity.BackCoverSheets field instance</summary>
		public static EntityField2 BackCoverSheets { get { return (EntityField2)EntityFieldFactory.Create(PrintedTrackingFieldIndex.BackCoverSheets); } }
	}

	/// <summary>Field Creation Class for entity PrintstationEntity</summary>
	public partial class PrintstationFields
	{
		/// <summary>Creates a new PrintstationEntity.PrintstationId field instance</summary>
		public static EntityField2 PrintstationId { get { return (EntityField2)EntityFieldFactory.Create(PrintstationFieldIndex.PrintstationId); } }
		/// <summary>Creates a new PrintstationEntity.ServerName field instance</summary>
		public static EntityField2 ServerName { get { return (EntityField2)EntityFieldFactory.Create(PrintstationFieldIndex.ServerName); } }
		/// <summary>Creates a new PrintstationEntity.Preferences field instance</summary>
		public static EntityField2 Preferences { get { return (EntityField2)EntityFieldFactory.Create(PrintstationFieldIndex.Preferences); } }
		/// <summary>Creates a new PrintstationEntity.Culture field instance</summary>
		public static EntityField2 Culture { get { return (EntityField2)EntityFieldFactory.Create(PrintstationFieldIndex.Culture); } }
	}

	/// <summary>Field Creation Class for entity ProductEntity</summary>
	public partial class ProductFields
	{
		/// <summary>Creates a new ProductEntity.ProductId field instance</summary>
		public static EntityField2 ProductId { get { return (EntityField2)EntityFieldFactory.Create(ProductFieldIndex.ProductId); } }
		/// <summary>Creates a new ProductEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(ProductFieldIndex.PortalId); } }
		/// <summary>Creates a new ProductEntity.Name field instance</summary>
		public static EntityField2 Name { get { return (EntityField2)EntityFieldFactory.Create(ProductFieldIndex.Name); } }
		/// <summary>Creates a new ProductEntity.Description field instance</summary>
		public static EntityField2 Description { get { return (EntityField2)EntityFieldFactory.Create(ProductFieldIndex.Description); } }
		/// <summary>Creates a new ProductEntity.Image field instance</summary>
		public static EntityField2 Image { get { return (EntityField2)EntityFieldFactory.Create(ProductFieldIndex.Image); } }
		/// <summary>Creates a new ProductEntity.ProductXml field instance</summary>
		public static EntityField2 ProductXml { get { return (EntityField2)EntityFieldFactory.Create(ProductFieldIndex.ProductXml); } }
		/// <summary>Creates a new ProductEntity.Deleted field instance</summary>
		public static EntityField2 Deleted { get { return (EntityField2)EntityFieldFactory.Create(ProductFieldIndex.Deleted); } }
		/// <summary>Creates a new ProductEntity.TemplateProduct field instance</summary>
		public static EntityField2 TemplateProduct { get { return (EntityField2)EntityFieldFactory.Create(ProductFieldIndex.TemplateProduct); } }
		/// <summary>Creates a new ProductEntity.Order field instance</summary>
		public static EntityField2 Order { get { return (EntityField2)EntityFieldFactory.Create(ProductFieldIndex.Order); } }
		/// <summary>Creates a new ProductEntity.EquitracProduct field instance</summary>
		public static EntityField2 EquitracProduct { get { return (EntityField2)EntityFieldFactory.Create(ProductFieldIndex.EquitracProduct); } }
	}

	/// <summary>Field Creation Class for entity ProductControlEntity</summary>
	public partial class ProductControlFields
	{
		/// <summary>Creates a new ProductControlEntity.ControlId field instance</summary>
		public static EntityField2 ControlId { get { return (EntityField2)EntityFieldFactory.Create(ProductControlFieldIndex.ControlId); } }
		/// <summary>Creates a new ProductControlEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(ProductControlFieldIndex.PortalId); } }
		/// <summary>Creates a new ProductControlEntity.Name field instance</summary>
		public static EntityField2 Name { get { return (EntityField2)EntityFieldFactory.Create(ProductControlFieldIndex.Name); } }
		/// <summary>Creates a new ProductControlEntity.Caption field instance</summary>
		public static EntityField2 Caption { get { return (EntityField2)EntityFieldFactory.Create(ProductControlFieldIndex.Caption); } }
		/// <summary>Creates a new ProductControlEntity.ControlType field instance</summary>
		public static EntityField2 ControlType { get { return (EntityField2)EntityFieldFactory.Create(ProductControlFieldIndex.ControlType); } }
		/// <summary>Creates a new ProductControlEntity.GroupType field instance</summary>
		public static EntityField2 GroupType { get { return (EntityField2)EntityFieldFactory.Create(ProductControlFieldIndex.GroupType); } }
		/// <summary>Creates a new ProductControlEntity.ControlXml field instance</summary>
		public static EntityField2 ControlXml { get { return (EntityField2)EntityFieldFactory.Create(ProductControlFieldIndex.ControlXml); } }
		/// <summary>Creates a new ProductControlEntity.ParentControlId field instance</summary>
		public static EntityField2 ParentControlId { get { return (EntityField2)EntityFieldFactory.Create(ProductControlFieldIndex.ParentControlId); } }
	}

	/// <summary>Field Creation Class for entity ProductControlControlItemEntity</summary>
	public partial class ProductControlControlItemFields
	{
		/// <summary>Creates a new ProductControlControlItemEntity.ControlItemId field instance</summary>
		public static EntityField2 ControlItemId { get { return (EntityField2)EntityFieldFactory.Create(ProductControlControlItemFieldIndex.ControlItemId); } }
		/// <summary>Creates a new ProductControlControlItemEntity.ControlId field instance</summary>
		public static EntityField2 ControlId { get { return (EntityField2)EntityFieldFactory.Create(ProductControlControlItemFieldIndex.ControlId); } }
		/// <summary>Creates a new ProductControlControlItemEntity.Order field instance</summary>
		public static EntityField2 Order { get { return (EntityField2)EntityFieldFactory.Create(ProductControlControlItemFieldIndex.Order); } }
		/// <summary>Creates a new ProductControlControlItemEntity.ProductControlControlItemId field instance</summary>
		public static EntityField2 ProductControlControlItemId { get { return (EntityField2)EntityFieldFactory.Create(ProductControlControlItemFieldIndex.ProductControlControlItemId); } }
	}

	/// <summary>Field Creation Class for entity ProductControlItemEntity</summary>
	public partial class ProductControlItemFields
	{
		/// <summary>Creates a new ProductControlItemEntity.ControlItemId field instance</summary>
		public static EntityField2 ControlItemId { get { return (EntityField2)EntityFieldFactory.Create(ProductControlItemFieldIndex.ControlItemId); } }
		/// <summary>Creates a new ProductControlItemEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(ProductControlItemFieldIndex.PortalId); } }
		/// <summary>Creates a new ProductControlItemEntity.Name field instance</summary>
		public static EntityField2 Name { get { return (EntityField2)EntityFieldFactory.Create(ProductControlItemFieldIndex.Name); } }
		/// <summary>Creates a new ProductControlItemEntity.Caption field instance</summary>
		public static EntityField2 Caption { get { return (EntityField2)EntityFieldFactory.Create(ProductControlItemFieldIndex.Caption); } }
		/// <summary>Creates a new ProductControlItemEntity.ItemLocXml field instance</summary>
		public static EntityField2 ItemLocXml { get { return (EntityField2)EntityFieldFactory.Create(ProductControlItemFieldIndex.ItemLocXml); } }
	}

	/// <summary>Field Creation Class for entity ProductControlItemElementEntity</summary>
	public partial class ProductControlItemElementFields
	{
		/// <summary>Creates a new ProductControlItemElementEntity.ControlItemId field instance</summary>
		public static EntityField2 ControlItemId { get { return (EntityField2)EntityFieldFactory.Create(ProductControlItemElementFieldIndex.ControlItemId); } }
		/// <summary>Creates a new ProductControlItemElementEntity.ElementId field instance</summary>
		public static EntityField2 ElementId { get { return (EntityField2)EntityFieldFactory.Create(ProductControlItemElementFieldIndex.ElementId); } }
		/// <summary>Creates a new ProductControlItemElementEntity.ProductControlItemElementId field instance</summary>
		public static EntityField2 ProductControlItemElementId { get { return (EntityField2)EntityFieldFactory.Create(ProductControlItemElementFieldIndex.ProductControlItemElementId); } }
	}

	/// <summary>Field Creation Class for entity ProductElementEntity</summary>
	public partial class ProductElementFields
	{
		/// <summary>Creates a new ProductElementEntity.ElementId field instance</summary>
		public static EntityField2 ElementId { get { return (EntityField2)EntityFieldFactory.Create(ProductElementFieldIndex.ElementId); } }
		/// <summary>Creates a new ProductElementEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(ProductElementFieldIndex.PortalId); } }
		/// <summary>Creates a new ProductElementEntity.Name field instance</summary>
		public static EntityField2 Name { get { return (EntityField2)EntityFieldFactory.Create(ProductElementFieldIndex.Name); } }
		/// <summary>Creates a new ProductElementEntity.Type field instance</summary>
		public static EntityField2 Type { get { return (EntityField2)EntityFieldFactory.Create(ProductElementFieldIndex.Type); } }
		/// <summary>Creates a new ProductElementEntity.Value field instance</summary>
		public static EntityField2 Value { get { return (EntityField2)EntityFieldFactory.Create(ProductElementFieldIndex.Value); } }
		/// <summary>Creates a new ProductElementEntity.CustomXpath field instance</summary>
		public static EntityField2 CustomXpath { get { return (EntityField2)EntityFieldFactory.Create(ProductElementFieldIndex.CustomXpath); } }
		/// <summary>Creates a new ProductElementEntity.ElementLocXml field instance</summary>
		public static EntityField2 ElementLocXml { get { return (EntityField2)EntityFieldFactory.Create(ProductElementFieldIndex.ElementLocXml); } }
		/// <summary>Creates a new ProductElementEntity.Order field instance</summary>
		public static EntityField2 Order { get { return (EntityField2)EntityFieldFactory.Create(ProductElementFieldIndex.Order); } }
	}

	/// <summary>Field Creation Class for entity ProductElementControlEntity</summary>
	public partial class ProductElementControlFields
	{
		/// <summary>Creates a new ProductElementControlEntity.ElementControlId field instance</summary>
		public static EntityField2 ElementControlId { get { return (EntityField2)EntityFieldFactory.Create(ProductElementControlFieldIndex.ElementControlId); } }
		/// <summary>Creates a new ProductElementControlEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(ProductElementControlFieldIndex.PortalId); } }
		/// <summary>Creates a new ProductElementControlEntity.Name field instance</summary>
		public static EntityField2 Name { get { return (EntityField2)EntityFieldFactory.Create(ProductElementControlFieldIndex.Name); } }
		/// <summary>Creates a new ProductElementControlEntity.Caption field instance</summary>
		public static EntityField2 Caption { get { return (EntityField2)EntityFieldFactory.Create(ProductElementControlFieldIndex.Caption); } }
		/// <summary>Creates a new ProductElementControlEntity.ControlType field instance</summary>
		public static EntityField2 ControlType { get { return (EntityField2)EntityFieldFactory.Create(ProductElementControlFieldIndex.ControlType); } }
		/// <summary>Creates a new ProductElementControlEntity.ElementType field instance</summary>
		public static EntityField2 ElementType { get { return (EntityField2)EntityFieldFactory.Create(ProductElementControlFieldIndex.ElementType); } }
		/// <summary>Creates a new ProductElementControlEntity.ControlXml field instance</summary>
		public static EntityField2 ControlXml { get { return (EntityField2)EntityFieldFactory.Create(ProductElementControlFieldIndex.ControlXml); } }
	}

	/// <summary>Field Creation Class for entity ProductElementControlElementEntity</summary>
	public partial class ProductElementControlElementFields
	{
		/// <summary>Creates a new ProductElementControlElementEntity.ElementControlId field instance</summary>
		public static EntityField2 ElementControlId { get { return (EntityField2)EntityFieldFactory.Create(ProductElementControlElementFieldIndex.ElementControlId); } }
		/// <summary>Creates a new ProductElementControlElementEntity.ElementId field instance</summary>
		public static EntityField2 ElementId { get { return (EntityField2)EntityFieldFactory.Create(ProductElementControlElementFieldIndex.ElementId); } }
		/// <summary>Creates a new ProductElementControlElementEntity.Order field instance</summary>
		public static EntityField2 Order { get { return (EntityField2)EntityFieldFactory.Create(ProductElementControlElementFieldIndex.Order); } }
		/// <summary>Creates a new ProductElementControlElementEntity.ProductElementControlElementId field instance</summary>
		public static EntityField2 ProductElementControlElementId { get { return (EntityField2)EntityFieldFactory.Create(ProductElementControlElementFieldIndex.ProductElementControlElementId); } }
	}

	/// <summary>Field Creation Class for entity ReportQueryEntity</summary>
	public partial class ReportQueryFields
	{
		/// <summary>Creates a new ReportQueryEntity.ReportQueryId field instance</summary>
		public static EntityField2 ReportQueryId { get { return (EntityField2)EntityFieldFactory.Create(ReportQueryFieldIndex.ReportQueryId); } }
		/// <summary>Creates a new ReportQueryEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(ReportQueryFieldIndex.PortalId); } }
		/// <summary>Creates a new ReportQueryEntity.QueryName field instance</summary>
		public static EntityField2 QueryName { get { return (EntityField2)EntityFieldFactory.Create(ReportQueryFieldIndex.QueryName); } }
		/// <summary>Creates a new ReportQueryEntity.QueryDescription field instance</summary>
		public static EntityField2 QueryDescription { get { return (EntityField2)EntityFieldFactory.Create(ReportQueryFieldIndex.QueryDescription); } }
		/// <summary>Creates a new ReportQueryEntity.Query field instance</summary>
		public static EntityField2 Query { get { return (EntityField2)EntityFieldFactory.Create(ReportQueryFieldIndex.Query); } }
	}

	/// <summary>Field Creation Class for entity RoleLibraryEntity</summary>
	public partial class RoleLibraryFields
	{
		/// <summary>Creates a new RoleLibraryEntity.RoleId field instance</summary>
		public static EntityField2 RoleId { get { return (EntityField2)EntityFieldFactory.Create(RoleLibraryFieldIndex.RoleId); } }
		/// <summary>Creates a new RoleLibraryEntity.LibraryId field instance</summary>
		public static EntityField2 LibraryId { get { return (EntityField2)EntityFieldFactory.Create(RoleLibraryFieldIndex.LibraryId); } }
		/// <summary>Creates a new RoleLibraryEntity.ApplicationName field instance</summary>
		public static EntityField2 ApplicationName { get { return (EntityField2)EntityFieldFactory.Create(RoleLibraryFieldIndex.ApplicationName); } }
		/// <summary>Creates a new RoleLibraryEntity.RoleLibraryId field instance</summary>
		public static EntityField2 RoleLibraryId { get { return (EntityField2)EntityFieldFactory.Create(RoleLibraryFieldIndex.RoleLibraryId); } }
	}

	/// <summary>Field Creation Class for entity RuleEntity</summary>
	public partial class RuleFields
	{
		/// <summary>Creates a new RuleEntity.RuleId field instance</summary>
		public static EntityField2 RuleId { get { return (EntityField2)EntityFieldFactory.Create(RuleFieldIndex.RuleId); } }
		/// <summary>Creates a new RuleEntity.ProductId field instance</summary>
		public static EntityField2 ProductId { get { return (EntityField2)EntityFieldFactory.Create(RuleFieldIndex.ProductId); } }
		/// <summary>Creates a new RuleEntity.RuleType field instance</summary>
		public static EntityField2 RuleType { get { return (EntityField2)EntityFieldFactory.Create(RuleFieldIndex.RuleType); } }
		/// <summary>Creates a new RuleEntity.RuleExpression field instance</summary>
		public static EntityField2 RuleExpression { get { return (EntityField2)EntityFieldFactory.Create(RuleFieldIndex.RuleExpression); } }
	}

	/// <summary>Field Creation Class for entity SecurityGroupEntity</summary>
	public partial class SecurityGroupFields
	{
		/// <summary>Creates a new SecurityGroupEntity.SecurityGroupId field instance</summary>
		public static EntityField2 SecurityGroupId { get { return (EntityField2)EntityFieldFactory.Create(SecurityGroupFieldIndex.SecurityGroupId); } }
		/// <summary>Creates a new SecurityGroupEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(SecurityGroupFieldIndex.PortalId); } }
		/// <summary>Creates a new SecurityGroupEntity.SecurityGroupName field instance</summary>
		public static EntityField2 SecurityGroupName { get { return (EntityField2)EntityFieldFactory.Create(SecurityGroupFieldIndex.SecurityGroupName); } }
	}

	/// <summary>Field Creation Class for entity SecurityGroupNameEntity</summary>
	public partial class SecurityGroupNameFields
	{
		/// <summary>Creates a new SecurityGroupNameEntity.SecurityGroupName field instance</summary>
		public static EntityField2 SecurityGroupName { get { return (EntityField2)EntityFieldFactory.Create(SecurityGroupNameFieldIndex.SecurityGroupName); } }
	}

	/// <summary>Field Creation Class for entity TemplateLibraryEntity</summary>
	public partial class TemplateLibraryFields
	{
		/// <summary>Creates a new TemplateLibraryEntity.TemplateLibraryId field instance</summary>
		public static EntityField2 TemplateLibraryId { get { return (EntityField2)EntityFieldFactory.Create(TemplateLibraryFieldIndex.TemplateLibraryId); } }
		/// <summary>Creates a new TemplateLibraryEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(TemplateLibraryFieldIndex.PortalId); } }
		/// <summary>Creates a new TemplateLibraryEntity.Name field instance</summary>
		public static EntityField2 Name { get { return (EntityField2)EntityFieldFactory.Create(TemplateLibraryFieldIndex.Name); } }
		/// <summary>Creates a new TemplateLibraryEntity.ParentId field instance</summary>
		public static EntityField2 ParentId { get { return (EntityField2)EntityFieldFactory.Create(TemplateLibraryFieldIndex.ParentId); } }
		/// <summary>Creates a new TemplateLibraryEntity.Order field instance</summary>
		public static EntityField2 Order { get { return (EntityField2)EntityFieldFactory.Create(TemplateLibraryFieldIndex.Order); } }
	}

	/// <summary>Field Creation Class for entity UserEntity</summary>
	public partial class UserFields
	{
		/// <summary>Creates a new UserEntity.UserId field instance</summary>
		public static EntityField2 UserId { get { return (EntityField2)EntityFieldFactory.Create(UserFieldIndex.UserId); } }
		/// <summary>Creates a new UserEntity.UserName field instance</summary>
		public static EntityField2 UserName { get { return (EntityField2)EntityFieldFactory.Create(UserFieldIndex.UserName); } }
		/// <summary>Creates a new UserEntity.ApplicationName field instance</summary>
		public static EntityField2 ApplicationName { get { return (EntityField2)EntityFieldFactory.Create(UserFieldIndex.ApplicationName); } }
		/// <summary>Creates a new UserEntity.DeliveryTemplateId field instance</summary>
		public static EntityField2 DeliveryTemplateId { get { return (EntityField2)EntityFieldFactory.Create(UserFieldIndex.DeliveryTemplateId); } }
		/// <summary>Creates a new UserEntity.DeliveryXml field instance</summary>
		public static EntityField2 DeliveryXml { get { return (EntityField2)EntityFieldFactory.Create(UserFieldIndex.DeliveryXml); } }
	}

	/// <summary>Field Creation Class for entity UserDefaultLibraryEntity</summary>
	public partial class UserDefaultLibraryFields
	{
		/// <summary>Creates a new UserDefaultLibraryEntity.UserDefaultLibraryId field instance</summary>
		public static EntityField2 UserDefaultLibraryId { get { return (EntityField2)EntityFieldFactory.Create(UserDefaultLibraryFieldIndex.UserDefaultLibraryId); } }
		/// <summary>Creates a new UserDefaultLibraryEntity.UserId field instance</summary>
		public static EntityField2 UserId { get { return (EntityField2)EntityFieldFactory.Create(UserDefaultLibraryFieldIndex.UserId); } }
		/// <summary>Creates a new UserDefaultLibraryEntity.LibraryId field instance</summary>
		public static EntityField2 LibraryId { get { return (EntityField2)EntityFieldFactory.Create(UserDefaultLibraryFieldIndex.LibraryId); } }
	}

	/// <summary>Field Creation Class for entity UserLibraryEntity</summary>
	public partial class UserLibraryFields
	{
		/// <summary>Creates a new UserLibraryEntity.UserId field instance</summary>
		public static EntityField2 UserId { get { return (EntityField2)EntityFieldFactory.Create(UserLibraryFieldIndex.UserId); } }
		/// <summary>Creates a new UserLibraryEntity.LibraryId field instance</summary>
		public static EntityField2 LibraryId { get { return (EntityField2)EntityFieldFactory.Create(UserLibraryFieldIndex.LibraryId); } }
		/// <summary>Creates a new UserLibraryEntity.UserLibraryId field instance</summary>
		public static EntityField2 UserLibraryId { get { return (EntityField2)EntityFieldFactory.Create(UserLibraryFieldIndex.UserLibraryId); } }
	}

	/// <summary>Field Creation Class for entity UserMediaTemplateEntity</summary>
	public partial class UserMediaTemplateFields
	{
		/// <summary>Creates a new UserMediaTemplateEntity.UserMediaTemplateId field instance</summary>
		public static EntityField2 UserMediaTemplateId { get { return (EntityField2)EntityFieldFactory.Create(UserMediaTemplateFieldIndex.UserMediaTemplateId); } }
		/// <summary>Creates a new UserMediaTemplateEntity.UserId field instance</summary>
		public static EntityField2 UserId { get { return (EntityField2)EntityFieldFactory.Create(UserMediaTemplateFieldIndex.UserId); } }
		/// <summary>Creates a new UserMediaTemplateEntity.MediaTemplateId field instance</summary>
		public static EntityField2 MediaTemplateId { get { return (EntityField2)EntityFieldFactory.Create(UserMediaTemplateFieldIndex.MediaTemplateId); } }
	}

	/// <summary>Field Creation Class for entity UserTemplateLibraryEntity</summary>
	public partial class UserTemplateLibraryFields
	{
		/// <summary>Creates a new UserTemplateLibraryEntity.UserTemplateLibraryId field instance</summary>
		public static EntityField2 UserTemplateLibraryId { get { return (EntityField2)EntityFieldFactory.Create(UserTemplateLibraryFieldIndex.UserTemplateLibraryId); } }
		/// <summary>Creates a new UserTemplateLibraryEntity.UserId field instance</summary>
		public static EntityField2 UserId { get { return (EntityField2)EntityFieldFactory.Create(UserTemplateLibraryFieldIndex.UserId); } }
		/// <summary>Creates a new UserTemplateLibraryEntity.TemplateLibraryId field instance</summary>
		public static EntityField2 TemplateLibraryId { get { return (EntityField2)EntityFieldFactory.Create(UserTemplateLibraryFieldIndex.TemplateLibraryId); } }
	}

	/// <summary>Field Creation Class for entity WatermarkEntity</summary>
	public partial class WatermarkFields
	{
		/// <summary>Creates a new WatermarkEntity.WatermarkId field instance</summary>
		public static EntityField2 WatermarkId { get { return (EntityField2)EntityFieldFactory.Create(WatermarkFieldIndex.WatermarkId); } }
		/// <summary>Creates a new WatermarkEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(WatermarkFieldIndex.PortalId); } }
	}

	/// <summary>Field Creation Class for entity WebsiteEntity</summary>
	public partial class WebsiteFields
	{
		/// <summary>Creates a new WebsiteEntity.WebsiteId field instance</summary>
		public static EntityField2 WebsiteId { get { return (EntityField2)EntityFieldFactory.Create(WebsiteFieldIndex.WebsiteId); } }
		/// <summary>Creates a new WebsiteEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(WebsiteFieldIndex.PortalId); } }
		/// <summary>Creates a new WebsiteEntity.Url field instance</summary>
		public static EntityField2 Url { get { return (EntityField2)EntityFieldFactory.Create(WebsiteFieldIndex.Url); } }
	}

}

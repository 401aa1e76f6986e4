///////////////////////////////////////////////////////////////
// Entity layer of the project (LLBLGen Pro adapter shape).
///////////////////////////////////////////////////////////////
using System;
using System.Collections.Generic;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.HelperClasses;

namespace Zalrivex.Skyline.RelationClasses
{
	/// <summary>Implements the relations factory for the entity: Account.</summary>
	public partial class AccountRelations
	{
		/// <summary>Gets all relations of the AccountEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			return toReturn;
		}
	}

	/// <summary>Implements the relations factory for the entity: Basket.</summary>
	public partial class BasketRelations
	{
		/// <summary>Gets all relations of the BasketEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PortalEntityUsingPortalId);
			toReturn.Add(this.UserEntityUsingUserId);
			toReturn.Add(this.BasketItemEntityUsingBasketId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between BasketEntity and PortalEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation PortalEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(PortalFields.PortalId, BasketFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between BasketEntity and UserEntity over the OneToOne relation.</summary>
		public virtual IEntityRelation UserEntityUsingUserId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToOne, "", false);
				relation.AddEntityFieldPair(UserFields.UserId, BasketFields.UserId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between BasketEntity and BasketItemEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation BasketItemEntityUsingBasketId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "BasketItem", true);
				relation.AddEntityFieldPair(BasketFields.BasketId, BasketItemFields.BasketId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: BasketItem.</summary>
	public partial class BasketItemRelations
	{
		/// <summary>Gets all relations of the BasketItemEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.BasketEntityUsingBasketId);
			toReturn.Add(this.ProductEntityUsingProductId);
			toReturn.Add(this.DocumentEntityUsingDocumentId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between BasketItemEntity and BasketEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation BasketEntityUsingBasketId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "Basket", false);
				relation.AddEntityFieldPair(BasketFields.BasketId, BasketItemFields.BasketId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between BasketItemEntity and ProductEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation ProductEntityUsingProductId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "Product", false);
				relation.AddEntityFieldPair(ProductFields.ProductId, BasketItemFields.ProductId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between BasketItemEntity and DocumentEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation DocumentEntityUsingDocumentId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "Document", false);
				relation.AddEntityFieldPair(DocumentFields.DocumentId, BasketItemFields.DocumentId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: Configuration.</summary>
	public partial class ConfigurationRelations
	{
		/// <summary>Gets all relations of the ConfigurationEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PortalEntityUsingPortalId);
			toReturn.Add(this.ConfigurationDataTypeEntityUsingDataType);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between ConfigurationEntity and PortalEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation PortalEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(PortalFields.PortalId, ConfigurationFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between ConfigurationEntity and ConfigurationDataTypeEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation ConfigurationDataTypeEntityUsingDataType
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(ConfigurationDataTypeFields.DataType, ConfigurationFields.DataType);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: ConfigurationDataType.</summary>
	public partial class ConfigurationDataTypeRelations
	{
		/// <summary>Gets all relations of the ConfigurationDataTypeEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.ConfigurationEntityUsingDataType);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between ConfigurationDataTypeEntity and ConfigurationEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation ConfigurationEntityUsingDataType
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "", true);
				relation.AddEntityFieldPair(ConfigurationDataTypeFields.DataType, ConfigurationFields.DataType);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: CurrentTrackedOrderDetails.</summary>
	public partial class CurrentTrackedOrderDetailsRelations
	{
		/// <summary>Gets all relations of the CurrentTrackedOrderDetailsEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.OrderDetailEntityUsingOrderDetailId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between CurrentTrackedOrderDetailsEntity and OrderDetailEntity over the OneToOne relation.</summary>
		public virtual IEntityRelation OrderDetailEntityUsingOrderDetailId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToOne, "", false);
				relation.AddEntityFieldPair(OrderDetailFields.OrderDetailId, CurrentTrackedOrderDetailsFields.OrderDetailId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: DeliveryTemplate.</summary>
	public partial class DeliveryTemplateRelations
	{
		/// <summary>Gets all relations of the DeliveryTemplateEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PortalEntityUsingPortalId);
			toReturn.Add(this.PortalDeliveryTemplateEntityUsingDeliveryTemplateId);
			toReturn.Add(this.UserEntityUsingDeliveryTemplateId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between DeliveryTemplateEntity and PortalEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation PortalEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(PortalFields.PortalId, DeliveryTemplateFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between DeliveryTemplateEntity and PortalDeliveryTemplateEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation PortalDeliveryTemplateEntityUsingDeliveryTemplateId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "", true);
				relation.AddEntityFieldPair(DeliveryTemplateFields.DeliveryTemplateId, PortalDeliveryTemplateFields.DeliveryTemplateId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between DeliveryTemplateEntity and UserEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation UserEntityUsingDeliveryTemplateId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "", true);
				relation.AddEntityFieldPair(DeliveryTemplateFields.DeliveryTemplateId, UserFields.DeliveryTemplateId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: DeliveryType.</summary>
	public partial class DeliveryTypeRelations
	{
		/// <summary>Gets all relations of the DeliveryTypeEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PortalDeliveryTypeEntityUsingDeliveryTypeId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between DeliveryTypeEntity and PortalDeliveryTypeEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation PortalDeliveryTypeEntityUsingDeliveryTypeId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "", true);
				relation.AddEntityFieldPair(DeliveryTypeFields.DeliveryTypeId, PortalDeliveryTypeFields.DeliveryTypeId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: Document.</summary>
	public partial class DocumentRelations
	{
		/// <summary>Gets all relations of the DocumentEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.UserEntityUsingUploadedBy);
			toReturn.Add(this.DocumentStatusEntityUsingStatusId);
			toReturn.Add(this.FileTypeEntityUsingFileTypeId);
			toReturn.Add(this.LibraryEntityUsingLibraryId);
			toReturn.Add(this.ProductEntityUsingProductId);
			toReturn.Add(this.OrderDetailEntityUsingDocumentId);
			toReturn.Add(this.BasketItemEntityUsingDocumentId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between DocumentEntity and UserEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation UserEntityUsingUploadedBy
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "User", false);
				relation.AddEntityFieldPair(UserFields.UserId, DocumentFields.UploadedBy);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between DocumentEntity and DocumentStatusEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation DocumentStatusEntityUsingStatusId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "DocumentStatus", false);
				relation.AddEntityFieldPair(DocumentStatusFields.StatusId, DocumentFields.StatusId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between DocumentEntity and FileTypeEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation FileTypeEntityUsingFileTypeId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(FileTypeFields.FileTypeId, DocumentFields.FileTypeId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between DocumentEntity and LibraryEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation LibraryEntityUsingLibraryId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(LibraryFields.LibraryId, DocumentFields.LibraryId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between DocumentEntity and ProductEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation ProductEntityUsingProductId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "Product", false);
				relation.AddEntityFieldPair(ProductFields.ProductId, DocumentFields.ProductId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between DocumentEntity and OrderDetailEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation OrderDetailEntityUsingDocumentId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "", true);
				relation.AddEntityFieldPair(DocumentFields.DocumentId, OrderDetailFields.DocumentId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between DocumentEntity and BasketItemEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation BasketItemEntityUsingDocumentId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "", true);
				relation.AddEntityFieldPair(DocumentFields.DocumentId, BasketItemFields.DocumentId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: DocumentStatus.</summary>
	public partial class DocumentStatusRelations
	{
		/// <summary>Gets all relations of the DocumentStatusEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.DocumentEntityUsingStatusId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between DocumentStatusEntity and DocumentEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation DocumentEntityUsingStatusId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "", true);
				relation.AddEntityFieldPair(DocumentStatusFields.StatusId, DocumentFields.StatusId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: EmailTemplate.</summary>
	public partial class EmailTemplateRelations
	{
		/// <summary>Gets all relations of the EmailTemplateEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PortalEntityUsingPortalId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between EmailTemplateEntity and PortalEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation PortalEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(PortalFields.PortalId, EmailTemplateFields.PortalId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: ExternalAccount.</summary>
	public partial class ExternalAccountRelations
	{
		/// <summary>Gets all relations of the ExternalAccountEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PortalEntityUsingPortalId);
			toReturn.Add(this.PortalExternalAccountEntityUsingExternalAccountId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between ExternalAccountEntity and PortalEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation PortalEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(PortalFields.PortalId, ExternalAccountFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between ExternalAccountEntity and PortalExternalAccountEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation PortalExternalAccountEntityUsingExternalAccountId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "PortalExternalAccount", true);
				relation.AddEntityFieldPair(ExternalAccountFields.ExternalAccountId, PortalExternalAccountFields.ExternalAccountId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: FileType.</summary>
	public partial class FileTypeRelations
	{
		/// <summary>Gets all relations of the FileTypeEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.DocumentEntityUsingFileTypeId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between FileTypeEntity and DocumentEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation DocumentEntityUsingFileTypeId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "", true);
				relation.AddEntityFieldPair(FileTypeFields.FileTypeId, DocumentFields.FileTypeId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: JobTicketTracking.</summary>
	public partial class JobTicketTrackingRelations
	{
		/// <summary>Gets all relations of the JobTicketTrackingEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PortalEntityUsingPortalId);
			toReturn.Add(this.OrderEntityUsingOrderId);
			toReturn.Add(this.OrderDetailEntityUsingOrderDetailId);
			toReturn.Add(this.OrderDetailStatusEntityUsingOrderDetailStatusId);
			toReturn.Add(this.UserEntityUsingUserId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between JobTicketTrackingEntity and PortalEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation PortalEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "Portal", false);
				relation.AddEntityFieldPair(PortalFields.PortalId, JobTicketTrackingFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between JobTicketTrackingEntity and OrderEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation OrderEntityUsingOrderId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(OrderFields.OrderId, JobTicketTrackingFields.OrderId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between JobTicketTrackingEntity and OrderDetailEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation OrderDetailEntityUsingOrderDetailId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(OrderDetailFields.OrderDetailId, JobTicketTrackingFields.OrderDetailId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between JobTicketTrackingEntity and OrderDetailStatusEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation OrderDetailStatusEntityUsingOrderDetailStatusId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(OrderDetailStatusFields.OrderDetailStatusId, JobTicketTrackingFields.OrderDetailStatusId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between JobTicketTrackingEntity and UserEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation UserEntityUsingUserId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(UserFields.UserId, JobTicketTrackingFields.UserId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: Language.</summary>
	public partial class LanguageRelations
	{
		/// <summary>Gets all relations of the LanguageEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PortalEntityUsingPortalId);
			toReturn.Add(this.LocalisationEntityUsingLanguageId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between LanguageEntity and PortalEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation PortalEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(PortalFields.PortalId, LanguageFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between LanguageEntity and LocalisationEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation LocalisationEntityUsingLanguageId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "", true);
				relation.AddEntityFieldPair(LanguageFields.LanguageId, LocalisationFields.LanguageId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: Library.</summary>
	public partial class LibraryRelations
	{
		/// <summary>Gets all relations of the LibraryEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.UserEntityUsingOwnerId);
			toReturn.Add(this.DocumentEntityUsingLibraryId);
			toReturn.Add(this.UserLibraryEntityUsingLibraryId);
			toReturn.Add(this.RoleLibraryEntityUsingLibraryId);
			toReturn.Add(this.UserDefaultLibraryEntityUsingLibraryId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between LibraryEntity and UserEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation UserEntityUsingOwnerId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(UserFields.UserId, LibraryFields.OwnerId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between LibraryEntity and DocumentEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation DocumentEntityUsingLibraryId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "Document", true);
				relation.AddEntityFieldPair(LibraryFields.LibraryId, DocumentFields.LibraryId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between LibraryEntity and UserLibraryEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation UserLibraryEntityUsingLibraryId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "UserLibrary", true);
				relation.AddEntityFieldPair(LibraryFields.LibraryId, UserLibraryFields.LibraryId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between LibraryEntity and RoleLibraryEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation RoleLibraryEntityUsingLibraryId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "RoleLibrary", true);
				relation.AddEntityFieldPair(LibraryFields.LibraryId, RoleLibraryFields.LibraryId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between LibraryEntity and UserDefaultLibraryEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation UserDefaultLibraryEntityUsingLibraryId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "UserDefaultLibrary", true);
				relation.AddEntityFieldPair(LibraryFields.LibraryId, UserDefaultLibraryFields.LibraryId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: Localisation.</summary>
	public partial class LocalisationRelations
	{
		/// <summary>Gets all relations of the LocalisationEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PortalEntityUsingPortalId);
			toReturn.Add(this.LanguageEntityUsingLanguageId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between LocalisationEntity and PortalEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation PortalEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(PortalFields.PortalId, LocalisationFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between LocalisationEntity and LanguageEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation LanguageEntityUsingLanguageId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(LanguageFields.LanguageId, LocalisationFields.LanguageId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: MediaTemplate.</summary>
	public partial class MediaTemplateRelations
	{
		/// <summary>Gets all relations of the MediaTemplateEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.UserMediaTemplateEntityUsingMediaTemplateId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between MediaTemplateEntity and UserMediaTemplateEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation UserMediaTemplateEntityUsingMediaTemplateId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "", true);
				relation.AddEntityFieldPair(MediaTemplateFields.MediaTemplateId, UserMediaTemplateFields.MediaTemplateId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: MembershipProvider.</summary>
	public partial class MembershipProviderRelations
	{
		/// <summary>Gets all relations of the MembershipProviderEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PortalEntityUsingMembershipProviderName);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between MembershipProviderEntity and PortalEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation PortalEntityUsingMembershipProviderName
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "", true);
				relation.AddEntityFieldPair(MembershipProviderFields.MembershipProviderName, PortalFields.MembershipProviderName);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: Menu.</summary>
	public partial class MenuRelations
	{
		/// <summary>Gets all relations of the MenuEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PortalMenuEntityUsingMenuId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between MenuEntity and PortalMenuEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation PortalMenuEntityUsingMenuId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "", true);
				relation.AddEntityFieldPair(MenuFields.MenuId, PortalMenuFields.MenuId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: Namespace.</summary>
	public partial class NamespaceRelations
	{
		/// <summary>Gets all relations of the NamespaceEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			return toReturn;
		}
	}

	/// <summary>Implements the relations factory for the entity: Order.</summary>
	public partial class OrderRelations
	{
		/// <summary>Gets all relations of the OrderEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PortalEntityUsingPortalId);
			toReturn.Add(this.JobTicketTrackingEntityUsingOrderId);
			toReturn.Add(this.UserEntityUsingApprovedBy);
			toReturn.Add(this.UserEntityUsingUserId);
			toReturn.Add(this.OrderPriceTrackingEntityUsingOrderId);
			toReturn.Add(this.OrderDetailEntityUsingOrderId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between OrderEntity and PortalEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation PortalEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "Portal", false);
				relation.AddEntityFieldPair(PortalFields.PortalId, OrderFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between OrderEntity and JobTicketTrackingEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation JobTicketTrackingEntityUsingOrderId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "", true);
				relation.AddEntityFieldPair(OrderFields.OrderId, JobTicketTrackingFields.OrderId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between OrderEntity and UserEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation UserEntityUsingApprovedBy
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(UserFields.UserId, OrderFields.ApprovedBy);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between OrderEntity and UserEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation UserEntityUsingUserId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "User", false);
				relation.AddEntityFieldPair(UserFields.UserId, OrderFields.UserId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between OrderEntity and OrderPriceTrackingEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation OrderPriceTrackingEntityUsingOrderId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "", true);
				relation.AddEntityFieldPair(OrderFields.OrderId, OrderPriceTrackingFields.OrderId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between OrderEntity and OrderDetailEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation OrderDetailEntityUsingOrderId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "OrderDetail", true);
				relation.AddEntityFieldPair(OrderFields.OrderId, OrderDetailFields.OrderId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: OrderDetail.</summary>
	public partial class OrderDetailRelations
	{
		/// <summary>Gets all relations of the OrderDetailEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.JobTicketTrackingEntityUsingOrderDetailId);
			toReturn.Add(this.OrderStatusTrackingEntityUsingOrderDetailId);
			toReturn.Add(this.DocumentEntityUsingDocumentId);
			toReturn.Add(this.OrderEntityUsingOrderId);
			toReturn.Add(this.OrderDetailStatusEntityUsingOrderDetailStatusId);
			toReturn.Add(this.PrintstationEntityUsingPrintstationId);
			toReturn.Add(this.ProductEntityUsingProductId);
			toReturn.Add(this.OrderItemPriceTrackingEntityUsingOrderDetailId);
			toReturn.Add(this.PriceQuoteEntityUsingOrderDetailId);
			toReturn.Add(this.PrintedTrackingEntityUsingOrderDetailId);
			toReturn.Add(this.CurrentTrackedOrderDetailsEntityUsingOrderDetailId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between OrderDetailEntity and JobTicketTrackingEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation JobTicketTrackingEntityUsingOrderDetailId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "JobTicketTracking", true);
				relation.AddEntityFieldPair(OrderDetailFields.OrderDetailId, JobTicketTrackingFields.OrderDetailId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between OrderDetailEntity and OrderStatusTrackingEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation OrderStatusTrackingEntityUsingOrderDetailId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "OrderStatusTracking", true);
				relation.AddEntityFieldPair(OrderDetailFields.OrderDetailId, OrderStatusTrackingFields.OrderDetailId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between OrderDetailEntity and DocumentEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation DocumentEntityUsingDocumentId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "Document", false);
				relation.AddEntityFieldPair(DocumentFields.DocumentId, OrderDetailFields.DocumentId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between OrderDetailEntity and OrderEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation OrderEntityUsingOrderId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "Order", false);
				relation.AddEntityFieldPair(OrderFields.OrderId, OrderDetailFields.OrderId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between OrderDetailEntity and OrderDetailStatusEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation OrderDetailStatusEntityUsingOrderDetailStatusId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "OrderDetailStatus", false);
				relation.AddEntityFieldPair(OrderDetailStatusFields.OrderDetailStatusId, OrderDetailFields.OrderDetailStatusId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between OrderDetailEntity and PrintstationEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation PrintstationEntityUsingPrintstationId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "Printstation", false);
				relation.AddEntityFieldPair(PrintstationFields.PrintstationId, OrderDetailFields.PrintstationId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between OrderDetailEntity and ProductEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation ProductEntityUsingProductId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "Product", false);
				relation.AddEntityFieldPair(ProductFields.ProductId, OrderDetailFields.ProductId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between OrderDetailEntity and OrderItemPriceTrackingEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation OrderItemPriceTrackingEntityUsingOrderDetailId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "OrderItemPriceTracking", true);
				relation.AddEntityFieldPair(OrderDetailFields.OrderDetailId, OrderItemPriceTrackingFields.OrderDetailId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between OrderDetailEntity and PriceQuoteEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation PriceQuoteEntityUsingOrderDetailId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "PriceQuote", true);
				relation.AddEntityFieldPair(OrderDetailFields.OrderDetailId, PriceQuoteFields.OrderDetailId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between OrderDetailEntity and PrintedTrackingEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation PrintedTrackingEntityUsingOrderDetailId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "PrintedTracking", true);
				relation.AddEntityFieldPair(OrderDetailFields.OrderDetailId, PrintedTrackingFields.OrderDetailId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between OrderDetailEntity and CurrentTrackedOrderDetailsEntity over the OneToOne relation.</summary>
		public virtual IEntityRelation CurrentTrackedOrderDetailsEntityUsingOrderDetailId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToOne, "CurrentTrackedOrderDetails", true);
				relation.AddEntityFieldPair(OrderDetailFields.OrderDetailId, CurrentTrackedOrderDetailsFields.OrderDetailId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: OrderDetailStatus.</summary>
	public partial class OrderDetailStatusRelations
	{
		/// <summary>Gets all relations of the OrderDetailStatusEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PortalEntityUsingPortalId);
			toReturn.Add(this.JobTicketTrackingEntityUsingOrderDetailStatusId);
			toReturn.Add(this.OrderStatusTrackingEntityUsingOrderDetailStatusId);
			toReturn.Add(this.OrderDetailEntityUsingOrderDetailStatusId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between OrderDetailStatusEntity and PortalEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation PortalEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(PortalFields.PortalId, OrderDetailStatusFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between OrderDetailStatusEntity and JobTicketTrackingEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation JobTicketTrackingEntityUsingOrderDetailStatusId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "", true);
				relation.AddEntityFieldPair(OrderDetailStatusFields.OrderDetailStatusId, JobTicketTrackingFields.OrderDetailStatusId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between OrderDetailStatusEntity and OrderStatusTrackingEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation OrderStatusTrackingEntityUsingOrderDetailStatusId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "", true);
				relation.AddEntityFieldPair(OrderDetailStatusFields.OrderDetailStatusId, OrderStatusTrackingFields.OrderDetailStatusId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between OrderDetailStatusEntity and OrderDetailEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation OrderDetailEntityUsingOrderDetailStatusId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "", true);
				relation.AddEntityFieldPair(OrderDetailStatusFields.OrderDetailStatusId, OrderDetailFields.OrderDetailStatusId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: OrderItemPriceTracking.</summary>
	public partial class OrderItemPriceTrackingRelations
	{
		/// <summary>Gets all relations of the OrderItemPriceTrackingEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.OrderDetailEntityUsingOrderDetailId);
			toReturn.Add(this.OrderPriceTrackingEntityUsingOrderPriceId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between OrderItemPriceTrackingEntity and OrderDetailEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation OrderDetailEntityUsingOrderDetailId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(OrderDetailFields.OrderDetailId, OrderItemPriceTrackingFields.OrderDetailId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between OrderItemPriceTrackingEntity and OrderPriceTrackingEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation OrderPriceTrackingEntityUsingOrderPriceId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(OrderPriceTrackingFields.OrderPriceId, OrderItemPriceTrackingFields.OrderPriceId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: OrderNumber.</summary>
	public partial class OrderNumberRelations
	{
		/// <summary>Gets all relations of the OrderNumberEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PortalEntityUsingPortalId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between OrderNumberEntity and PortalEntity over the OneToOne relation.</summary>
		public virtual IEntityRelation PortalEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToOne, "", false);
				relation.AddEntityFieldPair(PortalFields.PortalId, OrderNumberFields.PortalId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: OrderPriceTracking.</summary>
	public partial class OrderPriceTrackingRelations
	{
		/// <summary>Gets all relations of the OrderPriceTrackingEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.UserEntityUsingUserId);
			toReturn.Add(this.OrderEntityUsingOrderId);
			toReturn.Add(this.OrderItemPriceTrackingEntityUsingOrderPriceId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between OrderPriceTrackingEntity and UserEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation UserEntityUsingUserId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(UserFields.UserId, OrderPriceTrackingFields.UserId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between OrderPriceTrackingEntity and OrderEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation OrderEntityUsingOrderId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(OrderFields.OrderId, OrderPriceTrackingFields.OrderId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between OrderPriceTrackingEntity and OrderItemPriceTrackingEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation OrderItemPriceTrackingEntityUsingOrderPriceId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "", true);
				relation.AddEntityFieldPair(OrderPriceTrackingFields.OrderPriceId, OrderItemPriceTrackingFields.OrderPriceId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: OrderStatusTracking.</summary>
	public partial class OrderStatusTrackingRelations
	{
		/// <summary>Gets all relations of the OrderStatusTrackingEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.UserEntityUsingUserId);
			toReturn.Add(this.OrderDetailEntityUsingOrderDetailId);
			toReturn.Add(this.OrderDetailStatusEntityUsingOrderDetailStatusId);
			toReturn.Add(this.PrintstationEntityUsingPrinstationId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between OrderStatusTrackingEntity and UserEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation UserEntityUsingUserId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(UserFields.UserId, OrderStatusTrackingFields.UserId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between OrderStatusTrackingEntity and OrderDetailEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation OrderDetailEntityUsingOrderDetailId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(OrderDetailFields.OrderDetailId, OrderStatusTrackingFields.OrderDetailId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between OrderStatusTrackingEntity and OrderDetailStatusEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation OrderDetailStatusEntityUsingOrderDetailStatusId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(OrderDetailStatusFields.OrderDetailStatusId, OrderStatusTrackingFields.OrderDetailStatusId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between OrderStatusTrackingEntity and PrintstationEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation PrintstationEntityUsingPrinstationId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(PrintstationFields.PrintstationId, OrderStatusTrackingFields.PrinstationId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: PaymentProvider.</summary>
	public partial class PaymentProviderRelations
	{
		/// <summary>Gets all relations of the PaymentProviderEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PortalPaymentProviderEntityUsingPaymentProviderId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between PaymentProviderEntity and PortalPaymentProviderEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation PortalPaymentProviderEntityUsingPaymentProviderId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "", true);
				relation.AddEntityFieldPair(PaymentProviderFields.PaymentProviderId, PortalPaymentProviderFields.PaymentProviderId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: Portal.</summary>
	public partial class PortalRelations
	{
		/// <summary>Gets all relations of the PortalEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.BasketEntityUsingPortalId);
			toReturn.Add(this.ConfigurationEntityUsingPortalId);
			toReturn.Add(this.DeliveryTemplateEntityUsingPortalId);
			toReturn.Add(this.EmailTemplateEntityUsingPortalId);
			toReturn.Add(this.ExternalAccountEntityUsingPortalId);
			toReturn.Add(this.JobTicketTrackingEntityUsingPortalId);
			toReturn.Add(this.LanguageEntityUsingPortalId);
			toReturn.Add(this.LocalisationEntityUsingPortalId);
			toReturn.Add(this.OrderEntityUsingPortalId);
			toReturn.Add(this.OrderDetailStatusEntityUsingPortalId);
			toReturn.Add(this.PortalDeliveryTemplateEntityUsingPortalId);
			toReturn.Add(this.PortalDeliveryTypeEntityUsingPortalId);
			toReturn.Add(this.PortalExternalAccountEntityUsingPortalId);
			toReturn.Add(this.PortalMenuEntityUsingPortalId);
			toReturn.Add(this.PortalPaymentProviderEntityUsingPortalId);
			toReturn.Add(this.PortalPricePartEntityUsingPortalId);
			toReturn.Add(this.PortalProductEntityUsingPortalId);
			toReturn.Add(this.PortalThemeEntityUsingPortalId);
			toReturn.Add(this.PortalWatermarkEntityUsingPortalId);
			toReturn.Add(this.PricePartEntityUsingPortalId);
			toReturn.Add(this.PrintStationPortalEntityUsingPortalId);
			toReturn.Add(this.PrintStationStaffPortalEntityUsingPortalId);
			toReturn.Add(this.ProductEntityUsingPortalId);
			toReturn.Add(this.ProductControlItemEntityUsingPortalId);
			toReturn.Add(this.ProductElementEntityUsingPortalId);
			toReturn.Add(this.ReportQueryEntityUsingPortalId);
			toReturn.Add(this.SecurityGroupEntityUsingPortalId);
			toReturn.Add(this.TemplateLibraryEntityUsingPortalId);
			toReturn.Add(this.WebsiteEntityUsingPortalId);
			toReturn.Add(this.MembershipProviderEntityUsingMembershipProviderName);
			toReturn.Add(this.OrderNumberEntityUsingPortalId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between PortalEntity and BasketEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation BasketEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "Basket", true);
				relation.AddEntityFieldPair(PortalFields.PortalId, BasketFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalEntity and ConfigurationEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation ConfigurationEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "Configuration", true);
				relation.AddEntityFieldPair(PortalFields.PortalId, ConfigurationFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalEntity and DeliveryTemplateEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation DeliveryTemplateEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "DeliveryTemplate", true);
				relation.AddEntityFieldPair(PortalFields.PortalId, DeliveryTemplateFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalEntity and EmailTemplateEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation EmailTemplateEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "EmailTemplate", true);
				relation.AddEntityFieldPair(PortalFields.PortalId, EmailTemplateFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalEntity and ExternalAccountEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation ExternalAccountEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "ExternalAccount", true);
				relation.AddEntityFieldPair(PortalFields.PortalId, ExternalAccountFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalEntity and JobTicketTrackingEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation JobTicketTrackingEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "JobTicketTracking", true);
				relation.AddEntityFieldPair(PortalFields.PortalId, JobTicketTrackingFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalEntity and LanguageEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation LanguageEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "Language", true);
				relation.AddEntityFieldPair(PortalFields.PortalId, LanguageFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalEntity and LocalisationEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation LocalisationEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "Localisation", true);
				relation.AddEntityFieldPair(PortalFields.PortalId, LocalisationFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalEntity and OrderEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation OrderEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "Order", true);
				relation.AddEntityFieldPair(PortalFields.PortalId, OrderFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalEntity and OrderDetailStatusEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation OrderDetailStatusEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "OrderDetailStatus", true);
				relation.AddEntityFieldPair(PortalFields.PortalId, OrderDetailStatusFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalEntity and PortalDeliveryTemplateEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation PortalDeliveryTemplateEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "PortalDeliveryTemplate", true);
				relation.AddEntityFieldPair(PortalFields.PortalId, PortalDeliveryTemplateFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalEntity and PortalDeliveryTypeEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation PortalDeliveryTypeEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "PortalDeliveryType", true);
				relation.AddEntityFieldPair(PortalFields.PortalId, PortalDeliveryTypeFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalEntity and PortalExternalAccountEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation PortalExternalAccountEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "PortalExternalAccount", true);
				relation.AddEntityFieldPair(PortalFields.PortalId, PortalExternalAccountFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalEntity and PortalMenuEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation PortalMenuEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "PortalMenu", true);
				relation.AddEntityFieldPair(PortalFields.PortalId, PortalMenuFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalEntity and PortalPaymentProviderEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation PortalPaymentProviderEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "PortalPaymentProvider", true);
				relation.AddEntityFieldPair(PortalFields.PortalId, PortalPaymentProviderFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalEntity and PortalPricePartEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation PortalPricePartEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "PortalPricePart", true);
				relation.AddEntityFieldPair(PortalFields.PortalId, PortalPricePartFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalEntity and PortalProductEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation PortalProductEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "PortalProduct", true);
				relation.AddEntityFieldPair(PortalFields.PortalId, PortalProductFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalEntity and PortalThemeEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation PortalThemeEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "PortalTheme", true);
				relation.AddEntityFieldPair(PortalFields.PortalId, PortalThemeFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalEntity and PortalWatermarkEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation PortalWatermarkEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "PortalWatermark", true);
				relation.AddEntityFieldPair(PortalFields.PortalId, PortalWatermarkFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalEntity and PricePartEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation PricePartEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "PricePart", true);
				relation.AddEntityFieldPair(PortalFields.PortalId, PricePartFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalEntity and PrintStationPortalEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation PrintStationPortalEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "PrintStationPortal", true);
				relation.AddEntityFieldPair(PortalFields.PortalId, PrintStationPortalFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalEntity and PrintStationStaffPortalEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation PrintStationStaffPortalEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "PrintStationStaffPortal", true);
				relation.AddEntityFieldPair(PortalFields.PortalId, PrintStationStaffPortalFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalEntity and ProductEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation ProductEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "Product", true);
				relation.AddEntityFieldPair(PortalFields.PortalId, ProductFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalEntity and ProductControlItemEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation ProductControlItemEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "ProductControlItem", true);
				relation.AddEntityFieldPair(PortalFields.PortalId, ProductControlItemFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalEntity and ProductElementEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation ProductElementEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "ProductElement", true);
				relation.AddEntityFieldPair(PortalFields.PortalId, ProductElementFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalEntity and ReportQueryEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation ReportQueryEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "ReportQuery", true);
				relation.AddEntityFieldPair(PortalFields.PortalId, ReportQueryFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalEntity and SecurityGroupEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation SecurityGroupEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "SecurityGroup", true);
				relation.AddEntityFieldPair(PortalFields.PortalId, SecurityGroupFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalEntity and TemplateLibraryEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation TemplateLibraryEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "TemplateLibrary", true);
				relation.AddEntityFieldPair(PortalFields.PortalId, TemplateLibraryFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalEntity and WebsiteEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation WebsiteEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "Website", true);
				relation.AddEntityFieldPair(PortalFields.PortalId, WebsiteFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalEntity and MembershipProviderEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation MembershipProviderEntityUsingMembershipProviderName
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "MembershipProvider", false);
				relation.AddEntityFieldPair(MembershipProviderFields.MembershipProviderName, PortalFields.MembershipProviderName);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalEntity and OrderNumberEntity over the OneToOne relation.</summary>
		public virtual IEntityRelation OrderNumberEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToOne, "OrderNumber", true);
				relation.AddEntityFieldPair(PortalFields.PortalId, OrderNumberFields.PortalId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: PortalDeliveryTemplate.</summary>
	public partial class PortalDeliveryTemplateRelations
	{
		/// <summary>Gets all relations of the PortalDeliveryTemplateEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PortalEntityUsingPortalId);
			toReturn.Add(this.DeliveryTemplateEntityUsingDeliveryTemplateId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between PortalDeliveryTemplateEntity and PortalEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation PortalEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(PortalFields.PortalId, PortalDeliveryTemplateFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalDeliveryTemplateEntity and DeliveryTemplateEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation DeliveryTemplateEntityUsingDeliveryTemplateId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "DeliveryTemplate", false);
				relation.AddEntityFieldPair(DeliveryTemplateFields.DeliveryTemplateId, PortalDeliveryTemplateFields.DeliveryTemplateId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: PortalDeliveryType.</summary>
	public partial class PortalDeliveryTypeRelations
	{
		/// <summary>Gets all relations of the PortalDeliveryTypeEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PortalEntityUsingPortalId);
			toReturn.Add(this.DeliveryTypeEntityUsingDeliveryTypeId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between PortalDeliveryTypeEntity and PortalEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation PortalEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(PortalFields.PortalId, PortalDeliveryTypeFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalDeliveryTypeEntity and DeliveryTypeEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation DeliveryTypeEntityUsingDeliveryTypeId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "DeliveryType", false);
				relation.AddEntityFieldPair(DeliveryTypeFields.DeliveryTypeId, PortalDeliveryTypeFields.DeliveryTypeId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: PortalExternalAccount.</summary>
	public partial class PortalExternalAccountRelations
	{
		/// <summary>Gets all relations of the PortalExternalAccountEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PortalEntityUsingPortalId);
			toReturn.Add(this.ExternalAccountEntityUsingExternalAccountId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between PortalExternalAccountEntity and PortalEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation PortalEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(PortalFields.PortalId, PortalExternalAccountFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalExternalAccountEntity and ExternalAccountEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation ExternalAccountEntityUsingExternalAccountId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "ExternalAccount", false);
				relation.AddEntityFieldPair(ExternalAccountFields.ExternalAccountId, PortalExternalAccountFields.ExternalAccountId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: PortalMenu.</summary>
	public partial class PortalMenuRelations
	{
		/// <summary>Gets all relations of the PortalMenuEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PortalEntityUsingPortalId);
			toReturn.Add(this.MenuEntityUsingMenuId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between PortalMenuEntity and PortalEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation PortalEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(PortalFields.PortalId, PortalMenuFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalMenuEntity and MenuEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation MenuEntityUsingMenuId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(MenuFields.MenuId, PortalMenuFields.MenuId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: PortalPaymentProvider.</summary>
	public partial class PortalPaymentProviderRelations
	{
		/// <summary>Gets all relations of the PortalPaymentProviderEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PortalEntityUsingPortalId);
			toReturn.Add(this.PaymentProviderEntityUsingPaymentProviderId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between PortalPaymentProviderEntity and PortalEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation PortalEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(PortalFields.PortalId, PortalPaymentProviderFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalPaymentProviderEntity and PaymentProviderEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation PaymentProviderEntityUsingPaymentProviderId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(PaymentProviderFields.PaymentProviderId, PortalPaymentProviderFields.PaymentProviderId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: PortalPricePart.</summary>
	public partial class PortalPricePartRelations
	{
		/// <summary>Gets all relations of the PortalPricePartEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PortalEntityUsingPortalId);
			toReturn.Add(this.PricePartEntityUsingPricePartId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between PortalPricePartEntity and PortalEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation PortalEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "Portal", false);
				relation.AddEntityFieldPair(PortalFields.PortalId, PortalPricePartFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalPricePartEntity and PricePartEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation PricePartEntityUsingPricePartId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "PricePart", false);
				relation.AddEntityFieldPair(PricePartFields.PricePartId, PortalPricePartFields.PricePartId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: PortalProduct.</summary>
	public partial class PortalProductRelations
	{
		/// <summary>Gets all relations of the PortalProductEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PortalEntityUsingPortalId);
			toReturn.Add(this.ProductEntityUsingProductId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between PortalProductEntity and PortalEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation PortalEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(PortalFields.PortalId, PortalProductFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalProductEntity and ProductEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation ProductEntityUsingProductId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "Product", false);
				relation.AddEntityFieldPair(ProductFields.ProductId, PortalProductFields.ProductId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: PortalTheme.</summary>
	public partial class PortalThemeRelations
	{
		/// <summary>Gets all relations of the PortalThemeEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PortalEntityUsingPortalId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between PortalThemeEntity and PortalEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation PortalEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(PortalFields.PortalId, PortalThemeFields.PortalId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: PortalWatermark.</summary>
	public partial class PortalWatermarkRelations
	{
		/// <summary>Gets all relations of the PortalWatermarkEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PortalEntityUsingPortalId);
			toReturn.Add(this.WatermarkEntityUsingWatermarkId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between PortalWatermarkEntity and PortalEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation PortalEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(PortalFields.PortalId, PortalWatermarkFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PortalWatermarkEntity and WatermarkEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation WatermarkEntityUsingWatermarkId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(WatermarkFields.WatermarkId, PortalWatermarkFields.WatermarkId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: PricePart.</summary>
	public partial class PricePartRelations
	{
		/// <summary>Gets all relations of the PricePartEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PortalEntityUsingPortalId);
			toReturn.Add(this.PortalPricePartEntityUsingPricePartId);
			toReturn.Add(this.PriceSectionEntityUsingPriceSectionId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between PricePartEntity and PortalEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation PortalEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(PortalFields.PortalId, PricePartFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PricePartEntity and PortalPricePartEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation PortalPricePartEntityUsingPricePartId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "", true);
				relation.AddEntityFieldPair(PricePartFields.PricePartId, PortalPricePartFields.PricePartId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PricePartEntity and PriceSectionEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation PriceSectionEntityUsingPriceSectionId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "PriceSection", false);
				relation.AddEntityFieldPair(PriceSectionFields.PriceSectionId, PricePartFields.PriceSectionId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: PriceQuote.</summary>
	public partial class PriceQuoteRelations
	{
		/// <summary>Gets all relations of the PriceQuoteEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.OrderDetailEntityUsingOrderDetailId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between PriceQuoteEntity and OrderDetailEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation OrderDetailEntityUsingOrderDetailId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(OrderDetailFields.OrderDetailId, PriceQuoteFields.OrderDetailId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: PriceSection.</summary>
	public partial class PriceSectionRelations
	{
		/// <summary>Gets all relations of the PriceSectionEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PricePartEntityUsingPriceSectionId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between PriceSectionEntity and PricePartEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation PricePartEntityUsingPriceSectionId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "", true);
				relation.AddEntityFieldPair(PriceSectionFields.PriceSectionId, PricePartFields.PriceSectionId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: PrintLocation.</summary>
	public partial class PrintLocationRelations
	{
		/// <summary>Gets all relations of the PrintLocationEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			return toReturn;
		}
	}

	/// <summary>Implements the relations factory for the entity: PrintStationPortal.</summary>
	public partial class PrintStationPortalRelations
	{
		/// <summary>Gets all relations of the PrintStationPortalEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PortalEntityUsingPortalId);
			toReturn.Add(this.PrintstationEntityUsingPrintStationId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between PrintStationPortalEntity and PortalEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation PortalEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(PortalFields.PortalId, PrintStationPortalFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PrintStationPortalEntity and PrintstationEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation PrintstationEntityUsingPrintStationId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(PrintstationFields.PrintstationId, PrintStationPortalFields.PrintStationId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: PrintStationStaffPortal.</summary>
	public partial class PrintStationStaffPortalRelations
	{
		/// <summary>Gets all relations of the PrintStationStaffPortalEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PortalEntityUsingPortalId);
			toReturn.Add(this.UserEntityUsingUserId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between PrintStationStaffPortalEntity and PortalEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation PortalEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "Portal", false);
				relation.AddEntityFieldPair(PortalFields.PortalId, PrintStationStaffPortalFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PrintStationStaffPortalEntity and UserEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation UserEntityUsingUserId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "User", false);
				relation.AddEntityFieldPair(UserFields.UserId, PrintStationStaffPortalFields.UserId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: PrintedTracking.</summary>
	public partial class PrintedTrackingRelations
	{
		/// <summary>Gets all relations of the PrintedTrackingEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.OrderDetailEntityUsingOrderDetailId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between PrintedTrackingEntity and OrderDetailEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation OrderDetailEntityUsingOrderDetailId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(OrderDetailFields.OrderDetailId, PrintedTrackingFields.OrderDetailId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: Printstation.</summary>
	public partial class PrintstationRelations
	{
		/// <summary>Gets all relations of the PrintstationEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PrintStationPortalEntityUsingPrintStationId);
			toReturn.Add(this.OrderStatusTrackingEntityUsingPrinstationId);
			toReturn.Add(this.OrderDetailEntityUsingPrintstationId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between PrintstationEntity and PrintStationPortalEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation PrintStationPortalEntityUsingPrintStationId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "", true);
				relation.AddEntityFieldPair(PrintstationFields.PrintstationId, PrintStationPortalFields.PrintStationId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PrintstationEntity and OrderStatusTrackingEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation OrderStatusTrackingEntityUsingPrinstationId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "", true);
				relation.AddEntityFieldPair(PrintstationFields.PrintstationId, OrderStatusTrackingFields.PrinstationId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between PrintstationEntity and OrderDetailEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation OrderDetailEntityUsingPrintstationId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "", true);
				relation.AddEntityFieldPair(PrintstationFields.PrintstationId, OrderDetailFields.PrintstationId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: Product.</summary>
	public partial class ProductRelations
	{
		/// <summary>Gets all relations of the ProductEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PortalEntityUsingPortalId);
			toReturn.Add(this.PortalProductEntityUsingProductId);
			toReturn.Add(this.DocumentEntityUsingProductId);
			toReturn.Add(this.OrderDetailEntityUsingProductId);
			toReturn.Add(this.BasketItemEntityUsingProductId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between ProductEntity and PortalEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation PortalEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(PortalFields.PortalId, ProductFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between ProductEntity and PortalProductEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation PortalProductEntityUsingProductId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "", true);
				relation.AddEntityFieldPair(ProductFields.ProductId, PortalProductFields.ProductId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between ProductEntity and DocumentEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation DocumentEntityUsingProductId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "", true);
				relation.AddEntityFieldPair(ProductFields.ProductId, DocumentFields.ProductId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between ProductEntity and OrderDetailEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation OrderDetailEntityUsingProductId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "", true);
				relation.AddEntityFieldPair(ProductFields.ProductId, OrderDetailFields.ProductId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between ProductEntity and BasketItemEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation BasketItemEntityUsingProductId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "", true);
				relation.AddEntityFieldPair(ProductFields.ProductId, BasketItemFields.ProductId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: ProductControl.</summary>
	public partial class ProductControlRelations
	{
		/// <summary>Gets all relations of the ProductControlEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.ProductControlControlItemEntityUsingControlId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between ProductControlEntity and ProductControlControlItemEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation ProductControlControlItemEntityUsingControlId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "ProductControlControlItem", true);
				relation.AddEntityFieldPair(ProductControlFields.ControlId, ProductControlControlItemFields.ControlId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: ProductControlControlItem.</summary>
	public partial class ProductControlControlItemRelations
	{
		/// <summary>Gets all relations of the ProductControlControlItemEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.ProductControlEntityUsingControlId);
			toReturn.Add(this.ProductControlItemEntityUsingControlItemId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between ProductControlControlItemEntity and ProductControlEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation ProductControlEntityUsingControlId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "ProductControl", false);
				relation.AddEntityFieldPair(ProductControlFields.ControlId, ProductControlControlItemFields.ControlId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between ProductControlControlItemEntity and ProductControlItemEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation ProductControlItemEntityUsingControlItemId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(ProductControlItemFields.ControlItemId, ProductControlControlItemFields.ControlItemId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: ProductControlItem.</summary>
	public partial class ProductControlItemRelations
	{
		/// <summary>Gets all relations of the ProductControlItemEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PortalEntityUsingPortalId);
			toReturn.Add(this.ProductControlControlItemEntityUsingControlItemId);
			toReturn.Add(this.ProductControlItemElementEntityUsingControlItemId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between ProductControlItemEntity and PortalEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation PortalEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(PortalFields.PortalId, ProductControlItemFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between ProductControlItemEntity and ProductControlControlItemEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation ProductControlControlItemEntityUsingControlItemId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "", true);
				relation.AddEntityFieldPair(ProductControlItemFields.ControlItemId, ProductControlControlItemFields.ControlItemId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between ProductControlItemEntity and ProductControlItemElementEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation ProductControlItemElementEntityUsingControlItemId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "", true);
				relation.AddEntityFieldPair(ProductControlItemFields.ControlItemId, ProductControlItemElementFields.ControlItemId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: ProductControlItemElement.</summary>
	public partial class ProductControlItemElementRelations
	{
		/// <summary>Gets all relations of the ProductControlItemElementEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.ProductElementEntityUsingElementId);
			toReturn.Add(this.ProductControlItemEntityUsingControlItemId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between ProductControlItemElementEntity and ProductElementEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation ProductElementEntityUsingElementId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(ProductElementFields.ElementId, ProductControlItemElementFields.ElementId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between ProductControlItemElementEntity and ProductControlItemEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation ProductControlItemEntityUsingControlItemId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "ProductControlItem", false);
				relation.AddEntityFieldPair(ProductControlItemFields.ControlItemId, ProductControlItemElementFields.ControlItemId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: ProductElement.</summary>
	public partial class ProductElementRelations
	{
		/// <summary>Gets all relations of the ProductElementEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PortalEntityUsingPortalId);
			toReturn.Add(this.ProductControlItemElementEntityUsingElementId);
			toReturn.Add(this.ProductElementControlElementEntityUsingElementId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between ProductElementEntity and PortalEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation PortalEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(PortalFields.PortalId, ProductElementFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between ProductElementEntity and ProductControlItemElementEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation ProductControlItemElementEntityUsingElementId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "", true);
				relation.AddEntityFieldPair(ProductElementFields.ElementId, ProductControlItemElementFields.ElementId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between ProductElementEntity and ProductElementControlElementEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation ProductElementControlElementEntityUsingElementId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "", true);
				relation.AddEntityFieldPair(ProductElementFields.ElementId, ProductElementControlElementFields.ElementId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: ProductElementControl.</summary>
	public partial class ProductElementControlRelations
	{
		/// <summary>Gets all relations of the ProductElementControlEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.ProductElementControlElementEntityUsingElementControlId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between ProductElementControlEntity and ProductElementControlElementEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation ProductElementControlElementEntityUsingElementControlId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "ProductElementControlElement", true);
				relation.AddEntityFieldPair(ProductElementControlFields.ElementControlId, ProductElementControlElementFields.ElementControlId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: ProductElementControlElement.</summary>
	public partial class ProductElementControlElementRelations
	{
		/// <summary>Gets all relations of the ProductElementControlElementEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.ProductElementControlEntityUsingElementControlId);
			toReturn.Add(this.ProductElementEntityUsingElementId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between ProductElementControlElementEntity and ProductElementControlEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation ProductElementControlEntityUsingElementControlId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "ProductElementControl", false);
				relation.AddEntityFieldPair(ProductElementControlFields.ElementControlId, ProductElementControlElementFields.ElementControlId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between ProductElementControlElementEntity and ProductElementEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation ProductElementEntityUsingElementId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(ProductElementFields.ElementId, ProductElementControlElementFields.ElementId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: ReportQuery.</summary>
	public partial class ReportQueryRelations
	{
		/// <summary>Gets all relations of the ReportQueryEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PortalEntityUsingPortalId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between ReportQueryEntity and PortalEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation PortalEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(PortalFields.PortalId, ReportQueryFields.PortalId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: RoleLibrary.</summary>
	public partial class RoleLibraryRelations
	{
		/// <summary>Gets all relations of the RoleLibraryEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.LibraryEntityUsingLibraryId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between RoleLibraryEntity and LibraryEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation LibraryEntityUsingLibraryId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "Library", false);
				relation.AddEntityFieldPair(LibraryFields.LibraryId, RoleLibraryFields.LibraryId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: Rule.</summary>
	public partial class RuleRelations
	{
		/// <summary>Gets all relations of the RuleEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			return toReturn;
		}
	}

	/// <summary>Implements the relations factory for the entity: SecurityGroup.</summary>
	public partial class SecurityGroupRelations
	{
		/// <summary>Gets all relations of the SecurityGroupEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PortalEntityUsingPortalId);
			toReturn.Add(this.SecurityGroupNameEntityUsingSecurityGroupName);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between SecurityGroupEntity and PortalEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation PortalEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(PortalFields.PortalId, SecurityGroupFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between SecurityGroupEntity and SecurityGroupNameEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation SecurityGroupNameEntityUsingSecurityGroupName
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(SecurityGroupNameFields.SecurityGroupName, SecurityGroupFields.SecurityGroupName);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: SecurityGroupName.</summary>
	public partial class SecurityGroupNameRelations
	{
		/// <summary>Gets all relations of the SecurityGroupNameEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.SecurityGroupEntityUsingSecurityGroupName);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between SecurityGroupNameEntity and SecurityGroupEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation SecurityGroupEntityUsingSecurityGroupName
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "", true);
				relation.AddEntityFieldPair(SecurityGroupNameFields.SecurityGroupName, SecurityGroupFields.SecurityGroupName);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: TemplateLibrary.</summary>
	public partial class TemplateLibraryRelations
	{
		/// <summary>Gets all relations of the TemplateLibraryEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PortalEntityUsingPortalId);
			toReturn.Add(this.UserTemplateLibraryEntityUsingTemplateLibraryId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between TemplateLibraryEntity and PortalEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation PortalEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(PortalFields.PortalId, TemplateLibraryFields.PortalId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between TemplateLibraryEntity and UserTemplateLibraryEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation UserTemplateLibraryEntityUsingTemplateLibraryId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "", true);
				relation.AddEntityFieldPair(TemplateLibraryFields.TemplateLibraryId, UserTemplateLibraryFields.TemplateLibraryId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: User.</summary>
	public partial class UserRelations
	{
		/// <summary>Gets all relations of the UserEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.JobTicketTrackingEntityUsingUserId);
			toReturn.Add(this.PrintStationStaffPortalEntityUsingUserId);
			toReturn.Add(this.DeliveryTemplateEntityUsingDeliveryTemplateId);
			toReturn.Add(this.DocumentEntityUsingUploadedBy);
			toReturn.Add(this.LibraryEntityUsingOwnerId);
			toReturn.Add(this.OrderEntityUsingApprovedBy);
			toReturn.Add(this.OrderEntityUsingUserId);
			toReturn.Add(this.OrderPriceTrackingEntityUsingUserId);
			toReturn.Add(this.OrderStatusTrackingEntityUsingUserId);
			toReturn.Add(this.UserLibraryEntityUsingUserId);
			toReturn.Add(this.UserMediaTemplateEntityUsingUserId);
			toReturn.Add(this.UserTemplateLibraryEntityUsingUserId);
			toReturn.Add(this.BasketEntityUsingUserId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between UserEntity and JobTicketTrackingEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation JobTicketTrackingEntityUsingUserId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "JobTicketTracking", true);
				relation.AddEntityFieldPair(UserFields.UserId, JobTicketTrackingFields.UserId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between UserEntity and PrintStationStaffPortalEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation PrintStationStaffPortalEntityUsingUserId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "PrintStationStaffPortal", true);
				relation.AddEntityFieldPair(UserFields.UserId, PrintStationStaffPortalFields.UserId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between UserEntity and DeliveryTemplateEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation DeliveryTemplateEntityUsingDeliveryTemplateId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "DeliveryTemplate", false);
				relation.AddEntityFieldPair(DeliveryTemplateFields.DeliveryTemplateId, UserFields.DeliveryTemplateId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between UserEntity and DocumentEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation DocumentEntityUsingUploadedBy
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "Document", true);
				relation.AddEntityFieldPair(UserFields.UserId, DocumentFields.UploadedBy);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between UserEntity and LibraryEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation LibraryEntityUsingOwnerId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "Library", true);
				relation.AddEntityFieldPair(UserFields.UserId, LibraryFields.OwnerId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between UserEntity and OrderEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation OrderEntityUsingApprovedBy
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "Order_", true);
				relation.AddEntityFieldPair(UserFields.UserId, OrderFields.ApprovedBy);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between UserEntity and OrderEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation OrderEntityUsingUserId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "Order", true);
				relation.AddEntityFieldPair(UserFields.UserId, OrderFields.UserId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between UserEntity and OrderPriceTrackingEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation OrderPriceTrackingEntityUsingUserId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "OrderPriceTracking", true);
				relation.AddEntityFieldPair(UserFields.UserId, OrderPriceTrackingFields.UserId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between UserEntity and OrderStatusTrackingEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation OrderStatusTrackingEntityUsingUserId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "OrderStatusTracking", true);
				relation.AddEntityFieldPair(UserFields.UserId, OrderStatusTrackingFields.UserId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between UserEntity and UserLibraryEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation UserLibraryEntityUsingUserId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "UserLibrary", true);
				relation.AddEntityFieldPair(UserFields.UserId, UserLibraryFields.UserId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between UserEntity and UserMediaTemplateEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation UserMediaTemplateEntityUsingUserId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "UserMediaTemplate", true);
				relation.AddEntityFieldPair(UserFields.UserId, UserMediaTemplateFields.UserId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between UserEntity and UserTemplateLibraryEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation UserTemplateLibraryEntityUsingUserId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "UserTemplateLibrary", true);
				relation.AddEntityFieldPair(UserFields.UserId, UserTemplateLibraryFields.UserId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between UserEntity and BasketEntity over the OneToOne relation.</summary>
		public virtual IEntityRelation BasketEntityUsingUserId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToOne, "Basket", true);
				relation.AddEntityFieldPair(UserFields.UserId, BasketFields.UserId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: UserDefaultLibrary.</summary>
	public partial class UserDefaultLibraryRelations
	{
		/// <summary>Gets all relations of the UserDefaultLibraryEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.LibraryEntityUsingLibraryId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between UserDefaultLibraryEntity and LibraryEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation LibraryEntityUsingLibraryId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(LibraryFields.LibraryId, UserDefaultLibraryFields.LibraryId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: UserLibrary.</summary>
	public partial class UserLibraryRelations
	{
		/// <summary>Gets all relations of the UserLibraryEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.UserEntityUsingUserId);
			toReturn.Add(this.LibraryEntityUsingLibraryId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between UserLibraryEntity and UserEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation UserEntityUsingUserId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "User", false);
				relation.AddEntityFieldPair(UserFields.UserId, UserLibraryFields.UserId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between UserLibraryEntity and LibraryEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation LibraryEntityUsingLibraryId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "Library", false);
				relation.AddEntityFieldPair(LibraryFields.LibraryId, UserLibraryFields.LibraryId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: UserMediaTemplate.</summary>
	public partial class UserMediaTemplateRelations
	{
		/// <summary>Gets all relations of the UserMediaTemplateEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.UserEntityUsingUserId);
			toReturn.Add(this.MediaTemplateEntityUsingMediaTemplateId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between UserMediaTemplateEntity and UserEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation UserEntityUsingUserId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(UserFields.UserId, UserMediaTemplateFields.UserId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between UserMediaTemplateEntity and MediaTemplateEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation MediaTemplateEntityUsingMediaTemplateId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(MediaTemplateFields.MediaTemplateId, UserMediaTemplateFields.MediaTemplateId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: UserTemplateLibrary.</summary>
	public partial class UserTemplateLibraryRelations
	{
		/// <summary>Gets all relations of the UserTemplateLibraryEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.UserEntityUsingUserId);
			toReturn.Add(this.TemplateLibraryEntityUsingTemplateLibraryId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between UserTemplateLibraryEntity and UserEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation UserEntityUsingUserId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(UserFields.UserId, UserTemplateLibraryFields.UserId);
				return relation;
			}
		}

		/// <summary>Returns a new IEntityRelation object, between UserTemplateLibraryEntity and TemplateLibraryEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation TemplateLibraryEntityUsingTemplateLibraryId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(TemplateLibraryFields.TemplateLibraryId, UserTemplateLibraryFields.TemplateLibraryId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: Watermark.</summary>
	public partial class WatermarkRelations
	{
		/// <summary>Gets all relations of the WatermarkEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PortalWatermarkEntityUsingWatermarkId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between WatermarkEntity and PortalWatermarkEntity over the OneToMany relation.</summary>
		public virtual IEntityRelation PortalWatermarkEntityUsingWatermarkId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.OneToMany, "", true);
				relation.AddEntityFieldPair(WatermarkFields.WatermarkId, PortalWatermarkFields.WatermarkId);
				return relation;
			}
		}
	}

	/// <summary>Implements the relations factory for the entity: Website.</summary>
	public partial class WebsiteRelations
	{
		/// <summary>Gets all relations of the WebsiteEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PortalEntityUsingPortalId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between WebsiteEntity and PortalEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation PortalEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(PortalFields.PortalId, WebsiteFields.PortalId);
				return relation;
			}
		}
	}
}

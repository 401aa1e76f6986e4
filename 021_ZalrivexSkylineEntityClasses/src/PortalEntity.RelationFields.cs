/*
 * Links a Portal entity to its related entities by relation name, in two ways:
 * SetRelatedEntityProperty places an already loaded related entity onto the matching property or
 * collection, and GetRelationsForField builds the RelationCollection describing the join path
 * needed to reach that same field. Both switches use the same set of name strings, so a relation
 * added or renamed in one needs a matching case in the other, or fetching and attaching will
 * disagree. Plain names map to a single relation. The "CollectionVia" names are many-to-many views
 * reached through an intermediate entity, built from two chained relations and kept read-only
 * except while the setter adds to them. CheckOneWayRelations declares no one-way relations of its
 * own and defers to the base class.
 */
using System.ComponentModel;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace Zalrivex.Skyline.EntityClasses
{
	/// <summary>
	/// Entity class which represents the entity 'Portal'.<br/><br/>
	/// </summary>
	public partial class PortalEntity : CommonEntityBase, System.Runtime.Serialization.ISerializable
	{

		/// <inheritdoc/>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public override void SetRelatedEntityProperty(string propertyName, IEntity2 entity)
		{
			// Matching is an exact, case-sensitive string comparison against the relation names
			// below. The cast in each case throws InvalidCastException when the entity passed in
			// is not of the type that the named relation expects.
			switch(propertyName)
			{
				// MembershipProvider holds a single reference, so the entity is assigned and
				// replaces any current value instead of being added to a collection.
				case "MembershipProvider":
					this.MembershipProvider = (MembershipProviderEntity)entity;
					break;
				// Each case from here through Website is a one-to-many collection. The entity is
				// appended with Add, so repeated calls grow the collection rather than replacing
				// an earlier entry.
				case "Basket":
					this.Basket.Add((BasketEntity)entity);
					break;
				case "Configuration":
					this.Configuration.Add((ConfigurationEntity)entity);
					break;
				case "DeliveryTemplate":
					this.DeliveryTemplate.Add((DeliveryTemplateEntity)entity);
					break;
				case "EmailTemplate":
					this.EmailTemplate.Add((EmailTemplateEntity)entity);
					break;
				case "ExternalAccount":
					this.ExternalAccount.Add((ExternalAccountEntity)entity);
					break;
				case "JobTicketTracking":
					this.JobTicketTracking.Add((JobTicketTrackingEntity)entity);
					break;
				case "Language":
					this.Language.Add((LanguageEntity)entity);
					break;
				case "Localisation":
					this.Localisation.Add((LocalisationEntity)entity);
					break;
				case "Order":
					this.Order.Add((OrderEntity)entity);
					break;
				case "OrderDetailStatus":
					this.OrderDetailStatus.Add((OrderDetailStatusEntity)entity);
					break;
				case "PortalDeliveryTemplate":
					this.PortalDeliveryTemplate.Add((PortalDeliveryTemplateEntity)entity);
					break;
				case "PortalDeliveryType":
					this.PortalDeliveryType.Add((PortalDeliveryTypeEntity)entity);
					break;
				case "PortalExternalAccount":
					this.PortalExternalAccount.Add((PortalExternalAccountEntity)entity);
					break;
				case "PortalMenu":
					this.PortalMenu.Add((PortalMenuEntity)entity);
					break;
				case "PortalPaymentProvider":
					this.PortalPaymentProvider.Add((PortalPaymentProviderEntity)entity);
					break;
				case "PortalPricePart":
					this.PortalPricePart.Add((PortalPricePartEntity)entity);
					break;
				case "PortalProduct":
					this.PortalProduct.Add((PortalProductEntity)entity);
					break;
				case "PortalTheme":
					this.PortalTheme.Add((PortalThemeEntity)entity);
					break;
				case "PortalWatermark":
					this.PortalWatermark.Add((PortalWatermarkEntity)entity);
					break;
				case "PricePart":
					this.PricePart.Add((PricePartEntity)entity);
					break;
				case "PrintStationPortal":
					this.PrintStationPortal.Add((PrintStationPortalEntity)entity);
					break;
				case "PrintStationStaffPortal":
					this.PrintStationStaffPortal.Add((PrintStationStaffPortalEntity)entity);
					break;
				case "Product":
					this.Product.Add((ProductEntity)entity);
					break;
				case "ProductControlItem":
					this.ProductControlItem.Add((ProductControlItemEntity)entity);
					break;
				case "ProductElement":
					this.ProductElement.Add((ProductElementEntity)entity);
					break;
				case "ReportQuery":
					this.ReportQuery.Add((ReportQueryEntity)entity);
					break;
				case "SecurityGroup":
					this.SecurityGroup.Add((SecurityGroupEntity)entity);
					break;
				case "TemplateLibrary":
					this.TemplateLibrary.Add((TemplateLibraryEntity)entity);
					break;
				case "Website":
					this.Website.Add((WebsiteEntity)entity);
					break;
				// From here through WatermarkCollectionViaPortalWatermark, each collection is a
				// many-to-many view over an intermediate entity. It is read-only, so it is
				// unlocked just long enough to add the entity and then locked again, leaving it
				// read-only for every other caller.
				case "ConfigurationDataTypeCollectionViaConfiguration":
					this.ConfigurationDataTypeCollectionViaConfiguration.IsReadOnly = false;
					this.ConfigurationDataTypeCollectionViaConfiguration.Add((ConfigurationDataTypeEntity)entity);
					this.ConfigurationDataTypeCollectionViaConfiguration.IsReadOnly = true;
					break;
				case "DeliveryTemplateCollectionViaPortalDeliveryTemplate":
					this.DeliveryTemplateCollectionViaPortalDeliveryTemplate.IsReadOnly = false;
					this.DeliveryTemplateCollectionViaPortalDeliveryTemplate.Add((DeliveryTemplateEntity)entity);
					this.DeliveryTemplateCollectionViaPortalDeliveryTemplate.IsReadOnly = true;
					break;
				case "DeliveryTypeCollectionViaPortalDeliveryType":
					this.DeliveryTypeCollectionViaPortalDeliveryType.IsReadOnly = false;
					this.DeliveryTypeCollectionViaPortalDeliveryType.Add((DeliveryTypeEntity)entity);
					this.DeliveryTypeCollectionViaPortalDeliveryType.IsReadOnly = true;
					break;
				case "ExternalAccountCollectionViaPortalExternalAccount":
					this.ExternalAccountCollectionViaPortalExternalAccount.IsReadOnly = false;
					this.ExternalAccountCollectionViaPortalExternalAccount.Add((ExternalAccountEntity)entity);
					this.ExternalAccountCollectionViaPortalExternalAccount.IsReadOnly = true;
					break;
				case "LanguageCollectionViaLocalisation":
					this.LanguageCollectionViaLocalisation.IsReadOnly = false;
					this.LanguageCollectionViaLocalisation.Add((LanguageEntity)entity);
					this.LanguageCollectionViaLocalisation.IsReadOnly = true;
					break;
				// The unlock, add and relock steps are repeated per collection rather than shared,
				// so a new many-to-many case must copy all three lines. Omitting the final one
				// leaves that view writable afterwards.
				case "MenuCollectionViaPortalMenu":
					this.MenuCollectionViaPortalMenu.IsReadOnly = false;
					this.MenuCollectionViaPortalMenu.Add((MenuEntity)entity);
					this.MenuCollectionViaPortalMenu.IsReadOnly = true;
					break;
				case "OrderCollectionViaJobTicketTracking":
					this.OrderCollectionViaJobTicketTracking.IsReadOnly = false;
					this.OrderCollectionViaJobTicketTracking.Add((OrderEntity)entity);
					this.OrderCollectionViaJobTicketTracking.IsReadOnly = true;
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
				case "PaymentProviderCollectionViaPortalPaymentProvider":
					this.PaymentProviderCollectionViaPortalPaymentProvider.IsReadOnly = false;
					this.PaymentProviderCollectionViaPortalPaymentProvider.Add((PaymentProviderEntity)entity);
					this.PaymentProviderCollectionViaPortalPaymentProvider.IsReadOnly = true;
					break;
				case "PricePartCollectionViaPortalPricePart":
					this.PricePartCollectionViaPortalPricePart.IsReadOnly = false;
					this.PricePartCollectionViaPortalPricePart.Add((PricePartEntity)entity);
					this.PricePartCollectionViaPortalPricePart.IsReadOnly = true;
					break;
				case "PriceSectionCollectionViaPricePart":
					this.PriceSectionCollectionViaPricePart.IsReadOnly = false;
					this.PriceSectionCollectionViaPricePart.Add((PriceSectionEntity)entity);
					this.PriceSectionCollectionViaPricePart.IsReadOnly = true;
					break;
				// The property name spells "Printstation" with a lower-case s, as does its entity
				// type. The case string has to match that spelling exactly or the entity is
				// ignored.
				case "PrintstationCollectionViaPrintStationPortal":
					this.PrintstationCollectionViaPrintStationPortal.IsReadOnly = false;
					this.PrintstationCollectionViaPrintStationPortal.Add((PrintstationEntity)entity);
					this.PrintstationCollectionViaPrintStationPortal.IsReadOnly = true;
					break;
				case "ProductCollectionViaPortalProduct":
					this.ProductCollectionViaPortalProduct.IsReadOnly = false;
					this.ProductCollectionViaPortalProduct.Add((ProductEntity)entity);
					this.ProductCollectionViaPortalProduct.IsReadOnly = true;
					break;
				case "SecurityGroupNameCollectionViaSecurityGroup":
					this.SecurityGroupNameCollectionViaSecurityGroup.IsReadOnly = false;
					this.SecurityGroupNameCollectionViaSecurityGroup.Add((SecurityGroupNameEntity)entity);
					this.SecurityGroupNameCollectionViaSecurityGroup.IsReadOnly = true;
					break;
				// Two separate user collections exist, one reached through PrintStationStaffPortal
				// and one through JobTicketTracking. Each name fills only its own collection, even
				// when the same UserEntity belongs in both.
				case "UserCollectionViaPrintStationStaffPortal":
					this.UserCollectionViaPrintStationStaffPortal.IsReadOnly = false;
					this.UserCollectionViaPrintStationStaffPortal.Add((UserEntity)entity);
					this.UserCollectionViaPrintStationStaffPortal.IsReadOnly = true;
					break;
				case "UserCollectionViaJobTicketTracking":
					this.UserCollectionViaJobTicketTracking.IsReadOnly = false;
					this.UserCollectionViaJobTicketTracking.Add((UserEntity)entity);
					this.UserCollectionViaJobTicketTracking.IsReadOnly = true;
					break;
				case "WatermarkCollectionViaPortalWatermark":
					this.WatermarkCollectionViaPortalWatermark.IsReadOnly = false;
					this.WatermarkCollectionViaPortalWatermark.Add((WatermarkEntity)entity);
					this.WatermarkCollectionViaPortalWatermark.IsReadOnly = true;
					break;
				// OrderNumber is single-valued like MembershipProvider, so it is assigned rather
				// than added. Its relation in GetRelationsForField joins on the portal id.
				case "OrderNumber":
					this.OrderNumber = (OrderNumberEntity)entity;
					break;
				// Unknown names fall through here and do nothing, so a misspelt or foreign
				// property name is dropped without an error.
				default:
					break;
			}
		}
	
		/// <inheritdoc/>
		public override RelationCollection GetRelationsForFieldOfType(string fieldName)
		{
			// Delegates to the static version, so code that only has the type, and no instance,
			// gets the same relations as a call through an entity.
			return GetRelationsForField(fieldName);
		}
		/// <summary>Gets the relation objects which represent the relation the fieldName specified.</summary>
		/// <returns>A new instance of type 'RelationCollection'</returns>
		public static RelationCollection GetRelationsForField(string fieldName)
		{
			// A fresh collection is built on every call, so callers can add to or change the
			// result without affecting later calls. An unrecognised field name returns this
			// collection empty rather than null.
			RelationCollection toReturn = new RelationCollection();
			switch(fieldName)
			{
				// This relation joins on MembershipProviderName rather than PortalId, unlike the
				// collection relations that follow.
				case "MembershipProvider":
					toReturn.Add(Relations.MembershipProviderEntityUsingMembershipProviderName);
					break;
				// Each case from here through Website adds a single relation from Portal to child
				// rows that refer to it by portal id, with no aliases because only one join is
				// needed.
				case "Basket":
					toReturn.Add(Relations.BasketEntityUsingPortalId);
					break;
				case "Configuration":
					toReturn.Add(Relations.ConfigurationEntityUsingPortalId);
					break;
				case "DeliveryTemplate":
					toReturn.Add(Relations.DeliveryTemplateEntityUsingPortalId);
					break;
				case "EmailTemplate":
					toReturn.Add(Relations.EmailTemplateEntityUsingPortalId);
					break;
				case "ExternalAccount":
					toReturn.Add(Relations.ExternalAccountEntityUsingPortalId);
					break;
				case "JobTicketTracking":
					toReturn.Add(Relations.JobTicketTrackingEntityUsingPortalId);
					break;
				case "Language":
					toReturn.Add(Relations.LanguageEntityUsingPortalId);
					break;
				case "Localisation":
					toReturn.Add(Relations.LocalisationEntityUsingPortalId);
					break;
				case "Order":
					toReturn.Add(Relations.OrderEntityUsingPortalId);
					break;
				case "OrderDetailStatus":
					toReturn.Add(Relations.OrderDetailStatusEntityUsingPortalId);
					break;
				case "PortalDeliveryTemplate":
					toReturn.Add(Relations.PortalDeliveryTemplateEntityUsingPortalId);
					break;
				case "PortalDeliveryType":
					toReturn.Add(Relations.PortalDeliveryTypeEntityUsingPortalId);
					break;
				case "PortalExternalAccount":
					toReturn.Add(Relations.PortalExternalAccountEntityUsingPortalId);
					break;
				case "PortalMenu":
					toReturn.Add(Relations.PortalMenuEntityUsingPortalId);
					break;
				case "PortalPaymentProvider":
					toReturn.Add(Relations.PortalPaymentProviderEntityUsingPortalId);
					break;
				case "PortalPricePart":
					toReturn.Add(Relations.PortalPricePartEntityUsingPortalId);
					break;
				case "PortalProduct":
					toReturn.Add(Relations.PortalProductEntityUsingPortalId);
					break;
				case "PortalTheme":
					toReturn.Add(Relations.PortalThemeEntityUsingPortalId);
					break;
				case "PortalWatermark":
					toReturn.Add(Relations.PortalWatermarkEntityUsingPortalId);
					break;
				case "PricePart":
					toReturn.Add(Relations.PricePartEntityUsingPortalId);
					break;
				case "PrintStationPortal":
					toReturn.Add(Relations.PrintStationPortalEntityUsingPortalId);
					break;
				case "PrintStationStaffPortal":
					toReturn.Add(Relations.PrintStationStaffPortalEntityUsingPortalId);
					break;
				case "Product":
					toReturn.Add(Relations.ProductEntityUsingPortalId);
					break;
				case "ProductControlItem":
					toReturn.Add(Relations.ProductControlItemEntityUsingPortalId);
					break;
				case "ProductElement":
					toReturn.Add(Relations.ProductElementEntityUsingPortalId);
					break;
				case "ReportQuery":
					toReturn.Add(Relations.ReportQueryEntityUsingPortalId);
					break;
				case "SecurityGroup":
					toReturn.Add(Relations.SecurityGroupEntityUsingPortalId);
					break;
				case "TemplateLibrary":
					toReturn.Add(Relations.TemplateLibraryEntityUsingPortalId);
					break;
				case "Website":
					toReturn.Add(Relations.WebsiteEntityUsingPortalId);
					break;
				// Two-hop path: the first relation joins Portal, aliased "PortalEntity__", to the
				// intermediate Configuration, aliased "Configuration_". The second starts from
				// that same "Configuration_" alias and reaches ConfigurationDataType with an empty
				// alias. The two alias strings must match exactly for the joins to chain.
				case "ConfigurationDataTypeCollectionViaConfiguration":
					toReturn.Add(Relations.ConfigurationEntityUsingPortalId, "PortalEntity__", "Configuration_", JoinHint.None);
					toReturn.Add(ConfigurationEntity.Relations.ConfigurationDataTypeEntityUsingDataType, "Configuration_", string.Empty, JoinHint.None);
					break;
				// Same two-hop pattern, with PortalDeliveryTemplate as the intermediate. Its alias
				// "PortalDeliveryTemplate_" is the end alias of the first join and the start alias
				// of the second.
				case "DeliveryTemplateCollectionViaPortalDeliveryTemplate":
					toReturn.Add(Relations.PortalDeliveryTemplateEntityUsingPortalId, "PortalEntity__", "PortalDeliveryTemplate_", JoinHint.None);
					toReturn.Add(PortalDeliveryTemplateEntity.Relations.DeliveryTemplateEntityUsingDeliveryTemplateId, "PortalDeliveryTemplate_", string.Empty, JoinHint.None);
					break;
				case "DeliveryTypeCollectionViaPortalDeliveryType":
					toReturn.Add(Relations.PortalDeliveryTypeEntityUsingPortalId, "PortalEntity__", "PortalDeliveryType_", JoinHint.None);
					toReturn.Add(PortalDeliveryTypeEntity.Relations.DeliveryTypeEntityUsingDeliveryTypeId, "PortalDeliveryType_", string.Empty, JoinHint.None);
					break;
				case "ExternalAccountCollectionViaPortalExternalAccount":
					toReturn.Add(Relations.PortalExternalAccountEntityUsingPortalId, "PortalEntity__", "PortalExternalAccount_", JoinHint.None);
					toReturn.Add(PortalExternalAccountEntity.Relations.ExternalAccountEntityUsingExternalAccountId, "PortalExternalAccount_", string.Empty, JoinHint.None);
					break;
				case "LanguageCollectionViaLocalisation":
					toReturn.Add(Relations.LocalisationEntityUsingPortalId, "PortalEntity__", "Localisation_", JoinHint.None);
					toReturn.Add(LocalisationEntity.Relations.LanguageEntityUsingLanguageId, "Localisation_", string.Empty, JoinHint.None);
					break;
				case "MenuCollectionViaPortalMenu":
					toReturn.Add(Relations.PortalMenuEntityUsingPortalId, "PortalEntity__", "PortalMenu_", JoinHint.None);
					toReturn.Add(PortalMenuEntity.Relations.MenuEntityUsingMenuId, "PortalMenu_", string.Empty, JoinHint.None);
					break;
				// The four JobTicketTracking cases (Order, OrderDetail, OrderDetailStatus and
				// User) share an identical first hop and alias. Only the second relation differs,
				// choosing which foreign key of JobTicketTracking leads to the target.
				case "OrderCollectionViaJobTicketTracking":
					toReturn.Add(Relations.JobTicketTrackingEntityUsingPortalId, "PortalEntity__", "JobTicketTracking_", JoinHint.None);
					toReturn.Add(JobTicketTrackingEntity.Relations.OrderEntityUsingOrderId, "JobTicketTracking_", string.Empty, JoinHint.None);
					break;
				case "OrderDetailCollectionViaJobTicketTracking":
					toReturn.Add(Relations.JobTicketTrackingEntityUsingPortalId, "PortalEntity__", "JobTicketTracking_", JoinHint.None);
					toReturn.Add(JobTicketTrackingEntity.Relations.OrderDetailEntityUsingOrderDetailId, "JobTicketTracking_", string.Empty, JoinHint.None);
					break;
				case "OrderDetailStatusCollectionViaJobTicketTracking":
					toReturn.Add(Relations.JobTicketTrackingEntityUsingPortalId, "PortalEntity__", "JobTicketTracking_", JoinHint.None);
					toReturn.Add(JobTicketTrackingEntity.Relations.OrderDetailStatusEntityUsingOrderDetailStatusId, "JobTicketTracking_", string.Empty, JoinHint.None);
					break;
				case "PaymentProviderCollectionViaPortalPaymentProvider":
					toReturn.Add(Relations.PortalPaymentProviderEntityUsingPortalId, "PortalEntity__", "PortalPaymentProvider_", JoinHint.None);
					toReturn.Add(PortalPaymentProviderEntity.Relations.PaymentProviderEntityUsingPaymentProviderId, "PortalPaymentProvider_", string.Empty, JoinHint.None);
					break;
				// PricePart is reached here through the PortalPricePart link entity. This path is
				// distinct from the direct PricePart case above, which joins PricePart rows on
				// their own portal id.
				case "PricePartCollectionViaPortalPricePart":
					toReturn.Add(Relations.PortalPricePartEntityUsingPortalId, "PortalEntity__", "PortalPricePart_", JoinHint.None);
					toReturn.Add(PortalPricePartEntity.Relations.PricePartEntityUsingPricePartId, "PortalPricePart_", string.Empty, JoinHint.None);
					break;
				// The intermediate here is PricePart itself, joined on its portal id, and the
				// second hop follows its PriceSectionId to PriceSection. PortalPricePart is not
				// involved, unlike the case just above.
				case "PriceSectionCollectionViaPricePart":
					toReturn.Add(Relations.PricePartEntityUsingPortalId, "PortalEntity__", "PricePart_", JoinHint.None);
					toReturn.Add(PricePartEntity.Relations.PriceSectionEntityUsingPriceSectionId, "PricePart_", string.Empty, JoinHint.None);
					break;
				case "PrintstationCollectionViaPrintStationPortal":
					toReturn.Add(Relations.PrintStationPortalEntityUsingPortalId, "PortalEntity__", "PrintStationPortal_", JoinHint.None);
					toReturn.Add(PrintStationPortalEntity.Relations.PrintstationEntityUsingPrintStationId, "PrintStationPortal_", string.Empty, JoinHint.None);
					break;
				case "ProductCollectionViaPortalProduct":
					toReturn.Add(Relations.PortalProductEntityUsingPortalId, "PortalEntity__", "PortalProduct_", JoinHint.None);
					toReturn.Add(PortalProductEntity.Relations.ProductEntityUsingProductId, "PortalProduct_", string.Empty, JoinHint.None);
					break;
				// The second hop joins on SecurityGroupName, a name column, rather than an id.
				case "SecurityGroupNameCollectionViaSecurityGroup":
					toReturn.Add(Relations.SecurityGroupEntityUsingPortalId, "PortalEntity__", "SecurityGroup_", JoinHint.None);
					toReturn.Add(SecurityGroupEntity.Relations.SecurityGroupNameEntityUsingSecurityGroupName, "SecurityGroup_", string.Empty, JoinHint.None);
					break;
				// The intermediate PrintStationStaffPortal supplies the UserId for the second hop.
				// The JobTicketTracking case below reaches users through a different table, so the
				// two collections can hold different users.
				case "UserCollectionViaPrintStationStaffPortal":
					toReturn.Add(Relations.PrintStationStaffPortalEntityUsingPortalId, "PortalEntity__", "PrintStationStaffPortal_", JoinHint.None);
					toReturn.Add(PrintStationStaffPortalEntity.Relations.UserEntityUsingUserId, "PrintStationStaffPortal_", string.Empty, JoinHint.None);
					break;
				case "UserCollectionViaJobTicketTracking":
					toReturn.Add(Relations.JobTicketTrackingEntityUsingPortalId, "PortalEntity__", "JobTicketTracking_", JoinHint.None);
					toReturn.Add(JobTicketTrackingEntity.Relations.UserEntityUsingUserId, "JobTicketTracking_", string.Empty, JoinHint.None);
					break;
				case "WatermarkCollectionViaPortalWatermark":
					toReturn.Add(Relations.PortalWatermarkEntityUsingPortalId, "PortalEntity__", "PortalWatermark_", JoinHint.None);
					toReturn.Add(PortalWatermarkEntity.Relations.WatermarkEntityUsingWatermarkId, "PortalWatermark_", string.Empty, JoinHint.None);
					break;
				// Single relation joining OrderNumber on the portal id, matching the single-valued
				// assignment in SetRelatedEntityProperty.
				case "OrderNumber":
					toReturn.Add(Relations.OrderNumberEntityUsingPortalId);
					break;
				default:
					break;
			}
			// For a two-hop name the collection holds two relations in join order; for a plain
			// name it holds one; otherwise it is empty.
			return toReturn;
		}
		
		/// <summary>
		/// Checks the one way relations of this entity. These are relations which are stored in separate objects, not as references in this entity. If they're not indicated
		/// as in memory, the current passed in relatedEntity is the one instance in memory and should be set, these relations cannot be updated by LLBLGen Pro.
		/// </summary>
		/// <param name="propertyName">The property name of the 1:1 relation to check.</param>
		/// <returns>indicating if the related entity is in memory, so can be updated</returns>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected override bool CheckOneWayRelations(string propertyName)
		{
			// Stays zero because this entity declares no one-way relations, so the count never
			// adds anything to the result.
			int numberOfOneWayRelations = 0;
			switch(propertyName)
			{
				// A null name asks whether any one-way relation exists. With the count at zero,
				// the answer comes entirely from base.CheckOneWayRelations(null).
				case null:
					return (numberOfOneWayRelations > 0) || base.CheckOneWayRelations(null);
				default:
					// Every named property is passed straight to the base class, since no relation
					// name is handled here.
					return base.CheckOneWayRelations(propertyName);
			}
		}
	}
}

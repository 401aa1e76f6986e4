using System.ComponentModel;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline;
using Zalrivex.Skyline.RelationClasses;

namespace Zalrivex.Skyline.EntityClasses
{
	/// <summary>
	/// Entity class which represents the entity 'Portal'.<br/><br/>
	/// </summary>
	public partial class PortalEntity : CommonEntityBase
		, ISerializable
	{
		#region Custom Methods
		/// <summary> Sets the related entity property to the entity specified. If the property is a collection, it will add the entity to that collection.</summary>
		/// <param name="relatedEntity">Entity to set as a related entity</param>
		/// <param name="fieldName">Name of field mapped onto the related entity.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SetRelatedEntity(IEntity2 relatedEntity, string fieldName)
		{
			// Each name here must match the field name the data layer passes in; a name with no
			// case falls through and nothing is linked, with no error raised.
			switch(fieldName)
			{
				case "MembershipProvider":
					// MembershipProvider is a single reference, not a collection, so it goes
					// through the sync setup that replaces the current value instead of adding to
					// a list.
					SetupSyncMembershipProvider(relatedEntity);
					break;
				case "Basket":
					// The cast throws InvalidCastException if the entity passed does not match the
					// field name, so callers must pair the name with the right entity type.
					this.Basket.Add((BasketEntity)relatedEntity);
					break;
				case "Configuration":
					this.Configuration.Add((ConfigurationEntity)relatedEntity);
					break;
				case "DeliveryTemplate":
					this.DeliveryTemplate.Add((DeliveryTemplateEntity)relatedEntity);
					break;
				case "EmailTemplate":
					this.EmailTemplate.Add((EmailTemplateEntity)relatedEntity);
					break;
				case "ExternalAccount":
					this.ExternalAccount.Add((ExternalAccountEntity)relatedEntity);
					break;
				case "JobTicketTracking":
					this.JobTicketTracking.Add((JobTicketTrackingEntity)relatedEntity);
					break;
				case "Language":
					this.Language.Add((LanguageEntity)relatedEntity);
					break;
				case "Localisation":
					this.Localisation.Add((LocalisationEntity)relatedEntity);
					break;
				case "Order":
					this.Order.Add((OrderEntity)relatedEntity);
					break;
				case "OrderDetailStatus":
					this.OrderDetailStatus.Add((OrderDetailStatusEntity)relatedEntity);
					break;
				case "PortalDeliveryTemplate":
					this.PortalDeliveryTemplate.Add((PortalDeliveryTemplateEntity)relatedEntity);
					break;
				case "PortalDeliveryType":
					this.PortalDeliveryType.Add((PortalDeliveryTypeEntity)relatedEntity);
					break;
				case "PortalExternalAccount":
					this.PortalExternalAccount.Add((PortalExternalAccountEntity)relatedEntity);
					break;
				case "PortalMenu":
					this.PortalMenu.Add((PortalMenuEntity)relatedEntity);
					break;
				case "PortalPaymentProvider":
					this.PortalPaymentProvider.Add((PortalPaymentProviderEntity)relatedEntity);
					break;
				case "PortalPricePart":
					this.PortalPricePart.Add((PortalPricePartEntity)relatedEntity);
					break;
				case "PortalProduct":
					this.PortalProduct.Add((PortalProductEntity)relatedEntity);
					break;
				case "PortalTheme":
					this.PortalTheme.Add((PortalThemeEntity)relatedEntity);
					break;
				case "PortalWatermark":
					this.PortalWatermark.Add((PortalWatermarkEntity)relatedEntity);
					break;
				case "PricePart":
					this.PricePart.Add((PricePartEntity)relatedEntity);
					break;
				case "PrintStationPortal":
					this.PrintStationPortal.Add((PrintStationPortalEntity)relatedEntity);
					break;
				case "PrintStationStaffPortal":
					this.PrintStationStaffPortal.Add((PrintStationStaffPortalEntity)relatedEntity);
					break;
				case "Product":
					this.Product.Add((ProductEntity)relatedEntity);
					break;
				case "ProductControlItem":
					this.ProductControlItem.Add((ProductControlItemEntity)relatedEntity);
					break;
				case "ProductElement":
					this.ProductElement.Add((ProductElementEntity)relatedEntity);
					break;
				case "ReportQuery":
					this.ReportQuery.Add((ReportQueryEntity)relatedEntity);
					break;
				case "SecurityGroup":
					this.SecurityGroup.Add((SecurityGroupEntity)relatedEntity);
					break;
				case "TemplateLibrary":
					this.TemplateLibrary.Add((TemplateLibraryEntity)relatedEntity);
					break;
				case "Website":
					this.Website.Add((WebsiteEntity)relatedEntity);
					break;
				// OrderNumber is also a single reference and uses the sync setup rather than a
				// collection add.
				case "OrderNumber":
					SetupSyncOrderNumber(relatedEntity);
					break;
			}
		}
		
		/// <summary>Unsets the related entity property to the entity specified. If the property is a collection, it will remove the entity from that collection.</summary>
		/// <param name="relatedEntity">Entity to unset as a related entity</param>
		/// <param name="fieldName">Name of field mapped onto the related entity.</param>
		/// <param name="signalRelatedEntityManyToOne">if set to true it will notify the manytoone relationship of the removal operation, otherwise not. When the other side is deleted this is set to false, otherwise true.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void UnsetRelatedEntity(IEntity2 relatedEntity, string fieldName, bool signalRelatedEntityManyToOne)
		{
			// Every name handled in SetRelatedEntity needs a matching case here, or a link that
			// can be set could not be removed.
			switch(fieldName)
			{
				case "MembershipProvider":
					// Single references are cleared outright rather than removed by matching, so
					// relatedEntity is not consulted for this case.
					DesetupSyncMembershipProvider(false, true);
					break;
				case "Basket":
					// The flag is passed on so that, when the other side is being deleted, the
					// many-to-one side is not told about the removal again.
					this.PerformRelatedEntityRemoval(this.Basket, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "Configuration":
					this.PerformRelatedEntityRemoval(this.Configuration, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "DeliveryTemplate":
					this.PerformRelatedEntityRemoval(this.DeliveryTemplate, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "EmailTemplate":
					this.PerformRelatedEntityRemoval(this.EmailTemplate, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "ExternalAccount":
					this.PerformRelatedEntityRemoval(this.ExternalAccount, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "JobTicketTracking":
					this.PerformRelatedEntityRemoval(this.JobTicketTracking, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "Language":
					this.PerformRelatedEntityRemoval(this.Language, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "Localisation":
					this.PerformRelatedEntityRemoval(this.Localisation, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "Order":
					this.PerformRelatedEntityRemoval(this.Order, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "OrderDetailStatus":
					this.PerformRelatedEntityRemoval(this.OrderDetailStatus, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "PortalDeliveryTemplate":
					this.PerformRelatedEntityRemoval(this.PortalDeliveryTemplate, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "PortalDeliveryType":
					this.PerformRelatedEntityRemoval(this.PortalDeliveryType, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "PortalExternalAccount":
					this.PerformRelatedEntityRemoval(this.PortalExternalAccount, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "PortalMenu":
					this.PerformRelatedEntityRemoval(this.PortalMenu, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "PortalPaymentProvider":
					this.PerformRelatedEntityRemoval(this.PortalPaymentProvider, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "PortalPricePart":
					this.PerformRelatedEntityRemoval(this.PortalPricePart, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "PortalProduct":
					this.PerformRelatedEntityRemoval(this.PortalProduct, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "PortalTheme":
					this.PerformRelatedEntityRemoval(this.PortalTheme, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "PortalWatermark":
					this.PerformRelatedEntityRemoval(this.PortalWatermark, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "PricePart":
					this.PerformRelatedEntityRemoval(this.PricePart, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "PrintStationPortal":
					this.PerformRelatedEntityRemoval(this.PrintStationPortal, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "PrintStationStaffPortal":
					this.PerformRelatedEntityRemoval(this.PrintStationStaffPortal, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "Product":
					this.PerformRelatedEntityRemoval(this.Product, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "ProductControlItem":
					this.PerformRelatedEntityRemoval(this.ProductControlItem, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "ProductElement":
					this.PerformRelatedEntityRemoval(this.ProductElement, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "ReportQuery":
					this.PerformRelatedEntityRemoval(this.ReportQuery, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "SecurityGroup":
					this.PerformRelatedEntityRemoval(this.SecurityGroup, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "TemplateLibrary":
					this.PerformRelatedEntityRemoval(this.TemplateLibrary, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "Website":
					this.PerformRelatedEntityRemoval(this.Website, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "OrderNumber":
					// As with MembershipProvider, the order number reference is cleared whatever
					// entity was passed.
					DesetupSyncOrderNumber(false, true);
					break;
				default:
					break;
			}
		}

		/// <summary>Gets a list of all entities, removed from this entity, which are depending (so which have this entity as a parent) on this entity through a relation which isn't many-to-many. </summary>
		/// <returns>List with IEntity2 instances</returns>
		public override List<IEntity2> GetDependingRelatedEntities()
		{
			// Only OrderNumber is listed here, because it is the one single reference that has
			// this portal as its parent; the collections are reported through
			// GetMemberEntityCollections instead.
			List<IEntity2> toReturn = new List<IEntity2>();
			// A null reference is skipped, so the list is empty when no order number is loaded.
			if(_orderNumber!=null)
			{
				toReturn.Add(_orderNumber);
			}
			// Returns a new list on each call, so callers may change it without affecting this
			// entity.
			return toReturn;
		}

		/// <summary>Gets a list of all entities, this entity depends on (so entities which have this entity as a dependent) through a relation which isn't many-to-many.</summary>
		/// <returns>List with IEntity2 instances</returns>
		public override List<IEntity2> GetDependentRelatedEntities()
		{
			// MembershipProvider is the parent this portal depends on, so the data layer can save
			// it before the portal.
			List<IEntity2> toReturn = new List<IEntity2>();
			// Empty when no membership provider is loaded, which leaves nothing for the data layer
			// to save first.
			if(_membershipProvider!=null)
			{
				toReturn.Add(_membershipProvider);
			}
			return toReturn;
		}
		
		/// <summary>Gets a list of all EntityCollections this entity has a relation to and which aren't reflexive, which have data in it. Reflexive CollectionsType 1 collections are also returned, with the exception of the one Collection which had this entity as the focus point of retrieval.</summary>
		/// <returns>List with IEntityCollection2 instances</returns>
		public override List<IEntityCollection2> GetMemberEntityCollections()
		{
			// Each collection is added even when it is empty; the order follows the cases in
			// SetRelatedEntity but nothing here depends on it.
			List<IEntityCollection2> toReturn = new List<IEntityCollection2>();
			// Reading each property here may create an empty collection if none exists yet, so the
			// list always holds 29 entries.
			toReturn.Add(Basket);
			toReturn.Add(Configuration);
			toReturn.Add(DeliveryTemplate);
			toReturn.Add(EmailTemplate);
			toReturn.Add(ExternalAccount);
			toReturn.Add(JobTicketTracking);
			toReturn.Add(Language);
			toReturn.Add(Localisation);
			toReturn.Add(Order);
			toReturn.Add(OrderDetailStatus);
			toReturn.Add(PortalDeliveryTemplate);
			toReturn.Add(PortalDeliveryType);
			toReturn.Add(PortalExternalAccount);
			toReturn.Add(PortalMenu);
			toReturn.Add(PortalPaymentProvider);
			toReturn.Add(PortalPricePart);
			toReturn.Add(PortalProduct);
			toReturn.Add(PortalTheme);
			toReturn.Add(PortalWatermark);
			toReturn.Add(PricePart);
			toReturn.Add(PrintStationPortal);
			toReturn.Add(PrintStationStaffPortal);
			toReturn.Add(Product);
			toReturn.Add(ProductControlItem);
			toReturn.Add(ProductElement);
			toReturn.Add(ReportQuery);
			toReturn.Add(SecurityGroup);
			toReturn.Add(TemplateLibrary);
			toReturn.Add(Website);
			return toReturn;
		}
		#endregion
	}
}

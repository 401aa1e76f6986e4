/*
 * Builds the query filters for fetching entities related to a Portal, supplies the fields,
 * default-value and factory objects the entity runs on, and saves and restores its related-entity
 * collections through a queue. Each GetRelationInfo method builds a new RelationPredicateBucket
 * from the entity's current key values, so the caller gets a standalone filter to fetch with.
 * AddToMemberEntityCollectionsQueue and GetFromMemberEntityCollectionsQueue must handle the same
 * 47 collection fields in the same order, each after its base call, because the restore side
 * matches values only by position. HasPopulatedMemberEntityCollections checks those same 47
 * fields.
 */
namespace Zalrivex.Skyline.EntityClasses
{
	/// <summary>Entity class which represents the entity 'Portal'.<br/><br/></summary>
	public partial class PortalEntity : CommonEntityBase  //__LLBLGENPRO_USER_CODE_REGION_START ClassDeclarationAttributes
											, System.Runtime.Serialization.ISerializable
												//__LLBLGENPRO_USER_CODE_REGION_END
											
	{
		/// <summary>Retrieves the related entities of type 'ProductEntity' using a relation of type 'n:m'</summary>
		/// <returns>A fully hierarchical IRelation object (as an IRelationPredicateBucket instance) which represents the entire graph from the source element's perspective.</returns>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IRelationPredicateBucket GetRelationInfoProductCollectionViaPortalProduct() {
			// A new bucket is built on each call, so it holds the PortalId read at call time; if
			// the key changes later, build the bucket again rather than reuse it.
			SD.LLBLGen.Pro.ORMSupportClasses.RelationPredicateBucket toReturn = new SD.LLBLGen.Pro.ORMSupportClasses.RelationPredicateBucket();
					// The string picks which relation path is added to the bucket and is passed as
					// is, so it must match the field name exactly; here it is the path to products
					// through the portal-product link.
					toReturn.Relations.AddRange(GetRelationsForFieldOfType("ProductCollectionViaPortalProduct"));
							// The last argument is an object alias, so the filter applies to the
							// Portal field under that alias within the joined relations rather
							// than to the target entity's own table; with PortalId 7 only products
							// linked to portal 7 match.
							toReturn.PredicateExpression.Add(new SD.LLBLGen.Pro.ORMSupportClasses.FieldCompareValuePredicate(Zalrivex.Skyline.HelperClasses.PortalFields.PortalId, null, SD.LLBLGen.Pro.ORMSupportClasses.ComparisonOperator.Equal, PortalId, "PortalEntity__"));
			return toReturn;
		}

		/// <summary>Retrieves the related entities of type 'SecurityGroupNameEntity' using a relation of type 'n:m'</summary>
		/// <returns>A fully hierarchical IRelation object (as an IRelationPredicateBucket instance) which represents the entire graph from the source element's perspective.</returns>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IRelationPredicateBucket GetRelationInfoSecurityGroupNameCollectionViaSecurityGroup() {
			// Same pattern as the product lookup, reaching security group names through the
			// security group link rows.
			SD.LLBLGen.Pro.ORMSupportClasses.RelationPredicateBucket toReturn = new SD.LLBLGen.Pro.ORMSupportClasses.RelationPredicateBucket();
					// The string key is the only thing that separates this bucket's join path from
					// the others in this file.
					toReturn.Relations.AddRange(GetRelationsForFieldOfType("SecurityGroupNameCollectionViaSecurityGroup"));
							// Filters on the aliased Portal key, so only names reached through
							// this portal's security group rows are returned.
							toReturn.PredicateExpression.Add(new SD.LLBLGen.Pro.ORMSupportClasses.FieldCompareValuePredicate(Zalrivex.Skyline.HelperClasses.PortalFields.PortalId, null, SD.LLBLGen.Pro.ORMSupportClasses.ComparisonOperator.Equal, PortalId, "PortalEntity__"));
			return toReturn;
		}

		/// <summary>Retrieves the related entities of type 'UserEntity' using a relation of type 'n:m'</summary>
		/// <returns>A fully hierarchical IRelation object (as an IRelationPredicateBucket instance) which represents the entire graph from the source element's perspective.</returns>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IRelationPredicateBucket GetRelationInfoUserCollectionViaPrintStationStaffPortal() {
			// This method and the next both return UserEntity rows and differ only in their
			// relation key, so swapping the two strings would quietly return users from the other
			// link path with no error.
			SD.LLBLGen.Pro.ORMSupportClasses.RelationPredicateBucket toReturn = new SD.LLBLGen.Pro.ORMSupportClasses.RelationPredicateBucket();
					// Follows the print-station-staff link from the portal to users.
					toReturn.Relations.AddRange(GetRelationsForFieldOfType("UserCollectionViaPrintStationStaffPortal"));
							toReturn.PredicateExpression.Add(new SD.LLBLGen.Pro.ORMSupportClasses.FieldCompareValuePredicate(Zalrivex.Skyline.HelperClasses.PortalFields.PortalId, null, SD.LLBLGen.Pro.ORMSupportClasses.ComparisonOperator.Equal, PortalId, "PortalEntity__"));
			return toReturn;
		}

		/// <summary>Retrieves the related entities of type 'UserEntity' using a relation of type 'n:m'</summary>
		/// <returns>A fully hierarchical IRelation object (as an IRelationPredicateBucket instance) which represents the entire graph from the source element's perspective.</returns>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IRelationPredicateBucket GetRelationInfoUserCollectionViaJobTicketTracking() {
			// Reaches users through job ticket tracking rows, a different link from the staff path
			// above.
			SD.LLBLGen.Pro.ORMSupportClasses.RelationPredicateBucket toReturn = new SD.LLBLGen.Pro.ORMSupportClasses.RelationPredicateBucket();
					// Uses the tracking path key, so a user appears here only through this
					// portal's job ticket tracking rows.
					toReturn.Relations.AddRange(GetRelationsForFieldOfType("UserCollectionViaJobTicketTracking"));
							toReturn.PredicateExpression.Add(new SD.LLBLGen.Pro.ORMSupportClasses.FieldCompareValuePredicate(Zalrivex.Skyline.HelperClasses.PortalFields.PortalId, null, SD.LLBLGen.Pro.ORMSupportClasses.ComparisonOperator.Equal, PortalId, "PortalEntity__"));
			return toReturn;
		}

		/// <summary>Retrieves the related entities of type 'WatermarkEntity' using a relation of type 'n:m'</summary>
		/// <returns>A fully hierarchical IRelation object (as an IRelationPredicateBucket instance) which represents the entire graph from the source element's perspective.</returns>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IRelationPredicateBucket GetRelationInfoWatermarkCollectionViaPortalWatermark() {
			// Same n:m pattern for watermarks, reached through the portal-watermark link.
			SD.LLBLGen.Pro.ORMSupportClasses.RelationPredicateBucket toReturn = new SD.LLBLGen.Pro.ORMSupportClasses.RelationPredicateBucket();
					// Adds the join path for watermarks; the predicate below still filters on the
					// Portal side.
					toReturn.Relations.AddRange(GetRelationsForFieldOfType("WatermarkCollectionViaPortalWatermark"));
							toReturn.PredicateExpression.Add(new SD.LLBLGen.Pro.ORMSupportClasses.FieldCompareValuePredicate(Zalrivex.Skyline.HelperClasses.PortalFields.PortalId, null, SD.LLBLGen.Pro.ORMSupportClasses.ComparisonOperator.Equal, PortalId, "PortalEntity__"));
			return toReturn;
		}

		/// <summary>Retrieves the related entity of type 'MembershipProviderEntity'</summary>
		/// <returns>A fully hierarchical IRelation object (as an IRelationPredicateBucket instance) which represents the entire graph from the source element's perspective.</returns>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IRelationPredicateBucket GetRelationInfoMembershipProvider() {
			// Unlike the n:m lookups, this adds no relations and no alias, because the match is
			// made straight against the MembershipProvider table.
			SD.LLBLGen.Pro.ORMSupportClasses.RelationPredicateBucket toReturn = new SD.LLBLGen.Pro.ORMSupportClasses.RelationPredicateBucket();
			// Compares MembershipProviderName on the provider table with this portal's own
			// MembershipProviderName, so the portal holds the reference and at most the provider
			// with that name matches.
			toReturn.PredicateExpression.Add(new SD.LLBLGen.Pro.ORMSupportClasses.FieldCompareValuePredicate(Zalrivex.Skyline.HelperClasses.MembershipProviderFields.MembershipProviderName, null, SD.LLBLGen.Pro.ORMSupportClasses.ComparisonOperator.Equal, MembershipProviderName));
			return toReturn;
		}
		
		/// <summary>Retrieves the related entity of type 'OrderNumberEntity'</summary>
		/// <returns>A fully hierarchical IRelation object (as an IRelationPredicateBucket instance) which represents the entire graph from the source element's perspective.</returns>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IRelationPredicateBucket GetRelationInfoOrderNumber() {
			// Also adds no relations; the key sits on the OrderNumber side, so the filter points
			// at that table directly.
			SD.LLBLGen.Pro.ORMSupportClasses.RelationPredicateBucket toReturn = new SD.LLBLGen.Pro.ORMSupportClasses.RelationPredicateBucket();
			// Filters OrderNumber rows whose PortalId equals this portal's PortalId; with PortalId
			// 7 this is OrderNumber.PortalId = 7.
			toReturn.PredicateExpression.Add(new SD.LLBLGen.Pro.ORMSupportClasses.FieldCompareValuePredicate(Zalrivex.Skyline.HelperClasses.OrderNumberFields.PortalId, null, SD.LLBLGen.Pro.ORMSupportClasses.ComparisonOperator.Equal, PortalId));
			return toReturn;
		}
		
		/// <summary>Creates the fields collection this instance will use.</summary>
		protected virtual SD.LLBLGen.Pro.ORMSupportClasses.IEntityFields2 CreateFields()
		{
			// Asks the fields factory for the field set registered for the Portal entity type, so
			// the fields this entity has depend on that registration.
			return Zalrivex.Skyline.FactoryClasses.EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.PortalEntity);
		}

		/// <summary>Creates the TypeDefaultValue instance this instance will use to see what the default value is for a value type, if not set.</summary>
		/// <returns>TypeDefaultValue object with default value information for value types supported by this entity</returns>
		protected override SD.LLBLGen.Pro.ORMSupportClasses.ITypeDefaultValue CreateTypeDefaultValueProvider()
		{
			// Returns a new default-value provider on each call; value-type fields that were never
			// set read their defaults from it.
			return new Zalrivex.Skyline.HelperClasses.TypeDefaultValue();
		}

		/// <summary>Creates a new IEntityFactory instance which is capable of constructing new PortalEntity instances.</summary>
		/// <returns>the entity factory this entity uses</returns>
		protected override SD.LLBLGen.Pro.ORMSupportClasses.IEntityFactory2 CreateEntityFactory()			
		{
			// Gets the factory from the library's per-type factory cache, so repeated calls share
			// one PortalEntityFactory instead of making new ones.
			return SD.LLBLGen.Pro.ORMSupportClasses.EntityFactoryCache2.GetEntityFactory(typeof(Zalrivex.Skyline.FactoryClasses.PortalEntityFactory));
		}
		

		/// <summary>Adds the members collections to the collections queue.</summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		protected override void AddToMemberEntityCollectionsQueue(System.Collections.Generic.Queue<SD.LLBLGen.Pro.ORMSupportClasses.IEntityCollection2> collectionsQueue)
		{
			// The base class enqueues its own collections first, and the restore method dequeues
			// the base's collections first too; moving this call would shift every later position.
			base.AddToMemberEntityCollectionsQueue(collectionsQueue);
			// Each field's place in this sequence is its only identity on restore, so a new
			// collection must be added at the same point in both this method and
			// GetFromMemberEntityCollectionsQueue. Null fields are enqueued as they are, since the
			// queue accepts nulls, which keeps positions stable.
			collectionsQueue.Enqueue(_basket);
			collectionsQueue.Enqueue(_configuration);
			collectionsQueue.Enqueue(_deliveryTemplate);
			collectionsQueue.Enqueue(_emailTemplate);
			collectionsQueue.Enqueue(_externalAccount);
			collectionsQueue.Enqueue(_jobTicketTracking);
			collectionsQueue.Enqueue(_language);
			collectionsQueue.Enqueue(_localisation);
			collectionsQueue.Enqueue(_order);
			collectionsQueue.Enqueue(_orderDetailStatus);
			collectionsQueue.Enqueue(_portalDeliveryTemplate);
			collectionsQueue.Enqueue(_portalDeliveryType);
			collectionsQueue.Enqueue(_portalExternalAccount);
			collectionsQueue.Enqueue(_portalMenu);
			collectionsQueue.Enqueue(_portalPaymentProvider);
			collectionsQueue.Enqueue(_portalPricePart);
			collectionsQueue.Enqueue(_portalProduct);
			collectionsQueue.Enqueue(_portalTheme);
			collectionsQueue.Enqueue(_portalWatermark);
			collectionsQueue.Enqueue(_pricePart);
			collectionsQueue.Enqueue(_printStationPortal);
			collectionsQueue.Enqueue(_printStationStaffPortal);
			collectionsQueue.Enqueue(_product);
			collectionsQueue.Enqueue(_productControlItem);
			collectionsQueue.Enqueue(_productElement);
			collectionsQueue.Enqueue(_reportQuery);
			collectionsQueue.Enqueue(_securityGroup);
			collectionsQueue.Enqueue(_templateLibrary);
			collectionsQueue.Enqueue(_website);
			// The 29 collections above are direct children of the portal; the 18 from here on are
			// reached through a link entity.
			collectionsQueue.Enqueue(_configurationDataTypeCollectionViaConfiguration);
			collectionsQueue.Enqueue(_deliveryTemplateCollectionViaPortalDeliveryTemplate);
			collectionsQueue.Enqueue(_deliveryTypeCollectionViaPortalDeliveryType);
			collectionsQueue.Enqueue(_externalAccountCollectionViaPortalExternalAccount);
			collectionsQueue.Enqueue(_languageCollectionViaLocalisation);
			collectionsQueue.Enqueue(_menuCollectionViaPortalMenu);
			collectionsQueue.Enqueue(_orderCollectionViaJobTicketTracking);
			collectionsQueue.Enqueue(_orderDetailCollectionViaJobTicketTracking);
			collectionsQueue.Enqueue(_orderDetailStatusCollectionViaJobTicketTracking);
			collectionsQueue.Enqueue(_paymentProviderCollectionViaPortalPaymentProvider);
			collectionsQueue.Enqueue(_pricePartCollectionViaPortalPricePart);
			collectionsQueue.Enqueue(_priceSectionCollectionViaPricePart);
			collectionsQueue.Enqueue(_printstationCollectionViaPrintStationPortal);
			collectionsQueue.Enqueue(_productCollectionViaPortalProduct);
			collectionsQueue.Enqueue(_securityGroupNameCollectionViaSecurityGroup);
			collectionsQueue.Enqueue(_userCollectionViaPrintStationStaffPortal);
			// These two adjacent entries are both UserEntity collections, so if they were swapped
			// here but not on restore, no cast would fail and each field would silently receive
			// the other's users.
			collectionsQueue.Enqueue(_userCollectionViaJobTicketTracking);
			collectionsQueue.Enqueue(_watermarkCollectionViaPortalWatermark);
		}

		
		/// <summary>Gets the member collections from the collections queue. Used by deserialization.</summary>
		/// <param name="collectionsQueue">The collections queue.</param>
		protected override void GetFromMemberEntityCollectionsQueue(System.Collections.Generic.Queue<SD.LLBLGen.Pro.ORMSupportClasses.IEntityCollection2> collectionsQueue)
		{
			// Mirrors the save order: base collections come off the queue first, then this
			// entity's 47 in the same sequence they were enqueued.
			base.GetFromMemberEntityCollectionsQueue(collectionsQueue);
			// An enqueued null comes back as null, and casting null succeeds, so collections that
			// were never created stay null after restore. If the queue holds fewer items than
			// expected, Dequeue throws InvalidOperationException.
			_basket = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.BasketEntity>) collectionsQueue.Dequeue();
			_configuration = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.ConfigurationEntity>) collectionsQueue.Dequeue();
			_deliveryTemplate = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.DeliveryTemplateEntity>) collectionsQueue.Dequeue();
			_emailTemplate = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.EmailTemplateEntity>) collectionsQueue.Dequeue();
			_externalAccount = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.ExternalAccountEntity>) collectionsQueue.Dequeue();
			_jobTicketTracking = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.JobTicketTrackingEntity>) collectionsQueue.Dequeue();
			_language = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.LanguageEntity>) collectionsQueue.Dequeue();
			_localisation = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.LocalisationEntity>) collectionsQueue.Dequeue();
			_order = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.OrderEntity>) collectionsQueue.Dequeue();
			_orderDetailStatus = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.OrderDetailStatusEntity>) collectionsQueue.Dequeue();
			_portalDeliveryTemplate = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.PortalDeliveryTemplateEntity>) collectionsQueue.Dequeue();
			_portalDeliveryType = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.PortalDeliveryTypeEntity>) collectionsQueue.Dequeue();
			_portalExternalAccount = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.PortalExternalAccountEntity>) collectionsQueue.Dequeue();
			_portalMenu = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.PortalMenuEntity>) collectionsQueue.Dequeue();
			_portalPaymentProvider = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.PortalPaymentProviderEntity>) collectionsQueue.Dequeue();
			_portalPricePart = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.PortalPricePartEntity>) collectionsQueue.Dequeue();
			_portalProduct = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.PortalProductEntity>) collectionsQueue.Dequeue();
			_portalTheme = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.PortalThemeEntity>) collectionsQueue.Dequeue();
			_portalWatermark = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.PortalWatermarkEntity>) collectionsQueue.Dequeue();
			_pricePart = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.PricePartEntity>) collectionsQueue.Dequeue();
			_printStationPortal = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.PrintStationPortalEntity>) collectionsQueue.Dequeue();
			_printStationStaffPortal = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.PrintStationStaffPortalEntity>) collectionsQueue.Dequeue();
			_product = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.ProductEntity>) collectionsQueue.Dequeue();
			_productControlItem = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.ProductControlItemEntity>) collectionsQueue.Dequeue();
			_productElement = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.ProductElementEntity>) collectionsQueue.Dequeue();
			_reportQuery = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.ReportQueryEntity>) collectionsQueue.Dequeue();
			_securityGroup = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.SecurityGroupEntity>) collectionsQueue.Dequeue();
			_templateLibrary = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.TemplateLibraryEntity>) collectionsQueue.Dequeue();
			_website = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.WebsiteEntity>) collectionsQueue.Dequeue();
			_configurationDataTypeCollectionViaConfiguration = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.ConfigurationDataTypeEntity>) collectionsQueue.Dequeue();
			// Shares its element type with _deliveryTemplate, so a position mismatch between the
			// two would not show up as a cast failure.
			_deliveryTemplateCollectionViaPortalDeliveryTemplate = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.DeliveryTemplateEntity>) collectionsQueue.Dequeue();
			_deliveryTypeCollectionViaPortalDeliveryType = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.DeliveryTypeEntity>) collectionsQueue.Dequeue();
			_externalAccountCollectionViaPortalExternalAccount = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.ExternalAccountEntity>) collectionsQueue.Dequeue();
			_languageCollectionViaLocalisation = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.LanguageEntity>) collectionsQueue.Dequeue();
			_menuCollectionViaPortalMenu = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.MenuEntity>) collectionsQueue.Dequeue();
			_orderCollectionViaJobTicketTracking = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.OrderEntity>) collectionsQueue.Dequeue();
			_orderDetailCollectionViaJobTicketTracking = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.OrderDetailEntity>) collectionsQueue.Dequeue();
			_orderDetailStatusCollectionViaJobTicketTracking = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.OrderDetailStatusEntity>) collectionsQueue.Dequeue();
			_paymentProviderCollectionViaPortalPaymentProvider = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.PaymentProviderEntity>) collectionsQueue.Dequeue();
			_pricePartCollectionViaPortalPricePart = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.PricePartEntity>) collectionsQueue.Dequeue();
			_priceSectionCollectionViaPricePart = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.PriceSectionEntity>) collectionsQueue.Dequeue();
			_printstationCollectionViaPrintStationPortal = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.PrintstationEntity>) collectionsQueue.Dequeue();
			_productCollectionViaPortalProduct = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.ProductEntity>) collectionsQueue.Dequeue();
			_securityGroupNameCollectionViaSecurityGroup = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.SecurityGroupNameEntity>) collectionsQueue.Dequeue();
			// This and the next field share the UserEntity type; only their position keeps them
			// apart.
			_userCollectionViaPrintStationStaffPortal = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.UserEntity>) collectionsQueue.Dequeue();
			_userCollectionViaJobTicketTracking = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.UserEntity>) collectionsQueue.Dequeue();
			// Last item dequeued; it must match the last enqueue in the save method, and any items
			// left over stay in the queue unread.
			_watermarkCollectionViaPortalWatermark = (Zalrivex.Skyline.HelperClasses.EntityCollection<Zalrivex.Skyline.EntityClasses.WatermarkEntity>) collectionsQueue.Dequeue();
		}


		/// <summary>Determines whether this entity has populated member entity collections.</summary>
		/// <returns>true if this instance has populated member entity collections; otherwise, <c>false</c>.</returns>
		protected override bool HasPopulatedMemberEntityCollections()
		{
			// Returns true at the first field that is not null. Only null is tested, so a
			// collection that was created but holds no entities still counts as populated.
			if((_basket!=null))
			{
				return true;
			}
			if((_configuration!=null))
			{
				return true;
			}
			if((_deliveryTemplate!=null))
			{
				return true;
			}
			if((_emailTemplate!=null))
			{
				return true;
			}
			if((_externalAccount!=null))
			{
				return true;
			}
			if((_jobTicketTracking!=null))
			{
				return true;
			}
			if((_language!=null))
			{
				return true;
			}
			if((_localisation!=null))
			{
				return true;
			}
			if((_order!=null))
			{
				return true;
			}
			if((_orderDetailStatus!=null))
			{
				return true;
			}
			if((_portalDeliveryTemplate!=null))
			{
				return true;
			}
			if((_portalDeliveryType!=null))
			{
				return true;
			}
			if((_portalExternalAccount!=null))
			{
				return true;
			}
			if((_portalMenu!=null))
			{
				return true;
			}
			if((_portalPaymentProvider!=null))
			{
				return true;
			}
			if((_portalPricePart!=null))
			{
				return true;
			}
			if((_portalProduct!=null))
			{
				return true;
			}
			if((_portalTheme!=null))
			{
				return true;
			}
			if((_portalWatermark!=null))
			{
				return true;
			}
			if((_pricePart!=null))
			{
				return true;
			}
			if((_printStationPortal!=null))
			{
				return true;
			}
			if((_printStationStaffPortal!=null))
			{
				return true;
			}
			if((_product!=null))
			{
				return true;
			}
			if((_productControlItem!=null))
			{
				return true;
			}
			if((_productElement!=null))
			{
				return true;
			}
			if((_reportQuery!=null))
			{
				return true;
			}
			if((_securityGroup!=null))
			{
				return true;
			}
			if((_templateLibrary!=null))
			{
				return true;
			}
			if((_website!=null))
			{
				return true;
			}
			// Link-entity collections count the same as direct ones; either kind being non-null
			// gives true.
			if((_configurationDataTypeCollectionViaConfiguration!=null))
			{
				return true;
			}
			if((_deliveryTemplateCollectionViaPortalDeliveryTemplate!=null))
			{
				return true;
			}
			if((_deliveryTypeCollectionViaPortalDeliveryType!=null))
			{
				return true;
			}
			if((_externalAccountCollectionViaPortalExternalAccount!=null))
			{
				return true;
			}
			if((_languageCollectionViaLocalisation!=null))
			{
				return true;
			}
			if((_menuCollectionViaPortalMenu!=null))
			{
				return true;
			}
			if((_orderCollectionViaJobTicketTracking!=null))
			{
				return true;
			}
			if((_orderDetailCollectionViaJobTicketTracking!=null))
			{
				return true;
			}
			if((_orderDetailStatusCollectionViaJobTicketTracking!=null))
			{
				return true;
			}
			if((_paymentProviderCollectionViaPortalPaymentProvider!=null))
			{
				return true;
			}
			if((_pricePartCollectionViaPortalPricePart!=null))
			{
				return true;
			}
			if((_priceSectionCollectionViaPricePart!=null))
			{
				return true;
			}
			if((_printstationCollectionViaPrintStationPortal!=null))
			{
				return true;
			}
			if((_productCollectionViaPortalProduct!=null))
			{
				return true;
			}
			if((_securityGroupNameCollectionViaSecurityGroup!=null))
			{
				return true;
			}
			if((_userCollectionViaPrintStationStaffPortal!=null))
			{
				return true;
			}
			if((_userCollectionViaJobTicketTracking!=null))
			{
				return true;
			}
			if((_watermarkCollectionViaPortalWatermark!=null))
			{
				return true;
			}
			// Reached only when all 47 fields here are null, so the answer then depends on the
			// base class's collections.
			return base.HasPopulatedMemberEntityCollections();
		}

	}
}

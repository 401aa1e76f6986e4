/*
 * Adds binary-serialization support and query helpers to the Portal entity. When the serialization
 * optimization is anything other than Fast, GetObjectData writes each related collection and two
 * single references into the SerializationInfo under its field name. It then always passes control
 * to the base class. The remaining methods build LLBLGen filter objects: one predicate for a
 * unique constraint, and a family of GetRelationInfo methods that each return a bucket selecting
 * one related entity type by this portal's PortalId. Two null-test helpers turn a PortalFieldIndex
 * into an int position in Fields, so the enum order and the field order must agree.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.RelationClasses;

using SD.LLBLGen.Pro.ORMSupportClasses;

namespace Zalrivex.Skyline.EntityClasses
{
	/// <summary>Entity class which represents the entity 'Portal'.<br/><br/></summary>
	public partial class PortalEntity : CommonEntityBase
		, ISerializable
	{
		#region Serialization code
		/// <summary>Implementation of ISerializable.GetObjectData</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// SerializationHelper.Optimization is read here, outside this class, so the same
			// entity can serialize differently depending on that global setting.
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				// optimization isn't Fast, so perform the serialization. For .Fast, no actions are performed
				// as the base don't have any data to read out.
				info.AddValue("_basket", ((_basket!=null) && (_basket.Count > 0) && !this.MarkedForDeletion)?_basket:null);
				// Every collection below follows one rule: the live collection is written only
				// when it is non-null, holds at least one item and the entity is not marked for
				// deletion; in every other case the key is still added with a null value. For
				// example, a _configuration with 3 items on a live entity is written as is, but
				// the same 3 items on an entity marked for deletion are written as null.
				info.AddValue("_configuration", ((_configuration!=null) && (_configuration.Count > 0) && !this.MarkedForDeletion)?_configuration:null);
				// Writing null rather than skipping the key keeps the set of keys identical
				// whatever the state, so anything reading this SerializationInfo can look up every
				// name without checking whether it exists.
				info.AddValue("_deliveryTemplate", ((_deliveryTemplate!=null) && (_deliveryTemplate.Count > 0) && !this.MarkedForDeletion)?_deliveryTemplate:null);
				// Each key string is the field name, and it is what a reader of the
				// SerializationInfo looks up, so renaming a key changes the serialized format even
				// if the field keeps its name.
				info.AddValue("_emailTemplate", ((_emailTemplate!=null) && (_emailTemplate.Count > 0) && !this.MarkedForDeletion)?_emailTemplate:null);
				info.AddValue("_externalAccount", ((_externalAccount!=null) && (_externalAccount.Count > 0) && !this.MarkedForDeletion)?_externalAccount:null);
				info.AddValue("_jobTicketTracking", ((_jobTicketTracking!=null) && (_jobTicketTracking.Count > 0) && !this.MarkedForDeletion)?_jobTicketTracking:null);
				info.AddValue("_language", ((_language!=null) && (_language.Count > 0) && !this.MarkedForDeletion)?_language:null);
				info.AddValue("_localisation", ((_localisation!=null) && (_localisation.Count > 0) && !this.MarkedForDeletion)?_localisation:null);
				// An empty collection (Count of 0) is sent as null, so after a round trip an empty
				// collection and an absent one cannot be told apart from this data alone.
				info.AddValue("_order", ((_order!=null) && (_order.Count > 0) && !this.MarkedForDeletion)?_order:null);
				info.AddValue("_orderDetailStatus", ((_orderDetailStatus!=null) && (_orderDetailStatus.Count > 0) && !this.MarkedForDeletion)?_orderDetailStatus:null);
				info.AddValue("_portalDeliveryTemplate", ((_portalDeliveryTemplate!=null) && (_portalDeliveryTemplate.Count > 0) && !this.MarkedForDeletion)?_portalDeliveryTemplate:null);
				info.AddValue("_portalDeliveryType", ((_portalDeliveryType!=null) && (_portalDeliveryType.Count > 0) && !this.MarkedForDeletion)?_portalDeliveryType:null);
				info.AddValue("_portalExternalAccount", ((_portalExternalAccount!=null) && (_portalExternalAccount.Count > 0) && !this.MarkedForDeletion)?_portalExternalAccount:null);
				info.AddValue("_portalMenu", ((_portalMenu!=null) && (_portalMenu.Count > 0) && !this.MarkedForDeletion)?_portalMenu:null);
				info.AddValue("_portalPaymentProvider", ((_portalPaymentProvider!=null) && (_portalPaymentProvider.Count > 0) && !this.MarkedForDeletion)?_portalPaymentProvider:null);
				info.AddValue("_portalPricePart", ((_portalPricePart!=null) && (_portalPricePart.Count > 0) && !this.MarkedForDeletion)?_portalPricePart:null);
				info.AddValue("_portalProduct", ((_portalProduct!=null) && (_portalProduct.Count > 0) && !this.MarkedForDeletion)?_portalProduct:null);
				info.AddValue("_portalTheme", ((_portalTheme!=null) && (_portalTheme.Count > 0) && !this.MarkedForDeletion)?_portalTheme:null);
				info.AddValue("_portalWatermark", ((_portalWatermark!=null) && (_portalWatermark.Count > 0) && !this.MarkedForDeletion)?_portalWatermark:null);
				info.AddValue("_pricePart", ((_pricePart!=null) && (_pricePart.Count > 0) && !this.MarkedForDeletion)?_pricePart:null);
				// The order of AddValue calls does not matter for lookup, because
				// SerializationInfo is keyed by name.
				info.AddValue("_printStationPortal", ((_printStationPortal!=null) && (_printStationPortal.Count > 0) && !this.MarkedForDeletion)?_printStationPortal:null);
				info.AddValue("_printStationStaffPortal", ((_printStationStaffPortal!=null) && (_printStationStaffPortal.Count > 0) && !this.MarkedForDeletion)?_printStationStaffPortal:null);
				info.AddValue("_product", ((_product!=null) && (_product.Count > 0) && !this.MarkedForDeletion)?_product:null);
				info.AddValue("_productControlItem", ((_productControlItem!=null) && (_productControlItem.Count > 0) && !this.MarkedForDeletion)?_productControlItem:null);
				info.AddValue("_productElement", ((_productElement!=null) && (_productElement.Count > 0) && !this.MarkedForDeletion)?_productElement:null);
				info.AddValue("_reportQuery", ((_reportQuery!=null) && (_reportQuery.Count > 0) && !this.MarkedForDeletion)?_reportQuery:null);
				info.AddValue("_securityGroup", ((_securityGroup!=null) && (_securityGroup.Count > 0) && !this.MarkedForDeletion)?_securityGroup:null);
				info.AddValue("_templateLibrary", ((_templateLibrary!=null) && (_templateLibrary.Count > 0) && !this.MarkedForDeletion)?_templateLibrary:null);
				info.AddValue("_website", ((_website!=null) && (_website.Count > 0) && !this.MarkedForDeletion)?_website:null);
				// From here the keys are the CollectionVia fields; they are guarded by the same
				// null, count and deletion checks as the direct collections above.
				info.AddValue("_configurationDataTypeCollectionViaConfiguration", ((_configurationDataTypeCollectionViaConfiguration!=null) && (_configurationDataTypeCollectionViaConfiguration.Count > 0) && !this.MarkedForDeletion)?_configurationDataTypeCollectionViaConfiguration:null);
				info.AddValue("_deliveryTemplateCollectionViaPortalDeliveryTemplate", ((_deliveryTemplateCollectionViaPortalDeliveryTemplate!=null) && (_deliveryTemplateCollectionViaPortalDeliveryTemplate.Count > 0) && !this.MarkedForDeletion)?_deliveryTemplateCollectionViaPortalDeliveryTemplate:null);
				info.AddValue("_deliveryTypeCollectionViaPortalDeliveryType", ((_deliveryTypeCollectionViaPortalDeliveryType!=null) && (_deliveryTypeCollectionViaPortalDeliveryType.Count > 0) && !this.MarkedForDeletion)?_deliveryTypeCollectionViaPortalDeliveryType:null);
				info.AddValue("_externalAccountCollectionViaPortalExternalAccount", ((_externalAccountCollectionViaPortalExternalAccount!=null) && (_externalAccountCollectionViaPortalExternalAccount.Count > 0) && !this.MarkedForDeletion)?_externalAccountCollectionViaPortalExternalAccount:null);
				info.AddValue("_languageCollectionViaLocalisation", ((_languageCollectionViaLocalisation!=null) && (_languageCollectionViaLocalisation.Count > 0) && !this.MarkedForDeletion)?_languageCollectionViaLocalisation:null);
				info.AddValue("_menuCollectionViaPortalMenu", ((_menuCollectionViaPortalMenu!=null) && (_menuCollectionViaPortalMenu.Count > 0) && !this.MarkedForDeletion)?_menuCollectionViaPortalMenu:null);
				info.AddValue("_orderCollectionViaJobTicketTracking", ((_orderCollectionViaJobTicketTracking!=null) && (_orderCollectionViaJobTicketTracking.Count > 0) && !this.MarkedForDeletion)?_orderCollectionViaJobTicketTracking:null);
				info.AddValue("_orderDetailCollectionViaJobTicketTracking", ((_orderDetailCollectionViaJobTicketTracking!=null) && (_orderDetailCollectionViaJobTicketTracking.Count > 0) && !this.MarkedForDeletion)?_orderDetailCollectionViaJobTicketTracking:null);
				info.AddValue("_orderDetailStatusCollectionViaJobTicketTracking", ((_orderDetailStatusCollectionViaJobTicketTracking!=null) && (_orderDetailStatusCollectionViaJobTicketTracking.Count > 0) && !this.MarkedForDeletion)?_orderDetailStatusCollectionViaJobTicketTracking:null);
				info.AddValue("_paymentProviderCollectionViaPortalPaymentProvider", ((_paymentProviderCollectionViaPortalPaymentProvider!=null) && (_paymentProviderCollectionViaPortalPaymentProvider.Count > 0) && !this.MarkedForDeletion)?_paymentProviderCollectionViaPortalPaymentProvider:null);
				info.AddValue("_pricePartCollectionViaPortalPricePart", ((_pricePartCollectionViaPortalPricePart!=null) && (_pricePartCollectionViaPortalPricePart.Count > 0) && !this.MarkedForDeletion)?_pricePartCollectionViaPortalPricePart:null);
				info.AddValue("_priceSectionCollectionViaPricePart", ((_priceSectionCollectionViaPricePart!=null) && (_priceSectionCollectionViaPricePart.Count > 0) && !this.MarkedForDeletion)?_priceSectionCollectionViaPricePart:null);
				info.AddValue("_printstationCollectionViaPrintStationPortal", ((_printstationCollectionViaPrintStationPortal!=null) && (_printstationCollectionViaPrintStationPortal.Count > 0) && !this.MarkedForDeletion)?_printstationCollectionViaPrintStationPortal:null);
				info.AddValue("_productCollectionViaPortalProduct", ((_productCollectionViaPortalProduct!=null) && (_productCollectionViaPortalProduct.Count > 0) && !this.MarkedForDeletion)?_productCollectionViaPortalProduct:null);
				info.AddValue("_securityGroupNameCollectionViaSecurityGroup", ((_securityGroupNameCollectionViaSecurityGroup!=null) && (_securityGroupNameCollectionViaSecurityGroup.Count > 0) && !this.MarkedForDeletion)?_securityGroupNameCollectionViaSecurityGroup:null);
				info.AddValue("_userCollectionViaPrintStationStaffPortal", ((_userCollectionViaPrintStationStaffPortal!=null) && (_userCollectionViaPrintStationStaffPortal.Count > 0) && !this.MarkedForDeletion)?_userCollectionViaPrintStationStaffPortal:null);
				info.AddValue("_userCollectionViaJobTicketTracking", ((_userCollectionViaJobTicketTracking!=null) && (_userCollectionViaJobTicketTracking.Count > 0) && !this.MarkedForDeletion)?_userCollectionViaJobTicketTracking:null);
				info.AddValue("_watermarkCollectionViaPortalWatermark", ((_watermarkCollectionViaPortalWatermark!=null) && (_watermarkCollectionViaPortalWatermark.Count > 0) && !this.MarkedForDeletion)?_watermarkCollectionViaPortalWatermark:null);
				// Single references have no Count, so only the deletion flag decides: a live
				// entity writes the reference, possibly null, and an entity marked for deletion
				// always writes null.
				info.AddValue("_membershipProvider", (!this.MarkedForDeletion?_membershipProvider:null));
				// Same rule as the line above, applied to the second single reference.
				info.AddValue("_orderNumber", (!this.MarkedForDeletion?_orderNumber:null));
			}

			// Called outside the if, so the base class writes its own data under every
			// optimization setting, including Fast, where this method adds nothing of its own.
			base.GetObjectData(info, context);
		}
		#endregion
		#region Class Property Declarations
		/// <summary> Creates a new IPredicateExpression which should be used as a filter for the unique constraint UCPortalName.</summary>
		public IPredicateExpression ConstructFilterForUCPortalName()
		{
			// A new expression is built on each call, so callers can add further predicates to the
			// result without affecting other filters.
			PredicateExpression filter = new PredicateExpression();
			// Compares the field at position 1 of Fields with an Equal operator; no separate
			// comparison value is passed, so the predicate relies on the value the field object
			// itself carries. If PortalFieldIndex or the field layout changes, index 1 must still
			// point at the field the constraint covers.
			filter.Add(new FieldCompareValuePredicate(this.Fields[1], null, ComparisonOperator.Equal));
			return filter;
		}
		/// <summary> Tests the original value of the field with the fieldindex passed in. If the value is null, it will return true.
		/// This is used with optimistic concurrency. True means the field value hasn't been changed, so concurrency is confirmed.</summary>
		public bool TestOriginalFieldValueForNull(PortalFieldIndex fieldIndex)
		{
			// Casts the enum to int and reads the IsNull flag of that field object directly; an
			// index outside the Fields range fails in the indexer rather than returning false.
			return Fields[(int)fieldIndex].IsNull;
		}
		/// <summary> Tests the value of the field with the fieldindex passed in. If the value is null, it will return true.</summary>
		public bool TestCurrentFieldValueForNull(PortalFieldIndex fieldIndex)
		{
			// Hands the check to the base method CheckIfCurrentFieldValueIsNull, so the null rule
			// for the current value lives in the base class, not here.
			return CheckIfCurrentFieldValueIsNull((int)fieldIndex);
		}
		#endregion

		#region Custom Entity code

		#region Class Property Declarations
        
		/// <summary>Returns all relations of this entity in a List.</summary>
		public override List<IEntityRelation> GetAllRelations()
		{
			// Creates a fresh PortalRelations object on every call and returns the list it
			// produces unchanged; nothing is cached on the entity.
			var toReturn = new PortalRelations().GetAllRelations();
			return toReturn;
		}

		/// <summary>Returns a RelationPredicateBucket for filtering of a EntityQuery or DynamicQuery</summary>
		public virtual IRelationPredicateBucket GetRelationInfoBasket()
		{
			// A new bucket per call, so each caller gets its own predicate list and may add
			// relations or predicates to it.
			RelationPredicateBucket toReturn = new RelationPredicateBucket();
			// Only a predicate is added, no relation: the bucket targets Basket rows directly
			// through their PortalId column. For a portal with PortalId 7, it matches Basket rows
			// whose PortalId equals 7.
			toReturn.PredicateExpression.Add(BasketFields.PortalId.Equal(this.PortalId));
			// Every GetRelationInfo method below follows this three-step pattern, differing only
			// in which entity's PortalId field is compared; they are virtual, so a subclass may
			// override any one of them.
			return toReturn;
		}

		/// <summary>Returns a RelationPredicateBucket for filtering of a EntityQuery or DynamicQuery</summary>
		public virtual IRelationPredicateBucket GetRelationInfoConfiguration()
		{
			RelationPredicateBucket toReturn = new RelationPredicateBucket();
			// Uses ConfigurationFields.PortalId, so the filter applies to Configuration rows, not
			// Portal rows.
			toReturn.PredicateExpression.Add(ConfigurationFields.PortalId.Equal(this.PortalId));
			return toReturn;
		}

		/// <summary>Returns a RelationPredicateBucket for filtering of a EntityQuery or DynamicQuery</summary>
		public virtual IRelationPredicateBucket GetRelationInfoDeliveryTemplate()
		{
			RelationPredicateBucket toReturn = new RelationPredicateBucket();
			// The value compared is read from this.PortalId at call time; if PortalId changes
			// afterwards, a bucket already returned keeps the old value.
			toReturn.PredicateExpression.Add(DeliveryTemplateFields.PortalId.Equal(this.PortalId));
			return toReturn;
		}

		/// <summary>Returns a RelationPredicateBucket for filtering of a EntityQuery or DynamicQuery</summary>
		public virtual IRelationPredicateBucket GetRelationInfoEmailTemplate()
		{
			RelationPredicateBucket toReturn = new RelationPredicateBucket();
			// Filters EmailTemplate rows by the same PortalId equality.
			toReturn.PredicateExpression.Add(EmailTemplateFields.PortalId.Equal(this.PortalId));
			return toReturn;
		}

		/// <summary>Returns a RelationPredicateBucket for filtering of a EntityQuery or DynamicQuery</summary>
		public virtual IRelationPredicateBucket GetRelationInfoExternalAccount()
		{
			RelationPredicateBucket toReturn = new RelationPredicateBucket();
			// Filters ExternalAccount rows; PortalExternalAccount, further down, has its own
			// method with its own field set.
			toReturn.PredicateExpression.Add(ExternalAccountFields.PortalId.Equal(this.PortalId));
			return toReturn;
		}

		/// <summary>Returns a RelationPredicateBucket for filtering of a EntityQuery or DynamicQuery</summary>
		public virtual IRelationPredicateBucket GetRelationInfoJobTicketTracking()
		{
			RelationPredicateBucket toReturn = new RelationPredicateBucket();
			// Filters JobTicketTracking rows by PortalId.
			toReturn.PredicateExpression.Add(JobTicketTrackingFields.PortalId.Equal(this.PortalId));
			return toReturn;
		}

		/// <summary>Returns a RelationPredicateBucket for filtering of a EntityQuery or DynamicQuery</summary>
		public virtual IRelationPredicateBucket GetRelationInfoLanguage()
		{
			RelationPredicateBucket toReturn = new RelationPredicateBucket();
			// Filters Language rows by PortalId.
			toReturn.PredicateExpression.Add(LanguageFields.PortalId.Equal(this.PortalId));
			return toReturn;
		}

		/// <summary>Returns a RelationPredicateBucket for filtering of a EntityQuery or DynamicQuery</summary>
		public virtual IRelationPredicateBucket GetRelationInfoLocalisation()
		{
			RelationPredicateBucket toReturn = new RelationPredicateBucket();
			// Filters Localisation rows by PortalId.
			toReturn.PredicateExpression.Add(LocalisationFields.PortalId.Equal(this.PortalId));
			return toReturn;
		}

		/// <summary>Returns a RelationPredicateBucket for filtering of a EntityQuery or DynamicQuery</summary>
		public virtual IRelationPredicateBucket GetRelationInfoOrder()
		{
			RelationPredicateBucket toReturn = new RelationPredicateBucket();
			// Filters Order rows by PortalId equality only; any further conditions must be added
			// to the returned bucket by the caller.
			toReturn.PredicateExpression.Add(OrderFields.PortalId.Equal(this.PortalId));
			return toReturn;
		}

		/// <summary>Returns a RelationPredicateBucket for filtering of a EntityQuery or DynamicQuery</summary>
		public virtual IRelationPredicateBucket GetRelationInfoOrderDetailStatus()
		{
			RelationPredicateBucket toReturn = new RelationPredicateBucket();
			// Filters OrderDetailStatus rows by PortalId.
			toReturn.PredicateExpression.Add(OrderDetailStatusFields.PortalId.Equal(this.PortalId));
			return toReturn;
		}

		/// <summary>Returns a RelationPredicateBucket for filtering of a EntityQuery or DynamicQuery</summary>
		public virtual IRelationPredicateBucket GetRelationInfoPortalDeliveryTemplate()
		{
			RelationPredicateBucket toReturn = new RelationPredicateBucket();
			// Filters PortalDeliveryTemplate rows by PortalId.
			toReturn.PredicateExpression.Add(PortalDeliveryTemplateFields.PortalId.Equal(this.PortalId));
			return toReturn;
		}

		/// <summary>Returns a RelationPredicateBucket for filtering of a EntityQuery or DynamicQuery</summary>
		public virtual IRelationPredicateBucket GetRelationInfoPortalDeliveryType()
		{
			RelationPredicateBucket toReturn = new RelationPredicateBucket();
			// Filters PortalDeliveryType rows by PortalId.
			toReturn.PredicateExpression.Add(PortalDeliveryTypeFields.PortalId.Equal(this.PortalId));
			return toReturn;
		}

		/// <summary>Returns a RelationPredicateBucket for filtering of a EntityQuery or DynamicQuery</summary>
		public virtual IRelationPredicateBucket GetRelationInfoPortalExternalAccount()
		{
			RelationPredicateBucket toReturn = new RelationPredicateBucket();
			// Filters PortalExternalAccount rows by PortalId.
			toReturn.PredicateExpression.Add(PortalExternalAccountFields.PortalId.Equal(this.PortalId));
			return toReturn;
		}

		/// <summary>Returns a RelationPredicateBucket for filtering of a EntityQuery or DynamicQuery</summary>
		public virtual IRelationPredicateBucket GetRelationInfoPortalMenu()
		{
			RelationPredicateBucket toReturn = new RelationPredicateBucket();
			// Filters PortalMenu rows by PortalId, using the same single-predicate bucket as the
			// methods above.
			toReturn.PredicateExpression.Add(PortalMenuFields.PortalId.Equal(this.PortalId));
			return toReturn;
		}


		#endregion
		#endregion
	}
}

///////////////////////////////////////////////////////////////
// This is generated code.
//////////////////////////////////////////////////////////////
using System.Data.Common;
using System.Xml.Serialization;

using Zalrivex.Skyline;
using Zalrivex.Skyline.EntityFactories;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.RelationClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;
namespace Zalrivex.Skyline.EntityClasses
{
	/// <summary>Entity class which represents the entity 'Portal'.<br/><br/></summary>
	public partial class PortalEntity : CommonEntityBase
	{
		/// <summary>Gets the IRelationPredicateBucket object for the related entity over the relation PortalPaymentProvider</summary>
		public virtual IRelationPredicateBucket GetRelationInfoPortalPaymentProvider()
		{
			RelationPredicateBucket bucket = new RelationPredicateBucket();
			// The filter is on the PortalPaymentProvider row's own PortalId column, so no join is
			// needed. It matches rows whose foreign key equals this portal's key. The key is read
			// when this method runs, so build the bucket after the portal's PortalId holds its
			// final value.
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(PortalPaymentProviderFields.PortalId, null, ComparisonOperator.Equal, this.PortalId));
			return bucket;
		}

		/// <summary>Gets the IRelationPredicateBucket object for the related entity over the relation PortalPricePart</summary>
		public virtual IRelationPredicateBucket GetRelationInfoPortalPricePart()
		{
			// Filters PortalPricePart link rows by their PortalId column. Use
			// GetRelationInfoPricePartCollectionViaPortalPricePart to get the PricePart rows
			// reached through this link table.
			RelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(PortalPricePartFields.PortalId, null, ComparisonOperator.Equal, this.PortalId));
			return bucket;
		}

		/// <summary>Gets the IRelationPredicateBucket object for the related entity over the relation PortalProduct</summary>
		public virtual IRelationPredicateBucket GetRelationInfoPortalProduct()
		{
			RelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(PortalProductFields.PortalId, null, ComparisonOperator.Equal, this.PortalId));
			return bucket;
		}

		/// <summary>Gets the IRelationPredicateBucket object for the related entity over the relation PortalTheme</summary>
		public virtual IRelationPredicateBucket GetRelationInfoPortalTheme()
		{
			RelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(PortalThemeFields.PortalId, null, ComparisonOperator.Equal, this.PortalId));
			return bucket;
		}

		/// <summary>Gets the IRelationPredicateBucket object for the related entity over the relation PortalWatermark</summary>
		public virtual IRelationPredicateBucket GetRelationInfoPortalWatermark()
		{
			RelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(PortalWatermarkFields.PortalId, null, ComparisonOperator.Equal, this.PortalId));
			return bucket;
		}

		/// <summary>Gets the IRelationPredicateBucket object for the related entity over the relation PricePart</summary>
		public virtual IRelationPredicateBucket GetRelationInfoPricePart()
		{
			// Filters PricePart rows on their own PortalId column. These are parts owned directly
			// by the portal, not those linked through PortalPricePart.
			RelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(PricePartFields.PortalId, null, ComparisonOperator.Equal, this.PortalId));
			return bucket;
		}

		/// <summary>Gets the IRelationPredicateBucket object for the related entity over the relation PrintStationPortal</summary>
		public virtual IRelationPredicateBucket GetRelationInfoPrintStationPortal()
		{
			RelationPredicateBucket bucket = new RelationPredicateBucket();
			// Only PrintStationPortal link rows are matched here. The print stations behind them
			// come from GetRelationInfoPrintstationCollectionViaPrintStationPortal.
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(PrintStationPortalFields.PortalId, null, ComparisonOperator.Equal, this.PortalId));
			return bucket;
		}

		/// <summary>Gets the IRelationPredicateBucket object for the related entity over the relation PrintStationStaffPortal</summary>
		public virtual IRelationPredicateBucket GetRelationInfoPrintStationStaffPortal()
		{
			RelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(PrintStationStaffPortalFields.PortalId, null, ComparisonOperator.Equal, this.PortalId));
			return bucket;
		}

		/// <summary>Gets the IRelationPredicateBucket object for the related entity over the relation Product</summary>
		public virtual IRelationPredicateBucket GetRelationInfoProduct()
		{
			RelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(ProductFields.PortalId, null, ComparisonOperator.Equal, this.PortalId));
			return bucket;
		}

		/// <summary>Gets the IRelationPredicateBucket object for the related entity over the relation ProductControlItem</summary>
		public virtual IRelationPredicateBucket GetRelationInfoProductControlItem()
		{
			RelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(ProductControlItemFields.PortalId, null, ComparisonOperator.Equal, this.PortalId));
			return bucket;
		}

		/// <summary>Gets the IRelationPredicateBucket object for the related entity over the relation ProductElement</summary>
		public virtual IRelationPredicateBucket GetRelationInfoProductElement()
		{
			RelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(ProductElementFields.PortalId, null, ComparisonOperator.Equal, this.PortalId));
			return bucket;
		}

		/// <summary>Gets the IRelationPredicateBucket object for the related entity over the relation ReportQuery</summary>
		public virtual IRelationPredicateBucket GetRelationInfoReportQuery()
		{
			RelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(ReportQueryFields.PortalId, null, ComparisonOperator.Equal, this.PortalId));
			return bucket;
		}

		/// <summary>Gets the IRelationPredicateBucket object for the related entity over the relation SecurityGroup</summary>
		public virtual IRelationPredicateBucket GetRelationInfoSecurityGroup()
		{
			RelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(SecurityGroupFields.PortalId, null, ComparisonOperator.Equal, this.PortalId));
			return bucket;
		}

		/// <summary>Gets the IRelationPredicateBucket object for the related entity over the relation TemplateLibrary</summary>
		public virtual IRelationPredicateBucket GetRelationInfoTemplateLibrary()
		{
			RelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(TemplateLibraryFields.PortalId, null, ComparisonOperator.Equal, this.PortalId));
			return bucket;
		}

		/// <summary>Gets the IRelationPredicateBucket object for the related entity over the relation Website</summary>
		public virtual IRelationPredicateBucket GetRelationInfoWebsite()
		{
			RelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(WebsiteFields.PortalId, null, ComparisonOperator.Equal, this.PortalId));
			return bucket;
		}

		/// <summary>Gets the IRelationPredicateBucket object for the related entity collection over the n:m relation.<br/><br/></summary>
		public virtual IRelationPredicateBucket GetRelationInfoConfigurationDataTypeCollectionViaConfiguration()
		{
			// An n:m bucket works differently from the single-table buckets above. It carries the
			// join path from Portal through the link table to the target entity. The filter goes
			// on the Portal end of that path, not on a column of the target.
			RelationPredicateBucket bucket = new RelationPredicateBucket();
			// The string has to be the exact name of the n:m field, since it selects which join
			// path gets added. Renaming the field means updating this literal too.
			bucket.Relations.AddRange(GetRelationsForFieldOfType("ConfigurationDataTypeCollectionViaConfiguration"));
			// The "PortalEntity__" alias ties this predicate to the Portal side of the joins added
			// above. It has to match the alias those relations give Portal. Otherwise the filter
			// names an entity that is not part of the join. PortalFields.PortalId is used here
			// instead of a link-table column because the Portal table is in the join.
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(PortalFields.PortalId, null, ComparisonOperator.Equal, PortalId, "PortalEntity__"));
			return bucket;
		}

		/// <summary>Gets the IRelationPredicateBucket object for the related entity collection over the n:m relation.<br/><br/></summary>
		public virtual IRelationPredicateBucket GetRelationInfoDeliveryTemplateCollectionViaPortalDeliveryTemplate()
		{
			RelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.Relations.AddRange(GetRelationsForFieldOfType("DeliveryTemplateCollectionViaPortalDeliveryTemplate"));
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(PortalFields.PortalId, null, ComparisonOperator.Equal, PortalId, "PortalEntity__"));
			return bucket;
		}

		/// <summary>Gets the IRelationPredicateBucket object for the related entity collection over the n:m relation.<br/><br/></summary>
		public virtual IRelationPredicateBucket GetRelationInfoDeliveryTypeCollectionViaPortalDeliveryType()
		{
			RelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.Relations.AddRange(GetRelationsForFieldOfType("DeliveryTypeCollectionViaPortalDeliveryType"));
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(PortalFields.PortalId, null, ComparisonOperator.Equal, PortalId, "PortalEntity__"));
			return bucket;
		}

		/// <summary>Gets the IRelationPredicateBucket object for the related entity collection over the n:m relation.<br/><br/></summary>
		public virtual IRelationPredicateBucket GetRelationInfoExternalAccountCollectionViaPortalExternalAccount()
		{
			RelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.Relations.AddRange(GetRelationsForFieldOfType("ExternalAccountCollectionViaPortalExternalAccount"));
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(PortalFields.PortalId, null, ComparisonOperator.Equal, PortalId, "PortalEntity__"));
			return bucket;
		}

		/// <summary>Gets the IRelationPredicateBucket object for the related entity collection over the n:m relation.<br/><br/></summary>
		public virtual IRelationPredicateBucket GetRelationInfoLanguageCollectionViaLocalisation()
		{
			RelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.Relations.AddRange(GetRelationsForFieldOfType("LanguageCollectionViaLocalisation"));
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(PortalFields.PortalId, null, ComparisonOperator.Equal, PortalId, "PortalEntity__"));
			return bucket;
		}

		/// <summary>Gets the IRelationPredicateBucket object for the related entity collection over the n:m relation.<br/><br/></summary>
		public virtual IRelationPredicateBucket GetRelationInfoMenuCollectionViaPortalMenu()
		{
			RelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.Relations.AddRange(GetRelationsForFieldOfType("MenuCollectionViaPortalMenu"));
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(PortalFields.PortalId, null, ComparisonOperator.Equal, PortalId, "PortalEntity__"));
			return bucket;
		}

		/// <summary>Gets the IRelationPredicateBucket object for the related entity collection over the n:m relation.<br/><br/></summary>
		public virtual IRelationPredicateBucket GetRelationInfoOrderCollectionViaJobTicketTracking()
		{
			RelationPredicateBucket bucket = new RelationPredicateBucket();
			// Order, OrderDetail and OrderDetailStatus are all reached through the same
			// JobTicketTracking link table. Each uses its own field name, so each gets its own
			// join path. Changing one does not affect the other two.
			bucket.Relations.AddRange(GetRelationsForFieldOfType("OrderCollectionViaJobTicketTracking"));
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(PortalFields.PortalId, null, ComparisonOperator.Equal, PortalId, "PortalEntity__"));
			return bucket;
		}

		/// <summary>Gets the IRelationPredicateBucket object for the related entity collection over the n:m relation.<br/><br/></summary>
		public virtual IRelationPredicateBucket GetRelationInfoOrderDetailCollectionViaJobTicketTracking()
		{
			RelationPredicateBucket bucket = new RelationPredicateBucket();
			// The link table is the same as for the Order collection, but this path ends at
			// OrderDetail.
			bucket.Relations.AddRange(GetRelationsForFieldOfType("OrderDetailCollectionViaJobTicketTracking"));
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(PortalFields.PortalId, null, ComparisonOperator.Equal, PortalId, "PortalEntity__"));
			return bucket;
		}

		/// <summary>Gets the IRelationPredicateBucket object for the related entity collection over the n:m relation.<br/><br/></summary>
		public virtual IRelationPredicateBucket GetRelationInfoOrderDetailStatusCollectionViaJobTicketTracking()
		{
			RelationPredicateBucket bucket = new RelationPredicateBucket();
			// The link table is the same as for the Order collection, but this path ends at
			// OrderDetailStatus.
			bucket.Relations.AddRange(GetRelationsForFieldOfType("OrderDetailStatusCollectionViaJobTicketTracking"));
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(PortalFields.PortalId, null, ComparisonOperator.Equal, PortalId, "PortalEntity__"));
			return bucket;
		}

		/// <summary>Gets the IRelationPredicateBucket object for the related entity collection over the n:m relation.<br/><br/></summary>
		public virtual IRelationPredicateBucket GetRelationInfoPaymentProviderCollectionViaPortalPaymentProvider()
		{
			RelationPredicateBucket bucket = new RelationPredicateBucket();
			// Returns payment providers linked to this portal.
			// GetRelationInfoPortalPaymentProvider returns only the link rows.
			bucket.Relations.AddRange(GetRelationsForFieldOfType("PaymentProviderCollectionViaPortalPaymentProvider"));
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(PortalFields.PortalId, null, ComparisonOperator.Equal, PortalId, "PortalEntity__"));
			return bucket;
		}

		/// <summary>Gets the IRelationPredicateBucket object for the related entity collection over the n:m relation.<br/><br/></summary>
		public virtual IRelationPredicateBucket GetRelationInfoPricePartCollectionViaPortalPricePart()
		{
			RelationPredicateBucket bucket = new RelationPredicateBucket();
			// Reaches PricePart through the PortalPricePart link table. This set can differ from
			// the PriceParts that carry this portal's id directly (GetRelationInfoPricePart).
			bucket.Relations.AddRange(GetRelationsForFieldOfType("PricePartCollectionViaPortalPricePart"));
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(PortalFields.PortalId, null, ComparisonOperator.Equal, PortalId, "PortalEntity__"));
			return bucket;
		}

		/// <summary>Gets the IRelationPredicateBucket object for the related entity collection over the n:m relation.<br/><br/></summary>
		public virtual IRelationPredicateBucket GetRelationInfoPriceSectionCollectionViaPricePart()
		{
			RelationPredicateBucket bucket = new RelationPredicateBucket();
			// The join runs through PricePart as the intermediate table, so this yields
			// PriceSection rows used by this portal's price parts.
			bucket.Relations.AddRange(GetRelationsForFieldOfType("PriceSectionCollectionViaPricePart"));
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(PortalFields.PortalId, null, ComparisonOperator.Equal, PortalId, "PortalEntity__"));
			return bucket;
		}

		/// <summary>Gets the IRelationPredicateBucket object for the related entity collection over the n:m relation.<br/><br/></summary>
		public virtual IRelationPredicateBucket GetRelationInfoPrintstationCollectionViaPrintStationPortal()
		{
			RelationPredicateBucket bucket = new RelationPredicateBucket();
			// The field name spells Printstation with a lowercase "s", unlike PrintStationPortal.
			// The literal must keep that spelling.
			bucket.Relations.AddRange(GetRelationsForFieldOfType("PrintstationCollectionViaPrintStationPortal"));
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(PortalFields.PortalId, null, ComparisonOperator.Equal, PortalId, "PortalEntity__"));
			return bucket;
		}
	}
}

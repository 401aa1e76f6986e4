using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.HelperClasses;

namespace Zalrivex.Skyline.EntityClasses
{
	/// <summary>
	/// Entity class which represents the entity 'OrderDetail'.<br/><br/>
	/// </summary>
	public partial class OrderDetailEntity : CommonEntityBase
			, global::System.Runtime.Serialization.ISerializable
	{
		/// <summary> Gets the relations of this entity for the property field specified.</summary>
		/// <param name="fieldName">Name of the related entity property to get the relation of.</param>
		/// <returns>the relation to the related entity as specified on the property related to the field
		/// with the fieldname specified, so the relation aimed at the entity the field is of.</returns>
		public static SD.LLBLGen.Pro.ORMSupportClasses.RelationCollection GetRelationsForField(string fieldName)
		{
			// An unknown field name falls through to the default case and returns an empty
			// collection, not null, so callers can always AddRange the result.
			var relationCollectionToReturn = new SD.LLBLGen.Pro.ORMSupportClasses.RelationCollection();
			switch(fieldName)
			{
				case "Document":
					relationCollectionToReturn.Add(Relations.DocumentEntityUsingDocumentId);
					break;
				case "Order":
					relationCollectionToReturn.Add(Relations.OrderEntityUsingOrderId);
					break;
				case "OrderDetailStatus":
					relationCollectionToReturn.Add(Relations.OrderDetailStatusEntityUsingOrderDetailStatusId);
					break;
				case "Printstation":
					relationCollectionToReturn.Add(Relations.PrintstationEntityUsingPrintstationId);
					break;
				case "Product":
					relationCollectionToReturn.Add(Relations.ProductEntityUsingProductId);
					break;
				case "JobTicketTracking":
					relationCollectionToReturn.Add(Relations.JobTicketTrackingEntityUsingOrderDetailId);
					break;
				case "OrderItemPriceTracking":
					relationCollectionToReturn.Add(Relations.OrderItemPriceTrackingEntityUsingOrderDetailId);
					break;
				case "OrderStatusTracking":
					relationCollectionToReturn.Add(Relations.OrderStatusTrackingEntityUsingOrderDetailId);
					break;
				case "PriceQuote":
					relationCollectionToReturn.Add(Relations.PriceQuoteEntityUsingOrderDetailId);
					break;
				case "PrintedTracking":
					relationCollectionToReturn.Add(Relations.PrintedTrackingEntityUsingOrderDetailId);
					break;
				case "OrderCollectionViaJobTicketTracking":
					// A many-to-many path is two hops through the intermediate tracking entity.
					// The first hop aliases this entity as "OrderDetailEntity__" and the
					// intermediate as "JobTicketTracking_". The second hop starts from that same
					// intermediate alias, so both strings must match exactly or the join will not
					// chain.
					relationCollectionToReturn.Add(Relations.JobTicketTrackingEntityUsingOrderDetailId, "OrderDetailEntity__", "JobTicketTracking_", JoinHint.None);
					// The end side gets no alias (string.Empty), so the target entity is joined
					// under its plain name, and the fetched collection is built from that
					// unaliased entity.
					relationCollectionToReturn.Add(JobTicketTrackingEntity.Relations.OrderEntityUsingOrderId, "JobTicketTracking_", string.Empty, JoinHint.None);
					break;
				case "OrderDetailStatusCollectionViaOrderStatusTracking":
					relationCollectionToReturn.Add(Relations.OrderStatusTrackingEntityUsingOrderDetailId, "OrderDetailEntity__", "OrderStatusTracking_", JoinHint.None);
					relationCollectionToReturn.Add(OrderStatusTrackingEntity.Relations.OrderDetailStatusEntityUsingOrderDetailStatusId, "OrderStatusTracking_", string.Empty, JoinHint.None);
					break;
				case "OrderDetailStatusCollectionViaJobTicketTracking":
					relationCollectionToReturn.Add(Relations.JobTicketTrackingEntityUsingOrderDetailId, "OrderDetailEntity__", "JobTicketTracking_", JoinHint.None);
					relationCollectionToReturn.Add(JobTicketTrackingEntity.Relations.OrderDetailStatusEntityUsingOrderDetailStatusId, "JobTicketTracking_", string.Empty, JoinHint.None);
					break;
				case "OrderPriceTrackingCollectionViaOrderItemPriceTracking":
					relationCollectionToReturn.Add(Relations.OrderItemPriceTrackingEntityUsingOrderDetailId, "OrderDetailEntity__", "OrderItemPriceTracking_", JoinHint.None);
					relationCollectionToReturn.Add(OrderItemPriceTrackingEntity.Relations.OrderPriceTrackingEntityUsingOrderPriceId, "OrderItemPriceTracking_", string.Empty, JoinHint.None);
					break;
				case "PortalCollectionViaJobTicketTracking":
					relationCollectionToReturn.Add(Relations.JobTicketTrackingEntityUsingOrderDetailId, "OrderDetailEntity__", "JobTicketTracking_", JoinHint.None);
					relationCollectionToReturn.Add(JobTicketTrackingEntity.Relations.PortalEntityUsingPortalId, "JobTicketTracking_", string.Empty, JoinHint.None);
					break;
				case "PrintstationCollectionViaOrderStatusTracking":
					relationCollectionToReturn.Add(Relations.OrderStatusTrackingEntityUsingOrderDetailId, "OrderDetailEntity__", "OrderStatusTracking_", JoinHint.None);
					relationCollectionToReturn.Add(OrderStatusTrackingEntity.Relations.PrintstationEntityUsingPrinstationId, "OrderStatusTracking_", string.Empty, JoinHint.None);
					break;
				case "UserCollectionViaOrderStatusTracking":
					relationCollectionToReturn.Add(Relations.OrderStatusTrackingEntityUsingOrderDetailId, "OrderDetailEntity__", "OrderStatusTracking_", JoinHint.None);
					relationCollectionToReturn.Add(OrderStatusTrackingEntity.Relations.UserEntityUsingUserId, "OrderStatusTracking_", string.Empty, JoinHint.None);
					break;
				case "UserCollectionViaJobTicketTracking":
					relationCollectionToReturn.Add(Relations.JobTicketTrackingEntityUsingOrderDetailId, "OrderDetailEntity__", "JobTicketTracking_", JoinHint.None);
					relationCollectionToReturn.Add(JobTicketTrackingEntity.Relations.UserEntityUsingUserId, "JobTicketTracking_", string.Empty, JoinHint.None);
					break;
				// This is a single relation keyed on OrderDetailId from the other side. It is
				// listed next to the collections, but SetRelatedEntity treats it as a single
				// reference.
				case "CurrentTrackedOrderDetails":
					relationCollectionToReturn.Add(Relations.CurrentTrackedOrderDetailsEntityUsingOrderDetailId);
					break;
				default:
					break;
			}
			return relationCollectionToReturn;
		}

		/// <summary> Checks if the relation mapped by the property with the name specified is a one way / single sided relation. If the passed in name is null,
		/// the base class decides whether the entity has any single sided relation.</summary>
		/// <param name="propertyName">Property name which contains the relation</param>
		/// <returns>true if the relation is a one way relation, false otherwise</returns>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override bool CheckOneWayRelations(string propertyName)
		{
			int numberOfChecksPerformed = 0;
			// Passing null asks whether the entity has any one-way relation at all. This class has
			// none of its own, since the count stays 0, so the answer comes from the base class
			// alone.
			if(propertyName == null)
			{
				return (numberOfChecksPerformed > 0) || base.CheckOneWayRelations(null);
			}
			// A named property is answered by the base class alone, because no property of this
			// entity is one-way.
			return base.CheckOneWayRelations(propertyName);
		}


		/// <summary>Performs the relation setup, for example sync of related entity properties and foreign key properties.</summary>
		/// <param name="relatedEntity">Related entity which contains the relation</param>
		/// <param name="fieldName">Field name which is the property containing the relation towards the related entity.</param>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public override void SetRelatedEntity(SD.LLBLGen.Pro.ORMSupportClasses.IEntity2 relatedEntity, string fieldName)
		{
			// Each name must match a navigator property. Single references go through SetupSync so
			// the foreign key field stays in step, while collections are simply appended to, and
			// the collection's own sync sets the foreign key.
			switch(fieldName)
			{
				case "Document":
					this.SetupSyncDocument(relatedEntity);
					break;
				case "Order":
					this.SetupSyncOrder(relatedEntity);
					break;
				case "OrderDetailStatus":
					this.SetupSyncOrderDetailStatus(relatedEntity);
					break;
				case "Printstation":
					this.SetupSyncPrintstation(relatedEntity);
					break;
				case "Product":
					this.SetupSyncProduct(relatedEntity);
					break;
				case "JobTicketTracking":
					// The cast throws InvalidCastException if the entity passed does not match the
					// collection type for this field name.
					this.JobTicketTracking.Add((JobTicketTrackingEntity)relatedEntity);
					break;
				case "OrderItemPriceTracking":
					this.OrderItemPriceTracking.Add((OrderItemPriceTrackingEntity)relatedEntity);
					break;
				case "OrderStatusTracking":
					this.OrderStatusTracking.Add((OrderStatusTrackingEntity)relatedEntity);
					break;
				case "PriceQuote":
					this.PriceQuote.Add((PriceQuoteEntity)relatedEntity);
					break;
				case "PrintedTracking":
					this.PrintedTracking.Add((PrintedTrackingEntity)relatedEntity);
					break;
				// CurrentTrackedOrderDetails is a single reference, so it is synced like Document,
				// not added to a collection.
				case "CurrentTrackedOrderDetails":
					this.SetupSyncCurrentTrackedOrderDetails(relatedEntity);
					break;
				default:
					break;
			}
		}

		/// <summary>Unsets the related entity for the navigator specified. Used when refetching an entity.</summary>
		/// <param name="relatedEntity">Related entity to unset</param>
		/// <param name="fieldName">Field of the property where the related entity is set to unset</param>
		/// <param name="signalRelatedEntityManyToOne">Signal the unset action also to the related entity, if it has a back reference</param>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public override void UnsetRelatedEntity(SD.LLBLGen.Pro.ORMSupportClasses.IEntity2 relatedEntity, string fieldName, bool signalRelatedEntityManyToOne)
		{
			// An unknown field name does nothing, so a misspelled name fails silently.
			switch(fieldName)
			{
				case "Document":
					// The arguments are passed as (false, true) for every single reference. The
					// signalRelatedEntityManyToOne argument is only forwarded for the collection
					// cases.
					this.DesetupSyncDocument(false, true);
					break;
				case "Order":
					this.DesetupSyncOrder(false, true);
					break;
				case "OrderDetailStatus":
					this.DesetupSyncOrderDetailStatus(false, true);
					break;
				case "Printstation":
					this.DesetupSyncPrintstation(false, true);
					break;
				case "Product":
					this.DesetupSyncProduct(false, true);
					break;
				case "JobTicketTracking":
					// The entity is removed from the collection. The flag decides whether the
					// removal is also signalled to the related entity's back reference.
					this.PerformRelatedEntityRemoval(this.JobTicketTracking, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "OrderItemPriceTracking":
					this.PerformRelatedEntityRemoval(this.OrderItemPriceTracking, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "OrderStatusTracking":
					this.PerformRelatedEntityRemoval(this.OrderStatusTracking, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "PriceQuote":
					this.PerformRelatedEntityRemoval(this.PriceQuote, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "PrintedTracking":
					this.PerformRelatedEntityRemoval(this.PrintedTracking, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "CurrentTrackedOrderDetails":
					this.DesetupSyncCurrentTrackedOrderDetails(false, true);
					break;
				default:
					break;
			}
		}


		/// <summary> Gets a list with all the entity references to other entities from this entity.</summary>
		/// <returns></returns>
		public override global::System.Collections.Generic.List<SD.LLBLGen.Pro.ORMSupportClasses.IEntity2> GetDependingRelatedEntities()
		{
			var toReturn = new global::System.Collections.Generic.List<SD.LLBLGen.Pro.ORMSupportClasses.IEntity2>();
			// Only CurrentTrackedOrderDetails is returned here. It is the one related entity this
			// line item depends on, so during a recursive save it is handled before this entity.
			if(_currentTrackedOrderDetails!=null)
			{
				toReturn.Add(_currentTrackedOrderDetails);
			}

			return toReturn;
		}

		/// <summary> Gets a list with all the entities which are depending on this entity, meaning all objects with a reference to this entity.</summary>
		/// <returns></returns>
		public override global::System.Collections.Generic.List<SD.LLBLGen.Pro.ORMSupportClasses.IEntity2> GetDependentRelatedEntities()
		{
			var toReturn = new global::System.Collections.Generic.List<SD.LLBLGen.Pro.ORMSupportClasses.IEntity2>();
			// These are the entities this line item holds foreign keys to, so they are returned as
			// dependents and saved first, which gives this entity their keys. Null references are
			// skipped, so the list may be empty.
			if(_document!=null)
			{
				toReturn.Add(_document);
			}
			if(_order!=null)
			{
				toReturn.Add(_order);
			}
			if(_orderDetailStatus!=null)
			{
				toReturn.Add(_orderDetailStatus);
			}
			if(_printstation!=null)
			{
				toReturn.Add(_printstation);
			}
			if(_product!=null)
			{
				toReturn.Add(_product);
			}

			return toReturn;
		}

		/// <summary> Gets a list with all the entity collections referenced by this Entity.</summary>
		/// <returns></returns>
		public override System.Collections.Generic.List<SD.LLBLGen.Pro.ORMSupportClasses.IEntityCollection2> GetMemberEntityCollections() 
		{
			// Only the five direct one-to-many collections are returned. The many-to-many "Via"
			// collections are left out, so they are not walked through this list.
			var toReturn = new global::System.Collections.Generic.List<SD.LLBLGen.Pro.ORMSupportClasses.IEntityCollection2>();
			toReturn.Add(this.JobTicketTracking);
			toReturn.Add(this.OrderItemPriceTracking);
			toReturn.Add(this.OrderStatusTracking);
			toReturn.Add(this.PriceQuote);
			toReturn.Add(this.PrintedTracking);
			return toReturn;
		}


		/// <summary>Implements the GetObjectData function of the ISerializable interface</summary>
		/// <remarks>Don't use directly, only for binary serialization.</remarks>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public override void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// These navigator fields are only written here when the serialization mode is not
			// Fast. In Fast mode nothing is added at this level, and the base call below is the
			// only one that writes data.
			if(SD.LLBLGen.Pro.ORMSupportClasses.SerializationHelper.Optimization != SD.LLBLGen.Pro.ORMSupportClasses.SerializationOptimization.Fast)
			{
				// Every collection is written as null when it is empty, when it is null, or when
				// this entity is marked for deletion. So after deserialization an empty collection
				// and a deleted entity's related data both arrive as null, not as empty
				// collections.
				info.AddValue("_jobTicketTracking", ((_jobTicketTracking!=null) && (_jobTicketTracking.Count > 0) && !this.MarkedForDeletion)?_jobTicketTracking:null);
				info.AddValue("_orderItemPriceTracking", ((_orderItemPriceTracking!=null) && (_orderItemPriceTracking.Count > 0) && !this.MarkedForDeletion)?_orderItemPriceTracking:null);
				info.AddValue("_orderStatusTracking", ((_orderStatusTracking!=null) && (_orderStatusTracking.Count > 0) && !this.MarkedForDeletion)?_orderStatusTracking:null);
				info.AddValue("_priceQuote", ((_priceQuote!=null) && (_priceQuote.Count > 0) && !this.MarkedForDeletion)?_priceQuote:null);
				info.AddValue("_printedTracking", ((_printedTracking!=null) && (_printedTracking.Count > 0) && !this.MarkedForDeletion)?_printedTracking:null);
				info.AddValue("_orderCollectionViaJobTicketTracking", ((_orderCollectionViaJobTicketTracking!=null) && (_orderCollectionViaJobTicketTracking.Count > 0) && !this.MarkedForDeletion)?_orderCollectionViaJobTicketTracking:null);
				info.AddValue("_orderDetailStatusCollectionViaOrderStatusTracking", ((_orderDetailStatusCollectionViaOrderStatusTracking!=null) && (_orderDetailStatusCollectionViaOrderStatusTracking.Count > 0) && !this.MarkedForDeletion)?_orderDetailStatusCollectionViaOrderStatusTracking:null);
				info.AddValue("_orderDetailStatusCollectionViaJobTicketTracking", ((_orderDetailStatusCollectionViaJobTicketTracking!=null) && (_orderDetailStatusCollectionViaJobTicketTracking.Count > 0) && !this.MarkedForDeletion)?_orderDetailStatusCollectionViaJobTicketTracking:null);
				info.AddValue("_orderPriceTrackingCollectionViaOrderItemPriceTracking", ((_orderPriceTrackingCollectionViaOrderItemPriceTracking!=null) && (_orderPriceTrackingCollectionViaOrderItemPriceTracking.Count > 0) && !this.MarkedForDeletion)?_orderPriceTrackingCollectionViaOrderItemPriceTracking:null);
				info.AddValue("_portalCollectionViaJobTicketTracking", ((_portalCollectionViaJobTicketTracking!=null) && (_portalCollectionViaJobTicketTracking.Count > 0) && !this.MarkedForDeletion)?_portalCollectionViaJobTicketTracking:null);
				info.AddValue("_printstationCollectionViaOrderStatusTracking", ((_printstationCollectionViaOrderStatusTracking!=null) && (_printstationCollectionViaOrderStatusTracking.Count > 0) && !this.MarkedForDeletion)?_printstationCollectionViaOrderStatusTracking:null);
				info.AddValue("_userCollectionViaOrderStatusTracking", ((_userCollectionViaOrderStatusTracking!=null) && (_userCollectionViaOrderStatusTracking.Count > 0) && !this.MarkedForDeletion)?_userCollectionViaOrderStatusTracking:null);
				info.AddValue("_userCollectionViaJobTicketTracking", ((_userCollectionViaJobTicketTracking!=null) && (_userCollectionViaJobTicketTracking.Count > 0) && !this.MarkedForDeletion)?_userCollectionViaJobTicketTracking:null);
				// A single related entity is dropped, written as null, once this entity is marked
				// for deletion. Otherwise it is written even if it is null.
				info.AddValue("_document", (!this.MarkedForDeletion?_document:null));
				info.AddValue("_order", (!this.MarkedForDeletion?_order:null));
				info.AddValue("_orderDetailStatus", (!this.MarkedForDeletion?_orderDetailStatus:null));
				info.AddValue("_printstation", (!this.MarkedForDeletion?_printstation:null));
				info.AddValue("_product", (!this.MarkedForDeletion?_product:null));
				info.AddValue("_currentTrackedOrderDetails", (!this.MarkedForDeletion?_currentTrackedOrderDetails:null));
			}

			// The base class writes its own data after the related entities, and it runs in both
			// serialization modes.
			base.GetObjectData(info, context);
		}

		/// <summary> Determines whether the entity field with the fieldIndex specified is null. This could be tested using .IsNull as well, but
		/// this method is more performant </summary>
		/// <param name="fieldIndex">Index of the field to test if that field is null</param>
		/// <returns>true if field is null, false otherwise</returns>
		public bool TestOriginalFieldValueForNull(OrderDetailFieldIndex fieldIndex)
		{
			// This reads the field's IsNull flag, which reflects the value as fetched, not the
			// current value. After a change in memory the two methods below can disagree.
			return base.Fields[(int)fieldIndex].IsNull;
		}

		/// <summary> Determines whether the entity field with the fieldIndex specified is null. This could be tested using .IsNull as well, but
		/// this method is more performant </summary>
		/// <param name="fieldIndex">Index of the field to test if that field is null</param>
		/// <returns>true if field is null, false otherwise</returns>
		public bool TestCurrentFieldValueForNull(OrderDetailFieldIndex fieldIndex)
		{
			// This checks the current value, so it includes changes not yet saved.
			return base.CheckIfCurrentFieldValueIsNull((int)fieldIndex);
		}


		/// <summary> Gets a list with all the available RelationInfo instances for this entity</summary>
		/// <returns>List with RelationInfo elements for all related entities.</returns>
		public override System.Collections.Generic.List<SD.LLBLGen.Pro.ORMSupportClasses.IEntityRelation> GetAllRelations()
		{
			// A new relations object is created on every call. The list it returns is not cached
			// here.
			return new Zalrivex.Skyline.RelationClasses.OrderDetailRelations().GetAllRelations();
		}

		/// <summary> Creates a new IRelationPredicateBucket object which contains the predicate expression to fetch the related entities of type 'JobTicketTracking' to this entity.</summary>
		/// <returns></returns>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IRelationPredicateBucket GetRelationInfoJobTicketTracking()
		{
			// The filter compares the child's foreign key with this.OrderDetailId. On a new entity
			// that is not yet saved, the key may not be set yet, so the fetch can return nothing.
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			// No join is needed, because the child table holds OrderDetailId directly. One
			// equality predicate on the foreign key is enough.
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(JobTicketTrackingFields.OrderDetailId, null, ComparisonOperator.Equal, this.OrderDetailId));
			return bucket;
		}

		/// <summary> Creates a new IRelationPredicateBucket object which contains the predicate expression to fetch the related entities of type 'OrderItemPriceTracking' to this entity.</summary>
		/// <returns></returns>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IRelationPredicateBucket GetRelationInfoOrderItemPriceTracking()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			// This uses the same single-predicate pattern as JobTicketTracking. The foreign key
			// column sits on OrderItemPriceTracking.
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(OrderItemPriceTrackingFields.OrderDetailId, null, ComparisonOperator.Equal, this.OrderDetailId));
			return bucket;
		}

		/// <summary> Creates a new IRelationPredicateBucket object which contains the predicate expression to fetch the related entities of type 'OrderStatusTracking' to this entity.</summary>
		/// <returns></returns>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IRelationPredicateBucket GetRelationInfoOrderStatusTracking()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			// Status history rows are matched only by OrderDetailId, so every tracking row for
			// this line item is returned.
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(OrderStatusTrackingFields.OrderDetailId, null, ComparisonOperator.Equal, this.OrderDetailId));
			return bucket;
		}

		/// <summary> Creates a new IRelationPredicateBucket object which contains the predicate expression to fetch the related entities of type 'PriceQuote' to this entity.</summary>
		/// <returns></returns>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IRelationPredicateBucket GetRelationInfoPriceQuote()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			// All price quotes with this OrderDetailId match, whether there is none, one or many.
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(PriceQuoteFields.OrderDetailId, null, ComparisonOperator.Equal, this.OrderDetailId));
			return bucket;
		}

		/// <summary> Creates a new IRelationPredicateBucket object which contains the predicate expression to fetch the related entities of type 'PrintedTracking' to this entity.</summary>
		/// <returns></returns>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IRelationPredicateBucket GetRelationInfoPrintedTracking()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			// Printed tracking rows are filtered on the same foreign key column name as the other
			// child tables.
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(PrintedTrackingFields.OrderDetailId, null, ComparisonOperator.Equal, this.OrderDetailId));
			return bucket;
		}

		/// <summary> Creates a new IRelationPredicateBucket object which contains the predicate expression and relation collection to fetch the related entities of type 'Order' to this entity.</summary>
		/// <returns></returns>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IRelationPredicateBucket GetRelationInfoOrderCollectionViaJobTicketTracking()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			// The relations come from GetRelationsForFieldOfType, and the predicate below filters
			// on the alias "OrderDetailEntity__", so the alias here must match the alias given to
			// the start side of the first relation in GetRelationsForField.
			bucket.Relations.AddRange(GetRelationsForFieldOfType("OrderCollectionViaJobTicketTracking"));
			// The filter compares OrderDetailId under the "OrderDetailEntity__" alias, which is
			// the same alias the first relation hop assigns. If either side is renamed, the
			// predicate points at a table that is not in the join.
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(OrderDetailFields.OrderDetailId, null, ComparisonOperator.Equal, this.OrderDetailId, "OrderDetailEntity__"));
			return bucket;
		}

		/// <summary> Creates a new IRelationPredicateBucket object which contains the predicate expression and relation collection to fetch the related entities of type 'OrderDetailStatus' to this entity.</summary>
		/// <returns></returns>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IRelationPredicateBucket GetRelationInfoOrderDetailStatusCollectionViaOrderStatusTracking()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			// This is a two-hop join through OrderStatusTracking. A status that was reached more
			// than once through tracking rows is joined once for each row.
			bucket.Relations.AddRange(GetRelationsForFieldOfType("OrderDetailStatusCollectionViaOrderStatusTracking"));
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(OrderDetailFields.OrderDetailId, null, ComparisonOperator.Equal, this.OrderDetailId, "OrderDetailEntity__"));
			return bucket;
		}

		/// <summary> Creates a new IRelationPredicateBucket object which contains the predicate expression and relation collection to fetch the related entities of type 'OrderDetailStatus' to this entity.</summary>
		/// <returns></returns>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IRelationPredicateBucket GetRelationInfoOrderDetailStatusCollectionViaJobTicketTracking()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			// This goes through JobTicketTracking rather than OrderStatusTracking, so it can
			// return a different set of statuses than the method above.
			bucket.Relations.AddRange(GetRelationsForFieldOfType("OrderDetailStatusCollectionViaJobTicketTracking"));
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(OrderDetailFields.OrderDetailId, null, ComparisonOperator.Equal, this.OrderDetailId, "OrderDetailEntity__"));
			return bucket;
		}

		/// <summary> Creates a new IRelationPredicateBucket object which contains the predicate expression and relation collection to fetch the related entities of type 'OrderPriceTracking' to this entity.</summary>
		/// <returns></returns>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IRelationPredicateBucket GetRelationInfoOrderPriceTrackingCollectionViaOrderItemPriceTracking()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			// The second hop joins on OrderPriceId from the item price tracking row to
			// OrderPriceTracking.
			bucket.Relations.AddRange(GetRelationsForFieldOfType("OrderPriceTrackingCollectionViaOrderItemPriceTracking"));
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(OrderDetailFields.OrderDetailId, null, ComparisonOperator.Equal, this.OrderDetailId, "OrderDetailEntity__"));
			return bucket;
		}

		/// <summary> Creates a new IRelationPredicateBucket object which contains the predicate expression and relation collection to fetch the related entities of type 'Portal' to this entity.</summary>
		/// <returns></returns>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IRelationPredicateBucket GetRelationInfoPortalCollectionViaJobTicketTracking()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			// Portals are reached only through job ticket rows, so a line item with no job tickets
			// yields no portals.
			bucket.Relations.AddRange(GetRelationsForFieldOfType("PortalCollectionViaJobTicketTracking"));
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(OrderDetailFields.OrderDetailId, null, ComparisonOperator.Equal, this.OrderDetailId, "OrderDetailEntity__"));
			return bucket;
		}

		/// <summary> Creates a new IRelationPredicateBucket object which contains the predicate expression and relation collection to fetch the related entities of type 'Printstation' to this entity.</summary>
		/// <returns></returns>
		public virtual SD.LLBLGen.Pro.ORMSupportClasses.IRelationPredicateBucket GetRelationInfoPrintstationCollectionViaOrderStatusTracking()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			// The second hop uses the relation named PrintstationEntityUsingPrinstationId, as it
			// is spelled in OrderStatusTrackingEntity.Relations.
			bucket.Relations.AddRange(GetRelationsForFieldOfType("PrintstationCollectionViaOrderStatusTracking"));
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(OrderDetailFields.OrderDetailId, null, ComparisonOperator.Equal, this.OrderDetailId, "OrderDetailEntity__"));
			return bucket;
		}
	}
}

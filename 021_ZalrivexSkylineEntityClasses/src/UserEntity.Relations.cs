using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.RelationClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace Zalrivex.Skyline.EntityClasses
{
	/// <summary>Entity class which represents the entity 'User'.<br/><br/></summary>
	public partial class UserEntity : CommonEntityBase, ISerializable
	{
        #region Statics
        /// <summary>Gets the relation objects which represent the relation the fieldName specified.</summary>
        /// <param name="fieldName">Name of the field mapped onto the relation of which the relation objects have to be obtained.</param>
        /// <returns>RelationCollection with relation object(s) which represent the relation the field is maped on</returns>
		public static RelationCollection GetRelationsForField(string fieldName)
		{
			RelationCollection toReturn=new RelationCollection();
			// The field name must match a case exactly, including the trailing underscore on
			// "Order_"; names are case-sensitive.
			switch(fieldName)
			{
				case "DeliveryTemplate":
					toReturn.Add(UserEntity.Relations.DeliveryTemplateEntityUsingDeliveryTemplateId);
					break;
				case "Document":
					toReturn.Add(UserEntity.Relations.DocumentEntityUsingUploadedBy);
					break;
				case "JobTicketTracking":
					toReturn.Add(UserEntity.Relations.JobTicketTrackingEntityUsingUserId);
					break;
				case "Library":
					toReturn.Add(UserEntity.Relations.LibraryEntityUsingOwnerId);
					break;
				// "Order_" holds orders linked through ApprovedBy, while "Order" below holds
				// orders linked through UserId; the two names must not be swapped.
				case "Order_":
					toReturn.Add(UserEntity.Relations.OrderEntityUsingApprovedBy);
					break;
				case "Order":
					toReturn.Add(UserEntity.Relations.OrderEntityUsingUserId);
					break;
				case "OrderPriceTracking":
					toReturn.Add(UserEntity.Relations.OrderPriceTrackingEntityUsingUserId);
					break;
				case "OrderStatusTracking":
					toReturn.Add(UserEntity.Relations.OrderStatusTrackingEntityUsingUserId);
					break;
				case "PrintStationStaffPortal":
					toReturn.Add(UserEntity.Relations.PrintStationStaffPortalEntityUsingUserId);
					break;
				case "UserLibrary":
					toReturn.Add(UserEntity.Relations.UserLibraryEntityUsingUserId);
					break;
				case "UserMediaTemplate":
					toReturn.Add(UserEntity.Relations.UserMediaTemplateEntityUsingUserId);
					break;
				case "UserTemplateLibrary":
					toReturn.Add(UserEntity.Relations.UserTemplateLibraryEntityUsingUserId);
					break;
                // Collections named "...Via..." map onto two hops: the first relation joins this
                // user to the link entity under the alias "UserEntity__" and the link alias, and
                // the second joins from that link alias to the target. The aliases must match
                // between the two Add calls or the join breaks apart.
                case "DocumentStatusCollectionViaDocument":
					// Example: DocumentStatusCollectionViaDocument joins User to Document by
					// UploadedBy, then Document to DocumentStatus by StatusId.
					toReturn.Add(UserEntity.Relations.DocumentEntityUsingUploadedBy, "UserEntity__", "Document_", JoinHint.None);
                    toReturn.Add(DocumentEntity.Relations.DocumentStatusEntityUsingStatusId, "Document_", string.Empty, JoinHint.None);
					break;
                case "FileTypeCollectionViaDocument":
					toReturn.Add(UserEntity.Relations.DocumentEntityUsingUploadedBy, "UserEntity__", "Document_", JoinHint.None);
                    toReturn.Add(DocumentEntity.Relations.FileTypeEntityUsingFileTypeId, "Document_", string.Empty, JoinHint.None);
					break;
                case "LibraryCollectionViaUserLibrary":
					toReturn.Add(UserEntity.Relations.UserLibraryEntityUsingUserId, "UserEntity__", "UserLibrary_", JoinHint.None);
                    toReturn.Add(UserLibraryEntity.Relations.LibraryEntityUsingLibraryId, "UserLibrary_", string.Empty, JoinHint.None);
					break;
                case "LibraryCollectionViaDocument":
					toReturn.Add(UserEntity.Relations.DocumentEntityUsingUploadedBy, "UserEntity__", "Document_", JoinHint.None);
                    toReturn.Add(DocumentEntity.Relations.LibraryEntityUsingLibraryId, "Document_", string.Empty, JoinHint.None);
					break;
                case "MediaTemplateCollectionViaUserMediaTemplate":
					toReturn.Add(UserEntity.Relations.UserMediaTemplateEntityUsingUserId, "UserEntity__", "UserMediaTemplate_", JoinHint.None);
                    toReturn.Add(UserMediaTemplateEntity.Relations.MediaTemplateEntityUsingMediaTemplateId, "UserMediaTemplate_", string.Empty, JoinHint.None);
					break;
                case "OrderCollectionViaOrderPriceTracking":
					toReturn.Add(UserEntity.Relations.OrderPriceTrackingEntityUsingUserId, "UserEntity__", "OrderPriceTracking_", JoinHint.None);
                    toReturn.Add(OrderPriceTrackingEntity.Relations.OrderEntityUsingOrderId, "OrderPriceTracking_", string.Empty, JoinHint.None);
					break;
                case "OrderCollectionViaJobTicketTracking":
					toReturn.Add(UserEntity.Relations.JobTicketTrackingEntityUsingUserId, "UserEntity__", "JobTicketTracking_", JoinHint.None);
                    toReturn.Add(JobTicketTrackingEntity.Relations.OrderEntityUsingOrderId, "JobTicketTracking_", string.Empty, JoinHint.None);
					break;
                case "OrderDetailCollectionViaOrderStatusTracking":
					toReturn.Add(UserEntity.Relations.OrderStatusTrackingEntityUsingUserId, "UserEntity__", "OrderStatusTracking_", JoinHint.None);
                    toReturn.Add(OrderStatusTrackingEntity.Relations.OrderDetailEntityUsingOrderDetailId, "OrderStatusTracking_", string.Empty, JoinHint.None);
					break;
                case "OrderDetailCollectionViaJobTicketTracking":
					toReturn.Add(UserEntity.Relations.JobTicketTrackingEntityUsingUserId, "UserEntity__", "JobTicketTracking_", JoinHint.None);
                    toReturn.Add(JobTicketTrackingEntity.Relations.OrderDetailEntityUsingOrderDetailId, "JobTicketTracking_", string.Empty, JoinHint.None);
					break;
                case "OrderDetailStatusCollectionViaJobTicketTracking":
					toReturn.Add(UserEntity.Relations.JobTicketTrackingEntityUsingUserId, "UserEntity__", "JobTicketTracking_", JoinHint.None);
                    toReturn.Add(JobTicketTrackingEntity.Relations.OrderDetailStatusEntityUsingOrderDetailStatusId, "JobTicketTracking_", string.Empty, JoinHint.None);
					break;
                case "OrderDetailStatusCollectionViaOrderStatusTracking":
					toReturn.Add(UserEntity.Relations.OrderStatusTrackingEntityUsingUserId, "UserEntity__", "OrderStatusTracking_", JoinHint.None);
                    toReturn.Add(OrderStatusTrackingEntity.Relations.OrderDetailStatusEntityUsingOrderDetailStatusId, "OrderStatusTracking_", string.Empty, JoinHint.None);
					break;
                case "PortalCollectionViaPrintStationStaffPortal":
					toReturn.Add(UserEntity.Relations.PrintStationStaffPortalEntityUsingUserId, "UserEntity__", "PrintStationStaffPortal_", JoinHint.None);
                    toReturn.Add(PrintStationStaffPortalEntity.Relations.PortalEntityUsingPortalId, "PrintStationStaffPortal_", string.Empty, JoinHint.None);
					break;
                // This case and "PortalCollectionViaOrder_" reach Portal through Order by
                // different keys: this one uses the order's UserId, the other uses ApprovedBy.
                // Both use the alias "Order_".
                case "PortalCollectionViaOrder":
					toReturn.Add(UserEntity.Relations.OrderEntityUsingUserId, "UserEntity__", "Order_", JoinHint.None);
                    toReturn.Add(OrderEntity.Relations.PortalEntityUsingPortalId, "Order_", string.Empty, JoinHint.None);
					break;
                case "PortalCollectionViaJobTicketTracking":
					toReturn.Add(UserEntity.Relations.JobTicketTrackingEntityUsingUserId, "UserEntity__", "JobTicketTracking_", JoinHint.None);
                    toReturn.Add(JobTicketTrackingEntity.Relations.PortalEntityUsingPortalId, "JobTicketTracking_", string.Empty, JoinHint.None);
					break;
                case "PortalCollectionViaOrder_":
					toReturn.Add(UserEntity.Relations.OrderEntityUsingApprovedBy, "UserEntity__", "Order_", JoinHint.None);
                    toReturn.Add(OrderEntity.Relations.PortalEntityUsingPortalId, "Order_", string.Empty, JoinHint.None);
					break;
                case "PrintstationCollectionViaOrderStatusTracking":
					toReturn.Add(UserEntity.Relations.OrderStatusTrackingEntityUsingUserId, "UserEntity__", "OrderStatusTracking_", JoinHint.None);
                    toReturn.Add(OrderStatusTrackingEntity.Relations.PrintstationEntityUsingPrinstationId, "OrderStatusTracking_", string.Empty, JoinHint.None);
					break;
                case "ProductCollectionViaDocument":
					toReturn.Add(UserEntity.Relations.DocumentEntityUsingUploadedBy, "UserEntity__", "Document_", JoinHint.None);
                    toReturn.Add(DocumentEntity.Relations.ProductEntityUsingProductId, "Document_", string.Empty, JoinHint.None);
					break;
                case "TemplateLibraryCollectionViaUserTemplateLibrary":
					toReturn.Add(UserEntity.Relations.UserTemplateLibraryEntityUsingUserId, "UserEntity__", "UserTemplateLibrary_", JoinHint.None);
                    toReturn.Add(UserTemplateLibraryEntity.Relations.TemplateLibraryEntityUsingTemplateLibraryId, "UserTemplateLibrary_", string.Empty, JoinHint.None);
					break;
				case "Basket":
					toReturn.Add(UserEntity.Relations.BasketEntityUsingUserId);
					break;
				// An unknown field name yields an empty collection rather than an error.
				default:
					break;
			}
			return toReturn;
		}

		#endregion

		#region Related Entity Handling

		/// <summary>Checks if the relation mapped by the property with the name specified is a one way / single sided relation.</summary>
		/// <param name="propertyName">Name of the property which is mapped onto the relation to check</param>
		/// <returns>true if the relation is a single sided relation, false otherwise</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override bool CheckOneWayRelations(string propertyName)
		{
			// This entity has no one-way relations of its own, so the counter stays zero and the
			// answer for a null name comes from the base class.
			int numberOfOneWayRelations = 0;
			if(propertyName == null)
			{
				return ((numberOfOneWayRelations > 0) || base.CheckOneWayRelations(null));
			}
			return base.CheckOneWayRelations(propertyName);
		}

		/// <summary>Sets the related entity property to the entity specified. If the property is a collection, it will add the entity specified to that collection.</summary>
		/// <param name="relatedEntity">Entity to set as an related entity</param>
		/// <param name="fieldName">Name of field mapped onto the relation which resolves in the instance relatedEntity</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SetRelatedEntity(IEntity2 relatedEntity, string fieldName)
		{
			// Single-valued sides (DeliveryTemplate, Basket) go through the sync setup so that the
			// foreign key and events stay matched, while collection sides are just added to. The
			// cast throws if relatedEntity is not of the expected type. An unknown field name is
			// ignored.
			switch(fieldName)
			{
				case "DeliveryTemplate":
					SetupSyncDeliveryTemplate(relatedEntity);
					break;
				case "Document":
					this.Document.Add((DocumentEntity)relatedEntity);
					break;
				case "JobTicketTracking":
					this.JobTicketTracking.Add((JobTicketTrackingEntity)relatedEntity);
					break;
				case "Library":
					this.Library.Add((LibraryEntity)relatedEntity);
					break;
				case "Order_":
					this.Order_.Add((OrderEntity)relatedEntity);
					break;
				case "Order":
					this.Order.Add((OrderEntity)relatedEntity);
					break;
				case "OrderPriceTracking":
					this.OrderPriceTracking.Add((OrderPriceTrackingEntity)relatedEntity);
					break;
				case "OrderStatusTracking":
					this.OrderStatusTracking.Add((OrderStatusTrackingEntity)relatedEntity);
					break;
				case "PrintStationStaffPortal":
					this.PrintStationStaffPortal.Add((PrintStationStaffPortalEntity)relatedEntity);
					break;
				case "UserLibrary":
					this.UserLibrary.Add((UserLibraryEntity)relatedEntity);
					break;
				case "UserMediaTemplate":
					this.UserMediaTemplate.Add((UserMediaTemplateEntity)relatedEntity);
					break;
				case "UserTemplateLibrary":
					this.UserTemplateLibrary.Add((UserTemplateLibraryEntity)relatedEntity);
					break;
				case "Basket":
					SetupSyncBasket(relatedEntity);
					break;
				default:
					break;
			}
		}

		/// <summary>Unsets the related entity property to the entity specified. If the property is a collection, it will remove the entity specified from that collection.</summary>
		/// <param name="relatedEntity">Entity to remove as a related entity</param>
		/// <param name="fieldName">Name of field mapped onto the relation which resolves in the instance relatedEntity</param>
		/// <param name="signalRelatedEntityManyToOne">if set to true it will notify the manytoone side, if applicable.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void UnsetRelatedEntity(IEntity2 relatedEntity, string fieldName, bool signalRelatedEntityManyToOne)
		{
			switch(fieldName)
			{
				// For single-valued sides the passed entity is not used; the current reference is
				// cleared whatever entity was given, and signalRelatedEntityManyToOne is not
				// passed on.
				case "DeliveryTemplate":
					DesetupSyncDeliveryTemplate(false, true);
					break;
				// Collection sides remove only the given entity, and pass the signal flag so the
				// many-to-one side is told only when asked.
				case "Document":
					this.PerformRelatedEntityRemoval(this.Document, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "JobTicketTracking":
					this.PerformRelatedEntityRemoval(this.JobTicketTracking, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "Library":
					this.PerformRelatedEntityRemoval(this.Library, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "Order_":
					this.PerformRelatedEntityRemoval(this.Order_, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "Order":
					this.PerformRelatedEntityRemoval(this.Order, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "OrderPriceTracking":
					this.PerformRelatedEntityRemoval(this.OrderPriceTracking, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "OrderStatusTracking":
					this.PerformRelatedEntityRemoval(this.OrderStatusTracking, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "PrintStationStaffPortal":
					this.PerformRelatedEntityRemoval(this.PrintStationStaffPortal, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "UserLibrary":
					this.PerformRelatedEntityRemoval(this.UserLibrary, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "UserMediaTemplate":
					this.PerformRelatedEntityRemoval(this.UserMediaTemplate, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "UserTemplateLibrary":
					this.PerformRelatedEntityRemoval(this.UserTemplateLibrary, relatedEntity, signalRelatedEntityManyToOne);
					break;
				case "Basket":
					DesetupSyncBasket(false, true);
					break;
				default:
					break;
			}
		}

		/// <summary>Gets a collection of related entities referenced by this entity which depend on this entity (this entity is the PK side of their FK fields).</summary>
		/// <returns>Collection with 0 or more IEntity2 objects, referenced by this entity</returns>
		public override List<IEntity2> GetDependingRelatedEntities()
		{
			List<IEntity2> toReturn = new List<IEntity2>();
			if(_basket!=null)
			{
				toReturn.Add(_basket);
			}
			return toReturn;
		}

		/// <summary>Gets a collection of related entities referenced by this entity which this entity depends on (this entity is the FK side of their PK fields).</summary>
		/// <returns>Collection with 0 or more IEntity2 objects, referenced by this entity</returns>
		public override List<IEntity2> GetDependentRelatedEntities()
		{
			List<IEntity2> toReturn = new List<IEntity2>();
			if(_deliveryTemplate!=null)
			{
				toReturn.Add(_deliveryTemplate);
			}
			return toReturn;
		}

		/// <summary>Gets a list of all entity collections stored as member variables in this entity.</summary>
		/// <returns>Collection with 0 or more IEntityCollection2 objects, referenced by this entity</returns>
		public override List<IEntityCollection2> GetMemberEntityCollections()
		{
			List<IEntityCollection2> toReturn = new List<IEntityCollection2>();
			toReturn.Add(this.Document);
			toReturn.Add(this.JobTicketTracking);
			toReturn.Add(this.Library);
			toReturn.Add(this.Order_);
			toReturn.Add(this.Order);
			toReturn.Add(this.OrderPriceTracking);
			toReturn.Add(this.OrderStatusTracking);
			toReturn.Add(this.PrintStationStaffPortal);
			toReturn.Add(this.UserLibrary);
			toReturn.Add(this.UserMediaTemplate);
			toReturn.Add(this.UserTemplateLibrary);
			return toReturn;
		}

		#endregion

		#region Serialization

		/// <summary>Performs the serialization of this entity object.</summary>
		/// <param name="info">The serialization info.</param>
		/// <param name="context">The streaming context.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The collections and single related entities are written only when the serializer is
			// not in Fast mode; in Fast mode only the base data is stored here.
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				// Each collection is stored only when it exists, holds at least one entity and
				// this user is not marked for deletion; otherwise null is stored under the same
				// key, so every key is still present when a reader looks it up.
				info.AddValue("_document", ((_document!=null) && (_document.Count>0) && !this.MarkedForDeletion)?_document:null);
				info.AddValue("_jobTicketTracking", ((_jobTicketTracking!=null) && (_jobTicketTracking.Count>0) && !this.MarkedForDeletion)?_jobTicketTracking:null);
				info.AddValue("_library", ((_library!=null) && (_library.Count>0) && !this.MarkedForDeletion)?_library:null);
				info.AddValue("_order_", ((_order_!=null) && (_order_.Count>0) && !this.MarkedForDeletion)?_order_:null);
				info.AddValue("_order", ((_order!=null) && (_order.Count>0) && !this.MarkedForDeletion)?_order:null);
				info.AddValue("_orderPriceTracking", ((_orderPriceTracking!=null) && (_orderPriceTracking.Count>0) && !this.MarkedForDeletion)?_orderPriceTracking:null);
				info.AddValue("_orderStatusTracking", ((_orderStatusTracking!=null) && (_orderStatusTracking.Count>0) && !this.MarkedForDeletion)?_orderStatusTracking:null);
				info.AddValue("_printStationStaffPortal", ((_printStationStaffPortal!=null) && (_printStationStaffPortal.Count>0) && !this.MarkedForDeletion)?_printStationStaffPortal:null);
				info.AddValue("_userLibrary", ((_userLibrary!=null) && (_userLibrary.Count>0) && !this.MarkedForDeletion)?_userLibrary:null);
				info.AddValue("_userMediaTemplate", ((_userMediaTemplate!=null) && (_userMediaTemplate.Count>0) && !this.MarkedForDeletion)?_userMediaTemplate:null);
				info.AddValue("_userTemplateLibrary", ((_userTemplateLibrary!=null) && (_userTemplateLibrary.Count>0) && !this.MarkedForDeletion)?_userTemplateLibrary:null);
				info.AddValue("_documentStatusCollectionViaDocument", ((_documentStatusCollectionViaDocument!=null) && (_documentStatusCollectionViaDocument.Count>0) && !this.MarkedForDeletion)?_documentStatusCollectionViaDocument:null);
				info.AddValue("_fileTypeCollectionViaDocument", ((_fileTypeCollectionViaDocument!=null) && (_fileTypeCollectionViaDocument.Count>0) && !this.MarkedForDeletion)?_fileTypeCollectionViaDocument:null);
				info.AddValue("_libraryCollectionViaUserLibrary", ((_libraryCollectionViaUserLibrary!=null) && (_libraryCollectionViaUserLibrary.Count>0) && !this.MarkedForDeletion)?_libraryCollectionViaUserLibrary:null);
				info.AddValue("_libraryCollectionViaDocument", ((_libraryCollectionViaDocument!=null) && (_libraryCollectionViaDocument.Count>0) && !this.MarkedForDeletion)?_libraryCollectionViaDocument:null);
				info.AddValue("_mediaTemplateCollectionViaUserMediaTemplate", ((_mediaTemplateCollectionViaUserMediaTemplate!=null) && (_mediaTemplateCollectionViaUserMediaTemplate.Count>0) && !this.MarkedForDeletion)?_mediaTemplateCollectionViaUserMediaTemplate:null);
				info.AddValue("_orderCollectionViaOrderPriceTracking", ((_orderCollectionViaOrderPriceTracking!=null) && (_orderCollectionViaOrderPriceTracking.Count>0) && !this.MarkedForDeletion)?_orderCollectionViaOrderPriceTracking:null);
				info.AddValue("_orderCollectionViaJobTicketTracking", ((_orderCollectionViaJobTicketTracking!=null) && (_orderCollectionViaJobTicketTracking.Count>0) && !this.MarkedForDeletion)?_orderCollectionViaJobTicketTracking:null);
				info.AddValue("_orderDetailCollectionViaOrderStatusTracking", ((_orderDetailCollectionViaOrderStatusTracking!=null) && (_orderDetailCollectionViaOrderStatusTracking.Count>0) && !this.MarkedForDeletion)?_orderDetailCollectionViaOrderStatusTracking:null);
				info.AddValue("_orderDetailCollectionViaJobTicketTracking", ((_orderDetailCollectionViaJobTicketTracking!=null) && (_orderDetailCollectionViaJobTicketTracking.Count>0) && !this.MarkedForDeletion)?_orderDetailCollectionViaJobTicketTracking:null);
				info.AddValue("_orderDetailStatusCollectionViaJobTicketTracking", ((_orderDetailStatusCollectionViaJobTicketTracking!=null) && (_orderDetailStatusCollectionViaJobTicketTracking.Count>0) && !this.MarkedForDeletion)?_orderDetailStatusCollectionViaJobTicketTracking:null);
				info.AddValue("_orderDetailStatusCollectionViaOrderStatusTracking", ((_orderDetailStatusCollectionViaOrderStatusTracking!=null) && (_orderDetailStatusCollectionViaOrderStatusTracking.Count>0) && !this.MarkedForDeletion)?_orderDetailStatusCollectionViaOrderStatusTracking:null);
				info.AddValue("_portalCollectionViaPrintStationStaffPortal", ((_portalCollectionViaPrintStationStaffPortal!=null) && (_portalCollectionViaPrintStationStaffPortal.Count>0) && !this.MarkedForDeletion)?_portalCollectionViaPrintStationStaffPortal:null);
				info.AddValue("_portalCollectionViaOrder", ((_portalCollectionViaOrder!=null) && (_portalCollectionViaOrder.Count>0) && !this.MarkedForDeletion)?_portalCollectionViaOrder:null);
				info.AddValue("_portalCollectionViaJobTicketTracking", ((_portalCollectionViaJobTicketTracking!=null) && (_portalCollectionViaJobTicketTracking.Count>0) && !this.MarkedForDeletion)?_portalCollectionViaJobTicketTracking:null);
				info.AddValue("_portalCollectionViaOrder_", ((_portalCollectionViaOrder_!=null) && (_portalCollectionViaOrder_.Count>0) && !this.MarkedForDeletion)?_portalCollectionViaOrder_:null);
				info.AddValue("_printstationCollectionViaOrderStatusTracking", ((_printstationCollectionViaOrderStatusTracking!=null) && (_printstationCollectionViaOrderStatusTracking.Count>0) && !this.MarkedForDeletion)?_printstationCollectionViaOrderStatusTracking:null);
				info.AddValue("_productCollectionViaDocument", ((_productCollectionViaDocument!=null) && (_productCollectionViaDocument.Count>0) && !this.MarkedForDeletion)?_productCollectionViaDocument:null);
				info.AddValue("_templateLibraryCollectionViaUserTemplateLibrary", ((_templateLibraryCollectionViaUserTemplateLibrary!=null) && (_templateLibraryCollectionViaUserTemplateLibrary.Count>0) && !this.MarkedForDeletion)?_templateLibraryCollectionViaUserTemplateLibrary:null);
				// Single related entities skip the count test: they are stored whenever the user
				// is not marked for deletion, which also stores null when nothing is attached.
				info.AddValue("_deliveryTemplate", (!this.MarkedForDeletion?_deliveryTemplate:null));
				info.AddValue("_basket", (!this.MarkedForDeletion?_basket:null));
			}

			// The base call runs last and in every serialization mode, so the entity's own fields
			// are written whether or not the related data above was added.
			base.GetObjectData(info, context);
		}

		#endregion

		#region Field Null Tests

		/// <summary>Returns true if the original value for the field with the fieldIndex passed in, read from the persistent storage was NULL, false otherwise.</summary>
		/// <param name="fieldIndex">Index of the field to test if that field was NULL in the persistent storage</param>
		/// <returns>true if the field with the passed in index was NULL in the persistent storage, false otherwise</returns>
		public bool TestOriginalFieldValueForNull(UserFieldIndex fieldIndex)
		{
			// The field index is cast to int and used as a position in the fields array, so it
			// must be a valid UserFieldIndex value.
			return base.Fields[(int)fieldIndex].IsNull;
		}

		/// <summary>Returns true if the current value for the field with the fieldIndex passed in represents null/not defined, false otherwise.</summary>
		/// <param name="fieldIndex">Index of the field to test if its currentvalue is null/undefined</param>
		/// <returns>true if the field's value isn't defined yet, false otherwise</returns>
		public bool TestCurrentFieldValueForNull(UserFieldIndex fieldIndex)
		{
			return base.CheckIfCurrentFieldValueIsNull((int)fieldIndex);
		}

		#endregion

        #region Finders

        /// <summary>Gets all relations of the UserEntity as a list of IEntityRelation objects.</summary>
		/// <returns>a list of IEntityRelation objects</returns>
		public override List<IEntityRelation> GetAllRelations()
		{
			// A new relations object is built on each call, so the list returned is never shared
			// between callers.
			return new UserRelations().GetAllRelations();
		}

        /// <summary>Creates a new IRelationPredicateBucket object which contains the predicate expression and relation collection to fetch the related entities of type 'Document' to this entity.</summary>
		/// <returns></returns>
		public virtual IRelationPredicateBucket GetRelationInfoDocument()
		{
			RelationPredicateBucket bucket = new RelationPredicateBucket();

			// The bucket filters documents whose UploadedBy equals this user's UserId; no
			// relations are added, since the filter is on Document's own field.
			bucket.PredicateExpression.Add(DocumentFields.UploadedBy==this.UserId);

			return bucket;
		}
        #endregion
	}
}

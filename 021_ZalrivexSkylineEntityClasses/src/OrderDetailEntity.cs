/*
 * Adds JDF-backed string properties and ORM plumbing to the OrderDetail entity. Each Jdf property
 * mirrors one value inside the entity's Jdf text: the getter reads it lazily through
 * JdfHelper.GetJdfValue with an Xpath expression and caches it in a member, and the setter updates
 * that member and stores the rewritten text from JdfHelper.UpdateJdf back into Jdf. The properties
 * carry a JdfGroups attribute, and GetPropertiesInGroup uses reflection to return those whose
 * names start with "jdf" for one group. The public constructors run InitClassEmpty, while the
 * deserialization constructor restores related collections and single entities, re-hooks AfterSave
 * handlers and then calls FixupDeserialization. FK field changes detach the matching relation, and
 * SetRelatedEntityProperty routes fetched related entities by property name into single references
 * or collections.
 */
#pragma warning disable 1591

namespace Zalrivex.Skyline.EntityClasses
{
	using System;
	using System.Collections  ;
	using System.Xml.Serialization;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Collections.Generic;
	using System.Runtime.Serialization;
	using Zalrivex.Skyline.HelperClasses;
	using Zalrivex.Skyline;
	using Zalrivex.Skyline.EntityLayer;
	using Zalrivex.Skyline.EntityLayer.Configuration;

	using SD.LLBLGen.Pro.ORMSupportClasses;
	using System.Linq;
	using System.Reflection;
	using Zalrivex.Skyline.Library;
	using Zalrivex.Skyline.Library.Enums;

	/// <summary>
	/// Entity class which represents the entity 'OrderDetail'.<br/><br/>
	/// 
	/// </summary>
	public partial class OrderDetailEntity : CommonEntityBase		// __LLBLGENPRO_USER_CODE_REGION_START AdditionalInterfaces
											, System.Runtime.Serialization.ISerializable			// __LLBLGENPRO_USER_CODE_REGION_END	
	{
		#region Custom Properties
		/// <summary>
		/// Every Jdf property here follows the same pattern. The backing member acts as a cache:
		/// when it is null or empty the getter reads the value from the Jdf text at the given Xpath
		/// and keeps it. Because an empty result counts as not loaded, a value that is empty in the
		/// document is looked up again on every read. XmlIgnore keeps these derived values out of
		/// XML serialization, so only Jdf itself carries them.
		/// </summary>
		[XmlIgnore]
		[JdfGroups(JdfGroup.FrontCoverStatus)]
		public string JdfFrontCoverLaminated
		{
			get
			{
				if (string.IsNullOrEmpty(frontcoverlaminated))
				{
                    // The value is read from the current Jdf text, so it reflects whatever Jdf
                    // held at the first non-empty read and does not follow later direct changes to
                    // Jdf.
                    frontcoverlaminated = JdfHelper.GetJdfValue(Xpath.FrontCoverLaminated, this.Jdf);
				}
				return frontcoverlaminated;
			}
			set
			{
				frontcoverlaminated = value;
                // The cache is set before Jdf is rewritten, and Jdf is replaced by UpdateJdf's
                // returned string. The property and the document therefore stay in step only when
                // values are written through this setter.
                this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.FrontCoverLaminated);
			}
		}
		/// <summary>
		/// Belongs to the JobTicket group and reads and writes the value at Xpath.TimeStamp, cached
		/// in jdftimestamp.
		/// </summary>
		[XmlIgnore]
		[JdfGroups(JdfGroup.JobTicket)]
		public string JdfTimeStamp
		{
			get
			{
				if (string.IsNullOrEmpty(jdftimestamp))
				{
                    jdftimestamp = JdfHelper.GetJdfValue(Xpath.TimeStamp, this.Jdf);
				}
				return jdftimestamp;
			}
			set
			{
				jdftimestamp = value;
                this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.TimeStamp);
			}
		}
		/// <summary>
		/// The property name differs from its storage: it caches in jdfservicelevel and reads and
		/// writes Xpath.ServiceLevel. Group lookup goes by property name and attribute only, so it
		/// is listed under JobTicket as JdfPriority.
		/// </summary>
		[XmlIgnore]
		[JdfGroups(JdfGroup.JobTicket)]
		public string JdfPriority
		{
			get
			{
				if (string.IsNullOrEmpty(jdfservicelevel))
				{
                    jdfservicelevel = JdfHelper.GetJdfValue(Xpath.ServiceLevel, this.Jdf);
				}
				return jdfservicelevel;
			}
			set
			{
				jdfservicelevel = value;
                this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.ServiceLevel);
			}
		}
		/// <summary>
		/// JobTicket value cached in jdfdeliverymethod and stored at Xpath.DeliveryMethod.
		/// </summary>
		[XmlIgnore]
		[JdfGroups(JdfGroup.JobTicket)]
		public string JdfDeliveryMethod
		{
			get
			{
				if (string.IsNullOrEmpty(jdfdeliverymethod))
				{
                    jdfdeliverymethod = JdfHelper.GetJdfValue(Xpath.DeliveryMethod, this.Jdf);
				}
				return jdfdeliverymethod;
			}
			set
			{
				jdfdeliverymethod = value;
                this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.DeliveryMethod);
			}
		}
		/// <summary>
		/// This property caches into the HoleType member instead of a lowercase field. Whatever
		/// HoleType does on assignment therefore also runs on the first lazy read, not only when a
		/// value is set.
		/// </summary>
		[XmlIgnore]
		[JdfGroups(JdfGroup.DocumentBody)]
		public string JdfHoleType
		{
			get
			{
				if (string.IsNullOrEmpty(HoleType))
				{
                    HoleType = JdfHelper.GetJdfValue(Xpath.HoleType, this.Jdf);
				}
				return HoleType;
			}
			set
			{
				HoleType = value;
                this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.HoleType);
			}
		}
		/// <summary>
		/// DocumentBody group value cached in documentbodyprintertype and kept at
		/// Xpath.DocumentBodyPrinterType.
		/// </summary>
		[XmlIgnore]
		[JdfGroups(JdfGroup.DocumentBody)]
		public string JdfDocumentBodyPrinterType
		{
			get
			{
				if (string.IsNullOrEmpty(documentbodyprintertype))
				{
                    documentbodyprintertype = JdfHelper.GetJdfValue(Xpath.DocumentBodyPrinterType, this.Jdf);
				}
				return documentbodyprintertype;
			}
			set
			{
				documentbodyprintertype = value;
                this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.DocumentBodyPrinterType);
			}
		}
		/// <summary>
		/// The front- and back-cover properties from here on cache into same-named members without
		/// the Jdf prefix. Assigning those members happens both on a lazy load and on set.
		/// </summary>
		[XmlIgnore]
		[JdfGroups(JdfGroup.FrontCoverStatus)]
		public string JdfFrontCoverFrontCoating
		{
			get
			{
				if (string.IsNullOrEmpty(FrontCoverFrontCoating))
				{
                    FrontCoverFrontCoating = JdfHelper.GetJdfValue(Xpath.FrontCoverFrontCoating, this.Jdf);
				}
				return FrontCoverFrontCoating;
			}
			set
			{
				FrontCoverFrontCoating = value;
                this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.FrontCoverFrontCoating);
			}
		}
		/// <summary>
		/// FrontCoverStatus value stored at Xpath.FrontCoverBackCoating through the
		/// FrontCoverBackCoating member.
		/// </summary>
		[XmlIgnore]
		[JdfGroups(JdfGroup.FrontCoverStatus)]
		public string JdfFrontCoverBackCoating
		{
			get
			{
				if (string.IsNullOrEmpty(FrontCoverBackCoating))
				{
                    FrontCoverBackCoating = JdfHelper.GetJdfValue(Xpath.FrontCoverBackCoating, this.Jdf);
				}
				return FrontCoverBackCoating;
			}
			set
			{
				FrontCoverBackCoating = value;
                this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.FrontCoverBackCoating);
			}
		}
		/// <summary>
		/// Printed-sides value is kept as the raw string from the document; no parsing or range
		/// check happens here.
		/// </summary>
		[XmlIgnore]
		[JdfGroups(JdfGroup.FrontCoverStatus)]
		public string JdfFrontCoverPrintedSides
		{
			get
			{
				if (string.IsNullOrEmpty(FrontCoverPrintedSides))
				{
                    FrontCoverPrintedSides = JdfHelper.GetJdfValue(Xpath.FrontCoverPrintedSides, this.Jdf);
				}
				return FrontCoverPrintedSides;
			}
			set
			{
				FrontCoverPrintedSides = value;
                this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.FrontCoverPrintedSides);
			}
		}
		/// <summary>
		/// FrontCoverStatus value cached in FrontCoverPrinterType and written to
		/// Xpath.FrontCoverPrinterType.
		/// </summary>
		[XmlIgnore]
		[JdfGroups(JdfGroup.FrontCoverStatus)]
		public string JdfFrontCoverPrinterType
		{
			get
			{
				if (string.IsNullOrEmpty(FrontCoverPrinterType))
				{
                    FrontCoverPrinterType = JdfHelper.GetJdfValue(Xpath.FrontCoverPrinterType, this.Jdf);
				}
				return FrontCoverPrinterType;
			}
			set
			{
				FrontCoverPrinterType = value;
                this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.FrontCoverPrinterType);
			}
		}
		/// <summary>
		/// First of the BackCoverStatus group. The structure mirrors the front-cover properties,
		/// but each one uses its own Xpath member.
		/// </summary>
		[XmlIgnore]
		[JdfGroups(JdfGroup.BackCoverStatus)]
		public string JdfBackCoverFrontCoating
		{
			get
			{
				if (string.IsNullOrEmpty(BackCoverFrontCoating))
				{
                    BackCoverFrontCoating = JdfHelper.GetJdfValue(Xpath.BackCoverFrontCoating, this.Jdf);
				}
				return BackCoverFrontCoating;
			}
			set
			{
				BackCoverFrontCoating = value;
                this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.BackCoverFrontCoating);
			}
		}
		/// <summary>
		/// BackCoverStatus value cached in BackCoverBackCoating and stored at
		/// Xpath.BackCoverBackCoating.
		/// </summary>
		[XmlIgnore]
		[JdfGroups(JdfGroup.BackCoverStatus)]
		public string JdfBackCoverBackCoating
		{
			get
			{
				if (string.IsNullOrEmpty(BackCoverBackCoating))
				{
                    BackCoverBackCoating = JdfHelper.GetJdfValue(Xpath.BackCoverBackCoating, this.Jdf);
				}
				return BackCoverBackCoating;
			}
			set
			{
				BackCoverBackCoating = value;
                this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.BackCoverBackCoating);
			}
		}
		/// <summary>
		/// Back-cover printed sides, stored as an unparsed string like its front-cover counterpart.
		/// </summary>
		[XmlIgnore]
		[JdfGroups(JdfGroup.BackCoverStatus)]
		public string JdfBackCoverPrintedSides
		{
			get
			{
				if (string.IsNullOrEmpty(BackCoverPrintedSides))
				{
                    BackCoverPrintedSides = JdfHelper.GetJdfValue(Xpath.BackCoverPrintedSides, this.Jdf);
				}
				return BackCoverPrintedSides;
			}
			set
			{
				BackCoverPrintedSides = value;
                this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.BackCoverPrintedSides);
			}
		}
		/// <summary>
		/// BackCoverStatus value cached in BackCoverPrinterType and written to
		/// Xpath.BackCoverPrinterType.
		/// </summary>
		[XmlIgnore]
		[JdfGroups(JdfGroup.BackCoverStatus)]
		public string JdfBackCoverPrinterType
		{
			get
			{
				if (string.IsNullOrEmpty(BackCoverPrinterType))
				{
                    BackCoverPrinterType = JdfHelper.GetJdfValue(Xpath.BackCoverPrinterType, this.Jdf);
				}
				return BackCoverPrinterType;
			}
			set
			{
				BackCoverPrinterType = value;
                this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.BackCoverPrinterType);
			}
		}
		/// <summary>
		/// The NumUp values stay strings, so callers must convert them to numbers themselves. An
		/// empty string triggers a reload from Jdf rather than being treated as zero.
		/// </summary>
		[XmlIgnore]
		[JdfGroups(JdfGroup.BackCoverStatus)]
		public string JdfBackCoverNumUp
		{
			get
			{
				if (string.IsNullOrEmpty(BackCoverNumUp))
				{
                    BackCoverNumUp = JdfHelper.GetJdfValue(Xpath.BackCoverNumUp, this.Jdf);
				}
				return BackCoverNumUp;
			}
			set
			{
				BackCoverNumUp = value;
                this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.BackCoverNumUp);
			}
		}
		/// <summary>
		/// Belongs to FrontCoverStatus even though it is declared after the back-cover block. Group
		/// membership comes only from the attribute, not from the order of declaration.
		/// </summary>
		[XmlIgnore]
		[JdfGroups(JdfGroup.FrontCoverStatus)]
		public string JdfFrontCoverNumUp
		{
			get
			{
				if (string.IsNullOrEmpty(FrontCoverNumUp))
				{
                    FrontCoverNumUp = JdfHelper.GetJdfValue(Xpath.FrontCoverNumUp, this.Jdf);
				}
				return FrontCoverNumUp;
			}
			set
			{
				FrontCoverNumUp = value;
                this.Jdf = JdfHelper.UpdateJdf(value, this.Jdf, Xpath.FrontCoverNumUp);
			}
		}
		#endregion
		
		/// <summary>Initializes the class members</summary>
		protected override void OnInitClassMembersComplete()

        {
            // Creates the xpath instance only when it is missing, so a repeated initialization
            // keeps the existing one. It is created before base initialization finishes.
            if (xpath == null)
            {
                xpath = new Xpath();
            }
			base.OnInitClassMembersComplete();
		}

		/// <summary>
		/// Returns all properties in a group
		/// </summary>
		/// <param name="groupName"></param>
		/// <returns></returns>
		public static IEnumerable<System.Reflection.PropertyInfo> GetPropertiesInGroup(JdfGroup groupName)
		{
			// A full entity is built just to obtain its runtime type. That runs the constructor,
			// and on first use the static constructor, every time this method is called.
			var type = new OrderDetailEntity();
			// Matches property names case-insensitively by their "jdf" prefix and excludes the Jdf
			// text property itself. Each remaining match must carry a JdfGroupsAttribute, since
			// the code takes element [0] and an empty result throws IndexOutOfRangeException.
			// GroupName must equal the enum member's name: with JdfGroup.JobTicket, the matches
			// here are JdfTimeStamp, JdfPriority and JdfDeliveryMethod.
			var properties = type.GetType()
				.GetProperties().Where(property => property.Name.ToLower().StartsWith("jdf")
								&& property.Name.ToLower() != "jdf"
								&& ((JdfGroupsAttribute)property.GetCustomAttributes(typeof(JdfGroupsAttribute), true)[0])
								.GroupName == groupName.ToString());
			// The Where query is deferred, so the attribute checks, and any exception from them,
			// happen only when the caller enumerates the result.
			return properties;
		}
		#region Class Constructors
		/// <summary>
		/// STATIC CTOR which will setup the FieldIndex to EntityField hashtables which are a performance boost when dealing with dynamic (run-time)
		/// queries
		/// </summary>
		static OrderDetailEntity()
		{
			// Runs once per AppDomain before the type is first used, so the lookup tables exist
			// before any instance or static member needs them.
			SetupCustomPropertyHashtables();
		}



		/// <summary> Initializes a new instance of the <see cref="OrderDetailEntity"/> class.</summary>
		public OrderDetailEntity() : base("OrderDetailEntity")
		{
			// Each new entity gets its own field set from CreateFields, with no validator.
			InitClassEmpty(null, CreateFields());
		}


		/// <summary> Initializes a new instance of the <see cref="OrderDetailEntity"/> class.</summary>
		/// <param name="fields">Fields object to set as fields of this entity.</param>
		public OrderDetailEntity(IEntityFields2 fields) : base("OrderDetailEntity")
		{
			// Uses the caller's field set as is instead of building a new one, so the caller is
			// responsible for it matching this entity.
			InitClassEmpty(null, fields);
		}

		/// <summary> Initializes a new instance of the <see cref="OrderDetailEntity"/> class.</summary>
		/// <param name="validator">The custom validator object for this OrderDetailEntity</param>
		public OrderDetailEntity(IValidator validator) : base("OrderDetailEntity")
		{
			InitClassEmpty(validator, CreateFields());
		}
		
		/// <summary> Initializes a new instance of the <see cref="OrderDetailEntity"/> class.</summary>
		/// <param name="orderDetailId">PK value for OrderDetail which data should be fetched into this OrderDetail object</param>
		public OrderDetailEntity(System.Guid orderDetailId) : base("OrderDetailEntity")
		{
			InitClassEmpty(null, CreateFields());
			// Only the primary key field is set after initialization; this constructor itself
			// loads no other data.
			this.OrderDetailId = orderDetailId;
		}
		
		/// <summary> Initializes a new instance of the <see cref="OrderDetailEntity"/> class.</summary>
		/// <param name="orderDetailId">PK value for OrderDetail which data should be fetched into this OrderDetail object</param>
		/// <param name="validator">The custom validator object for this OrderDetailEntity</param>
		public OrderDetailEntity(System.Guid orderDetailId, IValidator validator) : base("OrderDetailEntity")
		{
			InitClassEmpty(validator, CreateFields());
			this.OrderDetailId = orderDetailId;
		}
		
		// __LLBLGENPRO_USER_CODE_REGION_START CustomConstructor
		/// <summary>Protected constructor, for (de)serialization</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected OrderDetailEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// In Fast optimization mode related data is not restored here. Otherwise each member
			// is read back under the same key name it must have been written with, and a missing
			// key makes GetValue throw SerializationException.
			if(SerializationHelper.Optimization != SD.LLBLGen.Pro.ORMSupportClasses.SerializationOptimization.Fast)
			{
				this._jobTicketTracking = (Zalrivex.Skyline.HelperClasses.EntityCollection<JobTicketTrackingEntity>)info.GetValue("_jobTicketTracking", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<JobTicketTrackingEntity>));
				this._orderItemPriceTracking = (Zalrivex.Skyline.HelperClasses.EntityCollection<OrderItemPriceTrackingEntity>)info.GetValue("_orderItemPriceTracking", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<OrderItemPriceTrackingEntity>));
				this._orderStatusTracking = (Zalrivex.Skyline.HelperClasses.EntityCollection<OrderStatusTrackingEntity>)info.GetValue("_orderStatusTracking", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<OrderStatusTrackingEntity>));
				this._priceQuote = (Zalrivex.Skyline.HelperClasses.EntityCollection<PriceQuoteEntity>)info.GetValue("_priceQuote", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<PriceQuoteEntity>));
				this._printedTracking = (Zalrivex.Skyline.HelperClasses.EntityCollection<PrintedTrackingEntity>)info.GetValue("_printedTracking", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<PrintedTrackingEntity>));
				this._orderCollectionViaJobTicketTracking = (Zalrivex.Skyline.HelperClasses.EntityCollection<OrderEntity>)info.GetValue("_orderCollectionViaJobTicketTracking", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<OrderEntity>));
				this._orderDetailStatusCollectionViaOrderStatusTracking = (Zalrivex.Skyline.HelperClasses.EntityCollection<OrderDetailStatusEntity>)info.GetValue("_orderDetailStatusCollectionViaOrderStatusTracking", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<OrderDetailStatusEntity>));
				this._orderDetailStatusCollectionViaJobTicketTracking = (Zalrivex.Skyline.HelperClasses.EntityCollection<OrderDetailStatusEntity>)info.GetValue("_orderDetailStatusCollectionViaJobTicketTracking", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<OrderDetailStatusEntity>));
				this._orderPriceTrackingCollectionViaOrderItemPriceTracking = (Zalrivex.Skyline.HelperClasses.EntityCollection<OrderPriceTrackingEntity>)info.GetValue("_orderPriceTrackingCollectionViaOrderItemPriceTracking", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<OrderPriceTrackingEntity>));
				this._portalCollectionViaJobTicketTracking = (Zalrivex.Skyline.HelperClasses.EntityCollection<PortalEntity>)info.GetValue("_portalCollectionViaJobTicketTracking", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<PortalEntity>));
				this._printstationCollectionViaOrderStatusTracking = (Zalrivex.Skyline.HelperClasses.EntityCollection<PrintstationEntity>)info.GetValue("_printstationCollectionViaOrderStatusTracking", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<PrintstationEntity>));
				this._userCollectionViaOrderStatusTracking = (Zalrivex.Skyline.HelperClasses.EntityCollection<UserEntity>)info.GetValue("_userCollectionViaOrderStatusTracking", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<UserEntity>));
				this._userCollectionViaJobTicketTracking = (Zalrivex.Skyline.HelperClasses.EntityCollection<UserEntity>)info.GetValue("_userCollectionViaJobTicketTracking", typeof(Zalrivex.Skyline.HelperClasses.EntityCollection<UserEntity>));
				this._document = (DocumentEntity)info.GetValue("_document", typeof(DocumentEntity));
				// Each single related entity may be null when the relation was unset. The
				// AfterSave handler is attached only when an entity was restored, so saving that
				// entity notifies this one again.
				if(this._document!= null)
				{
					this._document.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
				this._order = (OrderEntity)info.GetValue("_order", typeof(OrderEntity));
				if(this._order!= null)
				{
					this._order.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
				this._orderDetailStatus = (OrderDetailStatusEntity)info.GetValue("_orderDetailStatus", typeof(OrderDetailStatusEntity));
				if(this._orderDetailStatus!= null)
				{
					this._orderDetailStatus.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
				this._printstation = (PrintstationEntity)info.GetValue("_printstation", typeof(PrintstationEntity));
				if(this._printstation!= null)
				{
					this._printstation.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
				this._product = (ProductEntity)info.GetValue("_product", typeof(ProductEntity));
				if(this._product!= null)
				{
					this._product.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
				this._currentTrackedOrderDetails = (CurrentTrackedOrderDetailsEntity)info.GetValue("_currentTrackedOrderDetails", typeof(CurrentTrackedOrderDetailsEntity));
				if(this._currentTrackedOrderDetails!= null)
				{
					this._currentTrackedOrderDetails.AfterSave+=new EventHandler(OnEntityAfterSave);
				}

				// Runs last, after every related member has been assigned, so the fixup sees the
				// complete restored graph.
				base.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}
		// __LLBLGENPRO_USER_CODE_REGION_END
		#endregion

		/// <summary>Performs the desync setup when a FK field has been changed. The entity will unset itself from the
		/// relation mapped by the field. This method will look if the field is indeed a FK field and if so it will
		/// execute the necessary unset calls. This method doesn't set the field to it's new value.</summary>
		/// <param name="fieldIndex">Index of the field which is to be checked.</param>
		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			// Only these five FK fields detach a relation, each called with the same (true, false)
			// arguments. Any other index, including fields of CurrentTrackedOrderDetails, falls
			// through to the base class.
			switch((OrderDetailFieldIndex)fieldIndex)
			{
				case OrderDetailFieldIndex.OrderId:
					DesetupSyncOrder(true, false);
					break;
				case OrderDetailFieldIndex.DocumentId:
					DesetupSyncDocument(true, false);
					break;
				case OrderDetailFieldIndex.OrderDetailStatusId:
					DesetupSyncOrderDetailStatus(true, false);
					break;
				case OrderDetailFieldIndex.PrintstationId:
					DesetupSyncPrintstation(true, false);
					break;
				case OrderDetailFieldIndex.ProductId:
					DesetupSyncProduct(true, false);
					break;
				default:
					base.PerformDesyncSetupFKFieldChange(fieldIndex);
					break;
			}
		}
		
		/// <summary>Gets an instance of an InheritanceInfoProvider which supports the entity inheritance this entity is in.</summary>
		/// <returns>Instance of IInheritanceInfoProvider</returns>
		protected override IInheritanceInfoProvider GetInheritanceInfoProvider()
		{
			return InheritanceInfoProviderSingleton.GetInstance();
		}



		#region Custom Entity code
		/// <summary>Sets a related entity property to the passed in entity. Used in entity fetches. </summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="entity">Entity to set.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SetRelatedEntityProperty(string propertyName, IEntity2 entity)
		{
			// Single-valued relations are assigned through their properties, and one-to-many
			// relations have the entity appended with Add. An unrecognized name is ignored without
			// error, and an entity of the wrong type makes the cast throw InvalidCastException.
			switch(propertyName)
			{
				case "Document":
					this.Document = (DocumentEntity)entity;
					break;
				case "Order":
					this.Order = (OrderEntity)entity;
					break;
				case "OrderDetailStatus":
					this.OrderDetailStatus = (OrderDetailStatusEntity)entity;
					break;
				case "Printstation":
					this.Printstation = (PrintstationEntity)entity;
					break;
				case "Product":
					this.Product = (ProductEntity)entity;
					break;
				case "JobTicketTracking":
					this.JobTicketTracking.Add((JobTicketTrackingEntity)entity);
					break;
				case "OrderItemPriceTracking":
					this.OrderItemPriceTracking.Add((OrderItemPriceTrackingEntity)entity);
					break;
				case "OrderStatusTracking":
					this.OrderStatusTracking.Add((OrderStatusTrackingEntity)entity);
					break;
				case "PriceQuote":
					this.PriceQuote.Add((PriceQuoteEntity)entity);
					break;
				case "PrintedTracking":
					this.PrintedTracking.Add((PrintedTrackingEntity)entity);
					break;
				case "OrderCollectionViaJobTicketTracking":
					// The many-to-many "Via" collections are kept read-only. Each case clears the
					// flag, adds the entity, then restores the flag, and the flag is set back only
					// after Add returns.
					this.OrderCollectionViaJobTicketTracking.IsReadOnly = false;
					this.OrderCollectionViaJobTicketTracking.Add((OrderEntity)entity);
					this.OrderCollectionViaJobTicketTracking.IsReadOnly = true;
					break;
				case "OrderDetailStatusCollectionViaOrderStatusTracking":
					this.OrderDetailStatusCollectionViaOrderStatusTracking.IsReadOnly = false;
					this.OrderDetailStatusCollectionViaOrderStatusTracking.Add((OrderDetailStatusEntity)entity);
					this.OrderDetailStatusCollectionViaOrderStatusTracking.IsReadOnly = true;
					break;
				case "OrderDetailStatusCollectionViaJobTicketTracking":
					this.OrderDetailStatusCollectionViaJobTicketTracking.IsReadOnly = false;
					this.OrderDetailStatusCollectionViaJobTicketTracking.Add((OrderDetailStatusEntity)entity);
					this.OrderDetailStatusCollectionViaJobTicketTracking.IsReadOnly = true;
					break;
				case "OrderPriceTrackingCollectionViaOrderItemPriceTracking":
					this.OrderPriceTrackingCollectionViaOrderItemPriceTracking.IsReadOnly = false;
					this.OrderPriceTrackingCollectionViaOrderItemPriceTracking.Add((OrderPriceTrackingEntity)entity);
					this.OrderPriceTrackingCollectionViaOrderItemPriceTracking.IsReadOnly = true;
					break;
				case "PortalCollectionViaJobTicketTracking":
					this.PortalCollectionViaJobTicketTracking.IsReadOnly = false;
					this.PortalCollectionViaJobTicketTracking.Add((PortalEntity)entity);
					this.PortalCollectionViaJobTicketTracking.IsReadOnly = true;
					break;
				case "PrintstationCollectionViaOrderStatusTracking":
					this.PrintstationCollectionViaOrderStatusTracking.IsReadOnly = false;
					this.PrintstationCollectionViaOrderStatusTracking.Add((PrintstationEntity)entity);
					this.PrintstationCollectionViaOrderStatusTracking.IsReadOnly = true;
					break;
				case "UserCollectionViaOrderStatusTracking":
					this.UserCollectionViaOrderStatusTracking.IsReadOnly = false;
					this.UserCollectionViaOrderStatusTracking.Add((UserEntity)entity);
					this.UserCollectionViaOrderStatusTracking.IsReadOnly = true;
					break;
				case "UserCollectionViaJobTicketTracking":
					this.UserCollectionViaJobTicketTracking.IsReadOnly = false;
					this.UserCollectionViaJobTicketTracking.Add((UserEntity)entity);
					this.UserCollectionViaJobTicketTracking.IsReadOnly = true;
					break;
				// Assigned like the other single relations, but it has no matching FK case in
				// PerformDesyncSetupFKFieldChange.
				case "CurrentTrackedOrderDetails":
					this.CurrentTrackedOrderDetails = (CurrentTrackedOrderDetailsEntity)entity;
					break;
				default:
					break;
			}
		}
		
		/// <summary>Gets the relations of this entity which are mapped onto the field with the name specified.</summary>
		/// <param name="fieldName">Name of the field for which the relations have to be returned.</param>
		/// <returns>The relations for the field specified.</returns>
		public override RelationCollection GetRelationsForFieldOfType(string fieldName)
		{
			// Simply forwards to GetRelationsForField, so both names return the same relations for
			// a given field name.
			return GetRelationsForField(fieldName);
		}
		#endregion
		
	}
}
#pragma warning restore 1591

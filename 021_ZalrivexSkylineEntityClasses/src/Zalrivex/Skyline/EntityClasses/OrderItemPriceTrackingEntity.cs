///////////////////////////////////////////////////////////////
// Entity layer of the project (LLBLGen Pro adapter shape).
///////////////////////////////////////////////////////////////
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.RelationClasses;

namespace Zalrivex.Skyline.EntityClasses
{
	/// <summary>Entity class which represents the entity 'OrderItemPriceTracking'.</summary>
	[Serializable]
	public partial class OrderItemPriceTrackingEntity : CommonEntityBase, ISerializable
	{
		#region Class Member Declarations
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;
		#endregion

		/// <summary>Static CTor for setting up custom property hashtables.</summary>
		static OrderItemPriceTrackingEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary>CTor</summary>
		public OrderItemPriceTrackingEntity() : base("OrderItemPriceTrackingEntity")
		{
			InitClassEmpty(null, CreateFields());
		}

		/// <summary>CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public OrderItemPriceTrackingEntity(IEntityFields2 fields) : base("OrderItemPriceTrackingEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary>CTor</summary>
		/// <param name="validator">The custom validator object for this OrderItemPriceTrackingEntity</param>
		public OrderItemPriceTrackingEntity(IValidator validator) : base("OrderItemPriceTrackingEntity")
		{
			InitClassEmpty(validator, CreateFields());
		}

		/// <summary>CTor</summary>
		public OrderItemPriceTrackingEntity(System.Guid orderItemPriceId) : base("OrderItemPriceTrackingEntity")
		{
			InitClassEmpty(null, CreateFields());
			this.OrderItemPriceId = orderItemPriceId;
		}

		/// <summary>Protected CTor for deserialization</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected OrderItemPriceTrackingEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				this.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}

		/// <summary>Performs the desync setup when an FK field has been changed.</summary>
		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			switch((OrderItemPriceTrackingFieldIndex)fieldIndex)
			{
				default:
					base.PerformDesyncSetupFKFieldChange(fieldIndex);
					break;
			}
		}

		/// <summary>Sets the related entity property to the entity specified.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SetRelatedEntityProperty(string propertyName, IEntity2 entity)
		{
			switch(propertyName)
			{
				default:
					break;
			}
		}

		/// <summary>Gets the relation objects which represent the relation the fieldName specified.</summary>
		public override RelationCollection GetRelationsForFieldOfType(string fieldName)
		{
			return GetRelationsForField(fieldName);
		}

		/// <summary>Gets the relation objects which represent the relation the fieldName specified.</summary>
		public static RelationCollection GetRelationsForField(string fieldName)
		{
			RelationCollection toReturn = new RelationCollection();
			switch(fieldName)
			{
				default:
					break;
			}
			return toReturn;
		}

		/// <summary>Sets the internal parameter related to the fieldname passed to the instance relatedEntity.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SetRelatedEntity(IEntity2 relatedEntity, string fieldName)
		{
			switch(fieldName)
			{
				default:
					break;
			}
		}

		/// <summary>Unsets the internal parameter related to the fieldname passed to the instance relatedEntity.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void UnsetRelatedEntity(IEntity2 relatedEntity, string fieldName, bool signalRelatedEntityManyToOne)
		{
			switch(fieldName)
			{
				default:
					break;
			}
		}

		/// <summary>Gets a list of all entities which depend on this entity (this entity is their PK side, 1:1).</summary>
		public override List<IEntity2> GetDependingRelatedEntities()
		{
			List<IEntity2> toReturn = new List<IEntity2>();
			return toReturn;
		}

		/// <summary>Gets a list of all entities this entity depends on (this entity holds their PK as FK).</summary>
		public override List<IEntity2> GetDependentRelatedEntities()
		{
			List<IEntity2> toReturn = new List<IEntity2>();
			return toReturn;
		}

		/// <summary>Gets a list of all EntityCollections this entity has a 1:n relation to.</summary>
		public override List<IEntityCollection2> GetMemberEntityCollections()
		{
			List<IEntityCollection2> toReturn = new List<IEntityCollection2>();
			return toReturn;
		}

		/// <summary>Returns all relations of this entity.</summary>
		public override List<IEntityRelation> GetAllRelations()
		{
			return new OrderItemPriceTrackingRelations().GetAllRelations();
		}

		/// <summary>ISerializable member. Does custom serialization so event handlers do not get serialized.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
			}
			base.GetObjectData(info, context);
		}

		/// <summary>Gets the inheritance info provider instance of the project this entity instance is located in.</summary>
		protected override IInheritanceInfoProvider GetInheritanceInfoProvider()
		{
			return InheritanceInfoProviderSingleton.GetInstance();
		}

		/// <summary>Creates entity fields object for this entity.</summary>
		protected virtual IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.OrderItemPriceTrackingEntity);
		}

		/// <summary>Creates a new instance of the factory related to this entity.</summary>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(OrderItemPriceTrackingEntityFactory));
		}

		/// <summary>Initializes the class with empty data, as if it is a new Entity.</summary>
		private void InitClassEmpty(IValidator validator, IEntityFields2 fields)
		{
			base.InitClassEmptyCore(validator, fields ?? CreateFields());
			InitClassMembers();
		}

		/// <summary>Initializes the class members</summary>
		private void InitClassMembers()
		{
			OnInitClassMembersComplete();
		}

		/// <summary>Initializes the hashtables for the entity type and entity field custom properties.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			_fieldsCustomProperties.Add("OrderItemPriceId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("OrderPriceId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("OrderDetailId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("PriceSectionId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("TotalBodyCost", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("TotalFrontCoverCost", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("TotalBackCoverCost", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("TotalItemCost", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Binding", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ProductMarkUp", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ProductPrice", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ProductTax", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Scaling", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("BackCoverPrintingCost", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("FrontCoverPrintingCost", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("FrontCoverMediaCost", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("FrontCoverLaminating", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("BodyPrintingCost", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("BodyMediaCost", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("BodyLaminating", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("BackCoverMediaCost", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("BackCoverLaminating", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("BackCoverLabour", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("FrontCoverLabour", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("BodyLabour", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("AdditionalBackCoverCost", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("AdditionalFrontCoverCost", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("AdditionalBodyCost", new Dictionary<string, string>());
		}

		#region Class Property Declarations
		/// <summary>The relations object holding all relations of this entity with other entity classes.</summary>
		public static OrderItemPriceTrackingRelations Relations
		{
			get { return new OrderItemPriceTrackingRelations(); }
		}

		/// <summary>The custom properties for this entity type.</summary>
		public static Dictionary<string, string> CustomProperties
		{
			get { return _customProperties; }
		}

		/// <summary>The custom properties for the fields of this entity type.</summary>
		public static Dictionary<string, Dictionary<string, string>> FieldsCustomProperties
		{
			get { return _fieldsCustomProperties; }
		}

		/// <summary>The OrderItemPriceId property of the Entity OrderItemPriceTracking (mapped on "OrderItemPriceTracking"."OrderItemPriceId").</summary>
		public virtual System.Guid OrderItemPriceId
		{
			get { return (System.Guid)GetValue((int)OrderItemPriceTrackingFieldIndex.OrderItemPriceId, true); }
			set	{ SetValue((int)OrderItemPriceTrackingFieldIndex.OrderItemPriceId, value, true); }
		}

		/// <summary>The OrderPriceId property of the Entity OrderItemPriceTracking (mapped on "OrderItemPriceTracking"."OrderPriceId").</summary>
		public virtual Nullable<System.Guid> OrderPriceId
		{
			get { return (Nullable<System.Guid>)GetValue((int)OrderItemPriceTrackingFieldIndex.OrderPriceId, false); }
			set	{ SetValue((int)OrderItemPriceTrackingFieldIndex.OrderPriceId, value, true); }
		}

		/// <summary>The OrderDetailId property of the Entity OrderItemPriceTracking (mapped on "OrderItemPriceTracking"."OrderDetailId").</summary>
		public virtual Nullable<System.Guid> OrderDetailId
		{
			get { return (Nullable<System.Guid>)GetValue((int)OrderItemPriceTrackingFieldIndex.OrderDetailId, false); }
			set	{ SetValue((int)OrderItemPriceTrackingFieldIndex.OrderDetailId, value, true); }
		}

		/// <summary>The PriceSectionId property of the Entity OrderItemPriceTracking (mapped on "OrderItemPriceTracking"."PriceSectionId").</summary>
		public virtual Nullable<System.Guid> PriceSectionId
		{
			get { return (Nullable<System.Guid>)GetValue((int)OrderItemPriceTrackingFieldIndex.PriceSectionId, false); }
			set	{ SetValue((int)OrderItemPriceTrackingFieldIndex.PriceSectionId, value, true); }
		}

		/// <summary>The TotalBodyCost property of the Entity OrderItemPriceTracking (mapped on "OrderItemPriceTracking"."TotalBodyCost").</summary>
		public virtual Nullable<System.Decimal> TotalBodyCost
		{
			get { return (Nullable<System.Decimal>)GetValue((int)OrderItemPriceTrackingFieldIndex.TotalBodyCost, false); }
			set	{ SetValue((int)OrderItemPriceTrackingFieldIndex.TotalBodyCost, value, true); }
		}

		/// <summary>The TotalFrontCoverCost property of the Entity OrderItemPriceTracking (mapped on "OrderItemPriceTracking"."TotalFrontCoverCost").</summary>
		public virtual Nullable<System.Decimal> TotalFrontCoverCost
		{
			get { return (Nullable<System.Decimal>)GetValue((int)OrderItemPriceTrackingFieldIndex.TotalFrontCoverCost, false); }
			set	{ SetValue((int)OrderItemPriceTrackingFieldIndex.TotalFrontCoverCost, value, true); }
		}

		/// <summary>The TotalBackCoverCost property of the Entity OrderItemPriceTracking (mapped on "OrderItemPriceTracking"."TotalBackCoverCost").</summary>
		public virtual Nullable<System.Decimal> TotalBackCoverCost
		{
			get { return (Nullable<System.Decimal>)GetValue((int)OrderItemPriceTrackingFieldIndex.TotalBackCoverCost, false); }
			set	{ SetValue((int)OrderItemPriceTrackingFieldIndex.TotalBackCoverCost, value, true); }
		}

		/// <summary>The TotalItemCost property of the Entity OrderItemPriceTracking (mapped on "OrderItemPriceTracking"."TotalItemCost").</summary>
		public virtual Nullable<System.Decimal> TotalItemCost
		{
			get { return (Nullable<System.Decimal>)GetValue((int)OrderItemPriceTrackingFieldIndex.TotalItemCost, false); }
			set	{ SetValue((int)OrderItemPriceTrackingFieldIndex.TotalItemCost, value, true); }
		}

		/// <summary>The Binding property of the Entity OrderItemPriceTracking (mapped on "OrderItemPriceTracking"."Binding").</summary>
		public virtual Nullable<System.Decimal> Binding
		{
			get { return (Nullable<System.Decimal>)GetValue((int)OrderItemPriceTrackingFieldIndex.Binding, false); }
			set	{ SetValue((int)OrderItemPriceTrackingFieldIndex.Binding, value, true); }
		}

		/// <summary>The ProductMarkUp property of the Entity OrderItemPriceTracking (mapped on "OrderItemPriceTracking"."ProductMarkUp").</summary>
		public virtual Nullable<System.Decimal> ProductMarkUp
		{
			get { return (Nullable<System.Decimal>)GetValue((int)OrderItemPriceTrackingFieldIndex.ProductMarkUp, false); }
			set	{ SetValue((int)OrderItemPriceTrackingFieldIndex.ProductMarkUp, value, true); }
		}

		/// <summary>The ProductPrice property of the Entity OrderItemPriceTracking (mapped on "OrderItemPriceTracking"."ProductPrice").</summary>
		public virtual Nullable<System.Decimal> ProductPrice
		{
			get { return (Nullable<System.Decimal>)GetValue((int)OrderItemPriceTrackingFieldIndex.ProductPrice, false); }
			set	{ SetValue((int)OrderItemPriceTrackingFieldIndex.ProductPrice, value, true); }
		}

		/// <summary>The ProductTax property of the Entity OrderItemPriceTracking (mapped on "OrderItemPriceTracking"."ProductTax").</summary>
		public virtual Nullable<System.Decimal> ProductTax
		{
			get { return (Nullable<System.Decimal>)GetValue((int)OrderItemPriceTrackingFieldIndex.ProductTax, false); }
			set	{ SetValue((int)OrderItemPriceTrackingFieldIndex.ProductTax, value, true); }
		}

		/// <summary>The Scaling property of the Entity OrderItemPriceTracking (mapped on "OrderItemPriceTracking"."Scaling").</summary>
		public virtual Nullable<System.Decimal> Scaling
		{
			get { return (Nullable<System.Decimal>)GetValue((int)OrderItemPriceTrackingFieldIndex.Scaling, false); }
			set	{ SetValue((int)OrderItemPriceTrackingFieldIndex.Scaling, value, true); }
		}

		/// <summary>The BackCoverPrintingCost property of the Entity OrderItemPriceTracking (mapped on "OrderItemPriceTracking"."BackCoverPrintingCost").</summary>
		public virtual Nullable<System.Decimal> BackCoverPrintingCost
		{
			get { return (Nullable<System.Decimal>)GetValue((int)OrderItemPriceTrackingFieldIndex.BackCoverPrintingCost, false); }
			set	{ SetValue((int)OrderItemPriceTrackingFieldIndex.BackCoverPrintingCost, value, true); }
		}

		/// <summary>The FrontCoverPrintingCost property of the Entity OrderItemPriceTracking (mapped on "OrderItemPriceTracking"."FrontCoverPrintingCost").</summary>
		public virtual Nullable<System.Decimal> FrontCoverPrintingCost
		{
			get { return (Nullable<System.Decimal>)GetValue((int)OrderItemPriceTrackingFieldIndex.FrontCoverPrintingCost, false); }
			set	{ SetValue((int)OrderItemPriceTrackingFieldIndex.FrontCoverPrintingCost, value, true); }
		}

		/// <summary>The FrontCoverMediaCost property of the Entity OrderItemPriceTracking (mapped on "OrderItemPriceTracking"."FrontCoverMediaCost").</summary>
		public virtual Nullable<System.Decimal> FrontCoverMediaCost
		{
			get { return (Nullable<System.Decimal>)GetValue((int)OrderItemPriceTrackingFieldIndex.FrontCoverMediaCost, false); }
			set	{ SetValue((int)OrderItemPriceTrackingFieldIndex.FrontCoverMediaCost, value, true); }
		}

		/// <summary>The FrontCoverLaminating property of the Entity OrderItemPriceTracking (mapped on "OrderItemPriceTracking"."FrontCoverLaminating").</summary>
		public virtual Nullable<System.Decimal> FrontCoverLaminating
		{
			get { return (Nullable<System.Decimal>)GetValue((int)OrderItemPriceTrackingFieldIndex.FrontCoverLaminating, false); }
			set	{ SetValue((int)OrderItemPriceTrackingFieldIndex.FrontCoverLaminating, value, true); }
		}

		/// <summary>The BodyPrintingCost property of the Entity OrderItemPriceTracking (mapped on "OrderItemPriceTracking"."BodyPrintingCost").</summary>
		public virtual Nullable<System.Decimal> BodyPrintingCost
		{
			get { return (Nullable<System.Decimal>)GetValue((int)OrderItemPriceTrackingFieldIndex.BodyPrintingCost, false); }
			set	{ SetValue((int)OrderItemPriceTrackingFieldIndex.BodyPrintingCost, value, true); }
		}

		/// <summary>The BodyMediaCost property of the Entity OrderItemPriceTracking (mapped on "OrderItemPriceTracking"."BodyMediaCost").</summary>
		public virtual Nullable<System.Decimal> BodyMediaCost
		{
			get { return (Nullable<System.Decimal>)GetValue((int)OrderItemPriceTrackingFieldIndex.BodyMediaCost, false); }
			set	{ SetValue((int)OrderItemPriceTrackingFieldIndex.BodyMediaCost, value, true); }
		}

		/// <summary>The BodyLaminating property of the Entity OrderItemPriceTracking (mapped on "OrderItemPriceTracking"."BodyLaminating").</summary>
		public virtual Nullable<System.Decimal> BodyLaminating
		{
			get { return (Nullable<System.Decimal>)GetValue((int)OrderItemPriceTrackingFieldIndex.BodyLaminating, false); }
			set	{ SetValue((int)OrderItemPriceTrackingFieldIndex.BodyLaminating, value, true); }
		}

		/// <summary>The BackCoverMediaCost property of the Entity OrderItemPriceTracking (mapped on "OrderItemPriceTracking"."BackCoverMediaCost").</summary>
		public virtual Nullable<System.Decimal> BackCoverMediaCost
		{
			get { return (Nullable<System.Decimal>)GetValue((int)OrderItemPriceTrackingFieldIndex.BackCoverMediaCost, false); }
			set	{ SetValue((int)OrderItemPriceTrackingFieldIndex.BackCoverMediaCost, value, true); }
		}

		/// <summary>The BackCoverLaminating property of the Entity OrderItemPriceTracking (mapped on "OrderItemPriceTracking"."BackCoverLaminating").</summary>
		public virtual Nullable<System.Decimal> BackCoverLaminating
		{
			get { return (Nullable<System.Decimal>)GetValue((int)OrderItemPriceTrackingFieldIndex.BackCoverLaminating, false); }
			set	{ SetValue((int)OrderItemPriceTrackingFieldIndex.BackCoverLaminating, value, true); }
		}

		/// <summary>The BackCoverLabour property of the Entity OrderItemPriceTracking (mapped on "OrderItemPriceTracking"."BackCoverLabour").</summary>
		public virtual Nullable<System.Decimal> BackCoverLabour
		{
			get { return (Nullable<System.Decimal>)GetValue((int)OrderItemPriceTrackingFieldIndex.BackCoverLabour, false); }
			set	{ SetValue((int)OrderItemPriceTrackingFieldIndex.BackCoverLabour, value, true); }
		}

		/// <summary>The FrontCoverLabour property of the Entity OrderItemPriceTracking (mapped on "OrderItemPriceTracking"."FrontCoverLabour").</summary>
		public virtual Nullable<System.Decimal> FrontCoverLabour
		{
			get { return (Nullable<System.Decimal>)GetValue((int)OrderItemPriceTrackingFieldIndex.FrontCoverLabour, false); }
			set	{ SetValue((int)OrderItemPriceTrackingFieldIndex.FrontCoverLabour, value, true); }
		}

		/// <summary>The BodyLabour property of the Entity OrderItemPriceTracking (mapped on "OrderItemPriceTracking"."BodyLabour").</summary>
		public virtual Nullable<System.Decimal> BodyLabour
		{
			get { return (Nullable<System.Decimal>)GetValue((int)OrderItemPriceTrackingFieldIndex.BodyLabour, false); }
			set	{ SetValue((int)OrderItemPriceTrackingFieldIndex.BodyLabour, value, true); }
		}

		/// <summary>The AdditionalBackCoverCost property of the Entity OrderItemPriceTracking (mapped on "OrderItemPriceTracking"."AdditionalBackCoverCost").</summary>
		public virtual Nullable<System.Decimal> AdditionalBackCoverCost
		{
			get { return (Nullable<System.Decimal>)GetValue((int)OrderItemPriceTrackingFieldIndex.AdditionalBackCoverCost, false); }
			set	{ SetValue((int)OrderItemPriceTrackingFieldIndex.AdditionalBackCoverCost, value, true); }
		}

		/// <summary>The AdditionalFrontCoverCost property of the Entity OrderItemPriceTracking (mapped on "OrderItemPriceTracking"."AdditionalFrontCoverCost").</summary>
		public virtual Nullable<System.Decimal> AdditionalFrontCoverCost
		{
			get { return (Nullable<System.Decimal>)GetValue((int)OrderItemPriceTrackingFieldIndex.AdditionalFrontCoverCost, false); }
			set	{ SetValue((int)OrderItemPriceTrackingFieldIndex.AdditionalFrontCoverCost, value, true); }
		}

		/// <summary>The AdditionalBodyCost property of the Entity OrderItemPriceTracking (mapped on "OrderItemPriceTracking"."AdditionalBodyCost").</summary>
		public virtual Nullable<System.Decimal> AdditionalBodyCost
		{
			get { return (Nullable<System.Decimal>)GetValue((int)OrderItemPriceTrackingFieldIndex.AdditionalBodyCost, false); }
			set	{ SetValue((int)OrderItemPriceTrackingFieldIndex.AdditionalBodyCost, value, true); }
		}

		/// <summary>Returns the EntityType enum value for this entity.</summary>
		[Browsable(false)]
		public virtual int LLBLGenProEntityTypeValue
		{
			get { return (int)Zalrivex.Skyline.EntityType.OrderItemPriceTrackingEntity; }
		}
		#endregion
	}
}

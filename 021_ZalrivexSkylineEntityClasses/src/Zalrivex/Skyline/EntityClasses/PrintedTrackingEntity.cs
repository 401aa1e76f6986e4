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
	/// <summary>Entity class which represents the entity 'PrintedTracking'.</summary>
	[Serializable]
	public partial class PrintedTrackingEntity : CommonEntityBase, ISerializable
	{
		#region Class Member Declarations
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;
		#endregion

		/// <summary>Static CTor for setting up custom property hashtables.</summary>
		static PrintedTrackingEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary>CTor</summary>
		public PrintedTrackingEntity() : base("PrintedTrackingEntity")
		{
			InitClassEmpty(null, CreateFields());
		}

		/// <summary>CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public PrintedTrackingEntity(IEntityFields2 fields) : base("PrintedTrackingEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary>CTor</summary>
		/// <param name="validator">The custom validator object for this PrintedTrackingEntity</param>
		public PrintedTrackingEntity(IValidator validator) : base("PrintedTrackingEntity")
		{
			InitClassEmpty(validator, CreateFields());
		}

		/// <summary>CTor</summary>
		public PrintedTrackingEntity(System.Guid printedTrackingId) : base("PrintedTrackingEntity")
		{
			InitClassEmpty(null, CreateFields());
			this.PrintedTrackingId = printedTrackingId;
		}

		/// <summary>Protected CTor for deserialization</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected PrintedTrackingEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				this.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}

		/// <summary>Performs the desync setup when an FK field has been changed.</summary>
		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			switch((PrintedTrackingFieldIndex)fieldIndex)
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
			return new PrintedTrackingRelations().GetAllRelations();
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
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.PrintedTrackingEntity);
		}

		/// <summary>Creates a new instance of the factory related to this entity.</summary>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(PrintedTrackingEntityFactory));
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
			_fieldsCustomProperties.Add("PrintedTrackingId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("OrderDetailId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("PrintedId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("OrderId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("PortalId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ShortOrderId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("UserName", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ProductName", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("DocumentName", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("PrinterName", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("PrinterType", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("DatePrinted", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("DateRequired", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("DateSubmitted", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("RequestedCopies", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("PrintedCopies", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("TotalPages", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("PrintedPages", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("PrintedSides", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Price", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("AccountCode", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("AccountCodeName", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("AccountCodeDescription", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("BodyPaperName", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("FrontCoverPaperName", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("BackCoverPaperName", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("BodySheets", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("FrontCoverSheets", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("BackCoverSheets", new Dictionary<string, string>());
		}

		#region Class Property Declarations
		/// <summary>The relations object holding all relations of this entity with other entity classes.</summary>
		public static PrintedTrackingRelations Relations
		{
			get { return new PrintedTrackingRelations(); }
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

		/// <summary>The PrintedTrackingId property of the Entity PrintedTracking (mapped on "PrintedTracking"."PrintedTrackingId").</summary>
		public virtual System.Guid PrintedTrackingId
		{
			get { return (System.Guid)GetValue((int)PrintedTrackingFieldIndex.PrintedTrackingId, true); }
			set	{ SetValue((int)PrintedTrackingFieldIndex.PrintedTrackingId, value, true); }
		}

		/// <summary>The OrderDetailId property of the Entity PrintedTracking (mapped on "PrintedTracking"."OrderDetailId").</summary>
		public virtual Nullable<System.Guid> OrderDetailId
		{
			get { return (Nullable<System.Guid>)GetValue((int)PrintedTrackingFieldIndex.OrderDetailId, false); }
			set	{ SetValue((int)PrintedTrackingFieldIndex.OrderDetailId, value, true); }
		}

		/// <summary>The PrintedId property of the Entity PrintedTracking (mapped on "PrintedTracking"."PrintedId").</summary>
		public virtual Nullable<System.Guid> PrintedId
		{
			get { return (Nullable<System.Guid>)GetValue((int)PrintedTrackingFieldIndex.PrintedId, false); }
			set	{ SetValue((int)PrintedTrackingFieldIndex.PrintedId, value, true); }
		}

		/// <summary>The OrderId property of the Entity PrintedTracking (mapped on "PrintedTracking"."OrderId").</summary>
		public virtual Nullable<System.Guid> OrderId
		{
			get { return (Nullable<System.Guid>)GetValue((int)PrintedTrackingFieldIndex.OrderId, false); }
			set	{ SetValue((int)PrintedTrackingFieldIndex.OrderId, value, true); }
		}

		/// <summary>The PortalId property of the Entity PrintedTracking (mapped on "PrintedTracking"."PortalId").</summary>
		public virtual Nullable<System.Guid> PortalId
		{
			get { return (Nullable<System.Guid>)GetValue((int)PrintedTrackingFieldIndex.PortalId, false); }
			set	{ SetValue((int)PrintedTrackingFieldIndex.PortalId, value, true); }
		}

		/// <summary>The ShortOrderId property of the Entity PrintedTracking (mapped on "PrintedTracking"."ShortOrderId").</summary>
		public virtual System.String ShortOrderId
		{
			get { return (System.String)GetValue((int)PrintedTrackingFieldIndex.ShortOrderId, false); }
			set	{ SetValue((int)PrintedTrackingFieldIndex.ShortOrderId, value, true); }
		}

		/// <summary>The UserName property of the Entity PrintedTracking (mapped on "PrintedTracking"."UserName").</summary>
		public virtual System.String UserName
		{
			get { return (System.String)GetValue((int)PrintedTrackingFieldIndex.UserName, false); }
			set	{ SetValue((int)PrintedTrackingFieldIndex.UserName, value, true); }
		}

		/// <summary>The ProductName property of the Entity PrintedTracking (mapped on "PrintedTracking"."ProductName").</summary>
		public virtual System.String ProductName
		{
			get { return (System.String)GetValue((int)PrintedTrackingFieldIndex.ProductName, false); }
			set	{ SetValue((int)PrintedTrackingFieldIndex.ProductName, value, true); }
		}

		/// <summary>The DocumentName property of the Entity PrintedTracking (mapped on "PrintedTracking"."DocumentName").</summary>
		public virtual System.String DocumentName
		{
			get { return (System.String)GetValue((int)PrintedTrackingFieldIndex.DocumentName, false); }
			set	{ SetValue((int)PrintedTrackingFieldIndex.DocumentName, value, true); }
		}

		/// <summary>The PrinterName property of the Entity PrintedTracking (mapped on "PrintedTracking"."PrinterName").</summary>
		public virtual System.String PrinterName
		{
			get { return (System.String)GetValue((int)PrintedTrackingFieldIndex.PrinterName, false); }
			set	{ SetValue((int)PrintedTrackingFieldIndex.PrinterName, value, true); }
		}

		/// <summary>The PrinterType property of the Entity PrintedTracking (mapped on "PrintedTracking"."PrinterType").</summary>
		public virtual System.String PrinterType
		{
			get { return (System.String)GetValue((int)PrintedTrackingFieldIndex.PrinterType, false); }
			set	{ SetValue((int)PrintedTrackingFieldIndex.PrinterType, value, true); }
		}

		/// <summary>The DatePrinted property of the Entity PrintedTracking (mapped on "PrintedTracking"."DatePrinted").</summary>
		public virtual Nullable<System.DateTime> DatePrinted
		{
			get { return (Nullable<System.DateTime>)GetValue((int)PrintedTrackingFieldIndex.DatePrinted, false); }
			set	{ SetValue((int)PrintedTrackingFieldIndex.DatePrinted, value, true); }
		}

		/// <summary>The DateRequired property of the Entity PrintedTracking (mapped on "PrintedTracking"."DateRequired").</summary>
		public virtual Nullable<System.DateTime> DateRequired
		{
			get { return (Nullable<System.DateTime>)GetValue((int)PrintedTrackingFieldIndex.DateRequired, false); }
			set	{ SetValue((int)PrintedTrackingFieldIndex.DateRequired, value, true); }
		}

		/// <summary>The DateSubmitted property of the Entity PrintedTracking (mapped on "PrintedTracking"."DateSubmitted").</summary>
		public virtual Nullable<System.DateTime> DateSubmitted
		{
			get { return (Nullable<System.DateTime>)GetValue((int)PrintedTrackingFieldIndex.DateSubmitted, false); }
			set	{ SetValue((int)PrintedTrackingFieldIndex.DateSubmitted, value, true); }
		}

		/// <summary>The RequestedCopies property of the Entity PrintedTracking (mapped on "PrintedTracking"."RequestedCopies").</summary>
		public virtual Nullable<System.Int32> RequestedCopies
		{
			get { return (Nullable<System.Int32>)GetValue((int)PrintedTrackingFieldIndex.RequestedCopies, false); }
			set	{ SetValue((int)PrintedTrackingFieldIndex.RequestedCopies, value, true); }
		}

		/// <summary>The PrintedCopies property of the Entity PrintedTracking (mapped on "PrintedTracking"."PrintedCopies").</summary>
		public virtual Nullable<System.Int32> PrintedCopies
		{
			get { return (Nullable<System.Int32>)GetValue((int)PrintedTrackingFieldIndex.PrintedCopies, false); }
			set	{ SetValue((int)PrintedTrackingFieldIndex.PrintedCopies, value, true); }
		}

		/// <summary>The TotalPages property of the Entity PrintedTracking (mapped on "PrintedTracking"."TotalPages").</summary>
		public virtual Nullable<System.Int32> TotalPages
		{
			get { return (Nullable<System.Int32>)GetValue((int)PrintedTrackingFieldIndex.TotalPages, false); }
			set	{ SetValue((int)PrintedTrackingFieldIndex.TotalPages, value, true); }
		}

		/// <summary>The PrintedPages property of the Entity PrintedTracking (mapped on "PrintedTracking"."PrintedPages").</summary>
		public virtual Nullable<System.Int32> PrintedPages
		{
			get { return (Nullable<System.Int32>)GetValue((int)PrintedTrackingFieldIndex.PrintedPages, false); }
			set	{ SetValue((int)PrintedTrackingFieldIndex.PrintedPages, value, true); }
		}

		/// <summary>The PrintedSides property of the Entity PrintedTracking (mapped on "PrintedTracking"."PrintedSides").</summary>
		public virtual System.String PrintedSides
		{
			get { return (System.String)GetValue((int)PrintedTrackingFieldIndex.PrintedSides, false); }
			set	{ SetValue((int)PrintedTrackingFieldIndex.PrintedSides, value, true); }
		}

		/// <summary>The Price property of the Entity PrintedTracking (mapped on "PrintedTracking"."Price").</summary>
		public virtual Nullable<System.Decimal> Price
		{
			get { return (Nullable<System.Decimal>)GetValue((int)PrintedTrackingFieldIndex.Price, false); }
			set	{ SetValue((int)PrintedTrackingFieldIndex.Price, value, true); }
		}

		/// <summary>The AccountCode property of the Entity PrintedTracking (mapped on "PrintedTracking"."AccountCode").</summary>
		public virtual System.String AccountCode
		{
			get { return (System.String)GetValue((int)PrintedTrackingFieldIndex.AccountCode, false); }
			set	{ SetValue((int)PrintedTrackingFieldIndex.AccountCode, value, true); }
		}

		/// <summary>The AccountCodeName property of the Entity PrintedTracking (mapped on "PrintedTracking"."AccountCodeName").</summary>
		public virtual System.String AccountCodeName
		{
			get { return (System.String)GetValue((int)PrintedTrackingFieldIndex.AccountCodeName, false); }
			set	{ SetValue((int)PrintedTrackingFieldIndex.AccountCodeName, value, true); }
		}

		/// <summary>The AccountCodeDescription property of the Entity PrintedTracking (mapped on "PrintedTracking"."AccountCodeDescription").</summary>
		public virtual System.String AccountCodeDescription
		{
			get { return (System.String)GetValue((int)PrintedTrackingFieldIndex.AccountCodeDescription, false); }
			set	{ SetValue((int)PrintedTrackingFieldIndex.AccountCodeDescription, value, true); }
		}

		/// <summary>The BodyPaperName property of the Entity PrintedTracking (mapped on "PrintedTracking"."BodyPaperName").</summary>
		public virtual System.String BodyPaperName
		{
			get { return (System.String)GetValue((int)PrintedTrackingFieldIndex.BodyPaperName, false); }
			set	{ SetValue((int)PrintedTrackingFieldIndex.BodyPaperName, value, true); }
		}

		/// <summary>The FrontCoverPaperName property of the Entity PrintedTracking (mapped on "PrintedTracking"."FrontCoverPaperName").</summary>
		public virtual System.String FrontCoverPaperName
		{
			get { return (System.String)GetValue((int)PrintedTrackingFieldIndex.FrontCoverPaperName, false); }
			set	{ SetValue((int)PrintedTrackingFieldIndex.FrontCoverPaperName, value, true); }
		}

		/// <summary>The BackCoverPaperName property of the Entity PrintedTracking (mapped on "PrintedTracking"."BackCoverPaperName").</summary>
		public virtual System.String BackCoverPaperName
		{
			get { return (System.String)GetValue((int)PrintedTrackingFieldIndex.BackCoverPaperName, false); }
			set	{ SetValue((int)PrintedTrackingFieldIndex.BackCoverPaperName, value, true); }
		}

		/// <summary>The BodySheets property of the Entity PrintedTracking (mapped on "PrintedTracking"."BodySheets").</summary>
		public virtual Nullable<System.Int32> BodySheets
		{
			get { return (Nullable<System.Int32>)GetValue((int)PrintedTrackingFieldIndex.BodySheets, false); }
			set	{ SetValue((int)PrintedTrackingFieldIndex.BodySheets, value, true); }
		}

		/// <summary>The FrontCoverSheets property of the Entity PrintedTracking (mapped on "PrintedTracking"."FrontCoverSheets").</summary>
		public virtual Nullable<System.Int32> FrontCoverSheets
		{
			get { return (Nullable<System.Int32>)GetValue((int)PrintedTrackingFieldIndex.FrontCoverSheets, false); }
			set	{ SetValue((int)PrintedTrackingFieldIndex.FrontCoverSheets, value, true); }
		}

		/// <summary>The BackCoverSheets property of the Entity PrintedTracking (mapped on "PrintedTracking"."BackCoverSheets").</summary>
		public virtual Nullable<System.Int32> BackCoverSheets
		{
			get { return (Nullable<System.Int32>)GetValue((int)PrintedTrackingFieldIndex.BackCoverSheets, false); }
			set	{ SetValue((int)PrintedTrackingFieldIndex.BackCoverSheets, value, true); }
		}

		/// <summary>Returns the EntityType enum value for this entity.</summary>
		[Browsable(false)]
		public virtual int LLBLGenProEntityTypeValue
		{
			get { return (int)Zalrivex.Skyline.EntityType.PrintedTrackingEntity; }
		}
		#endregion
	}
}

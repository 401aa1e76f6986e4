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
	/// <summary>Entity class which represents the entity 'OrderDetailStatus'.</summary>
	[Serializable]
	public partial class OrderDetailStatusEntity : CommonEntityBase, ISerializable
	{
		#region Class Member Declarations
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;
		#endregion

		/// <summary>Static CTor for setting up custom property hashtables.</summary>
		static OrderDetailStatusEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary>CTor</summary>
		public OrderDetailStatusEntity() : base("OrderDetailStatusEntity")
		{
			InitClassEmpty(null, CreateFields());
		}

		/// <summary>CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public OrderDetailStatusEntity(IEntityFields2 fields) : base("OrderDetailStatusEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary>CTor</summary>
		/// <param name="validator">The custom validator object for this OrderDetailStatusEntity</param>
		public OrderDetailStatusEntity(IValidator validator) : base("OrderDetailStatusEntity")
		{
			InitClassEmpty(validator, CreateFields());
		}

		/// <summary>CTor</summary>
		public OrderDetailStatusEntity(System.Guid orderDetailStatusId) : base("OrderDetailStatusEntity")
		{
			InitClassEmpty(null, CreateFields());
			this.OrderDetailStatusId = orderDetailStatusId;
		}

		/// <summary>Protected CTor for deserialization</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected OrderDetailStatusEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				this.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}

		/// <summary>Performs the desync setup when an FK field has been changed.</summary>
		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			switch((OrderDetailStatusFieldIndex)fieldIndex)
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
			return new OrderDetailStatusRelations().GetAllRelations();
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
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.OrderDetailStatusEntity);
		}

		/// <summary>Creates a new instance of the factory related to this entity.</summary>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(OrderDetailStatusEntityFactory));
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
			_fieldsCustomProperties.Add("OrderDetailStatusId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("PortalId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("InitialStatus", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("EmailUser", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("EmailSubject", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("EmailContent", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Deleted", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Downloaded", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("InProduction", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("QueryOutstanding", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Printed", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Complete", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Archived", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("AwaitingPaperOriginals", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("PaperOriginalsRecieved", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("AllowDelete", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ShowPrintStation", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ShowUser", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("StatusName", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("DisplayOrder", new Dictionary<string, string>());
		}

		#region Class Property Declarations
		/// <summary>The relations object holding all relations of this entity with other entity classes.</summary>
		public static OrderDetailStatusRelations Relations
		{
			get { return new OrderDetailStatusRelations(); }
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

		/// <summary>The OrderDetailStatusId property of the Entity OrderDetailStatus (mapped on "OrderDetailStatus"."OrderDetailStatusId").</summary>
		public virtual System.Guid OrderDetailStatusId
		{
			get { return (System.Guid)GetValue((int)OrderDetailStatusFieldIndex.OrderDetailStatusId, true); }
			set	{ SetValue((int)OrderDetailStatusFieldIndex.OrderDetailStatusId, value, true); }
		}

		/// <summary>The PortalId property of the Entity OrderDetailStatus (mapped on "OrderDetailStatus"."PortalId").</summary>
		public virtual Nullable<System.Guid> PortalId
		{
			get { return (Nullable<System.Guid>)GetValue((int)OrderDetailStatusFieldIndex.PortalId, false); }
			set	{ SetValue((int)OrderDetailStatusFieldIndex.PortalId, value, true); }
		}

		/// <summary>The InitialStatus property of the Entity OrderDetailStatus (mapped on "OrderDetailStatus"."InitialStatus").</summary>
		public virtual System.Boolean InitialStatus
		{
			get { return (System.Boolean)GetValue((int)OrderDetailStatusFieldIndex.InitialStatus, true); }
			set	{ SetValue((int)OrderDetailStatusFieldIndex.InitialStatus, value, true); }
		}

		/// <summary>The EmailUser property of the Entity OrderDetailStatus (mapped on "OrderDetailStatus"."EmailUser").</summary>
		public virtual System.Boolean EmailUser
		{
			get { return (System.Boolean)GetValue((int)OrderDetailStatusFieldIndex.EmailUser, true); }
			set	{ SetValue((int)OrderDetailStatusFieldIndex.EmailUser, value, true); }
		}

		/// <summary>The EmailSubject property of the Entity OrderDetailStatus (mapped on "OrderDetailStatus"."EmailSubject").</summary>
		public virtual System.String EmailSubject
		{
			get { return (System.String)GetValue((int)OrderDetailStatusFieldIndex.EmailSubject, true); }
			set	{ SetValue((int)OrderDetailStatusFieldIndex.EmailSubject, value, true); }
		}

		/// <summary>The EmailContent property of the Entity OrderDetailStatus (mapped on "OrderDetailStatus"."EmailContent").</summary>
		public virtual System.String EmailContent
		{
			get { return (System.String)GetValue((int)OrderDetailStatusFieldIndex.EmailContent, true); }
			set	{ SetValue((int)OrderDetailStatusFieldIndex.EmailContent, value, true); }
		}

		/// <summary>The Deleted property of the Entity OrderDetailStatus (mapped on "OrderDetailStatus"."Deleted").</summary>
		public virtual System.Boolean Deleted
		{
			get { return (System.Boolean)GetValue((int)OrderDetailStatusFieldIndex.Deleted, true); }
			set	{ SetValue((int)OrderDetailStatusFieldIndex.Deleted, value, true); }
		}

		/// <summary>The Downloaded property of the Entity OrderDetailStatus (mapped on "OrderDetailStatus"."Downloaded").</summary>
		public virtual System.Boolean Downloaded
		{
			get { return (System.Boolean)GetValue((int)OrderDetailStatusFieldIndex.Downloaded, true); }
			set	{ SetValue((int)OrderDetailStatusFieldIndex.Downloaded, value, true); }
		}

		/// <summary>The InProduction property of the Entity OrderDetailStatus (mapped on "OrderDetailStatus"."InProduction").</summary>
		public virtual System.Boolean InProduction
		{
			get { return (System.Boolean)GetValue((int)OrderDetailStatusFieldIndex.InProduction, true); }
			set	{ SetValue((int)OrderDetailStatusFieldIndex.InProduction, value, true); }
		}

		/// <summary>The QueryOutstanding property of the Entity OrderDetailStatus (mapped on "OrderDetailStatus"."QueryOutstanding").</summary>
		public virtual System.Boolean QueryOutstanding
		{
			get { return (System.Boolean)GetValue((int)OrderDetailStatusFieldIndex.QueryOutstanding, true); }
			set	{ SetValue((int)OrderDetailStatusFieldIndex.QueryOutstanding, value, true); }
		}

		/// <summary>The Printed property of the Entity OrderDetailStatus (mapped on "OrderDetailStatus"."Printed").</summary>
		public virtual System.Boolean Printed
		{
			get { return (System.Boolean)GetValue((int)OrderDetailStatusFieldIndex.Printed, true); }
			set	{ SetValue((int)OrderDetailStatusFieldIndex.Printed, value, true); }
		}

		/// <summary>The Complete property of the Entity OrderDetailStatus (mapped on "OrderDetailStatus"."Complete").</summary>
		public virtual System.Boolean Complete
		{
			get { return (System.Boolean)GetValue((int)OrderDetailStatusFieldIndex.Complete, true); }
			set	{ SetValue((int)OrderDetailStatusFieldIndex.Complete, value, true); }
		}

		/// <summary>The Archived property of the Entity OrderDetailStatus (mapped on "OrderDetailStatus"."Archived").</summary>
		public virtual System.Boolean Archived
		{
			get { return (System.Boolean)GetValue((int)OrderDetailStatusFieldIndex.Archived, true); }
			set	{ SetValue((int)OrderDetailStatusFieldIndex.Archived, value, true); }
		}

		/// <summary>The AwaitingPaperOriginals property of the Entity OrderDetailStatus (mapped on "OrderDetailStatus"."AwaitingPaperOriginals").</summary>
		public virtual System.Boolean AwaitingPaperOriginals
		{
			get { return (System.Boolean)GetValue((int)OrderDetailStatusFieldIndex.AwaitingPaperOriginals, true); }
			set	{ SetValue((int)OrderDetailStatusFieldIndex.AwaitingPaperOriginals, value, true); }
		}

		/// <summary>The PaperOriginalsRecieved property of the Entity OrderDetailStatus (mapped on "OrderDetailStatus"."PaperOriginalsRecieved").</summary>
		public virtual System.Boolean PaperOriginalsRecieved
		{
			get { return (System.Boolean)GetValue((int)OrderDetailStatusFieldIndex.PaperOriginalsRecieved, true); }
			set	{ SetValue((int)OrderDetailStatusFieldIndex.PaperOriginalsRecieved, value, true); }
		}

		/// <summary>The AllowDelete property of the Entity OrderDetailStatus (mapped on "OrderDetailStatus"."AllowDelete").</summary>
		public virtual System.Boolean AllowDelete
		{
			get { return (System.Boolean)GetValue((int)OrderDetailStatusFieldIndex.AllowDelete, true); }
			set	{ SetValue((int)OrderDetailStatusFieldIndex.AllowDelete, value, true); }
		}

		/// <summary>The ShowPrintStation property of the Entity OrderDetailStatus (mapped on "OrderDetailStatus"."ShowPrintStation").</summary>
		public virtual System.Boolean ShowPrintStation
		{
			get { return (System.Boolean)GetValue((int)OrderDetailStatusFieldIndex.ShowPrintStation, true); }
			set	{ SetValue((int)OrderDetailStatusFieldIndex.ShowPrintStation, value, true); }
		}

		/// <summary>The ShowUser property of the Entity OrderDetailStatus (mapped on "OrderDetailStatus"."ShowUser").</summary>
		public virtual System.Boolean ShowUser
		{
			get { return (System.Boolean)GetValue((int)OrderDetailStatusFieldIndex.ShowUser, true); }
			set	{ SetValue((int)OrderDetailStatusFieldIndex.ShowUser, value, true); }
		}

		/// <summary>The StatusName property of the Entity OrderDetailStatus (mapped on "OrderDetailStatus"."StatusName").</summary>
		public virtual System.String StatusName
		{
			get { return (System.String)GetValue((int)OrderDetailStatusFieldIndex.StatusName, true); }
			set	{ SetValue((int)OrderDetailStatusFieldIndex.StatusName, value, true); }
		}

		/// <summary>The DisplayOrder property of the Entity OrderDetailStatus (mapped on "OrderDetailStatus"."DisplayOrder").</summary>
		public virtual Nullable<System.Int32> DisplayOrder
		{
			get { return (Nullable<System.Int32>)GetValue((int)OrderDetailStatusFieldIndex.DisplayOrder, false); }
			set	{ SetValue((int)OrderDetailStatusFieldIndex.DisplayOrder, value, true); }
		}

		/// <summary>Returns the EntityType enum value for this entity.</summary>
		[Browsable(false)]
		public virtual int LLBLGenProEntityTypeValue
		{
			get { return (int)Zalrivex.Skyline.EntityType.OrderDetailStatusEntity; }
		}
		#endregion
	}
}

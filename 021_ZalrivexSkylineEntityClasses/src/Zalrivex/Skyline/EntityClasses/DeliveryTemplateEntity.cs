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
	/// <summary>Entity class which represents the entity 'DeliveryTemplate'.</summary>
	[Serializable]
	public partial class DeliveryTemplateEntity : CommonEntityBase, ISerializable
	{
		#region Class Member Declarations
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;
		#endregion

		/// <summary>Static CTor for setting up custom property hashtables.</summary>
		static DeliveryTemplateEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary>CTor</summary>
		public DeliveryTemplateEntity() : base("DeliveryTemplateEntity")
		{
			InitClassEmpty(null, CreateFields());
		}

		/// <summary>CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public DeliveryTemplateEntity(IEntityFields2 fields) : base("DeliveryTemplateEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary>CTor</summary>
		/// <param name="validator">The custom validator object for this DeliveryTemplateEntity</param>
		public DeliveryTemplateEntity(IValidator validator) : base("DeliveryTemplateEntity")
		{
			InitClassEmpty(validator, CreateFields());
		}

		/// <summary>CTor</summary>
		public DeliveryTemplateEntity(System.Guid deliveryTemplateId) : base("DeliveryTemplateEntity")
		{
			InitClassEmpty(null, CreateFields());
			this.DeliveryTemplateId = deliveryTemplateId;
		}

		/// <summary>Protected CTor for deserialization</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected DeliveryTemplateEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				this.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}

		/// <summary>Performs the desync setup when an FK field has been changed.</summary>
		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			switch((DeliveryTemplateFieldIndex)fieldIndex)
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
			return new DeliveryTemplateRelations().GetAllRelations();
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
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.DeliveryTemplateEntity);
		}

		/// <summary>Creates a new instance of the factory related to this entity.</summary>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(DeliveryTemplateEntityFactory));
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
			_fieldsCustomProperties.Add("DeliveryTemplateId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("PortalId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Name", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Description", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ProductXml", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Default", new Dictionary<string, string>());
		}

		#region Class Property Declarations
		/// <summary>The relations object holding all relations of this entity with other entity classes.</summary>
		public static DeliveryTemplateRelations Relations
		{
			get { return new DeliveryTemplateRelations(); }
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

		/// <summary>The DeliveryTemplateId property of the Entity DeliveryTemplate (mapped on "DeliveryTemplate"."DeliveryTemplateId").</summary>
		public virtual System.Guid DeliveryTemplateId
		{
			get { return (System.Guid)GetValue((int)DeliveryTemplateFieldIndex.DeliveryTemplateId, true); }
			set	{ SetValue((int)DeliveryTemplateFieldIndex.DeliveryTemplateId, value, true); }
		}

		/// <summary>The PortalId property of the Entity DeliveryTemplate (mapped on "DeliveryTemplate"."PortalId").</summary>
		public virtual Nullable<System.Guid> PortalId
		{
			get { return (Nullable<System.Guid>)GetValue((int)DeliveryTemplateFieldIndex.PortalId, false); }
			set	{ SetValue((int)DeliveryTemplateFieldIndex.PortalId, value, true); }
		}

		/// <summary>The Name property of the Entity DeliveryTemplate (mapped on "DeliveryTemplate"."Name").</summary>
		public virtual System.String Name
		{
			get { return (System.String)GetValue((int)DeliveryTemplateFieldIndex.Name, true); }
			set	{ SetValue((int)DeliveryTemplateFieldIndex.Name, value, true); }
		}

		/// <summary>The Description property of the Entity DeliveryTemplate (mapped on "DeliveryTemplate"."Description").</summary>
		public virtual System.String Description
		{
			get { return (System.String)GetValue((int)DeliveryTemplateFieldIndex.Description, true); }
			set	{ SetValue((int)DeliveryTemplateFieldIndex.Description, value, true); }
		}

		/// <summary>The ProductXml property of the Entity DeliveryTemplate (mapped on "DeliveryTemplate"."ProductXml").</summary>
		public virtual System.String ProductXml
		{
			get { return (System.String)GetValue((int)DeliveryTemplateFieldIndex.ProductXml, true); }
			set	{ SetValue((int)DeliveryTemplateFieldIndex.ProductXml, value, true); }
		}

		/// <summary>The Default property of the Entity DeliveryTemplate (mapped on "DeliveryTemplate"."Default").</summary>
		public virtual Nullable<System.Boolean> Default
		{
			get { return (Nullable<System.Boolean>)GetValue((int)DeliveryTemplateFieldIndex.Default, false); }
			set	{ SetValue((int)DeliveryTemplateFieldIndex.Default, value, true); }
		}

		/// <summary>Returns the EntityType enum value for this entity.</summary>
		[Browsable(false)]
		public virtual int LLBLGenProEntityTypeValue
		{
			get { return (int)Zalrivex.Skyline.EntityType.DeliveryTemplateEntity; }
		}
		#endregion
	}
}

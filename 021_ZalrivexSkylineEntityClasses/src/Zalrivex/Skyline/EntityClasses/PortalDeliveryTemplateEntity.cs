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
	/// <summary>Entity class which represents the entity 'PortalDeliveryTemplate'.</summary>
	[Serializable]
	public partial class PortalDeliveryTemplateEntity : CommonEntityBase, ISerializable
	{
		#region Class Member Declarations
		private DeliveryTemplateEntity _deliveryTemplate;
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;
		#endregion

		/// <summary>Static CTor for setting up custom property hashtables.</summary>
		static PortalDeliveryTemplateEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary>CTor</summary>
		public PortalDeliveryTemplateEntity() : base("PortalDeliveryTemplateEntity")
		{
			InitClassEmpty(null, CreateFields());
		}

		/// <summary>CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public PortalDeliveryTemplateEntity(IEntityFields2 fields) : base("PortalDeliveryTemplateEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary>CTor</summary>
		/// <param name="validator">The custom validator object for this PortalDeliveryTemplateEntity</param>
		public PortalDeliveryTemplateEntity(IValidator validator) : base("PortalDeliveryTemplateEntity")
		{
			InitClassEmpty(validator, CreateFields());
		}

		/// <summary>CTor</summary>
		public PortalDeliveryTemplateEntity(System.Guid portalId, System.Guid deliveryTemplateId) : base("PortalDeliveryTemplateEntity")
		{
			InitClassEmpty(null, CreateFields());
			this.PortalId = portalId;
			this.DeliveryTemplateId = deliveryTemplateId;
		}

		/// <summary>Protected CTor for deserialization</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected PortalDeliveryTemplateEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				_deliveryTemplate = (DeliveryTemplateEntity)info.GetValue("_deliveryTemplate", typeof(DeliveryTemplateEntity));
				if(_deliveryTemplate!=null)
				{
					_deliveryTemplate.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
				this.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}

		/// <summary>Performs the desync setup when an FK field has been changed.</summary>
		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			switch((PortalDeliveryTemplateFieldIndex)fieldIndex)
			{
				case PortalDeliveryTemplateFieldIndex.DeliveryTemplateId:
					DesetupSyncDeliveryTemplate(true, false);
					break;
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
				case "DeliveryTemplate":
					this.DeliveryTemplate = (DeliveryTemplateEntity)entity;
					break;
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
				case "DeliveryTemplate":
					toReturn.Add(PortalDeliveryTemplateEntity.Relations.DeliveryTemplateEntityUsingDeliveryTemplateId);
					break;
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
				case "DeliveryTemplate":
					SetupSyncDeliveryTemplate(relatedEntity);
					break;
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
				case "DeliveryTemplate":
					DesetupSyncDeliveryTemplate(false, true);
					break;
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
			if(_deliveryTemplate!=null)
			{
				toReturn.Add(_deliveryTemplate);
			}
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
			return new PortalDeliveryTemplateRelations().GetAllRelations();
		}

		/// <summary>ISerializable member. Does custom serialization so event handlers do not get serialized.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				info.AddValue("_deliveryTemplate", (!this.MarkedForDeletion?_deliveryTemplate:null));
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
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.PortalDeliveryTemplateEntity);
		}

		/// <summary>Creates a new instance of the factory related to this entity.</summary>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(PortalDeliveryTemplateEntityFactory));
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
			_deliveryTemplate = null;
			OnInitClassMembersComplete();
		}

		/// <summary>Initializes the hashtables for the entity type and entity field custom properties.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			_fieldsCustomProperties.Add("PortalId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("DeliveryTemplateId", new Dictionary<string, string>());
		}

		/// <summary>Removes the sync logic for member _deliveryTemplate</summary>
		private void DesetupSyncDeliveryTemplate(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity(_deliveryTemplate, "DeliveryTemplate", PortalDeliveryTemplateEntity.Relations.DeliveryTemplateEntityUsingDeliveryTemplateId, true, resetFKFields);
			_deliveryTemplate = null;
		}

		/// <summary>Setup the sync logic for member _deliveryTemplate</summary>
		private void SetupSyncDeliveryTemplate(IEntity2 relatedEntity)
		{
			if(!ReferenceEquals(_deliveryTemplate, relatedEntity))
			{
				DesetupSyncDeliveryTemplate(true, false);
				_deliveryTemplate = (DeliveryTemplateEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity(_deliveryTemplate, "DeliveryTemplate", PortalDeliveryTemplateEntity.Relations.DeliveryTemplateEntityUsingDeliveryTemplateId, true);
			}
		}

		#region Class Property Declarations
		/// <summary>The relations object holding all relations of this entity with other entity classes.</summary>
		public static PortalDeliveryTemplateRelations Relations
		{
			get { return new PortalDeliveryTemplateRelations(); }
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

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'DeliveryTemplateEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathDeliveryTemplate
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(DeliveryTemplateEntityFactory))), PortalDeliveryTemplateEntity.Relations.DeliveryTemplateEntityUsingDeliveryTemplateId, (int)Zalrivex.Skyline.EntityType.PortalDeliveryTemplateEntity, (int)Zalrivex.Skyline.EntityType.DeliveryTemplateEntity, 0, null, null, null, null, "DeliveryTemplate", RelationType.ManyToOne);
			}
		}

		/// <summary>The PortalId property of the Entity PortalDeliveryTemplate (mapped on "PortalDeliveryTemplate"."PortalId").</summary>
		public virtual System.Guid PortalId
		{
			get { return (System.Guid)GetValue((int)PortalDeliveryTemplateFieldIndex.PortalId, true); }
			set	{ SetValue((int)PortalDeliveryTemplateFieldIndex.PortalId, value, true); }
		}

		/// <summary>The DeliveryTemplateId property of the Entity PortalDeliveryTemplate (mapped on "PortalDeliveryTemplate"."DeliveryTemplateId").</summary>
		public virtual System.Guid DeliveryTemplateId
		{
			get { return (System.Guid)GetValue((int)PortalDeliveryTemplateFieldIndex.DeliveryTemplateId, true); }
			set	{ SetValue((int)PortalDeliveryTemplateFieldIndex.DeliveryTemplateId, value, true); }
		}

		/// <summary>Gets / sets related entity of type 'DeliveryTemplateEntity'.</summary>
		[Browsable(false)]
		public virtual DeliveryTemplateEntity DeliveryTemplate
		{
			get { return _deliveryTemplate; }
			set
			{
				if(value==null)
				{
					DesetupSyncDeliveryTemplate(true, true);
				}
				else
				{
					SetupSyncDeliveryTemplate(value);
				}
			}
		}

		/// <summary>Returns the EntityType enum value for this entity.</summary>
		[Browsable(false)]
		public virtual int LLBLGenProEntityTypeValue
		{
			get { return (int)Zalrivex.Skyline.EntityType.PortalDeliveryTemplateEntity; }
		}
		#endregion
	}
}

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
	/// <summary>Entity class which represents the entity 'PortalExternalAccount'.</summary>
	[Serializable]
	public partial class PortalExternalAccountEntity : CommonEntityBase, ISerializable
	{
		#region Class Member Declarations
		private ExternalAccountEntity _externalAccount;
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;
		#endregion

		/// <summary>Static CTor for setting up custom property hashtables.</summary>
		static PortalExternalAccountEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary>CTor</summary>
		public PortalExternalAccountEntity() : base("PortalExternalAccountEntity")
		{
			InitClassEmpty(null, CreateFields());
		}

		/// <summary>CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public PortalExternalAccountEntity(IEntityFields2 fields) : base("PortalExternalAccountEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary>CTor</summary>
		/// <param name="validator">The custom validator object for this PortalExternalAccountEntity</param>
		public PortalExternalAccountEntity(IValidator validator) : base("PortalExternalAccountEntity")
		{
			InitClassEmpty(validator, CreateFields());
		}

		/// <summary>CTor</summary>
		public PortalExternalAccountEntity(System.Guid portalId, System.Guid externalAccountId) : base("PortalExternalAccountEntity")
		{
			InitClassEmpty(null, CreateFields());
			this.PortalId = portalId;
			this.ExternalAccountId = externalAccountId;
		}

		/// <summary>Protected CTor for deserialization</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected PortalExternalAccountEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				_externalAccount = (ExternalAccountEntity)info.GetValue("_externalAccount", typeof(ExternalAccountEntity));
				if(_externalAccount!=null)
				{
					_externalAccount.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
				this.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}

		/// <summary>Performs the desync setup when an FK field has been changed.</summary>
		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			switch((PortalExternalAccountFieldIndex)fieldIndex)
			{
				case PortalExternalAccountFieldIndex.ExternalAccountId:
					DesetupSyncExternalAccount(true, false);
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
				case "ExternalAccount":
					this.ExternalAccount = (ExternalAccountEntity)entity;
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
				case "ExternalAccount":
					toReturn.Add(PortalExternalAccountEntity.Relations.ExternalAccountEntityUsingExternalAccountId);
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
				case "ExternalAccount":
					SetupSyncExternalAccount(relatedEntity);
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
				case "ExternalAccount":
					DesetupSyncExternalAccount(false, true);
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
			if(_externalAccount!=null)
			{
				toReturn.Add(_externalAccount);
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
			return new PortalExternalAccountRelations().GetAllRelations();
		}

		/// <summary>ISerializable member. Does custom serialization so event handlers do not get serialized.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				info.AddValue("_externalAccount", (!this.MarkedForDeletion?_externalAccount:null));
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
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.PortalExternalAccountEntity);
		}

		/// <summary>Creates a new instance of the factory related to this entity.</summary>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(PortalExternalAccountEntityFactory));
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
			_externalAccount = null;
			OnInitClassMembersComplete();
		}

		/// <summary>Initializes the hashtables for the entity type and entity field custom properties.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			_fieldsCustomProperties.Add("PortalId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ExternalAccountId", new Dictionary<string, string>());
		}

		/// <summary>Removes the sync logic for member _externalAccount</summary>
		private void DesetupSyncExternalAccount(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity(_externalAccount, "ExternalAccount", PortalExternalAccountEntity.Relations.ExternalAccountEntityUsingExternalAccountId, true, resetFKFields);
			_externalAccount = null;
		}

		/// <summary>Setup the sync logic for member _externalAccount</summary>
		private void SetupSyncExternalAccount(IEntity2 relatedEntity)
		{
			if(!ReferenceEquals(_externalAccount, relatedEntity))
			{
				DesetupSyncExternalAccount(true, false);
				_externalAccount = (ExternalAccountEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity(_externalAccount, "ExternalAccount", PortalExternalAccountEntity.Relations.ExternalAccountEntityUsingExternalAccountId, true);
			}
		}

		#region Class Property Declarations
		/// <summary>The relations object holding all relations of this entity with other entity classes.</summary>
		public static PortalExternalAccountRelations Relations
		{
			get { return new PortalExternalAccountRelations(); }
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

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'ExternalAccountEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathExternalAccount
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(ExternalAccountEntityFactory))), PortalExternalAccountEntity.Relations.ExternalAccountEntityUsingExternalAccountId, (int)Zalrivex.Skyline.EntityType.PortalExternalAccountEntity, (int)Zalrivex.Skyline.EntityType.ExternalAccountEntity, 0, null, null, null, null, "ExternalAccount", RelationType.ManyToOne);
			}
		}

		/// <summary>The PortalId property of the Entity PortalExternalAccount (mapped on "PortalExternalAccount"."PortalId").</summary>
		public virtual System.Guid PortalId
		{
			get { return (System.Guid)GetValue((int)PortalExternalAccountFieldIndex.PortalId, true); }
			set	{ SetValue((int)PortalExternalAccountFieldIndex.PortalId, value, true); }
		}

		/// <summary>The ExternalAccountId property of the Entity PortalExternalAccount (mapped on "PortalExternalAccount"."ExternalAccountId").</summary>
		public virtual System.Guid ExternalAccountId
		{
			get { return (System.Guid)GetValue((int)PortalExternalAccountFieldIndex.ExternalAccountId, true); }
			set	{ SetValue((int)PortalExternalAccountFieldIndex.ExternalAccountId, value, true); }
		}

		/// <summary>Gets / sets related entity of type 'ExternalAccountEntity'.</summary>
		[Browsable(false)]
		public virtual ExternalAccountEntity ExternalAccount
		{
			get { return _externalAccount; }
			set
			{
				if(value==null)
				{
					DesetupSyncExternalAccount(true, true);
				}
				else
				{
					SetupSyncExternalAccount(value);
				}
			}
		}

		/// <summary>Returns the EntityType enum value for this entity.</summary>
		[Browsable(false)]
		public virtual int LLBLGenProEntityTypeValue
		{
			get { return (int)Zalrivex.Skyline.EntityType.PortalExternalAccountEntity; }
		}
		#endregion
	}
}

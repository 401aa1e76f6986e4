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
	/// <summary>Entity class which represents the entity 'ExternalAccount'.</summary>
	[Serializable]
	public partial class ExternalAccountEntity : CommonEntityBase, ISerializable
	{
		#region Class Member Declarations
		private EntityCollection<PortalExternalAccountEntity> _portalExternalAccount;
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;
		#endregion

		/// <summary>Static CTor for setting up custom property hashtables.</summary>
		static ExternalAccountEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary>CTor</summary>
		public ExternalAccountEntity() : base("ExternalAccountEntity")
		{
			InitClassEmpty(null, CreateFields());
		}

		/// <summary>CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public ExternalAccountEntity(IEntityFields2 fields) : base("ExternalAccountEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary>CTor</summary>
		/// <param name="validator">The custom validator object for this ExternalAccountEntity</param>
		public ExternalAccountEntity(IValidator validator) : base("ExternalAccountEntity")
		{
			InitClassEmpty(validator, CreateFields());
		}

		/// <summary>CTor</summary>
		public ExternalAccountEntity(System.Guid externalAccountId) : base("ExternalAccountEntity")
		{
			InitClassEmpty(null, CreateFields());
			this.ExternalAccountId = externalAccountId;
		}

		/// <summary>Protected CTor for deserialization</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected ExternalAccountEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				_portalExternalAccount = (EntityCollection<PortalExternalAccountEntity>)info.GetValue("_portalExternalAccount", typeof(EntityCollection<PortalExternalAccountEntity>));
				this.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}

		/// <summary>Performs the desync setup when an FK field has been changed.</summary>
		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			switch((ExternalAccountFieldIndex)fieldIndex)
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
				case "PortalExternalAccount":
					this.PortalExternalAccount.Add((PortalExternalAccountEntity)entity);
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
				case "PortalExternalAccount":
					toReturn.Add(ExternalAccountEntity.Relations.PortalExternalAccountEntityUsingExternalAccountId);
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
				case "PortalExternalAccount":
					this.PortalExternalAccount.Add((PortalExternalAccountEntity)relatedEntity);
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
				case "PortalExternalAccount":
					this.PerformRelatedEntityRemoval(this.PortalExternalAccount, relatedEntity, signalRelatedEntityManyToOne);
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
			return toReturn;
		}

		/// <summary>Gets a list of all EntityCollections this entity has a 1:n relation to.</summary>
		public override List<IEntityCollection2> GetMemberEntityCollections()
		{
			List<IEntityCollection2> toReturn = new List<IEntityCollection2>();
			toReturn.Add(this.PortalExternalAccount);
			return toReturn;
		}

		/// <summary>Returns all relations of this entity.</summary>
		public override List<IEntityRelation> GetAllRelations()
		{
			return new ExternalAccountRelations().GetAllRelations();
		}

		/// <summary>ISerializable member. Does custom serialization so event handlers do not get serialized.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				info.AddValue("_portalExternalAccount", ((_portalExternalAccount!=null) && (_portalExternalAccount.Count>0) && !this.MarkedForDeletion)?_portalExternalAccount:null);
			}
			base.GetObjectData(info, context);
		}

		/// <summary>Returns a new IRelationPredicateBucket object which contains all the information to fetch the related entities of type 'PortalExternalAccountEntity'.</summary>
		public virtual IRelationPredicateBucket GetRelationInfoPortalExternalAccount()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(PortalExternalAccountFields.ExternalAccountId, null, ComparisonOperator.Equal, this.ExternalAccountId));
			return bucket;
		}

		/// <summary>Gets the inheritance info provider instance of the project this entity instance is located in.</summary>
		protected override IInheritanceInfoProvider GetInheritanceInfoProvider()
		{
			return InheritanceInfoProviderSingleton.GetInstance();
		}

		/// <summary>Creates entity fields object for this entity.</summary>
		protected virtual IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.ExternalAccountEntity);
		}

		/// <summary>Creates a new instance of the factory related to this entity.</summary>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(ExternalAccountEntityFactory));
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
			_portalExternalAccount = null;
			OnInitClassMembersComplete();
		}

		/// <summary>Initializes the hashtables for the entity type and entity field custom properties.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			_fieldsCustomProperties.Add("ExternalAccountId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("PortalId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Name", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ConnectionString", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("SelectStatement", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("SelectOneStatement", new Dictionary<string, string>());
		}

		#region Class Property Declarations
		/// <summary>The relations object holding all relations of this entity with other entity classes.</summary>
		public static ExternalAccountRelations Relations
		{
			get { return new ExternalAccountRelations(); }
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

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'PortalExternalAccountEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathPortalExternalAccount
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(PortalExternalAccountEntityFactory))), ExternalAccountEntity.Relations.PortalExternalAccountEntityUsingExternalAccountId, (int)Zalrivex.Skyline.EntityType.ExternalAccountEntity, (int)Zalrivex.Skyline.EntityType.PortalExternalAccountEntity, 0, null, null, null, null, "PortalExternalAccount", RelationType.OneToMany);
			}
		}

		/// <summary>The ExternalAccountId property of the Entity ExternalAccount (mapped on "ExternalAccount"."ExternalAccountId").</summary>
		public virtual System.Guid ExternalAccountId
		{
			get { return (System.Guid)GetValue((int)ExternalAccountFieldIndex.ExternalAccountId, true); }
			set	{ SetValue((int)ExternalAccountFieldIndex.ExternalAccountId, value, true); }
		}

		/// <summary>The PortalId property of the Entity ExternalAccount (mapped on "ExternalAccount"."PortalId").</summary>
		public virtual Nullable<System.Guid> PortalId
		{
			get { return (Nullable<System.Guid>)GetValue((int)ExternalAccountFieldIndex.PortalId, false); }
			set	{ SetValue((int)ExternalAccountFieldIndex.PortalId, value, true); }
		}

		/// <summary>The Name property of the Entity ExternalAccount (mapped on "ExternalAccount"."Name").</summary>
		public virtual System.String Name
		{
			get { return (System.String)GetValue((int)ExternalAccountFieldIndex.Name, true); }
			set	{ SetValue((int)ExternalAccountFieldIndex.Name, value, true); }
		}

		/// <summary>The ConnectionString property of the Entity ExternalAccount (mapped on "ExternalAccount"."ConnectionString").</summary>
		public virtual System.String ConnectionString
		{
			get { return (System.String)GetValue((int)ExternalAccountFieldIndex.ConnectionString, true); }
			set	{ SetValue((int)ExternalAccountFieldIndex.ConnectionString, value, true); }
		}

		/// <summary>The SelectStatement property of the Entity ExternalAccount (mapped on "ExternalAccount"."SelectStatement").</summary>
		public virtual System.String SelectStatement
		{
			get { return (System.String)GetValue((int)ExternalAccountFieldIndex.SelectStatement, true); }
			set	{ SetValue((int)ExternalAccountFieldIndex.SelectStatement, value, true); }
		}

		/// <summary>The SelectOneStatement property of the Entity ExternalAccount (mapped on "ExternalAccount"."SelectOneStatement").</summary>
		public virtual System.String SelectOneStatement
		{
			get { return (System.String)GetValue((int)ExternalAccountFieldIndex.SelectOneStatement, true); }
			set	{ SetValue((int)ExternalAccountFieldIndex.SelectOneStatement, value, true); }
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'PortalExternalAccountEntity'.</summary>
		[TypeContained(typeof(PortalExternalAccountEntity))]
		public virtual EntityCollection<PortalExternalAccountEntity> PortalExternalAccount
		{
			get
			{
				if(_portalExternalAccount==null)
				{
					_portalExternalAccount = new EntityCollection<PortalExternalAccountEntity>(EntityFactoryCache2.GetEntityFactory(typeof(PortalExternalAccountEntityFactory)));
					_portalExternalAccount.SetContainingEntityInfo(this, "ExternalAccount");
				}
				return _portalExternalAccount;
			}
		}

		/// <summary>Returns the EntityType enum value for this entity.</summary>
		[Browsable(false)]
		public virtual int LLBLGenProEntityTypeValue
		{
			get { return (int)Zalrivex.Skyline.EntityType.ExternalAccountEntity; }
		}
		#endregion
	}
}

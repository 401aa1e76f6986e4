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
	/// <summary>Entity class which represents the entity 'Basket'.</summary>
	[Serializable]
	public partial class BasketEntity : CommonEntityBase, ISerializable
	{
		#region Class Member Declarations
		private EntityCollection<BasketItemEntity> _basketItem;
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;
		#endregion

		/// <summary>Static CTor for setting up custom property hashtables.</summary>
		static BasketEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary>CTor</summary>
		public BasketEntity() : base("BasketEntity")
		{
			InitClassEmpty(null, CreateFields());
		}

		/// <summary>CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public BasketEntity(IEntityFields2 fields) : base("BasketEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary>CTor</summary>
		/// <param name="validator">The custom validator object for this BasketEntity</param>
		public BasketEntity(IValidator validator) : base("BasketEntity")
		{
			InitClassEmpty(validator, CreateFields());
		}

		/// <summary>CTor</summary>
		public BasketEntity(System.Guid basketId) : base("BasketEntity")
		{
			InitClassEmpty(null, CreateFields());
			this.BasketId = basketId;
		}

		/// <summary>Protected CTor for deserialization</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected BasketEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				_basketItem = (EntityCollection<BasketItemEntity>)info.GetValue("_basketItem", typeof(EntityCollection<BasketItemEntity>));
				this.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}

		/// <summary>Performs the desync setup when an FK field has been changed.</summary>
		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			switch((BasketFieldIndex)fieldIndex)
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
				case "BasketItem":
					this.BasketItem.Add((BasketItemEntity)entity);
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
				case "BasketItem":
					toReturn.Add(BasketEntity.Relations.BasketItemEntityUsingBasketId);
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
				case "BasketItem":
					this.BasketItem.Add((BasketItemEntity)relatedEntity);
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
				case "BasketItem":
					this.PerformRelatedEntityRemoval(this.BasketItem, relatedEntity, signalRelatedEntityManyToOne);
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
			toReturn.Add(this.BasketItem);
			return toReturn;
		}

		/// <summary>Returns all relations of this entity.</summary>
		public override List<IEntityRelation> GetAllRelations()
		{
			return new BasketRelations().GetAllRelations();
		}

		/// <summary>ISerializable member. Does custom serialization so event handlers do not get serialized.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				info.AddValue("_basketItem", ((_basketItem!=null) && (_basketItem.Count>0) && !this.MarkedForDeletion)?_basketItem:null);
			}
			base.GetObjectData(info, context);
		}

		/// <summary>Returns a new IRelationPredicateBucket object which contains all the information to fetch the related entities of type 'BasketItemEntity'.</summary>
		public virtual IRelationPredicateBucket GetRelationInfoBasketItem()
		{
			IRelationPredicateBucket bucket = new RelationPredicateBucket();
			bucket.PredicateExpression.Add(new FieldCompareValuePredicate(BasketItemFields.BasketId, null, ComparisonOperator.Equal, this.BasketId));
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
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.BasketEntity);
		}

		/// <summary>Creates a new instance of the factory related to this entity.</summary>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(BasketEntityFactory));
		}

		/// <summary>Creates a new IPredicateExpression which should be used as a filter for the unique constraint UCUserId.</summary>
		public IPredicateExpression ConstructFilterForUCUserId()
		{
			IPredicateExpression filter = new PredicateExpression();
			filter.Add(new FieldCompareValuePredicate(this.Fields[(int)BasketFieldIndex.UserId], null, ComparisonOperator.Equal));
			return filter;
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
			_basketItem = null;
			OnInitClassMembersComplete();
		}

		/// <summary>Initializes the hashtables for the entity type and entity field custom properties.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			_fieldsCustomProperties.Add("BasketId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("UserId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("PortalId", new Dictionary<string, string>());
		}

		#region Class Property Declarations
		/// <summary>The relations object holding all relations of this entity with other entity classes.</summary>
		public static BasketRelations Relations
		{
			get { return new BasketRelations(); }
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

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'BasketItemEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathBasketItem
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(BasketItemEntityFactory))), BasketEntity.Relations.BasketItemEntityUsingBasketId, (int)Zalrivex.Skyline.EntityType.BasketEntity, (int)Zalrivex.Skyline.EntityType.BasketItemEntity, 0, null, null, null, null, "BasketItem", RelationType.OneToMany);
			}
		}

		/// <summary>The BasketId property of the Entity Basket (mapped on "Basket"."BasketId").</summary>
		public virtual System.Guid BasketId
		{
			get { return (System.Guid)GetValue((int)BasketFieldIndex.BasketId, true); }
			set	{ SetValue((int)BasketFieldIndex.BasketId, value, true); }
		}

		/// <summary>The UserId property of the Entity Basket (mapped on "Basket"."UserId").</summary>
		public virtual System.Guid UserId
		{
			get { return (System.Guid)GetValue((int)BasketFieldIndex.UserId, true); }
			set	{ SetValue((int)BasketFieldIndex.UserId, value, true); }
		}

		/// <summary>The PortalId property of the Entity Basket (mapped on "Basket"."PortalId").</summary>
		public virtual Nullable<System.Guid> PortalId
		{
			get { return (Nullable<System.Guid>)GetValue((int)BasketFieldIndex.PortalId, false); }
			set	{ SetValue((int)BasketFieldIndex.PortalId, value, true); }
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'BasketItemEntity'.</summary>
		[TypeContained(typeof(BasketItemEntity))]
		public virtual EntityCollection<BasketItemEntity> BasketItem
		{
			get
			{
				if(_basketItem==null)
				{
					_basketItem = new EntityCollection<BasketItemEntity>(EntityFactoryCache2.GetEntityFactory(typeof(BasketItemEntityFactory)));
					_basketItem.SetContainingEntityInfo(this, "Basket");
				}
				return _basketItem;
			}
		}

		/// <summary>Returns the EntityType enum value for this entity.</summary>
		[Browsable(false)]
		public virtual int LLBLGenProEntityTypeValue
		{
			get { return (int)Zalrivex.Skyline.EntityType.BasketEntity; }
		}
		#endregion
	}
}

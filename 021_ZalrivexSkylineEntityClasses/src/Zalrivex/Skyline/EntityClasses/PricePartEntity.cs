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
	/// <summary>Entity class which represents the entity 'PricePart'.</summary>
	[Serializable]
	public partial class PricePartEntity : CommonEntityBase, ISerializable
	{
		#region Class Member Declarations
		private PriceSectionEntity _priceSection;
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;
		#endregion

		/// <summary>Static CTor for setting up custom property hashtables.</summary>
		static PricePartEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary>CTor</summary>
		public PricePartEntity() : base("PricePartEntity")
		{
			InitClassEmpty(null, CreateFields());
		}

		/// <summary>CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public PricePartEntity(IEntityFields2 fields) : base("PricePartEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary>CTor</summary>
		/// <param name="validator">The custom validator object for this PricePartEntity</param>
		public PricePartEntity(IValidator validator) : base("PricePartEntity")
		{
			InitClassEmpty(validator, CreateFields());
		}

		/// <summary>CTor</summary>
		public PricePartEntity(System.Guid pricePartId) : base("PricePartEntity")
		{
			InitClassEmpty(null, CreateFields());
			this.PricePartId = pricePartId;
		}

		/// <summary>Protected CTor for deserialization</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected PricePartEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				_priceSection = (PriceSectionEntity)info.GetValue("_priceSection", typeof(PriceSectionEntity));
				if(_priceSection!=null)
				{
					_priceSection.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
				this.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}

		/// <summary>Performs the desync setup when an FK field has been changed.</summary>
		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			switch((PricePartFieldIndex)fieldIndex)
			{
				case PricePartFieldIndex.PriceSectionId:
					DesetupSyncPriceSection(true, false);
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
				case "PriceSection":
					this.PriceSection = (PriceSectionEntity)entity;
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
				case "PriceSection":
					toReturn.Add(PricePartEntity.Relations.PriceSectionEntityUsingPriceSectionId);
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
				case "PriceSection":
					SetupSyncPriceSection(relatedEntity);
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
				case "PriceSection":
					DesetupSyncPriceSection(false, true);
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
			if(_priceSection!=null)
			{
				toReturn.Add(_priceSection);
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
			return new PricePartRelations().GetAllRelations();
		}

		/// <summary>ISerializable member. Does custom serialization so event handlers do not get serialized.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				info.AddValue("_priceSection", (!this.MarkedForDeletion?_priceSection:null));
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
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.PricePartEntity);
		}

		/// <summary>Creates a new instance of the factory related to this entity.</summary>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(PricePartEntityFactory));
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
			_priceSection = null;
			OnInitClassMembersComplete();
		}

		/// <summary>Initializes the hashtables for the entity type and entity field custom properties.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			_fieldsCustomProperties.Add("PricePartId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("PortalId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("PriceSectionId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Name", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("PricePartQuery", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Constant", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("GlobalStatic", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Number", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("String", new Dictionary<string, string>());
		}

		/// <summary>Removes the sync logic for member _priceSection</summary>
		private void DesetupSyncPriceSection(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity(_priceSection, "PriceSection", PricePartEntity.Relations.PriceSectionEntityUsingPriceSectionId, true, resetFKFields);
			_priceSection = null;
		}

		/// <summary>Setup the sync logic for member _priceSection</summary>
		private void SetupSyncPriceSection(IEntity2 relatedEntity)
		{
			if(!ReferenceEquals(_priceSection, relatedEntity))
			{
				DesetupSyncPriceSection(true, false);
				_priceSection = (PriceSectionEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity(_priceSection, "PriceSection", PricePartEntity.Relations.PriceSectionEntityUsingPriceSectionId, true);
			}
		}

		#region Class Property Declarations
		/// <summary>The relations object holding all relations of this entity with other entity classes.</summary>
		public static PricePartRelations Relations
		{
			get { return new PricePartRelations(); }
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

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'PriceSectionEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathPriceSection
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(PriceSectionEntityFactory))), PricePartEntity.Relations.PriceSectionEntityUsingPriceSectionId, (int)Zalrivex.Skyline.EntityType.PricePartEntity, (int)Zalrivex.Skyline.EntityType.PriceSectionEntity, 0, null, null, null, null, "PriceSection", RelationType.ManyToOne);
			}
		}

		/// <summary>The PricePartId property of the Entity PricePart (mapped on "PricePart"."PricePartId").</summary>
		public virtual System.Guid PricePartId
		{
			get { return (System.Guid)GetValue((int)PricePartFieldIndex.PricePartId, true); }
			set	{ SetValue((int)PricePartFieldIndex.PricePartId, value, true); }
		}

		/// <summary>The PortalId property of the Entity PricePart (mapped on "PricePart"."PortalId").</summary>
		public virtual Nullable<System.Guid> PortalId
		{
			get { return (Nullable<System.Guid>)GetValue((int)PricePartFieldIndex.PortalId, false); }
			set	{ SetValue((int)PricePartFieldIndex.PortalId, value, true); }
		}

		/// <summary>The PriceSectionId property of the Entity PricePart (mapped on "PricePart"."PriceSectionId").</summary>
		public virtual Nullable<System.Guid> PriceSectionId
		{
			get { return (Nullable<System.Guid>)GetValue((int)PricePartFieldIndex.PriceSectionId, false); }
			set	{ SetValue((int)PricePartFieldIndex.PriceSectionId, value, true); }
		}

		/// <summary>The Name property of the Entity PricePart (mapped on "PricePart"."Name").</summary>
		public virtual System.String Name
		{
			get { return (System.String)GetValue((int)PricePartFieldIndex.Name, true); }
			set	{ SetValue((int)PricePartFieldIndex.Name, value, true); }
		}

		/// <summary>The PricePartQuery property of the Entity PricePart (mapped on "PricePart"."PricePartQuery").</summary>
		public virtual System.String PricePartQuery
		{
			get { return (System.String)GetValue((int)PricePartFieldIndex.PricePartQuery, true); }
			set	{ SetValue((int)PricePartFieldIndex.PricePartQuery, value, true); }
		}

		/// <summary>The Constant property of the Entity PricePart (mapped on "PricePart"."Constant").</summary>
		public virtual Nullable<System.Boolean> Constant
		{
			get { return (Nullable<System.Boolean>)GetValue((int)PricePartFieldIndex.Constant, false); }
			set	{ SetValue((int)PricePartFieldIndex.Constant, value, true); }
		}

		/// <summary>The GlobalStatic property of the Entity PricePart (mapped on "PricePart"."GlobalStatic").</summary>
		public virtual Nullable<System.Boolean> GlobalStatic
		{
			get { return (Nullable<System.Boolean>)GetValue((int)PricePartFieldIndex.GlobalStatic, false); }
			set	{ SetValue((int)PricePartFieldIndex.GlobalStatic, value, true); }
		}

		/// <summary>The Number property of the Entity PricePart (mapped on "PricePart"."Number").</summary>
		public virtual Nullable<System.Boolean> Number
		{
			get { return (Nullable<System.Boolean>)GetValue((int)PricePartFieldIndex.Number, false); }
			set	{ SetValue((int)PricePartFieldIndex.Number, value, true); }
		}

		/// <summary>The String property of the Entity PricePart (mapped on "PricePart"."String").</summary>
		public virtual Nullable<System.Boolean> String
		{
			get { return (Nullable<System.Boolean>)GetValue((int)PricePartFieldIndex.String, false); }
			set	{ SetValue((int)PricePartFieldIndex.String, value, true); }
		}

		/// <summary>Gets / sets related entity of type 'PriceSectionEntity'.</summary>
		[Browsable(false)]
		public virtual PriceSectionEntity PriceSection
		{
			get { return _priceSection; }
			set
			{
				if(value==null)
				{
					DesetupSyncPriceSection(true, true);
				}
				else
				{
					SetupSyncPriceSection(value);
				}
			}
		}

		/// <summary>Returns the EntityType enum value for this entity.</summary>
		[Browsable(false)]
		public virtual int LLBLGenProEntityTypeValue
		{
			get { return (int)Zalrivex.Skyline.EntityType.PricePartEntity; }
		}
		#endregion
	}
}

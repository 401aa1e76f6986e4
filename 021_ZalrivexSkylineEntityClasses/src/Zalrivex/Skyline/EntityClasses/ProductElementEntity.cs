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
	/// <summary>Entity class which represents the entity 'ProductElement'.</summary>
	[Serializable]
	public partial class ProductElementEntity : CommonEntityBase, ISerializable
	{
		#region Class Member Declarations
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;
		#endregion

		/// <summary>Static CTor for setting up custom property hashtables.</summary>
		static ProductElementEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary>CTor</summary>
		public ProductElementEntity() : base("ProductElementEntity")
		{
			InitClassEmpty(null, CreateFields());
		}

		/// <summary>CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public ProductElementEntity(IEntityFields2 fields) : base("ProductElementEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary>CTor</summary>
		/// <param name="validator">The custom validator object for this ProductElementEntity</param>
		public ProductElementEntity(IValidator validator) : base("ProductElementEntity")
		{
			InitClassEmpty(validator, CreateFields());
		}

		/// <summary>CTor</summary>
		public ProductElementEntity(System.Guid elementId) : base("ProductElementEntity")
		{
			InitClassEmpty(null, CreateFields());
			this.ElementId = elementId;
		}

		/// <summary>Protected CTor for deserialization</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected ProductElementEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				this.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}

		/// <summary>Performs the desync setup when an FK field has been changed.</summary>
		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			switch((ProductElementFieldIndex)fieldIndex)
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
			return new ProductElementRelations().GetAllRelations();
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
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.ProductElementEntity);
		}

		/// <summary>Creates a new instance of the factory related to this entity.</summary>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(ProductElementEntityFactory));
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
			_fieldsCustomProperties.Add("ElementId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("PortalId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Name", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Type", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Value", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("CustomXpath", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ElementLocXml", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Order", new Dictionary<string, string>());
		}

		#region Class Property Declarations
		/// <summary>The relations object holding all relations of this entity with other entity classes.</summary>
		public static ProductElementRelations Relations
		{
			get { return new ProductElementRelations(); }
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

		/// <summary>The ElementId property of the Entity ProductElement (mapped on "ProductElement"."ElementId").</summary>
		public virtual System.Guid ElementId
		{
			get { return (System.Guid)GetValue((int)ProductElementFieldIndex.ElementId, true); }
			set	{ SetValue((int)ProductElementFieldIndex.ElementId, value, true); }
		}

		/// <summary>The PortalId property of the Entity ProductElement (mapped on "ProductElement"."PortalId").</summary>
		public virtual Nullable<System.Guid> PortalId
		{
			get { return (Nullable<System.Guid>)GetValue((int)ProductElementFieldIndex.PortalId, false); }
			set	{ SetValue((int)ProductElementFieldIndex.PortalId, value, true); }
		}

		/// <summary>The Name property of the Entity ProductElement (mapped on "ProductElement"."Name").</summary>
		public virtual System.String Name
		{
			get { return (System.String)GetValue((int)ProductElementFieldIndex.Name, true); }
			set	{ SetValue((int)ProductElementFieldIndex.Name, value, true); }
		}

		/// <summary>The Type property of the Entity ProductElement (mapped on "ProductElement"."Type").</summary>
		public virtual System.String Type
		{
			get { return (System.String)GetValue((int)ProductElementFieldIndex.Type, true); }
			set	{ SetValue((int)ProductElementFieldIndex.Type, value, true); }
		}

		/// <summary>The Value property of the Entity ProductElement (mapped on "ProductElement"."Value").</summary>
		public virtual System.String Value
		{
			get { return (System.String)GetValue((int)ProductElementFieldIndex.Value, true); }
			set	{ SetValue((int)ProductElementFieldIndex.Value, value, true); }
		}

		/// <summary>The CustomXpath property of the Entity ProductElement (mapped on "ProductElement"."CustomXpath").</summary>
		public virtual System.String CustomXpath
		{
			get { return (System.String)GetValue((int)ProductElementFieldIndex.CustomXpath, true); }
			set	{ SetValue((int)ProductElementFieldIndex.CustomXpath, value, true); }
		}

		/// <summary>The ElementLocXml property of the Entity ProductElement (mapped on "ProductElement"."ElementLocXml").</summary>
		public virtual System.String ElementLocXml
		{
			get { return (System.String)GetValue((int)ProductElementFieldIndex.ElementLocXml, true); }
			set	{ SetValue((int)ProductElementFieldIndex.ElementLocXml, value, true); }
		}

		/// <summary>The Order property of the Entity ProductElement (mapped on "ProductElement"."order").</summary>
		public virtual System.Int32 Order
		{
			get { return (System.Int32)GetValue((int)ProductElementFieldIndex.Order, true); }
			set	{ SetValue((int)ProductElementFieldIndex.Order, value, true); }
		}

		/// <summary>Returns the EntityType enum value for this entity.</summary>
		[Browsable(false)]
		public virtual int LLBLGenProEntityTypeValue
		{
			get { return (int)Zalrivex.Skyline.EntityType.ProductElementEntity; }
		}
		#endregion
	}
}

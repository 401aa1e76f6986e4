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
	/// <summary>Entity class which represents the entity 'Product'.</summary>
	[Serializable]
	public partial class ProductEntity : CommonEntityBase, ISerializable
	{
		#region Class Member Declarations
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;
		private EntityCollection<PortalProductEntity> _portalProduct;
		#endregion

		/// <summary>Static CTor for setting up custom property hashtables.</summary>
		static ProductEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary>CTor</summary>
		public ProductEntity() : base("ProductEntity")
		{
			InitClassEmpty(null, CreateFields());
		}

		/// <summary>CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public ProductEntity(IEntityFields2 fields) : base("ProductEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary>CTor</summary>
		/// <param name="validator">The custom validator object for this ProductEntity</param>
		public ProductEntity(IValidator validator) : base("ProductEntity")
		{
			InitClassEmpty(validator, CreateFields());
		}

		/// <summary>CTor</summary>
		public ProductEntity(System.Guid productId) : base("ProductEntity")
		{
			InitClassEmpty(null, CreateFields());
			this.ProductId = productId;
		}

		/// <summary>Protected CTor for deserialization</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected ProductEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				this.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}

		/// <summary>Performs the desync setup when an FK field has been changed.</summary>
		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			switch((ProductFieldIndex)fieldIndex)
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
				case "PortalProduct":
					this.PortalProduct.Add((PortalProductEntity)entity);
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
			return new ProductRelations().GetAllRelations();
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
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.ProductEntity);
		}

		/// <summary>Creates a new instance of the factory related to this entity.</summary>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(ProductEntityFactory));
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
			_fieldsCustomProperties.Add("ProductId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("PortalId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Name", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Description", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Image", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ProductXml", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Deleted", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("TemplateProduct", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Order", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("EquitracProduct", new Dictionary<string, string>());
		}

		#region Class Property Declarations
		/// <summary>The relations object holding all relations of this entity with other entity classes.</summary>
		public static ProductRelations Relations
		{
			get { return new ProductRelations(); }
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

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'PortalProductEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathPortalProduct
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(PortalProductEntityFactory))), ProductEntity.Relations.PortalProductEntityUsingProductId, (int)Zalrivex.Skyline.EntityType.ProductEntity, (int)Zalrivex.Skyline.EntityType.PortalProductEntity, 0, null, null, null, null, "PortalProduct", RelationType.OneToMany);
			}
		}

		/// <summary>The ProductId property of the Entity Product (mapped on "Product"."ProductId").</summary>
		public virtual System.Guid ProductId
		{
			get { return (System.Guid)GetValue((int)ProductFieldIndex.ProductId, true); }
			set	{ SetValue((int)ProductFieldIndex.ProductId, value, true); }
		}

		/// <summary>The PortalId property of the Entity Product (mapped on "Product"."PortalId").</summary>
		public virtual Nullable<System.Guid> PortalId
		{
			get { return (Nullable<System.Guid>)GetValue((int)ProductFieldIndex.PortalId, false); }
			set	{ SetValue((int)ProductFieldIndex.PortalId, value, true); }
		}

		/// <summary>The Name property of the Entity Product (mapped on "Product"."Name").</summary>
		public virtual System.String Name
		{
			get { return (System.String)GetValue((int)ProductFieldIndex.Name, true); }
			set	{ SetValue((int)ProductFieldIndex.Name, value, true); }
		}

		/// <summary>The Description property of the Entity Product (mapped on "Product"."Description").</summary>
		public virtual System.String Description
		{
			get { return (System.String)GetValue((int)ProductFieldIndex.Description, true); }
			set	{ SetValue((int)ProductFieldIndex.Description, value, true); }
		}

		/// <summary>The Image property of the Entity Product (mapped on "Product"."Image").</summary>
		public virtual System.String Image
		{
			get { return (System.String)GetValue((int)ProductFieldIndex.Image, true); }
			set	{ SetValue((int)ProductFieldIndex.Image, value, true); }
		}

		/// <summary>The ProductXml property of the Entity Product (mapped on "Product"."ProductXml").</summary>
		public virtual System.String ProductXml
		{
			get { return (System.String)GetValue((int)ProductFieldIndex.ProductXml, true); }
			set	{ SetValue((int)ProductFieldIndex.ProductXml, value, true); }
		}

		/// <summary>The Deleted property of the Entity Product (mapped on "Product"."Deleted").</summary>
		public virtual System.Boolean Deleted
		{
			get { return (System.Boolean)GetValue((int)ProductFieldIndex.Deleted, true); }
			set	{ SetValue((int)ProductFieldIndex.Deleted, value, true); }
		}

		/// <summary>The TemplateProduct property of the Entity Product (mapped on "Product"."TemplateProduct").</summary>
		public virtual System.Boolean TemplateProduct
		{
			get { return (System.Boolean)GetValue((int)ProductFieldIndex.TemplateProduct, true); }
			set	{ SetValue((int)ProductFieldIndex.TemplateProduct, value, true); }
		}

		/// <summary>The Order property of the Entity Product (mapped on "Product"."Order").</summary>
		public virtual Nullable<System.Int32> Order
		{
			get { return (Nullable<System.Int32>)GetValue((int)ProductFieldIndex.Order, false); }
			set	{ SetValue((int)ProductFieldIndex.Order, value, true); }
		}

		/// <summary>The EquitracProduct property of the Entity Product (mapped on "Product"."EquitracProduct").</summary>
		public virtual System.Boolean EquitracProduct
		{
			get { return (System.Boolean)GetValue((int)ProductFieldIndex.EquitracProduct, true); }
			set	{ SetValue((int)ProductFieldIndex.EquitracProduct, value, true); }
		}

		/// <summary>Gets the EntityCollection with the related entities of type 'PortalProductEntity'.</summary>
		[TypeContained(typeof(PortalProductEntity))]
		public virtual EntityCollection<PortalProductEntity> PortalProduct
		{
			get
			{
				if(_portalProduct==null)
				{
					_portalProduct = new EntityCollection<PortalProductEntity>(EntityFactoryCache2.GetEntityFactory(typeof(PortalProductEntityFactory)));
					_portalProduct.SetContainingEntityInfo(this, "Product");
				}
				return _portalProduct;
			}
		}

		/// <summary>Returns the EntityType enum value for this entity.</summary>
		[Browsable(false)]
		public virtual int LLBLGenProEntityTypeValue
		{
			get { return (int)Zalrivex.Skyline.EntityType.ProductEntity; }
		}
		#endregion
	}
}

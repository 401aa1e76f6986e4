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
	/// <summary>Entity class which represents the entity 'BasketItem'.</summary>
	[Serializable]
	public partial class BasketItemEntity : CommonEntityBase, ISerializable
	{
		#region Class Member Declarations
		private BasketEntity _basket;
		private ProductEntity _product;
		private DocumentEntity _document;
		private static Dictionary<string, string> _customProperties;
		private static Dictionary<string, Dictionary<string, string>> _fieldsCustomProperties;
		#endregion

		/// <summary>Static CTor for setting up custom property hashtables.</summary>
		static BasketItemEntity()
		{
			SetupCustomPropertyHashtables();
		}

		/// <summary>CTor</summary>
		public BasketItemEntity() : base("BasketItemEntity")
		{
			InitClassEmpty(null, CreateFields());
		}

		/// <summary>CTor</summary>
		/// <param name="fields">Fields object to set as the fields for this entity.</param>
		public BasketItemEntity(IEntityFields2 fields) : base("BasketItemEntity")
		{
			InitClassEmpty(null, fields);
		}

		/// <summary>CTor</summary>
		/// <param name="validator">The custom validator object for this BasketItemEntity</param>
		public BasketItemEntity(IValidator validator) : base("BasketItemEntity")
		{
			InitClassEmpty(validator, CreateFields());
		}

		/// <summary>CTor</summary>
		public BasketItemEntity(System.Guid itemId) : base("BasketItemEntity")
		{
			InitClassEmpty(null, CreateFields());
			this.ItemId = itemId;
		}

		/// <summary>Protected CTor for deserialization</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected BasketItemEntity(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				_basket = (BasketEntity)info.GetValue("_basket", typeof(BasketEntity));
				if(_basket!=null)
				{
					_basket.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
				_product = (ProductEntity)info.GetValue("_product", typeof(ProductEntity));
				if(_product!=null)
				{
					_product.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
				_document = (DocumentEntity)info.GetValue("_document", typeof(DocumentEntity));
				if(_document!=null)
				{
					_document.AfterSave+=new EventHandler(OnEntityAfterSave);
				}
				this.FixupDeserialization(FieldInfoProviderSingleton.GetInstance());
			}
		}

		/// <summary>Performs the desync setup when an FK field has been changed.</summary>
		protected override void PerformDesyncSetupFKFieldChange(int fieldIndex)
		{
			switch((BasketItemFieldIndex)fieldIndex)
			{
				case BasketItemFieldIndex.BasketId:
					DesetupSyncBasket(true, false);
					break;
				case BasketItemFieldIndex.ProductId:
					DesetupSyncProduct(true, false);
					break;
				case BasketItemFieldIndex.DocumentId:
					DesetupSyncDocument(true, false);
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
				case "Basket":
					this.Basket = (BasketEntity)entity;
					break;
				case "Product":
					this.Product = (ProductEntity)entity;
					break;
				case "Document":
					this.Document = (DocumentEntity)entity;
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
				case "Basket":
					toReturn.Add(BasketItemEntity.Relations.BasketEntityUsingBasketId);
					break;
				case "Product":
					toReturn.Add(BasketItemEntity.Relations.ProductEntityUsingProductId);
					break;
				case "Document":
					toReturn.Add(BasketItemEntity.Relations.DocumentEntityUsingDocumentId);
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
				case "Basket":
					SetupSyncBasket(relatedEntity);
					break;
				case "Product":
					SetupSyncProduct(relatedEntity);
					break;
				case "Document":
					SetupSyncDocument(relatedEntity);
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
				case "Basket":
					DesetupSyncBasket(false, true);
					break;
				case "Product":
					DesetupSyncProduct(false, true);
					break;
				case "Document":
					DesetupSyncDocument(false, true);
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
			if(_basket!=null)
			{
				toReturn.Add(_basket);
			}
			if(_product!=null)
			{
				toReturn.Add(_product);
			}
			if(_document!=null)
			{
				toReturn.Add(_document);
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
			return new BasketItemRelations().GetAllRelations();
		}

		/// <summary>ISerializable member. Does custom serialization so event handlers do not get serialized.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if(SerializationHelper.Optimization != SerializationOptimization.Fast)
			{
				info.AddValue("_basket", (!this.MarkedForDeletion?_basket:null));
				info.AddValue("_product", (!this.MarkedForDeletion?_product:null));
				info.AddValue("_document", (!this.MarkedForDeletion?_document:null));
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
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.BasketItemEntity);
		}

		/// <summary>Creates a new instance of the factory related to this entity.</summary>
		protected override IEntityFactory2 CreateEntityFactory()
		{
			return EntityFactoryCache2.GetEntityFactory(typeof(BasketItemEntityFactory));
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
			_basket = null;
			_product = null;
			_document = null;
			OnInitClassMembersComplete();
		}

		/// <summary>Initializes the hashtables for the entity type and entity field custom properties.</summary>
		private static void SetupCustomPropertyHashtables()
		{
			_customProperties = new Dictionary<string, string>();
			_fieldsCustomProperties = new Dictionary<string, Dictionary<string, string>>();
			_fieldsCustomProperties.Add("ItemId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("BasketId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("DocumentId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ProductId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("OrderDetailId", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Jdf", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ProductXml", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Quantity", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Pages", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("PaperCopies", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("Price", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("BillingCode", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("BillingCodeName", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("BillingCodeDescription", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("DocumentName", new Dictionary<string, string>());
			_fieldsCustomProperties.Add("ProductName", new Dictionary<string, string>());
		}

		/// <summary>Removes the sync logic for member _basket</summary>
		private void DesetupSyncBasket(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity(_basket, "Basket", BasketItemEntity.Relations.BasketEntityUsingBasketId, true, resetFKFields);
			_basket = null;
		}

		/// <summary>Setup the sync logic for member _basket</summary>
		private void SetupSyncBasket(IEntity2 relatedEntity)
		{
			if(!ReferenceEquals(_basket, relatedEntity))
			{
				DesetupSyncBasket(true, false);
				_basket = (BasketEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity(_basket, "Basket", BasketItemEntity.Relations.BasketEntityUsingBasketId, true);
			}
		}

		/// <summary>Removes the sync logic for member _product</summary>
		private void DesetupSyncProduct(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity(_product, "Product", BasketItemEntity.Relations.ProductEntityUsingProductId, true, resetFKFields);
			_product = null;
		}

		/// <summary>Setup the sync logic for member _product</summary>
		private void SetupSyncProduct(IEntity2 relatedEntity)
		{
			if(!ReferenceEquals(_product, relatedEntity))
			{
				DesetupSyncProduct(true, false);
				_product = (ProductEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity(_product, "Product", BasketItemEntity.Relations.ProductEntityUsingProductId, true);
			}
		}

		/// <summary>Removes the sync logic for member _document</summary>
		private void DesetupSyncDocument(bool signalRelatedEntity, bool resetFKFields)
		{
			this.PerformDesetupSyncRelatedEntity(_document, "Document", BasketItemEntity.Relations.DocumentEntityUsingDocumentId, true, resetFKFields);
			_document = null;
		}

		/// <summary>Setup the sync logic for member _document</summary>
		private void SetupSyncDocument(IEntity2 relatedEntity)
		{
			if(!ReferenceEquals(_document, relatedEntity))
			{
				DesetupSyncDocument(true, false);
				_document = (DocumentEntity)relatedEntity;
				this.PerformSetupSyncRelatedEntity(_document, "Document", BasketItemEntity.Relations.DocumentEntityUsingDocumentId, true);
			}
		}

		#region Class Property Declarations
		/// <summary>The relations object holding all relations of this entity with other entity classes.</summary>
		public static BasketItemRelations Relations
		{
			get { return new BasketItemRelations(); }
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

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'BasketEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathBasket
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(BasketEntityFactory))), BasketItemEntity.Relations.BasketEntityUsingBasketId, (int)Zalrivex.Skyline.EntityType.BasketItemEntity, (int)Zalrivex.Skyline.EntityType.BasketEntity, 0, null, null, null, null, "Basket", RelationType.ManyToOne);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'ProductEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathProduct
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(ProductEntityFactory))), BasketItemEntity.Relations.ProductEntityUsingProductId, (int)Zalrivex.Skyline.EntityType.BasketItemEntity, (int)Zalrivex.Skyline.EntityType.ProductEntity, 0, null, null, null, null, "Product", RelationType.ManyToOne);
			}
		}

		/// <summary>Creates a new PrefetchPathElement2 object which contains all the information to prefetch the related entities of type 'DocumentEntity' for this entity.</summary>
		public static IPrefetchPathElement2 PrefetchPathDocument
		{
			get
			{
				return new PrefetchPathElement2(new EntityCollection(EntityFactoryCache2.GetEntityFactory(typeof(DocumentEntityFactory))), BasketItemEntity.Relations.DocumentEntityUsingDocumentId, (int)Zalrivex.Skyline.EntityType.BasketItemEntity, (int)Zalrivex.Skyline.EntityType.DocumentEntity, 0, null, null, null, null, "Document", RelationType.ManyToOne);
			}
		}

		/// <summary>The ItemId property of the Entity BasketItem (mapped on "BasketItem"."ItemId").</summary>
		public virtual System.Guid ItemId
		{
			get { return (System.Guid)GetValue((int)BasketItemFieldIndex.ItemId, true); }
			set	{ SetValue((int)BasketItemFieldIndex.ItemId, value, true); }
		}

		/// <summary>The BasketId property of the Entity BasketItem (mapped on "BasketItem"."BasketId").</summary>
		public virtual System.Guid BasketId
		{
			get { return (System.Guid)GetValue((int)BasketItemFieldIndex.BasketId, true); }
			set	{ SetValue((int)BasketItemFieldIndex.BasketId, value, true); }
		}

		/// <summary>The DocumentId property of the Entity BasketItem (mapped on "BasketItem"."DocumentId").</summary>
		public virtual Nullable<System.Guid> DocumentId
		{
			get { return (Nullable<System.Guid>)GetValue((int)BasketItemFieldIndex.DocumentId, false); }
			set	{ SetValue((int)BasketItemFieldIndex.DocumentId, value, true); }
		}

		/// <summary>The ProductId property of the Entity BasketItem (mapped on "BasketItem"."ProductId").</summary>
		public virtual Nullable<System.Guid> ProductId
		{
			get { return (Nullable<System.Guid>)GetValue((int)BasketItemFieldIndex.ProductId, false); }
			set	{ SetValue((int)BasketItemFieldIndex.ProductId, value, true); }
		}

		/// <summary>The OrderDetailId property of the Entity BasketItem (mapped on "BasketItem"."OrderDetailId").</summary>
		public virtual Nullable<System.Guid> OrderDetailId
		{
			get { return (Nullable<System.Guid>)GetValue((int)BasketItemFieldIndex.OrderDetailId, false); }
			set	{ SetValue((int)BasketItemFieldIndex.OrderDetailId, value, true); }
		}

		/// <summary>The Jdf property of the Entity BasketItem (mapped on "BasketItem"."Jdf").</summary>
		public virtual System.String Jdf
		{
			get { return (System.String)GetValue((int)BasketItemFieldIndex.Jdf, true); }
			set	{ SetValue((int)BasketItemFieldIndex.Jdf, value, true); }
		}

		/// <summary>The ProductXml property of the Entity BasketItem (mapped on "BasketItem"."ProductXml").</summary>
		public virtual System.String ProductXml
		{
			get { return (System.String)GetValue((int)BasketItemFieldIndex.ProductXml, true); }
			set	{ SetValue((int)BasketItemFieldIndex.ProductXml, value, true); }
		}

		/// <summary>The Quantity property of the Entity BasketItem (mapped on "BasketItem"."Quantity").</summary>
		public virtual Nullable<System.Int32> Quantity
		{
			get { return (Nullable<System.Int32>)GetValue((int)BasketItemFieldIndex.Quantity, false); }
			set	{ SetValue((int)BasketItemFieldIndex.Quantity, value, true); }
		}

		/// <summary>The Pages property of the Entity BasketItem (mapped on "BasketItem"."Pages").</summary>
		public virtual Nullable<System.Int32> Pages
		{
			get { return (Nullable<System.Int32>)GetValue((int)BasketItemFieldIndex.Pages, false); }
			set	{ SetValue((int)BasketItemFieldIndex.Pages, value, true); }
		}

		/// <summary>The PaperCopies property of the Entity BasketItem (mapped on "BasketItem"."PaperCopies").</summary>
		public virtual Nullable<System.Boolean> PaperCopies
		{
			get { return (Nullable<System.Boolean>)GetValue((int)BasketItemFieldIndex.PaperCopies, false); }
			set	{ SetValue((int)BasketItemFieldIndex.PaperCopies, value, true); }
		}

		/// <summary>The Price property of the Entity BasketItem (mapped on "BasketItem"."Price").</summary>
		public virtual Nullable<System.Decimal> Price
		{
			get { return (Nullable<System.Decimal>)GetValue((int)BasketItemFieldIndex.Price, false); }
			set	{ SetValue((int)BasketItemFieldIndex.Price, value, true); }
		}

		/// <summary>The BillingCode property of the Entity BasketItem (mapped on "BasketItem"."BillingCode").</summary>
		public virtual System.String BillingCode
		{
			get { return (System.String)GetValue((int)BasketItemFieldIndex.BillingCode, true); }
			set	{ SetValue((int)BasketItemFieldIndex.BillingCode, value, true); }
		}

		/// <summary>The BillingCodeName property of the Entity BasketItem (mapped on "BasketItem"."BillingCodeName").</summary>
		public virtual System.String BillingCodeName
		{
			get { return (System.String)GetValue((int)BasketItemFieldIndex.BillingCodeName, true); }
			set	{ SetValue((int)BasketItemFieldIndex.BillingCodeName, value, true); }
		}

		/// <summary>The BillingCodeDescription property of the Entity BasketItem (mapped on "BasketItem"."BillingCodeDescription").</summary>
		public virtual System.String BillingCodeDescription
		{
			get { return (System.String)GetValue((int)BasketItemFieldIndex.BillingCodeDescription, true); }
			set	{ SetValue((int)BasketItemFieldIndex.BillingCodeDescription, value, true); }
		}

		/// <summary>The DocumentName property of the Entity BasketItem (mapped on "BasketItem"."DocumentName").</summary>
		public virtual System.String DocumentName
		{
			get { return (System.String)GetValue((int)BasketItemFieldIndex.DocumentName, true); }
			set	{ SetValue((int)BasketItemFieldIndex.DocumentName, value, true); }
		}

		/// <summary>The ProductName property of the Entity BasketItem (mapped on "BasketItem"."ProductName").</summary>
		public virtual System.String ProductName
		{
			get { return (System.String)GetValue((int)BasketItemFieldIndex.ProductName, true); }
			set	{ SetValue((int)BasketItemFieldIndex.ProductName, value, true); }
		}

		/// <summary>Gets / sets related entity of type 'BasketEntity'.</summary>
		[Browsable(false)]
		public virtual BasketEntity Basket
		{
			get { return _basket; }
			set
			{
				if(value==null)
				{
					DesetupSyncBasket(true, true);
				}
				else
				{
					SetupSyncBasket(value);
				}
			}
		}

		/// <summary>Gets / sets related entity of type 'ProductEntity'.</summary>
		[Browsable(false)]
		public virtual ProductEntity Product
		{
			get { return _product; }
			set
			{
				if(value==null)
				{
					DesetupSyncProduct(true, true);
				}
				else
				{
					SetupSyncProduct(value);
				}
			}
		}

		/// <summary>Gets / sets related entity of type 'DocumentEntity'.</summary>
		[Browsable(false)]
		public virtual DocumentEntity Document
		{
			get { return _document; }
			set
			{
				if(value==null)
				{
					DesetupSyncDocument(true, true);
				}
				else
				{
					SetupSyncDocument(value);
				}
			}
		}

		/// <summary>Returns the EntityType enum value for this entity.</summary>
		[Browsable(false)]
		public virtual int LLBLGenProEntityTypeValue
		{
			get { return (int)Zalrivex.Skyline.EntityType.BasketItemEntity; }
		}
		#endregion
	}
}

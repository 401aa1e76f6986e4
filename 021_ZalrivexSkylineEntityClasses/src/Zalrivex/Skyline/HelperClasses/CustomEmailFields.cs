///////////////////////////////////////////////////////////////
// Entity layer of the project (LLBLGen Pro adapter shape).
// The entity CustomEmail: its field index, fields, field factory, entity factory and relations.
///////////////////////////////////////////////////////////////
using System;
using System.Collections.Generic;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;

namespace Zalrivex.Skyline
{
	/// <summary>Index enum to fast-access EntityFields in the IEntityFields collection for the entity: CustomEmail.</summary>
	public enum CustomEmailFieldIndex
	{
		CustomEmailId,
		PortalId,
		EmailType,
		EmailSubject,
		EmailContent,
		AmountOfFields
	}
}

namespace Zalrivex.Skyline.HelperClasses
{
	/// <summary>Field Creation Class for entity CustomEmailEntity</summary>
	public partial class CustomEmailFields
	{
		/// <summary>Creates a new CustomEmailEntity.CustomEmailId field instance</summary>
		public static EntityField2 CustomEmailId { get { return (EntityField2)EntityFieldFactory.Create(CustomEmailFieldIndex.CustomEmailId); } }
		/// <summary>Creates a new CustomEmailEntity.PortalId field instance</summary>
		public static EntityField2 PortalId { get { return (EntityField2)EntityFieldFactory.Create(CustomEmailFieldIndex.PortalId); } }
		/// <summary>Creates a new CustomEmailEntity.EmailType field instance</summary>
		public static EntityField2 EmailType { get { return (EntityField2)EntityFieldFactory.Create(CustomEmailFieldIndex.EmailType); } }
		/// <summary>Creates a new CustomEmailEntity.EmailSubject field instance</summary>
		public static EntityField2 EmailSubject { get { return (EntityField2)EntityFieldFactory.Create(CustomEmailFieldIndex.EmailSubject); } }
		/// <summary>Creates a new CustomEmailEntity.EmailContent field instance</summary>
		public static EntityField2 EmailContent { get { return (EntityField2)EntityFieldFactory.Create(CustomEmailFieldIndex.EmailContent); } }
	}
}

namespace Zalrivex.Skyline.FactoryClasses
{
	/// <summary>Factory to create new, empty EntityField2 objects.</summary>
	public static partial class EntityFieldFactory
	{
		/// <summary>Creates a new IEntityField2 instance for the field of CustomEmailEntity.</summary>
		public static IEntityField2 Create(CustomEmailFieldIndex fieldIndex)
		{
			return Create("CustomEmailEntity", fieldIndex.ToString());
		}
	}

	/// <summary>Factory to create new, empty CustomEmailEntity objects.</summary>
	[Serializable]
	public partial class CustomEmailEntityFactory : EntityFactoryBase2<CustomEmailEntity>
	{
		/// <summary>CTor</summary>
		public CustomEmailEntityFactory() : base("CustomEmailEntity", (int)Zalrivex.Skyline.EntityType.CustomEmailEntity) { }

		/// <summary>Creates a new CustomEmailEntity instance using the fields passed in.</summary>
		public override IEntity2 Create(IEntityFields2 fields)
		{
			return new CustomEmailEntity(fields);
		}

		/// <summary>Creates a new, empty fields object for the entity.</summary>
		public override IEntityFields2 CreateFields()
		{
			return EntityFieldsFactory.CreateEntityFieldsObject(Zalrivex.Skyline.EntityType.CustomEmailEntity);
		}

		/// <summary>Creates a new generic EntityCollection(Of T) for the entity this factory is for.</summary>
		public override IEntityCollection2 CreateEntityCollection()
		{
			return new EntityCollection<CustomEmailEntity>(this);
		}
	}
}

namespace Zalrivex.Skyline.RelationClasses
{
	/// <summary>Implements the relations factory for the entity: CustomEmail.</summary>
	public partial class CustomEmailRelations
	{
		/// <summary>Gets all relations of the CustomEmailEntity as a list of IEntityRelation objects.</summary>
		public virtual List<IEntityRelation> GetAllRelations()
		{
			List<IEntityRelation> toReturn = new List<IEntityRelation>();
			toReturn.Add(this.PortalEntityUsingPortalId);
			return toReturn;
		}

		/// <summary>Returns a new IEntityRelation object, between CustomEmailEntity and PortalEntity over the ManyToOne relation.</summary>
		public virtual IEntityRelation PortalEntityUsingPortalId
		{
			get
			{
				EntityRelation relation = new EntityRelation(RelationType.ManyToOne, "", false);
				relation.AddEntityFieldPair(PortalFields.PortalId, CustomEmailFields.PortalId);
				return relation;
			}
		}
	}
}

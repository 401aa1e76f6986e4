///////////////////////////////////////////////////////////////
// Entity layer of the project (LLBLGen Pro adapter shape).
///////////////////////////////////////////////////////////////
using System;
using System.Collections.Generic;
using SD.LLBLGen.Pro.ORMSupportClasses;

namespace Zalrivex.Skyline.HelperClasses
{
	/// <summary>EntityCollection implementation which is used for collections of entities of one type.</summary>
	[Serializable]
	public partial class EntityCollection<TEntity> : EntityCollectionBase2<TEntity>
		where TEntity : EntityBase2, IEntity2
	{
		/// <summary>CTor: the factory is the one of TEntity.</summary>
		public EntityCollection() : base(DefaultFactory())
		{
		}

		/// <summary>CTor</summary>
		/// <param name="entityFactoryToUse">The entity factory to use when fetching entities into this collection.</param>
		public EntityCollection(IEntityFactory2 entityFactoryToUse) : base(entityFactoryToUse)
		{
		}

		/// <summary>CTor</summary>
		/// <param name="initialContents">The initial contents of this collection.</param>
		public EntityCollection(IEnumerable<TEntity> initialContents) : base(initialContents)
		{
			EntityFactoryToUse = DefaultFactory();
		}

		private static IEntityFactory2 DefaultFactory()
		{
			if (typeof(TEntity).IsAbstract)
			{
				return null;
			}
			return ((EntityBase2)Activator.CreateInstance(typeof(TEntity))).GetEntityFactory();
		}
	}

	/// <summary>Non-generic EntityCollection, for entities of any type.</summary>
	[Serializable]
	public partial class EntityCollection : EntityCollection<EntityBase2>
	{
		/// <summary>CTor</summary>
		public EntityCollection() : base((IEntityFactory2)null)
		{
		}

		/// <summary>CTor</summary>
		/// <param name="entityFactoryToUse">The entity factory to use when fetching entities into this collection.</param>
		public EntityCollection(IEntityFactory2 entityFactoryToUse) : base(entityFactoryToUse)
		{
		}
	}
}

// Stand-in for LLBLGen Pro's unit of work of the Adapter runtime (UnitOfWork2, UnitOfWorkElement2):
// entities queued for insert, update and delete, saved and deleted in one transaction of the
// adapter given to Commit (the security groups page commits the work
// its data source hands it).
using System.Collections.Generic;
using System.Data;

namespace SD.LLBLGen.Pro.ORMSupportClasses
{
	/// <summary>One entity queued in a unit of work.</summary>
	public class UnitOfWorkElement2
	{
		public UnitOfWorkElement2(IEntity2 entity)
		{
			Entity = entity;
		}

		public IEntity2 Entity { get; private set; }
	}

	public class UnitOfWork2
	{
		private readonly List<UnitOfWorkElement2> _toInsert = new List<UnitOfWorkElement2>();
		private readonly List<UnitOfWorkElement2> _toUpdate = new List<UnitOfWorkElement2>();
		private readonly List<UnitOfWorkElement2> _toDelete = new List<UnitOfWorkElement2>();

		/// <summary>Queues the entity for saving: an insert when it is new, an update otherwise.</summary>
		public void AddForSave(IEntity2 entityToSave)
		{
			(entityToSave.IsNew ? _toInsert : _toUpdate).Add(new UnitOfWorkElement2(entityToSave));
		}

		public void AddForDelete(IEntity2 entityToDelete)
		{
			_toDelete.Add(new UnitOfWorkElement2(entityToDelete));
		}

		/// <summary>Takes the entity out of the unit of work, whatever it was queued for.</summary>
		public void RemoveFromUoW(IEntity2 toRemove)
		{
			_toInsert.RemoveAll(e => e.Entity == toRemove);
			_toUpdate.RemoveAll(e => e.Entity == toRemove);
			_toDelete.RemoveAll(e => e.Entity == toRemove);
		}

		public List<UnitOfWorkElement2> GetEntityElementsToInsert() { return _toInsert; }
		public List<UnitOfWorkElement2> GetEntityElementsToUpdate() { return _toUpdate; }
		public List<UnitOfWorkElement2> GetEntityElementsToDelete() { return _toDelete; }

		/// <summary>
		/// Inserts, updates, then deletes the queued entities in a transaction of the adapter; with
		/// autoCommit the transaction is committed here, otherwise the caller commits it. A failure
		/// rolls all of it back.
		/// </summary>
		public int Commit(IDataAccessAdapter adapterToUse, bool autoCommit)
		{
			int done = 0;
			adapterToUse.StartTransaction(IsolationLevel.ReadCommitted, "UnitOfWork2");
			try
			{
				foreach (var element in _toInsert) if (adapterToUse.SaveEntity(element.Entity)) done++;
				foreach (var element in _toUpdate) if (adapterToUse.SaveEntity(element.Entity)) done++;
				foreach (var element in _toDelete) if (adapterToUse.DeleteEntity(element.Entity)) done++;
				if (autoCommit) adapterToUse.Commit();
			}
			catch
			{
				adapterToUse.Rollback();
				throw;
			}
			return done;
		}
	}
}

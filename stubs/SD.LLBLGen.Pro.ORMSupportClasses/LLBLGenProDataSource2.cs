// Stand-in for LLBLGen Pro's ASP.NET data source control of the Adapter runtime
// (LLBLGenProDataSource2): a page places it in its markup and binds a list control to it through
// DataSourceID: the roles page lists the users of its portal (it fetches
// the entities of one factory through a data access adapter, filtered by FilterToUse); the
// security groups page sets LivePersistence off and does the work itself, in its PerformSelect
// (fill the collection handed to it) and PerformWork (commit the unit of work holding the rows the
// bound grid inserted, updated or deleted) handlers.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Web.Compilation;
using System.Web.UI;

namespace SD.LLBLGen.Pro.ORMSupportClasses
{
	public class LLBLGenProDataSource2 : DataSourceControl
	{
		private EntityView _view;
		private IDataAccessAdapter _adapter;

		/// <summary>The full name of the generated DataAccessAdapter class the fetch runs through.</summary>
		public string AdapterTypeName { get; set; }

		/// <summary>The full name of the entity factory class of the entities to list.</summary>
		public string EntityFactoryTypeName { get; set; }

		/// <summary>The filter of the fetch; all rows when none is set.</summary>
		public IRelationPredicateBucket FilterToUse { get; set; }

		/// <summary>False: the page fetches and persists in its PerformSelect and PerformWork handlers.</summary>
		public bool LivePersistence { get; set; } = true;

		/// <summary>The adapter the page commits its work with (an instance of AdapterTypeName unless set).</summary>
		public IDataAccessAdapter AdapterToUse
		{
			get { return _adapter ?? (_adapter = (IDataAccessAdapter)Activator.CreateInstance(BuildManager.GetType(AdapterTypeName, true))); }
			set { _adapter = value; }
		}

		public event EventHandler<PerformSelectEventArgs2> PerformSelect;
		public event EventHandler<PerformWorkEventArgs2> PerformWork;

		protected override DataSourceView GetView(string viewName)
		{
			return _view ?? (_view = new EntityView(this));
		}

		protected override ICollection GetViewNames()
		{
			return new[] { "DefaultView" };
		}

		private IEntityFactory2 Factory
		{
			get { return (IEntityFactory2)Activator.CreateInstance(BuildManager.GetType(EntityFactoryTypeName, true)); }
		}

		private class EntityView : DataSourceView
		{
			private readonly LLBLGenProDataSource2 _owner;

			public EntityView(LLBLGenProDataSource2 owner) : base(owner, "DefaultView")
			{
				_owner = owner;
			}

			public override bool CanInsert { get { return true; } }
			public override bool CanUpdate { get { return true; } }
			public override bool CanDelete { get { return true; } }

			protected override IEnumerable ExecuteSelect(DataSourceSelectArguments arguments)
			{
				IEntityCollection2 entities = _owner.Factory.CreateEntityCollection();
				IRelationPredicateBucket filter = _owner.FilterToUse ?? new RelationPredicateBucket();
				if (!_owner.LivePersistence)
				{
					_owner.PerformSelect?.Invoke(_owner, new PerformSelectEventArgs2(entities, filter));
					return entities;
				}
				using (var adapter = (IDataAccessAdapter)Activator.CreateInstance(BuildManager.GetType(_owner.AdapterTypeName, true)))
				{
					adapter.FetchEntityCollection(entities, filter);
				}
				return entities;
			}

			protected override int ExecuteInsert(IDictionary values)
			{
				IEntity2 entity = _owner.Factory.Create();
				Apply(entity, values);
				return Work(entity, false);
			}

			protected override int ExecuteUpdate(IDictionary keys, IDictionary values, IDictionary oldValues)
			{
				IEntity2 entity = Fetch(keys);
				Apply(entity, values);
				return Work(entity, false);
			}

			protected override int ExecuteDelete(IDictionary keys, IDictionary oldValues)
			{
				return Work(Fetch(keys), true);
			}

			/// <summary>The stored row of the keys, as an entity.</summary>
			private IEntity2 Fetch(IDictionary keys)
			{
				IEntity2 entity = _owner.Factory.Create();
				Apply(entity, keys);
				_owner.AdapterToUse.FetchEntity(entity);
				return entity;
			}

			/// <summary>Sets the fields named in the dictionary, the grid's text turned into the field's type.</summary>
			private static void Apply(IEntity2 entity, IDictionary values)
			{
				foreach (DictionaryEntry pair in values)
				{
					var field = entity.Fields[(string)pair.Key];
					if (field == null) continue;
					object value = pair.Value;
					var type = Nullable.GetUnderlyingType(field.DataType) ?? field.DataType;
					if (value is string && ((string)value).Length == 0) value = null;
					else if (value is string && type == typeof(Guid)) value = new Guid((string)value);
					else if (value != null && !type.IsInstanceOfType(value)) value = Convert.ChangeType(value, type, System.Globalization.CultureInfo.CurrentCulture);
					entity.SetNewFieldValue(field.FieldIndex, value);
				}
			}

			/// <summary>Hands the entity to the page in a unit of work (PerformWork), or commits it when persistence is live.</summary>
			private int Work(IEntity2 entity, bool delete)
			{
				var uow = new UnitOfWork2();
				if (delete) uow.AddForDelete(entity); else uow.AddForSave(entity);
				if (_owner.LivePersistence) return uow.Commit(_owner.AdapterToUse, true);
				_owner.PerformWork?.Invoke(_owner, new PerformWorkEventArgs2(uow));
				return 1;
			}
		}
	}

	/// <summary>What a PerformSelect handler fills and by what it fetches.</summary>
	public class PerformSelectEventArgs2 : EventArgs
	{
		public PerformSelectEventArgs2(IEntityCollection2 containedCollection, IRelationPredicateBucket filter)
		{
			ContainedCollection = containedCollection;
			Filter = filter;
		}

		public IEntityCollection2 ContainedCollection { get; private set; }
		public IRelationPredicateBucket Filter { get; private set; }
		/// <summary>0: all rows.</summary>
		public int MaxNumberOfItemsToReturn { get; set; }
		public ISortExpression Sorter { get; set; }
		/// <summary>0: no paging.</summary>
		public int PageNumber { get; set; }
		public int PageSize { get; set; }
	}

	/// <summary>The work a PerformWork handler commits.</summary>
	public class PerformWorkEventArgs2 : EventArgs
	{
		public PerformWorkEventArgs2(UnitOfWork2 uow)
		{
			Uow = uow;
		}

		public UnitOfWork2 Uow { get; private set; }
	}
}

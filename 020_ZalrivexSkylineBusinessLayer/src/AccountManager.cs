/*
 * Looks up and maintains accounts and external accounts for portals. It uses two data access
 * routes: Entity Framework queries on a context the caller supplies, and LLBLGen queries through a
 * DataAccessAdapter that each method creates and disposes itself. Accounts whose PortalId is null
 * form a shared default set, and a portal with no accounts of its own is given that set. When a
 * portal deletes or edits a default account, the defaults are copied into rows owned by that
 * portal, and the shared rows stay as they are. External accounts are tied to portals through
 * PortalExternalAccount link rows, which Select replaces so that a portal keeps at most one link.
 */
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.FactoryClasses;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.SqlServerDataLayer;
using SD.LLBLGen.Pro.ORMSupportClasses;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zalrivex.Skyline.BusinessLayer
{
	public class AccountManager
	{
		#region Entirty Framwork

        /// <summary>
        /// Counts the UserAccounts rows for the user. Any exception returns -1, so callers can tell
        /// a failed query from a user with 0 assignments.
        /// </summary>
        public static int GetNumberOFassignedAccountsToUser(SkylineEntities context, Guid userId)
        {
            try
            {
                var query = context.UserAccounts.Where(a => a.UserId == userId);
                return query.Count();
            }
            catch (Exception exc)
            {       
                return -1;
            }

        }

        /// <summary>
        /// Only accounts in the portal that are joined to the user through UserAccounts are
        /// returned, sorted by code. "exact" needs the code to be equal. "partial" and every other
        /// value, including null, match case-insensitively on a substring because both sides are
        /// lowered: "ab" matches "XAB1".
        /// </summary>
        public static List<Account> GetUserAccount(SkylineEntities context, Guid userId, Guid portalId, string account, string searchType)
        {
            switch (searchType)
            {
                case "exact":
                    return (from a in context.Accounts
                            join ua in context.UserAccounts on a.AccountId equals ua.AccountId
                            where a.PortalId == portalId && a.AccountCode == account && ua.UserId == userId
                            orderby a.AccountCode
                            select a).ToList();
                case "partial":
                    return (from a in context.Accounts
                            join ua in context.UserAccounts on a.AccountId equals ua.AccountId
                            where (a.PortalId == portalId && a.AccountCode.ToLower().Contains(account.ToLower()) && ua.UserId == userId)
                            orderby a.AccountCode
                            select a).ToList();
                default:
                    return (from a in context.Accounts                           
                            join ua in context.UserAccounts on a.AccountId equals ua.AccountId
                            where a.PortalId == portalId && a.AccountCode.ToLower().Contains(account.ToLower()) && ua.UserId == userId
                            orderby a.AccountCode
                            select a).ToList();
            }

        }

        public static bool ShowSpecificAccounts(SkylineEntities context, Guid portalId)
		{
			try
			{
				// First throws when the portal has no "accounts.UserSpecific" row, and
				// Convert.ToBoolean throws on text other than true or false. The catch turns both
				// cases into false.
				return Convert.ToBoolean(context.Configurations.Where(c => c.Key == "accounts.UserSpecific" && c.PortalId == portalId).Select(c => c.Value).First());
			}
			catch (Exception exc)
			{
				return false;
			}

		}

		/// <summary>
		/// When the portal has no accounts of its own, the default accounts with a null PortalId
		/// are returned, both lists sorted by code. This matches GetAccountsByPortal on the LLBLGen
		/// side.
		/// </summary>
		public static List<Account> GetPortAccounts(SkylineEntities context, Guid portalId)
		{
			var result = context.Accounts.Where(a => a.PortalId == portalId).OrderBy(a => a.AccountCode).ToList();

			if (result.Count == 0)
			{
				result = context.Accounts.Where(a => a.PortalId == null).OrderBy(a => a.AccountCode).ToList();
			}

			return result;
		}

        /// <summary>
        /// There is no portal filter, so this returns the user's assigned accounts from every
        /// portal.
        /// </summary>
        public static List<Account> GetPortAccountsAssignedToUser(SkylineEntities context,Guid userId)
        {
            var query = from a in context.UserAccounts
                        join ac in context.Accounts on a.AccountId equals ac.AccountId
                        where a.UserId == userId
                        orderby ac.AccountCode
                        select ac;
            return query.ToList();

        }

		#endregion

		#region LLBL

		#region ExternalAccouuntManagement

		public static ExternalAccountEntity GetForPortal(Guid portalid)
		{			
			// The prefetch path loads each link's ExternalAccount within the same fetch, so the
			// navigation property read below is already filled when the adapter is disposed.
			EntityCollection ex = new EntityCollection(new PortalExternalAccountEntityFactory());

			PrefetchPath2 pfp = new PrefetchPath2((int)EntityType.PortalExternalAccountEntity);
			pfp.Add(PortalExternalAccountEntity.PrefetchPathExternalAccount);

			using (DataAccessAdapter da = new DataAccessAdapter())
			{
			da.FetchEntityCollection(ex, new RelationPredicateBucket(HelperClasses.PortalExternalAccountFields.PortalId == portalid), pfp);
			}

			// The fetch has no sort, so if a portal has several links the one returned is
			// whichever row comes first. A portal with no link gives null.
			if (ex.Count > 0)
			{
				return (ExternalAccountEntity)((PortalExternalAccountEntity)ex[0]).ExternalAccount;
			}
			return null;
		}

		public static ExternalAccountEntity Get(Guid id)
		{
			ExternalAccountEntity ex = new ExternalAccountEntity(id);
			using (DataAccessAdapter da = new DataAccessAdapter())
			{
				da.FetchEntity(ex);
			}
			return ex;
		}		

		/// <summary>
		/// The filter is on the code alone, so the collection can hold matching accounts from
		/// several portals as well as the default with that code.
		/// </summary>
		public static EntityCollection GetAccountDetail(string accountcode)
		{
			EntityCollection a = new EntityCollection(new AccountEntityFactory());
			RelationPredicateBucket b = new RelationPredicateBucket();
			b.PredicateExpression.Add(AccountFields.AccountCode == accountcode);

			using (DataAccessAdapter da = new DataAccessAdapter())
			{
				da.FetchEntityCollection(a,b);
			}
			return a;
		}		
		
        public static EntityCollection Get(Guid? portalid,bool includeglobal)
		{
			EntityCollection t = new EntityCollection(new ExternalAccountEntityFactory());
			PrefetchPath2 prefetch = new PrefetchPath2((int)EntityType.ExternalAccountEntity);
			prefetch.Add(ExternalAccountEntity.PrefetchPathPortalExternalAccount);
			
			RelationPredicateBucket b = new RelationPredicateBucket();


			// The portal condition is added first, and includeglobal then ORs in rows with a null
			// PortalId. Shared external accounts are listed next to the portal's own, each with
			// its link rows prefetched.
			b.PredicateExpression.Add(ExternalAccountFields.PortalId == portalid);
			if (includeglobal)
			{
				b.PredicateExpression.AddWithOr(ExternalAccountFields.PortalId == DBNull.Value);
			}

			using (DataAccessAdapter da = new DataAccessAdapter())
			{
				da.FetchEntityCollection(t, b,prefetch);
			}
			return t;
		}

		public static void Add(ExternalAccountEntity account)
		{
			using (DataAccessAdapter da = new DataAccessAdapter())
			{
				da.SaveEntity(account);
			}

		}

		/// <summary>
		/// A fresh copy is fetched by id and only these four fields are copied onto it before
		/// saving. Other values on the passed entity are never written.
		/// </summary>
		public static void Update(ExternalAccountEntity account)
		{
			ExternalAccountEntity ex = new ExternalAccountEntity(account.ExternalAccountId);

			using (DataAccessAdapter da = new DataAccessAdapter())
			{
				da.FetchEntity(ex);
				ex.ConnectionString = account.ConnectionString;
				ex.SelectOneStatement = account.SelectOneStatement;
				ex.SelectStatement = account.SelectStatement;
				ex.Name = account.Name;
				da.SaveEntity(ex);
			}
		}

		public static void Delete(Guid id)
		{
			// The entity is deleted by primary key without being fetched first.
			ExternalAccountEntity ex = new ExternalAccountEntity(id);
			using (DataAccessAdapter da = new DataAccessAdapter())
			{
				da.DeleteEntity(ex);
			}
		}

		/// <summary>
		/// Returns true when any portal still links to the external account, which lets callers
		/// check before calling Delete.
		/// </summary>
		public static bool IsInUse(Guid id)
		{
			EntityCollection ex = new EntityCollection(new PortalExternalAccountEntityFactory());
			IRelationPredicateBucket b = new RelationPredicateBucket();
			b.PredicateExpression.Add(PortalExternalAccountFields.ExternalAccountId == id);
			using (DataAccessAdapter da = new DataAccessAdapter())
			{
				da.FetchEntityCollection(ex,b);
			}
			return ex.Count>0 ;
		}
		
		/// <summary>
		/// Only the portal's link rows are removed. The external account rows they pointed to are
		/// kept.
		/// </summary>
		public static void DeletePortalExternalAccount(Guid portalId)
		{			

			using (DataAccessAdapter da = new DataAccessAdapter())
			{
				EntityCollection ex = new EntityCollection(new PortalExternalAccountEntityFactory());
				da.FetchEntityCollection(ex, new RelationPredicateBucket(HelperClasses.PortalExternalAccountFields.PortalId == portalId));
				da.DeleteEntityCollection(ex);
				
			}
		}

		
		/// <summary>
		/// Trace: portal P is linked to A, and Select(P, B) is called. The fetch of (P, B) fails,
		/// so delete is true, P's links are removed and (P, B) is saved. Calling Select(P, B) again
		/// finds the link, sets delete to false, removes it and adds nothing. The call therefore
		/// toggles the choice.
		/// </summary>
		public static void Select(Guid portalid,Guid externalaccountid)
		{
			using (DataAccessAdapter da = new DataAccessAdapter())
			{
				// The existence check has to run before the link rows are removed, because
				// afterwards the fetch would always fail.
				bool delete = !da.FetchEntity(new PortalExternalAccountEntity(portalid, externalaccountid));

				EntityCollection ex = new EntityCollection(new PortalExternalAccountEntityFactory());
				
				da.FetchEntityCollection(ex,new RelationPredicateBucket(HelperClasses.PortalExternalAccountFields.PortalId == portalid));
				
				da.DeleteEntityCollection(ex);
				
				if (delete)
				{
					da.SaveEntity(new PortalExternalAccountEntity(portalid, externalaccountid));
				}
			}
		}

		public static bool Selected(Guid portalid, Guid externalaccountid)
		{
			PortalExternalAccountEntity ex = new PortalExternalAccountEntity(portalid, externalaccountid);
			using (DataAccessAdapter da = new DataAccessAdapter())
			{
				return da.FetchEntity(ex);
			}
		}

		#endregion

		#region Standard

		/// <summary>
		/// Results are sorted ascending by code. An empty result is replaced by the default
		/// accounts, so a portal sees its own accounts or the defaults, never a mix.
		/// </summary>
		public static EntityCollection GetAccountsByPortal(Guid portalId)
		{
			EntityCollection t = new EntityCollection(new AccountEntityFactory());
			SortExpression s = new SortExpression(AccountFields.AccountCode | SortOperator.Ascending);
			IRelationPredicateBucket b = new RelationPredicateBucket();
			b.PredicateExpression.Add(new PredicateExpression(AccountFields.PortalId == portalId));
			using (DataAccessAdapter da = new DataAccessAdapter())
			{
				da.FetchEntityCollection(t, b, 0, s);
			}
			if (t.Count == 0)
			{
				t = GetDefaultAccounts();
			}
			return t;
		}

		public static EntityCollection GetDefaultAccounts()
		{
			EntityCollection t = new EntityCollection(new AccountEntityFactory());
			SortExpression s = new SortExpression(AccountFields.AccountCode | SortOperator.Ascending);

			IRelationPredicateBucket b = new RelationPredicateBucket();
			b.PredicateExpression.Add(new PredicateExpression(AccountFields.PortalId == DBNull.Value));
			using (DataAccessAdapter da = new DataAccessAdapter())
			{
				da.FetchEntityCollection(t, b, 0, s);
			}
			return t;
		}

		/// <summary>
		/// A portal account with this code takes precedence over a default with the same code. The
		/// default is only searched for when the portal lookup returns nothing.
		/// </summary>
		public static EntityCollection GetAccount(string accountCode, Guid portalId)
		{
			EntityCollection t = new EntityCollection(new AccountEntityFactory());

			IRelationPredicateBucket b = new RelationPredicateBucket();
			b.PredicateExpression.Add(new PredicateExpression(AccountFields.PortalId == portalId));
			b.PredicateExpression.Add(new PredicateExpression(AccountFields.AccountCode == accountCode));
			using (DataAccessAdapter da = new DataAccessAdapter())
			{
				da.FetchEntityCollection(t, b);
			}
			if (t.Count == 0)
			{
				IRelationPredicateBucket b1 = new RelationPredicateBucket();
				b1.PredicateExpression.Add(new PredicateExpression(AccountFields.PortalId == DBNull.Value));
				b1.PredicateExpression.Add(new PredicateExpression(AccountFields.AccountCode == accountCode));
				using (DataAccessAdapter da = new DataAccessAdapter())
				{
					da.FetchEntityCollection(t, b1);
				}

			}

			return t;
		}

		/// <summary>
		/// DeleteEntitiesDirectly deletes matching rows without loading them. The portal's link
		/// rows are removed first, then its external accounts, then its accounts.
		/// </summary>
		public static void DeleteAllPortalAccounts(Guid portalId)
		{
			DataAccessAdapter da = new DataAccessAdapter();

			IRelationPredicateBucket a = new RelationPredicateBucket();
			a.PredicateExpression.Add(PortalExternalAccountFields.PortalId == portalId);
			da.DeleteEntitiesDirectly(typeof(PortalExternalAccountEntity).Name, a);

			IRelationPredicateBucket b = new RelationPredicateBucket();
			b.PredicateExpression.Add(ExternalAccountFields.PortalId == portalId);
			da.DeleteEntitiesDirectly(typeof(ExternalAccountEntity).Name, b);

			IRelationPredicateBucket c = new RelationPredicateBucket();
			c.PredicateExpression.Add(AccountFields.PortalId == portalId);
			da.DeleteEntitiesDirectly(typeof(AccountEntity).Name, c);

		}

		// Add a new Account to the a given portal.
		// The account to add
		// Details to add
		// Portal ID
		// description
		public static void AddPortalAccount(string accountCode, Guid portalId, string description, string detail)
		{
			// No check is made for an existing account with the same code in the portal.
			AccountEntity ae = new AccountEntity();
			ae.AccountCode = accountCode;
			ae.PortalId = portalId;
			ae.Description = description;
			ae.Detail = detail;
			using (DataAccessAdapter da = new DataAccessAdapter())
			{
				// Save the entity.
				da.SaveEntity(ae);
			}
		}

		// Add a new Account to the default Accounts.
		// The account to add
		// Short description of the Account
		// Detail
		public static void AddDefaultAccount(string accountCode, string description, string detail)
		{
			// PortalId is never set here, so the row becomes a default account and is used by
			// every portal that has no accounts of its own.
			AccountEntity ae = new AccountEntity();
			ae.AccountCode = accountCode;
			ae.Description = description;
			ae.Detail = detail;
			using (DataAccessAdapter da = new DataAccessAdapter())
			{
				// Save the entity.
				da.SaveEntity(ae);
			}
		}

		// Delete an Account.
		// Account ID to delete
		public static void DeleteAccount(Guid accountId)
		{
			// Deletes any account by id, default or portal-owned, without the copying that
			// DeletePortalAccount does. Removing a default therefore affects all portals that fall
			// back to the defaults.
			AccountEntity ae = new AccountEntity(accountId);
			using (DataAccessAdapter da = new DataAccessAdapter())
			{
				da.DeleteEntity(ae);
			}
		}

		// Delete an Account.
		// Account ID to delete
		// Portal ID
		public static void DeletePortalAccount(Guid accountId, Guid portalId)
		{
			// Try to get the account.
			AccountEntity ae = new AccountEntity(accountId);
			using (DataAccessAdapter da = new DataAccessAdapter())
			{
				da.FetchEntity(ae);
			}


			// If this is a default account add current Accounts as a new
			// set of Accounts and exclude the account we want to delete.
			if (!ae.PortalId.HasValue)
			{
				// Example: defaults A, B and C, and B is deleted for portal P. A and C are
				// inserted as P's accounts. Because P now has rows, GetAccountsByPortal stops
				// falling back for P, so B disappears for P only while the default B row stays.
				EntityCollection c = GetDefaultAccounts();
				foreach (AccountEntity a in c)
				{
					if (a.AccountId != accountId)
					{
						AddPortalAccount(a.AccountCode, portalId, a.Description, a.Detail);
					}
				}
			}
			else
			{
				// If it is a portal Account. Just delete it.
				using (DataAccessAdapter da = new DataAccessAdapter())
				{
					// Portal-owned rows are deleted directly, and the portalId argument is not
					// used on this path.
					da.DeleteEntity(ae);
				}
			}
		}

		// Update an Account.
		// Account ID
		// Account
		// Description
		// Detail
		public static void UpdateDefaultAccount(Guid accountId, string accountCode, string description, string detail)
		{
			// The shared default row is changed in place, so every portal still using the defaults
			// sees the new values.
			AccountEntity ae = new AccountEntity(accountId);
			using (DataAccessAdapter da = new DataAccessAdapter())
			{
				da.FetchEntity(ae);
			}

			ae.AccountCode = accountCode;
			ae.Description = description;
			ae.Detail = detail;
			// Save entity.
			using (DataAccessAdapter da = new DataAccessAdapter())
			{
				da.SaveEntity(ae);
			}
		}

		// Update an Account.
		// Account ID
		// Account
		// Description
		// Detail
		// Portal ID
		public static void UpdatePortalAccount(Guid accountId, string accountCode, string description, string detail, Guid portalId)
		{
			AccountEntity ae = new AccountEntity(accountId);
			using (DataAccessAdapter da = new DataAccessAdapter())
			{
				da.FetchEntity(ae);
			}

			// If this is a default account, the account will be copied as
			// a portal account, with the other defaults as in DeletePortalAccount.
			if (!ae.PortalId.HasValue)
			{
				// Example: defaults A, B and C, and B is updated to B2 for portal P. A and C are
				// copied to P here, and then B2 is added as a new P account. The default B is left
				// unchanged.
				foreach (AccountEntity a in GetDefaultAccounts())
				{
					if (a.AccountId != accountId)
					{
						AddPortalAccount(a.AccountCode, portalId, a.Description, a.Detail);
					}
				}
				AddPortalAccount(accountCode, portalId, description, detail);
			}
			else
			{
				// Set new values.
				ae.AccountCode = accountCode;
				ae.Description = description;
				ae.Detail = detail;
				// Save entity.
				using (DataAccessAdapter da = new DataAccessAdapter())
				{
					da.SaveEntity(ae);
				}
			}
		}

		#endregion



		#endregion
    }
}

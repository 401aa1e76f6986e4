/*
 * Searches accounts for a search box. Each public method picks the account set, either all
 * accounts of a portal or only those joined to a user through UserAccounts, and picks exact or
 * partial matching, then passes the loaded list to Search. Each set is fully loaded with ToList
 * first, so matching and sorting run in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.DatabaseLayer.Helpers
{
    /// <summary>
    /// The account-code page's search box: the accounts of a portal, or those allocated to a user,
    /// whose chosen column ("accountcode", "description" or "detail") matches the search text
    /// exactly or partly, without regard to case.
    /// </summary>
    public class AccountHelper
    {
        public static List<Account> SearchExactAccount(SkylineEntities context, string value, string column, Guid portalId)
        {
            return Search(PortalAccounts(context, portalId), value, column, true);
        }

        public static List<Account> SearchPartialAccount(SkylineEntities context, string value, string column, Guid portalId)
        {
            return Search(PortalAccounts(context, portalId), value, column, false);
        }

        public static List<Account> SearchExactUserAccount(SkylineEntities context, string value, string column, Guid userId, Guid portalId)
        {
            return Search(UserAccounts(context, userId, portalId), value, column, true);
        }

        public static List<Account> SearchUserAccount(SkylineEntities context, string value, string column, Guid userId, Guid portalId)
        {
            return Search(UserAccounts(context, userId, portalId), value, column, false);
        }

        private static List<Account> PortalAccounts(SkylineEntities context, Guid portalId)
        {
            return context.Accounts.Where(a => a.PortalId == portalId).ToList();
        }

        private static List<Account> UserAccounts(SkylineEntities context, Guid userId, Guid portalId)
        {
            // The join yields one account per matching UserAccounts row, so an account linked to
            // the same user twice appears twice.
            return (from a in context.Accounts
                    join ua in context.UserAccounts on a.AccountId equals ua.AccountId
                    where a.PortalId == portalId && ua.UserId == userId
                    select a).ToList();
        }

        private static List<Account> Search(List<Account> accounts, string value, string column, bool exact)
        {
            Func<Account, string> field;
            // The switch is case sensitive. Only the lower-case words pick Description or Detail,
            // and anything else, including null or "AccountCode", searches AccountCode.
            switch (column)
            {
                case "description":
                    field = a => a.Description;
                    break;
                case "detail":
                    field = a => a.Detail;
                    break;
                default:
                    field = a => a.AccountCode;
                    break;
            }

            // Null values and fields count as empty, and both sides are lower-cased with the
            // current culture. A partial search for an empty value therefore matches every
            // account. Example: value "AB", column "detail", partial search matches Detail "Lab
            // fees", since "lab fees" contains "ab".
            string text = (value ?? string.Empty).ToLower();
            return accounts.Where(a => exact ? (field(a) ?? string.Empty).ToLower() == text : (field(a) ?? string.Empty).ToLower().Contains(text))
                .OrderBy(a => a.AccountCode).ToList();
        }
    }
}

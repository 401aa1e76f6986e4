using System.Data;
using System.Data.OleDb;

namespace Zalrivex.Skyline.Accounts.DataLayer
{
    /// <summary>
    /// Reads account codes out of a customer's own accounts database (the external-accounts admin
    /// page tests its connection with it; the Mellarex account page fills its grids from it). The
    /// database is reached over OLE DB, like the other outside account sources.
    /// </summary>
    public class ExternalAccounts
    {
        /// <summary>Runs <paramref name="query"/> on the database that <paramref name="connectionString"/> names and returns its rows.</summary>
        public static DataSet getAllExternalAccounts(string connectionString, string query)
        {
            var data = new DataSet();
            using (var connection = new OleDbConnection(connectionString))
            using (var adapter = new OleDbDataAdapter(query, connection))
            {
                adapter.Fill(data);
            }
            return data;
        }

        /// <summary>Runs the query for one account code (the account page's check of a typed code) and returns its rows.</summary>
        public static DataSet returnCustomDataset(string connectionString, string query)
        {
            return getAllExternalAccounts(connectionString, query);
        }
    }
}

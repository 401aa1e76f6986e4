///////////////////////////////////////////////////////////////
// Entity layer of the project (LLBLGen Pro adapter shape).
///////////////////////////////////////////////////////////////
using System;
using System.Data;
using System.Data.Common;
using Npgsql;

namespace Zalrivex.Skyline.SqlServerDataLayer
{
	/// <summary>Class which contains the static logic to execute retrieval stored procedures in the database.</summary>
	public static partial class RetrievalProcedures
	{
		/// <summary>Calls stored procedure 'GetAllConfigSettingsForPortal': the settings of a portal, its own values over the host defaults.</summary>
		/// <param name="portalId">Input parameter.</param>
		/// <param name="portalCanView">Input parameter: only the settings a portal may see.</param>
		/// <returns>Filled DataTable with resultset(s) of stored procedure</returns>
		public static DataTable GetAllConfigSettingsForPortal(System.Guid portalId, System.Boolean portalCanView)
		{
			using (DataAccessAdapter dataAccessProvider = new DataAccessAdapter())
			{
				return GetAllConfigSettingsForPortal(portalId, portalCanView, dataAccessProvider);
			}
		}

		/// <summary>Calls stored procedure 'GetAllConfigSettingsForPortal' with the adapter given.</summary>
		public static DataTable GetAllConfigSettingsForPortal(System.Guid portalId, System.Boolean portalCanView, DataAccessAdapter dataAccessProvider)
		{
			DbParameter[] parameters = new DbParameter[2];
			parameters[0] = new NpgsqlParameter("@PortalId", portalId);
			parameters[1] = new NpgsqlParameter("@PortalCanView", portalCanView);
			DataSet toReturn = new DataSet("GetAllConfigSettingsForPortal");
			dataAccessProvider.CallRetrievalStoredProcedure("GetAllConfigSettingsForPortal", parameters, toReturn);
			return toReturn.Tables[0];
		}
	}
}

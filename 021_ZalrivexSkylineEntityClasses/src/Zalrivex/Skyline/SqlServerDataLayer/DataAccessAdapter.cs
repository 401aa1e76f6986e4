///////////////////////////////////////////////////////////////
// Entity layer of the project (LLBLGen Pro adapter shape).
///////////////////////////////////////////////////////////////
using System;
using System.Configuration;
using SD.LLBLGen.Pro.ORMSupportClasses;
using Zalrivex.Skyline.HelperClasses;

namespace Zalrivex.Skyline.SqlServerDataLayer
{
	/// <summary>Data access adapter of the project. Reads the connection string "Skyline" from the configuration.</summary>
	public partial class DataAccessAdapter : DataAccessAdapterBase
	{
		/// <summary>The name of the connection string in the configuration file this adapter uses.</summary>
		public static string ConnectionStringKeyName = "Skyline";

		/// <summary>CTor</summary>
		public DataAccessAdapter() : this(ReadConnectionStringFromConfig(), false)
		{
		}

		/// <summary>CTor</summary>
		/// <param name="keepConnectionOpen">when true, the adapter keeps its connection open until it is disposed.</param>
		public DataAccessAdapter(bool keepConnectionOpen) : this(ReadConnectionStringFromConfig(), keepConnectionOpen)
		{
		}

		/// <summary>CTor</summary>
		/// <param name="connectionString">The connection string to use.</param>
		public DataAccessAdapter(string connectionString) : this(connectionString, false)
		{
		}

		/// <summary>CTor</summary>
		public DataAccessAdapter(string connectionString, bool keepConnectionOpen)
		{
			// registers the entities' field info before any query refers to an entity by name
			FieldInfoProviderSingleton.GetInstance();
			ConnectionString = connectionString;
			KeepConnectionOpen = keepConnectionOpen;
		}

		/// <summary>Reads the connection string from the configuration; empty when it isn't there.</summary>
		private static string ReadConnectionStringFromConfig()
		{
			ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings[ConnectionStringKeyName];
			return setting == null ? string.Empty : setting.ConnectionString;
		}
	}
}

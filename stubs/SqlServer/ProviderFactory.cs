// Stands in for SQL Server's stored-procedure calls (the SqlClient provider factory that Mono's
// SqlMembershipProvider, SqlRoleProvider and SqlProfileProvider take from the connection string's
// providerName). Registered in Web.config under system.data/DbProviderFactories as "Npgsql", it hands
// every command to Npgsql. A stored procedure runs as the PostgreSQL function of that name, in schema
// dbo when the name has none: SELECT * FROM dbo.name("Param" => @p0, ...), with the input parameters'
// names without '@'. Output and InputOutput parameters are filled from the function's out column of
// their name, a ReturnValue parameter from the out column "ReturnValue".
// Inside a TransactionScope a connection that is opened while another of the same transaction and
// connection string is still open shares that one (Mono's SqlMembershipProvider.CreateUser calls GetUser
// before it closes its connection): a second enlisted Npgsql connection would need a two-phase commit,
// which PostgreSQL refuses without prepared transactions.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Transaction = System.Transactions.Transaction;
using Npgsql;

namespace SqlServer
{
    public sealed class ProviderFactory : DbProviderFactory
    {
        public static readonly ProviderFactory Instance = new ProviderFactory();

        public override DbConnection CreateConnection()
        {
            return new ProviderConnection();
        }

        public override DbCommand CreateCommand()
        {
            return new ProcedureCommand();
        }

        public override DbParameter CreateParameter()
        {
            return new NpgsqlParameter();
        }

        /// <summary>The adapter a SqlDataSource in DataSet mode fills its rows with (through the command above).</summary>
        public override DbDataAdapter CreateDataAdapter()
        {
            return new NpgsqlDataAdapter();
        }
    }

    internal sealed class ProcedureCommand : DbCommand
    {
        private readonly NpgsqlCommand command = new NpgsqlCommand();

        public override string CommandText { get { return command.CommandText; } set { command.CommandText = value; } }
        public override int CommandTimeout { get { return command.CommandTimeout; } set { command.CommandTimeout = value; } }
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        private DbConnection connection;
        protected override DbConnection DbConnection { get { return connection; } set { connection = value; } }
        protected override DbTransaction DbTransaction { get { return command.Transaction; } set { command.Transaction = (NpgsqlTransaction)value; } }
        protected override DbParameterCollection DbParameterCollection { get { return command.Parameters; } }

        protected override DbParameter CreateDbParameter()
        {
            return new NpgsqlParameter();
        }

        public override void Cancel()
        {
            command.Cancel();
        }

        public override void Prepare()
        {
        }

        private NpgsqlConnection Inner
        {
            get { return connection is ProviderConnection ? ((ProviderConnection)connection).Inner : (NpgsqlConnection)connection; }
        }

        public override int ExecuteNonQuery()
        {
            command.Connection = Inner;
            if (CommandType != CommandType.StoredProcedure)
                return command.ExecuteNonQuery();
            Call();
            return -1;
        }

        public override object ExecuteScalar()
        {
            command.Connection = Inner;
            if (CommandType != CommandType.StoredProcedure)
                return command.ExecuteScalar();
            DataTable result = Call();
            return result.Rows.Count > 0 && result.Columns.Count > 0 ? result.Rows[0][0] : null;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            command.Connection = Inner;
            if (CommandType != CommandType.StoredProcedure)
                return command.ExecuteReader(behavior);
            return Call().CreateDataReader();
        }

        // Runs the procedure as a function and keeps its rows, so that the out values are set before the
        // caller reads the rows (Mono's providers read a ReturnValue while the reader is still open).
        private DataTable Call()
        {
            var call = new NpgsqlCommand { Connection = Inner, Transaction = command.Transaction, CommandTimeout = command.CommandTimeout };
            var arguments = new List<string>();
            foreach (NpgsqlParameter parameter in command.Parameters)
            {
                if (parameter.Direction != ParameterDirection.Input && parameter.Direction != ParameterDirection.InputOutput)
                    continue;
                string placeholder = "p" + arguments.Count;
                object value = parameter.Value ?? DBNull.Value;
                if (value is Enum)
                    value = Convert.ToInt32(value);
                call.Parameters.AddWithValue(placeholder, value);
                arguments.Add(Quote(parameter.ParameterName.TrimStart('@')) + " => @" + placeholder);
            }
            string name = CommandText.Contains(".") ? CommandText : "dbo." + CommandText;
            call.CommandText = "SELECT * FROM " + name + "(" + string.Join(", ", arguments) + ")";

            var result = new DataTable();
            using (NpgsqlDataReader reader = call.ExecuteReader())
            {
                for (int i = 0; i < reader.FieldCount; i++)
                    result.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
                var values = new object[reader.FieldCount];
                while (reader.Read())
                {
                    reader.GetValues(values);
                    result.Rows.Add(values);
                }
            }
            if (result.Rows.Count == 0)
                return result;
            foreach (NpgsqlParameter parameter in command.Parameters)
            {
                if (parameter.Direction == ParameterDirection.Input)
                    continue;
                string column = parameter.Direction == ParameterDirection.ReturnValue ? "ReturnValue" : parameter.ParameterName.TrimStart('@');
                if (result.Columns.Contains(column))
                    parameter.Value = result.Rows[0][column];
            }
            return result;
        }

        private static string Quote(string identifier)
        {
            return "\"" + identifier.Replace("\"", "\"\"") + "\"";
        }
    }

    /// <summary>
    /// The factory's connection: an Npgsql connection of its own, or inside a transaction scope the one
    /// that is already open for the same transaction and connection string.
    /// </summary>
    internal sealed class ProviderConnection : DbConnection
    {
        private sealed class Shared
        {
            public NpgsqlConnection Connection;
            public int Users;
        }

        private static readonly Dictionary<Tuple<Transaction, string>, Shared> open = new Dictionary<Tuple<Transaction, string>, Shared>();

        private Tuple<Transaction, string> key;
        private Shared shared;

        public override string ConnectionString { get; set; }
        public override string Database { get { return Inner == null ? null : Inner.Database; } }
        public override string DataSource { get { return Inner == null ? null : Inner.DataSource; } }
        public override string ServerVersion { get { return Inner == null ? null : Inner.ServerVersion; } }
        public override ConnectionState State { get { return shared == null ? ConnectionState.Closed : ConnectionState.Open; } }

        internal NpgsqlConnection Inner { get { return shared == null ? null : shared.Connection; } }

        public override void Open()
        {
            if (shared != null)
                return;
            Transaction transaction = Transaction.Current;
            key = transaction == null ? null : Tuple.Create(transaction, ConnectionString);
            lock (open)
            {
                if (key != null && open.TryGetValue(key, out shared))
                {
                    shared.Users++;
                    return;
                }
            }
            var connection = new NpgsqlConnection(ConnectionString);
            connection.Open();
            shared = new Shared { Connection = connection, Users = 1 };
            if (key != null)
                lock (open)
                    open[key] = shared;
        }

        public override void Close()
        {
            if (shared == null)
                return;
            bool last;
            lock (open)
            {
                last = --shared.Users == 0;
                if (last && key != null)
                    open.Remove(key);
            }
            if (last)
                shared.Connection.Dispose();
            shared = null;
            key = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Close();
            base.Dispose(disposing);
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return Inner.BeginTransaction(isolationLevel);
        }

        public override void ChangeDatabase(string databaseName)
        {
            Inner.ChangeDatabase(databaseName);
        }

        protected override DbCommand CreateDbCommand()
        {
            return new ProcedureCommand { Connection = this };
        }
    }
}

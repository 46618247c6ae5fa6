// Stand-in for the missing runtime library "BaseClasses": the SQL adapters and the connections they use. The
// database that the definitions name (DatabaseSouthwind.sdf) is served by SQLite through Mono.Data.Sqlite.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Web;
using Mono.Data.Sqlite;

namespace BaseClasses.Data
{
    /// <summary>What a table asks of its adapter.</summary>
    public interface IRelationalDataAdapter
    {
        object AdapterMetaData { get; }
        bool DisableStoredProcedures { get; set; }
        string ConnectionName { get; set; }
    }

    /// <summary>Runs SQL on the connection its ConnectionName names.</summary>
    public class MicrosoftDynamicSQLAdapter : IRelationalDataAdapter
    {
        public MicrosoftDynamicSQLAdapter()
        {
        }

        public MicrosoftDynamicSQLAdapter(string connectionName)
        {
            ConnectionName = connectionName;
        }

        public string ConnectionName { get; set; }

        /// <summary>There are no stored procedures on this database; the flag is kept as set.</summary>
        public bool DisableStoredProcedures { get; set; }

        public object AdapterMetaData { get { return "SQLite"; } }

        internal List<object[]> Query(string sql, SqlContext ctx)
        {
            List<object[]> rows = new List<object[]>();
            using (ConnectionLease lease = Connections.Acquire(ConnectionName))
            using (SqliteCommand cmd = lease.Command(sql, ctx))
            using (SqliteDataReader r = cmd.ExecuteReader())
            {
                while (r.Read())
                {
                    object[] row = new object[r.FieldCount];
                    for (int i = 0; i < r.FieldCount; i++)
                        row[i] = r.IsDBNull(i) ? null : ReadValue(r, i);
                    rows.Add(row);
                }
            }
            return rows;
        }

        /// <summary>Reads a value as SQLite stored it (a REAL as the double it is, not narrowed to float); the column turns it into its own type.</summary>
        private static object ReadValue(SqliteDataReader r, int i)
        {
            try
            {
                object v = r.GetValue(i);
                return v is float ? r.GetDouble(i) : v;
            }
            catch (FormatException)
            {
                return r.GetString(i);
            }
        }

        internal object Scalar(string sql, SqlContext ctx)
        {
            using (ConnectionLease lease = Connections.Acquire(ConnectionName))
            using (SqliteCommand cmd = lease.Command(sql, ctx))
            {
                object o = cmd.ExecuteScalar();
                return o is DBNull ? null : o;
            }
        }

        internal int Execute(string sql, SqlContext ctx)
        {
            using (ConnectionLease lease = Connections.Acquire(ConnectionName))
            using (SqliteCommand cmd = lease.Command(sql, ctx))
                return cmd.ExecuteNonQuery();
        }

        /// <summary>Runs an INSERT and returns the rowid SQLite gave the new row.</summary>
        internal long Insert(string sql, SqlContext ctx)
        {
            using (ConnectionLease lease = Connections.Acquire(ConnectionName))
            {
                using (SqliteCommand cmd = lease.Command(sql, ctx))
                    cmd.ExecuteNonQuery();
                using (SqliteCommand id = lease.Command("SELECT last_insert_rowid()", null))
                    return Convert.ToInt64(id.ExecuteScalar());
            }
        }
    }

    /// <summary>A connection for one piece of work: the open transaction's, or a new one closed at the end.</summary>
    internal sealed class ConnectionLease : IDisposable
    {
        private readonly SqliteConnection _connection;
        private readonly SqliteTransaction _transaction;
        private readonly bool _owned;

        internal ConnectionLease(SqliteConnection connection, SqliteTransaction transaction, bool owned)
        {
            _connection = connection;
            _transaction = transaction;
            _owned = owned;
        }

        public SqliteCommand Command(string sql, SqlContext ctx)
        {
            SqliteCommand cmd = _connection.CreateCommand();
            cmd.CommandText = sql;
            cmd.Transaction = _transaction;
            if (ctx != null)
                foreach (KeyValuePair<string, object> p in ctx.Parameters)
                    cmd.Parameters.Add(new SqliteParameter(p.Key, p.Value ?? DBNull.Value));
            return cmd;
        }

        public void Dispose()
        {
            if (_owned) _connection.Dispose();
        }
    }

    /// <summary>
    /// Opens connections by the name of a connection string in the configuration, and holds the connections of the
    /// transaction that DbUtils started for the current request (or thread).
    /// </summary>
    internal static class Connections
    {
        private const string ScopeKey = "BaseClasses.Data.TransactionScope";
        private static readonly object CreateLock = new object();

        [ThreadStatic]
        private static Scope _threadScope;

        internal sealed class Scope
        {
            public int Depth;
            public readonly Dictionary<string, SqliteConnection> Open = new Dictionary<string, SqliteConnection>();
            public readonly Dictionary<string, SqliteTransaction> Transactions = new Dictionary<string, SqliteTransaction>();
        }

        internal static Scope Current
        {
            get
            {
                HttpContext http = HttpContext.Current;
                return http != null ? http.Items[ScopeKey] as Scope : _threadScope;
            }
            set
            {
                HttpContext http = HttpContext.Current;
                if (http != null) http.Items[ScopeKey] = value;
                else _threadScope = value;
            }
        }

        internal static ConnectionLease Acquire(string connectionName)
        {
            Scope scope = Current;
            if (scope == null) return new ConnectionLease(Open(connectionName), null, true);
            SqliteConnection conn;
            if (!scope.Open.TryGetValue(connectionName, out conn))
            {
                conn = Open(connectionName);
                scope.Open[connectionName] = conn;
                scope.Transactions[connectionName] = conn.BeginTransaction();
            }
            return new ConnectionLease(conn, scope.Transactions[connectionName], false);
        }

        /// <summary>Opens the named connection, creating its database file from the schema beside it when missing.</summary>
        internal static SqliteConnection Open(string connectionName)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[connectionName ?? ""];
            if (settings == null)
                throw new ConfigurationErrorsException("No connection string named '" + connectionName + "' is configured.");
            string cs = ExpandDataDirectory(settings.ConnectionString);
            EnsureDatabase(cs);
            SqliteConnection conn = new SqliteConnection(cs);
            conn.Open();
            using (SqliteCommand pragma = conn.CreateCommand())
            {
                pragma.CommandText = "PRAGMA foreign_keys = ON; PRAGMA busy_timeout = 10000;";
                pragma.ExecuteNonQuery();
            }
            return conn;
        }

        private static string ExpandDataDirectory(string cs)
        {
            if (cs.IndexOf("|DataDirectory|", StringComparison.OrdinalIgnoreCase) < 0) return cs;
            string dir = AppDomain.CurrentDomain.GetData("DataDirectory") as string;
            if (string.IsNullOrEmpty(dir))
                dir = HttpRuntime.AppDomainAppPath != null
                    ? Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data")
                    : AppDomain.CurrentDomain.BaseDirectory;
            return cs.Replace("|DataDirectory|", dir.TrimEnd('/', '\\') + Path.DirectorySeparatorChar);
        }

        private static void EnsureDatabase(string cs)
        {
            SqliteConnectionStringBuilder b = new SqliteConnectionStringBuilder(cs);
            string file = b.DataSource;
            if (string.IsNullOrEmpty(file) || file == ":memory:" || File.Exists(file)) return;
            string schema = Path.ChangeExtension(file, ".sql");
            if (!File.Exists(schema)) return;
            lock (CreateLock)
            {
                if (File.Exists(file)) return;
                string tmp = file + ".new";
                File.Delete(tmp);
                b.DataSource = tmp;
                using (SqliteConnection conn = new SqliteConnection(b.ConnectionString))
                {
                    conn.Open();
                    using (SqliteCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = File.ReadAllText(schema);
                        cmd.ExecuteNonQuery();
                    }
                }
                File.Move(tmp, file);
            }
        }
    }
}

namespace BaseClasses.Data.SqlProvider
{
    /// <summary>The adapter the generated XxxSqlTable classes derive from.</summary>
    public class DynamicSQLServerAdapter : BaseClasses.Data.MicrosoftDynamicSQLAdapter
    {
        public DynamicSQLServerAdapter()
        {
        }

        public DynamicSQLServerAdapter(string connectionName) : base(connectionName)
        {
        }
    }
}

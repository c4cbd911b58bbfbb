// Stand-in for SQL Server's connection that hands T-SQL on to MariaDB (through MySqlConnector).
using System;
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace SqlServerStandIn
{
    /// <summary>
    /// A DbConnection that LINQ to SQL takes for SQL Server (it reports a SQL Server 2008 version)
    /// while a MySqlConnection does the work. It reads a SQL Server style connection string:
    /// <c>Server=host,port;Database=dosibase;User ID=...;Password=...</c> (also <c>Data Source</c>,
    /// <c>Initial Catalog</c>, <c>UID</c>, <c>PWD</c>, <c>Connect Timeout</c>; other keys are ignored).
    /// A refused sign-in surfaces as MariaDB's own error (MySqlException "Access denied ...").
    /// </summary>
    public sealed class StandInConnection : DbConnection
    {
        private string connectionString = "";

        public StandInConnection() { }

        public StandInConnection(string connectionString) => ConnectionString = connectionString;

        internal MySqlConnection Inner { get; private set; } = new MySqlConnection();

        public override string ConnectionString
        {
            get => connectionString;
            // SqlConnection refuses a new connection string while it is open; here the inner
            // connection is disposed and replaced whatever its state.
            set
            {
                connectionString = value ?? "";
                Inner.StateChange -= ForwardStateChange;
                Inner.Dispose();
                Inner = new MySqlConnection(ToMariaDb(connectionString));
                Inner.StateChange += ForwardStateChange;
            }
        }

        /// <summary>Turns the SQL Server style connection string into MySqlConnector's.</summary>
        public static string ToMariaDb(string sqlServerConnectionString)
        {
            var source = new DbConnectionStringBuilder { ConnectionString = sqlServerConnectionString ?? "" };
            var target = new MySqlConnectionStringBuilder { Port = 3306 };
            // Keys not named below are skipped, whereas SqlConnection throws ArgumentException for
            // a keyword it does not support.
            foreach (string key in source.Keys)
            {
                string value = Convert.ToString(source[key]);
                switch (key.Replace(" ", "").ToLowerInvariant())
                {
                    case "server": case "datasource": case "address": case "addr": case "networkaddress":
                        string host = value.StartsWith("tcp:", StringComparison.OrdinalIgnoreCase) ? value.Substring(4) : value;
                        int comma = host.IndexOf(',');
                        if (comma >= 0)
                        {
                            target.Port = uint.Parse(host.Substring(comma + 1).Trim());
                            host = host.Substring(0, comma);
                        }
                        host = host.Split('\\')[0].Trim(); // a named instance has no meaning here
                        target.Server = host == "." || host == "(local)" || host == "" ? "127.0.0.1" : host;
                        break;
                    case "database": case "initialcatalog": target.Database = value; break;
                    case "userid": case "uid": case "user": case "username": target.UserID = value; break;
                    case "password": case "pwd": target.Password = value; break;
                    case "connecttimeout": case "connectiontimeout": case "timeout": target.ConnectionTimeout = uint.Parse(value); break;
                }
            }
            return target.ConnectionString;
        }

        private void ForwardStateChange(object sender, StateChangeEventArgs e) => OnStateChange(e);

        public override string Database => Inner.Database;
        public override string DataSource => Inner.DataSource;
        /// <summary>
        /// Fixed, whatever server answers and even while closed; SqlConnection reports the
        /// connected server's version and throws InvalidOperationException while closed.
        /// </summary>
        public override string ServerVersion => "10.00.1600";
        public override ConnectionState State => Inner.State;
        public override int ConnectionTimeout => Inner.ConnectionTimeout;

        public override void Open() => Inner.Open();
        public override void Close() => Inner.Close();
        public override void ChangeDatabase(string databaseName) => Inner.ChangeDatabase(databaseName);

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) =>
            new StandInTransaction(this, Inner.BeginTransaction(isolationLevel == IsolationLevel.Unspecified ? IsolationLevel.ReadCommitted : isolationLevel));

        protected override DbCommand CreateDbCommand() => new StandInCommand { Connection = this };

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class StandInTransaction : DbTransaction
    {
        private readonly StandInConnection connection;

        internal StandInTransaction(StandInConnection connection, MySqlTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        internal MySqlTransaction Inner { get; }
        protected override DbConnection DbConnection => connection;
        public override IsolationLevel IsolationLevel => Inner.IsolationLevel;
        public override void Commit() => Inner.Commit();
        public override void Rollback() => Inner.Rollback();

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }
}

// Stand-in for Microsoft SQL Server (databases SensorData and Midaus2004), which the calibrator
// reaches through LINQ to SQL and which is not on these machines: a connection string whose Data
// Source is a .sqlite file gives a DataContext over that SQLite file, with the T-SQL that LINQ to
// SQL emits adapted for SQLite. A missing file is made from the schema file of the same name with
// the extension .sql. Any other connection string goes to SQL Server as before.
using System;
using System.Data;
using System.Data.Common;
using System.Data.Linq;
using System.Data.SQLite;
using System.IO;
using System.Text.RegularExpressions;

namespace Oblador.SqlServer
{
    public static class LocalSqlServer
    {
        /// <summary>
        /// A relative file name is taken beside the program.
        /// </summary>
        public static DataContext Open(string connectionString)
        {
            var csb = new DbConnectionStringBuilder { ConnectionString = connectionString };
            object source;
            if (!csb.TryGetValue("Data Source", out source) || !source.ToString().EndsWith(".sqlite", StringComparison.OrdinalIgnoreCase))
                return new DataContext(connectionString);
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, source.ToString());
            var schema = Path.ChangeExtension(file, ".sql");
            var create = !File.Exists(file) && File.Exists(schema);
            var connection = new SQLiteConnection("Data Source=" + file);
            if (create)
            {
                connection.Open();
                using (var cmd = new SQLiteCommand(File.ReadAllText(schema), connection))
                    cmd.ExecuteNonQuery();
                connection.Close();
            }
            return new DataContext(new Connection(connection));
        }

        private sealed class Connection : DbConnection
        {
            private readonly SQLiteConnection inner;

            public Connection(SQLiteConnection inner)
            {
                this.inner = inner;
            }

            public override string ConnectionString { get { return inner.ConnectionString; } set { inner.ConnectionString = value; } }
            public override string Database { get { return inner.Database; } }
            public override string DataSource { get { return inner.DataSource; } }
            public override string ServerVersion { get { return inner.ServerVersion; } }
            public override ConnectionState State { get { return inner.State; } }
            public override void ChangeDatabase(string databaseName) { inner.ChangeDatabase(databaseName); }
            public override void Open() { inner.Open(); }
            public override void Close() { inner.Close(); }

            protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
            {
                return new Transaction(inner.BeginTransaction(isolationLevel), this);
            }

            protected override DbCommand CreateDbCommand()
            {
                return new Command(inner.CreateCommand(), this);
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                    inner.Dispose();
                base.Dispose(disposing);
            }
        }

        private sealed class Command : DbCommand
        {
            private readonly SQLiteCommand inner;
            private DbConnection connection;
            private Transaction transaction;

            public Command(SQLiteCommand inner, DbConnection connection)
            {
                this.inner = inner;
                this.connection = connection;
            }

            public override string CommandText { get; set; }
            public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
            public override CommandType CommandType { get { return inner.CommandType; } set { inner.CommandType = value; } }
            public override bool DesignTimeVisible { get; set; }
            public override UpdateRowSource UpdatedRowSource { get { return inner.UpdatedRowSource; } set { inner.UpdatedRowSource = value; } }
            protected override DbConnection DbConnection { get { return connection; } set { connection = value; } }
            protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }
            protected override DbTransaction DbTransaction
            {
                get { return transaction; }
                set { transaction = (Transaction)value; inner.Transaction = transaction == null ? null : transaction.Inner; }
            }
            public override void Cancel() { inner.Cancel(); }
            public override void Prepare() { }
            protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }

            public override int ExecuteNonQuery()
            {
                return Adapted().ExecuteNonQuery();
            }

            public override object ExecuteScalar()
            {
                return Adapted().ExecuteScalar();
            }

            protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
            {
                return Adapted().ExecuteReader(behavior);
            }

            /// <summary>
            /// An insert that reads back the generated Id and DateTime is a batch of two statements
            /// parted by a blank line, the second finding the row by SCOPE_IDENTITY().
            /// </summary>
            private SQLiteCommand Adapted()
            {
                inner.CommandText = Regex.Replace(CommandText, @"\n\s*\n(?=\S)", ";\n\n").Replace("SCOPE_IDENTITY()", "last_insert_rowid()");
                return inner;
            }
        }

        /// <summary>
        /// LINQ to SQL takes only a transaction whose Connection is the connection it was given.
        /// </summary>
        private sealed class Transaction : DbTransaction
        {
            private readonly DbConnection connection;

            public Transaction(SQLiteTransaction inner, DbConnection connection)
            {
                Inner = inner;
                this.connection = connection;
            }

            public SQLiteTransaction Inner { get; }
            public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }
            protected override DbConnection DbConnection { get { return connection; } }
            public override void Commit() { Inner.Commit(); }
            public override void Rollback() { Inner.Rollback(); }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                    Inner.Dispose();
                base.Dispose(disposing);
            }
        }
    }
}

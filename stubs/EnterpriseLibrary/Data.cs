// Stand-in for Enterprise Library's Data block (Microsoft.Practices.EnterpriseLibrary.Data), which no
// registry serves: only the members that BriroLor calls. It runs the commands on a SQLite file through
// Microsoft.Data.Sqlite in place of SQL Server.
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public static class DatabaseFactory
    {
        public static Database CreateDatabase(String name)
        {
            return new Database(ConfigurationManager.ConnectionStrings[name].ConnectionString);
        }
    }

    public class Database
    {
        private String _connectionString;

        internal Database(String connectionString)
        {
            _connectionString = connectionString;
        }

        public DbConnection CreateConnection()
        {
            return new DeferredSqliteConnection(_connectionString);
        }

        public int ExecuteNonQuery(DbCommand command)
        {
            using (DbConnection conn = CreateConnection())
            using (SqliteCommand sqlite = new SqliteCommand(command.CommandText, (SqliteConnection)conn))
            {
                foreach (DbParameter parameter in command.Parameters)
                {
                    sqlite.Parameters.AddWithValue(parameter.ParameterName, parameter.Value);
                }
                conn.Open();
                return sqlite.ExecuteNonQuery();
            }
        }

        // SQL Server takes no lock for a transaction that has run nothing; SQLite's BEGIN IMMEDIATE would.
        private class DeferredSqliteConnection : SqliteConnection
        {
            public DeferredSqliteConnection(String connectionString) : base(connectionString)
            {
            }

            public override SqliteTransaction BeginTransaction(IsolationLevel isolationLevel, Boolean deferred)
            {
                // The caller's deferred flag is ignored here, so every transaction starts
                // deferred.
                return base.BeginTransaction(isolationLevel, true);
            }
        }
    }
}

// Stand-in: a small Entity Framework 6 provider for SQLite, written for this project because no EF6
// provider that runs on both x86-64 and Arm is served (System.Data.SQLite's engine is x86-64 only).
// It takes the provider manifest and the SQL from System.Data.SQLite.EF6 (managed code alone: nothing
// native of it is loaded) and runs them through Microsoft.Data.Sqlite. It also creates the tables of
// the model, which Entity Framework's default initializer asks for on first use.
using Microsoft.Data.Sqlite;
using System;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.IO;
using System.Linq;
using System.Text;

namespace EF6Sqlite
{
    /// <summary>
    /// Named by App.config's codeConfigurationType; registers the provider under the invariant name
    /// that the connection string gives as providerName.
    /// </summary>
    public class SqliteConfiguration : DbConfiguration
    {
        public SqliteConfiguration()
        {
            SetProviderFactory("Microsoft.Data.Sqlite", SqliteFactory.Instance);
            SetProviderServices("Microsoft.Data.Sqlite", new SqliteProviderServices());
        }
    }

    public class SqliteProviderServices : DbProviderServices
    {
        private static readonly DbProviderServices Generator = (DbProviderServices)((IServiceProvider)System.Data.SQLite.EF6.SQLiteProviderFactory.Instance).GetService(typeof(DbProviderServices));

        // EF refuses an empty token; System.Data.SQLite's manifest reads its options from a connection string.
        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return connection.ConnectionString;
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return Generator.GetProviderManifest(manifestToken);
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            return new SqliteCommandDefinition(Generator.CreateCommandDefinition(providerManifest, commandTree));
        }

        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            return File.Exists(new SqliteConnectionStringBuilder(connection.ConnectionString).DataSource);
        }

        protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            using (SqliteConnection cnx = new SqliteConnection(connection.ConnectionString))
            {
                cnx.Open();
                new SqliteCommand(DbCreateDatabaseScript(null, storeItemCollection), cnx).ExecuteNonQuery();
            }
        }

        protected override string DbCreateDatabaseScript(string providerManifestToken, StoreItemCollection storeItemCollection)
        {
            StringBuilder script = new StringBuilder();
            foreach (EntitySet set in storeItemCollection.GetItems<EntityContainer>().SelectMany(c => c.BaseEntitySets.OfType<EntitySet>()))
            {
                var keys = set.ElementType.KeyMembers;
                bool identity = keys.Count == 1 && ((EdmProperty)keys[0]).StoreGeneratedPattern == StoreGeneratedPattern.Identity;
                var columns = set.ElementType.Properties.Select(p => "\"" + p.Name + "\" " + (identity && keys.Contains(p)
                    ? "INTEGER PRIMARY KEY AUTOINCREMENT"
                    : p.TypeName + (p.Nullable ? "" : " NOT NULL")));
                if (!identity)
                    columns = columns.Append("PRIMARY KEY (" + string.Join(", ", keys.Select(k => "\"" + k.Name + "\"")) + ")");
                script.AppendLine("CREATE TABLE \"" + (set.Table ?? set.Name) + "\" (" + string.Join(", ", columns) + ");");
            }
            return script.ToString();
        }

        /// <summary>
        /// Copies the generated command into a SqliteCommand. last_rows_affected() is defined only by
        /// System.Data.SQLite's engine; SQLite's own changes() gives the same count.
        /// </summary>
        private class SqliteCommandDefinition : DbCommandDefinition
        {
            private readonly DbCommandDefinition generated;

            public SqliteCommandDefinition(DbCommandDefinition generated)
            {
                this.generated = generated;
            }

            public override DbCommand CreateCommand()
            {
                DbCommand source = generated.CreateCommand();
                SqliteCommand command = new SqliteCommand(source.CommandText.Replace("last_rows_affected()", "changes()"));
                foreach (DbParameter p in source.Parameters)
                    command.Parameters.Add(new SqliteParameter { ParameterName = p.ParameterName, DbType = p.DbType, Direction = p.Direction, Value = p.Value });
                return command;
            }
        }
    }
}

// Stand-in for SQL Server: points EF6 at SQLite, whose served provider has no migration SQL
// generator of its own.
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace Stubs
{
    public class SqliteConfiguration : DbConfiguration
    {
        public const string InvariantName = "System.Data.SQLite";

        public SqliteConfiguration()
        {
            SetProviderFactory(InvariantName, SQLiteFactory.Instance);
            SetProviderServices(InvariantName, (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)));
            SetMigrationSqlGenerator(InvariantName, () => new SqliteMigrationSqlGenerator());
        }
    }
}

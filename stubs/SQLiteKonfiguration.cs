// Stand-in for SQL Server's side of EF6: points EF at SQLite (System.Data.SQLite.EF6) and at the
// migration SQL generator beside this file.
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite.EF6;

namespace Stubs
{
    public class SQLiteKonfiguration : DbConfiguration, IDbProviderFactoryResolver
    {
        public SQLiteKonfiguration()
        {
            SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            SetProviderServices("System.Data.SQLite.EF6", (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)));
            // This build's SQLite connection answers null for its ProviderFactory, so EF asks here.
            SetProviderFactoryResolver(this);
            SetMigrationSqlGenerator("System.Data.SQLite.EF6", () => new SQLiteMigrationSqlGenerator());
        }

        public DbProviderFactory ResolveProviderFactory(DbConnection connection)
        {
            return connection is EntityConnection ? (DbProviderFactory)EntityProviderFactory.Instance : SQLiteProviderFactory.Instance;
        }
    }
}

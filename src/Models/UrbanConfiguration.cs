namespace Urbans.Models
{
    using System.Data.Common;
    using System.Data.Entity;
    using System.Data.Entity.Core.Common;
    using System.Data.Entity.Infrastructure;
    using System.Data.SQLite;
    using System.Data.SQLite.EF6;

    // Runs the model on SQLite: this build of System.Data.SQLite gives EF no provider factory of its own.
    public class UrbanConfiguration : DbConfiguration, IDbProviderFactoryResolver
    {
        public UrbanConfiguration()
        {
            SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            // EF looks provider services up by invariant name, so this must be the same name as on
            // the line above.
            SetProviderServices("System.Data.SQLite.EF6", (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)));
            // A SQLiteConnection resolves to the SQLite factory. Every other connection falls back
            // to DbProviderFactories.
            SetProviderFactoryResolver(this);
        }

        public DbProviderFactory ResolveProviderFactory(DbConnection connection)
        {
            return connection is SQLiteConnection ? SQLiteProviderFactory.Instance : DbProviderFactories.GetFactory(connection);
        }
    }
}

// Stand-in for Hangfire.SqlServer's GlobalConfiguration.UseSqlServerStorage(nameOrConnectionString):
// no SQL Server runs here, so the jobs are kept by the served Hangfire.InMemory storage instead
// (lost when the application stops). The connection string name is not read.
using System;
using Hangfire.InMemory;

namespace Hangfire
{
    public static class SqlServerStorageStandInExtensions
    {
        /// <summary>
        /// Returns InMemoryStorage where Hangfire.SqlServer returns SqlServerStorage.
        /// </summary>
        public static IGlobalConfiguration<InMemoryStorage> UseSqlServerStorage(this IGlobalConfiguration configuration, string nameOrConnectionString)
        {
            if (configuration == null) throw new ArgumentNullException(nameof(configuration));
            if (nameOrConnectionString == null) throw new ArgumentNullException(nameof(nameOrConnectionString));
            return configuration.UseInMemoryStorage();
        }
    }
}

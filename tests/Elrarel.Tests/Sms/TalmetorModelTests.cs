/*
 * Builds the code-first model of DbTalmetorCustomizeEntities without a database. Each generic
 * property's element type is registered, Configure is applied, and the model is built and compiled
 * for a fixed SqlClient provider manifest. The test then checks the store-side shape of two entity
 * sets.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using Elrarel.Customize.Talmetor;
using Xunit;

namespace Elrarel.Tests.Sms
{
    public class TalmetorModelTests
    {
        [Fact]
        public void Talmetor_archive_model_builds_offline_with_its_three_links()
        {
            var builder = new DbModelBuilder();
            // Every generic property is taken to be an entity set, and its single type argument is
            // registered as an entity.
            foreach (var set in typeof(DbTalmetorCustomizeEntities).GetProperties().Where(p => p.PropertyType.IsGenericType))
                builder.RegisterEntityType(set.PropertyType.GetGenericArguments()[0]);
            DbTalmetorCustomizeEntities.Configure(builder);

            // Giving DbProviderInfo directly lets Build run without opening a connection.
            var model = builder.Build(new DbProviderInfo("System.Data.SqlClient", "2008"));
            model.Compile();

            // The store columns of BayganiElektoronik, in order, are the key followed by the three
            // link columns.
            var links = model.StoreModel.Container.GetEntitySetByName("BayganiElektoronik", false).ElementType.Properties.Select(p => p.Name);
            Assert.Equal(new[] { "Id", "MID", "PID", "IdFile" }, links);
            Assert.Equal("File_Bar", model.StoreModel.Container.GetEntitySetByName("File_Bar", false).Table);
        }
    }
}

/*
 * Builds the Entity Framework code-first model of ValsaVanEntities with no database connection. It
 * registers the entity type of each DbSet property and applies the context's own Configure. It
 * then checks the SQL Server store model for table names, keys and the absence of generated
 * columns.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using Elrarel.Customize.Fennodex;
using Xunit;

namespace Elrarel.Tests.Fennodex
{
    public class ValsaVanEntitiesModelTests
    {
        [Fact]
        public void Model_builds_and_compiles_offline_for_sql_server()
        {
            var builder = new DbModelBuilder();
            // Only properties typed DbSet<T> count, and their T is registered, so the builder sees
            // the same entity sets the context exposes.
            foreach (var dbSet in typeof(ValsaVanEntities).GetProperties().Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(DbSet<>)))
                builder.RegisterEntityType(dbSet.PropertyType.GetGenericArguments()[0]);
            ValsaVanEntities.Configure(builder);

            // Building against provider info instead of a connection keeps the test offline.
            // Compile then fails if the mappings cannot be turned into a working model.
            var model = builder.Build(new DbProviderInfo("System.Data.SqlClient", "2008"));
            model.Compile();

            var individual = model.StoreModel.Container.GetEntitySetByName("PersonIndividual", false);
            Assert.Equal("PersonIndividuals", individual.Table);
            Assert.Equal(new[] { "ApplicantId" }, individual.ElementType.KeyMembers.Select(m => m.Name));
            Assert.Equal("vwVehicle", model.StoreModel.Container.GetEntitySetByName("vwVehicle", false).Table);
            // A Discriminator column would come from an inheritance hierarchy, and an "_Id" column
            // from an association without a mapped foreign key property. Neither may appear in any
            // store entity set.
            Assert.DoesNotContain(model.StoreModel.Container.EntitySets.SelectMany(s => s.ElementType.Properties), p => p.Name == "Discriminator" || p.Name.EndsWith("_Id"));
        }
    }
}

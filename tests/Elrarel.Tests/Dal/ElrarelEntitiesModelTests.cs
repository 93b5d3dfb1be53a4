using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Linq;
using Elrarel.Web.DAL;
using Xunit;

namespace Elrarel.Tests.Dal
{
    /// <summary>
    /// Builds the EF model from the context's DbSets and its own Configure, with no database or
    /// connection.
    /// </summary>
    public class ElrarelEntitiesModelTests
    {
        // Types EF pulls into the model through navigation properties, beyond the DbSets.
        private const int EntitiesReachedOnlyByNavigation = 14;

        [Fact]
        public void Model_builds_and_compiles_offline_for_sql_server()
        {
            var builder = new DbModelBuilder();
            var dbSets = typeof(ElrarelEntities).GetProperties()
                .Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(DbSet<>))
                .ToList();
            foreach (var dbSet in dbSets)
            {
                // Registers each DbSet's entity type. Types reached only through navigation
                // properties join the model by themselves.
                builder.RegisterEntityType(dbSet.PropertyType.GetGenericArguments()[0]);
            }
            ElrarelEntities.Configure(builder);

            // Build validates every mapping (keys, associations); Compile turns it into the mapping views.
            var model = builder.Build(new DbProviderInfo("System.Data.SqlClient", "2008"));
            model.Compile();

            var entitySets = model.ConceptualModel.Container.EntitySets;
            // Adding a DbSet, or an entity reachable only by navigation, changes this total, so
            // the constant must follow.
            Assert.Equal(dbSets.Count + EntitiesReachedOnlyByNavigation, entitySets.Count);
            Assert.All(dbSets, p => Assert.Contains(entitySets, s => s.ElementType.Name == p.PropertyType.GetGenericArguments()[0].Name));
            // VoucherInformations must map into the voucher schema, not the default one.
            Assert.Equal("voucher", model.StoreModel.Container.GetEntitySetByName("VoucherInformations", false).Schema);
            // An association without a foreign-key property makes EF invent a column such as Regions_RegionId.
            Assert.Empty(model.ConceptualModel.AssociationTypes.Where(a => a.Constraint == null).Select(a => a.Name));
        }
    }
}

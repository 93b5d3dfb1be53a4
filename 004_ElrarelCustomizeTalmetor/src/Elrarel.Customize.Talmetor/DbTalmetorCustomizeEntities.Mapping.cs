using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Elrarel.Tests")]

namespace Elrarel.Customize.Talmetor
{
    /// <summary>
    /// The code-first mapping of the Talmetor archive database; the EDMX it was generated from is gone.
    /// </summary>
    public partial class DbTalmetorCustomizeEntities
    {
        /// <summary>
        /// The whole model configuration; internal so that tests can build the model offline.
        /// </summary>
        internal static void Configure(DbModelBuilder modelBuilder)
        {
            // The database-first model used the table names as they are.
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();

            // Id/ID are found by convention; sysdiagrams is keyed by diagram_id.
            modelBuilder.Entity<sysdiagrams>().HasKey(e => e.diagram_id);

            // BayganiElektoronik links a scanned file (IdFile) to a vehicle (MID) or a person (PID).
            modelBuilder.Entity<BayganiElektoronik>()
                .HasOptional(e => e.File_Bar)
                .WithMany(e => e.BayganiElektoronik)
                .HasForeignKey(e => e.IdFile);
            modelBuilder.Entity<BayganiElektoronik>()
                .HasOptional(e => e.Khodru_Bar)
                .WithMany(e => e.BayganiElektoronik)
                .HasForeignKey(e => e.MID);
            modelBuilder.Entity<BayganiElektoronik>()
                .HasOptional(e => e.Shakhs)
                .WithMany(e => e.BayganiElektoronik)
                .HasForeignKey(e => e.PID);
        }
    }
}

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Elrarel.Tests")]

namespace Elrarel.Customize.Fennodex
{
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;

    /// <summary>
    /// The code-first mapping of the ValsaVan (My Tehran) database, in place of the lost EDMX.
    /// Tables keep EF's plural names of the entity sets (Applicants, ApplicantVehicles, ...); the view is vwVehicle.
    /// </summary>
    public partial class ValsaVanEntities
    {
        /// <summary>
        /// The whole model configuration; internal so that tests can build the model offline.
        /// </summary>
        internal static void Configure(DbModelBuilder modelBuilder)
        {
            modelBuilder.Ignore<Elrarel.ValsaVanDBProxy.Models.FennodexViewVehicleModel>();

            // An applicant has at most one individual and one enterprise record, each found by its ApplicantId
            // (EF6 maps a one-to-zero-or-one association only on the dependent's key); Id stays an identity column.
            modelBuilder.Entity<PersonIndividual>().HasKey(e => e.ApplicantId);
            modelBuilder.Entity<PersonIndividual>().Property(e => e.Id).HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);
            modelBuilder.Entity<PersonIndividual>().Property(e => e.ApplicantId).HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            modelBuilder.Entity<PersonIndividual>().HasRequired(e => e.Applicant).WithOptional(e => e.PersonIndividual);

            modelBuilder.Entity<PersonEnterprise>().HasKey(e => e.ApplicantId);
            modelBuilder.Entity<PersonEnterprise>().Property(e => e.Id).HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity);
            modelBuilder.Entity<PersonEnterprise>().Property(e => e.ApplicantId).HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            modelBuilder.Entity<PersonEnterprise>().HasRequired(e => e.Applicant).WithOptional(e => e.PersonEnterprise);

            modelBuilder.Entity<vwVehicle>().ToTable("vwVehicle");
        }
    }
}

/*
 * Entity Framework context for the ValsaVan database. Its connection string comes from the config
 * entry named ValsaVanEntities, and it exposes sets for applicants, their vehicles and
 * notifications, persons, vehicle details and usages, and the vwVehicle view.
 */
namespace Elrarel.Customize.Fennodex
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public partial class ValsaVanEntities : DbContext
    {
        public ValsaVanEntities()
            : base("name=ValsaVanEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // All model setup goes through Configure, and the base OnModelCreating is not called
            // here.
            Configure(modelBuilder);
        }
    
        public virtual DbSet<Applicant> Applicants { get; set; }
        public virtual DbSet<ApplicantVehicle> ApplicantVehicles { get; set; }
        public virtual DbSet<PersonEnterprise> PersonEnterprises { get; set; }
        public virtual DbSet<PersonIndividual> PersonIndividuals { get; set; }
        public virtual DbSet<VehicleDetail> VehicleDetails { get; set; }
        public virtual DbSet<vwVehicle> vwVehicle { get; set; }
        public virtual DbSet<ApplicantNotify> ApplicantNotifies { get; set; }
        public virtual DbSet<VehicleUsage> VehicleUsages { get; set; }
    }
}

/*
 * Registers the freight-terminal tables on the shared context as fourteen DbSet properties, and
 * ConfigureTerminals sets the primary key of ten of them by hand. Those keys take effect only when
 * ConfigureTerminals is called with the model builder while the model is being built. After that,
 * the tables are queried and written through an ElrarelEntities instance.
 */
using System.Data.Entity;

namespace Elrarel.Web.DAL
{
    /// <summary>
    /// The freight-terminal tables that 023 Elrarel.Terminals reads and writes: terminals, transport companies
    /// and their store rooms and vehicles, customers and their addresses, cargoes, their carriers and invoice items.
    /// </summary>
    public partial class ElrarelEntities
    {
        public virtual DbSet<CargoCarrierMiddleDestinations> CargoCarrierMiddleDestinations { get; set; }
        public virtual DbSet<CargoCarriers> CargoCarriers { get; set; }
        public virtual DbSet<Cargoes> Cargoes { get; set; }
        public virtual DbSet<CargoInvoiceItems> CargoInvoiceItems { get; set; }
        public virtual DbSet<CargoInvoiceItemTypes> CargoInvoiceItemTypes { get; set; }
        public virtual DbSet<CargoPackings> CargoPackings { get; set; }
        public virtual DbSet<CargoTypes> CargoTypes { get; set; }
        public virtual DbSet<CustomerAddresses> CustomerAddresses { get; set; }
        public virtual DbSet<Customers> Customers { get; set; }
        public virtual DbSet<CustomerTypes> CustomerTypes { get; set; }
        public virtual DbSet<StoreRooms> StoreRooms { get; set; }
        public virtual DbSet<TCompanies> TCompanies { get; set; }
        public virtual DbSet<TCompanyVehicles> TCompanyVehicles { get; set; }
        public virtual DbSet<Terminals> Terminals { get; set; }

        /// <summary>Keys of the terminal tables whose key EF does not find by convention.</summary>
        private static void ConfigureTerminals(DbModelBuilder modelBuilder)
        {
            // EF6 takes a key by convention only from a property named Id or the class name plus
            // Id. These classes have plural names, so CargoCarrierMiddleDestinations would need
            // CargoCarrierMiddleDestinationsId, and the singular CargoCarrierMiddleDestinationId
            // must be named here. Without it, building the model fails because the entity has no
            // key.
            modelBuilder.Entity<CargoCarrierMiddleDestinations>().HasKey(e => e.CargoCarrierMiddleDestinationId);
            modelBuilder.Entity<CargoCarriers>().HasKey(e => e.CargoCarrierId);
            modelBuilder.Entity<Cargoes>().HasKey(e => e.CargoId);
            modelBuilder.Entity<CargoInvoiceItems>().HasKey(e => e.CargoInvoiceItemId);
            modelBuilder.Entity<CargoInvoiceItemTypes>().HasKey(e => e.CargoInvoiceItemTypeId);
            modelBuilder.Entity<CargoPackings>().HasKey(e => e.CargoPackingId);
            modelBuilder.Entity<CargoTypes>().HasKey(e => e.CargoTypeId);
            modelBuilder.Entity<CustomerAddresses>().HasKey(e => e.CustomerAddressId);
            modelBuilder.Entity<Customers>().HasKey(e => e.CustomerId);
            modelBuilder.Entity<CustomerTypes>().HasKey(e => e.CustomerTypeId);
        }
    }
}

/*
 * Defines the Entity Framework 6 context and entity classes for the picture database.
 * BayganiElektoronik rows link one file to a person (PID) and a vehicle (MID). OldPicsService
 * queries through those links to reach thumbnails and full images. Mapping for these classes is
 * applied in OnModelCreating by Configure.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace Elrarel.Customize.Talmetor
{
    /// <summary>
    /// Link row: PID matches Shakhs.ID, MID matches Khodru_Bar.ID and IdFile points at a File_Bar
    /// row, and any of them may be null.
    /// </summary>
    public class BayganiElektoronik
    {
        public int Id { get; set; }
        public Nullable<int> MID { get; set; }
        public Nullable<int> PID { get; set; }
        public Nullable<int> IdFile { get; set; }

        /// <summary>
        /// The services read these navigation properties inside LINQ projections, so Entity
        /// Framework turns them into joins in the SQL.
        /// </summary>
        public virtual File_Bar File_Bar { get; set; }
        public virtual Khodru_Bar Khodru_Bar { get; set; }
        public virtual Shakhs Shakhs { get; set; }
    }

    public partial class DbTalmetorCustomizeEntities : DbContext
    {
        /// <summary>
        /// The "name=" form makes Entity Framework take the connection string of that name from the
        /// application config.
        /// </summary>
        public DbTalmetorCustomizeEntities()
            : base("name=DbTalmetorCustomizeEntities")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Entity Framework calls this once per context type and caches the model it builds.
            Configure(modelBuilder);
        }

        public virtual DbSet<BayganiElektoronik> BayganiElektoronik { get; set; }
        public virtual DbSet<File_Bar> File_Bar { get; set; }
        public virtual DbSet<Khodru_Bar> Khodru_Bar { get; set; }
        public virtual DbSet<Shakhs> Shakhs { get; set; }
        public virtual DbSet<sysdiagrams> sysdiagrams { get; set; }
    }

    public partial class File_Bar
    {
        public File_Bar()
        {
            // Starting with an empty set lets code add links to a new File_Bar without a null
            // check.
            this.BayganiElektoronik = new HashSet<BayganiElektoronik>();
        }

        public int Id { get; set; }
        public Nullable<int> IdTosifMadrak { get; set; }
        public Nullable<int> Size { get; set; }
        /// <summary>
        /// Small image bytes, returned by the SmallPics lookups.
        /// </summary>
        public byte[] Tasvirak { get; set; }
        /// <summary>
        /// Full-size image bytes, returned only by LargPic.
        /// </summary>
        public byte[] FileTasvir { get; set; }
        public string NoeFormat { get; set; }

        public virtual ICollection<BayganiElektoronik> BayganiElektoronik { get; set; }
    }

    public partial class Khodru_Bar
    {
        public Khodru_Bar()
        {
            this.BayganiElektoronik = new HashSet<BayganiElektoronik>();
        }

        public int ID { get; set; }
        public string Type { get; set; }
        public string System { get; set; }
        public string Plaque { get; set; }
        public string MotorNo { get; set; }
        public string ChassisNo { get; set; }
        public string Color { get; set; }
        public string VIN { get; set; }
        /// <summary>
        /// The plate lookups match on this number, not on the Plaque string.
        /// </summary>
        public Nullable<int> PlateNo { get; set; }

        public virtual ICollection<BayganiElektoronik> BayganiElektoronik { get; set; }
    }

    public partial class Shakhs
    {
        public Shakhs()
        {
            this.BayganiElektoronik = new HashSet<BayganiElektoronik>();
        }

        public int ID { get; set; }
        /// <summary>
        /// Compared as an exact string with the national code the caller sends.
        /// </summary>
        public string Code { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Father { get; set; }
        /// <summary>
        /// Kept as text and passed to callers unchanged.
        /// </summary>
        public string BirthSHDate { get; set; }

        public virtual ICollection<BayganiElektoronik> BayganiElektoronik { get; set; }
    }

    public partial class sysdiagrams
    {
        /// <summary>
        /// This table has no navigation properties to the other entities.
        /// </summary>
        public string name { get; set; }
        public int principal_id { get; set; }
        public int diagram_id { get; set; }
        public Nullable<int> version { get; set; }
        public byte[] definition { get; set; }
    }
}

/*
 * Database-first Entity Framework context whose sets give the controllers table access.
 * Construction looks up the UrbanEntities connection string in configuration by name.
 */
namespace Urbans.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

    public partial class UrbanEntities : DbContext
    {
        public UrbanEntities()
            : base("name=UrbanEntities")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Model-first contexts take their mapping from the configured model metadata. Throwing
            // here stops the context from building a Code First model by convention.
            throw new UnintentionalCodeFirstException();
        }

        /// <summary>
        /// Each set maps one table; AccountController writes to the sign-in and login sets in a
        /// single transaction.
        /// </summary>
        public virtual DbSet<AppointmentDetail> AppointmentDetails { get; set; }
        public virtual DbSet<Booking> Bookings { get; set; }
        public virtual DbSet<Mst_Category> Mst_Category { get; set; }
        public virtual DbSet<Mst_LoginDetails> Mst_LoginDetails { get; set; }
        public virtual DbSet<Mst_ProviderDetails> Mst_ProviderDetails { get; set; }
        public virtual DbSet<Mst_ProviderSignin> Mst_ProviderSignin { get; set; }
        public virtual DbSet<Mst_Services> Mst_Services { get; set; }
        public virtual DbSet<Mst_UserSignin> Mst_UserSignin { get; set; }
    }
}

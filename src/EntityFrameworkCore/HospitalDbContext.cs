/*
 * Entity Framework Core context for the hospital data, bound to the connection string named
 * Hospital, with one set for each of six entities. Its model is built in two steps: the framework
 * base runs first, then ConfigureHospital maps each entity to its table and sets explicit keys
 * where needed.
 */
using Volo.Abp.Data;
using Volo.Abp.EntityFrameworkCore;
using QuaviNia.XTime.Hospital.Hospital;
using Microsoft.EntityFrameworkCore;

namespace QuaviNia.XTime.Hospital.EntityFrameworkCore
{
    [ConnectionStringName("Hospital")]
    public class HospitalDbContext : AbpDbContext<HospitalDbContext>, IHospitalDbContext
    {
        #region Entities from the modules

        
        public DbSet<Hospitals> Hospitals { get; set; }
        public DbSet<HospitalInfos> HospitalInfos { get; set; }
        public DbSet<HospitalCategories> HospitalCategories { get; set; }
        public DbSet<Doctors> Doctors { get; set; }
        public DbSet<DoctorInfos> DoctorInfos { get; set; }
        public DbSet<Departments> Departments { get; set; }
        
        #endregion

        public HospitalDbContext(DbContextOptions<HospitalDbContext> options)
            : base(options)
        {

        }

        protected override void OnModelCreating(ModelBuilder builder)
        {
            base.OnModelCreating(builder);
            // Runs after the base so the table names and keys it sets are applied on top of what
            // the base configured.
            builder.ConfigureHospital();
        }
    }
}

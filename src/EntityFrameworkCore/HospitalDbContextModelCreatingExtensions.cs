/*
 * Maps each hospital entity to a table whose name is a shared prefix plus the entity name, in a
 * shared schema, and applies the framework's conventional setup to each. Three entities get
 * explicit keys. HospitalInfos is keyed by HospitalId, DoctorInfos by DoctorId, and
 * HospitalCategories by the pair HospitalId and CategoryId. Hospitals, Doctors and Departments get
 * no explicit key here, so their keys come from convention.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.EntityFrameworkCore.Modeling;
using QuaviNia.XTime.Hospital.Hospital;

namespace QuaviNia.XTime.Hospital.EntityFrameworkCore
{
    public static class HospitalDbContextModelCreatingExtensions
    {
        public static void ConfigureHospital(this ModelBuilder builder)
        {
            // Throws at once on a null builder, before any entity is configured.
            Check.NotNull(builder, nameof(builder));
            
            builder.Entity<Hospitals>(b =>
            {
                // With a prefix of Hosp, for example, this table is named HospHospitals inside the
                // configured schema.
                b.ToTable(HospitalDbProperties.DbTablePrefix + "Hospitals", HospitalDbProperties.DbSchema);
                b.ConfigureByConvention();
            });
            
            
            builder.Entity<HospitalInfos>(b =>
            {
                b.ToTable(HospitalDbProperties.DbTablePrefix + "HospitalInfos", HospitalDbProperties.DbSchema);
                b.ConfigureByConvention();

                // The hospital id alone is the key, so a hospital can have at most one info row; a
                // second row with the same HospitalId is a duplicate key.
                b.HasKey(e => new { e.HospitalId });
            });
            
            
            builder.Entity<HospitalCategories>(b =>
            {
                b.ToTable(HospitalDbProperties.DbTablePrefix + "HospitalCategories", HospitalDbProperties.DbSchema);
                b.ConfigureByConvention();

                // Composite key: a hospital may have many categories, but each hospital and
                // category pair can appear only once.
                b.HasKey(e => new { e.HospitalId, e.CategoryId });
            });
            
            
            builder.Entity<Doctors>(b =>
            {
                b.ToTable(HospitalDbProperties.DbTablePrefix + "Doctors", HospitalDbProperties.DbSchema);
                b.ConfigureByConvention();
            });
            
            
            builder.Entity<DoctorInfos>(b =>
            {
                b.ToTable(HospitalDbProperties.DbTablePrefix + "DoctorInfos", HospitalDbProperties.DbSchema);
                b.ConfigureByConvention();

                // Same pattern as HospitalInfos: one info row per doctor, keyed by DoctorId alone.
                b.HasKey(e => new { e.DoctorId });
            });
            
            
            builder.Entity<Departments>(b =>
            {
                b.ToTable(HospitalDbProperties.DbTablePrefix + "Departments", HospitalDbProperties.DbSchema);
                b.ConfigureByConvention();
            });
            
            
        }
    }
}

/*
 * Abstraction over the hospital context with the same connection string name and the same six
 * sets. Repositories are built against it rather than the concrete class, and they receive the
 * context through IDbContextProvider.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Hospital.Hospital;
using Volo.Abp.Data;
using Volo.Abp.EntityFrameworkCore;

namespace QuaviNia.XTime.Hospital.EntityFrameworkCore;

[ConnectionStringName("Hospital")]
public interface IHospitalDbContext : IEfCoreDbContext
{
    #region Entities from the modules

    
    DbSet<Hospitals> Hospitals { get; set; }
    DbSet<HospitalInfos> HospitalInfos { get; set; }
    DbSet<HospitalCategories> HospitalCategories { get; set; }
    DbSet<Doctors> Doctors { get; set; }
    DbSet<DoctorInfos> DoctorInfos { get; set; }
    DbSet<Departments> Departments { get; set; }
    
    #endregion

}

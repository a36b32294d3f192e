using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using QuaviNia.XTime.Hospital.EntityFrameworkCore;
using System.Linq;

namespace QuaviNia.XTime.Hospital.Hospital;

/// <summary>
/// Repository for doctors keyed by Guid, built on the hospital context interface. WithDetailsAsync
/// takes the base queryable and routes it through IncludeDetails, so any related data loading for
/// doctors belongs in that extension.
/// </summary>
public class DoctorsRepository : EfCoreRepository<IHospitalDbContext, Doctors, Guid>, IDoctorsRepository
{
    public DoctorsRepository(IDbContextProvider<IHospitalDbContext> dbContextProvider)
        : base(dbContextProvider)
    {
    }

    public override async Task<IQueryable<Doctors>> WithDetailsAsync()
    {
        return (await GetQueryableAsync()).IncludeDetails();
    }
}

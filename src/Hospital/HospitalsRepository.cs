using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using QuaviNia.XTime.Hospital.EntityFrameworkCore;
using System.Linq;

namespace QuaviNia.XTime.Hospital.Hospital;

/// <summary>
/// Repository for hospitals keyed by Guid, built on the hospital context interface.
/// WithDetailsAsync takes the base queryable and passes it through IncludeDetails, so any related
/// data loading for hospitals belongs in that extension.
/// </summary>
public class HospitalsRepository : EfCoreRepository<IHospitalDbContext, Hospitals, Guid>, IHospitalsRepository
{
    public HospitalsRepository(IDbContextProvider<IHospitalDbContext> dbContextProvider)
        : base(dbContextProvider)
    {
    }

    public override async Task<IQueryable<Hospitals>> WithDetailsAsync()
    {
        return (await GetQueryableAsync()).IncludeDetails();
    }
}

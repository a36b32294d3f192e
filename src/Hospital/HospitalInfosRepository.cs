using System;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using QuaviNia.XTime.Hospital.EntityFrameworkCore;
using System.Linq;

namespace QuaviNia.XTime.Hospital.Hospital;

/// <summary>
/// Repository for hospital info rows, which have no Guid key type here; their key, HospitalId, is
/// set in the model configuration. WithDetailsAsync routes the base queryable through
/// IncludeDetails, the single place to add related data loading.
/// </summary>
public class HospitalInfosRepository : EfCoreRepository<IHospitalDbContext, HospitalInfos>, IHospitalInfosRepository
{
    public HospitalInfosRepository(IDbContextProvider<IHospitalDbContext> dbContextProvider)
        : base(dbContextProvider)
    {
    }

    public override async Task<IQueryable<HospitalInfos>> WithDetailsAsync()
    {
        return (await GetQueryableAsync()).IncludeDetails();
    }
}

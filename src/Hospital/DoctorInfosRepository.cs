using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using QuaviNia.XTime.Hospital.EntityFrameworkCore;
using System.Linq;

namespace QuaviNia.XTime.Hospital.Hospital;

/// <summary>
/// Repository for doctor info rows, which have no Guid key type here; their key, DoctorId, is set
/// in the model configuration. WithDetailsAsync passes the base queryable through IncludeDetails,
/// the single place to add related data loading.
/// </summary>
public class DoctorInfosRepository : EfCoreRepository<IHospitalDbContext, DoctorInfos>, IDoctorInfosRepository
{
    public DoctorInfosRepository(IDbContextProvider<IHospitalDbContext> dbContextProvider)
        : base(dbContextProvider)
    {
    }

    public override async Task<IQueryable<DoctorInfos>> WithDetailsAsync()
    {
        return (await GetQueryableAsync()).IncludeDetails();
    }
}

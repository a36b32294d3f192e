using System;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using QuaviNia.XTime.Hospital.EntityFrameworkCore;
using System.Linq;

namespace QuaviNia.XTime.Hospital.Hospital;

/// <summary>
/// Repository for hospital category links, which have no single key type here. Their key, the
/// HospitalId and CategoryId pair, comes from the model configuration. WithDetailsAsync passes the
/// base queryable through IncludeDetails, the single place to add related data loading.
/// </summary>
public class HospitalCategoriesRepository : EfCoreRepository<IHospitalDbContext, HospitalCategories>, IHospitalCategoriesRepository
{
    public HospitalCategoriesRepository(IDbContextProvider<IHospitalDbContext> dbContextProvider)
        : base(dbContextProvider)
    {
    }

    public override async Task<IQueryable<HospitalCategories>> WithDetailsAsync()
    {
        return (await GetQueryableAsync()).IncludeDetails();
    }
}

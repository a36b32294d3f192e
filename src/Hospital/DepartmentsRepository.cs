using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using QuaviNia.XTime.Hospital.EntityFrameworkCore;
using System.Linq;

namespace QuaviNia.XTime.Hospital.Hospital;

/// <summary>
/// Repository for departments keyed by Guid, working through the hospital context interface rather
/// than the concrete class. WithDetailsAsync takes the base queryable and passes it through
/// IncludeDetails, so any loading of related data for departments would be added in that extension.
/// </summary>
public class DepartmentsRepository : EfCoreRepository<IHospitalDbContext, Departments, Guid>, IDepartmentsRepository
{
    public DepartmentsRepository(IDbContextProvider<IHospitalDbContext> dbContextProvider)
        : base(dbContextProvider)
    {
    }

    public override async Task<IQueryable<Departments>> WithDetailsAsync()
    {
        return (await GetQueryableAsync()).IncludeDetails();
    }
}

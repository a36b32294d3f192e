/*
 * Module that registers the hospital context with dependency injection. It declares the hospital
 * domain, Site, identity and EF Core modules as dependencies, so those modules are loaded and
 * configured first. Each of the six entities is paired with its own repository class defined in
 * this project.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Identity.EntityFrameworkCore;
using Volo.Abp.Modularity;
using QuaviNia.XTime.Site.EntityFrameworkCore;
using QuaviNia.XTime.Site;
using Volo.Abp.Identity;
using QuaviNia.XTime.Hospital.Hospital;
using Volo.Abp.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace QuaviNia.XTime.Hospital.EntityFrameworkCore;

[DependsOn(
    typeof(HospitalDomainModule),
    typeof(AbpEntityFrameworkCoreModule),
    typeof(SiteDomainModule),
    typeof(SiteEntityFrameworkCoreModule),
    typeof(AbpIdentityEntityFrameworkCoreModule)
    )]
public class HospitalEntityFrameworkCoreModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // Each AddRepository pairing makes the named class the repository that is resolved for
        // that entity, in place of a generic one.
        context.Services.AddAbpDbContext<HospitalDbContext>(options =>
        {
            options.AddRepository<Hospitals, HospitalsRepository>();
            options.AddRepository<HospitalInfos, HospitalInfosRepository>();
            options.AddRepository<HospitalCategories, HospitalCategoriesRepository>();
            options.AddRepository<Doctors, DoctorsRepository>();
            options.AddRepository<DoctorInfos, DoctorInfosRepository>();
            options.AddRepository<Departments, DepartmentsRepository>();
        });
    }
}

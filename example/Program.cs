/*
 * Passes the raw arguments in as configuration, so --ConnectionStrings:Hospital=... and the bare
 * category Guids arrive in one array. Every repository comes from one DI scope and so, through the
 * scoped context provider, shares one HospitalDbContext. Owners are inserted first because their
 * generated Ids are what the detail and category rows reference.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.XTime.Hospital.EntityFrameworkCore;
using QuaviNia.XTime.Hospital.Hospital;
using Volo.Abp;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Modularity;

// The host's part: loads HospitalEntityFrameworkCoreModule on the SQLite file that ConnectionStrings:Hospital
// names, stores a hospital with its categories (the other arguments), a doctor and a department, and reads them back.
using var application = await AbpApplicationFactory.CreateAsync<ExampleModule>(options =>
    options.Configuration.CommandLineArgs = args);
// Builds the internal service provider and runs module initialization, so services are resolved
// only after this call.
await application.InitializeAsync();
using var scope = application.ServiceProvider.CreateScope();
var services = scope.ServiceProvider;
// Creates the tables from the model when the database has none; an existing file keeps its tables,
// so rows from earlier runs remain.
await services.GetRequiredService<HospitalDbContext>().Database.EnsureCreatedAsync();

var hospital = await services.GetRequiredService<IHospitalsRepository>().InsertAsync(new Hospitals());
var hospitalInfos = services.GetRequiredService<IHospitalInfosRepository>();
await hospitalInfos.InsertAsync(new HospitalInfos { HospitalId = hospital.Id });
var categories = services.GetRequiredService<IHospitalCategoriesRepository>();
// Arguments starting with -- are configuration. The rest must be Guids, or Guid.Parse throws after
// the hospital has already been saved.
foreach (var category in args.Where(a => !a.StartsWith("--")))
{
    await categories.InsertAsync(new HospitalCategories { HospitalId = hospital.Id, CategoryId = Guid.Parse(category) });
}
var doctor = await services.GetRequiredService<IDoctorsRepository>().InsertAsync(new Doctors());
var doctorInfos = services.GetRequiredService<IDoctorInfosRepository>();
await doctorInfos.InsertAsync(new DoctorInfos { DoctorId = doctor.Id });
var departments = services.GetRequiredService<IDepartmentsRepository>();
await departments.InsertAsync(new Departments());

// Counts are filtered by this run's ids because the file can hold rows from earlier runs; the
// department count is not filtered.
Console.WriteLine($"Hospital {hospital.Id}: " +
    $"{await (await categories.WithDetailsAsync()).CountAsync(c => c.HospitalId == hospital.Id)} categories, " +
    $"{await (await hospitalInfos.WithDetailsAsync()).CountAsync(i => i.HospitalId == hospital.Id)} detail row");
Console.WriteLine($"Doctor {doctor.Id}: {await (await doctorInfos.WithDetailsAsync()).CountAsync(i => i.DoctorId == doctor.Id)} detail row");
Console.WriteLine($"Departments: {await (await departments.WithDetailsAsync()).CountAsync()}");

[DependsOn(typeof(HospitalEntityFrameworkCoreModule))]
public class ExampleModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpDbContextOptions>(options =>
            options.Configure(c => c.DbContextOptions.UseSqlite(c.ConnectionString)));
    }
}

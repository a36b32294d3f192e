/*
 * Starts a full ABP application per test on a new temporary SQLite file and creates the schema
 * from the model. The tests check repository registration, key generation, the uniqueness of
 * detail and category rows, and table naming. xUnit builds a new instance for every test, so each
 * test gets its own file, which DisposeAsync removes. Get opens a new scope on every call, so each
 * repository call has its own DbContext and reads come from the database, not from entities still
 * tracked by an earlier insert.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.XTime.Hospital.EntityFrameworkCore;
using QuaviNia.XTime.Hospital.Hospital;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Modularity;
using Xunit;

namespace QuaviNia.XTime.Hospital.Tests;

[DependsOn(typeof(HospitalEntityFrameworkCoreModule))]
public class HospitalTestModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpDbContextOptions>(options =>
            options.Configure(c => c.DbContextOptions.UseSqlite(c.ConnectionString)));
    }
}

public class HospitalTests : IAsyncLifetime
{
    /// <summary>
    /// A random file name keeps test instances from sharing rows.
    /// </summary>
    private readonly string _database = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
    private IAbpApplicationWithInternalServiceProvider _application;

    public async Task InitializeAsync()
    {
        _application = await AbpApplicationFactory.CreateAsync<HospitalTestModule>(options =>
            options.Configuration.CommandLineArgs = new[] { $"--ConnectionStrings:Hospital=Data Source={_database}" });
        await _application.InitializeAsync();
        // Must run before any test touches a table, because the file starts without tables.
        await Get<HospitalDbContext>().Database.EnsureCreatedAsync();
    }

    public async Task DisposeAsync()
    {
        await _application.ShutdownAsync();
        _application.Dispose();
        File.Delete(_database);
    }

    // Each call takes a new scope, so each insert is saved through a context of its own.
    private T Get<T>()
    {
        return _application.ServiceProvider.CreateScope().ServiceProvider.GetRequiredService<T>();
    }

    [Fact]
    public void Each_repository_resolves_to_its_custom_class()
    {
        Resolves<IHospitalsRepository, Hospitals, HospitalsRepository>();
        Resolves<IHospitalInfosRepository, HospitalInfos, HospitalInfosRepository>();
        Resolves<IHospitalCategoriesRepository, HospitalCategories, HospitalCategoriesRepository>();
        Resolves<IDoctorsRepository, Doctors, DoctorsRepository>();
        Resolves<IDoctorInfosRepository, DoctorInfos, DoctorInfosRepository>();
        Resolves<IDepartmentsRepository, Departments, DepartmentsRepository>();
    }

    /// <summary>
    /// Checks that both the custom interface and the generic keyless IRepository of the entity
    /// resolve to the custom class; the second registration comes from AddRepository's interface
    /// loop.
    /// </summary>
    private void Resolves<TInterface, TEntity, TRepository>() where TEntity : class, IEntity
    {
        Assert.IsType<TRepository>(Get<TInterface>());
        Assert.IsType<TRepository>(Get<IRepository<TEntity>>());
    }

    [Fact]
    public async Task Hospitals_doctors_and_departments_are_stored_found_and_listed()
    {
        // Only the Guid-keyed entities are tested here; the detail entities use the keyless
        // repository form, which has no GetAsync.
        await StoresFindsAndLists<Hospitals, IHospitalsRepository>();
        await StoresFindsAndLists<Doctors, IDoctorsRepository>();
        await StoresFindsAndLists<Departments, IDepartmentsRepository>();
    }

    private async Task StoresFindsAndLists<TEntity, TRepository>()
        where TEntity : Entity<Guid>, new() where TRepository : IRepository<TEntity, Guid>
    {
        var first = await Get<TRepository>().InsertAsync(new TEntity());
        var second = await Get<TRepository>().InsertAsync(new TEntity());

        // A non-empty Id shows that EF Core generated the key on insert, since new TEntity()
        // leaves it at Guid.Empty.
        Assert.NotEqual(Guid.Empty, first.Id);
        Assert.NotEqual(first.Id, second.Id);
        // GetAsync runs on a fresh context, so the row is read back from the file.
        Assert.Equal(second.Id, (await Get<TRepository>().GetAsync(second.Id)).Id);
        // Both sides are sorted because neither the list nor the query promises a row order.
        var ids = new[] { first.Id, second.Id }.Order();
        Assert.Equal(ids, (await Get<TRepository>().GetListAsync()).Select(e => e.Id).Order());
        Assert.Equal(ids, (await Get<TRepository>().WithDetailsAsync()).AsEnumerable().Select(e => e.Id).Order());
    }

    [Fact]
    public async Task A_second_detail_row_for_the_same_owner_is_rejected()
    {
        var hospitalId = Guid.NewGuid();
        await Get<IHospitalInfosRepository>().InsertAsync(new HospitalInfos { HospitalId = hospitalId });
        // A second HospitalInfos row with the same HospitalId breaks its key and fails on save
        // with DbUpdateException.
        await Assert.ThrowsAsync<DbUpdateException>(() =>
            Get<IHospitalInfosRepository>().InsertAsync(new HospitalInfos { HospitalId = hospitalId }));
        // Single then proves that the failed insert left only the first row.
        Assert.Equal(hospitalId, (await Get<IHospitalInfosRepository>().WithDetailsAsync()).Single().HospitalId);

        var doctorId = Guid.NewGuid();
        await Get<IDoctorInfosRepository>().InsertAsync(new DoctorInfos { DoctorId = doctorId });
        await Assert.ThrowsAsync<DbUpdateException>(() =>
            Get<IDoctorInfosRepository>().InsertAsync(new DoctorInfos { DoctorId = doctorId }));
        Assert.Equal(doctorId, (await Get<IDoctorInfosRepository>().WithDetailsAsync()).Single().DoctorId);
    }

    [Fact]
    public async Task A_hospital_holds_many_categories_but_each_pair_once()
    {
        var hospitalId = Guid.NewGuid();
        var categoryIds = new[] { Guid.NewGuid(), Guid.NewGuid() }.Order().ToArray();
        foreach (var categoryId in categoryIds)
        {
            await Get<IHospitalCategoriesRepository>().InsertAsync(new HospitalCategories { HospitalId = hospitalId, CategoryId = categoryId });
        }

        // The loop above showed that two categories for one hospital are accepted; repeating a
        // stored pair fails on the composite key.
        await Assert.ThrowsAsync<DbUpdateException>(() => Get<IHospitalCategoriesRepository>().InsertAsync(
            new HospitalCategories { HospitalId = hospitalId, CategoryId = categoryIds[0] }));
        var stored = (await Get<IHospitalCategoriesRepository>().WithDetailsAsync()).AsEnumerable();
        Assert.Equal(categoryIds, stored.Where(c => c.HospitalId == hospitalId).Select(c => c.CategoryId).Order());
    }

    [Fact]
    public void Each_entity_maps_to_its_prefixed_table_in_the_schema()
    {
        var dbContext = Get<HospitalDbContext>();
        var entityTypes = new[] { typeof(Hospitals), typeof(HospitalInfos), typeof(HospitalCategories), typeof(Doctors), typeof(DoctorInfos), typeof(Departments) };
        foreach (var entityType in entityTypes.Select(dbContext.Model.FindEntityType))
        {
            // For example, Hospitals must map to HospitalHospitals with the default prefix, and
            // the schema must stay null.
            Assert.Equal(HospitalDbProperties.DbTablePrefix + entityType.ClrType.Name, entityType.GetTableName());
            Assert.Equal(HospitalDbProperties.DbSchema, entityType.GetSchema());
        }

        // EF Core maps a scalar SqlQueryRaw result from a column named Value, hence the alias.
        // Comparing the sorted lists shows that the file holds exactly the six mapped tables and
        // no others.
        var tables = dbContext.Database.SqlQueryRaw<string>("SELECT name AS Value FROM sqlite_master WHERE type = 'table'").ToList();
        Assert.Equal(entityTypes.Select(t => HospitalDbProperties.DbTablePrefix + t.Name).Order(), tables.Order());
    }

    [Fact]
    public void ConfigureHospital_rejects_a_null_builder()
    {
        // ConfigureHospital is expected to check its builder argument before using it.
        Assert.Throws<ArgumentNullException>(() => HospitalDbContextModelCreatingExtensions.ConfigureHospital(null));
    }
}

// Stand-in for Volo.Abp.EntityFrameworkCore, which the NuGet registry here does not serve: the DbContext base,
// its registration on a named connection string, one context a DI scope, and repositories on EF Core's DbSet.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.Data;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Modularity;

namespace Volo.Abp.EntityFrameworkCore
{
    public interface IEfCoreDbContext
    {
        DbSet<TEntity> Set<TEntity>() where TEntity : class;

        Task<int> SaveChangesAsync(CancellationToken cancellationToken = default);
    }

    public abstract class AbpDbContext<TDbContext> : DbContext, IEfCoreDbContext, ITransientDependency
        where TDbContext : DbContext
    {
        protected AbpDbContext(DbContextOptions<TDbContext> options)
            : base(options)
        {
        }
    }

    public interface IDbContextProvider<TDbContext>
    {
        Task<TDbContext> GetDbContextAsync();
    }

    /// <summary>Hands out one context for each DI scope.</summary>
    public class ScopedDbContextProvider<TDbContext> : IDbContextProvider<TDbContext>
    {
        private readonly IServiceProvider _serviceProvider;
        private TDbContext _dbContext;

        public ScopedDbContextProvider(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        /// <summary>
        /// Gives one context per DI scope and uses no unit of work. ABP's own provider ties the
        /// context to the current unit of work instead.
        /// </summary>
        public Task<TDbContext> GetDbContextAsync()
        {
            _dbContext ??= _serviceProvider.GetRequiredService<TDbContext>();
            return Task.FromResult(_dbContext);
        }
    }

    public class AbpDbContextConfigurationContext
    {
        public string ConnectionString { get; set; }

        public DbContextOptionsBuilder DbContextOptions { get; set; }
    }

    public class AbpDbContextOptions
    {
        internal Action<AbpDbContextConfigurationContext> ConfigureAction { get; private set; }

        /// <summary>The host application picks the database provider here.</summary>
        public void Configure(Action<AbpDbContextConfigurationContext> action)
        {
            ConfigureAction = action;
        }
    }

    public class AbpDbContextRegistrationOptions
    {
        private readonly IServiceCollection _services;

        public AbpDbContextRegistrationOptions(IServiceCollection services)
        {
            _services = services;
        }

        /// <summary>Registers TRepository as IRepository of TEntity and, where it implements one, with its key.</summary>
        public void AddRepository<TEntity, TRepository>()
            where TEntity : class, IEntity
            where TRepository : IRepository<TEntity>
        {
            foreach (var service in typeof(TRepository).GetInterfaces())
            {
                if (service == typeof(IRepository<TEntity>) ||
                    service.IsGenericType && service.GetGenericTypeDefinition() == typeof(IRepository<,>))
                {
                    _services.AddTransient(service, typeof(TRepository));
                }
            }
        }
    }

    public static class AbpEfCoreServiceCollectionExtensions
    {
        public static IServiceCollection AddAbpDbContext<TDbContext>(
            this IServiceCollection services,
            Action<AbpDbContextRegistrationOptions> optionsBuilder)
            where TDbContext : DbContext
        {
            optionsBuilder(new AbpDbContextRegistrationOptions(services));
            services.AddTransient(serviceProvider =>
            {
                var name = typeof(TDbContext).GetCustomAttribute<ConnectionStringNameAttribute>().Name;
                var context = new AbpDbContextConfigurationContext
                {
                    ConnectionString = serviceProvider.GetRequiredService<IConfiguration>().GetConnectionString(name),
                    DbContextOptions = new DbContextOptionsBuilder<TDbContext>()
                };
                // Without a prior Configure call, ConfigureAction is null and this throws
                // NullReferenceException. ABP throws an AbpException asking for configuration.
                serviceProvider.GetRequiredService<IOptions<AbpDbContextOptions>>().Value.ConfigureAction(context);
                return (DbContextOptions<TDbContext>)context.DbContextOptions.Options;
            });
            return services;
        }
    }

    public class AbpEntityFrameworkCoreModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            context.Services.AddScoped(typeof(IDbContextProvider<>), typeof(ScopedDbContextProvider<>));
        }
    }
}

namespace Volo.Abp.EntityFrameworkCore.Modeling
{
    public static class AbpEntityTypeBuilderExtensions
    {
        /// <summary>
        /// ABP maps audit, soft-delete, concurrency and extra-property members here; the Hospital entities
        /// carry none of them, so there is nothing to map.
        /// </summary>
        public static void ConfigureByConvention(this EntityTypeBuilder b)
        {
        }
    }
}

namespace Volo.Abp.Domain.Repositories.EntityFrameworkCore
{
    public abstract class EfCoreRepository<TDbContext, TEntity> : IRepository<TEntity>, ITransientDependency
        where TDbContext : IEfCoreDbContext
        where TEntity : class, IEntity
    {
        private readonly IDbContextProvider<TDbContext> _dbContextProvider;

        protected EfCoreRepository(IDbContextProvider<TDbContext> dbContextProvider)
        {
            _dbContextProvider = dbContextProvider;
        }

        protected Task<TDbContext> GetDbContextAsync()
        {
            return _dbContextProvider.GetDbContextAsync();
        }

        public async Task<TEntity> InsertAsync(TEntity entity)
        {
            var dbContext = await GetDbContextAsync();
            dbContext.Set<TEntity>().Add(entity);
            // Saves on every insert. ABP's InsertAsync saves only when autoSave is true or when
            // the unit of work completes.
            await dbContext.SaveChangesAsync();
            return entity;
        }

        public async Task<List<TEntity>> GetListAsync()
        {
            return await (await GetQueryableAsync()).ToListAsync();
        }

        public async Task<IQueryable<TEntity>> GetQueryableAsync()
        {
            return (await GetDbContextAsync()).Set<TEntity>();
        }

        /// <summary>
        /// Returns the bare set. ABP's version also applies default includes configured through
        /// AbpEntityOptions.
        /// </summary>
        public virtual Task<IQueryable<TEntity>> WithDetailsAsync()
        {
            return GetQueryableAsync();
        }
    }

    public abstract class EfCoreRepository<TDbContext, TEntity, TKey> : EfCoreRepository<TDbContext, TEntity>, IRepository<TEntity, TKey>
        where TDbContext : IEfCoreDbContext
        where TEntity : class, IEntity<TKey>
    {
        protected EfCoreRepository(IDbContextProvider<TDbContext> dbContextProvider)
            : base(dbContextProvider)
        {
        }

        public async Task<TEntity> GetAsync(TKey id)
        {
            // A missing id throws KeyNotFoundException here, where ABP throws
            // EntityNotFoundException.
            return await (await GetDbContextAsync()).Set<TEntity>().FindAsync(id)
                ?? throw new KeyNotFoundException($"There is no {typeof(TEntity).Name} with id {id}.");
        }
    }
}

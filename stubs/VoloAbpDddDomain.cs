// Stand-in for Volo.Abp.Ddd.Domain (entities and repository interfaces), which the NuGet registry here does not serve.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Volo.Abp.Domain.Entities
{
    public interface IEntity
    {
    }

    public interface IEntity<TKey> : IEntity
    {
        TKey Id { get; }
    }

    public abstract class Entity : IEntity
    {
    }

    public abstract class Entity<TKey> : Entity, IEntity<TKey>
    {
        // EF Core gives a new Guid key its value on insert.
        public TKey Id { get; protected set; }
    }
}

namespace Volo.Abp.Domain.Repositories
{
    using Volo.Abp.Domain.Entities;

    public interface IRepository<TEntity> where TEntity : class, IEntity
    {
        /// <summary>Adds the entity and saves it at once.</summary>
        Task<TEntity> InsertAsync(TEntity entity);

        Task<List<TEntity>> GetListAsync();

        Task<IQueryable<TEntity>> GetQueryableAsync();

        Task<IQueryable<TEntity>> WithDetailsAsync();
    }

    public interface IRepository<TEntity, TKey> : IRepository<TEntity> where TEntity : class, IEntity<TKey>
    {
        /// <summary>Throws when no row has that id.</summary>
        Task<TEntity> GetAsync(TKey id);
    }
}

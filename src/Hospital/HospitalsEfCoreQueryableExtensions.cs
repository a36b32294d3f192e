using System.Linq;

namespace QuaviNia.XTime.Hospital.Hospital;

/// <summary>
/// Extension that shapes hospital queries for WithDetailsAsync; whether include is true or false,
/// it returns the query it was given unchanged.
/// </summary>
public static class HospitalsEfCoreQueryableExtensions
{
    public static IQueryable<Hospitals> IncludeDetails(this IQueryable<Hospitals> queryable, bool include = true)
    {
        if (!include)
        {
            return queryable;
        }

        return queryable;
    }
}

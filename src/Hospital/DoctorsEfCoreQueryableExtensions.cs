using System.Linq;

namespace QuaviNia.XTime.Hospital.Hospital;

/// <summary>
/// Extension that shapes doctor queries for WithDetailsAsync; whether include is true or false, it
/// returns the query unchanged.
/// </summary>
public static class DoctorsEfCoreQueryableExtensions
{
    public static IQueryable<Doctors> IncludeDetails(this IQueryable<Doctors> queryable, bool include = true)
    {
        if (!include)
        {
            return queryable;
        }

        return queryable;
    }
}

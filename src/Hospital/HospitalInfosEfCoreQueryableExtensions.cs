using System.Linq;

namespace QuaviNia.XTime.Hospital.Hospital;

/// <summary>
/// Extension that shapes hospital info queries for WithDetailsAsync; whether include is true or
/// false, it returns the query it was given unchanged.
/// </summary>
public static class HospitalInfosEfCoreQueryableExtensions
{
    public static IQueryable<HospitalInfos> IncludeDetails(this IQueryable<HospitalInfos> queryable, bool include = true)
    {
        if (!include)
        {
            return queryable;
        }

        return queryable;
    }
}

using System.Linq;

namespace QuaviNia.XTime.Hospital.Hospital;

/// <summary>
/// Extension that shapes hospital category queries for WithDetailsAsync; whether include is true or
/// false, it returns the query it was given unchanged.
/// </summary>
public static class HospitalCategoriesEfCoreQueryableExtensions
{
    public static IQueryable<HospitalCategories> IncludeDetails(this IQueryable<HospitalCategories> queryable, bool include = true)
    {
        if (!include)
        {
            return queryable;
        }

        return queryable;
    }
}

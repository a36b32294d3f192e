/*
 * Extension that shapes department queries for WithDetailsAsync; whether include is true or false,
 * it returns the query it was given unchanged.
 */
using System.Linq;

namespace QuaviNia.XTime.Hospital.Hospital;

public static class DepartmentsEfCoreQueryableExtensions
{
    public static IQueryable<Departments> IncludeDetails(this IQueryable<Departments> queryable, bool include = true)
    {
        if (!include)
        {
            return queryable;
        }

        return queryable;
    }
}

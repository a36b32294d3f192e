/*
 * Extension that shapes doctor info queries for WithDetailsAsync; whether include is true or
 * false, it returns the query it was given unchanged.
 */
using System.Linq;

namespace QuaviNia.XTime.Hospital.Hospital;

public static class DoctorInfosEfCoreQueryableExtensions
{
    public static IQueryable<DoctorInfos> IncludeDetails(this IQueryable<DoctorInfos> queryable, bool include = true)
    {
        if (!include)
        {
            return queryable;
        }

        return queryable;
    }
}

// Stand-in for the product's Site module, which is not in this source: plain modules that let the Hospital
// module's [DependsOn] load; the Hospital module calls nothing of theirs.
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.Site
{
    public class SiteDomainModule : AbpModule
    {
    }
}

namespace QuaviNia.XTime.Site.EntityFrameworkCore
{
    public class SiteEntityFrameworkCoreModule : AbpModule
    {
    }
}

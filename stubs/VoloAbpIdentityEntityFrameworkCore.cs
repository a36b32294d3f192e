// Stand-in for Volo.Abp.Identity.EntityFrameworkCore, which the NuGet registry here does not serve. User and sign-in
// management is not rebuilt: this module only lets the Hospital module's [DependsOn] load.
using Volo.Abp.Modularity;

namespace Volo.Abp.Identity.EntityFrameworkCore;

public class AbpIdentityEntityFrameworkCoreModule : AbpModule
{
}

using Xunit;

namespace JalvaRen.Middleware.Tests.Part008
{
    /// <summary>
    /// The config and DB helpers are process-wide singletons (SystemSetConfigHelper, SystemCacheHelper,
    /// BaseAppConfigHelper) over files in the base directory, so these tests run one at a time.
    /// </summary>
    [CollectionDefinition("Part008 shared state", DisableParallelization = true)]
    public class Part008Collection
    {
    }
}

/*
 * Creates the scheduler config store and a default cacher whose SchedulerJobs list is read from
 * the store at construction, then Load registers both in ObjectFactory. Load does not create the
 * LightScheduler; that comes from the cacher's InitializeLightScheduler.
 */
using BRARAVEL.Api;
using BRARAVEL.Api.Core;
using BRARAVEL.Api.Core.Scheduler;
using BRARAVEL.Core.Scheduler.Config;

namespace BRARAVEL.Core.Scheduler;

public class SchedulerLoader : Loader
{
    private readonly SchedulerCacher schedulerCacher;
    private readonly SchedulerConfigStore schedulerConfigStore;

    public override string Name => "[Core-Scheduler] 定时调度加载器";

    public SchedulerLoader()
    {
        schedulerConfigStore = new SchedulerConfigStoreImpl();
        schedulerCacher = new SchedulerCacherDefault
        {
            SchedulerJobs = schedulerConfigStore.QuerySchedulerJobs()
        };
    }

    public override Loader Load()
    {
        ObjectFactory.Register<SchedulerConfigStore>(schedulerConfigStore);
        ObjectFactory.Register<SchedulerCacher>(schedulerCacher);

        return this;
    }
}

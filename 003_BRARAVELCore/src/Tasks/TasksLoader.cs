/*
 * When loaded, registers a new task token manager and a latch monitor with the default 5000 ms
 * interval. The loader's Start and Stop drive the monitor's timer, and Unload disposes it.
 */
using BRARAVEL.Api;
using BRARAVEL.Api.Common.Tasks;
using BRARAVEL.Api.Core;

namespace BRARAVEL.Core.Tasks;

public class TasksLoader : Loader
{
    private readonly LatchTaskMonitorDefault latchTaskMonitor = new();

    public override string Name => "[Core-Tasks] Tasks加载器";

    public override Loader Load()
    {
        ObjectFactory.Register<TaskTokenManager>(new TaskTokenManagerDefault());
        ObjectFactory.Register<LatchTaskMonitor>(latchTaskMonitor);
        
        return this;
    }

    public override void Start() => latchTaskMonitor.Start();

    public override void Stop() => latchTaskMonitor.Stop();

    public override void Unload() => latchTaskMonitor.Dispose();
}

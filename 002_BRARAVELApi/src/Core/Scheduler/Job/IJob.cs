/*
 * Scheduled job contract with a key, a name, a default cron expression and an Execute method
 * taking a JobContext.
 */
namespace BRARAVEL.Api.Core.Scheduler.Job
{
    public interface IJob
    {
        string JobKey { get;}
        string JobName { get;}
        string DefaultCron { get;}
        void Execute(JobContext context);
    }
}

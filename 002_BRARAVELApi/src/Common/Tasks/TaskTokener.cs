/*
 * Keeps one process-wide TaskToken per integer id so worker threads and controlling code share
 * pause, resume, stop and cancellation state. Every lookup by id goes through GetTaskToken, which
 * creates a token on first use, so an id never registered before still gets a token. Workers call
 * SetWaitPoint and IsCancelled inside their loops, while controllers call Pause, Resume or Stop
 * for one id or for every registered id.
 */
using System.Collections.Concurrent;

namespace BRARAVEL.Api.Common.Tasks
{
    public class TaskTokener
    {
        /// <summary>
        /// 任务的标识集合，每个任务执行的方法的内部都应该包含这些标识
        /// </summary>
        private static readonly ConcurrentDictionary<int, TaskToken> taskTokens = new ConcurrentDictionary<int, TaskToken>();

        public static TaskToken Add(int id)
        {
            // Adding an id that already exists cancels the old token and replaces it in one step,
            // so workers still holding the old token see it cancelled and the id is never missing.
            TaskToken taskToken = new TaskToken { Id = id };
            taskTokens.AddOrUpdate(id, taskToken, (k, token) => { token?.Cancel(); return taskToken; });
            return taskToken;
        }

        /// <summary>
        /// Renews every registered token: each existing id gets a new token, and the one it
        /// replaces is cancelled, so workers still holding old tokens see cancellation.
        /// </summary>
        public static void AddAll()
        {
            foreach (int taskTokenId in taskTokens.Keys)
            {
                TaskToken taskToken = GetTaskToken(taskTokenId);
                if (taskToken == null)
                    continue;

                Add(taskTokenId);
            }
        }

        /// <summary>
        /// 获取任务标识，不存在时先添加
        /// </summary>
        public static TaskToken GetTaskToken(int id)
        {
            if (!taskTokens.ContainsKey(id))
            {
                // The check-then-add is not atomic; a token added meanwhile by another thread is
                // replaced.
                Add(id);
            }
            return taskTokens[id];
        }

        /// <summary>
        /// The id overloads here and below never pass null, because GetTaskToken creates the token
        /// when it is missing.
        /// </summary>
        public static void SetWaitPoint(int id) => SetWaitPoint(GetTaskToken(id));

        /// <summary>
        /// 子线程需要暂停时就调用该方法
        /// </summary>
        public static void SetWaitPoint(TaskToken taskToken)
        {
            if (taskToken == null) return;
            taskToken.SetWaitPoint();
        }

        public static bool IsCancelled(int id) => IsCancelled(GetTaskToken(id));

        /// <summary>
        /// 子线程内部需要每隔一段时间调用该方法来获取自己是否已经被取消了
        /// </summary>
        public static bool IsCancelled(TaskToken taskToken)
        {
            // A null token counts as cancelled, so a worker polling it stops instead of running
            // unchecked.
            if (taskToken == null) return true;
            return taskToken.IsCancelled();
        }

        public static void Pause(int id) => Pause(GetTaskToken(id));

        public static void Pause(TaskToken taskToken)
        {
            if (taskToken == null) return;
            taskToken.Pause();
        }

        /// <summary>
        /// The loop walks a copy of the keys taken when Keys is read, so ids added during the loop
        /// are not paused.
        /// </summary>
        public static void PauseAll()
        {
            foreach (int taskTokenId in taskTokens.Keys)
            {
                Pause(taskTokenId);
            }
        }

        public static void Resume(int id) => Resume(GetTaskToken(id));

        public static void Resume(TaskToken taskToken)
        {
            if (taskToken == null) return;
            taskToken.Resume();
        }

        public static void ResumeAll()
        {
            foreach (int taskTokenId in taskTokens.Keys)
            {
                Resume(taskTokenId);
            }
        }

        public static void Stop(int id) => Stop(GetTaskToken(id));

        public static void Stop(TaskToken taskToken)
        {
            if (taskToken == null) return;
            taskToken.Stop();
        }

        public static void StopAll()
        {
            foreach (int taskTokenId in taskTokens.Keys)
            {
                Stop(taskTokenId);
            }
        }
    }
}

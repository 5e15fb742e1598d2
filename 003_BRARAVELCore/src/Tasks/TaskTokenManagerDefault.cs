/*
 * Keeps one TaskToken per integer id in a concurrent dictionary and forwards control calls to it.
 * Per-id calls go through TryGet, which throws ArgumentException for an unknown id rather than
 * returning null, while the All calls act on whatever tokens are present. GetOrCreate reuses a
 * live token but swaps in a fresh Ready one when the stored token is Stopped. Destroy cancels and
 * removes a token, then calls OnTokenRemoved.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using BRARAVEL.Api.Common.Tasks;

namespace BRARAVEL.Core.Tasks;

public class TaskTokenManagerDefault : TaskTokenManager
{
    private readonly ConcurrentDictionary<int, TaskToken> taskTokens = new();

    public override TaskToken TryGet(int id)
    {
        var flag = taskTokens.TryGetValue(id, out var taskToken);
        if (flag) return taskToken;

        throw new ArgumentException($"Get TaskToken[{id}] 不存在");
    }

    public override List<TaskToken> GetAll()
    {
        return taskTokens.Values.ToList();
    }

    public override TaskToken GetOrCreate(int id)
    {
        // Fast path: a stored token that is not Stopped is returned without building a new one.
        if (taskTokens.TryGetValue(id, out var result))
        {
            if (result.State != TaskTokenState.Stopped)
            {
                return result;
            }
        }

        var newToken = new TaskToken
        {
            Id = id,
            State = TaskTokenState.Ready
        };

        // Another thread may have stored a live token meanwhile; that one is kept and returned,
        // and only a new token raises TokenCreated.
        var added = taskTokens.AddOrUpdate(id, newToken, (k, oldToken) => oldToken.State != TaskTokenState.Stopped ? oldToken : newToken);
        // Reference equality tells whether newToken went in. It also holds when a Stopped token
        // was replaced, so that case reports a creation too.
        if (added == newToken) OnTokenCreated(added);
        return added;
    }

    public override bool IsStopping(int id)
    {
        return TryGet(id).IsStopping();
    }

    public override bool IsPaused(int id)
    {
        return TryGet(id).IsPaused();
    }

    public override void Pause(int id)
    {
        TryGet(id).Pause();
    }

    public override void PauseAll()
    {
        // Enumerating a ConcurrentDictionary does not throw when tokens are added or removed
        // meanwhile, so such tokens may or may not be reached.
        foreach (var item in taskTokens)
        {
            item.Value.Pause();
        }
    }

    public override void Restart(int id)
    {
        TryGet(id).Restart();
    }

    public override void RestartAll()
    {
        foreach (var item in taskTokens)
        {
            item.Value.Restart();
        }
    }

    public override void Resume(int id)
    {
        TryGet(id).Resume();
    }

    public override void ResumeAll()
    {
        foreach (var item in taskTokens)
        {
            item.Value.Resume();
        }
    }

    public override void SetWaitPoint(int id)
    {
        TryGet(id).SetWaitPoint();
    }

    public override void Stop(int id)
    {
        TryGet(id).Stop();
    }

    public override void Destroy(int id)
    {
        var taskToken = TryGet(id);
        taskToken?.Cancel();

        // If another thread removed the id after TryGet, TryRemove fails and no removal is
        // reported.
        var flag = taskTokens.TryRemove(id, out var _);
        if (flag) OnTokenRemoved(taskToken);
    }

    public override void StopAll()
    {
        foreach (var item in taskTokens)
        {
            item.Value.Stop();
        }
    }
}

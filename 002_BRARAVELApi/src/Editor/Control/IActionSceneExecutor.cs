/*
 * Runs a named action scene starting from a given part index, or re-runs one part, and reports the
 * outcome as a result object.
 */
using BRARAVEL.Api.Editor.Models;

namespace BRARAVEL.Api.Editor.Control
{
    /// <summary>
    /// 动作场景执行器：从指定片段开始运行场景，或重试单个片段
    /// </summary>
    public interface IActionSceneExecutor
    {
        ActionSceneExecResult RunScene(string sceneName, int startFrom);

        ActionPartExecResult RetryPart(string sceneName, int partIndex);
    }
}

/*
 * Outcome values for a whole scene and for a single part: success, failure, or a global stop.
 */
namespace BRARAVEL.Api.Editor.Enum
{
    /// <summary>
    /// 场景执行结果
    /// </summary>
    public enum ActionSceneResult
    {
        Success,
        Failed,
        GlobalStop
    }

    /// <summary>
    /// 场景片段执行结果
    /// </summary>
    public enum ActionPartResult
    {
        Success,
        Failed,
        GlobalStop
    }
}

namespace BRARAVEL.Api.Common.Tasks
{
    /// <summary>
    /// 锁存模式: OpenMode 与 OR 同值（检查非 0 即锁存），CloseMode 与 AND 同值（检查为 0 即锁存）
    /// </summary>
    public enum LatchMode
    {
        CloseMode = 0,
        AND = CloseMode,
        OpenMode = 1,
        OR = OpenMode
    }
}

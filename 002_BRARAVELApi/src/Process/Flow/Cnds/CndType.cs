namespace BRARAVEL.Api.Process.Flow.Cnds
{
    /// <summary>
    /// 条件类型
    /// </summary>
    public enum CndType : int
    {
        /// <summary>
        /// 叶子类型 满足一个最小条件
        /// </summary>
        Leaf = 0,
        /// <summary>
        /// 与
        /// </summary>
        And = 1,
        /// <summary>
        /// 或
        /// </summary>
        Or = 2,
        /// <summary>
        /// 非
        /// </summary>
        Not = 3
    }
}

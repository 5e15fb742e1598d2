namespace BRARAVEL.Api.Produce.Record
{
    /// <summary>
    /// 产品编码匹配类型
    /// </summary>
    public enum ProductCodeMatchType
    {
        /// <summary>
        /// 以指定字符串开头
        /// </summary>
        StartsWith,

        /// <summary>
        /// 以指定字符串结尾
        /// </summary>
        EndsWith,

        /// <summary>
        /// 包含指定字符串
        /// </summary>
        Contains,

        /// <summary>
        /// 完全相等
        /// </summary>
        Equals
    }
}

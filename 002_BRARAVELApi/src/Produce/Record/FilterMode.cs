namespace BRARAVEL.Api.Produce.Record
{
    /// <summary>
    /// 筛选模式
    /// </summary>
    public enum FilterMode
    {
        /// <summary>
        /// 月
        /// </summary>
        Month = 1,

        /// <summary>
        /// 天
        /// </summary>
        Day = 2,

        /// <summary>
        /// 月加编码
        /// </summary>
        MonthAndCode = 3,
    }
}

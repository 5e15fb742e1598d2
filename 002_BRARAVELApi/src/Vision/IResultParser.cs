namespace BRARAVEL.Api.Vision
{
    /// <summary>
    /// 视觉结果解析
    /// </summary>
    public interface IResultParser<T>
    {
        /// <summary>
        /// 解析结果
        /// </summary>
        /// <param name="t"></param>
        /// <param name="resultMsg"></param>
        void Parse(ref T t, string resultMsg);
    }
}

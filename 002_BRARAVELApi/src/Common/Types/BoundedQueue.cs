namespace BRARAVEL.Api.Common.Types
{
    /// <summary>
    /// 定长队列：先进先出，满时丢弃最旧的元素
    /// </summary>
    public class BoundedQueue<T>
    {
    }
}

using BRARAVEL.Api.Motion.Model;

namespace BRARAVEL.Api.Motion.Driver
{
    /// <summary>
    /// 驱动数据缓存解析
    /// </summary>
    public interface IMotionDriverParser
    {
        /// <summary>
        /// The driver the cache methods read from. Set it before any Cache call.
        /// </summary>
        IMotionDriver MotionDriver { get; set; }
        /// <summary>
        /// 缓存对点位数据
        /// </summary>
        /// <param name="motionIO"></param>
        void CacheDio(MotionIO motionIO);
        /// <summary>
        /// Refreshes every mapped input and output point into the cache that reads with fromCache
        /// true return.
        /// </summary>
        void CacheDioAll();
        /// <summary>
        /// Refreshes every analog input into the cache.
        /// </summary>
        void CacheADAll();
        /// <summary>
        /// 缓存轴数据
        /// </summary>
        /// <param name="motionAxis"></param>
        void CacheAxis(MotionAxis motionAxis);
        /// <summary>
        /// Refreshes every axis status into the cache in one pass.
        /// </summary>
        void CacheAxisAll();
    }
}

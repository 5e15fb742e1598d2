using System.Collections.Generic;

namespace BRARAVEL.Api.Core.Exceptions
{
    /// <summary>
    /// Looks up configuration from the Exceptions list by exception, code or type. When cloned is
    /// set, the caller gets a copy it can change without altering the cached entry. What a missing
    /// match returns is up to the implementation.
    /// </summary>
    public abstract class ExceptionCacher
    {
        /// <summary>
        /// 异常配置列表
        /// </summary>
        public List<ExceptionConfig> Exceptions { get; set; }

        /// <summary>
        /// 根据异常类型获取异常配置。
        /// </summary>
        /// <param name="exceptionBase">异常基类</param>
        /// <returns>异常配置类</returns>
        public abstract ExceptionConfig GetExceptionConfig(ExceptionBase exceptionBase);

        /// <summary>
        /// 根据异常代码获取异常配置
        /// </summary>
        /// <param name="code">异常代码</param>
        /// <param name="cloned">是否copy配置项</param>
        /// <returns>异常配置类</returns>
        public abstract ExceptionConfig GetExceptionConfig(string code,bool cloned = false);

        /// <summary>
        /// 根据异常类型获取异常配置
        /// </summary>
        /// <param name="type">异常类型</param>
        /// <param name="cloned">是否copy配置项</param>
        /// <returns>异常配置类</returns>
        public abstract ExceptionConfig GetExceptionConfig(int type, bool cloned = false);

        /// <summary>
        /// 获取异常实体类视图
        /// </summary>
        /// <param name="exceptionBase">异常基类</param>
        /// <returns>异常实体类视图</returns>
        public abstract ExceptionViewData GetExceptionShow(ExceptionBase exceptionBase);
    }
}

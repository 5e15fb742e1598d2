/*
 * Abstract source from which derived stores load the full list of exception configurations.
 */
using System.Collections.Generic;

namespace BRARAVEL.Api.Core.Exceptions
{
    public abstract class ExceptionConfigStore
    {
        /// <summary>
        /// 查询异常配置列表
        /// </summary>
        /// <returns>异常配置项</returns>
        public abstract List<ExceptionConfig> QueryExceptions();
    }
}

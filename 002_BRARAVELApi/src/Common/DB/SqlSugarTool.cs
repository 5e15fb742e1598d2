/*
 * Opens SqlSugar clients on two SQLite files in the application's base directory, one for
 * configuration and one for runtime data. Every call creates a new client, so callers keep their
 * own instance.
 */
using System;
using System.IO;
using SqlSugar;

namespace BRARAVEL.Api.Common.DB
{
    /// <summary>
    /// 数据库入口：配置库与运行库为程序目录下的两个 SQLite 文件，每次调用返回一个新的客户端
    /// </summary>
    public static class SqlSugarTool
    {
        /// <summary>
        /// Built from the base directory on every access, not from the working directory.
        /// </summary>
        private static string ConfigDbFile => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BRARAVEL_Config.db");

        private static string RuntimeDbFile => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BRARAVEL_Runtime.db");

        public static SqlSugarClient GetConfigDB()
        {
            return new SqlSugarClient($"Data Source={ConfigDbFile}");
        }

        public static SqlSugarClient GetRuntimeDB()
        {
            return new SqlSugarClient($"Data Source={RuntimeDbFile}");
        }
    }
}

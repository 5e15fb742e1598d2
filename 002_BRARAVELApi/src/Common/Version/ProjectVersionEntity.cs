/*
 * SqlSugar-mapped project version row with an auto-increment key; VersionControl orders these rows
 * by CommitTime, newest first.
 */
using System;
using SqlSugar;

namespace BRARAVEL.Api.Common.Version
{
    [SugarTable("BRARAVEL_VERSION_PROJECT")]
    public class ProjectVersionEntity
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true, IsNullable = false)]
        public int Id { get; set; }

        /// <summary>
        /// 主程序集构建时间，可用此时间判断版本
        /// </summary>
        public DateTime CommitTime { get; set; }

        /// <summary>
        /// Program构建版本信息
        /// </summary>
        public string MainAssemblyVersion { get; set; }
    }
}

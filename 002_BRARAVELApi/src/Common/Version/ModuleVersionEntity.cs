/*
 * SqlSugar-mapped row describing one module build: its project link, Git commit details, file
 * version and references, with Id as an auto-increment primary key. Two read-only properties
 * derive display text from CommitHash and CommitTime.
 */
using System;
using SqlSugar;

namespace BRARAVEL.Api.Common.Version
{
    [SugarTable("BRARAVEL_VERSION_MODULE")]
    public class ModuleVersionEntity
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }

        /// <summary>
        /// 关联到ProjectVersion表的ID
        /// </summary>
        public int ProjectId { get; set; }

        /// <summary>
        /// 模块名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 完整的Git提交哈希值
        /// </summary>
        public string CommitHash { get; set; }

        /// <summary>
        /// 短的Git提交哈希值（通常为前7个字符）
        /// </summary>
        public string CommitHashShort
        {
            get
            {
                // A hash of seven or more characters is cut to its first seven; a shorter hash, an
                // empty string or null is returned unchanged.
                return !string.IsNullOrEmpty(CommitHash) && CommitHash.Length >= 7
                    ? CommitHash.Substring(0, 7)
                    : CommitHash;
            }
        }

        /// <summary>
        /// 分支名称
        /// </summary>
        public string Branch { get; set; }

        /// <summary>
        /// 提交作者
        /// </summary>
        public string Author { get; set; }

        /// <summary>
        /// 提交时间
        /// </summary>
        public DateTime CommitTime { get; set; }

        /// <summary>
        /// 提交消息
        /// </summary>
        public string CommitMessage { get; set; }

        /// <summary>
        /// 构建版本信息，由提交时间和短哈希组成
        /// </summary>
        public string DisplayVersion
        {
            get
            {
                // Unlike CommitHashShort, a hash under seven characters or a missing hash becomes
                // the literal "unknown".
                string shortHash = !string.IsNullOrEmpty(CommitHash) && CommitHash.Length >= 7
                    ? CommitHash.Substring(0, 7)
                    : "unknown";
                // The result is twelve digits for two-digit year, month, day, hour, minute and
                // second, then a dot and the short hash, so a five-character hash gives the twelve
                // digits followed by ".unknown".
                return (CommitTime).ToString("yyMMddHHmmss") + "." + shortHash;
            }
        }

        /// <summary>
        ///AssemblyFileVersion
        /// </summary>
        public string AssemblyFileVersion { get; set; }

        /// <summary>
        /// 引用列表
        /// </summary>
        [SugarColumn(IsNullable = true)]
        public string References { get; set; }
    }
}

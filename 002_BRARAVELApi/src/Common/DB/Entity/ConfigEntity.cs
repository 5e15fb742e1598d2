/*
 * Base for config-table entities. Id is the primary key and is not an identity column, so callers
 * must assign it. Code, Name and Note are nullable columns.
 */
using SqlSugar;

namespace BRARAVEL.Api.Common.DB.Entity
{
    /// <summary>
    /// 配置表实体基类：主键与通用列
    /// </summary>
    public class ConfigEntity
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = false)]
        public long Id { get; set; }

        [SugarColumn(IsNullable = true)]
        public string Code { get; set; }

        [SugarColumn(IsNullable = true)]
        public string Name { get; set; }

        [SugarColumn(IsNullable = true)]
        public string Note { get; set; }
    }
}

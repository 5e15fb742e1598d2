/*
 * Reads exception configs from the config database. The constructor creates or updates the common
 * and extended tables. QueryExceptions converts each table's rows to ExceptionConfig with that
 * table's own converter and returns the common rows followed by the extended ones.
 */
using System.Collections.Generic;
using System.Linq;
using BRARAVEL.Api.Common.DB;
using BRARAVEL.Api.Core.Exceptions;
using BRARAVEL.Core.Exceptions.Config.Converter;
using BRARAVEL.Core.Exceptions.Config.Entity;
using SqlSugar;

namespace BRARAVEL.Common.Exceptions.Config;

/// <summary>
/// 异常配置持久化实现（SQLite）：通用表与扩展表的配置合并返回。
/// 新的配置库先建表；表中的行由机台配置写入。
/// </summary>
public class ExceptionConfigStoreImpl : ExceptionConfigStore
{
    private readonly SqlSugarClient dbClient = SqlSugarTool.GetConfigDB();
    private readonly IModelConverter<ExceptionConfig, ExceptionEntity> commonConverter = new ExceptionCommonConverter();
    private readonly IModelConverter<ExceptionConfig, ExceptionExEntity> exConverter = new ExceptionExConverter();

    public ExceptionConfigStoreImpl()
    {
        dbClient.CodeFirst.InitTables<ExceptionEntity>();
        dbClient.CodeFirst.InitTables<ExceptionExEntity>();
    }

    public override List<ExceptionConfig> QueryExceptions()
    {
        // Each table is ordered by Id on its own. The extended rows are appended rather than
        // merged by Id, so a code found in both tables appears twice, with the common row first.
        var configs = dbClient.Queryable<ExceptionEntity>().OrderBy("Id").ToList().Select(commonConverter.ConvertTM).ToList();
        configs.AddRange(dbClient.Queryable<ExceptionExEntity>().OrderBy("Id").ToList().Select(exConverter.ConvertTM));
        return configs;
    }
}

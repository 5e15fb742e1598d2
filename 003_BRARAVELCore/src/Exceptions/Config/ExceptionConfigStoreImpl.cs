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
/// 新的配置库先建表，并写入程序自身抛出的异常的默认配置。
/// </summary>
public class ExceptionConfigStoreImpl : ExceptionConfigStore
{
    private readonly SqlSugarClient dbClient = SqlSugarTool.GetConfigDB();
    private readonly IModelConverter<ExceptionConfig, ExceptionEntity> commonConverter = new ExceptionCommonConverter();
    private readonly IModelConverter<ExceptionConfig, ExceptionExEntity> exConverter = new ExceptionExConverter();

    /// <summary>
    /// Code, Type, Name, Group, Level, CanRetry, CanIgnore, CanAbort.
    /// Level 4 stops all, 2 pauses all, 1 pauses the station, 0 notifies.
    /// </summary>
    private static readonly object[][] Defaults =
    {
        new object[] { "V006", 512, "磁盘空间不足", "Process", 2, 1, 1, 0 },
        new object[] { null, 513, "站点复位失败", "Process", 4, 0, 0, 1 },
        new object[] { null, 514, "站点启动失败", "Process", 4, 0, 0, 1 },
        new object[] { null, 516, "动作中断", "Process", 1, 1, 1, 1 },
        new object[] { null, 769, "动作场景加载失败", "Editor", 4, 0, 0, 1 },
        new object[] { null, 784, "动作场景执行异常", "Editor", 1, 1, 1, 1 },
        new object[] { null, 1153, "视觉初始化失败", "Vision", 4, 0, 0, 1 },
        new object[] { null, 1154, "视觉连接失败", "Vision", 2, 1, 0, 1 },
        new object[] { null, 1156, "视觉接收超时", "Vision", 2, 1, 0, 1 },
        new object[] { null, 1160, "视觉结果异常", "Vision", 1, 1, 1, 1 },
        new object[] { null, 1168, "视觉拍照失败", "Vision", 1, 1, 1, 1 },
        new object[] { null, 1184, "视觉数据解析异常", "Vision", 1, 1, 1, 1 },
        new object[] { null, 1, "运动卡打开失败", "Motion", 4, 0, 0, 1 },
        new object[] { null, 2, "运动卡初始化失败", "Motion", 4, 0, 0, 1 },
        new object[] { null, 256, "急停按下", "Motion", 4, 0, 0, 1 },
        new object[] { null, 384, "轴报警", "Motion", 4, 0, 0, 1 },
        new object[] { null, 385, "轴使能失败", "Motion", 4, 1, 0, 1 },
        new object[] { null, 386, "轴正限位", "Motion", 2, 1, 0, 1 },
        new object[] { null, 387, "轴负限位", "Motion", 2, 1, 0, 1 },
        new object[] { null, 388, "轴原点异常", "Motion", 2, 1, 0, 1 },
        new object[] { null, 392, "轴检测失败", "Motion", 2, 1, 1, 1 },
        new object[] { null, 393, "轴运动超时", "Motion", 2, 1, 0, 1 },
        new object[] { null, 396, "轴回原超时", "Motion", 2, 1, 0, 1 },
        new object[] { null, 416, "轴运动不安全", "Motion", 2, 1, 0, 1 },
        new object[] { null, 460, "气缸检测失败", "Motion", 1, 1, 1, 1 },
        new object[] { null, 480, "气缸动作不安全", "Motion", 2, 1, 0, 1 },
    };

    public ExceptionConfigStoreImpl()
    {
        dbClient.CodeFirst.InitTables<ExceptionEntity>();
        dbClient.CodeFirst.InitTables<ExceptionExEntity>();
        if (dbClient.Queryable<ExceptionEntity>().Count() == 0)
        {
            dbClient.Insertable(Defaults.Select((d, i) => new ExceptionEntity
            {
                Id = i + 1,
                Code = (string)d[0],
                Type = (int)d[1],
                Name = (string)d[2],
                Group = (string)d[3],
                Level = (short)(int)d[4],
                CanRetry = (short)(int)d[5],
                CanIgnore = (short)(int)d[6],
                CanAbort = (short)(int)d[7]
            }).ToList()).ExecuteCommand();
        }
    }

    public override List<ExceptionConfig> QueryExceptions()
    {
        var configs = dbClient.Queryable<ExceptionEntity>().OrderBy("Id").ToList().Select(commonConverter.ConvertTM).ToList();
        configs.AddRange(dbClient.Queryable<ExceptionExEntity>().OrderBy("Id").ToList().Select(exConverter.ConvertTM));
        return configs;
    }
}

/*
 * Columns that every sharded table row must expose: id, update time, product code and station
 * index.
 */
using System;

namespace BRARAVEL.Api.Produce.Model
{
    /// <summary>
    /// 分表表结构
    /// </summary>
    public interface IShardingEntity
    {
        int Id { get; set; }
        DateTime UpdateTime { get; set; }
        string ProductCode { get; set; }
        short StationIndex { get; set; }
    }
}

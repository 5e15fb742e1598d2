/*
 * Describes one production run as stored in the database. UpdateTime also selects the monthly
 * table the row lives in, and VisionImageCount is derived from the stored JSON list of image
 * paths.
 */
using Newtonsoft.Json;
using BRARAVEL.Api.Common.DB;
using BRARAVEL.Api.Produce.Model;
using SqlSugar;
using System;
using System.ComponentModel;
using System.Linq;

namespace BRARAVEL.Api.Produce.Record
{
    /// <summary>
    /// The base table name; ProductionRecordService maps the entity to a per-month table with a
    /// yyyyMM suffix.
    /// </summary>
    [SugarTable("Production_Run_Data")]
    public class ProductionRunRecord : IShardingEntity
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        [DisplayName("Id"), Description("Id")]
        public int Id { get; set; }

        [DisplayName("产品码"), Description("产品码")]
        public string ProductCode { get; set; }

        [DisplayName("工位号"), Description("工位号")]
        public short StationIndex { get; set; }

        [DisplayName("入料时间"), Description("入料时间")]
        public DateTime LoadInTime { get; set; }

        [DisplayName("出料时间"), Description("出料时间")]
        public DateTime UnloadTime { get; set; }

        [DisplayName("配方Id"), Description("配方Id")]
        public long RecipeId { get; set; }

        [DisplayName("扣线1压力值"), Description("扣线1压力值")]
        public string Press1Data { get; set; }

        [DisplayName("扣线2压力值"), Description("扣线2压力值")]
        public string Press2Data { get; set; }

        [DisplayName("视觉检测结果"), Description("视觉检测结果")]
        public short VisionDetectResult { get; set; }

        [DisplayName("视觉图片存储目录"), Description("视觉图片存储目录")]
        public string VisionStorage {  get; set; }

        /// <summary>
        /// Parsed on each read from VisionStorage as a JSON string array. Empty, null or a JSON
        /// null gives 0, two entries give 2, and malformed JSON throws.
        /// </summary>
        [DisplayName("视觉图片数量"), Description("视觉图片数量")]
        public int VisionImageCount => string.IsNullOrEmpty(this.VisionStorage) ? 0 : (JsonConvert.DeserializeObject<string[]>(this.VisionStorage)?.Count() ?? 0);

        /// <summary>
        /// Set to local time at construction, so a record inserted without changing it goes into
        /// the current month's table.
        /// </summary>
        [DisplayName("更新数据库时间"), Description("更新数据库时间")]
        public DateTime UpdateTime { get; set; } = DateTime.Now;

    }
}

using System;

namespace BRARAVEL.Api.Core.Exceptions
{
    /// <summary>
    /// 描述异常基础信息
    /// </summary>
    public class ExceptionBase : Exception
    {
        /// <summary>
        /// 异常类别
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 异常码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 异常级别
        /// </summary>
        public short Level { get; set; }

        /// <summary>
        /// 异常详情
        /// </summary>
        public string Detail { get; set; }

        /// <summary>
        /// 异常提示
        /// </summary>
        public string Tips { get; set; }

        /// <summary>
        /// 发生异常的站点编号
        /// </summary>
        public int StationId { get; set; }

        /// <summary>
        /// 发生时间
        /// </summary>
        public DateTime EncounterTime { get; set; }

        /// <summary>
        /// 重试
        /// </summary>
        public Func<bool> RetryAction { get; set; }

        /// <summary>
        /// 忽略
        /// </summary>
        public Action IgnoreAction { get; set; }

        /// <summary>
        /// 中断
        /// </summary>
        public Action AbortAction { get; set; }

        /// <summary>
        /// This replaces the base output, so the stack trace is not included. Tips, StationId,
        /// EncounterTime and the actions are left out as well.
        /// </summary>
        public override string ToString()
        {
            return
                $"Code: [{Code}], Type: [{Type}], Level: {Level}, Detail: {Detail}, Message: {Message}, Source: {Source}";
        }
    }
}

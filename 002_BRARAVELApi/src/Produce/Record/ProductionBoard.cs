/*
 * Holds one shared ProductionRecord for a production display and a command that resets its
 * counters. Instance() creates the board on first use and returns that same board afterwards.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using System.Windows;

namespace BRARAVEL.Api.Produce.Record
{
    // 产能面板
    public class ProductionBoard
    {
        private static ProductionBoard instance;
        public DelegateCommand ClearDataCommand { set; get; }  // 清除数据命令
        
        /// <summary>
        ///  生产记录
        /// </summary>
        public ProductionRecord ProductionRecord { set; get; } = new ProductionRecord();

        /// <summary>
        ///  构造函数
        /// </summary>
        ProductionBoard()
        {
            // The command calls Clear, which zeroes the existing ProductionRecord in place, so
            // anything bound to that object sees the reset.
            ClearDataCommand = new DelegateCommand(() => Clear());
        }

        /// <summary>
        ///  实例对象
        /// </summary>
        public static ProductionBoard Instance()
        {
            if (instance == null) instance = new ProductionBoard();
            return instance;
        }

        /// <summary>
        ///  清除面板数据
        /// </summary>
        public void Clear()
        {
            // ConsumeAll raises no change notification, so it resets silently; once it and the
            // counts are zero, GetUph and GetYield both return 0.
            ProductionRecord.ConsumeAll = 0;
            ProductionRecord.Total = 0;
            ProductionRecord.NumNG = 0;
            ProductionRecord.NumOK = 0;
            ProductionRecord.Yield = 0f;
            ProductionRecord.Uph = 0f;
        }

    }
}

using Newtonsoft.Json;
using Prism.Mvvm;
using BRARAVEL.Api.Recipe.Model;
using System;

namespace BRARAVEL.Api.Produce.Material.Tray
{
    /// <summary>
    /// 物料盘中插槽，用以投放物料
    /// </summary>
    [JsonObject(memberSerialization: MemberSerialization.OptIn)]
    public class TraySlot : BindableBase
    {
        /// <summary>
        /// 槽位索引值
        /// </summary>
        [JsonProperty]
        public int Index { get; set; }

        /// <summary>
        /// 槽位列数
        /// </summary>
        [JsonProperty]
        public int ColX { get; set; }
        /// <summary>
        /// 槽位行数
        /// </summary>
        [JsonProperty]
        public int RowY { get; set; }

        /// <summary>
        /// 物料盘列数，当物料为1时， 下料Tray TrayCols = 1， 当投料Tray TrayCols 和物料盘列数相同，该属性用来计算Index
        /// </summary>
        public int TrayCols { get; set; }

        /// <summary>
        /// 机械坐标位置X
        /// </summary>
        public double PosX { get; set; }
        /// <summary>
        /// 机械坐标位置y
        /// </summary>
        public double PosY { get; set; }

        /// <summary>
        /// 产品起始位置的X间距，如果后面针对盘进行某位置补货，dx = ColX * IntervalX + DistX 值
        /// </summary>
        public double IntervalX { get; set; } = 0;
        /// <summary>
        /// 产品起始位置的Y间距,如果后面针对盘进行某位置补货，dy = RowY* IntervalY + DistY 值
        /// </summary>
        public double IntervalY { get; set; } = 0;
        /// <summary>
        /// X机械手校准补偿值，dx = ColX * IntervalX + DistX 值
        /// </summary>
        public double DistX { get; set; } = 0;
        /// <summary>
        /// X机械手校准补偿值，dy = RowY* IntervalY + DistY 值, 物料在盘中到摄像机之间的X距离差，该参数用于贴膜机
        /// </summary>
        public double DistY { get; set; } = 0;

        /// <summary>
        /// Only Index, ColX, RowY and Result carry JsonProperty under opt-in serialization.
        /// Offsets, Code, Located and IsEnable are not serialized. FixsetX and FixsetY raise no
        /// change notification.
        /// </summary>
        private double _fixsetX;
        public double FixsetX
        {
            get { return _fixsetX; }
            set { _fixsetX = value; }
        }
        private double _fixsetY;
        public double FixsetY
        {
            get { return _fixsetY; }
            set { _fixsetY = value; }
        }
        public double FixsetR { get; set; }

        /// <summary>
        /// CCD定位是否完成，0准备定位， 1定位中，2定位成功，3定位中断，4定位超出最大偏移
        /// </summary>
        public byte Located { get; set; } = 0;
        private string _code;
        /// <summary>
        /// 条码字符串
        /// </summary>
        public string Code
        {
            get { return _code; }
            set { _code = value; RaisePropertyChanged(); }
        }

        /// <summary>
        /// Starts at MatterStatus.UNKNOWN. The Tray constructor overwrites it with its siteStatus
        /// argument.
        /// </summary>
        private byte _result = (byte)MatterStatus.UNKNOWN;
        /// <summary>
        /// 操作结果，初始化为0， points是什么 有NG的 + 该状态的一起包成NG，NG 包括 品位，制程外，OS-TEST 不良等一系列NG
        /// 代码NG - 1001, 代码NG - 1002
        /// </summary>
        [JsonProperty]
        public byte Result
        {
            get { return _result; }
            set { _result = value; RaisePropertyChanged(); }
        }
        /// <summary>
        /// 结果说明， 如果是NG会有结果说明 NG1, NG2, NG3
        /// </summary>
        public string ResultMsg { get; set; }
        /// <summary>
        /// 重试次数
        /// </summary>
        public int RetryTimes { get; set; } = 0;
        /// <summary>
        /// 当前点
        /// </summary>
        public RecipePoint RecipePoint { get; set; }

        /// <summary>
        /// Defaults to true. Tray sets it from TrayConfig.SiteSwitchs when the list covers this
        /// Index.
        /// </summary>
        private bool _isEnable = true;
        /// <summary>
        /// 该工位是否可用
        /// </summary>
        public bool IsEnable { get => _isEnable; set => _isEnable = value; }

        /// <summary>
        /// 设置索引值，多料盘使用协同参考
        /// </summary>
        /// <param name="index"></param>
        public void Set(int index)
        {
            // TrayCols must be positive, or this throws DivideByZeroException. Slots built by Tray
            // get the tray's column count. With TrayCols = 4 and index 9, the result is RowY 2, ColX 1.
            Index = index;
            RowY = index / TrayCols;
            ColX = index % TrayCols;
        }

        public void InjectFixset(TraySlot traySlot)
        {
            // FixsetR is not copied.
            FixsetX = traySlot.FixsetX;
            FixsetY = traySlot.FixsetY;

            // Assumes RecipePointPositions has at least two entries: index 0 receives the X offset
            // and index 1 the Y offset.
            if (RecipePoint != null)
            {
                RecipePoint.RecipePointPositions[0].FixsetVal = traySlot.FixsetX;
                RecipePoint.RecipePointPositions[1].FixsetVal = traySlot.FixsetY;
            }
        }

        public override string ToString()
        {
            return $"index: {Index}, code: {Code}, result: {Result}, located: {Located}";
        }
    }
}

/*
 * Models a grid tray of slots built from a TrayConfig and tracks the result of each slot. The
 * constructor lays out Row × Col slots in row-major order, sets their pitch offsets and enable
 * flags from the config, and then calls Counts to fill NumOK, NumNG and Unlocated. Callers then
 * change slot state through Inject, Injects, Updates, UpdateResults or FromMap, and find slots by
 * status or by a predicate. Only UpdateResults and FromMap recount, so after the other writers
 * Counts must be called for the totals to match the slots. ToMap and FromMap turn slot results
 * into a digit string and back.
 */
using Newtonsoft.Json;
using Prism.Mvvm;
using BRARAVEL.Api.Common.Logger;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;

namespace BRARAVEL.Api.Produce.Material.Tray
{
    /// <summary>
    /// 物料盘
    /// </summary>
    public class Tray : BindableBase
    {
        /// <summary>
        /// Shared by every Tray instance; PrintMatters writes through it.
        /// </summary>
        protected static ILogger log = LogFactory.Get();

        /// <summary>
        /// 物料盘内部ID
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// 物料盘唯一流水码，用于检索模板
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 外部投入物料盘的SN码
        /// </summary>
        public string SerialNo { get; set; }
        /// <summary>
        /// 外部投入物料盘的ProductNo
        /// </summary>
        public string ProductNo { get; set; }
        /// <summary>
        /// 物料盘模板配置，数据库配置保存
        /// </summary>
        public TrayConfig TrayConfiger { get; set; }

        /// <summary>
        /// Set once from TrayConfig.Number in the constructor; Counts does not recompute it.
        /// </summary>
        private int _num;
        /// <summary>
        /// 产品数量
        /// </summary>
        public int Num
        {
            get { return _num; }
            set { _num = value; RaisePropertyChanged(); }
        }
        /// <summary>
        /// Counts accumulates into this field, _numNG and _unLocated directly, then assigns them
        /// through the properties so each counter raises one change notification.
        /// </summary>
        private int _numOK;
        /// <summary>
        /// 产品良品数量
        /// </summary>
        public int NumOK
        {
            get { return _numOK; }
            set { _numOK = value; RaisePropertyChanged(); }
        }
        private int _numNG;
        /// <summary>
        /// 产品不良数量
        /// </summary>
        public int NumNG
        {
            get { return _numNG; }
            set { _numNG = value; RaisePropertyChanged(); }
        }
        private int _unLocated;
        /// <summary>
        /// 未定位数量
        /// </summary>
        public int Unlocated
        {
            get { return _unLocated; }
            set { _unLocated = value; RaisePropertyChanged(); }
        }

        /// <summary>
        /// 物料盘重新上料ms
        /// </summary>
        public long OnLoadMillis { get; set; } = 0;
        /// <summary>
        /// 物料盘就绪ms
        /// </summary>
        public long OnReadyMillis { get; set; } = 0;
        /// <summary>
        /// 物料盘重新下料ms
        /// </summary>
        public long OnExitMillis { get; set; } = 0;

        /// <summary>
        /// 生成16进制的Map图，用于进行画Map
        /// OK = 01, NG = 02, 
        /// </summary>
        /// <returns></returns>
        public string ToMap()
        {
            // Appends each slot's Result as decimal text in Slots order, so slot n maps to
            // character n as long as every result is a single digit; results 6 and 2 on a two-slot
            // tray give "62".
            StringBuilder sb = new StringBuilder();
            foreach (var matter in Slots)
            {
                sb.Append(Convert.ToString(matter.Result));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 从Map图加载，用于复盘
        /// </summary>
        /// <param name="map"></param>
        /// <param name="rows"></param>
        /// <param name="cols"></param>
        public void FromMap(string map, int rows, int cols)
        {
            // The inverse of ToMap: one result digit per slot, row-major.
            for (int row = 0; row < rows; ++row)
            {
                // Needs map to hold at least rows*cols characters and Slots at least as many
                // slots; rows and cols come from the arguments, not from Row and Col.
                for (int col = 0; col < cols; ++col)
                {
                    // With cols 3, the slot at row 1, col 2 reads map[5], and the character '2'
                    // becomes result 2.
                    Slots[col + row * cols].Result = (byte)(map[col + row * cols] - '0');
                }
            }
            // Recounts so NumOK, NumNG and Unlocated reflect the loaded results.
            Counts();
        }

        /// <summary>
        /// 产品摆放行数量
        /// </summary>
        public int Row { get; set; }
        /// <summary>
        /// 产品摆放列数量
        /// </summary>
        public int Col { get; set; }
        /// <summary>
        /// 物料盘类型, 0载带Tray盘， 1下料盘NgTray， 2测试Socket盘， 当前设置中已取消差异
        /// </summary>
        public byte TrayType { get; set; } = (byte)0;

        /// <summary>
        /// 物料盘方向X, 默认1
        /// </summary>
        public short DirectX { get; set; } = 1;
        /// <summary>
        /// 物料盘方向Y，默认1
        /// </summary>
        public short DirectY { get; set; } = 1;

        public ObservableCollection<TraySlot> Slots { get; set; } = new ObservableCollection<TraySlot>();

        /// <summary>
        /// siteStatus becomes every slot's starting Result; trayType is stored as given.
        /// </summary>
        public Tray(TrayConfig trayConfiger, byte trayType = 0, byte siteStatus = 6)
        {
            if (trayConfiger == null)
            {
                // A null config throws ArgumentException here, since every later step reads it.
                throw new ArgumentException("tray model is null");
            }

            // Id takes the first 8 bytes of a new Guid, so it differs per instance and can be
            // negative.
            Id = BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0);
            TrayConfiger = trayConfiger;
            TrayType = trayType;
            Num = trayConfiger.Number;
            Row = trayConfiger.Row;
            Col = trayConfiger.Col;

            // Row-major layout: with Col 3 and XPitch 10, the slot at row 1, col 2 gets Index 5,
            // IntervalX 20 and IntervalY equal to one YPitch.
            for (int row = 0; row < trayConfiger.Row; ++row)
            {
                for (int col = 0; col < trayConfiger.Col; ++col)
                {
                    TraySlot matter = new TraySlot()
                    {
                        Index = col + row * trayConfiger.Col,
                        ColX = col,
                        RowY = row,
                        TrayCols = trayConfiger.Col,
                        IntervalX = trayConfiger.XPitch * col,
                        IntervalY = trayConfiger.YPitch * row,
                        Result = siteStatus  //默认的盘状态
                    };
                    // Switches apply only when the list reaches this index; slots past its end, or
                    // all slots when the list is null, keep IsEnable at true.
                    if (trayConfiger.SiteSwitchs != null && trayConfiger.SiteSwitchs.Count > matter.Index)
                    {
                        matter.IsEnable = trayConfiger.SiteSwitchs[matter.Index];
                    }
                    Slots.Add(matter);
                }
            }
            // Every new slot has Located 0, so Unlocated starts equal to the slot count.
            Counts();
        }

        /// <summary>
        /// 将盘中某东西塞到对应的盘中
        /// </summary>
        /// <param name="slot"></param>
        public void Inject(TraySlot slot)
        {
            foreach (TraySlot item in Slots)
            {
                // Matching is by ColX and RowY, not Index, and every matching slot is updated;
                // slot must be non-null, and a position with no match changes nothing.
                if (item != null && item.ColX == slot.ColX && item.RowY == slot.RowY)
                {
                    // Only Code, Result and Located are copied; the counters are not updated here.
                    item.Code = slot.Code;
                    item.Result = slot.Result;
                    item.Located = slot.Located;
                }
            }
        }

        /// <summary>
        /// 将盘中某些东西塞到对应的盘中
        /// </summary>
        /// <param name="slots"></param>
        public void Injects(List<TraySlot> slots)
        {
            foreach (TraySlot item in slots)
            {
                // Entries are applied in list order, so a later entry for the same position
                // overwrites an earlier one.
                Inject(item);
            }
        }

        /// <summary>
        /// 进行点计数
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public int Count(MatterStatus status)
        {
            // Scans all slots on each call and leaves the counter properties untouched.
            var count = 0;
            foreach (var slot in Slots)
            {
                if (slot.Result == (byte)status) count++;
            }
            return count;
        }
        /// <summary>
        /// 进行统计，根据状态进行传递统计赋值给Num, NumOK，NumNG
        /// </summary>
        public void Counts()
        {
            // Counters are reset on the backing fields so the loop raises no per-slot
            // notifications. Unlocated counts Located 0 regardless of Result, and a slot counts
            // toward at most one of OK and NG.
            _numNG = 0;
            _numOK = 0;
            _unLocated = 0;
            foreach (var slot in Slots)
            {
                if (slot.Result == (byte)MatterStatus.OK) _numOK++;
                if (slot.Result == (byte)MatterStatus.NG) _numNG++;
                if (slot.Located == (byte)0) _unLocated++;                
            }
            NumOK = _numOK;
            NumNG = _numNG;
            Unlocated = _unLocated;
        }
        public void UpdateResults(MatterStatus status)
        {
            foreach (var slot in Slots)
            {
                slot.Result = (byte)status;
            }
            Counts();
        }

        /// <summary>
        /// Runs action on each slot for which cnd is true, in Slots order; no recount follows, so
        /// Counts is needed if action changes Result or Located.
        /// </summary>
        public void Updates(Func<TraySlot, bool> cnd, Action<TraySlot> action)
        {
            foreach (var slot in Slots)
            {
                if (cnd(slot))
                    action(slot);
            }
        }

        public List<TraySlot> FindSlots(MatterStatus status)
        {
            // Returns a new list of the matching slot objects in row-major order, empty when none
            // match.
            List<TraySlot> slots = new List<TraySlot>();
            foreach (var slot in Slots)
            {
                if (slot.Result == (byte)status) slots.Add(slot);
            }
            return slots;
        }

        /// <summary>
        /// 获取第一个符合某状态的物料格子
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public TraySlot FindNext(MatterStatus status)
        {
            // Returns the first match in row-major order, or null when none match.
            foreach (var slot in Slots)
            {
                if (slot.Result == (byte)status) return slot;
            }
            return null;
        }

        /// <summary>
        /// 获取第一个符合某状态的物料格子
        /// </summary>
        /// <param name="cnd"></param>
        /// <returns></returns>
        public TraySlot FindNext(Func<TraySlot, bool> cnd)
        {
            foreach (var slot in Slots)
            {
                if (cnd(slot)) return slot;
            }
            return null;
        }

        /// <summary>
        /// 根据当前物料找到下一个物料，如果当前的物料为null，则为第一个，如果当前物料为最后的物料，则为null
        /// </summary>
        /// <param name="matter"></param>
        public void FindNext(ref TraySlot matter)
        {
            // A null argument becomes the first slot. The next slot is found by position, using
            // Index + 1 as the list index.
            if (matter == null)
            {
                matter = Slots.FirstOrDefault();
                return;
            }
            // The last index yields null, which ends a walk that started from null.
            if (matter.Index == Slots.Count() - 1)
            {
                matter = null;
            }
            else
                matter = Slots[matter.Index + 1];
        }

        public override string ToString()
        {
            // Prints SerialNo under the label code, not the Code property.
            return string.Format("id: {0}, code: {1}", Id, SerialNo);
        }

        public void PrintMatters()
        {
            // Logs the tray line first, then one debug line per slot in Slots order.
            log.Debug(string.Format("tray: {0}", this));
            foreach (var matter in Slots)
            {
                log.Debug(matter.ToString());
            }
        }
    }
}

/*
 * Holds a tray template: grid size, start offsets and pitches, height, a slot order text and
 * per-slot enable switches. Every setter except Id's raises a change notification. Number, XWidth
 * and YWidth are computed on each read from the current grid values, and LinePathList parses
 * LinePath into integers on each read. Tray reads Row, Col, Number, XPitch, YPitch and SiteSwitchs
 * when it builds its slots.
 */
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace BRARAVEL.Api.Produce.Material.Tray
{
    /// <summary>
    /// 物料盘配置模板, 该配置种类众多，请注意做区分
    /// </summary>
    public class TrayConfig: BindableBase
    {
        private long _id;
        /// <summary>
        /// 内部ID
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _length;
        /// <summary>
        /// 物料盘宽度(单位mm)
        /// </summary>
        public int Length
        {
            get { return _length; }
            set { _length = value; RaisePropertyChanged(); }
        }
        private int _width;
        /// <summary>
        /// 物料盘长度(单位mm)
        /// </summary>
        public int Width
        {
            get { return _width; }
            set { _width = value; RaisePropertyChanged(); }
        }

        private long _profileId;
        /// <summary>
        /// 子ID Porfile Id
        /// </summary>
        public long ProfileId
        {
            get { return _profileId; }
            set { _profileId = value; RaisePropertyChanged(); }
        }

        /// <summary>
        /// Row and Col also drive Number, XWidth and YWidth, which raise no notifications of their
        /// own when these change.
        /// </summary>
        private int _row;

        /// <summary>
        /// 行数
        /// </summary>
        public int Row
        {
            get { return _row; }
            set { _row = value; RaisePropertyChanged(); }
        }
        private int _col;

        /// <summary>
        /// 列数
        /// </summary>
        public int Col
        {
            get { return _col; }
            set { _col = value; RaisePropertyChanged(); }
        }

        /// <summary>
        /// 如果是AA类型 Tray的数量
        /// </summary>
        public int Number => _row * _col;

        /// <summary>
        /// XStart, Col and XPitch give XWidth: XStart 10, Col 4 and XPitch 20 give 90.
        /// </summary>
        private double _xStart;
        /// <summary>
        /// X起始位置
        /// </summary>
        public double XStart
        {
            get { return _xStart; }
            set { _xStart = value; RaisePropertyChanged(); }
        }
        private double _xPitch;
        /// <summary>
        /// X间距
        /// </summary>
        public double XPitch
        {
            get { return _xPitch; }
            set { _xPitch = value; RaisePropertyChanged(); }
        }
        
        private double _yStart;
        /// <summary>
        /// Y起始位置
        /// </summary>
        public double YStart
        {
            get { return _yStart; }
            set { _yStart = value; RaisePropertyChanged(); }
        }
        /// <summary>
        /// Tray multiplies this by the row number to set each slot's IntervalY.
        /// </summary>
        private double _yPitch;
        /// <summary>
        /// Y间距
        /// </summary>
        public double YPitch
        {
            get { return _yPitch; }
            set { _yPitch = value; RaisePropertyChanged(); }
        }

        private double _height;
        /// <summary>
        /// 高度
        /// </summary>
        public double Height
        {
            get { return _height; }
            set { _height = value; RaisePropertyChanged(); }
        }

        /// <summary>
        /// X盘图像的宽度
        /// </summary>
        public double XWidth => XStart + Col * XPitch;
        /// <summary>
        /// Y盘图像的高度
        /// </summary>
        public double YWidth => YStart + Row * YPitch;

        /// <summary>
        /// Stores raw text; LinePathList does the parsing on every read.
        /// </summary>
        private string _linePath;
        /// <summary>
        /// 线体顺序信息, indexes的传输顺序信息，对应料盘中的 slotIndex, 如果为 0 则表示该物料投OK盘
        /// </summary>
        public string LinePath
        {
            get => _linePath;
            set { _linePath = value; RaisePropertyChanged(); }
        }

        /// <summary>
        /// 返回LinePath的列表
        /// </summary>
        public List<int> LinePathList
        {
            get
            {
                // Trims, then collapses each whitespace run to one space, so " 3  1\n2 " becomes
                // "3 1 2" and parses to [3, 1, 2]. A null LinePath throws NullReferenceException,
                // and an empty or non-numeric token makes int.Parse throw FormatException.
                string strcmd = Regex.Replace(_linePath.Trim(), @"\s+", " ", RegexOptions.Multiline);
                return strcmd.Split(' ').Select(int.Parse).ToList();
            }
        }

        /// <summary>
        /// 工位开关
        /// </summary>
        public List<bool> SiteSwitchs { get; set; } = new List<bool>();
    }
}

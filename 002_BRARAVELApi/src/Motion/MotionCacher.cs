/*
 * Abstract cache of a motion setup that subclasses fill and search. It holds lists of axes,
 * digital input and output devices, IO groups, and AO, SDO and read/write PDO entries, plus the
 * parser, driver, advanced driver and control interfaces. Every list starts empty, so it is
 * non-null unless a caller assigns null. Lookup by code or axis number is abstract, so each
 * subclass decides what an unknown code returns. The two MotionEcatStatus properties raise
 * PropertyChanged on every set, so bindings refresh even when the same status is written again.
 */
using Prism.Mvvm;
using BRARAVEL.Api.Motion.Control;
using BRARAVEL.Api.Motion.Driver;
using BRARAVEL.Api.Motion.Model;
using System.Collections.Generic;

namespace BRARAVEL.Api.Motion
{
    public abstract class MotionCacher : BindableBase
    {
        public List<MotionAxis> MotionAxises { get; set; } = new List<MotionAxis>();
        /// <summary>
        /// DevDiNum and DevDoNum are plain counts stored apart from the lists; nothing here keeps
        /// them equal to the list sizes.
        /// </summary>
        public int DevDiNum { get; set; }
        public int DevDoNum { get; set; }
        public List<MotionIODev> MotionDiDevs { get; set; } = new List<MotionIODev>();
        public List<MotionIODev> MotionDoDevs { get; set; } = new List<MotionIODev>();
        public List<MotionIOGroup> MotionIOGroups { get; set; } = new List<MotionIOGroup>();
        public List<MotionAO> MotionAos { get; set; } = new List<MotionAO>();
        public List<MotionSdo> MotionSdos { get; set; } = new List<MotionSdo>();
        public List<MotionPdo> MotionWritePdos { get; set; } = new List<MotionPdo>();
        public List<MotionPdo> MotionReadPdos { get; set; } = new List<MotionPdo>();

        public IMotionDriverParser MotionDriverParser { get; set; }
        public IMotionDriver MotionDriver { get; set; }
        public IMotionDriverAdvance MotionDriverAdvance { get; set; }
        public IMotionControl MotionControl { get; set; }

        private int _ecatStatusNow = 0;
        public int MotionEcatStatusNow { get=> _ecatStatusNow; set{ _ecatStatusNow = value; RaisePropertyChanged(nameof(MotionEcatStatusNow)); } }
        private int _ecatStatusLatch = 0;
        public int MotionEcatStatusLatch { get => _ecatStatusLatch; set { _ecatStatusLatch = value; RaisePropertyChanged(nameof(MotionEcatStatusLatch)); } }
        public abstract MotionIO GetMotionDi(string code);
        public abstract MotionIO GetMotionDo(string code);
        public abstract MotionIO GetMotionDio(string code);
        public abstract MotionIOGroup GetMotionIOGroup(string code);
        public abstract MotionAO GetMotionAO(string code);
        public abstract MotionPdo GetMotionWritePdo(string code);
        public abstract MotionPdo GetMotionReadPdo(string code);
        public abstract MotionAxis GetMotionAxis(string axisCode);
        public abstract MotionAxis GetMotionAxis(short axisNo);
    }
}

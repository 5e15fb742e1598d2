/*
 * Leaf condition wrapping a Func<object,bool> test; it gets a fresh id and leaves Children null.
 */
using BRARAVEL.Api.Common;
using System;

namespace BRARAVEL.Api.Process.Cnds
{
    public class LeafCnd : Cnd
    {
        public Func<object,bool> Func { get; set; } // 具体的Cnd函数
        public override CndType CndType => CndType.Leaf;

        public LeafCnd(string name, Func<object,bool> func)
        {
            Id = CommonUtil.StringId();
            Name = name;
            Func = func;
        }

        /// <summary>
        /// Adapts a parameterless test by ignoring the object argument; a null func fails only when
        /// the wrapper is invoked.
        /// </summary>
        public LeafCnd(string name, CndContext context, Func<bool> func) : this(name, _ => func())
        {
            StepCndContext = context;
        }
    }
}

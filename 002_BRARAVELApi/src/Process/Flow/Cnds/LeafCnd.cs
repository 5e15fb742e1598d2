/*
 * Leaf condition wrapping an externally supplied Func<bool>; the constructor assigns a new ID from
 * CommonUtil.StringId, stores the name and context, then keeps the delegate.
 */
using BRARAVEL.Api.Common;
using System;

namespace BRARAVEL.Api.Process.Flow.Cnds
{
    /// <summary>
    /// 叶子条件 从外部注入一个方法
    /// </summary>
    public class LeafCnd : Cnd
    {
        public Func<bool> Func { get; set; }
        public override CndType CndType => CndType.Leaf;
        public LeafCnd(string name, CndContext context, Func<bool> func)
        {
            Id = CommonUtil.StringId();
            Name = name;
            StepCndContext = context;

            Func = func;
        }
    }
}

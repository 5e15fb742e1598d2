/*
 * Negation condition that holds exactly one child condition.
 */
using BRARAVEL.Api.Common;
using System.Collections.Generic;

namespace BRARAVEL.Api.Process.Flow.Cnds
{
    /// <summary>
    /// Not条件 包含一个子条件 取反
    /// </summary>
    public class NotCnd : Cnd
    {
        public override CndType CndType => CndType.Not;

        public Cnd ChildCnd { get; set; }

        public NotCnd(string name, CndContext context, Cnd stepCnd)
        {
            Id = CommonUtil.StringId();
            Name = name;
            StepCndContext = context;

            ChildCnd = stepCnd;
            // The child also goes into Children as a one-item list, so code that walks Children
            // finds it; reassigning ChildCnd later leaves this list unchanged.
            Children = new List<Cnd> { ChildCnd };
        }
    }
}

/*
 * Or condition built from any number of child conditions.
 */
using BRARAVEL.Api.Common;
using System.Linq;

namespace BRARAVEL.Api.Process.Flow.Cnds
{
    /// <summary>
    /// Or条件 包含多个子条件 任一满足即可
    /// </summary>
    public class OrCnd : Cnd
    {
        public override CndType CndType => CndType.Or;
        public OrCnd(string name, CndContext context, params Cnd[] stepCnds)
        {
            Id = CommonUtil.StringId();
            Name = name;
            StepCndContext = context;
            // ToList copies the params array, so no children gives an empty list, and an explicit
            // null array throws.
            Children = stepCnds.ToList();
        }
    }
}

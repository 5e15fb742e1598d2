/*
 * And-type condition node grouping the given children; it takes a new id from CommonUtil.StringId
 * and copies the params array into a new Children list.
 */
using BRARAVEL.Api.Common;
using System.Linq;

namespace BRARAVEL.Api.Process.Flow.Cnds
{
    public class AndCnd : Cnd
    {
        public override CndType CndType => CndType.And;

        public AndCnd(string name, CndContext context, params Cnd[] stepCnds)
        {
            Id = CommonUtil.StringId();
            Name = name;
            StepCndContext = context;
            Children = stepCnds.ToList();
        }
    }
}

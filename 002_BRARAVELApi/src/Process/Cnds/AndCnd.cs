/*
 * Builds an AND node of the condition tree with a fresh id from CommonUtil.StringId, a name, and
 * the children copied into a list; the second constructor also records the CndContext.
 */
using BRARAVEL.Api.Common;
using System.Linq;


namespace BRARAVEL.Api.Process.Cnds
{
    public class AndCnd : Cnd
    {
        public override CndType CndType => CndType.And;
        public AndCnd( string name, params Cnd[] stepCnds)
        {
            Id = CommonUtil.StringId();
            Name = name;
            // An empty params call yields an empty list; passing null explicitly makes ToList
            // throw.
            Children = stepCnds.ToList();
         

        }

        public AndCnd(string name, CndContext context, params Cnd[] stepCnds) : this(name, stepCnds)
        {
            StepCndContext = context;
        }
    }
}

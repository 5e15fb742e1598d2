/*
 * Builds an OR node the same way as AndCnd: a fresh id, a name, and children copied from the
 * params array; the second constructor also records the CndContext.
 */
using BRARAVEL.Api.Common;
using System.Linq;



namespace BRARAVEL.Api.Process.Cnds
{
    public class OrCnd:Cnd
    {
        public override CndType CndType => CndType.Or;

        public OrCnd(string name,params Cnd[] stepCnds)
        {
            Id = CommonUtil.StringId();
            Name = name;
            Children = stepCnds.ToList();


        }

        public OrCnd(string name, CndContext context, params Cnd[] stepCnds) : this(name, stepCnds)
        {
            StepCndContext = context;
        }

    }
}

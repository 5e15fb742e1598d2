/*
 * NOT node with one child, stored both in ChildCnd and as the only item of Children; assigning
 * ChildCnd later does not update Children.
 */
using BRARAVEL.Api.Common;


namespace BRARAVEL.Api.Process.Cnds
{
    public class NotCnd: Cnd
    {
        public override CndType CndType => CndType.Not;
        public Cnd ChildCnd { get; set; }
        
        public NotCnd(string name, Cnd stepCnd)
        {
            Id = CommonUtil.StringId();
            Name = name;
            ChildCnd = stepCnd;
            Children = new System.Collections.Generic.List<Cnd> { ChildCnd};

        }
    }
}

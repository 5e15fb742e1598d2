/*
 * Builds a condition tree by running a delegate on a fresh CndContext and returning its virtual
 * root; GetLeafCount counts LeafCnd nodes recursively.
 */
using System;
using System.Linq;

namespace BRARAVEL.Api.Process.Cnds
{
    public static class CndBuilder
    {
        public static Cnd Build(Action<CndContext> build, string rootName = "Root")
        {
            CndContext context = new CndContext();
            build(context);
            return context.BuildRoot(rootName);
        }

        /// <summary>
        /// 获取叶子条件数量
        /// </summary>
        /// <param name="cnd">条件</param>
        public static int GetLeafCount(this Cnd cnd)
        {
            if (cnd is LeafCnd) return 1;
            if (cnd.Children == null) return 0;
            // A root holding one leaf and an Or of two leaves counts 1 + 2 = 3.
            return cnd.Children.Sum(x => x.GetLeafCount());
        }
    }
}

/*
 * Builds condition trees from a callback on a root CndContext with no parent, and counts leaves
 * recursively: each LeafCnd counts one and null Children count zero, so And(leaf, And(leaf, leaf))
 * gives 3.
 */
using System;
using System.Linq;

namespace BRARAVEL.Api.Process.Flow.Cnds
{
    public static class CndBuilder
    {
        public static Cnd Build(Action<CndContext> build, string rootName = "Root")
        {
            var context = new CndContext(null);
            build(context);
            return context.BuildRoot(rootName);
        }

        public static int GetLeafCount(this Cnd cnd)
        {
            if (cnd is LeafCnd)
                return 1;

            if (cnd.Children == null)
                return 0;

            return cnd.Children.Sum(x => x.GetLeafCount());
        }
    }
}

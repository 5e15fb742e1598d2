/*
 * Collects conditions into a tree through chained calls. Leaf adds a predicate node. And and Or
 * run the build callback on a fresh child context and wrap whatever it collected in one composite
 * node. BuildRoot then joins the top-level list under a virtual And.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Prism.Mvvm;

namespace BRARAVEL.Api.Process.Flow.Cnds
{
    /// <summary>
    /// 可以理解为“描述上下文”，本质是 builder（设计态）
    /// </summary>
    public class CndContext : BindableBase
    {

        public List<Cnd> StepCnds { get; } = new List<Cnd>();
        public CndContext Parent { get; }

        public CndContext(CndContext parent = null)
        {
            Parent = parent;
        }

        public CndContext Leaf(string name, Func<bool> func)
        {
            StepCnds.Add(new LeafCnd(name, this, func));
            return this;
        }

        public CndContext And(string name, Action<CndContext> build)
        {
            var child = new CndContext(this);
            build(child);
            // The child's list is copied here, so conditions added to that child context after
            // build returns do not belong to this node.
            StepCnds.Add(new AndCnd(name, this, child.StepCnds.ToArray()));
            return this;
        }

        public CndContext Or(string name, Action<CndContext> build)
        {
            var child = new CndContext(this);
            build(child);
            StepCnds.Add(new OrCnd(name, this, child.StepCnds.ToArray()));
            return this;
        }

        public Step Step { get; set; }

        //根节点 忽略语义
        public Cnd BuildRoot(string name = "Root")
        {
            Cnd root = new AndCnd(name, this, StepCnds.ToArray());
            root.IsVirtual = true;
            return root;
        }
    }
}

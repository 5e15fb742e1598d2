/*
 * Collects conditions into a tree through chained calls. And and Or each create a child context
 * whose Parent is this one, let the delegate fill it, then add a single AndCnd or OrCnd holding
 * the child's conditions to this context's list. BuildRoot wraps everything collected so far in
 * one AndCnd marked IsVirtual.
 */
using System;
using System.Collections.Generic;
using Prism.Mvvm;
using BRARAVEL.Api.Process.Flows;

namespace BRARAVEL.Api.Process.Cnds
{
    public class CndContext : BindableBase
    {
        /// <summary>
        /// 关联的步骤
        /// </summary>
        public Step Step { get; set; }

        /// <summary>
        /// 父条件Context
        /// </summary>
        public CndContext Parent { get; }

        /// <summary>
        /// Context的子条件链
        /// </summary>
        public List<Cnd> StepCnds { get; } = new List<Cnd>();

        public CndContext(CndContext parent = null)
        {
            Parent = parent;
        }

        /// <summary>
        /// 添加一个叶子条件
        /// </summary>
        /// <param name="name">叶子条件名称</param>
        /// <param name="func">叶子条件值</param>
        public CndContext Leaf(string name, Func<bool> func)
        {
            // The leaf is given this context rather than a new one, so leaves added side by side
            // share it.
            StepCnds.Add(new LeafCnd(name, this, func));
            return this;
        }

        /// <summary>
        /// 添加全部&&条件
        /// </summary>
        /// <param name="name">&&条件分支的名称</param>
        /// <param name="build">&&条件中子分支的构建委托</param>
        public CndContext And(string name, Action<CndContext> build)
        {
            var context = new CndContext(this);
            build(context);
            // ToArray copies the child list, and the composite is handed this context while its
            // children were built under the child context.
            StepCnds.Add(new AndCnd(name, this, context.StepCnds.ToArray()));
            return this;
        }

        /// <summary>
        /// 添加或||条件
        /// </summary>
        /// <param name="name">||条件分支的名称</param>
        /// <param name="build">||条件中子分支的构建委托</param>
        public CndContext Or(string name, Action<CndContext> build)
        {
            var context = new CndContext(this);
            build(context);
            StepCnds.Add(new OrCnd(name, this, context.StepCnds.ToArray()));
            return this;
        }

        /// <summary>
        /// 构建Root条件
        /// </summary>
        public Cnd BuildRoot(string name = "Root")
        {
            // With nothing added, the root gets an empty array.
            AndCnd and = new AndCnd(name, this, StepCnds.ToArray());
            and.IsVirtual = true;
            return and;
        }
    }
}

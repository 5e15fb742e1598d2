using System.Collections.Generic;

namespace BRARAVEL.Api.Process.Cnds
{
    /// <summary>
    /// 定义一个逻辑条件
    /// </summary>
    public abstract class Cnd
    {
        public string Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// The base getter returns the enum default; each subclass overrides it with its own type.
        /// </summary>
        public virtual CndType CndType { get; }
        /// <summary>
        /// 表明此条件节点是一个虚拟节点,这个字段一般用来控制界面的左右、下级关系
        /// </summary>
        public bool IsVirtual { get; set; }

        /// <summary>
        /// The context that built this node; StepBuilder.Action points its Step at the owning step.
        /// </summary>
        public CndContext StepCndContext { get; set; }

        /// <summary>
        /// No initializer here, so a LeafCnd keeps Children null.
        /// </summary>
        public List<Cnd> Children { get; set; }  // 定义子条件集[注：Leaf(叶子)无子节点，其它均有子节点]
        /// <summary>
        /// Each condition gets its own CndOptions, so changing one never affects another.
        /// </summary>
        public CndOptions Options { get; set; } = new CndOptions();
        /// <summary>
        ///  Cnd的执行最大超时时间
        /// </summary>
        public int Timeout { get; set; }

        /// <summary>
        /// 每次流程调度时，要重新执行，务必先初始化代表状态的runtime
        /// </summary>
        public CndRuntime Runtime { get; set; } = new CndRuntime();
    }
}

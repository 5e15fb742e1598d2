/*
 * Base class for modules with a lifecycle of Load, Start, Reset, Stop and Unload; each stage is a
 * virtual no-op, and Name has no setter, so subclasses override only what they need.
 */
namespace BRARAVEL.Api
{
    public abstract class Loader
    {
        public virtual string Name { get; }

        /// <summary>
        /// 模块初始化
        /// </summary>
        public virtual Loader Load()
        {
            return this;
        }

        /// <summary>
        /// 启动模块  
        /// 如启动自动化流程、打开并连接设备、初始化设备参数等操作
        /// </summary>
        public virtual void Start() { }

        public virtual void Reset() { }

        /// <summary>
        /// 停止流程(非暂停)
        /// </summary>
        public virtual void Stop() { }

        public virtual void Unload() { }

    }
}

using BRARAVEL.Api.Process.Model;
using System;

namespace BRARAVEL.Api.Process.Flow {
    /// <summary>
    /// 流程
    /// </summary>
    public abstract class ProcessFlow {

        /// <summary>
        /// 流程Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 是否停止
        /// </summary>
        public bool IsStopped { get; set; }

        /// <summary>
        /// 是否暂停
        /// </summary>
        public bool IsSuspend { get; set; }

        /// <summary>
        /// 启动Prepare函数
        /// </summary>
        public Action OnPrepare { get; set; }

        /// <summary>
        /// 是否为测试运行模式
        /// </summary>
        public bool TestRunMode { get; set; } = false;

        /// <summary>
        /// 开始
        /// </summary>
        public abstract void Start();

        /// <summary>
        /// 停止
        /// </summary>
        public abstract void Stop();

        /// <summary>
        /// 复位
        /// </summary>
        public abstract void Reset();

        /// <summary>
        /// 暂停
        /// </summary>
        public abstract void Pause();

        /// <summary>
        /// 恢复
        /// </summary>
        public abstract void Resume();

        /// <summary>
        /// 获取流程步骤
        /// </summary>
        /// <param name="processStepId"></param>
        /// <returns></returns>
        public abstract ProcessStep Get(int processStepId);

        /// <summary>
        /// 注册流程步骤
        /// </summary>
        /// <param name="processStep"></param>
        /// <returns></returns>
        public abstract void Register(ProcessStep processStep);

        /// <summary>
        /// 设置起始流程步骤
        /// </summary>
        /// <param name="processStep"></param>
        public abstract void SetFirst(ProcessStep processStep);

        /// <summary>
        /// 设置起始流程步骤
        /// </summary>
        /// <param name="processStepId"></param>
        public abstract void SetFirst(int processStepId);

        /// <summary>
        /// 投递首个流程
        /// </summary>
        public abstract void PostFirst();

        /// <summary>
        /// 投递自动调用
        /// </summary>
        public abstract void PostAutoNext();

        /// <summary>
        /// 投递手动调用
        /// </summary>
        /// <param name="processStep"></param>
        public abstract void PostManual(ProcessStep processStep);

        /// <summary>
        /// 调用自动下一步
        /// </summary>
        public abstract void CallAutoNext();

        /// <summary>
        /// 调用手动下一步
        /// </summary>
        /// <param name="processStep"></param>
        public abstract void CallManual(ProcessStep processStep);
    }
}

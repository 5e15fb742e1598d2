/*
 * Keeps named lockers that give a step exclusive use of a resource; handler identifies the holder
 * and defaults to -1.
 */
namespace BRARAVEL.Api.Process.Lockers
{
    /// <summary>
    /// 工步执行时用来处理资源独占的
    /// locker与工位流程独一无二
    /// 绑定互斥锁locker所属handler资源独一无二
    /// 结合是否互斥锁功能，来控制整个流程的执行过程
    /// 互斥锁应对的是共享内存特性
    /// </summary>
    public interface ILockerManager
    {
        void Add(Locker locker);
        Locker Get(string code);
        /// <summary>
        /// Each action has a by-code form that returns the locker and a by-object form; Reset takes
        /// no handler.
        /// </summary>
        Locker Require(string code, int handler = -1);
        void Require(Locker locker, int handler = -1);
        Locker End(string code, int handler = -1);
        void End(Locker locker, int handler = -1);
        Locker Exit(string code, int handler = -1);
        void Exit(Locker locker, int handler = -1);
        Locker Reset(string code);
        void Reset(Locker locker);
        void ResetAll();
    }
}

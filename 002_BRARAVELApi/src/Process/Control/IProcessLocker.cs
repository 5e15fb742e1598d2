/*
 * Lock contract: StartLock returns a bool, and every lock call except ResetLock takes an optional
 * handler defaulting to -1.
 */
namespace BRARAVEL.Api.Process.Control
{
    public interface IProcessLocker
    {
        bool StartLock(int handler = -1);
        void EndLock(int handler = -1);
        void ExitLock(int handler = -1);
        void ResetLock();
    }
}

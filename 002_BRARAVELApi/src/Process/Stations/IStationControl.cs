/*
 * Controls one station and its action. WaitPause and WaitStop take a timeout, and Active selects a
 * flow by name.
 */
using BRARAVEL.Api.Process.Actions;

namespace BRARAVEL.Api.Process.Stations
{
    public interface IStationControl
    {
        IAction Action { get; set; }
        Station Station { get; set; }

        void Pause();
        void WaitPause(int timeout);

        void Resume();
        void Reset();
        void Active(string flowName);

        void Start();
        void Stop();
        void WaitStop(int timeout);
    }
}

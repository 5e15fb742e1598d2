/*
 * Controls stations all together or one by id; only stop and pause take a timeout, and start,
 * resume and reset do not.
 */
namespace BRARAVEL.Api.Process.Stations
{
    public interface IStationHubControl
    {
        void StartAll();
        void Start(int stationId);
        void StopAll(int timeout);
        void Stop(int stationId, int timeout);

        void PauseAll(int timeout);
        void Pause(int stationId, int timeout);

        void ResumeAll();
        void Resume(int stationId);

        void ResetAll();
        void Reset(int stationId);
    }
}

/*
 * Station states; only Offline is set explicitly, so Idle is 1 and Emergency is 6.
 */
namespace BRARAVEL.Api.Process.Stations
{
    public enum StationStatus : int
    {
        Offline = 0,
        Idle,
        Auto,
        Debug,
        Paused,
        Alarm,
        Emergency,
    }
}

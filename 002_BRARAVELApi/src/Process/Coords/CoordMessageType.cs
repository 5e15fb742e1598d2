/*
 * Message kinds exchanged during coordination, stored as ushort. Codes are grouped by tens:
 * request and reply sit at 10 to 21, and the request, accept and quit stages use the 30s, 40s and
 * 50s, each as passed, started, completed.
 */
namespace BRARAVEL.Api.Process.Coords
{
    public enum CoordMessageType : ushort
    {
        None = 0,

        Request = 10,
        Reject = 20,
        Accept = 21,

        //Request Dialog, Start at 30.
        RequestActionPassed = 30,
        RequestActionStarted = 31,
        RequestActionCompleted = 32,

        //Accept Dialog, Start at 40.
        AcceptActionPassed = 40,
        AcceptActionStarted = 41,
        AcceptActionCompleted = 42,

        //Quit Dialog, Start at 50.
        QuitActionPassed = 50,
        QuitActionStarted = 51,
        QuitActionCompleted = 52,

        Cancel = 100,
        Timeout = 110,

        Fault = 180,
        Heartbeat = 200,
    }
}

/*
 * States of a coordination session, stored as ushort, from request through service to its outcome.
 */
namespace BRARAVEL.Api.Process.Coords
{
    public enum CoordSessionState : ushort
    {
        None = 0,

        OnRequset = 1,
        OnService = 10,

        Active = 11,
        Completed = 12,
        Cancelled = 13,
        Timeout = 14,
        Faulted = 15,
    }
}

/*
 * Single-bit flags for a coordination session, kept in one uint so several can be combined in a
 * single word.
 */
namespace BRARAVEL.Api.Process.Coords
{
    public enum CoordSessionWords : uint
    {
        None = 0,

        Request = 1u << 15,
        Accepted = 1u << 14,
        Rejected = 1u << 13,
        RequestActionPassed = 1u << 12,
        RequestActionStarted = 1u << 11,
        RequestActionCompleted = 1u << 10,
        AcceptActionPassed = 1u << 9,
        AcceptActionStarted = 1u << 8,
        AcceptActionCompleted = 1u << 7,
        QuitActionPassed = 1u << 6,
        QuitActionStarted = 1u << 5,
        QuitActionCompleted = 1u << 4,

        /// <summary>
        /// The outcome flags take the lowest bits, so Cancelled combined with Faulted gives 4 + 1 =
        /// 5.
        /// </summary>
        Cancelled = 1u << 2,
        Timeout = 1u << 1,
        Faulted = 1u << 0,
    }
}

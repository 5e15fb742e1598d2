/*
 * Per-item status stored in one byte; the values jump from NULL at 6 to ERROR at 9.
 */
namespace BRARAVEL.Api.Produce.Material.Tray
{
    public enum MatterStatus : byte
    {
        UNKNOWN = 0,
        OK = 1,
        NG = 2,
        NGL = 3,
        TODO = 4,
        EXIST = 5,
        NULL = 6,
        ERROR = 9,
    }
}

/*
 * Tray kind stored in one byte; Main is 0 and therefore the default.
 */
namespace BRARAVEL.Api.Produce.Material.Tray
{
    /// <summary>
    /// 料盘类型
    /// </summary>
    public enum TrayType : byte
    {
        Main = 0,
        NG = 1,
        OK = 2,
    }
}

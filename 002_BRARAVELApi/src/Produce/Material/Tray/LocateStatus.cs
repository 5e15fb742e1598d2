namespace BRARAVEL.Api.Produce.Material.Tray
{
    public enum LocateStatus : byte
    {
        TODO = 0,
        OK = 1,
        FAIL = 2,
    }
}

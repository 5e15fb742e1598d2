/*
 * Describes a coordination service a station offers: its name, the id of the providing station and
 * the station ids it lists as allowed.
 */
namespace BRARAVEL.Api.Process.Coords
{
    /// <summary>
    /// 描述一个站可以向其他站提供哪些协作服务
    /// </summary>
    public class CoordService 
    {
        public string Name { get; set; }

        public int StationId { get; set; }

        public int[] AllowStationIds { get; set; }

    }
}

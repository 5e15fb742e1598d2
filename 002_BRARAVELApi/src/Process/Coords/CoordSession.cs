/*
 * One coordination session between a requesting and a serving station, holding its id and service
 * name, the data of both sides, the Words exchanged and its state.
 */
namespace BRARAVEL.Api.Process.Coords
{
    /// <summary>
    /// 描述一个站请求其他站的会话
    /// </summary>
    public class CoordSession 
    {
        public string Id { get; set; }
        public string ServiceName { get; set; }
        public CoordSessionRequest CoordSessionRequest { get; set; }
        public CoordSessionService CoordSessionService { get; set; }

        public CoordSessionWords Words { get; set; } 


        public CoordSessionState State { get; set; }

    }

}

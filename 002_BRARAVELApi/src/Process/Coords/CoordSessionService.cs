/*
 * Serving side of a session, adding a response test and an accept callback.
 */
using System;


namespace BRARAVEL.Api.Process.Coords
{
    public class CoordSessionService : CoordSessionSide
    {
        public Func<bool> ResponseResult { get; set; }
        public Action AcceptAction { get; set; }
    }
}

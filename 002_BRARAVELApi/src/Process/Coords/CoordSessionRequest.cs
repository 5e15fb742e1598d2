/*
 * Requesting side of a session, adding request and quit callbacks.
 */
using System;

namespace BRARAVEL.Api.Process.Coords
{
    public class CoordSessionRequest : CoordSessionSide
    {
        public Action RequestAction { get; set; }
        public Action QuitAction { get; set; }


    }
}

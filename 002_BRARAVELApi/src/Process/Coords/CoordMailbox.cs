/*
 * Abstract mailbox attached to a Station; subclasses decide how to start, stop, enable and disable
 * it, and how Receive handles a CoordMessage.
 */
using BRARAVEL.Api.Process.Stations;

namespace BRARAVEL.Api.Process.Coords
{
    public abstract class CoordMailbox 
    {
        public Station Station { get; set; }

        public abstract void Start();
        public abstract void Stop();
        public abstract void Enable();  
        public abstract void Disable();
        public abstract void Receive(CoordMessage coordMessage);
    }



}

/*
 * Button contract exposing Start, Stop and Reset, with no arguments or results.
 */
namespace BRARAVEL.Api.Machine.Control
{
    public interface IMachineButtonControl
    {
        void Start();
        void Stop();
        void Reset();

    }
}

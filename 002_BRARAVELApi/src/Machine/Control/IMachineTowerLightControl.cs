/*
 * Tower light contract whose Match takes a single status byte.
 */
namespace BRARAVEL.Api.Machine.Control
{
    public interface IMachineTowerLightControl
    {
        void Match(byte status);
    }
}

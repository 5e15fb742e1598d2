/*
 * Value-type record of a starting point. UsingTicks recomputes the elapsed 100-nanosecond ticks
 * from DateTime.Now on each read.
 */
namespace BRARAVEL.Api.Motion.Model
{
    public struct MotionAxisRecord
    {
        public long StartTicks { get; set; }
        public long UsingTicks { get => System.DateTime.Now.Ticks - StartTicks; }
        public double StartPos { get; set; }
    }
}

/*
 * Homing settings for an axis. Two constructors derive the velocities and ramps from move
 * settings.
 */
namespace BRARAVEL.Api.Motion.Model
{
    public class AxisHomeParam
    {
        public short HomeMod { get; set; }
        public int LowVel { get; set; }
        public int HighVel { get; set; }
        public int StopVel { get; set; }
        
        public int Acc { get; set; }
        public int Dec { get; set; }

        public double Overtime { get; set; }
        public double Offset { get; set; }


        public AxisHomeParam()
        {
        }
        /// <summary>
        /// Integer division makes LowVel a tenth and HighVel half of MaxVel: MaxVel 1000 gives 100
        /// and 500, and MaxVel 15 gives 1 and 7. StopVel, Overtime, Offset and HomeMod stay 0.
        /// </summary>
        public AxisHomeParam(AxisMoveParma moveParam)
        {
            LowVel = moveParam.MaxVel / 10;
            HighVel = moveParam.MaxVel / 2;
            Acc = moveParam.Acc;
            Dec = moveParam.Dec;
        }

        /// <summary>
        /// Same derivation, but with the given HomeMod set as well.
        /// </summary>
        public AxisHomeParam(AxisMoveParma moveParam, short homeMod)
        {
            HomeMod = homeMod;
            LowVel = moveParam.MaxVel / 10;
            HighVel = moveParam.MaxVel / 2;
            Acc = moveParam.Acc;
            Dec = moveParam.Dec;
        }
    }
}

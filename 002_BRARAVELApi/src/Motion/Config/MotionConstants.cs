/*
 * Homing status codes 0 to 5 and the two text labels for closed-loop and open-loop axis types.
 */
namespace BRARAVEL.Api.Motion.Config
{
    public class MotionConstants
    {


        public const short HOME_IN_PROGRESS = 0;
        public const short HOME_INTERRUPTED = 1;


        /// <summary>
        /// Codes 2 to 5 cover the finished outcomes: one success and three kinds of failure.
        /// </summary>
        public const short HOME_NOT_REACH = 2;
        public const short HOME_SUCESS = 3;
        public const short HOME_ERR_MOVE = 4;
        public const short HOME_ERR_STOP = 5;


        public const string AXIS_TYPE_CLOSE = "闭环";
        public const string AXIS_TYPE_OPEN = "开环";
    }
}

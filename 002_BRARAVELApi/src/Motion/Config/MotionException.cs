/*
 * Numeric motion error codes kept on an ExceptionBase subclass. They cover card codes 1 and 2,
 * emergency stop 256, axis codes from 384 to 396, cylinder check 460, and separate unsafe codes
 * for axes and cylinders.
 */
using BRARAVEL.Api.Core.Exceptions;



namespace BRARAVEL.Api.Motion.Config
{
    public class MotionException : ExceptionBase
    {
        /// <summary>
        /// These are static fields, not constants, so they are read at run time and cannot be used
        /// as switch case labels.
        /// </summary>
        public static int Card_Open = 1;
        public static int Card_Init = 2;
        public static int EMG_On = 256;
        public static int Axis_Alarm = 384;
        public static int Axis_Enable = 385;
        public static int Axis_PEL = 386;
        public static int Axis_NEL = 387;
        public static int Axis_NORG = 388;
        public static int Axis_Checkfail = 392;
        public static int Axis_Timeout_Move = 393;
        public static int Axis_Timeout_Home = 396;
        public static int Cylinde_Checkefail = 460;

        // 不安全的
        public static int Axis_Unsafe = 416;
        public static int Cylinde_Unsafe = 480;

    }
}

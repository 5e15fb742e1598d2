/*
 * Vision error exception carrying numeric codes as public static int fields; they are neither
 * const nor readonly, so an assignment anywhere changes the code for every user.
 */
using BRARAVEL.Api.Core.Exceptions;


namespace BRARAVEL.Api.Vision
{
    public class VisionException : ExceptionBase
    {
        public VisionException()
        {

        }


        public static int Init_Fail = 1153;
        public static int Conn_Fail = 1154;

        public static int Receive_Timeout = 1156;
        public static int Result_Error = 1160;
        public static int Capture_Fail = 1168;

        public static int Parse_Error=1184;
    }
}

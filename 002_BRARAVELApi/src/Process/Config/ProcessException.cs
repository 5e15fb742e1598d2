/*
 * Process exception deriving from ExceptionBase, with error codes for reset failure, start failure
 * and action interruption held in static int fields.
 */
using BRARAVEL.Api.Core.Exceptions;
using BRARAVEL.Api.Motion.Config;
using BRARAVEL.Api.Process.Stations;

namespace BRARAVEL.Api.Process.Config
{
    public class ProcessException:ExceptionBase
    {
        public ProcessException()
        {
        }

        public static int Reset_Fail = 513;
        public static int Start_Fail = 514;
        public static int Action_Interrupt = 516;
    }
}

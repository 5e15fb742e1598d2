/*
 * Numeric error codes for loading and running action scenes, kept on an ExceptionBase subclass.
 */
using BRARAVEL.Api.Core.Exceptions;

namespace BRARAVEL.Api.Editor.Config
{
    public class EditorException : ExceptionBase
    {
        // exception for ActionSceneREader
        public static int ActionScene_Load = 769;
        public static int ActionScene_Run = 784;

    }
}

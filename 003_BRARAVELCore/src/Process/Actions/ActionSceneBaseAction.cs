/*
 * Runs the action scene named after the calling method through Executor and returns the first
 * result that is not Failed. When a part fails, it pauses the task and raises an exception that
 * carries a retry of that part. It then waits at the task token and runs the scene again from the
 * part after the failed one.
 */
using BRARAVEL.Api.Common.Tasks;
using BRARAVEL.Api.Core.Exceptions;
using BRARAVEL.Core.Exceptions;
using BRARAVEL.Api.Editor.Config;
using BRARAVEL.Api.Editor.Control;
using BRARAVEL.Api.Editor.Enum;
using BRARAVEL.Api.Editor.Models;
using System;
using System.Runtime.CompilerServices;
using ExceptionWrapper = BRARAVEL.Core.Exceptions.ExceptionWrapper;

namespace BRARAVEL.Core.Process.Actions
{
    public class ActionSceneBaseAction
    {
        public IActionSceneExecutor Executor { get; set; }

        /// <summary>
        /// CallerMemberName fills methodName with the caller's name, so the scene is selected by
        /// whichever method calls ExecScene.
        /// </summary>
        public ActionSceneExecResult ExecScene(TaskToken taskToken, [CallerMemberName] string methodName = null)
        {
            int startFrom = 0;
            while (true)
            {
                ActionSceneExecResult executeResult = Executor.RunScene(methodName, startFrom);
                if (executeResult.Result != ActionSceneResult.Failed)
                {
                    return executeResult;
                }

                // This is copied into a local so the retry lambda keeps this loop pass's index.
                int failedPartIndex = executeResult.FailedIndex;
                //等待，停止任务处理(暂停、人工处理、继续)
                taskToken.Pause();
                ExceptionBase exceptionBase = new ExceptionBase()
                {
                    Type = EditorException.ActionScene_Run,
                    Detail = $"动作场景[{executeResult.ActionScene.Name}]执行异常: {executeResult.PartExecResult.Message}",
                    RetryAction = () =>
                    {
                        ActionPartExecResult partExecResult = Executor.RetryPart(methodName, failedPartIndex);
                        // The retry action returns true only when the retried part ends with
                        // Success.
                        return partExecResult.Result == ActionPartResult.Success;
                    }
                };
                ExceptionWrapper.Throws(exceptionBase, "CommonExceptionsView");
                taskToken.SetWaitPoint();

                // Example: if part 2 fails, the next RunScene starts at 3. The failed part itself
                // runs again only through RetryAction.
                startFrom = failedPartIndex + 1;
            }
        }
    }
}

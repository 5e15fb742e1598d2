/*
 * Tests how ActionSceneBaseAction.ExecScene drives an IActionSceneExecutor, using a fake executor
 * that records the start index of each run and each retried part. The first test expects a scene
 * that succeeds to run once from index 0. The second test fails part 1 with the scene-run
 * exception set to level 1. It waits for the token to pause and the dialog data to be built, then
 * chooses retry and resumes. It expects the part to be retried and the scene to go on from the
 * next index. The cacher swap is undone in finally because ObjectFactory is static, so a swapped
 * cacher would otherwise stay in place for later tests.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BRARAVEL.Api.Common.Tasks;
using BRARAVEL.Api.Core;
using BRARAVEL.Api.Core.Exceptions;
using BRARAVEL.Api.Editor.Config;
using BRARAVEL.Api.Editor.Control;
using BRARAVEL.Api.Editor.Enum;
using BRARAVEL.Api.Editor.Models;
using BRARAVEL.Core.Exceptions;
using BRARAVEL.Core.Process.Actions;
using Xunit;

namespace BRARAVEL.Tests
{
    public class ActionSceneTests
    {
        private class Executor : IActionSceneExecutor
        {
            public int FailAt = -1;
            public List<int> Runs = new List<int>();
            public List<int> Retries = new List<int>();

            public ActionSceneExecResult RunScene(string sceneName, int startFrom)
            {
                Runs.Add(startFrom);
                // A run fails when it starts at or before FailAt. With FailAt 1, a run from 0
                // fails at index 1 and a run from 2 succeeds. The default of -1 makes every run
                // succeed.
                bool fails = startFrom <= FailAt;
                return new ActionSceneExecResult
                {
                    ActionScene = new ActionScene { Name = sceneName },
                    Result = fails ? ActionSceneResult.Failed : ActionSceneResult.Success,
                    FailedIndex = fails ? FailAt : 0,
                    PartExecResult = fails ? ActionPartExecResult.Failed("jammed") : ActionPartExecResult.Success()
                };
            }

            public ActionPartExecResult RetryPart(string sceneName, int partIndex)
            {
                // Every retry succeeds, so after a retry the action is free to continue with the
                // next part.
                Retries.Add(partIndex);
                return ActionPartExecResult.Success();
            }
        }

        /// <summary>Keeps the last exception that a dialog was built for.</summary>
        private class DialogCacher : ExceptionCacherDefault
        {
            public ExceptionBase Last;

            public override ExceptionViewData GetExceptionShow(ExceptionBase exceptionBase)
            {
                Last = exceptionBase;
                return base.GetExceptionShow(exceptionBase);
            }
        }

        private static TaskToken Running()
        {
            TestApp.Board();
            var token = new TaskToken();
            token.Restart();
            return token;
        }

        [Fact]
        public void SceneThatSucceedsIsReturned()
        {
            var executor = new Executor();
            var result = new ActionSceneBaseAction { Executor = executor }.ExecScene(Running(), "Pick");

            Assert.Equal(ActionSceneResult.Success, result.Result);
            Assert.Equal(new[] { 0 }, executor.Runs);
        }

        [Fact]
        public void FailedPartIsRetriedAndTheSceneGoesOnAfterIt()
        {
            var token = Running();
            TestApp.Configure(EditorException.ActionScene_Run, 1);
            var original = ObjectFactory.Resolve<ExceptionCacher>();
            // Shares the original cacher's Exceptions, so the only difference from the registered
            // cacher is the hook that records the exception.
            var dialogs = new DialogCacher { Exceptions = original.Exceptions };
            ObjectFactory.Register<ExceptionCacher>(dialogs);
            try
            {
                var executor = new Executor { FailAt = 1 };
                // ExecScene blocks while the token is paused, so it runs on a worker task while
                // the test thread plays the operator.
                var scene = Task.Run(() => new ActionSceneBaseAction { Executor = executor }.ExecScene(token, "Pick"));
                TestApp.WaitUntil(() => token.IsPaused() && dialogs.Last != null);

                // RetryAction is expected to return true and to retry the failed part, index 1,
                // which Retries records.
                Assert.True(dialogs.Last.RetryAction());
                token.Resume();

                Assert.Equal(ActionSceneResult.Success, scene.Result.Result);
                // The first run from 0 fails at 1, and part 1 is retried. The scene then restarts
                // from 2, where FailAt 1 no longer fails, which gives runs 0 and 2.
                Assert.Equal(new[] { 0, 2 }, executor.Runs);
                Assert.Equal(new[] { 1 }, executor.Retries);
            }
            finally
            {
                ObjectFactory.Register<ExceptionCacher>(original);
            }
        }
    }
}

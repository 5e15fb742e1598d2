/*
 * Runs flows built with StepBuilder directly on StepFlowRunnerDefault, each with its own restarted
 * TaskToken. One fact runs a root with action, wait, loop and if children in order, checking step
 * states and context data. Others show a wait timeout and an action exception faulting the flow,
 * and transitions choosing the next step from a branch outcome. The last two send pause, resume
 * and stop through the runner while it works on another task. FlowOf is shared with the station
 * tests.
 */
using System.Threading;
using System.Threading.Tasks;
using BRARAVEL.Api.Common.Tasks;
using BRARAVEL.Api.Process.Cnds;
using BRARAVEL.Api.Process.Flows;
using BRARAVEL.Core.Process.Flows;
using Xunit;

namespace BRARAVEL.Tests
{
    public class StepFlowTests
    {
        internal static StepFlow FlowOf(Step root)
        {
            // The flow takes the root's name, so station tests can key it and activate it by that
            // name.
            var flow = new StepFlow { Name = root.Name, StartId = root.Id };
            flow.Steps.Add(root.Id, root);
            return flow;
        }

        private static (StepFlowRunnerDefault runner, TaskToken token) Runner()
        {
            // Board() gives the runner the shared runtime setup and a registered board.
            TestApp.Board();
            var token = new TaskToken();
            token.Restart();
            return (new StepFlowRunnerDefault { TaskToken = token }, token);
        }

        [Fact]
        public void BuiltFlowRunsActionWaitLoopAndIfWithStatesAndContextData()
        {
            int loops = 0;
            BranchStep branch = null;
            var root = StepBuilder.Build("Main", b =>
            {
                // The action's condition is a single leaf that holds, and the action stores loaded
                // = 1.
                b.Action("Load", CndBuilder.Build(c => c.Leaf("ready", () => true)), ctx => ctx.Datas["loaded"] = 1);
                // loops is still 0 here, so the wait passes at once, well within its 500 ms.
                b.Wait("Settle", () => loops == 0, 500);
                // The loop stops once loops reaches 3, so Push runs three times and the If sees
                // loops >= 3.
                b.Loop("Feed", () => loops == 3, body => body.Action("Push", null, ctx => loops++));
                // The branch step is kept so its outcome can be checked; its False side must stay
                // at None.
                branch = b.If("Enough", () => loops >= 3, t => t.Action("Ok", null, ctx => ctx.Datas["result"] = "ok"), f => f.Action("Ng", null, ctx => ctx.Datas["result"] = "ng"));
            });
            var flow = FlowOf(root);
            var (runner, _) = Runner();

            runner.Run(flow);

            // A flow that finishes normally goes back to Idle.
            Assert.Equal(StepFlowStatus.Idle, flow.Status);
            Assert.Equal(1, flow.Context.GetData<int>("loaded"));
            Assert.Equal(3, loops);
            Assert.Equal("ok", flow.Context.GetData<string>("result"));
            Assert.Equal(BranchOutcome.True, branch.Runtime.StepResult.Outcome);
            Assert.All(root.Children, s => Assert.Equal(StepState.Success, s.State));
            Assert.Equal(StepState.None, branch.FalseSteps[0].State);
        }

        [Fact]
        public void WaitThatTimesOutFaultsTheFlow()
        {
            // The wait never becomes true, so after 100 ms it times out; the root fails and the
            // flow faults, and the step's run time is at least the 100 ms.
            var root = StepBuilder.Build("Main", b => b.Wait("Never", () => false, 100));
            var flow = FlowOf(root);
            var (runner, _) = Runner();

            runner.Run(flow);

            Assert.Equal(StepState.Timeout, root.Children[0].State);
            Assert.Equal(StepState.Failed, root.State);
            Assert.Equal(StepFlowStatus.Faulted, flow.Status);
            Assert.True(root.Children[0].Runtime.RunConsume.TotalMilliseconds >= 100);
        }

        [Fact]
        public void FailingActionGivesItsMessageAndStopsTheSequence()
        {
            bool after = false;
            var root = StepBuilder.Build("Main", b =>
            {
                // The exception message reaches the root's result, and the next step never runs.
                b.Action("Boom", null, ctx => throw new System.InvalidOperationException("boom"));
                b.Action("After", null, ctx => after = true);
            });
            var flow = FlowOf(root);
            var (runner, _) = Runner();

            runner.Run(flow);

            Assert.Equal(StepState.Failed, root.Children[0].State);
            Assert.Contains("boom", root.Runtime.StepResult.Message);
            Assert.False(after);
            Assert.Equal(StepFlowStatus.Faulted, flow.Status);
        }

        [Fact]
        public void FalseBranchAndTransitionsPickTheNextStep()
        {
            // With a false condition the F side runs. Of the two transitions, the first is taken
            // only on a True outcome and the second has no condition, so it is the fallback: here
            // onFalse runs and onTrue stays None.
            var first = StepBuilder.BranchStep("Check", () => false, t => t.Action("T", null, ctx => ctx.Datas["side"] = "true"), f => f.Action("F", null, ctx => ctx.Datas["side"] = "false"));
            var onFalse = StepBuilder.ActionStep("OnFalse", null, ctx => ctx.Datas["next"] = "false");
            var onTrue = StepBuilder.ActionStep("OnTrue", null, ctx => ctx.Datas["next"] = "true");
            var flow = new StepFlow { StartId = first.Id };
            foreach (var s in new Step[] { first, onFalse, onTrue }) flow.Steps.Add(s.Id, s);
            flow.Transitions.Add(new StepTransition { FromStepId = first.Id, ToStepId = onTrue.Id, Condition = (ctx, r) => r.Outcome == BranchOutcome.True });
            flow.Transitions.Add(new StepTransition { FromStepId = first.Id, ToStepId = onFalse.Id });
            var (runner, _) = Runner();

            runner.Run(flow);

            Assert.Equal("false", flow.Context.GetData<string>("side"));
            Assert.Equal("false", flow.Context.GetData<string>("next"));
            Assert.Equal(StepState.None, onTrue.State);
        }

        [Fact]
        public void PauseHoldsAtTheWaitPointAndResumeGoesOn()
        {
            bool open = false;
            var root = StepBuilder.Build("Main", b =>
            {
                b.Wait("Gate", () => open, 5000);
                b.Action("Done", null, ctx => ctx.Datas["done"] = true);
            });
            var flow = FlowOf(root);
            var (runner, token) = Runner();
            // The flow runs on another task so this thread can pause and resume it.
            var run = Task.Run(() => runner.Run(flow));
            TestApp.WaitUntil(() => root.Children[0].State == StepState.Running);

            // WaitPause blocks until the worker holds, so both token and flow read Paused.
            runner.Pause();
            runner.WaitPause(2000);
            Assert.Equal(TaskTokenState.Paused, token.State);
            Assert.Equal(StepFlowStatus.Paused, flow.Status);
            // Opening the gate while paused must not let the wait finish; Gate stays Running for
            // 100 ms.
            open = true;
            Thread.Sleep(100);
            Assert.Equal(StepState.Running, root.Children[0].State);

            // After resume the wait sees the open gate, Done runs and the run ends within 2 s.
            runner.Resume();
            Assert.True(run.Wait(2000));
            Assert.True(flow.Context.GetData<bool>("done"));
            Assert.Equal(StepFlowStatus.Idle, flow.Status);
        }

        [Fact]
        public void StopInsideALoopEndsTheFlow()
        {
            int passes = 0;
            var root = StepBuilder.Build("Main", b => b.Loop("Forever", () => false, body => body.Action("Tick", null, ctx => passes++)));
            var flow = FlowOf(root);
            var (runner, token) = Runner();
            var run = Task.Run(() => runner.Run(flow));
            TestApp.WaitUntil(() => passes > 2);

            // A stop inside an endless loop ends the flow as Idle, not Faulted, and leaves the
            // token Stopped.
            runner.Stop();
            runner.WaitStop(2000);

            Assert.True(run.Wait(2000));
            Assert.Equal(StepFlowStatus.Idle, flow.Status);
            Assert.Equal(TaskTokenState.Stopped, token.State);
        }
    }
}

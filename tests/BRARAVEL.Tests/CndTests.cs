/*
 * Tests the condition tree: CndBuilder builds nodes whose leaves are lambdas, and
 * CndEvaluatorDefault evaluates them, storing a result for each node in a CndRuntime. The root
 * combines its children like AND, and the Or node is true when any child is. For the first tree,
 * true AND (false OR true) gives true.
 */
using BRARAVEL.Api.Process.Cnds;
using BRARAVEL.Core.Process.Cnds;
using CndBuilder = BRARAVEL.Api.Process.Cnds.CndBuilder;
using Xunit;

namespace BRARAVEL.Tests
{
    public class CndTests
    {
        [Fact]
        public void TreeIsEvaluatedWithAResultPerNode()
        {
            var root = CndBuilder.Build(c => c
                .Leaf("door", () => true)
                .Or("either", o => o.Leaf("left", () => false).Leaf("right", () => true)));
            var runtime = new CndRuntime();

            var result = new CndEvaluatorDefault().Evaluate(root, runtime);

            Assert.True(result.Value);
            Assert.Equal(3, root.GetLeafCount());
            var either = root.Children[1];
            Assert.True(runtime.GetCndResult(either).Value);
            Assert.False(runtime.GetCndResult(either.Children[0]).Value);
            Assert.Equal(CndExecState.Completed, runtime.GetCndResult(either.Children[1]).ExecState);
        }

        [Fact]
        public void ShortCircuitSkipsTheRestAndCanBeTurnedOff()
        {
            int calls = 0;
            // The first leaf is false, so with short circuit on the second leaf is never called
            // and its result is marked Cancelled.
            var root = CndBuilder.Build(c => c.Leaf("no", () => false).Leaf("counted", () => { calls++; return true; }));
            var runtime = new CndRuntime();
            var evaluator = new CndEvaluatorDefault();

            Assert.False(evaluator.Evaluate(root, runtime).Value);
            Assert.Equal(0, calls);
            Assert.Equal(CndExecState.Cancelled, runtime.GetCndResult(root.Children[1]).ExecState);

            // With ShortCircuit off, every leaf runs, so calls becomes 1, but the AND result stays
            // false.
            root.Options.ShortCircuit = false;
            Assert.False(evaluator.Evaluate(root, runtime).Value);
            Assert.Equal(1, calls);
        }

        [Fact]
        public void NotInvertsAndAThrowingLeafFaults()
        {
            var evaluator = new CndEvaluatorDefault();
            // Evaluate is also called without a runtime, on single nodes built directly.
            Assert.True(evaluator.Evaluate(new NotCnd("not", new LeafCnd("off", _ => false))).Value);

            // A throwing leaf is expected to give false with state Faulted rather than pass the
            // exception on.
            var broken = new LeafCnd("broken", _ => throw new System.Exception("sensor"));
            var result = evaluator.Evaluate(broken);
            Assert.False(result.Value);
            Assert.Equal(CndExecState.Faulted, result.ExecState);
        }
    }
}

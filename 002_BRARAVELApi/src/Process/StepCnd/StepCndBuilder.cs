/*
 * Runs the callback on a fresh context, then wraps everything it collected in an AND root.
 */
using System;

namespace BRARAVEL.Api.Process.StepCnd {

    public static class StepCndBuilder {

        public static IStepCnd Build(Action<StepCndContext> build, string rootName = "Root") {
            StepCndContext ctx = new StepCndContext();
            build(ctx);
            return ctx.BuildRoot(rootName);
        }
    }
}

using System;
using BRARAVEL.Api.Common.Logger;
using BRARAVEL.Api.Process.Cnds;

namespace BRARAVEL.Core.Process.Cnds
{
    /// <summary>
    /// Evaluates a condition tree. A leaf calls its function with the runtime's Source; And, Or and
    /// Not combine their children. With Options.ShortCircuit set, an And stops at its first false
    /// child and an Or at its first true child, and the children left out are marked Cancelled.
    /// Every node's result is stored in the runtime.
    /// </summary>
    public class CndEvaluatorDefault : ICndEvaluator
    {
        private static readonly ILogger log = LogFactory.Get();

        public CndResult Evaluate(Cnd cnd, CndRuntime runtime = null)
        {
            runtime ??= cnd.Runtime;
            var result = new CndResult { Name = cnd.Name, Type = cnd.CndType, ExecState = CndExecState.Running };
            try
            {
                if (cnd is LeafCnd leaf)
                {
                    result.Value = leaf.Func(runtime?.Source);
                }
                else if (cnd is NotCnd not)
                {
                    var child = Evaluate(not.ChildCnd, runtime);
                    result.Children.Add(child);
                    result.Value = !child.Value;
                }
                else
                {
                    // And starts true and Or starts false; the first child that flips it decides.
                    bool isAnd = cnd.CndType == CndType.And;
                    result.Value = isAnd;
                    foreach (var childCnd in cnd.Children)
                    {
                        if (result.Value != isAnd && cnd.Options.ShortCircuit)
                        {
                            var skipped = new CndResult { Name = childCnd.Name, Type = childCnd.CndType, ExecState = CndExecState.Cancelled };
                            result.Children.Add(skipped);
                            runtime?.SetCndResult(childCnd, skipped);
                            continue;
                        }
                        var child = Evaluate(childCnd, runtime);
                        result.Children.Add(child);
                        result.Value = isAnd ? result.Value && child.Value : result.Value || child.Value;
                    }
                }
                result.ExecState = CndExecState.Completed;
            }
            catch (Exception ex)
            {
                log.Error($"条件[{cnd.Name}]执行异常: {ex.Message}", ex);
                result.Value = false;
                result.ExecState = CndExecState.Faulted;
            }
            runtime?.SetCndResult(cnd, result);
            return result;
        }
    }
}

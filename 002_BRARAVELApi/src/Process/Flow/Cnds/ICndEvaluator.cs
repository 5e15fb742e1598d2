/*
 * Evaluates a condition tree to a CndResult, with an optional CndRuntime argument.
 */
namespace BRARAVEL.Api.Process.Flow.Cnds
{
    /// <summary>
    /// 条件集求值器
    /// </summary>
    public interface ICndEvaluator
    {
        CndResult Evaluate(Cnd cnd, CndRuntime runtime = null);
    }
}

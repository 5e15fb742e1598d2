/*
 * Evaluates one condition into a result; the runtime argument is optional and defaults to null.
 */
namespace BRARAVEL.Api.Process.Cnds
{
    public interface ICndEvaluator
    {
        CndResult Evaluate(Cnd cnd, CndRuntime runtime = null);
    }
}

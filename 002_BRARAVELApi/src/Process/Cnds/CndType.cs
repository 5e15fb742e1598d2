/*
 * Kinds of condition: a single leaf test, or an And, Or or Not combination.
 */
namespace BRARAVEL.Api.Process.Cnds
{
    public enum CndType : int
    {
        Leaf = 0,
        And = 1,
        Or = 2,
        Not = 3,
    }
}

/*
 * Two-way conversion contract: ConvertMT maps M to T, and ConvertTM maps back.
 */
namespace BRARAVEL.Api.Common.DB
{
    public interface IModelConverter<M, T>
    {
        T ConvertMT(M m);
        M ConvertTM(T t);
    }
}

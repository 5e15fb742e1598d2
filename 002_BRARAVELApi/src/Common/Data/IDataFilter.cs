/*
 * Filter contract taking a value and two parameters, all of type T.
 */
namespace BRARAVEL.Api.Common.Data
{
    public interface IDataFilter<T>
    {
        T Filter(T value,T param1,T param2);
    }
}

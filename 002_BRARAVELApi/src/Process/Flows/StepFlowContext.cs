/*
 * Shared string-keyed data for the steps of a flow, held in a thread-safe ConcurrentDictionary;
 * Init clears it before a new run.
 */
using Prism.Mvvm;
using System.Collections.Concurrent;


namespace BRARAVEL.Api.Process.Flows
{
    /// <summary>
    /// 描述一个Step执行过程中共享数据容器（进入本Step参数，离开本Step的参数，以及承载给下一个step的参数）
    /// </summary>
    public class StepFlowContext : BindableBase
    {
        public ConcurrentDictionary<string, object> Datas { get; } = new ConcurrentDictionary<string, object>();
        
        public void Init()
        {
            Datas.Clear();
        }
        
        public T GetData<T>(string key)
        {
            // A missing key gives default(T); a present value is cast, so an int stored as 5 and
            // read with GetData<long> throws InvalidCastException.
            bool flag = Datas.TryGetValue(key, out object data);
            if (flag)
                return (T)data;
            else
                return default(T);
        }   
        
    }
}

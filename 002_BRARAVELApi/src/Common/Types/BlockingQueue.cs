/*
 * Wraps a BlockingCollection over a ConcurrentQueue, so items leave in arrival order and any
 * thread may add or take. Take waits for an item; TryTake returns false at once when the queue is
 * empty.
 */
using System.Collections.Concurrent;

namespace BRARAVEL.Api.Common.Types
{
    /// <summary>
    /// 阻塞队列：Take 在队列为空时阻塞，直到有元素加入
    /// </summary>
    public class BlockingQueue<T>
    {
        private readonly BlockingCollection<T> items = new BlockingCollection<T>(new ConcurrentQueue<T>());

        public int Count => items.Count;

        public void Add(T item)
        {
            items.Add(item);
        }

        public T Take()
        {
            return items.Take();
        }

        public bool TryTake(out T item)
        {
            return items.TryTake(out item);
        }
    }
}

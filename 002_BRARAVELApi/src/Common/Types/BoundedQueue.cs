using System.Collections;
using System.Collections.Generic;

namespace BRARAVEL.Api.Common.Types
{
    /// <summary>
    /// 定长队列：先进先出，满时丢弃最旧的元素
    /// </summary>
    public class BoundedQueue<T> : IEnumerable<T>
    {
        private readonly Queue<T> items = new Queue<T>();

        public BoundedQueue(int capacity)
        {
            Capacity = capacity;
        }

        public int Capacity { get; }

        public int Count => items.Count;

        public void Enqueue(T item)
        {
            if (items.Count >= Capacity)
                items.Dequeue();
            items.Enqueue(item);
        }

        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

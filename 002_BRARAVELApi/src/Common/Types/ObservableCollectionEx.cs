/*
 * Collection types for WPF binding and cross-thread data. ObservableCollectionEx sorts itself in
 * place by moving items, so bound views receive move notifications. TimestampSet keeps recent
 * timestamped values in a fixed ring buffer, and MessageQueue gives one shared queue per element
 * type. ObservableConcurrentList lets any thread change a list while readers use an array
 * snapshot, and its change events are posted to the UI dispatcher.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace BRARAVEL.Api.Common.Types
{
    /// <summary>
    /// 可排序可绑定列表
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [Serializable]
    public class ObservableCollectionEx<T> : ObservableCollection<T>
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public ObservableCollectionEx() : base() { }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="l"></param>
        public ObservableCollectionEx(List<T> l) : base(l) { }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="l"></param>
        public ObservableCollectionEx(IEnumerable<T> l) : base(l) { }

        /// <summary>
        /// 排序
        /// </summary>
        /// <param name="sortExpressions"></param>
        public void Sort(params (Func<T, object> KeySelector, bool IsAscending)[] sortExpressions)
        {
            // A null or empty set of keys leaves the order untouched.
            if (sortExpressions == null || sortExpressions.Length == 0) return;

            // 使用 IOrderedEnumerable 进行链式排序
            var sorted = this.ToList();
            // The first key uses OrderBy and later keys ThenBy, so each later key only breaks
            // ties; remaining ties keep their order because LINQ ordering is stable.
            IOrderedEnumerable<T> orderedQuery = null;

            for (int i = 0; i < sortExpressions.Length; i++)
            {
                var (keySelector, isAsc) = sortExpressions[i];

                if (i == 0)
                {
                    orderedQuery = isAsc
                        ? sorted.OrderBy(keySelector)
                        : sorted.OrderByDescending(keySelector);
                }
                else
                {
                    orderedQuery = isAsc
                        ? orderedQuery.ThenBy(keySelector)
                        : orderedQuery.ThenByDescending(keySelector);
                }
            }

            // 执行排序并更新集合
            sorted = orderedQuery.ToList();

            // Reorders the live collection to match the sorted copy: for [C,A,B] sorted to
            // [A,B,C], Move(1,0) gives [A,C,B], Move(2,1) gives [A,B,C], and C is already in
            // place.
            for (int i = 0; i < sorted.Count; i++)
            {
                var item = sorted[i];
                int oldIndex = IndexOf(item);
                if (oldIndex != i)
                {
                    Move(oldIndex, i); // 触发 ObservableCollection 的变更通知
                }
            }
        }
    }

    /// <summary>
    /// Fixed-size ring buffer of (timestamp, value) pairs; once it is full, each Add overwrites the
    /// oldest slot.
    /// </summary>
    public class TimestampSet
    {
        private readonly int capacity;
        private readonly (long timestamp, int value)[] buffer;
        private int currentIndex;
        private long oldestTicks;
        private readonly object _lock = new object();

        // 构造函数 (参数为固定容量)
        public TimestampSet(int capacity)
        {
            // Capacity must be at least 1: with 0, the modulo in Add divides by zero.
            this.capacity = capacity;
            buffer = new (long, int)[capacity];
            currentIndex = 0;
            oldestTicks = long.MaxValue;
        }

        public void Add(long ticks, int value)
        {
            lock (_lock)
            {
                // 先写入数据
                buffer[currentIndex] = (ticks, value);
                // Wraps to slot 0 after the last slot, so with capacity 3 the fourth Add
                // overwrites the first.
                currentIndex = (currentIndex + 1) % capacity;

                // 只在填满一轮时计算最小值
                if (currentIndex == 0)
                {
                    // Slot 0 is the next to be overwritten, so at this moment it holds the oldest
                    // stored timestamp.
                    oldestTicks = buffer[currentIndex].timestamp;
                }
            }
        }

        /// <summary>
        /// Stamps with the current local time in milliseconds rather than DateTime ticks, so
        /// queries on values added here must pass milliseconds too.
        /// </summary>
        public void Add(int value) => Add(DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond, value);

        /// <summary>
        /// Returns the most recently added value: the slot before currentIndex, or the last slot
        /// when currentIndex has just wrapped to 0. Before any Add this is default 0.
        /// </summary>
        public int Take() { lock (_lock) return currentIndex > 0 ? buffer[currentIndex - 1].value : buffer[capacity - 1].value; }

        // 获取在指定时间戳之后的所有值
        public List<int> GetDataAfter(long ticks)
        {
            var result = new List<int>();
            lock (_lock)
            {
                // Scans in slot order, not time order: with capacity 3 and stamps 10, 20, 30, 40,
                // the slots hold 40, 20, 30, and a query after 15 returns them in that order.
                for (int i = 0; i < capacity; i++)
                {
                    var item = buffer[i];
                    if (item.timestamp > ticks)
                    {
                        result.Add(item.value);
                    }
                }
            }
            return result;
        }
    }

    /// <summary>
    /// One queue per element type T, shared by all callers through Instance.
    /// </summary>
    public class MessageQueue<T>
    {
        private static MessageQueue<T> instance;
        public static MessageQueue<T> Instance()
        {
            // CompareExchange stores a queue only if none is stored yet, so racing first calls all
            // get the same instance.
            if (instance == null)
                System.Threading.Interlocked.CompareExchange(ref instance, new MessageQueue<T>(), null);

            return instance;
        }

        private MessageQueue() { }

        private BlockingQueue<T> queue = new BlockingQueue<T>();

        public int Count => queue.Count;

        /// <summary>
        /// Put, Get and Count pass straight through to the underlying queue's Add, Take and Count.
        /// </summary>
        public void Put(T t)
        {
            queue.Add(t);
        }

        public T Get()
        {
            return queue.Take();
        }

        public void Clear()
        {
            // The queue is drained by taking items one at a time, without blocking once empty.
            while (queue.TryTake(out _))
            {
            }
        }
    }

    /// <summary>
    /// List that several threads can change: writers take _lock, update the backing list, then
    /// publish a fresh array copy, and readers use whichever array is current without locking.
    /// </summary>
    public class ObservableConcurrentList<T> : IList, IList<T>, INotifyCollectionChanged, INotifyPropertyChanged
    {
        private readonly System.Windows.Threading.Dispatcher _context;
        private T[] _snapshot;
        private readonly IList<T> _list = new List<T>();
        private readonly object _lock = new object();
        public ObservableConcurrentList()
        {
            // Captured once; when no WPF Application exists, notifications are raised
            // synchronously on the writing thread.
            _context = Application.Current?.Dispatcher;
            UpdateSnapshot();
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;
        public event PropertyChangedEventHandler PropertyChanged;

        private void UpdateSnapshot()
        {
            lock (_lock)
            {
                // Every change copies the whole list; readers holding an older array keep it
                // unaffected.
                System.Threading.Interlocked.Exchange(ref _snapshot, _list.ToArray());
            }
        }
        private void Notify(NotifyCollectionChangedEventArgs args)
        {
            // InvokeAsync queues the handler and returns without waiting, so subscribers run later
            // on the UI thread and may already see a snapshot that includes later changes.
            if (_context == null)
            {
                // 直接调用（假设已经在正确线程）
                InvokeCollectionChanged(args);
            }
            else
            {
                // 切换到UI线程执行
                _ = _context.InvokeAsync(() => InvokeCollectionChanged(args));
            }
        }
        private void InvokeCollectionChanged(NotifyCollectionChangedEventArgs args)
        {
            CollectionChanged?.Invoke(this, args);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Count)));
        }

        #region INotifyCollectionChanged
        public IEnumerator<T> GetEnumerator()
        {
            // Reading the field once pins one array, so enumeration never sees a change made
            // midway.
            var snapshot = _snapshot;
            return ((IEnumerable<T>)snapshot).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion

        #region IList
        public void Add(T item)
        {
            lock (_lock)
            {
                _list.Add(item);
                UpdateSnapshot();
                // Raised inside the lock, so event arguments are created in the order of the
                // changes; the index is the new item's position, Count - 1 after the add.
                Notify(new NotifyCollectionChangedEventArgs(
                    NotifyCollectionChangedAction.Add,
                    item,
                    _list.Count - 1));
            }
        }

        public bool Contains(T item)
        {
            return ((IList<T>)_snapshot).Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            _snapshot.CopyTo(array, arrayIndex);
        }

        public bool Remove(T item)
        {
            lock (_lock)
            {
                // The index is taken before removal so the event reports where the item stood;
                // List.Remove then deletes that same first occurrence.
                int idx = _list.IndexOf(item);
                if (idx > -1)
                {
                    if (_list.Remove(item))
                    {
                        UpdateSnapshot();
                        Notify(new NotifyCollectionChangedEventArgs(
                            NotifyCollectionChangedAction.Remove,
                            item,
                            idx));
                        return true;
                    }
                }
                return false;
            }
        }

        public void Clear()
        {
            lock (_lock)
            {
                _list.Clear();
                UpdateSnapshot();
                Notify(new NotifyCollectionChangedEventArgs(
                    NotifyCollectionChangedAction.Reset));
            }
        }

        public bool IsReadOnly => false;

        public int IndexOf(T item)
        {
            return Array.IndexOf(_snapshot, item);
        }

        public void Insert(int index, T item)
        {
            lock (_lock)
            {
                _list.Insert(index, item);
                UpdateSnapshot();
                Notify(new NotifyCollectionChangedEventArgs(
                    NotifyCollectionChangedAction.Add,
                    item,
                    index));
            }
        }

        public void RemoveAt(int index)
        {
            lock (_lock)
            {
                // An out-of-range index throws here, before the list or the snapshot changes.
                var removed = _list[index];
                _list.RemoveAt(index);
                UpdateSnapshot();
                Notify(new NotifyCollectionChangedEventArgs(
                    NotifyCollectionChangedAction.Remove,
                    removed,
                    index));
            }
        }

        public T this[int index]
        {
            get => _snapshot[index];
            set
            {
                lock (_lock)
                {
                    // Replace events carry both the new item and the old item at the same index.
                    var oldItem = _list[index];
                    _list[index] = value;
                    UpdateSnapshot();
                    Notify(new NotifyCollectionChangedEventArgs(
                        NotifyCollectionChangedAction.Replace,
                        value,
                        oldItem,
                        index));
                }
            }
        }

        void ICollection.CopyTo(Array array, int index) => CopyTo((T[])array, index);
        public int Count => _snapshot.Length;
        object ICollection.SyncRoot => this;
        bool ICollection.IsSynchronized => false;


        #endregion

        #region ICollection
        bool IList.IsFixedSize => false;
        object IList.this[int index]
        {
            get => this[index];
            set => this[index] = (T)value;
        }

        int IList.Add(object value)
        {
            lock (_lock)
            {
                Add((T)value);
                // The same lock is re-entered, so no other writer can add between Add and this
                // count, and the returned index is the new item's.
                return _list.Count - 1;
            }
        }

        bool IList.Contains(object value) => Contains((T)value);
        int IList.IndexOf(object value) => IndexOf((T)value);
        void IList.Insert(int index, object value) => Insert(index, (T)value);
        void IList.Remove(object value) => Remove((T)value);
        #endregion
    }
}

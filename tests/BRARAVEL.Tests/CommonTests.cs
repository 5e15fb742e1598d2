/*
 * Exercises shared helpers: the static ObjectFactory registry, timeouts and a microsecond
 * stopwatch, sorting, a blocking queue and a timestamp set, value conversions, and predicate
 * combinators, each on small inputs with known results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BRARAVEL.Api.Common;
using BRARAVEL.Api.Common.Datetime;
using BRARAVEL.Api.Common.Expressions;
using BRARAVEL.Api.Common.Types;
using BRARAVEL.Api.Core;
using Xunit;

namespace BRARAVEL.Tests
{
    public class CommonTests
    {
        private interface IWidget { }
        private class Widget : IWidget { }

        [Fact]
        public void ObjectFactoryRegistersResolvesCreatesAndForgets()
        {
            var widget = new Widget();
            ObjectFactory.Register<IWidget>(widget);
            ObjectFactory.Register<IWidget>(new Widget(), "second");

            // Resolve with no name returns the unnamed registration, not the one registered as
            // "second".
            Assert.Same(widget, ObjectFactory.Resolve<IWidget>());
            // Create builds a new instance and registers it under the given name, so
            // Resolve("third") returns that same object.
            var created = ObjectFactory.Create<IWidget>("third");
            Assert.NotSame(widget, created);
            Assert.Same(created, ObjectFactory.Resolve<IWidget>("third"));
            // An unknown name throws SystemException rather than returning null.
            Assert.Throws<SystemException>(() => ObjectFactory.Resolve<IWidget>("missing"));

            // After UnRegister, both Resolve and Create for the unnamed key are expected to throw.
            ObjectFactory.UnRegister<IWidget>();
            Assert.Throws<SystemException>(() => ObjectFactory.Resolve<IWidget>());
            Assert.Throws<SystemException>(() => ObjectFactory.Create<IWidget>());
        }

        [Fact]
        public void TimeoutsFollowTheGlobalTimer()
        {
            TestApp.Board();
            var span = new TimeoutSpan(50);
            var stopwatch = new MicroStopwatch();
            stopwatch.Start();
            Assert.False(span.IsTimeout());
            Thread.Sleep(80);

            Assert.True(span.IsTimeout());
            // A negative span, here -1, never times out.
            Assert.False(new TimeoutSpan(-1).IsTimeout());
            Assert.True(span.GetTimeSpanMs() >= 50);
            // Eighty milliseconds of sleep should give at least 50000 microseconds.
            Assert.True(stopwatch.ElapsedMicroseconds >= 50000);
        }

        [Fact]
        public void CollectionsSortQueueAndKeepTimestamps()
        {
            var items = new ObservableCollectionEx<(string Name, int Rank)>(new[] { ("b", 1), ("a", 2), ("c", 1) });
            // The flag true sorts by Rank ascending and false sorts by Name descending. Ranks 1,
            // 2, 1 put "a" last, and among rank 1 "c" comes before "b".
            items.Sort((x => x.Rank, true), (x => x.Name, false));
            Assert.Equal(new[] { "c", "b", "a" }, items.Select(x => x.Name));

            var queue = MessageQueue<Guid>.Instance();
            queue.Clear();
            var id = Guid.NewGuid();
            new Thread(() => { Thread.Sleep(30); queue.Put(id); }).Start();
            // Get blocks until the other thread puts the id after 30 ms, and it removes the id,
            // leaving Count at 0.
            Assert.Equal(id, queue.Get());
            Assert.Equal(0, queue.Count);

            var set = new TimestampSet(3);
            set.Add(10, 1);
            set.Add(20, 2);
            set.Add(30, 3);
            set.Add(40, 4);
            // Take returns the value with the latest timestamp, 4, and leaves it in the set,
            // because GetDataAfter(25) still lists 4 and then 3, newest first.
            Assert.Equal(4, set.Take());
            Assert.Equal(new[] { 4, 3 }, set.GetDataAfter(25));
        }

        [Fact]
        public void UtilParsesConvertsAndCombinesPredicates()
        {
            Assert.NotEqual(CommonUtil.StringId(), CommonUtil.StringId());
            Assert.Equal(7, CommonUtil.GetIntValue("7"));
            Assert.Equal(-1, CommonUtil.GetIntValue("x", -1));
            Assert.Equal("", CommonUtil.GetStringValue(DBNull.Value));
            Assert.True(CommonUtil.GetBoolValue("true"));
            // The bytes are read low byte first, with the result type chosen by length. Two bytes
            // {2, 1} give short 0x0102 = 258, and three bytes give a long 0x030201.
            Assert.Equal((short)258, CommonUtil.AutoConvertToValue(new byte[] { 2, 1 }));
            Assert.Equal(0x030201L, CommonUtil.AutoConvertToValue(new byte[] { 1, 2, 3 }));
            Assert.Equal(0x030201UL, CommonUtil.AutoConvertToUnsignedValue(new byte[] { 1, 2, 3 }));
            // GetIntReversedByteValue writes high byte first, padded to four bytes, while
            // ToFixedBytes writes low byte first in two bytes.
            Assert.Equal(new byte[] { 0, 0, 1, 2 }, CommonUtil.GetIntReversedByteValue(0x0102, 4));
            Assert.Equal(new byte[] { 2, 1 }, CommonUtil.ToFixedBytes(0x0102, 2));

            // GetTrue starts an And chain. From 1, 2, 3, 4, 11 the filter keeps the even values 2
            // and 4 and the large 11. Starting from GetFalse, And stays false.
            var even = Predicator.GetTrue<int>().And(x => x % 2 == 0);
            var evenOrBig = even.Or(x => x > 10);
            Assert.Equal(new[] { 2, 4, 11 }, new[] { 1, 2, 3, 4, 11 }.Where(evenOrBig.Compile()));
            Assert.False(Predicator.GetFalse<int>().And(x => true).Compile()(2));
        }
    }
}

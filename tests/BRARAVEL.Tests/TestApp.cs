using System;
using System.Linq;
using System.Threading;
using BRARAVEL.Api.Common.Datetime;
using BRARAVEL.Api.Core;
using BRARAVEL.Api.Core.Exceptions;
using BRARAVEL.Api.Machine.Control;
using BRARAVEL.Core.Exceptions;
using BRARAVEL.Core.Machine;
using BRARAVEL.Core.Tasks;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BRARAVEL.Tests
{
    /// <summary>
    /// Loads what the program loads at start (token manager, exception policy), once, gives
    /// each test a fresh board to watch, and puts in the exception settings a test needs.
    /// </summary>
    public static class TestApp
    {
        private static ExceptionCacher cacher;

        private static readonly Lazy<bool> loaded = new Lazy<bool>(() =>
        {
            GlobalTimer.GetInstance().Start();
            new TasksLoader().Load();
            new ExceptionLoader().Load();
            cacher = ObjectFactory.Resolve<ExceptionCacher>();
            return true;
        });

        public static MachineBoardControlDefault Board()
        {
            _ = loaded.Value;
            var board = new MachineBoardControlDefault();
            ObjectFactory.Register<IMachineBoardControl>(board);
            return board;
        }

        /// <summary>
        /// A row of the machine's exception configuration. The wrappers keep the cache they
        /// resolve first, which may be this one or the one a started program registered.
        /// </summary>
        public static void Configure(int type, short level, string code = null)
        {
            _ = loaded.Value;
            foreach (var c in new[] { cacher, ObjectFactory.Resolve<ExceptionCacher>() }.Distinct())
            {
                if (!c.Exceptions.Any(e => e.Type == type && e.Code == code))
                {
                    c.Exceptions.Add(new ExceptionConfig { Code = code, Type = type, Level = level });
                }
            }
        }

        public static void WaitUntil(Func<bool> condition, int timeout = 3000)
        {
            Assert.True(SpinWait.SpinUntil(condition, timeout), "condition not reached in time");
        }
    }
}

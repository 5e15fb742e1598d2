using System;
using System.Threading;
using BRARAVEL.Api.Common.Datetime;
using BRARAVEL.Api.Core;
using BRARAVEL.Api.Machine.Control;
using BRARAVEL.Core.Exceptions;
using BRARAVEL.Core.Machine;
using BRARAVEL.Core.Tasks;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BRARAVEL.Tests
{
    /// <summary>
    /// Loads what the program loads at start (token manager, exception policy), once, and gives
    /// each test a fresh board to watch.
    /// </summary>
    public static class TestApp
    {
        private static readonly Lazy<bool> loaded = new Lazy<bool>(() =>
        {
            GlobalTimer.GetInstance().Start();
            new TasksLoader().Load();
            new ExceptionLoader().Load();
            return true;
        });

        public static MachineBoardControlDefault Board()
        {
            _ = loaded.Value;
            var board = new MachineBoardControlDefault();
            ObjectFactory.Register<IMachineBoardControl>(board);
            return board;
        }

        public static void WaitUntil(Func<bool> condition, int timeout = 3000)
        {
            Assert.True(SpinWait.SpinUntil(condition, timeout), "condition not reached in time");
        }
    }
}

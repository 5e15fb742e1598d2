/*
 * Checks how both ExceptionWrapper.Throws versions act on the board from TestApp.Board. A
 * configured level replaces the exception's own level. Level 4 raises StopEvent and level 2 raises
 * PauseEvent, both setting IsAlarm. Level 1 calls PauseOneAction with the exception's StationId
 * and sets no alarm. IsAlarm is cleared between cases so that each case is checked on its own.
 */
using System;
using BRARAVEL.Api.Core.Exceptions;
using BRARAVEL.Api.Process.Config;
using BRARAVEL.Api.Vision;
using Xunit;
using ApiWrapper = BRARAVEL.Api.Core.Exceptions.ExceptionWrapper;
using CoreWrapper = BRARAVEL.Core.Exceptions.ExceptionWrapper;

namespace BRARAVEL.Tests
{
    public class ExceptionPolicyTests
    {
        [Fact]
        public void ConfiguredLevelDrivesTheBoard()
        {
            var board = TestApp.Board();
            TestApp.Configure(ProcessException.Start_Fail, 4);
            TestApp.Configure(VisionException.Conn_Fail, 2);
            TestApp.Configure(ProcessException.Action_Interrupt, 1);
            int stops = 0, pauses = 0, pausedStation = 0;
            board.StopEvent += () => stops++;
            board.PauseEvent += () => pauses++;
            board.PauseOneAction = id => pausedStation = id;

            var start = new ProcessException { Type = ProcessException.Start_Fail };
            Assert.NotNull(CoreWrapper.Throws(start));
            // The configured level is written onto the exception itself.
            Assert.Equal(4, start.Level);
            Assert.Equal(1, stops);
            Assert.True(board.IsAlarm);

            board.IsAlarm = false;
            Assert.NotNull(CoreWrapper.Throws(new VisionException { Type = VisionException.Conn_Fail }));
            Assert.Equal(1, pauses);
            Assert.True(board.IsAlarm);

            board.IsAlarm = false;
            Assert.NotNull(CoreWrapper.Throws(new ProcessException { Type = ProcessException.Action_Interrupt, StationId = 2 }));
            Assert.Equal(2, pausedStation);
            Assert.False(board.IsAlarm);
        }

        [Fact]
        public void UnconfiguredExceptionKeepsItsOwnLevelAndLevelZeroOnlyNotifies()
        {
            var board = TestApp.Board();
            int actions = 0;
            board.StopEvent += () => actions++;
            board.PauseEvent += () => actions++;

            // Types 99001 and 99002 have no configured level, so their own Level applies.
            var notice = new ExceptionBase { Type = 99001, Level = 0, Detail = "check the feeder" };
            Assert.NotNull(CoreWrapper.Throws(notice));
            // At level 3, Throws returns null. Like level 0, it fires no board event and raises no
            // alarm.
            Assert.Null(CoreWrapper.Throws(new ExceptionBase { Type = 99002, Level = 3 }));

            Assert.Equal(0, actions);
            Assert.False(board.IsAlarm);
        }

        [Fact]
        public void AnyOtherExceptionStopsAll()
        {
            var board = TestApp.Board();
            int stops = 0;
            board.StopEvent += () => stops++;

            // An exception that is not an ExceptionBase is handled as a stop, with one StopEvent
            // and an alarm.
            Assert.NotNull(CoreWrapper.Throws(new InvalidOperationException("unexpected")));

            Assert.Equal(1, stops);
            Assert.True(board.IsAlarm);
        }

        /// <summary>
        /// The Api wrapper keeps the board it finds first, so this is its only test.
        /// </summary>
        [Fact]
        public void ApiWrapperAppliesTheConfiguredLevelAndStopsOnOthers()
        {
            var board = TestApp.Board();
            // Type 784 at level 1 pauses only station 5, while the plain exception raises one
            // stop.
            TestApp.Configure(784, 1);
            int paused = 0, stops = 0;
            board.PauseOneAction = id => paused = id;
            board.StopEvent += () => stops++;

            Assert.NotNull(ApiWrapper.Throws(new ExceptionBase { Type = 784, StationId = 5 }));
            Assert.NotNull(ApiWrapper.Throws(new InvalidOperationException("unexpected")));

            Assert.Equal(5, paused);
            Assert.Equal(1, stops);
        }
    }
}

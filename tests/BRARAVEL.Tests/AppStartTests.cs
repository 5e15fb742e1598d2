/*
 * Starts and stops the whole program once. Program.Start is expected to register the NBFM and
 * WeightMeasurement stations in that order, add three loaders and grant no engineer access. It
 * should also leave a running token for each station, and both stations are then awaited until
 * Idle. Pausing station 1 through the board control moves its token to Pausing. Program.Stop
 * cancels every station token and empties the loaders.
 */
using System.Linq;
using App.Stations;
using BRARAVEL.Api.Client.Access;
using BRARAVEL.Api.Common.Tasks;
using BRARAVEL.Api.Core;
using BRARAVEL.Api.Machine.Control;
using BRARAVEL.Api.Process;
using BRARAVEL.Api.Process.Stations;
using Xunit;

namespace BRARAVEL.Tests
{
    public class AppStartTests
    {
        [Fact]
        public void StartResetsAndStartsBothStationsAndStopStopsThem()
        {
            Program.Start();
            var runtime = ProcessRuntime.GetInstance();
            var stations = runtime.Manager.GetAll();

            Assert.Equal(new[] { "NBFM", "WeightMeasurement" }, stations.Select(s => s.Name));
            Assert.Equal(3, Program.Loaders.Count);
            Assert.False(ObjectFactory.Resolve<IClientRoleAccesser>().HasAccess("engineer"));
            Assert.All(stations, s => Assert.Equal(TaskTokenState.Running, runtime.TokenManager.TryGet(s.Id).State));
            TestApp.WaitUntil(() => stations.All(s => s.Runtime.Status == StationStatus.Idle));

            ObjectFactory.Resolve<IMachineBoardControl>().PauseOneAction(1);
            Assert.Equal(TaskTokenState.Pausing, runtime.TokenManager.TryGet(1).State);

            Program.Stop();
            Assert.All(stations, s => Assert.True(runtime.TokenManager.TryGet(s.Id).IsCancelled()));
            Assert.Empty(Program.Loaders);
        }
    }
}

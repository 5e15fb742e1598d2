using System.Collections.Generic;
using BRARAVEL.Api.Produce.Material.Tray;
using Xunit;

namespace BRARAVEL.Tests
{
    public class TrayTests
    {
        [Fact]
        public void InjectedResultsAreCountedAndSlotsKnowTheirGrid()
        {
            var config = new TrayConfig { Row = 2, Col = 3 };
            var tray = new Tray(config, siteStatus: (byte)MatterStatus.TODO);

            tray.Injects(new List<TraySlot>
            {
                new TraySlot { ColX = 0, RowY = 0, Result = (byte)MatterStatus.OK, Located = 1, Code = "A1" },
                new TraySlot { ColX = 2, RowY = 1, Result = (byte)MatterStatus.NG, Located = 1 },
            });
            // Counts recomputes the totals after the injection.
            tray.Counts();

            Assert.Equal(6, tray.Num);
            Assert.Equal(1, tray.NumOK);
            Assert.Equal(1, tray.NumNG);
            // Six slots less the two located ones leaves 4.
            Assert.Equal(4, tray.Unlocated);
            Assert.Equal("A1", tray.FindNext(MatterStatus.OK).Code);
            Assert.Equal(1, tray.FindNext(MatterStatus.TODO).Index);
            // One character per slot in index order: the first comes from the OK slot at index 0
            // and the last from the NG slot at ColX 2, RowY 1, index 1 * 3 + 2 = 5.
            Assert.Equal("144442", tray.ToMap());
            var replay = new Tray(config);
            replay.FromMap(tray.ToMap(), config.Row, config.Col);
            Assert.Equal("144442", replay.ToMap());
            Assert.Equal((1, 1), (replay.NumOK, replay.NumNG));

            TraySlot first = null;
            // A null reference starts the walk at slot 0; from slot 4 it moves to 5, and from the
            // last slot it gives null.
            tray.FindNext(ref first);
            Assert.Equal(0, first.Index);
            var next = tray.Slots[4];
            tray.FindNext(ref next);
            Assert.Equal(5, next.Index);
            tray.FindNext(ref next);
            Assert.Null(next);
            // A false entry in SiteSwitchs disables the matching slot.
            Assert.False(new Tray(new TrayConfig { Row = 1, Col = 2, SiteSwitchs = new List<bool> { true, false } }).Slots[1].IsEnable);

            var slot = tray.Slots[0];
            // Index 4 in a 3-column tray is row 4 / 3 = 1, column 4 % 3 = 1.
            slot.Set(4);
            Assert.Equal(1, slot.RowY);
            Assert.Equal(1, slot.ColX);
        }
    }
}

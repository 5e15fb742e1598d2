/*
 * Exercises the month-partitioned production record service. Records are inserted by time, then
 * read back by id, month, station, product code, date range and day, paged, counted, updated,
 * deleted, and their month tables dropped. xUnit builds a new instance for each fact, so the
 * constructor's drops give every fact empty March and April tables. The last fact checks yield and
 * UPH on the production board and that its clear command resets them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRARAVEL.Api.Common.DB;
using BRARAVEL.Api.Produce.Record;
using Xunit;

namespace BRARAVEL.Tests
{
    public class ProductionTests
    {
        /// <summary>
        /// The two times fall in different months, so records spread over two tables; the table
        /// check below shows April's table as Production_Run_Data_200104.
        /// </summary>
        private static readonly DateTime March = new DateTime(2001, 3, 10, 8, 0, 0);
        private static readonly DateTime April = new DateTime(2001, 4, 20, 9, 30, 0);
        private readonly ProductionRecordService service = ProductionRecordService.Instance();

        public ProductionTests()
        {
            // Clearing both months first keeps exact counts valid, such as five rows in March for
            // the paging fact.
            service.DropTableByMonth(March);
            service.DropTableByMonth(April);
        }

        /// <summary>
        /// UpdateTime and LoadInTime share one time; a later fact shows UpdateTime picks the month
        /// table. The two-name JSON array gives VisionImageCount 2.
        /// </summary>
        private static ProductionRunRecord Record(string code, DateTime time, short station = 1) =>
            new ProductionRunRecord { ProductCode = code, StationIndex = station, UpdateTime = time, LoadInTime = time, VisionStorage = "[\"a.png\",\"b.png\"]" };

        [Fact]
        public void RecordsGoToTheirMonthTablesAndComeBack()
        {
            int id = service.InsertRecord(Record("P-1", March));
            // InsertRecords returns the number stored, here 3, although the rows go to two month
            // tables.
            Assert.Equal(3, service.InsertRecords(new List<ProductionRunRecord> { Record("P-2", April), Record("Q-3", April, 2), Record("P-4", March.AddDays(1)) }));

            var byId = service.QueryRecordById<ProductionRunRecord>(id, March);
            Assert.Equal("P-1", byId.ProductCode);
            Assert.Equal(March, byId.LoadInTime);
            Assert.Equal(2, byId.VisionImageCount);
            // March holds P-1 and P-4 (one day later), so the month query returns 2.
            Assert.Equal(2, service.QueryRecordByMonth<ProductionRunRecord>(March).Count);
            // Filtering April by station 2 leaves only Q-3.
            Assert.Equal("Q-3", service.QueryRecordByMonth<ProductionRunRecord>(April, null, 2).Single().ProductCode);
            Assert.Single(service.QueryByProductCode<ProductionRunRecord>(April, "P-2"));
            // The prefix query spans both months and returns P-1, P-2 and P-4; Q-3 is left out.
            Assert.Equal(3, service.QueryByProductCodePrefix<ProductionRunRecord>(March, April.AddDays(5), "P").Count);
            // The end bound equals the April rows' time, and all 4 rows are counted, so a row
            // exactly at the end time is included.
            Assert.Equal(4, service.QueryByDateRange<ProductionRunRecord>(March.AddHours(-1), April).Count);
            // Only P-4 falls on March 11.
            Assert.Single(service.QueryByDayRange<ProductionRunRecord>(March.AddDays(1)));
            // Sorting before comparing means the order of rows across tables is not part of the
            // check.
            Assert.Equal(new[] { "P-1", "P-2", "P-4" }, service.QueryCrossTables<ProductionRunRecord>("P", March, April).Select(r => r.ProductCode).OrderBy(c => c));
        }

        [Fact]
        public void PagesPatternsAndCounts()
        {
            // Five March rows; three of them start with AX.
            service.InsertRecords(new[] { "AX1", "AX2", "BX3", "CA4", "AX5" }.Select(c => Record(c, March)).ToList());

            // Page 2 of size 2 holds 2 rows; 5 rows over pages of 2 gives 3 pages.
            var page = service.GetPageResultByMonth<ProductionRunRecord>(March, 2, 2);
            Assert.Equal(2, page.Data.Count);
            Assert.Equal(5, page.TotalCount);
            Assert.Equal(3, page.TotalPages);
            Assert.Equal(3, service.GetPageResultByMonth<ProductionRunRecord>(March, 1, 10, "AX").TotalCount);
            // The out total stays 5 even though page 3 of size 2 holds one row.
            service.GetPageByMonth<ProductionRunRecord>(March, 3, 2, out int total);
            Assert.Equal(5, total);
            // The last page of five rows at size 2 holds one row.
            Assert.Single(service.GetPageResultByDay<ProductionRunRecord>(March, 3, 2).Data);

            // With no match type the pattern acts as a prefix: AX1, AX2, AX5. Contains "X" below
            // adds BX3 for 4.
            Assert.Equal(3, service.QueryByProductCodePattern<ProductionRunRecord>(March, "AX").Count);
            Assert.Equal(new[] { "CA4" }, service.QueryByProductCodePattern<ProductionRunRecord>(March, "4", ProductCodeMatchType.EndsWith).Select(r => r.ProductCode));
            Assert.Equal(4, service.QueryByProductCodePattern<ProductionRunRecord>(March, "X", ProductCodeMatchType.Contains).Count);
            Assert.Single(service.QueryByProductCodePattern<ProductionRunRecord>(March, "BX3", ProductCodeMatchType.Equals));
            Assert.Equal(5, service.GetCountByMonth<ProductionRunRecord>(March));
        }

        [Fact]
        public void UpdatesDeletesAndMonthsWithNoTable()
        {
            // The query on the dropped April month returns empty, and the test expects it to leave
            // the April table existing afterwards.
            Assert.Empty(service.QueryRecordByMonth<ProductionRunRecord>(April));
            Assert.True(SqlSugarTool.GetRuntimeDB().DbMaintenance.IsAnyTable("Production_Run_Data_200104", false));

            int id = service.InsertRecord(Record("U-1", March));
            var stored = service.QueryRecordById<ProductionRunRecord>(id, March);
            stored.StationIndex = 9;
            // A null ProductCode is not written, so the stored code stays U-1 after the update.
            stored.ProductCode = null;
            Assert.True(service.UpdateRecord(stored));
            var updated = service.QueryRecordById<ProductionRunRecord>(id, March);
            Assert.Equal(9, updated.StationIndex);
            Assert.Equal("U-1", updated.ProductCode);

            // With UpdateTime moved to April, the update looks in April's table, where this id is
            // absent, and returns false.
            updated.UpdateTime = April;
            Assert.False(service.UpdateRecord(updated));

            service.InsertRecord(Record("U-2", March));
            Assert.True(service.DeleteRecord<ProductionRunRecord>(id, March));
            // A second delete of the same id finds nothing and returns false.
            Assert.False(service.DeleteRecord<ProductionRunRecord>(id, March));
            // Only U-2 is left in March, so the month delete reports 1.
            Assert.Equal(1, service.DeleteRecordsByMonth<ProductionRunRecord>(March));
            Assert.True(service.DropTableByMonth(March));
            // Dropping a table that is already gone returns false.
            Assert.False(service.DropTableByMonth(March));
        }

        [Fact]
        public void FutureTablesAreCreated()
        {
            service.PreCreateFutureTables<ProductionRunRecord>(1);
            var db = SqlSugarTool.GetRuntimeDB().DbMaintenance;
            // The expected table name carries next month's yyyyMM from the current clock.
            Assert.True(db.IsAnyTable($"Production_Run_Data_{DateTime.Now.AddMonths(1):yyyyMM}", false));
        }

        [Fact]
        public void BoardComputesYieldAndUphAndClears()
        {
            // 114 of 120 gives 0.95; 120 parts in 1800 s (half an hour) gives 240 per hour.
            var record = ProductionBoard.Instance().ProductionRecord;
            record.Total = 120;
            record.NumOK = 114;
            record.NumNG = 6;
            record.ConsumeAll = TimeSpan.FromSeconds(1800).Ticks;

            Assert.Equal(0.95f, record.GetYield());
            Assert.Equal(240f, record.GetUph());

            ProductionBoard.Instance().ClearDataCommand.Execute(null);
            Assert.Equal(0, record.Total + record.NumOK + record.NumNG);
            Assert.Equal(0L, record.ConsumeAll);
            // After clearing, yield and UPH report 0 instead of dividing by a zero total or time.
            Assert.Equal(0f, record.GetYield());
            Assert.Equal(0f, record.GetUph());
        }
    }
}

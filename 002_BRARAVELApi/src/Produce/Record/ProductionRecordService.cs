/*
 * Stores and reads production run records in one database table per calendar month, picked from a
 * record's UpdateTime or from a given month. A single shared SqlSugarClient is pointed at the
 * right month table by replacing its MappingTables entry for the entity type, running the
 * operation, then restoring the earlier entries. lockObj serializes these swaps so concurrent
 * calls never see each other's mapping. Reads and writes create a missing month table first,
 * except QueryCrossTables, which names tables directly, and DropTableByMonth, which uses its own
 * client. Range queries walk month by month and merge the rows.
 */
using NLog;
using BRARAVEL.Api.Common.DB;
using BRARAVEL.Api.Produce.Model;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRARAVEL.Api.Produce.Record
{
    public class ProductionRecordService
    {
        private static ProductionRecordService instance;
        /// <summary>
        /// One client shared by every call; its MappingTables is rewritten per operation, so each
        /// use of it runs while holding lockObj.
        /// </summary>
        private SqlSugarClient runDataDb;
        /// <summary>
        /// Guards the mapping swap plus the database call as one unit, so another thread cannot
        /// remap the entity between the swap and the query.
        /// </summary>
        private readonly object lockObj = new object();

        private ProductionRecordService()
        {
            runDataDb = SqlSugarTool.GetRuntimeDB();
        }

        /// <summary>
        /// Double-checked creation: the outer null test skips locking once the service exists, and
        /// the inner test stops two threads that both saw null from building two services.
        /// </summary>
        public static ProductionRecordService Instance()
        {
            if (instance == null)
            {
                lock (typeof(ProductionRecordService))
                {
                    if (instance == null)
                    {
                        instance = new ProductionRecordService();
                    }
                }
            }
            return instance;
        }

        /// <summary>
        /// Table name from the year and zero-padded month, so every time in one calendar month,
        /// first millisecond to last, maps to the same table.
        /// </summary>
        private string GetTableName(DateTime date)
        {
            return $"Production_Run_Data_{date:yyyyMM}";
        }

        /// <summary>
        /// Creates TEntity's table for date's month when it is missing. InitTables builds a table
        /// under whatever name MappingTables gives the entity, so the entity is first pointed at
        /// the month name, and afterwards only the single entry found for this entity is put back.
        /// Called from ExecuteWithTable or QueryWithTable, that entry is the month mapping they
        /// just set, so it survives. Monitor locks are re-entrant, so taking lockObj again on the
        /// same thread does not block.
        /// </summary>
        private void EnsureTableExists<TEntity>(DateTime date) where TEntity : class, IShardingEntity, new()
        {
            string tableName = GetTableName(date);
            lock (lockObj)
            {
                if (!runDataDb.DbMaintenance.IsAnyTable(tableName, true))
                {
                    var oldMap = runDataDb.MappingTables.FirstOrDefault(m => m.EntityName == typeof(TEntity).Name);
                    try
                    {
                        runDataDb.MappingTables.Clear();
                        runDataDb.MappingTables.Add(typeof(TEntity).Name, tableName);
                        runDataDb.CodeFirst.InitTables<TEntity>();
                    }
                    finally
                    {
                        runDataDb.MappingTables.Clear();
                        if (oldMap != null)
                        {
                            runDataDb.MappingTables.Add(oldMap.EntityName, oldMap.DbTableName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs func on runDataDb while TEntity is mapped to date's month table; used by the write
        /// methods and QueryByProductCodePattern. The mappings are copied with ToList before Clear,
        /// because otherwise the saved reference would be the emptied collection. The finally block
        /// restores them even when func or table creation throws, so the next call starts from the
        /// original mapping.
        /// </summary>
        private TReturn ExecuteWithTable<TEntity, TReturn>(DateTime date, Func<SqlSugarClient, TReturn> func) where TEntity : class, IShardingEntity, new()
        {
            string tableName = GetTableName(date);

            lock (lockObj)
            {
                var oldMappingTables = runDataDb.MappingTables.ToList();
                try
                {
                    runDataDb.MappingTables.Clear();
                    runDataDb.MappingTables.Add(typeof(TEntity).Name, tableName);
                    // Runs after the month mapping is set, so the table exists before func queries
                    // it.
                    EnsureTableExists<TEntity>(date);
                    return func(runDataDb);
                }
                finally
                {
                    runDataDb.MappingTables.Clear();
                    foreach (var map in oldMappingTables)
                    {
                        runDataDb.MappingTables.Add(map.EntityName, map.DbTableName);
                    }
                }
            }
        }

        /// <summary>
        /// Same swap as ExecuteWithTable, used by the read methods, with an extra existence check
        /// on a separate short-lived client before the shared one is touched. That client is
        /// disposed by the using block, so the mapping it is given affects only the table it
        /// creates.
        /// </summary>
        private TReturn QueryWithTable<TEntity, TReturn>(DateTime date, Func<SqlSugarClient, TReturn> func) where TEntity : class, IShardingEntity, new()
        {
            string tableName = GetTableName(date);

            lock (lockObj)
            {
                // 先检查表是否存在，如果不存在先确保表存在（使用临时SqlSugarClient避免修改runDataDb）
                using (var checkDb = SqlSugarTool.GetRuntimeDB())
                {
                    var tables = checkDb.DbMaintenance.GetTableInfoList(false);
                    // An exact, case-sensitive match against the generated month name.
                    bool tableExists = tables.Any(t => t.Name == tableName);
                    if (!tableExists)
                    {
                        checkDb.MappingTables.Add(typeof(TEntity).Name, tableName);
                        checkDb.CodeFirst.InitTables<TEntity>();
                    }
                }

                var oldMappingTables = runDataDb.MappingTables.ToList();
                try
                {
                    runDataDb.MappingTables.Clear();
                    runDataDb.MappingTables.Add(typeof(TEntity).Name, tableName);
                    EnsureTableExists<TEntity>(date);
                    return func(runDataDb);
                }
                finally
                {
                    runDataDb.MappingTables.Clear();
                    foreach (var map in oldMappingTables)
                    {
                        runDataDb.MappingTables.Add(map.EntityName, map.DbTableName);
                    }
                }
            }
        }

        /// <summary>
        /// The month table comes from record.UpdateTime, so the same value is needed later to find,
        /// update or delete this record. Null properties are left out of the INSERT, and the
        /// identity the database generates is returned.
        /// </summary>
        public int InsertRecord<TEntity>(TEntity record) where TEntity : class, IShardingEntity, new()
        {
            DateTime date = record.UpdateTime;
            return ExecuteWithTable<TEntity, int>(date, db =>
            {
                return db.Insertable(record).IgnoreColumns(ignoreAllNullColumns: true, ignoreAllDefaultValue: false).ExecuteReturnIdentity();
            });
        }

        public int InsertRecords<TEntity>(List<TEntity> records) where TEntity : class, IShardingEntity, new()
        {
            // Null or empty input returns 0 without touching the database.
            if (records == null || records.Count == 0) return 0;

            // Groups by yyyyMM so each group goes to its own table; records spread over two months
            // give two groups and two inserts.
            var groupedRecords = records.GroupBy(r => r.UpdateTime.ToString("yyyyMM"));
            int totalInserted = 0;

            foreach (var group in groupedRecords)
            {
                // The key parses back to the first day of that month, which yields the same table
                // name.
                DateTime date = DateTime.ParseExact(group.Key, "yyyyMM", null);
                // Each month is inserted in its own call; if a later group throws, groups already
                // written stay in the database. The total sums the row counts each ExecuteCommand
                // reports.
                totalInserted += ExecuteWithTable<TEntity, int>(date, db =>
                {
                    return db.Insertable(group.ToList()).ExecuteCommand();
                });
            }

            return totalInserted;
        }

        /// <summary>
        /// updateTime picks the month table, and each month table has its own identity column, so
        /// the same id can exist in several months.
        /// </summary>
        public TEntity QueryRecordById<TEntity>(int id, DateTime updateTime) where TEntity : class, IShardingEntity, new()
        {
            return QueryWithTable<TEntity, TEntity>(updateTime, db =>
            {
                return db.Queryable<TEntity>().Where(r => r.Id == id).First();
            });
        }

        /// <summary>
        /// Returns every row of the month; a month with no table gets an empty one created and
        /// yields an empty list.
        /// </summary>
        public List<TEntity> QueryRecordByMonth<TEntity>(DateTime month) where TEntity : class, IShardingEntity, new()
        {
            return QueryWithTable<TEntity, List<TEntity>>(month, db =>
            {
                return db.Queryable<TEntity>().ToList();
            });
        }

        /// <summary>
        /// A null or empty productCode and a null stationIndex each skip their filter, so with both
        /// omitted this returns the whole month.
        /// </summary>
        public List<TEntity> QueryRecordByMonth<TEntity>(DateTime month, string productCode = null, short? stationIndex = null) where TEntity : class, IShardingEntity, new()
        {
            return QueryWithTable<TEntity, List<TEntity>>(month, db =>
            {
                var query = db.Queryable<TEntity>();

                if (!string.IsNullOrEmpty(productCode))
                {
                    query = query.Where(r => r.ProductCode == productCode);
                }

                if (stationIndex.HasValue)
                {
                    query = query.Where(r => r.StationIndex == stationIndex.Value);
                }

                return query.ToList();
            });
        }

        /// <summary>
        /// Walks each calendar month from startTime's to endTime's and applies the full inclusive
        /// range inside each table. A range from the 20th of one month to the 5th two months later
        /// reads three tables. If endTime's month is earlier, the loop does not run and the list is
        /// empty. Months without a table get an empty one created.
        /// </summary>
        public List<TEntity> QueryByDateRange<TEntity>(DateTime startTime, DateTime endTime) where TEntity : class, IShardingEntity, new()
        {
            var results = new List<TEntity>();

            DateTime startMonth = new DateTime(startTime.Year, startTime.Month, 1);
            DateTime endMonth = new DateTime(endTime.Year, endTime.Month, 1);

            for (DateTime current = startMonth; current <= endMonth; current = current.AddMonths(1))
            {
                var currentMonth = current;
                var monthResults = QueryWithTable<TEntity, List<TEntity>>(currentMonth, db =>
                {
                    return db.Queryable<TEntity>()
                        .Where(r => r.UpdateTime >= startTime && r.UpdateTime <= endTime)
                        .ToList();
                });

                results.AddRange(monthResults);
            }

            return results;
        }

        public List<TEntity> QueryByDayRange<TEntity>(DateTime time) where TEntity : class, IShardingEntity, new()
        {
            var startDayTime = new DateTime(time.Year, time.Month, time.Day);
            // Day bounds run from midnight to one millisecond before the next midnight, both
            // inclusive. The table comes from time's month, which holds both bounds.
            var endDayTime = startDayTime.AddDays(1).AddMilliseconds(-1);
            return QueryWithTable<TEntity, List<TEntity>>(time, db =>
            {
                return db.Queryable<TEntity>()
                    .Where(r => r.UpdateTime >= startDayTime && r.UpdateTime <= endDayTime)
                    .ToList();
            });
        }

        /// <summary>
        /// Keeps codes beginning with productCodePrefix; a null or empty prefix returns the whole
        /// month.
        /// </summary>
        public List<TEntity> QueryByProductCodePrefix<TEntity>(DateTime month, string productCodePrefix) where TEntity : class, IShardingEntity, new()
        {
            return QueryWithTable<TEntity, List<TEntity>>(month, db =>
            {
                var query = db.Queryable<TEntity>();

                if (!string.IsNullOrEmpty(productCodePrefix))
                {
                    query = query.Where(r => r.ProductCode.StartsWith(productCodePrefix));
                }

                return query.ToList();
            });
        }

        /// <summary>
        /// Same month walk as QueryByDateRange, adding the prefix filter in each month when a
        /// prefix is given.
        /// </summary>
        public List<TEntity> QueryByProductCodePrefix<TEntity>(DateTime startTime, DateTime endTime, string productCodePrefix) where TEntity : class, IShardingEntity, new()
        {
            var results = new List<TEntity>();

            DateTime startMonth = new DateTime(startTime.Year, startTime.Month, 1);
            DateTime endMonth = new DateTime(endTime.Year, endTime.Month, 1);

            for (DateTime current = startMonth; current <= endMonth; current = current.AddMonths(1))
            {
                var currentMonth = current;
                var monthResults = QueryWithTable<TEntity, List<TEntity>>(currentMonth, db =>
                {
                    var query = db.Queryable<TEntity>()
                        .Where(r => r.UpdateTime >= startTime && r.UpdateTime <= endTime);

                    if (!string.IsNullOrEmpty(productCodePrefix))
                    {
                        query = query.Where(r => r.ProductCode.StartsWith(productCodePrefix));
                    }

                    return query.ToList();
                });

                results.AddRange(monthResults);
            }

            return results;
        }

        /// <summary>
        /// No empty check here, so the equality filter is always applied, unlike the optional
        /// filters in QueryRecordByMonth.
        /// </summary>
        public List<TEntity> QueryByProductCode<TEntity>(DateTime month, string productCode) where TEntity : class, IShardingEntity, new()
        {
            return QueryWithTable<TEntity, List<TEntity>>(month, db =>
            {
                return db.Queryable<TEntity>().Where(r => r.ProductCode == productCode).ToList();
            });
        }

        /// <summary>
        /// Goes through ExecuteWithTable, so there is no separate existence check before the swap.
        /// A null or empty pattern returns the whole month, and a matchType outside the four cases
        /// matches no case and also adds no filter.
        /// </summary>
        public List<TEntity> QueryByProductCodePattern<TEntity>(DateTime month, string productCodePattern, ProductCodeMatchType matchType = ProductCodeMatchType.StartsWith) where TEntity : class, IShardingEntity, new()
        {
            return ExecuteWithTable<TEntity, List<TEntity>>(month, db =>
            {
                var query = db.Queryable<TEntity>();

                if (!string.IsNullOrEmpty(productCodePattern))
                {
                    switch (matchType)
                    {
                        case ProductCodeMatchType.StartsWith:
                            query = query.Where(r => r.ProductCode.StartsWith(productCodePattern));
                            break;
                        case ProductCodeMatchType.EndsWith:
                            query = query.Where(r => r.ProductCode.EndsWith(productCodePattern));
                            break;
                        case ProductCodeMatchType.Contains:
                            query = query.Where(r => r.ProductCode.Contains(productCodePattern));
                            break;
                        case ProductCodeMatchType.Equals:
                            query = query.Where(r => r.ProductCode == productCodePattern);
                            break;
                    }
                }

                return query.ToList();
            });
        }

        /// <summary>
        /// pageIndex starts at 1: page 3 with pageSize 20 skips 40 rows and returns rows 41 to 60.
        /// TotalCount is taken from the filtered query before paging, so it counts all matching
        /// rows, not just the page.
        /// </summary>
        public PageResult<TEntity> GetPageResultByMonth<TEntity>(DateTime month, int pageIndex, int pageSize, string productCodePrefix = null) where TEntity : class, IShardingEntity, new()
        {
            return QueryWithTable<TEntity, PageResult<TEntity>>(month, db =>
            {
                var query = db.Queryable<TEntity>();

                if (!string.IsNullOrEmpty(productCodePrefix))
                {
                    query = query.Where(r => r.ProductCode.StartsWith(productCodePrefix));
                }

                int totalCount = query.Count();
                var data = query.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();

                return new PageResult<TEntity>
                {
                    Data = data,
                    TotalCount = totalCount,
                    PageIndex = pageIndex,
                    PageSize = pageSize
                };
            });
        }

        /// <summary>
        /// Uses AS(tableName) instead of remapping and creates no table, so every month table in
        /// the range must already exist. The month queries are joined by UNION ALL, under the
        /// same lock as the other queries on the shared client.
        /// </summary>
        public List<TEntity> QueryCrossTables<TEntity>(string productCodePrefix, DateTime startTime, DateTime endTime) where TEntity : class, IShardingEntity, new()
        {
            var startMonth = new DateTime(startTime.Year, startTime.Month, 1);
            var endMonth = new DateTime(endTime.Year, endTime.Month, 1);

            var tableNames = new List<string>();
            for (DateTime current = startMonth; current <= endMonth; current = current.AddMonths(1))
            {
                tableNames.Add(GetTableName(current));
            }

            // Only empty when endTime's month is earlier than startTime's.
            if (tableNames.Count == 0) return new List<TEntity>();

            lock (lockObj)
            {
                var queryables = new List<ISugarQueryable<TEntity>>();
                foreach (var tableName in tableNames)
                {
                    // Each part repeats the full time filter, so rows outside the range in the
                    // first and last months are excluded.
                    var query = runDataDb.Queryable<TEntity>().AS(tableName)
                        .Where(r => r.UpdateTime >= startTime && r.UpdateTime <= endTime);

                    if (!string.IsNullOrEmpty(productCodePrefix))
                    {
                        query = query.Where(r => r.ProductCode.StartsWith(productCodePrefix));
                    }

                    queryables.Add(query);
                }

                // The per-month queries run as one combined statement when ToList executes.
                var unionAll = runDataDb.UnionAll<TEntity>(queryables);
                return unionAll.ToList();
            }
        }

        /// <summary>
        /// The table comes from record.UpdateTime and the row is matched by primary key. If
        /// UpdateTime now falls in a different month than at insert, no row matches and this
        /// returns false. Null properties are not written, so their stored values stay.
        /// </summary>
        public bool UpdateRecord<TEntity>(TEntity record) where TEntity : class, IShardingEntity, new()
        {
            DateTime date = record.UpdateTime;
            return ExecuteWithTable<TEntity, bool>(date, db =>
            {
                int result = db.Updateable(record).IgnoreColumns(ignoreAllNullColumns: true).ExecuteCommand();
                return result > 0;
            });
        }

        /// <summary>
        /// True when a row with this id was removed from updateTime's month table.
        /// </summary>
        public bool DeleteRecord<TEntity>(int id, DateTime updateTime) where TEntity : class, IShardingEntity, new()
        {
            return ExecuteWithTable<TEntity, bool>(updateTime, db =>
            {
                int result = db.Deleteable<TEntity>().Where(r => r.Id == id).ExecuteCommand();
                return result > 0;
            });
        }

        /// <summary>
        /// Removes all rows but keeps the table and returns the deleted count. A missing table is
        /// created first, giving 0.
        /// </summary>
        public int DeleteRecordsByMonth<TEntity>(DateTime month) where TEntity : class, IShardingEntity, new()
        {
            return ExecuteWithTable<TEntity, int>(month, db =>
            {
                int result = db.Deleteable<TEntity>().ExecuteCommand();
                return result;
            });
        }

        /// <summary>
        /// Uses a fresh client, outside lockObj and without any mapping, and drops by name. Returns
        /// false when the month has no table.
        /// </summary>
        public bool DropTableByMonth(DateTime month)
        {
            string tableName = GetTableName(month);
            using (var db = SqlSugarTool.GetRuntimeDB())
            {
                if (db.DbMaintenance.IsAnyTable(tableName, true))
                {
                    db.DbMaintenance.DropTable(tableName);
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Row count of the whole month table, with no filter.
        /// </summary>
        public int GetCountByMonth<TEntity>(DateTime month) where TEntity : class, IShardingEntity, new()
        {
            return QueryWithTable<TEntity, int>(month, db =>
            {
                return db.Queryable<TEntity>().Count();
            });
        }

        /// <summary>
        /// Returns the whole day without paging; PageIndex and PageSize are left at 0.
        /// </summary>
        public PageResult<TEntity> GetResultByDay<TEntity>(DateTime time) where TEntity : class, IShardingEntity, new()
        {
            var startDayTime = new DateTime(time.Year, time.Month, time.Day);
            var endDayTime = startDayTime.AddDays(1).AddMilliseconds(-1);
            return QueryWithTable<TEntity, PageResult<TEntity>>(time, db =>
            {
                var query = db.Queryable<TEntity>()
                    .Where(r => r.UpdateTime >= startDayTime && r.UpdateTime <= endDayTime);

                // Count and ToList run as two separate queries on the same day filter.
                int totalCount = query.Count();

                return new PageResult<TEntity>
                {
                    Data = query.ToList(),
                    TotalCount = totalCount,
                };
            });
        }

        /// <summary>
        /// Same day bounds as QueryByDayRange, paged with 1-based pageIndex as in
        /// GetPageResultByMonth.
        /// </summary>
        public PageResult<TEntity> GetPageResultByDay<TEntity>(DateTime time, int pageIndex, int pageSize) where TEntity : class, IShardingEntity, new()
        {
            var startDayTime = new DateTime(time.Year, time.Month, time.Day);
            var endDayTime = startDayTime.AddDays(1).AddMilliseconds(-1);
            return QueryWithTable<TEntity, PageResult<TEntity>>(time, db =>
            {
                var query = db.Queryable<TEntity>()
                    .Where(r => r.UpdateTime >= startDayTime && r.UpdateTime <= endDayTime);

                int totalCount = query.Count();
                var data = query.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();

                return new PageResult<TEntity>
                {
                    Data = data,
                    TotalCount = totalCount,
                    PageIndex = pageIndex,
                    PageSize = pageSize
                };
            });
        }

        /// <summary>
        /// Whole month paged, returned as a tuple of the page rows and the total row count.
        /// </summary>
        public (List<TEntity> Data, int TotalCount) GetPageByMonth<TEntity>(DateTime month, int pageIndex, int pageSize) where TEntity : class, IShardingEntity, new()
        {
            return QueryWithTable<TEntity, (List<TEntity> Data, int TotalCount)>(month, db =>
            {
                var query = db.Queryable<TEntity>();

                int totalCount = query.Count();
                var data = query.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();

                return (data, totalCount);
            });
        }

        public PageResult<TEntity> GetPageResultByMonth<TEntity>(DateTime month, int pageIndex, int pageSize) where TEntity : class, IShardingEntity, new()
        {
            return QueryWithTable<TEntity, PageResult<TEntity>>(month, db =>
            {
                var query = db.Queryable<TEntity>();

                int totalCount = query.Count();
                var data = query.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();

                return new PageResult<TEntity>
                {
                    Data = data,
                    TotalCount = totalCount,
                    PageIndex = pageIndex,
                    PageSize = pageSize
                };
            });
        }

        /// <summary>
        /// Hands the total out through an out parameter by unpacking the internal tuple.
        /// </summary>
        public List<TEntity> GetPageByMonth<TEntity>(DateTime month, int pageIndex, int pageSize, out int totalCount) where TEntity : class, IShardingEntity, new()
        {
            var result = GetPageByMonthInternal<TEntity>(month, pageIndex, pageSize);
            totalCount = result.TotalCount;
            return result.Data;
        }

        private (List<TEntity> Data, int TotalCount) GetPageByMonthInternal<TEntity>(DateTime month, int pageIndex, int pageSize) where TEntity : class, IShardingEntity, new()
        {
            return QueryWithTable<TEntity, (List<TEntity> Data, int TotalCount)>(month, db =>
            {
                var query = db.Queryable<TEntity>();

                int totalCount = query.Count();
                var data = query.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();

                return (data, totalCount);
            });
        }

        /// <summary>
        /// i runs from 0 to monthsAhead inclusive, so the default 3 ensures the current month and
        /// the next three, four tables, and 0 ensures only the current month. Existing tables are
        /// left as they are. EnsureTableExists takes the lock and does its own swap.
        /// </summary>
        public void PreCreateFutureTables<TEntity>(int monthsAhead = 3) where TEntity : class, IShardingEntity, new()
        {
            for (int i = 0; i <= monthsAhead; i++)
            {
                DateTime monthMonth = DateTime.Now.AddMonths(i);
                EnsureTableExists<TEntity>(monthMonth);
            }
        }
    }

    /// <summary>
    /// Paged rows plus the total; TotalPages rounds up, so 45 rows at 20 per page give 2.25, hence
    /// 3 pages.
    /// </summary>
    public class PageResult<T>
    {
        public List<T> Data { get; set; }
        public int TotalCount { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public int TotalPages => (int)Math.Ceiling((double)TotalCount / PageSize);
    }
}

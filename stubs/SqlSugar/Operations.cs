// Stands in for SqlSugar (not served here): queries, inserts, updates and deletes on SQLite, with only the members the BRARAVEL files use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace SqlSugar
{
    public interface ISugarQueryable<T>
    {
        ISugarQueryable<T> AS(string tableName);
        ISugarQueryable<T> Where(Expression<Func<T, bool>> predicate);
        ISugarQueryable<T> OrderBy(string columnName);
        ISugarQueryable<T> OrderByDescending(Expression<Func<T, object>> key);
        ISugarQueryable<T> Skip(int count);
        ISugarQueryable<T> Take(int count);
        T First();
        int Count();
        List<T> ToList();
    }

    public interface IInsertable<T>
    {
        IInsertable<T> IgnoreColumns(bool ignoreAllNullColumns, bool ignoreAllDefaultValue = false);
        int ExecuteCommand();
        int ExecuteReturnIdentity();
    }

    public interface IUpdateable<T>
    {
        IUpdateable<T> IgnoreColumns(bool ignoreAllNullColumns);
        int ExecuteCommand();
    }

    public interface IDeleteable<T>
    {
        IDeleteable<T> Where(Expression<Func<T, bool>> predicate);
        int ExecuteCommand();
    }

    /// <summary>
    /// Reads the rows of its table when it runs, then applies the filters, the order and the paging
    /// to the rows read back.
    /// </summary>
    internal class SugarQueryable<T> : ISugarQueryable<T> where T : class, new()
    {
        private readonly SqlSugarClient client;
        private string table;
        private readonly Func<List<T>> source;
        private readonly List<Func<T, bool>> filters = new List<Func<T, bool>>();
        private Func<IEnumerable<T>, IEnumerable<T>> order = rows => rows;
        private int skip;
        private int? take;

        public SugarQueryable(SqlSugarClient client, string table)
        {
            this.client = client;
            this.table = table;
            source = () => this.client.ReadTable<T>(this.table);
        }

        public SugarQueryable(Func<List<T>> source)
        {
            this.source = source;
        }

        public ISugarQueryable<T> AS(string tableName)
        {
            table = tableName;
            return this;
        }

        public ISugarQueryable<T> Where(Expression<Func<T, bool>> predicate)
        {
            filters.Add(predicate.Compile());
            return this;
        }

        public ISugarQueryable<T> OrderBy(string columnName)
        {
            // Only a bare property name works here. SqlSugar puts the string into ORDER BY, so
            // forms it accepts, such as "Id desc", leave column null and fail when the query runs.
            var column = typeof(T).GetProperty(columnName);
            order = rows => rows.OrderBy(r => column.GetValue(r));
            return this;
        }

        public ISugarQueryable<T> OrderByDescending(Expression<Func<T, object>> key)
        {
            var keyOf = key.Compile();
            order = rows => rows.OrderByDescending(keyOf);
            return this;
        }

        public ISugarQueryable<T> Skip(int count)
        {
            skip = count;
            return this;
        }

        public ISugarQueryable<T> Take(int count)
        {
            take = count;
            return this;
        }

        private IEnumerable<T> Filtered()
        {
            // Filters and ordering run in memory over every row of the table, whereas SqlSugar
            // translates them into SQL. Expression semantics such as string comparison therefore
            // follow .NET here, not the database.
            return order(source().Where(r => filters.All(f => f(r))));
        }

        public T First()
        {
            return Filtered().Skip(skip).FirstOrDefault();
        }

        public int Count()
        {
            return Filtered().Count();
        }

        public List<T> ToList()
        {
            var rows = Filtered().Skip(skip);
            return (take.HasValue ? rows.Take(take.Value) : rows).ToList();
        }
    }

    internal class SugarInsertable<T> : IInsertable<T> where T : class, new()
    {
        private readonly SqlSugarClient client;
        private readonly List<T> entities;
        private readonly string table;
        private bool ignoreNull;
        private bool ignoreDefault;

        public SugarInsertable(SqlSugarClient client, List<T> entities)
        {
            this.client = client;
            this.entities = entities;
            table = client.TableOf(typeof(T));
        }

        public IInsertable<T> IgnoreColumns(bool ignoreAllNullColumns, bool ignoreAllDefaultValue = false)
        {
            ignoreNull = ignoreAllNullColumns;
            ignoreDefault = ignoreAllDefaultValue;
            return this;
        }

        private long Insert(T entity)
        {
            var info = EntityInfo.Of(typeof(T));
            var values = info.Columns
                .Where(c => !(c == info.Key && info.KeyIsIdentity))
                .Select(c => new KeyValuePair<string, object>(c.Name, c.GetValue(entity)))
                .Where(v => !(ignoreNull && v.Value == null) && !(ignoreDefault && EntityInfo.IsDefault(v.Value)))
                .ToList();
            var sql = values.Count == 0
                ? $"INSERT INTO [{table}] DEFAULT VALUES; SELECT last_insert_rowid();"
                : $"INSERT INTO [{table}] ({string.Join(", ", values.Select(v => $"[{v.Key}]"))}) VALUES ({string.Join(", ", values.Select(v => "@" + v.Key))}); SELECT last_insert_rowid();";
            using (var connection = client.Open())
            using (var command = connection.CreateCommand())
            {
                command.CommandText = sql;
                foreach (var v in values) command.Parameters.AddWithValue("@" + v.Key, EntityInfo.ToDb(v.Value));
                return (long)command.ExecuteScalar();
            }
        }

        public int ExecuteCommand()
        {
            // Each entity is inserted with its own connection and statement, with no transaction
            // around the list, so a failure midway leaves the earlier rows inserted. SqlSugar
            // inserts a list as a batch.
            foreach (var entity in entities) Insert(entity);
            return entities.Count;
        }

        /// <summary>The key SQLite gave the (last) inserted row.</summary>
        public int ExecuteReturnIdentity()
        {
            long id = 0;
            foreach (var entity in entities) id = Insert(entity);
            return (int)id;
        }
    }

    internal class SugarUpdateable<T> : IUpdateable<T> where T : class, new()
    {
        private readonly SqlSugarClient client;
        private readonly T entity;
        private readonly string table;
        private bool ignoreNull;

        public SugarUpdateable(SqlSugarClient client, T entity)
        {
            this.client = client;
            this.entity = entity;
            table = client.TableOf(typeof(T));
        }

        public IUpdateable<T> IgnoreColumns(bool ignoreAllNullColumns)
        {
            ignoreNull = ignoreAllNullColumns;
            return this;
        }

        /// <summary>Updates the row with the entity's key; returns 0 when none has it.</summary>
        public int ExecuteCommand()
        {
            var info = EntityInfo.Of(typeof(T));
            var values = info.Columns.Where(c => c != info.Key)
                .Select(c => new KeyValuePair<string, object>(c.Name, c.GetValue(entity)))
                .Where(v => !(ignoreNull && v.Value == null))
                .ToList();
            if (values.Count == 0) return 0;
            var parameters = values.Select(v => new KeyValuePair<string, object>("@" + v.Key, v.Value))
                .Concat(new[] { new KeyValuePair<string, object>("@__key", info.Key.GetValue(entity)) });
            return client.Execute($"UPDATE [{table}] SET {string.Join(", ", values.Select(v => $"[{v.Key}] = @{v.Key}"))} WHERE [{info.Key.Name}] = @__key", parameters);
        }
    }

    internal class SugarDeleteable<T> : IDeleteable<T> where T : class, new()
    {
        private readonly SqlSugarClient client;
        private readonly T entity;
        private readonly string table;
        private readonly List<Func<T, bool>> filters = new List<Func<T, bool>>();

        public SugarDeleteable(SqlSugarClient client, T entity)
        {
            this.client = client;
            this.entity = entity;
            table = client.TableOf(typeof(T));
        }

        public IDeleteable<T> Where(Expression<Func<T, bool>> predicate)
        {
            filters.Add(predicate.Compile());
            return this;
        }

        /// <summary>Deletes the entity by its key, the rows the filters match, or, with neither, every row.</summary>
        public int ExecuteCommand()
        {
            var key = EntityInfo.Of(typeof(T)).Key;
            if (entity == null && filters.Count == 0) return client.Execute($"DELETE FROM [{table}]");
            // A filtered delete reads every row, matches the rows in memory and deletes each match
            // by the single key, one statement per row. SqlSugar sends one DELETE with the
            // translated WHERE. An entity without a key fails here once any row matches.
            var rows = entity != null
                ? new List<T> { entity }
                : client.ReadTable<T>(table).Where(r => filters.All(f => f(r))).ToList();
            return rows.Sum(r => client.Execute($"DELETE FROM [{table}] WHERE [{key.Name}] = @__key",
                new[] { new KeyValuePair<string, object>("@__key", key.GetValue(r)) }));
        }
    }
}

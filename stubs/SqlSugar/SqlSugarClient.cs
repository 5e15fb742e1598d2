// Stands in for SqlSugar (not served here): a client on one SQLite file, with only the members the BRARAVEL files use.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace SqlSugar
{
    public class SqlSugarClient : IDisposable
    {
        private readonly string connectionString;

        /// <summary>
        /// Takes a SQLite connection string directly and always talks to SQLite, whereas SqlSugar's
        /// client takes a ConnectionConfig that names the database type.
        /// </summary>
        public SqlSugarClient(string connectionString)
        {
            this.connectionString = connectionString;
            CodeFirst = new CodeFirstProvider(this);
            DbMaintenance = new DbMaintenanceProvider(this);
        }

        /// <summary>Redirects an entity to another table in every later call on this client.</summary>
        public MappingTableList MappingTables { get; } = new MappingTableList();

        public CodeFirstProvider CodeFirst { get; }

        public DbMaintenanceProvider DbMaintenance { get; }

        internal string TableOf(Type type)
        {
            return MappingTables.LastOrDefault(m => m.EntityName == type.Name)?.DbTableName ?? EntityInfo.Of(type).DefaultTableName;
        }

        internal SqliteConnection Open()
        {
            var connection = new SqliteConnection(connectionString);
            connection.Open();
            return connection;
        }

        /// <summary>Runs one statement with its values as parameters; returns the rows changed.</summary>
        internal int Execute(string sql, IEnumerable<KeyValuePair<string, object>> parameters = null)
        {
            using (var connection = Open())
            using (var command = connection.CreateCommand())
            {
                command.CommandText = sql;
                foreach (var p in parameters ?? Enumerable.Empty<KeyValuePair<string, object>>())
                {
                    command.Parameters.AddWithValue(p.Key, EntityInfo.ToDb(p.Value));
                }
                return command.ExecuteNonQuery();
            }
        }

        internal List<T> ReadTable<T>(string table) where T : class, new()
        {
            var info = EntityInfo.Of(typeof(T));
            var rows = new List<T>();
            using (var connection = Open())
            using (var command = connection.CreateCommand())
            {
                command.CommandText = $"SELECT * FROM [{table}]";
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var row = new T();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            var column = info.Columns.FirstOrDefault(c => c.Name == reader.GetName(i));
                            column?.SetValue(row, EntityInfo.FromDb(reader.GetValue(i), column.PropertyType));
                        }
                        rows.Add(row);
                    }
                }
            }
            return rows;
        }

        public ISugarQueryable<T> Queryable<T>() where T : class, new()
        {
            return new SugarQueryable<T>(this, TableOf(typeof(T)));
        }

        public ISugarQueryable<T> UnionAll<T>(List<ISugarQueryable<T>> queryables) where T : class, new()
        {
            // Runs every query and joins their rows in memory, whereas SqlSugar builds one SQL
            // UNION ALL.
            return new SugarQueryable<T>(() => queryables.SelectMany(q => q.ToList()).ToList());
        }

        public IInsertable<T> Insertable<T>(T entity) where T : class, new()
        {
            return new SugarInsertable<T>(this, new List<T> { entity });
        }

        public IInsertable<T> Insertable<T>(List<T> entities) where T : class, new()
        {
            return new SugarInsertable<T>(this, entities);
        }

        public IUpdateable<T> Updateable<T>(T entity) where T : class, new()
        {
            return new SugarUpdateable<T>(this, entity);
        }

        public IDeleteable<T> Deleteable<T>() where T : class, new()
        {
            return new SugarDeleteable<T>(this, null);
        }

        public IDeleteable<T> Deleteable<T>(T entity) where T : class, new()
        {
            return new SugarDeleteable<T>(this, entity);
        }

        public void Dispose()
        {
            // Only the mappings are cleared. Each call here opens and disposes its own connection,
            // unlike SqlSugar's client, which closes its connection on Dispose.
            MappingTables.Clear();
        }
    }

    public class CodeFirstProvider
    {
        private readonly SqlSugarClient client;

        internal CodeFirstProvider(SqlSugarClient client)
        {
            this.client = client;
        }

        /// <summary>Creates the entity's table (by attribute or mapping) when it does not exist.</summary>
        public void InitTables<T>()
        {
            var info = EntityInfo.Of(typeof(T));
            var columns = info.Columns.Select(c => c == info.Key
                ? $"[{c.Name}] {EntityInfo.SqlType(c.PropertyType)} PRIMARY KEY{(info.KeyIsIdentity ? " AUTOINCREMENT" : "")}"
                : $"[{c.Name}] {EntityInfo.SqlType(c.PropertyType)}");
            // A table that already exists is left unchanged, so properties added later get no
            // column. SqlSugar's InitTables adds the missing columns.
            client.Execute($"CREATE TABLE IF NOT EXISTS [{client.TableOf(typeof(T))}] ({string.Join(", ", columns)})");
        }
    }

    public class DbMaintenanceProvider
    {
        private readonly SqlSugarClient client;

        internal DbMaintenanceProvider(SqlSugarClient client)
        {
            this.client = client;
        }

        /// <summary>The tables are read from the file each time, so there is no cache to skip.</summary>
        public List<DbTableInfo> GetTableInfoList(bool isCache = true)
        {
            var tables = new List<DbTableInfo>();
            using (var connection = client.Open())
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%'";
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read()) tables.Add(new DbTableInfo { Name = reader.GetString(0) });
                }
            }
            return tables;
        }

        public bool IsAnyTable(string tableName, bool isCache = true)
        {
            return GetTableInfoList(isCache).Any(t => string.Equals(t.Name, tableName, StringComparison.OrdinalIgnoreCase));
        }

        public bool DropTable(string tableName)
        {
            client.Execute($"DROP TABLE IF EXISTS [{tableName}]");
            return true;
        }
    }
}

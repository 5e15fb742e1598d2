// Stands in for SqlSugar (not served here): how an entity maps to SQLite columns and values.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace SqlSugar
{
    /// <summary>The columns of an entity: its public read-write properties.</summary>
    internal class EntityInfo
    {
        public string DefaultTableName;
        public List<PropertyInfo> Columns;
        public PropertyInfo Key;
        public bool KeyIsIdentity;

        public static EntityInfo Of(Type type)
        {
            var info = new EntityInfo
            {
                DefaultTableName = type.GetCustomAttribute<SugarTableAttribute>()?.TableName ?? type.Name,
                Columns = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.CanRead && p.CanWrite && p.GetSetMethod() != null && p.GetIndexParameters().Length == 0)
                    .ToList()
            };
            foreach (var column in info.Columns)
            {
                var attr = column.GetCustomAttribute<SugarColumnAttribute>();
                // Only the last property marked IsPrimaryKey becomes the key here, so updates and
                // deletes match on that column alone. SqlSugar instead treats several marked
                // properties as a composite key.
                if (attr != null && attr.IsPrimaryKey)
                {
                    info.Key = column;
                    info.KeyIsIdentity = attr.IsIdentity;
                }
            }
            return info;
        }

        public static string SqlType(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsEnum || type == typeof(bool) || type == typeof(byte) || type == typeof(sbyte) || type == typeof(short)
                || type == typeof(ushort) || type == typeof(int) || type == typeof(uint) || type == typeof(long))
                return "INTEGER";
            if (type == typeof(float) || type == typeof(double) || type == typeof(decimal))
                return "REAL";
            return type == typeof(byte[]) ? "BLOB" : "TEXT";
        }

        public static object ToDb(object value)
        {
            if (value == null) return DBNull.Value;
            if (value is Enum) return Convert.ToInt64(value, CultureInfo.InvariantCulture);
            if (value is DateTime time) return time.ToString("yyyy-MM-dd HH:mm:ss.fffffff", CultureInfo.InvariantCulture);
            if (value is Guid || value is char) return value.ToString();
            return value;
        }

        public static object FromDb(object value, Type type)
        {
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || value is DBNull)
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            if (target.IsEnum) return Enum.ToObject(target, Convert.ToInt64(value, CultureInfo.InvariantCulture));
            if (target == typeof(DateTime)) return DateTime.Parse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            if (target == typeof(bool)) return Convert.ToInt64(value, CultureInfo.InvariantCulture) != 0;
            if (target == typeof(Guid)) return Guid.Parse(value.ToString());
            if (target == typeof(char)) return value.ToString()[0];
            if (target == typeof(byte[])) return value;
            return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }

        public static bool IsDefault(object value)
        {
            return value == null || (value.GetType().IsValueType && value.Equals(Activator.CreateInstance(value.GetType())));
        }
    }
}

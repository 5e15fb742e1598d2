// Stands in for SqlSugar (not served here): the entity attributes the BRARAVEL files use.
using System;

namespace SqlSugar
{
    /// <summary>Names the table an entity is stored in.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class SugarTableAttribute : Attribute
    {
        public SugarTableAttribute(string tableName)
        {
            TableName = tableName;
        }

        public string TableName { get; }
    }

    /// <summary>Marks a property as the key, an identity filled by SQLite, or a nullable column.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SugarColumnAttribute : Attribute
    {
        public bool IsPrimaryKey { get; set; }
        public bool IsIdentity { get; set; }
        public bool IsNullable { get; set; }
    }

    /// <summary>One redirect of an entity (by its class name) to another table.</summary>
    public class MappingTable
    {
        public string EntityName { get; set; }
        public string DbTableName { get; set; }
    }

    public class MappingTableList : System.Collections.Generic.List<MappingTable>
    {
        public void Add(string entityName, string dbTableName)
        {
            Add(new MappingTable { EntityName = entityName, DbTableName = dbTableName });
        }
    }

    public class DbTableInfo
    {
        public string Name { get; set; }
    }
}

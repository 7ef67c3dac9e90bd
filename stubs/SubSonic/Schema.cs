// Stand-in for the SubSonic data-access library: table and column descriptions, the ActiveRecord
// contract and the model-to-DDL migrator (MariaDB/MySQL DDL).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using SubSonic.DataProviders;
using SubSonic.SqlGeneration.Schema;

namespace SubSonic.Schema;

public interface IColumn {
    string Name { get; }
    ITable Table { get; }
    DbType DataType { get; }
    int MaxLength { get; }
    bool IsPrimaryKey { get; }
    bool AutoIncrement { get; }
    string QualifiedName { get; }
}

public interface ITable {
    string Name { get; }
    string ClassName { get; }
    string SchemaName { get; }
    IColumn PrimaryKey { get; }
    IList<IColumn> Columns { get; }
    string QualifiedName { get; }
}

public class DatabaseSchema {
    public List<ITable> Tables { get; } = new List<ITable>();
}

public class DatabaseTable : ITable {
    /// <summary>
    /// The provider argument is ignored in this stub, unlike SubSonic, whose DatabaseTable keeps it
    /// as its Provider.
    /// </summary>
    public DatabaseTable(string tableName, IDataProvider provider) {
        Name = tableName;
    }

    public string Name { get; }
    public string ClassName { get; set; }
    public string SchemaName { get; set; }
    public IList<IColumn> Columns { get; } = new List<IColumn>();
    public IColumn PrimaryKey => Columns.FirstOrDefault(c => c.IsPrimaryKey);
    public string QualifiedName => string.IsNullOrEmpty(SchemaName) ? "`" + Name + "`" : "`" + SchemaName + "`.`" + Name + "`";

    public IColumn GetColumn(string name) => Columns.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
}

public class DatabaseColumn : IColumn {
    public DatabaseColumn(string name, ITable table) {
        Name = name;
        Table = table;
    }

    public string Name { get; }
    public ITable Table { get; }
    public bool IsPrimaryKey { get; set; }
    public bool IsNullable { get; set; }
    public bool AutoIncrement { get; set; }
    public bool IsForeignKey { get; set; }
    public bool IsReadOnly { get; set; }
    public DbType DataType { get; set; }
    public int MaxLength { get; set; }
    public object DefaultSetting { get; set; }
    public string QualifiedName => Table.QualifiedName + ".`" + Name + "`";
}

/// <summary>A record that knows whether it came from the database.</summary>
public interface IActiveRecord {
    void Save();
    void SetIsNew(bool state);
    void SetIsLoaded(bool state);
}

public class PagedList<T> : List<T> {
    public PagedList(IEnumerable<T> items) : base(items) { }
}

/// <summary>
/// Builds the DDL that brings a table in line with a model class: CREATE TABLE when the table is
/// missing, else ALTER TABLE ... ADD COLUMN for each property that has no column yet. Columns are the
/// public read-write scalar properties not marked SubSonicIgnore.
/// </summary>
public class Migrator {
    public Migrator(Assembly assembly) { }

    public IEnumerable<string> MigrateFromModel(Type type, IDataProvider provider) {
        var table = provider.FindTable(type.Name);
        string name = table?.Name ?? type.Name + "s";
        var existing = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        using (var rdr = Sql.Reader(provider, "SELECT COLUMN_NAME FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = @p0", new object[] { name }))
            while (rdr.Read()) existing.Add(rdr.GetString(0));

        var props = ColumnProperties(type).ToList();
        if (existing.Count == 0) {
            var key = props.FirstOrDefault(p => IsKey(p, table));
            var defs = props.Select(p => ColumnDefinition(p, table));
            if (key != null) defs = defs.Append("PRIMARY KEY (`" + key.Name + "`)");
            return new[] { "CREATE TABLE `" + name + "` (" + string.Join(", ", defs) + ") ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;" };
        }
        return props.Where(p => !existing.Contains(p.Name))
                    .Select(p => "ALTER TABLE `" + name + "` ADD COLUMN " + ColumnDefinition(p, table) + ";")
                    .ToList();
    }

    internal static IEnumerable<PropertyInfo> ColumnProperties(Type type) =>
        type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && IsScalar(p.PropertyType)
                        && !p.IsDefined(typeof(SubSonicIgnoreAttribute), true));

    static bool IsScalar(Type t) {
        t = Nullable.GetUnderlyingType(t) ?? t;
        return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(DateTime) || t == typeof(decimal) || t == typeof(Guid) || t == typeof(byte[]);
    }

    static bool IsKey(PropertyInfo p, ITable table) =>
        table?.PrimaryKey != null ? string.Equals(table.PrimaryKey.Name, p.Name, StringComparison.OrdinalIgnoreCase) : p.Name == "Id";

    static string ColumnDefinition(PropertyInfo p, ITable table) {
        Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
        bool nullable = Nullable.GetUnderlyingType(p.PropertyType) != null || !p.PropertyType.IsValueType;
        bool key = IsKey(p, table);
        string sqlType;
        if (t.IsEnum) t = Enum.GetUnderlyingType(t);
        if (t == typeof(long)) sqlType = "BIGINT";
        else if (t == typeof(int)) sqlType = "INT";
        else if (t == typeof(short)) sqlType = "SMALLINT";
        else if (t == typeof(byte)) sqlType = "TINYINT UNSIGNED";
        else if (t == typeof(bool)) sqlType = "TINYINT(1)";
        else if (t == typeof(double)) sqlType = "DOUBLE";
        else if (t == typeof(float)) sqlType = "FLOAT";
        else if (t == typeof(decimal)) sqlType = "DECIMAL(18,6)";
        else if (t == typeof(DateTime)) sqlType = "DATETIME";
        else if (t == typeof(Guid)) sqlType = "CHAR(36)";
        else if (t == typeof(byte[])) sqlType = "LONGBLOB";
        else {
            int length = table?.Columns.FirstOrDefault(c => string.Equals(c.Name, p.Name, StringComparison.OrdinalIgnoreCase))?.MaxLength ?? 0;
            sqlType = length > 0 && length <= 4000 ? "VARCHAR(" + length + ")" : "TEXT";
        }
        string def = "`" + p.Name + "` " + sqlType + (nullable && !key ? " NULL" : " NOT NULL");
        if (key && (t == typeof(long) || t == typeof(int))) def += " AUTO_INCREMENT";
        return def;
    }
}

// Stand-in for the SubSonic data-access library: the schema attributes model classes carry.
using System;

namespace SubSonic.SqlGeneration.Schema;

/// <summary>The property is not a column.</summary>
[AttributeUsage(AttributeTargets.Property)]
public class SubSonicIgnoreAttribute : Attribute { }

[AttributeUsage(AttributeTargets.Property)]
public class SubSonicPrimaryKeyAttribute : Attribute { }

[AttributeUsage(AttributeTargets.Property)]
public class SubSonicRequiredAttribute : Attribute { }

[AttributeUsage(AttributeTargets.Property)]
public class SubSonicDateTimeAttribute : Attribute { }

[AttributeUsage(AttributeTargets.Property)]
public class SubSonicNullStringAttribute : Attribute { }

[AttributeUsage(AttributeTargets.Property)]
public class SubSonicDefaultSettingAttribute : Attribute {
    public object DefaultValue { get; set; }
}

[AttributeUsage(AttributeTargets.Property)]
public class SubSonicStringLengthAttribute : Attribute {
    public SubSonicStringLengthAttribute(int length) { Length = length; }
    public int Length { get; }
}

[AttributeUsage(AttributeTargets.Property)]
public class SubSonicForeignKeyAttribute : Attribute {
    public SubSonicForeignKeyAttribute(Type table, string column) {
        Table = table;
        Column = column;
    }
    public Type Table { get; }
    public string Column { get; }
}

// Stand-in for the SubSonic data-access library: lambda-to-SQL translation and row-to-object mapping.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using SubSonic.Query;
using SubSonic.Schema;

namespace SubSonic.Extensions;

public static class Database {
    /// <summary>The lambda as one WHERE condition; its members are taken as column names.</summary>
    public static SubSonic.Query.Constraint ParseConstraint(this LambdaExpression expression) => new SubSonic.Query.Constraint(expression);

    /// <summary>The name of the member the lambda reads, e.g. "Id" for o =&gt; o.Id.</summary>
    public static string ParseObjectValue(this LambdaExpression expression) {
        var body = expression.Body;
        while (body is UnaryExpression u) body = u.Operand;
        return ((MemberExpression)body).Member.Name;
    }

    /// <summary>Copies the reader's current row into the object's properties of the same names.</summary>
    public static void Load(this IDataReader reader, object item) => Mapper.Fill(reader, item, Mapper.Map(reader, item.GetType()));
}

internal static class Mapper {
    internal static PropertyInfo[] Map(IDataReader reader, Type type) {
        var props = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                        .Where(p => p.CanWrite && p.GetIndexParameters().Length == 0).ToList();
        return Enumerable.Range(0, reader.FieldCount)
                         .Select(i => props.FirstOrDefault(p => string.Equals(p.Name, reader.GetName(i), StringComparison.OrdinalIgnoreCase)))
                         .ToArray();
    }

    internal static void Fill(IDataReader reader, object item, PropertyInfo[] map) {
        for (int i = 0; i < map.Length; i++) {
            var prop = map[i];
            if (prop == null) continue;
            object value = reader.GetValue(i);
            if (value is DBNull) {
                if (!prop.PropertyType.IsValueType || Nullable.GetUnderlyingType(prop.PropertyType) != null) prop.SetValue(item, null);
                continue;
            }
            prop.SetValue(item, ChangeType(value, prop.PropertyType));
        }
        if (item is IActiveRecord record) {
            record.SetIsLoaded(true);
            record.SetIsNew(false);
        }
    }

    internal static object ChangeType(object value, Type type) {
        var target = Nullable.GetUnderlyingType(type) ?? type;
        if (target.IsInstanceOfType(value)) return value;
        if (target.IsEnum) return Enum.ToObject(target, Convert.ToInt64(value, CultureInfo.InvariantCulture));
        return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
    }

    internal static List<T> Read<T>(IDataReader reader) => Read(typeof(T), reader).Cast<T>().ToList();

    internal static IList Read(Type type, IDataReader reader) {
        var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(type));
        using (reader) {
            var map = Map(reader, type);
            while (reader.Read()) {
                var item = Activator.CreateInstance(type);
                Fill(reader, item, map);
                list.Add(item);
            }
        }
        return list;
    }
}

/// <summary>
/// Writes a predicate lambda as SQL. Parts that do not depend on the row are evaluated when the SQL is
/// written and passed as parameters.
/// </summary>
internal sealed class ExpressionWriter {
    readonly ParameterExpression row;
    readonly Func<string, string> column;
    readonly List<object> args;

    ExpressionWriter(ParameterExpression row, Func<string, string> column, List<object> args) {
        this.row = row;
        this.column = column;
        this.args = args;
    }

    internal static string Write(LambdaExpression lambda, Func<string, string> column, List<object> args) =>
        new ExpressionWriter(lambda.Parameters[0], column, args).Write(lambda.Body);

    /// <summary>The "column = value" pairs of o =&gt; o.A == x &amp;&amp; o.B == y.</summary>
    internal static IEnumerable<string> Assignments(LambdaExpression lambda, Func<string, string> column, List<object> args) {
        var writer = new ExpressionWriter(lambda.Parameters[0], column, args);
        var pending = new Stack<Expression>(new[] { lambda.Body });
        while (pending.Count > 0) {
            var node = (BinaryExpression)pending.Pop();
            if (node.NodeType == ExpressionType.AndAlso) {
                pending.Push(node.Right);
                pending.Push(node.Left);
            } else if (node.NodeType == ExpressionType.Equal) {
                yield return writer.Write(node.Left) + " = " + Parameter(Evaluate(node.Right), args);
            } else throw new NotSupportedException("Not an assignment: " + node);
        }
    }

    internal static string Parameter(object value, List<object> args) {
        if (value != null && value.GetType().IsEnum) value = Convert.ToInt64(value, CultureInfo.InvariantCulture);
        args.Add(value);
        return "@p" + (args.Count - 1);
    }

    bool ReadsRow(Expression e) {
        bool found = false;
        new Finder(p => found |= p == row).Visit(e);
        return found;
    }

    static object Evaluate(Expression e) {
        if (e is ConstantExpression c) return c.Value;
        if (e is MemberExpression m && (m.Expression == null || m.Expression is ConstantExpression)) {
            object target = ((ConstantExpression)m.Expression)?.Value;
            if (m.Member is FieldInfo f) return f.GetValue(target);
            if (m.Member is PropertyInfo p) return p.GetValue(target);
        }
        return Expression.Lambda(e).Compile().DynamicInvoke();
    }

    string Write(Expression e) {
        if (!ReadsRow(e)) return Parameter(Evaluate(e), args);
        switch (e) {
            case UnaryExpression u when u.NodeType is ExpressionType.Convert or ExpressionType.ConvertChecked or ExpressionType.Quote:
                return Write(u.Operand);
            case UnaryExpression u when u.NodeType == ExpressionType.Not:
                return "NOT (" + Write(u.Operand) + ")";
            case MemberExpression m when Strip(m.Expression) == row:
                return column(m.Member.Name);
            case BinaryExpression b:
                return Binary(b.NodeType, b.Left, b.Right);
            case MethodCallExpression call:
                return Call(call);
        }
        throw new NotSupportedException("Cannot translate to SQL: " + e);
    }

    static Expression Strip(Expression e) {
        while (e is UnaryExpression u && u.NodeType is ExpressionType.Convert or ExpressionType.TypeAs) e = u.Operand;
        return e;
    }

    bool IsNull(Expression e) => !ReadsRow(e) && Evaluate(e) == null;

    string Binary(ExpressionType type, Expression left, Expression right) {
        switch (type) {
            case ExpressionType.AndAlso: return "(" + Write(left) + " AND " + Write(right) + ")";
            case ExpressionType.OrElse: return "(" + Write(left) + " OR " + Write(right) + ")";
            case ExpressionType.Equal or ExpressionType.NotEqual when IsNull(right) || IsNull(left):
                return Write(IsNull(right) ? left : right) + (type == ExpressionType.Equal ? " IS NULL" : " IS NOT NULL");
        }
        string op = type switch {
            ExpressionType.Equal => "=",
            ExpressionType.NotEqual => "<>",
            ExpressionType.LessThan => "<",
            ExpressionType.LessThanOrEqual => "<=",
            ExpressionType.GreaterThan => ">",
            ExpressionType.GreaterThanOrEqual => ">=",
            _ => throw new NotSupportedException("Cannot translate to SQL: " + type)
        };
        return Write(left) + " " + op + " " + Write(right);
    }

    /// <summary>
    /// Only Equals, and Contains on a collection that does not read the row, are translated here. A
    /// string method such as StartsWith, or Contains on a string column, throws
    /// NotSupportedException in this stub, whereas SubSonic's LINQ provider writes these as LIKE.
    /// </summary>
    string Call(MethodCallExpression call) {
        var operands = call.Object == null ? call.Arguments.ToList() : new[] { call.Object }.Concat(call.Arguments).ToList();
        switch (call.Method.Name) {
            case "Equals" when operands.Count == 2:
                return Binary(ExpressionType.Equal, operands[0], operands[1]);
            case "Contains" when operands.Count == 2 && !ReadsRow(operands[0]):
                var items = ((IEnumerable)Evaluate(operands[0])).Cast<object>().ToList();
                return items.Count == 0 ? "1 = 0" : Write(operands[1]) + " IN (" + string.Join(", ", items.Select(v => Parameter(v, args))) + ")";
        }
        throw new NotSupportedException("Cannot translate to SQL: " + call);
    }

    sealed class Finder : ExpressionVisitor {
        readonly Action<ParameterExpression> seen;
        public Finder(Action<ParameterExpression> seen) { this.seen = seen; }
        protected override Expression VisitParameter(ParameterExpression node) {
            seen(node);
            return node;
        }
    }
}

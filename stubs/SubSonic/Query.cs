// Stand-in for the SubSonic data-access library: the fluent query builders. They write MariaDB/MySQL
// SQL, pass every value as a parameter and run through MySqlConnector.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using SubSonic.DataProviders;
using SubSonic.Extensions;
using SubSonic.Linq.Structure;
using SubSonic.Schema;

namespace SubSonic.Query;

public interface ISqlQuery { }

/// <summary>What the generated database class offers to a repository.</summary>
public interface IQuerySurface {
    IDataProvider Provider { get; set; }
    DbQueryProvider QueryProvider { get; }
    ITable FindTable(string tableName);
}

public enum AggregateFunction { Max, Min, Sum, Avg, Count, Var, StDev }

public class Aggregate {
    public Aggregate(string columnName, AggregateFunction function) {
        ColumnName = columnName;
        Function = function;
    }

    public string ColumnName { get; }
    public AggregateFunction Function { get; }

    internal string Sql => (Function switch {
        AggregateFunction.Var => "VARIANCE",
        AggregateFunction.StDev => "STDDEV",
        _ => Function.ToString().ToUpperInvariant()
    }) + "(`" + ColumnName + "`) AS `" + ColumnName + "`";
}

/// <summary>
/// A query under construction. Every builder call changes this query and returns it, so a clause may
/// be added through any reference to it; clauses are written in SQL order whatever the call order.
/// </summary>
public class SqlQuery : ISqlQuery {
    static readonly Regex Identifier = new Regex(@"^\w+$");
    static readonly Regex Alias = new Regex(@"^(.+?)\s+AS\s+`?(\w+)`?$", RegexOptions.IgnoreCase);

    internal IDataProvider provider;
    internal bool isDelete;
    internal ITable from;
    internal List<(string Kind, ITable Table, string From, string To)> joins = new();
    internal List<string> orders = new();
    internal Aggregate[] aggregates = new Aggregate[0];
    internal int page, pageSize;

    public SqlQuery(IDataProvider provider) {
        this.provider = provider;
    }

    /// <summary>Continues the given query: the clause lists are shared with it.</summary>
    protected SqlQuery(SqlQuery source) {
        provider = source.provider;
        isDelete = source.isDelete;
        from = source.from;
        joins = source.joins;
        orders = source.orders;
        aggregates = source.aggregates;
        Constraints = source.Constraints;
        SelectColumnList = source.SelectColumnList;
        page = source.page;
        pageSize = source.pageSize;
    }

    public string[] SelectColumnList { get; set; } = new string[0];
    public List<Constraint> Constraints { get; private set; } = new List<Constraint>();

    internal ITable TableOf(Type type) =>
        provider.FindTable(type.Name) ?? throw new InvalidOperationException("No table is registered for " + type.Name);

    public SqlQuery<T> From<T>() where T : new() {
        from = TableOf(typeof(T));
        return new SqlQuery<T>(this);
    }

    public SqlQuery From(string tableName) {
        from = provider.FindTable(tableName) ?? throw new InvalidOperationException("No table " + tableName);
        return this;
    }

    public SqlQuery InnerJoin<T>(string fromColumn, string toColumn) => Join<T>("INNER", fromColumn, toColumn);
    public SqlQuery LeftOuterJoin<T>(string fromColumn, string toColumn) => Join<T>("LEFT OUTER", fromColumn, toColumn);

    SqlQuery Join<T>(string kind, string fromColumn, string toColumn) {
        var table = TableOf(typeof(T));
        joins.Add((kind, table, Qualify(fromColumn), Qualify(toColumn, new[] { table })));
        return this;
    }

    public Constraint Where(string columnName) => Add(new Constraint(this, columnName, "AND"));
    public Constraint And(string columnName) => Add(new Constraint(this, columnName, "AND"));

    /// <summary>Adds the condition with AND. A null expression adds nothing.</summary>
    public SqlQuery Where<T>(Expression<Func<T, bool>> expression) {
        if (expression != null) Constraints.Add(new Constraint(expression) { Query = this });
        return this;
    }

    Constraint Add(Constraint c) {
        Constraints.Add(c);
        return c;
    }

    public SqlQuery OrderAsc(params string[] columns) {
        orders.AddRange(columns.Select(c => Qualify(c) + " ASC"));
        return this;
    }

    /// <summary>Page numbers start at 1.</summary>
    public SqlQuery Paged(int currentPage, int size) {
        page = currentPage;
        pageSize = size;
        return this;
    }

    IEnumerable<ITable> Tables => new[] { from }.Concat(joins.Select(j => j.Table)).Where(t => t != null);

    /// <summary>
    /// A bare column name gets the name of the first table that has it, the FROM table first; any
    /// other text (qualified, quoted, DISTINCT, AS alias) is taken as it is.
    /// </summary>
    internal string Qualify(string column, IEnumerable<ITable> tables = null) {
        if (!Identifier.IsMatch(column)) return column;
        var table = (tables ?? Tables).FirstOrDefault(t => t.Columns.Any(c => string.Equals(c.Name, column, StringComparison.OrdinalIgnoreCase)));
        return table != null ? table.QualifiedName + ".`" + column + "`" : "`" + column + "`";
    }

    /// <summary>A property of the row type: its table's column when that table is in the query, else the
    /// expression the select list names with that alias.</summary>
    internal string ColumnFor(Type rowType, string property) {
        var table = Tables.FirstOrDefault(t => t.ClassName == rowType.Name);
        if (table != null) return Qualify(property, new[] { table });
        foreach (var column in SelectColumnList) {
            var m = Alias.Match(column.Trim());
            if (m.Success && string.Equals(m.Groups[2].Value, property, StringComparison.OrdinalIgnoreCase))
                return Regex.Replace(m.Groups[1].Value, @"^DISTINCT\s+", "", RegexOptions.IgnoreCase);
        }
        return Qualify(property);
    }

    /// <summary>The WHERE clause with a leading space, or nothing without constraints.</summary>
    internal string WhereClause(List<object> args) {
        string where = "";
        for (int i = 0; i < Constraints.Count; i++)
            where += (i == 0 ? " WHERE " : " " + Constraints[i].Conjunction + " ") + Constraints[i].Render(this, args);
        return where;
    }

    internal string Build(List<object> args, bool subquery = false) {
        string where = WhereClause(args);
        if (isDelete) return "DELETE FROM " + from.QualifiedName + where;

        string columns = aggregates.Length > 0 ? string.Join(", ", aggregates.Select(a => a.Sql))
            : SelectColumnList.Length > 0 ? string.Join(", ", SelectColumnList.Select(c => Qualify(c)))
            : string.Join(", ", from.Columns.Select(c => c.QualifiedName));
        string sql = "SELECT " + columns + " FROM " + from.QualifiedName
                     + string.Concat(joins.Select(j => " " + j.Kind + " JOIN " + j.Table.QualifiedName + " ON " + j.From + " = " + j.To))
                     + where;
        if (subquery) return sql;
        if (orders.Count > 0) sql += " ORDER BY " + string.Join(", ", orders);
        if (pageSize > 0) {
            args.Add(pageSize);
            args.Add((Math.Max(page, 1) - 1) * pageSize);
            sql += " LIMIT @p" + (args.Count - 2) + " OFFSET @p" + (args.Count - 1);
        }
        return sql;
    }

    public int Execute() {
        var args = new List<object>();
        return Sql.NonQuery(provider, Build(args), args);
    }

    public IDataReader ExecuteReader() {
        var args = new List<object>();
        return Sql.Reader(provider, Build(args), args);
    }

    public List<T> ExecuteTypedList<T>() where T : new() {
        var args = new List<object>();
        return Mapper.Read<T>(Sql.Reader(provider, Build(args), args));
    }

    public List<T> ToList<T>() where T : new() => ExecuteTypedList<T>();

    /// <summary>Rows the query selects, paging aside.</summary>
    public int GetRecordCount() {
        var args = new List<object>();
        return Convert.ToInt32(Sql.Scalar(provider, "SELECT COUNT(*) FROM (" + Build(args, true) + ") AS counted", args));
    }
}

/// <summary>The query after From&lt;T&gt;(): its Where takes a condition on T without a type argument.</summary>
public class SqlQuery<T> : SqlQuery {
    internal SqlQuery(SqlQuery source) : base(source) { }

    public SqlQuery Where(Expression<Func<T, bool>> expression) => Where<T>(expression);
}

public class Select : SqlQuery {
    public Select(IDataProvider provider) : base(provider) { }

    public Select(IDataProvider provider, params string[] columns) : base(provider) {
        SelectColumnList = columns;
    }

    public Select(IDataProvider provider, params Aggregate[] aggregates) : base(provider) {
        this.aggregates = aggregates;
    }
}

public class Delete<T> : SqlQuery where T : new() {
    public Delete(IDataProvider provider) : base(provider) {
        isDelete = true;
        from = TableOf(typeof(T));
    }
}

public class Insert {
    public Insert(IDataProvider provider) { }
}

/// <summary>Set(o => o.A == x &amp;&amp; o.B == y) assigns x to A and y to B in every row.</summary>
public class Update<T> where T : new() {
    readonly SqlQuery query;
    readonly List<LambdaExpression> settings = new List<LambdaExpression>();

    public Update(IDataProvider provider) {
        query = new Select(provider);
        query.from = query.TableOf(typeof(T));
    }

    public Update<T> Set(Expression<Func<T, bool>> assignment) {
        settings.Add(assignment);
        return this;
    }

    /// <summary>Without it, Execute updates every row.</summary>
    public Update<T> Where(Expression<Func<T, bool>> expression) {
        query.Where<T>(expression);
        return this;
    }

    public int Execute() {
        var args = new List<object>();
        var sets = string.Join(", ", settings.SelectMany(s => ExpressionWriter.Assignments(s, p => query.ColumnFor(typeof(T), p), args)));
        return Sql.NonQuery(query.provider, "UPDATE " + query.from.QualifiedName + " SET " + sets + query.WhereClause(args), args);
    }
}

/// <summary>One condition of a WHERE clause: a column compared with values or a subquery, or a lambda.</summary>
public class Constraint {
    readonly string column;
    readonly LambdaExpression lambda;
    string op;
    object value;
    IEnumerable values;
    SqlQuery subquery;

    internal Constraint(SqlQuery query, string columnName, string conjunction) {
        Query = query;
        column = columnName;
        Conjunction = conjunction;
    }

    internal Constraint(LambdaExpression expression) {
        lambda = expression;
    }

    internal SqlQuery Query { get; set; }
    internal string Conjunction { get; } = "AND";

    SqlQuery Compare(string comparison, object operand) {
        op = comparison;
        value = operand;
        return Query;
    }

    public SqlQuery IsEqualTo(object operand) => Compare("=", operand);
    public SqlQuery IsNotEqualTo(object operand) => Compare("<>", operand);

    /// <summary>An empty list matches no row.</summary>
    public SqlQuery In(IEnumerable list) {
        op = "IN";
        values = list;
        return Query;
    }

    public SqlQuery In(SqlQuery query) {
        op = "IN";
        subquery = query;
        return Query;
    }

    internal string Render(SqlQuery query, List<object> args) {
        if (lambda != null) {
            var rowType = lambda.Parameters[0].Type;
            return ExpressionWriter.Write(lambda, p => query.ColumnFor(rowType, p), args);
        }
        string name = query.Qualify(column);
        if (subquery != null) return name + " " + op + " (" + subquery.Build(args, true) + ")";
        if (values != null) {
            var items = values.Cast<object>().ToList();
            if (items.Count == 0) return "1 = 0";
            return name + " " + op + " (" + string.Join(", ", items.Select(v => ExpressionWriter.Parameter(v, args))) + ")";
        }
        if (value == null) return name + (op == "=" ? " IS NULL" : " IS NOT NULL");
        return name + " " + op + " " + ExpressionWriter.Parameter(value, args);
    }
}

public class QueryCommand {
    public QueryCommand(string sql, IDataProvider provider) {
        CommandSql = sql;
    }

    public string CommandSql { get; }
}

/// <summary>
/// Collects selects to read in one go, and commands to run in one transaction. Each
/// ExecuteTransaction runs the commands queued since the last one.
/// </summary>
public class BatchQuery {
    readonly IDataProvider provider;
    readonly List<SqlQuery> selects = new List<SqlQuery>();
    readonly List<QueryCommand> commands = new List<QueryCommand>();

    public BatchQuery(IDataProvider provider) {
        this.provider = provider;
    }

    public BatchQuery(IDataProvider provider, DbQueryProvider queryProvider) : this(provider) { }

    public void Queue(ISqlQuery query) => selects.Add((SqlQuery)query);

    public void Queue<T>(IQueryable<T> query) => selects.Add(DbQueryProvider.ToSqlQuery(provider, query.Expression));

    public void QueueForTransaction(QueryCommand command) => commands.Add(command);

    public void ExecuteTransaction() {
        using var conn = provider.CreateConnection();
        conn.Open();
        using var transaction = conn.BeginTransaction();
        foreach (var command in commands) {
            using var cmd = Sql.Command(conn, command.CommandSql, null);
            cmd.Transaction = transaction;
            cmd.ExecuteNonQuery();
        }
        transaction.Commit();
        commands.Clear();
    }

    /// <summary>One result set per queued select, in queue order.</summary>
    public IDataReader ExecuteReader() {
        var args = new List<object>();
        return Sql.Reader(provider, string.Join(";\n", selects.Select(q => q.Build(args))), args);
    }
}

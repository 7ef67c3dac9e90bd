// Stand-in for the SubSonic data-access library: a table as an IQueryable. The leading Where calls of a
// query are run in SQL; any other operator then runs in memory over the rows read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using SubSonic.DataProviders;
using SubSonic.Extensions;
using SubSonic.Query;

namespace SubSonic.Linq.Structure;

public class Query<T> : IOrderedQueryable<T> {
    public Query(DbQueryProvider provider) {
        Provider = provider;
        Expression = Expression.Constant(this);
    }

    internal Query(DbQueryProvider provider, Expression expression) {
        Provider = provider;
        Expression = expression;
    }

    public Type ElementType => typeof(T);
    public Expression Expression { get; }
    public IQueryProvider Provider { get; }

    public IEnumerator<T> GetEnumerator() => ((IEnumerable<T>)Provider.Execute(Expression)).GetEnumerator();
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}

public class DbQueryProvider : IQueryProvider {
    readonly IDataProvider provider;

    public DbQueryProvider(IDataProvider provider) {
        this.provider = provider;
    }

    public IQueryable<TElement> CreateQuery<TElement>(Expression expression) => new Query<TElement>(this, expression);

    public IQueryable CreateQuery(Expression expression) {
        var element = expression.Type.GetInterfaces().Concat(new[] { expression.Type })
                                .First(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>)).GetGenericArguments()[0];
        return (IQueryable)Activator.CreateInstance(typeof(Query<>).MakeGenericType(element), BindingFlags.NonPublic | BindingFlags.Instance,
                                                    null, new object[] { this, expression }, null);
    }

    public TResult Execute<TResult>(Expression expression) => (TResult)Execute(expression);

    public object Execute(Expression expression) {
        var rewritten = new Loader(provider).Visit(expression);
        return rewritten is ConstantExpression c ? c.Value : Expression.Lambda(rewritten).Compile().DynamicInvoke();
    }

    /// <summary>The SQL select of a table query filtered by Where calls only.</summary>
    internal static SqlQuery ToSqlQuery(IDataProvider provider, Expression expression) {
        var filters = new List<LambdaExpression>();
        Type element = Root(expression, filters) ?? throw new NotSupportedException("Only Where can be queued: " + expression);
        return Select(provider, element, filters);
    }

    static SqlQuery Select(IDataProvider provider, Type element, IEnumerable<LambdaExpression> filters) {
        var query = new Select(provider);
        query.from = query.TableOf(element);
        foreach (var filter in filters) query.Constraints.Add(new Constraint(filter) { Query = query });
        return query;
    }

    /// <summary>The element type when the expression is a table query under zero or more Where calls.</summary>
    static Type Root(Expression e, List<LambdaExpression> filters) {
        while (e is MethodCallExpression call && call.Method.DeclaringType == typeof(Queryable) && call.Method.Name == "Where"
               && call.Arguments[1] is UnaryExpression { Operand: LambdaExpression { Parameters.Count: 1 } filter }) {
            filters.Insert(0, filter);
            e = call.Arguments[0];
        }
        return e is ConstantExpression { Value: IQueryable q } && q.GetType().IsGenericType && q.GetType().GetGenericTypeDefinition() == typeof(Query<>)
            ? q.ElementType : null;
    }

    /// <summary>Replaces each table query, with the Where calls directly on it, by the rows it reads.</summary>
    sealed class Loader : ExpressionVisitor {
        readonly IDataProvider provider;
        public Loader(IDataProvider provider) { this.provider = provider; }

        /// <summary>
        /// Only a table query with the Where calls directly on it is read through SQL; sorting,
        /// projection, paging, counting and every other operator then run in memory over the rows
        /// read. SubSonic's LINQ provider differs: it turns the whole query into SQL.
        /// </summary>
        public override Expression Visit(Expression node) {
            var filters = new List<LambdaExpression>();
            var element = node == null ? null : Root(node, filters);
            if (element == null) return base.Visit(node);
            IList rows;
            try {
                rows = Mapper.Read(element, Select(provider, element, filters).ExecuteReader());
            } catch (NotSupportedException) {
                if (filters.Count == 0) throw;
                var whole = Expression.Constant(Load(element), typeof(IQueryable<>).MakeGenericType(element));
                return filters.Aggregate((Expression)whole, (source, f) =>
                    Expression.Call(typeof(Queryable), "Where", new[] { element }, source, Expression.Quote(f)));
            }
            return Expression.Constant(Queryable.AsQueryable(rows), typeof(IQueryable<>).MakeGenericType(element));
        }

        IQueryable Load(Type element) => Queryable.AsQueryable(Mapper.Read(element, Select(provider, element, new LambdaExpression[0]).ExecuteReader()));
    }
}

using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using DataAccess.Entities;
using SubSonic.Query;
using Utilities.DataVirtualization;

namespace DataAccess.Providers;

/// <summary>
/// Rows of T for a virtualizing list, read a page at a time: those the search expression selects,
/// less the rows whose Id is in MinusItems, in Id order.
/// </summary>
public class ItemsProvider<T> : IItemsProvider<T> where T : new() {
    public Expression<Func<T, bool>> SearchExpression { get; set; }

    /// <summary>Raised with each query built, so a subscriber can add its own joins and conditions.</summary>
    public event Action<SqlQuery> OnQueryConstructed;

    public List<long?> MinusItems { get; } = new List<long?>();

    /// <summary>
    /// Build sql query entity
    /// </summary>
    protected virtual SqlQuery NewQuery() {
        return new Select(new ROTOR_DB_dboDB().Provider).From<T>();
    }

    protected virtual SqlQuery ConstructQuery() {
        SqlQuery _query = AddOrderBy(NewQuery());
        _query = _query.Where<T>(SearchExpression);
        _query = AddFilterCondition(_query);
        _query = AddNotInItems(_query);
        return _query;
    }

    /// <summary>Orders by the Id the rows are selected with.</summary>
    protected SqlQuery AddOrderBy(SqlQuery query) {
        return query.OrderAsc("`Id`");
    }

    protected SqlQuery AddFilterCondition(SqlQuery query) {
        OnQueryConstructed?.Invoke(query);
        return query;
    }

    protected SqlQuery AddNotInItems(SqlQuery query) {
        if (MinusItems.Count == 0) return query;
        var row = Expression.Parameter(typeof(T), "o");
        var id = Expression.Convert(Expression.Property(row, "Id"), typeof(long?));
        var contains = Expression.Call(Expression.Constant(new List<long?>(MinusItems)), typeof(List<long?>).GetMethod("Contains"), id);
        return query.Where(Expression.Lambda<Func<T, bool>>(Expression.Not(contains), row));
    }

    public SqlQuery GetQuery() {
        return ConstructQuery();
    }

    public int FetchCount() {
        return GetQuery().GetRecordCount();
    }

    public IList<T> FetchRange(int startIndex, int count) {
        return GetQuery().Paged(startIndex / count + 1, count).ExecuteTypedList<T>();
    }

    public IList<T> FetchAll() {
        return GetQuery().ExecuteTypedList<T>();
    }
}

/*
 * Maps one row of the ResultFunctionParameters table, linked to a result calculation function
 * through IdResultCalculationFunction. That key is exposed only as a number, with no parent
 * property. Every column is a private field behind a property that writes through Set, and there
 * are no audit columns.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the ResultFunctionParameters table.
/// </summary>
public partial class ResultFunctionParameter : ActiveRecord<ResultFunctionParameter>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    string _Name;
    public string Name { get => _Name; set => Set(ref _Name, value); }
    string _Designation;
    public string Designation { get => _Designation; set => Set(ref _Designation, value); }
    long _IdResultCalculationFunction;
    public long IdResultCalculationFunction { get => _IdResultCalculationFunction; set => Set(ref _IdResultCalculationFunction, value); }
    int _Type;
    public int Type { get => _Type; set => Set(ref _Type, value); }
    /// <summary>
    /// The IsForEach flags and IsShowWithResults are stored as int, matching their Int32
    /// declaration in ResultFunctionParametersTable.
    /// </summary>
    int _IsForEachPoint;
    public int IsForEachPoint { get => _IsForEachPoint; set => Set(ref _IsForEachPoint, value); }
    int _IsForEachChannel;
    public int IsForEachChannel { get => _IsForEachChannel; set => Set(ref _IsForEachChannel, value); }
    int _IsForEachSample;
    public int IsForEachSample { get => _IsForEachSample; set => Set(ref _IsForEachSample, value); }
    int _IsShowWithResults;
    public int IsShowWithResults { get => _IsShowWithResults; set => Set(ref _IsShowWithResults, value); }
}

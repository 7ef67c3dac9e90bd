/*
 * Maps one row of ResultInterpretationMatrices: an Id, a Name, an int IsForReagents flag and a
 * required link to a Methodic. The Methodic property reads through Parent with a cached field. Its
 * setter copies the assigned object's Id into IdMethodic and throws on null.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the ResultInterpretationMatrices table.
/// </summary>
public partial class ResultInterpretationMatrix : ActiveRecord<ResultInterpretationMatrix>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    long _IdMethodic;
    public long IdMethodic { get => _IdMethodic; set => Set(ref _IdMethodic, value); }
    string _Name;
    public string Name { get => _Name; set => Set(ref _Name, value); }
    int _IsForReagents;
    public int IsForReagents { get => _IsForReagents; set => Set(ref _IsForReagents, value); }
    Methodic _Methodic;
    public Methodic Methodic { get => Parent(ref _Methodic, IdMethodic); set => IdMethodic = (_Methodic = value).Id; }
}

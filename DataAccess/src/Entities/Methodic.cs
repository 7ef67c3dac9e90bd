/*
 * Holds one Methodics row and serves as the hub of the entity graph. Six properties resolve its
 * parents through Parent, each paired with a cached field and its foreign key. Twelve child
 * collections each query another entity whose IdMethodic equals this record's Id. Required parents
 * (Compatibility, DeviceModel, Group) use non-nullable keys and setters that dereference the
 * value. Optional parents use nullable keys and null-safe setters. Every column setter routes
 * through the base class's Set.
 */
using System;
using System.Linq;

namespace DataAccess.Entities;

/// <summary>
/// A row of the Methodics table.
/// </summary>
public partial class Methodic : ActiveRecord<Methodic>, IBasicRecord {
    long _Id;
    public long Id { get => _Id; set => Set(ref _Id, value); }
    string _Name;
    public string Name { get => _Name; set => Set(ref _Name, value); }
    string _ShortName;
    public string ShortName { get => _ShortName; set => Set(ref _ShortName, value); }
    string _Description;
    public string Description { get => _Description; set => Set(ref _Description, value); }
    string _Code;
    public string Code { get => _Code; set => Set(ref _Code, value); }
    long _IdGroup;
    public long IdGroup { get => _IdGroup; set => Set(ref _IdGroup, value); }
    long _IdCompatibility;
    public long IdCompatibility { get => _IdCompatibility; set => Set(ref _IdCompatibility, value); }
    long _IdDeviceModel;
    public long IdDeviceModel { get => _IdDeviceModel; set => Set(ref _IdDeviceModel, value); }
    /// <summary>
    /// The last used serie, the filter function and the result calculation function are optional,
    /// so these keys are nullable longs.
    /// </summary>
    long? _IdLastUsedSerie;
    public long? IdLastUsedSerie { get => _IdLastUsedSerie; set => Set(ref _IdLastUsedSerie, value); }
    long? _IdFilterFunction;
    public long? IdFilterFunction { get => _IdFilterFunction; set => Set(ref _IdFilterFunction, value); }
    long? _IdResultCalculationFunction;
    public long? IdResultCalculationFunction { get => _IdResultCalculationFunction; set => Set(ref _IdResultCalculationFunction, value); }
    /// <summary>
    /// PublicationDate is nullable, unlike the audit timestamps, so null can mark a methodic that
    /// has no publication date.
    /// </summary>
    DateTime? _PublicationDate;
    public DateTime? PublicationDate { get => _PublicationDate; set => Set(ref _PublicationDate, value); }
    int _Status;
    public int Status { get => _Status; set => Set(ref _Status, value); }
    long _Version;
    public long Version { get => _Version; set => Set(ref _Version, value); }
    /// <summary>
    /// Status, Version and IsAllowReuseCalibration are stored as plain numbers. Reuse of
    /// calibration is an int rather than a bool, matching its Int32 column.
    /// </summary>
    int _IsAllowReuseCalibration;
    public int IsAllowReuseCalibration { get => _IsAllowReuseCalibration; set => Set(ref _IsAllowReuseCalibration, value); }
    DateTime _CreatedOn;
    public DateTime CreatedOn { get => _CreatedOn; set => Set(ref _CreatedOn, value); }
    DateTime _ModifiedOn;
    public DateTime ModifiedOn { get => _ModifiedOn; set => Set(ref _ModifiedOn, value); }
    string _CreatedBy;
    public string CreatedBy { get => _CreatedBy; set => Set(ref _CreatedBy, value); }
    string _ModifiedBy;
    public string ModifiedBy { get => _ModifiedBy; set => Set(ref _ModifiedBy, value); }
    string _PrintTemplateFilePath;
    public string PrintTemplateFilePath { get => _PrintTemplateFilePath; set => Set(ref _PrintTemplateFilePath, value); }
    MethodicCompatibility _Compatibility;
    /// <summary>
    /// Compatibility, DeviceModel and Group dereference value.Id directly, so assigning null to any
    /// of them throws NullReferenceException. Their keys cannot be cleared through these setters.
    /// </summary>
    public MethodicCompatibility Compatibility { get => Parent(ref _Compatibility, IdCompatibility); set => IdCompatibility = (_Compatibility = value).Id; }
    DeviceModel _DeviceModel;
    public DeviceModel DeviceModel { get => Parent(ref _DeviceModel, IdDeviceModel); set => IdDeviceModel = (_DeviceModel = value).Id; }
    FilterFunction _FilterFunction;
    /// <summary>
    /// FilterFunction, LastUsedSerie and ResultCalculationFunction use ?. so assigning null clears
    /// the matching key to null.
    /// </summary>
    public FilterFunction FilterFunction { get => Parent(ref _FilterFunction, IdFilterFunction); set => IdFilterFunction = (_FilterFunction = value)?.Id; }
    MethodicGroup _Group;
    public MethodicGroup Group { get => Parent(ref _Group, IdGroup); set => IdGroup = (_Group = value).Id; }
    ReagentSerie _LastUsedSerie;
    public ReagentSerie LastUsedSerie { get => Parent(ref _LastUsedSerie, IdLastUsedSerie); set => IdLastUsedSerie = (_LastUsedSerie = value)?.Id; }
    ResultCalculationFunction _ResultCalculationFunction;
    public ResultCalculationFunction ResultCalculationFunction { get => Parent(ref _ResultCalculationFunction, IdResultCalculationFunction); set => IdResultCalculationFunction = (_ResultCalculationFunction = value)?.Id; }
    /// <summary>
    /// Each child property calls Children anew on every access. Its filter compares against this
    /// record's Id, so the results depend on Id holding the stored key.
    /// </summary>
    public IQueryable<ChannelSetting> ChannelSettings => Children<ChannelSetting>(o => o.IdMethodic == Id);
    public IQueryable<ConfigurableParameter> ConfigurableParameters => Children<ConfigurableParameter>(o => o.IdMethodic == Id);
    public IQueryable<DeviceTaskMethodic> DeviceTaskMethodics => Children<DeviceTaskMethodic>(o => o.IdMethodic == Id);
    public IQueryable<FilterFunctionParameterValue> FilterFunctionParameterValues => Children<FilterFunctionParameterValue>(o => o.IdMethodic == Id);
    /// <summary>
    /// Graphs and the collections after it follow the same pattern. Only the child type changes,
    /// and every one matches on IdMethodic.
    /// </summary>
    public IQueryable<Graph> Graphs => Children<Graph>(o => o.IdMethodic == Id);
    public IQueryable<MethodicBiomaterial> MethodicBiomaterials => Children<MethodicBiomaterial>(o => o.IdMethodic == Id);
    public IQueryable<ReactionMix> ReactionMixes => Children<ReactionMix>(o => o.IdMethodic == Id);
    public IQueryable<ReagentSerie> ReagentSeries => Children<ReagentSerie>(o => o.IdMethodic == Id);
    public IQueryable<Reagent> Reagents => Children<Reagent>(o => o.IdMethodic == Id);
    public IQueryable<ResultInterpretationMatrix> ResultInterpretationMatrices => Children<ResultInterpretationMatrix>(o => o.IdMethodic == Id);
    public IQueryable<SampleOrder> SampleOrders => Children<SampleOrder>(o => o.IdMethodic == Id);
    public IQueryable<Test> Tests => Children<Test>(o => o.IdMethodic == Id);
}

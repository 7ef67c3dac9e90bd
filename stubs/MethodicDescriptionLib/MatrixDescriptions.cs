// Stand-in for the MethodicDescriptionLib library: the result interpretation matrices of a
// methodic descriptor. A record's clause values are matched against the clause columns (fed by
// the sources), and its result values give the test results.
using System.Collections.Generic;

namespace MethodicDescriptionLib;

public class ResultInterpretationMatrixDescription {
    public long Id { get; set; }
    public string Name { get; set; }
    public bool IsForReagents { get; set; }
    public List<MatrixBiomaterialTestDescription> BiomaterialTests { get; set; } = new List<MatrixBiomaterialTestDescription>();
    public List<ResultIntepretationMatrixSourceDescription> SourceData { get; set; } = new List<ResultIntepretationMatrixSourceDescription>();
    public List<ResultInterpretationMatrixClauseColumnDescription> ClauseColumns { get; set; } = new List<ResultInterpretationMatrixClauseColumnDescription>();
    public List<ResultInterpretationMatrixResultColumnDescription> ResultColumns { get; set; } = new List<ResultInterpretationMatrixResultColumnDescription>();
    public List<ResultInterpretationMatrixRecordDescription> Records { get; set; } = new List<ResultInterpretationMatrixRecordDescription>();
}

public class MatrixBiomaterialTestDescription {
    public long Id { get; set; }
    public long IdTest { get; set; }
    public long? IdBiomaterial { get; set; }
}

public class ResultIntepretationMatrixSourceDescription {
    public long Id { get; set; }
    public string DeviceResultName { get; set; }
    public long? IdResultFunctionParameter { get; set; }
    public long? IdTest { get; set; }
}

public class ResultInterpretationMatrixClauseColumnDescription {
    public long Id { get; set; }
    public long? IdChannel { get; set; }
    public long? IdMatrixSource { get; set; }
    public ThreasholdValueDescription NegativeThreasholdValue { get; set; }
    public ThreasholdValueDescription PositiveThreasholdValue { get; set; }
    public long? IdReactionMix { get; set; }
}

/// <summary>A threshold: a fixed value, or the value of a configurable or result parameter.</summary>
public class ThreasholdValueDescription {
    public long Id { get; set; }
    public long? IdConfigurableParameter { get; set; }
    public long? IdResultFunctionParameter { get; set; }
    public string ThreasholdValue { get; set; }
}

public class ResultInterpretationMatrixResultColumnDescription {
    public long Id { get; set; }
    public long? IdReagent { get; set; }
    public long? IdTest { get; set; }
}

public class ResultInterpretationMatrixRecordDescription {
    public long Id { get; set; }
    public List<ResultInterpretationMatrixClauseValueDescription> RecordClauseValues { get; set; } = new List<ResultInterpretationMatrixClauseValueDescription>();
    public List<ResultInterpretationMatrixResultValueDescription> RecordResultValues { get; set; } = new List<ResultInterpretationMatrixResultValueDescription>();
}

public class ResultInterpretationMatrixClauseValueDescription {
    public long Id { get; set; }
    public long? IdAvailableValue { get; set; }
    public string ClauseValue { get; set; }
    public long? IdMatrixClauseColumn { get; set; }
}

public class ResultInterpretationMatrixResultValueDescription {
    public long Id { get; set; }
    public long? IdAvailableValue { get; set; }
    public string TestValue1 { get; set; }
    public string TestValue2 { get; set; }
    public long? IdMatrixResultColumn { get; set; }
}

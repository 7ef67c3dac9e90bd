// Stand-in for the CalculationLib library: what one calculation of a task methodic gives, the end
// results of its samples and of its reagents (controls, calibrators, ...), each in the order of
// their first position.
using System.Collections.Generic;

namespace CalculationLib;

public class ResultContext {
    public ResultContext(IEnumerable<EndResult> samplesResults, IEnumerable<EndResult> reagentsResults) {
        SamplesResults = samplesResults;
        ReagentsResults = reagentsResults;
    }

    public IEnumerable<EndResult> SamplesResults { get; }

    public IEnumerable<EndResult> ReagentsResults { get; }
}

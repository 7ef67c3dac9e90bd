// Stand-in for the CalculationLib library: the end result of one sample or one reagent of a task
// methodic, one test value per channel of the methodic.
using System.Collections.Generic;

namespace CalculationLib;

public class EndResult {
    /// <summary>The sample the result is for, when it is a sample's.</summary>
    public long? IdSample { get; set; }

    /// <summary>The reagent the result is for, when it is a reagent's.</summary>
    public long? IdReagent { get; set; }

    /// <summary>The sample's or reagent's name, as its points carry it.</summary>
    public string Name { get; set; }

    /// <summary>The test values, in the order of the methodic's channels.</summary>
    public List<TestResult> Tests { get; } = new List<TestResult>();
}

/// <summary>One test value of an end result.</summary>
public class TestResult {
    /// <summary>The test's name: the channel it was calculated from.</summary>
    public string Name { get; set; }

    /// <summary>The value as text; "-" when no curve reached the level.</summary>
    public string Value { get; set; }

    public bool IsError { get; set; }

    public string ErrorMessage { get; set; }
}

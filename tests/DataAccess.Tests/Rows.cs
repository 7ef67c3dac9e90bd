/*
 * Builds and saves the smallest set of rows each data test needs, filling every text column with a
 * fresh tag so tests that share one database never match each other's rows. Each parent row is
 * saved before the row that copies its Id. Methodic first saves its own group and compatibility,
 * and Sample first saves its biomaterial. Order and Result take rows the caller has already saved,
 * so a test chains them as Methodic, Sample, Order, Result.
 */
using System;
using DataAccess.Entities;
using Xunit;

// The tests share one database, so they run one at a time and each makes its own rows.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DataAccess.Tests;

/// <summary>Saved rows for the tests, each with names of its own.</summary>
static class Rows {
    /// <summary>
    /// A single generator serves every call. The assembly turns off parallel tests, so calls to it
    /// do not overlap.
    /// </summary>
    static readonly Random random = new Random();

    /// <summary>
    /// Returns "t" followed by the first 12 hex digits of a new Guid. The result is 13 characters
    /// long and starts with a letter.
    /// </summary>
    public static string Tag() => "t" + Guid.NewGuid().ToString("N").Substring(0, 12);

    /// <summary>A key for the tables whose Id the caller gives.</summary>
    public static long Key() => random.NextInt64(1_000_000, long.MaxValue / 2);

    public static Methodic Methodic() {
        var group = new MethodicGroup { Name = Tag() };
        group.Save();
        var compatibility = new MethodicCompatibility { Name = Tag() };
        compatibility.Save();
        // The group and compatibility were saved just above, so their Ids are set by the time they
        // are copied here.
        var methodic = new Methodic { Name = Tag(), ShortName = Tag(), Code = Tag(), IdGroup = group.Id, IdCompatibility = compatibility.Id };
        methodic.Save();
        return methodic;
    }

    public static Sample Sample(Patient patient = null) {
        var biomaterial = new Biomaterial { Name = Tag() };
        biomaterial.Save();
        // Number is always "1", so the tags in Prefix and Suffix are what tell samples apart. With
        // no patient given, IdPatient stays null.
        var sample = new Sample { Prefix = Tag(), Number = "1", Suffix = Tag(), SenderInfo = Tag(), SenderOrganization = Tag(), IdBiomaterial = biomaterial.Id, IdPatient = patient?.Id, CreatedOn = DateTime.Today };
        sample.Save();
        return sample;
    }

    public static Patient Patient() {
        var patient = new Patient { Info = Tag(), AdditionalInfo = Tag(), ExternalId = Tag(), Sex = (int)Enums.Sex.Male };
        patient.Save();
        return patient;
    }

    public static DeviceTask Task() {
        var task = new DeviceTask { Comment = Tag() };
        task.Save();
        return task;
    }

    public static DeviceTaskMethodic TaskMethodic(DeviceTask task, Methodic methodic) {
        var taskMethodic = new DeviceTaskMethodic { IdTask = task.Id, IdMethodic = methodic.Id };
        taskMethodic.Save();
        return taskMethodic;
    }

    public static SampleOrder Order(Sample sample, Methodic methodic, long? idTaskMethodic = null) {
        var order = new SampleOrder { IdSample = sample.Id, IdMethodic = methodic.Id, IdTaskMethodic = idTaskMethodic };
        order.Save();
        return order;
    }

    public static SampleResult Result(SampleOrder order, DeviceTask task, Enums.ResultStatus status) {
        // An order with no task methodic gives this result an IdTaskMethodic of 0.
        var result = new SampleResult { IdOrder = order.Id, IdTask = task.Id, IdTaskMethodic = order.IdTaskMethodic ?? 0, ResultStatus = (int)status };
        result.Save();
        return result;
    }
}

using System.Linq;
using DataAccess.Entities;
using DataAccess.Enums;
using Xunit;

namespace DataAccess.Tests;

public class ViewTests {
    [Fact]
    public void ReportBySample_ReadsARowPerOrderOfTheSample() {
        var methodic = Rows.Methodic();
        var patient = Rows.Patient();
        var sample = Rows.Sample(patient);
        Rows.Order(sample, methodic);

        var row = Assert.Single(ReportBySample.Find(o => o.sid == sample.Id));
        Assert.Equal((sample.Prefix, patient.Id, patient.Info, methodic.Name, methodic.Code), (row.Prefix, row.IdPatientA, row.Info, row.methodicName, row.Code));
        Assert.Equal(methodic.Id, new ReportBySample(o => o.sid == sample.Id).mid);
    }

    [Fact]
    public void SampleResult_ByTask_ReadsTheResultsOfATask_AndSavesTheResult() {
        var methodic = Rows.Methodic();
        var task = Rows.Task();
        var sample = Rows.Sample();
        var result = Rows.Result(Rows.Order(sample, methodic), task, ResultStatus.New);

        var row = Assert.Single(SampleResult_ByTask.Find(o => o.IdTask == task.Id));
        Assert.Equal((result.Id, sample.Id, sample.Prefix, methodic.Id, methodic.Name), (row.Id, row.IdSample, row.Prefix, row.IdMethodic, row.MethodicName));
        row.ResultStatus = (int)ResultStatus.Authorized;
        row.Save();

        Assert.Equal((int)ResultStatus.Authorized, SampleResult.SingleOrDefault(o => o.Id == result.Id).ResultStatus);
    }
}

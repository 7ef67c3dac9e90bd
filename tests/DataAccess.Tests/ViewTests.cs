/*
 * Checks that two database views return what their source tables hold. ReportBySample is read with
 * the sample list's own filtered query used as an IN subquery. SampleResult_ByTask is read by
 * task, and one of its rows is then saved so the change can be seen on the underlying
 * SampleResult. Every row comes from Rows, so each compared column holds a value no other column
 * or test shares.
 */
using System.Linq;
using DataAccess.Entities;
using DataAccess.Enums;
using DataAccess.Providers;
using SubSonic.Query;
using Xunit;

namespace DataAccess.Tests;

public class ViewTests {
    [Fact]
    public void ReportBySample_ReadsARowPerOrderOfTheSamplesAListSelects() {
        var methodic = Rows.Methodic();
        var patient = Rows.Patient();
        var sample = Rows.Sample(patient);
        var order = Rows.Order(sample, methodic);
        // A non-default status makes the report's Status column show that it reads the order
        // itself.
        order.Status = (int)OrderStatus.Repeat;
        order.Save();
        // A second sample of the same patient, with its own order. The Id filter must keep it out
        // of the report.
        Rows.Order(Rows.Sample(patient), methodic);

        // As the sample list's report asks: the list's query, narrowed to the ids, selects the rows.
        var samples = new ItemsProvider<Sample_Patient> { SearchExpression = o => o.Id == sample.Id }.GetQuery();
        // Limiting the subquery to the Id column gives IN the single column it compares with sid.
        samples.SelectColumnList = new[] { Sample_PatientTable.IdColumnQualifiedName };
        using var reader = new Select(new ROTOR_DB_dboDB().DataProvider).From<ReportBySample>()
            .Where(ReportBySamplesTable.sidColumnQualifiedName).In(samples).ExecuteReader();

        Assert.True(reader.Read());
        // Each column the report reads, with values that differ from the others'.
        Assert.Equal((sample.Id, sample.Prefix, sample.Number, sample.Suffix, sample.SenderInfo, sample.SenderOrganization, sample.CreatedOn),
                     ((long)reader["sid"], reader["Prefix"], reader["Number"], reader["Suffix"], reader["SenderInfo"], reader["SenderOrganization"], reader["CreatedOn"]));
        Assert.Equal((sample.IdBiomaterial, sample.Biomaterial.Name, patient.Id, patient.Info, patient.AdditionalInfo, patient.ExternalId, patient.Sex),
                     ((long)reader["bid"], reader["Name"], reader["IdPatientA"], reader["Info"], reader["AdditionalInfo"], reader["PatientExtId"], reader["Sex"]));
        Assert.Equal((methodic.Name, methodic.ShortName, order.Status, methodic.Code),
                     (reader["methodicName"], reader["ShortName"], reader["Status"], reader["Code"]));
        // Exactly one row comes back: the one order of the one selected sample.
        Assert.False(reader.Read());
        // Loaded through its constructor, the report row also carries the methodic Id, and it
        // tracks changes column by column.
        var report = new ReportBySample(o => o.sid == sample.Id);
        Assert.Equal(methodic.Id, report.mid);
        // Changing one field must mark only that column as dirty.
        report.IdPatientA = null;
        Assert.Equal("IdPatientA", Assert.Single(report.GetDirtyColumns()).Name);
    }

    [Fact]
    public void SampleResult_ByTask_ReadsTheResultsOfATask_AndSavesTheResult() {
        var methodic = Rows.Methodic();
        var task = Rows.Task();
        var sample = Rows.Sample();
        var result = Rows.Result(Rows.Order(sample, methodic), task, ResultStatus.New);

        // The task is new, so only the result made above can match it.
        var row = Assert.Single(SampleResult_ByTask.Find(o => o.IdTask == task.Id));
        Assert.Equal((result.Id, sample.Id, sample.Prefix, sample.Number, sample.Suffix, methodic.Id, methodic.Name),
                     (row.Id, row.IdSample, row.Prefix, row.Number, row.Suffix, row.IdMethodic, row.MethodicName));
        row.ResultStatus = (int)ResultStatus.Authorized;
        // The save goes through the view's row, and the next line reads the SampleResult table to
        // see that it arrived.
        row.Save();

        Assert.Equal((int)ResultStatus.Authorized, SampleResult.SingleOrDefault(o => o.Id == result.Id).ResultStatus);
    }
}

/*
 * Checks the item providers of DataAccess.Providers, which feed lists with FetchCount, FetchAll
 * and FetchRange. Each test stores rows that should match and rows that should not, then asserts
 * the provider gives exactly the matching ones. The filters tried are the provider's own fields
 * such as IdTask, MethodicId or TaskMethodicId, a SearchExpression, the ids in MinusItems, and an
 * OnQueryConstructed handler that adds to the SQL query. Rows of other tasks, methodics or
 * statuses are made on purpose as the ones to leave out.
 */
using System.Linq;
using DataAccess.Entities;
using DataAccess.Enums;
using DataAccess.Providers;
using SubSonic.Query;
using Xunit;

namespace DataAccess.Tests;

public class ProviderTests {
    [Fact]
    public void SampleTaskProvider_ListsAuthorizedResultsOfTheTask_LessMinusItems_APageAtATime() {
        var methodic = Rows.Methodic();
        var task = Rows.Task();
        var patient = Rows.Patient();
        var samples = Enumerable.Range(0, 3).Select(_ => Rows.Sample(patient)).ToList();
        var results = samples.Select(s => Rows.Result(Rows.Order(s, methodic), task, ResultStatus.Authorized)).ToList();
        Rows.Result(Rows.Order(Rows.Sample(), methodic), task, ResultStatus.New);
        Rows.Result(Rows.Order(Rows.Sample(), methodic), Rows.Task(), ResultStatus.Authorized);

        var provider = new SampleTaskProvider { IdTask = task.Id };
        Assert.Equal(3, provider.FetchCount());
        var row = provider.FetchAll().Single(o => o.Id == samples[0].Id);
        Assert.Equal((results[0].Id, results[0].IdOrder, task.Id), (row.IdResult, row.IdOrder, row.IdTask));
        // MethodicName here is the methodic's ShortName, and Info and PatientExtId come from the
        // sample's patient.
        Assert.Equal((methodic.ShortName, patient.Info, patient.ExternalId), (row.MethodicName, row.Info, row.PatientExtId));

        // Ids in MinusItems drop out of the count and of every page; the two one-row pages are
        // expected in the order the samples were made.
        provider.MinusItems.Add(samples[0].Id);
        Assert.Equal(2, provider.FetchCount());
        var pages = provider.FetchRange(0, 1).Concat(provider.FetchRange(1, 1)).Select(o => o.Id);
        Assert.Equal(new[] { samples[1].Id, samples[2].Id }, pages);
        // No patient has the id one past this one, so the IdPatient filter leaves nothing.
        Assert.Empty(new SampleTaskProvider { IdTask = task.Id, IdPatient = patient.Id + 1 }.FetchAll());
    }

    [Fact]
    public void DeviceTasksWithResultsProvider_ListsEachTaskWithOldResultsOnce() {
        var methodic = Rows.Methodic();
        var tag = Rows.Tag();
        var done = new DeviceTask { Comment = tag };
        done.Save();
        var pending = new DeviceTask { Comment = tag };
        pending.Save();
        Rows.Result(Rows.Order(Rows.Sample(), methodic), done, ResultStatus.Old);
        Rows.Result(Rows.Order(Rows.Sample(), methodic), done, ResultStatus.Old);
        Rows.Result(Rows.Order(Rows.Sample(), methodic), pending, ResultStatus.New);

        var tasks = new DeviceTasksWithResultsProvider { SearchExpression = o => o.Comment == tag }.FetchAll();

        Assert.Equal(done.Id, Assert.Single(tasks).Id);
    }

    [Fact]
    public void SampleResultItemsProvider_FillsItsAliases_AndSearchesOnThem() {
        var methodic = Rows.Methodic();
        var patient = Rows.Patient();
        var sample = Rows.Sample(patient);
        var result = Rows.Result(Rows.Order(sample, methodic), Rows.Task(), ResultStatus.Authorized);

        var row = Assert.Single(new SampleResultItemsProvider { SearchExpression = o => o.MethodicName == methodic.Name }.FetchAll());

        Assert.Equal((result.Id, sample.Prefix, patient.Info, patient.ExternalId), (row.Id, row.Prefix, row.PatientFIO, row.PatientExtCode));
    }

    [Fact]
    public void ReagentSeriesProvider_SelectsBySearch_LessMinusItems() {
        var methodic = Rows.Methodic();
        var series = Enumerable.Range(0, 3).Select(_ => new ReagentSerie { IdMethodic = methodic.Id, Serie = Rows.Tag() }).ToList();
        series.ForEach(s => s.Save());
        new ReagentSerie { IdMethodic = methodic.Id + 1, Serie = Rows.Tag() }.Save();

        var provider = new ReagentSeriesProvider { SearchExpression = o => o.IdMethodic == methodic.Id };
        provider.MinusItems.Add(series[1].Id);

        Assert.Equal(new[] { series[0].Serie, series[2].Serie }, provider.FetchAll().Select(o => o.Serie));
    }

    [Fact]
    public void MethodicSamplesProvider_ListsSamplesWithAnUntakenOrder_OrOneTheTaskMethodicTook() {
        var methodic = Rows.Methodic();
        var taskMethodic = Rows.TaskMethodic(Rows.Task(), methodic);
        var free = Rows.Sample();
        var taken = Rows.Sample();
        var takenElsewhere = Rows.Sample();
        Rows.Order(free, methodic);
        Rows.Order(taken, methodic, taskMethodic.Id);
        Rows.Order(takenElsewhere, methodic, taskMethodic.Id + 1);
        Rows.Order(Rows.Sample(), Rows.Methodic());

        var provider = new MethodicSamplesProvider { MethodicId = methodic.Id };
        Assert.Equal(new[] { free.Id }, provider.FetchAll().Select(o => o.Id));
        provider.TaskMethodicId = taskMethodic.Id;
        Assert.Equal(new[] { free.Id, taken.Id }, provider.FetchAll().Select(o => o.Id));
    }

    [Fact]
    public void SampleMethodicsProvider_GivesTheOrdersOfASample() {
        var methodic = Rows.Methodic();
        var sample = Rows.Sample();
        var order = Rows.Order(sample, methodic);
        Rows.Order(Rows.Sample(), methodic);

        var row = Assert.Single(new SampleMethodicsProvider { SearchExpression = o => o.SampleId == sample.Id }.FetchAll());

        Assert.Equal((order.Id, methodic.Id, methodic.Code, methodic.ShortName, -1L), (row.Id, row.MethodicId, row.Code, row.ShortName, row.IdTaskMethodic));
        Assert.Equal(OrderStatus.New, row.OrderStatus);
    }

    [Fact]
    public void OnQueryConstructed_LetsTheSubscriberNarrowTheQuery() {
        var methodic = Rows.Methodic();
        var tag = Rows.Tag();
        var serie = new ReagentSerie { IdMethodic = methodic.Id, Serie = tag };
        serie.Save();
        var withSerie = new DeviceTask { Comment = tag };
        withSerie.Save();
        new DeviceTaskMethodic { IdTask = withSerie.Id, IdMethodic = methodic.Id, IdSerie = serie.Id }.Save();
        var other = new DeviceTask { Comment = tag };
        other.Save();
        Rows.TaskMethodic(other, methodic);

        var provider = new ItemsProvider<DeviceTask> { SearchExpression = o => o.Comment == tag };
        Assert.Equal(2, provider.FetchCount());
        // The handler is added after FetchCount, so the provider must build the query again on
        // each fetch and call the handler then.
        provider.OnQueryConstructed += query => {
            query.InnerJoin<DeviceTaskMethodic>(DeviceTasksTable.IdColumn, DeviceTaskMethodicsTable.IdTaskColumn);
            query.And(DeviceTaskMethodicsTable.IdSerieColumn).IsEqualTo(serie.Id);
        };

        Assert.Equal(withSerie.Id, Assert.Single(provider.FetchAll()).Id);
    }
}

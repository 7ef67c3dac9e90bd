/*
 * Exercises the entities of DataAccess.Entities against the database they save to. It covers the
 * edit wrappers such as MethodicWS that gather changes and write them on Update, the static Find,
 * SingleOrDefault, Exists and All lookups, key assignment on Save, dirty tracking with creator and
 * editor stamps, parent links that follow their key, and edit and validation events. Each test
 * makes its own rows through the Rows helpers and reads them back with a fresh query, so what is
 * asserted is what reached the table. Queries that filter on a Rows.Tag value expect to find only
 * the test's own rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DataAccess.Entities;
using Xunit;

namespace DataAccess.Tests;

public class EntityTests {
    /// <summary>
    /// Two children start in the database; through the wrapper one is removed, one new child is
    /// added, and another is added and removed again before Update.
    /// </summary>
    [Fact]
    public void MethodicWS_Update_SavesTheRecordAndItsAddedAndRemovedChildren() {
        var methodic = Rows.Methodic();
        var kept = new Reagent { Id = Rows.Key(), Name = Rows.Tag(), IdMethodic = methodic.Id };
        kept.Save();
        var dropped = new Reagent { Id = Rows.Key(), Name = Rows.Tag(), IdMethodic = methodic.Id };
        dropped.Save();

        var ws = new MethodicWS(methodic) { Name = Rows.Tag() };
        // The added reagents carry no IdMethodic, yet both asserts below expect Update to tie them
        // to the methodic and leave the one removed before Update unsaved.
        var added = new Reagent { Id = Rows.Key(), Name = Rows.Tag() };
        var addedThenRemoved = new Reagent { Id = Rows.Key(), Name = Rows.Tag() };
        ws.Reagents.Add(added);
        ws.Reagents.Add(addedThenRemoved);
        ws.Reagents.Remove(addedThenRemoved);
        // The row to drop is taken from ws.Reagents, not the local object, since the wrapper's
        // list holds its own loaded instances.
        ws.Reagents.Remove(ws.Reagents.Single(o => o.Id == dropped.Id));
        ws.Update();

        Assert.Equal(ws.Name, Methodic.SingleOrDefault(o => o.Id == methodic.Id).Name);
        // Both sides are sorted because the order in which methodic.Reagents gives its rows is not
        // fixed; dropped must be gone and kept and added present.
        Assert.Equal(new[] { kept.Id, added.Id }.OrderBy(o => o), methodic.Reagents.Select(o => o.Id).OrderBy(o => o));
        Assert.False(Reagent.Exists(o => o.Id == addedThenRemoved.Id));
    }

    [Fact]
    public void PatientWS_And_SampleOrderWS_TellABindingOfAChange_AndUpdateSavesIt() {
        var patient = Rows.Patient();
        var order = Rows.Order(Rows.Sample(patient), Rows.Methodic());
        var patientWS = new PatientWS(patient);
        var orderWS = new SampleOrderWS(order);
        var changed = new List<string>();
        // A binding listens through the interface.
        ((INotifyPropertyChanged)patientWS).PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
        ((INotifyPropertyChanged)orderWS).PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
        patientWS.Info = Rows.Tag();
        orderWS.Comments = Rows.Tag();
        patientWS.Update();
        orderWS.Update();

        // The names are expected in the order of the two assignments and once each, so each set
        // raises exactly one PropertyChanged and Update raises none.
        Assert.Equal(new[] { "Info", "Comments" }, changed);
        Assert.Equal(patientWS.Info, Patient.SingleOrDefault(o => o.Id == patient.Id).Info);
        Assert.Equal(orderWS.Comments, SampleOrder.SingleOrDefault(o => o.Id == order.Id).Comments);
    }

    [Fact]
    public void ARecord_IsFoundThroughFind_SingleOrDefault_AndTheQuerySurface() {
        var methodic = Rows.Methodic();

        Assert.Equal(methodic.Id, Assert.Single(Methodic.Find(o => o.Code == methodic.Code)).Id);
        Assert.Equal(methodic.Name, Methodic.SingleOrDefault(o => o.Id == methodic.Id).Name);
        Assert.Equal(methodic.Id, new ROTOR_DB_dboDB().Methodics.Where(o => o.ShortName == methodic.ShortName).Single().Id);
        // Appending x gives a code no row has, so SingleOrDefault must give null rather than
        // throw.
        Assert.Null(Methodic.SingleOrDefault(o => o.Code == methodic.Code + "x"));
        Assert.True(Methodic.All().Any(o => o.Id == methodic.Id));
    }

    [Fact]
    public void Save_InsertsAGivenKey_AndLetsTheDatabaseGiveAMissingOrTemporaryOne() {
        var given = new Biomaterial { Id = Rows.Key(), Name = Rows.Tag() };
        var missing = new Biomaterial { Name = Rows.Tag() };
        var temporary = new Biomaterial { Id = -5, Name = Rows.Tag() };
        given.Save();
        // The key is read before the other saves, so the assert below shows it did not change
        // after them.
        long key = given.Id;
        missing.Save();
        temporary.Save();

        Assert.Equal(key, given.Id);
        Assert.True(missing.Id > 0 && temporary.Id > 0 && missing.Id != temporary.Id);
        Assert.Equal(temporary.Name, Biomaterial.SingleOrDefault(o => o.Id == temporary.Id).Name);
    }

    [Fact]
    public void ALoadedRow_IsClean_UntilAColumnChanges_ThenSaveUpdatesIt_StampedWithTheUser() {
        // The window starts one second back and ends one second ahead so a stamp rounded to whole
        // seconds by the DATETIME column still falls inside it.
        var start = DateTime.Now.AddSeconds(-1);
        DataAccess.Environment.UserInfo = "creator";
        var patient = Rows.Patient();
        var loaded = Patient.SingleOrDefault(o => o.Id == patient.Id);
        Assert.False(loaded.IsNew() || loaded.IsDirty());
        Assert.Equal("creator", loaded.CreatedBy);
        Assert.InRange(loaded.CreatedOn, start, DateTime.Now.AddSeconds(1));

        // Assigning the value the row already holds must not make it dirty; only a real change
        // does.
        loaded.Info = loaded.Info;
        Assert.False(loaded.IsDirty());
        loaded.Info = Rows.Tag();
        Assert.True(loaded.IsDirty());
        // The user is switched before Save so the stored row shows creator in CreatedBy, kept from
        // the insert, and editor in ModifiedBy, set by the update.
        DataAccess.Environment.UserInfo = "editor";
        loaded.Save();

        Assert.False(loaded.IsDirty());
        var stored = Patient.SingleOrDefault(o => o.Id == patient.Id);
        Assert.Equal((loaded.Info, "creator", "editor"), (stored.Info, stored.CreatedBy, stored.ModifiedBy));
        // A new sample is expected to carry today's date with no time part as its CreatedOn.
        Assert.Equal(DateTime.Today, Rows.Sample().CreatedOn);
        Assert.Single(Patient.Find(o => o.ExternalId == patient.ExternalId));
    }

    [Fact]
    public void AParentLink_FollowsItsKey_AndNullClearsIt() {
        var first = Rows.Sample();
        var second = Rows.Sample();
        var position = new DeviceTaskMethodicPosition { Sample = first };

        Assert.Equal(first.Id, position.IdSample);
        Assert.Same(first, position.Sample);
        position.IdSample = second.Id;
        Assert.Equal(second.Prefix, position.Sample.Prefix);
        position.Sample = null;
        Assert.Null(position.IdSample);
        Assert.Null(position.Sample);
    }

    [Fact]
    public void Sample_Validate_TakesTheHandlersVerdict_AndCancelEditRestores() {
        var sample = Rows.Sample();
        string prefix = sample.Prefix;
        SampleValidateInfo seen = null;
        sample.OnValidate += info => {
            seen = info;
            info.Args.Cancel = info.Prefix == "taken";
        };

        sample.BeginEdit();
        sample.Prefix = "taken";
        sample.Validate();
        Assert.True(sample.IsError);
        Assert.Equal((sample.Id, sample.CreatedOn), (seen.Id, seen.CreatedOn));
        // A second BeginEdit inside an open edit must not take a new snapshot: CancelEdit is
        // expected to restore the prefix from before the first BeginEdit, not taken, and to clear
        // IsError.
        sample.BeginEdit();
        sample.CancelEdit();

        Assert.Equal(prefix, sample.Prefix);
        Assert.False(sample.IsError);
        sample.Validate();
        Assert.False(sample.IsError);
    }

    [Fact]
    public void Sample_Patient_ReadsThePatientOfTheSample_SavesTheSample_AndDeletesItWithItsOrders() {
        var patient = Rows.Patient();
        var sample = Rows.Sample(patient);

        var row = Assert.Single(Sample_Patient.Find(o => o.IdPatient == patient.Id));
        Assert.Equal((sample.Id, patient.Info, patient.AdditionalInfo, patient.ExternalId), (row.Id, row.PatientInfo, row.PatientInfoEx, row.PatientExtId));
        Assert.Equal(sample.Prefix + sample.Number + sample.Suffix, row.FullId);
        row.Number = "2";
        row.Save();

        Assert.Equal("2", Sample.SingleOrDefault(o => o.Id == sample.Id).Number);
        var result = Rows.Result(Rows.Order(sample, Rows.Methodic()), Rows.Task(), Enums.ResultStatus.New);
        row.Delete();
        Assert.False(SampleOrder.Exists(o => o.IdSample == sample.Id) || SampleResult.Exists(o => o.Id == result.Id));
    }

    [Fact]
    public void DeviceTaskMethodic_ReactionMixes_AreTheMixesOfItsMethodic() {
        var methodic = Rows.Methodic();
        var mix = new ReactionMix { Id = Rows.Key(), Name = Rows.Tag(), IdMethodic = methodic.Id };
        mix.Save();
        var taskMethodic = new DeviceTaskMethodic { IdMethodic = methodic.Id };

        Assert.Equal(mix.Id, Assert.Single(taskMethodic.ReactionMixes).Id);
        taskMethodic.IdMethodic = Rows.Methodic().Id;
        Assert.Empty(taskMethodic.ReactionMixes);
    }

    [Fact]
    public void DeviceTask_CanBeCalculated_OnlyOnceStoredAndRun() {
        var task = new DeviceTask { Status = (int)Enums.DeviceTaskStatus.Burned };
        Assert.False(task.CanBeCalculated);
        task.Save();
        Assert.True(task.CanBeCalculated);
        task.Status = (int)Enums.DeviceTaskStatus.ErrorOnRun;
        Assert.False(task.CanBeCalculated);
    }
}

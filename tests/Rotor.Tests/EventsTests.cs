/*
 * Checks that RotorEventsManager passes the caller's sender and patient unchanged to a handler of
 * OnRefreshPatientSamples, and that the handler no longer runs once it is removed. MigratorTests
 * adds a counting step with the version UpdateTo7a and asserts that Migrate never runs it.
 */
using System;
using DataAccess.Entities;
using Rotor.Interoperability;
using Rotor.Versions;
using Utilities.MVVM;
using Xunit;

namespace Rotor.Tests;

public class EventsTests {
    [Fact]
    public void RotorEventsManager_DeliversAnEventToItsSubscriber_AndNoLongerAfterRemoval() {
        var manager = new RotorEventsManager();
        object seenSender = null;
        Patient seenPatient = null;
        EventHandler<DataEventArgs<Patient>> handler = (sender, e) => {
            seenSender = sender;
            seenPatient = e.Data;
        };
        var patient = new Patient();
        manager.OnRefreshPatientSamples += handler;

        manager.RefreshPatientSamples(this, patient);
        Assert.Same(this, seenSender);
        Assert.Same(patient, seenPatient);

        manager.OnRefreshPatientSamples -= handler;
        // Clearing the seen patient means any delivery after removal would show up as a non-null
        // value.
        seenPatient = null;
        manager.RefreshPatientSamples(this, patient);
        Assert.Null(seenPatient);
    }
}

public class MigratorTests {
    /// <summary>A step that only counts its runs.</summary>
    class Step : IUpdateToVersion {
        public string Version { get; set; }
        public string Comments => "";
        /// <summary>
        /// Update increments this, so a value of 0 after Migrate means the step was never run.
        /// </summary>
        public int Runs;
        public void Update(SubSonic.Repository.SimpleRepository repo) => Runs++;
    }

    [Fact]
    public void Migrate_LeavesAStepThatDBVersionsRecords() {
        var recorded = new Step { Version = "UpdateTo7a" };
        var migrator = new Migrator();
        migrator.Versions.Add(recorded);

        migrator.Migrate();

        Assert.Equal(0, recorded.Runs);
    }
}

/*
 * Tests schema steps against the database named by the RotorCS connection string. Each test first
 * undoes in raw SQL what one step adds, then applies the step through a SimpleRepository with
 * RunMigrations, and finally counts information_schema entries to confirm the schema is back.
 * Every helper opens and closes its own connection for each statement. The tests depend on one
 * another's end state: dropping the archive tables also removes their foreign keys, so the
 * archive-table test reapplies UpdateTo7_l afterwards. Without that, the key test's count of 27
 * would fail.
 */
using System;
using System.Collections.Generic;
using DataAccess.Entities;
using MySqlConnector;
using Rotor.Versions;
using SubSonic.Repository;
using Xunit;

// The steps change one schema, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Rotor.Tests;

/// <summary>
/// Each step first has what it adds undone in the tests' own database, then runs as the program runs
/// it, through UpdateToVersion.Update.
/// </summary>
public class MigrationTests {
    static readonly string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["RotorCS"].ConnectionString;

    /// <summary>
    /// Returns the first column of the first row, or null when there are no rows. Several
    /// statements joined with semicolons run together on this one connection.
    /// </summary>
    static object Scalar(string sql) {
        using var conn = new MySqlConnection(connectionString);
        conn.Open();
        using var cmd = new MySqlCommand(sql, conn);
        return cmd.ExecuteScalar();
    }

    /// <summary>
    /// Turning off foreign key checks in the same batch lets columns and tables that other rows
    /// reference be dropped. The setting lasts only for this connection.
    /// </summary>
    static void Run(string sql) => Scalar("SET FOREIGN_KEY_CHECKS = 0; " + sql);

    static long Count(string sql) => Convert.ToInt64(Scalar(sql));

    /// <summary>
    /// Gives 1 when the column exists in the current database and 0 when it does not. Table and
    /// column names are pasted straight into the SQL text.
    /// </summary>
    static long Columns(string table, string column) =>
        Count($"SELECT COUNT(*) FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = '{table}' AND COLUMN_NAME = '{column}'");

    static long Tables(string like) =>
        Count($"SELECT COUNT(*) FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME LIKE '{like}'");

    /// <summary>
    /// The argument is a LIKE pattern, so % matches any run of characters in a constraint name.
    /// </summary>
    static long Keys(string like) =>
        Count($"SELECT COUNT(*) FROM information_schema.REFERENTIAL_CONSTRAINTS WHERE CONSTRAINT_SCHEMA = DATABASE() AND CONSTRAINT_NAME LIKE '{like}'");

    static void Apply(UpdateToVersion step) =>
        step.Update(new SimpleRepository(new ROTOR_DB_dboDB().DataProvider, SimpleRepositoryOptions.RunMigrations));

    [Fact]
    public void UpdateTo2_AddsTheColumnsItsModelsLack() {
        // Removes the two columns that UpdateTo2 is expected to add back.
        Run("ALTER TABLE ReagentSeries DROP COLUMN CalibrationTaskMethodicIsForced; ALTER TABLE Methodics DROP COLUMN IsAllowReuseCalibration");

        Apply(new UpdateTo2());

        Assert.Equal(1, Columns("ReagentSeries", "CalibrationTaskMethodicIsForced"));
        Assert.Equal(1, Columns("Methodics", "IsAllowReuseCalibration"));
    }

    [Fact]
    public void UpdateTo4a_AddsTheCodeColumns() {
        Run("ALTER TABLE Tests DROP COLUMN Code; ALTER TABLE EnumerableValues DROP COLUMN Code");

        Apply(new UpdateTo4a());

        // A total of 2 means both Code columns exist again.
        Assert.Equal(2, Columns("Tests", "Code") + Columns("EnumerableValues", "Code"));
    }

    [Fact]
    public void UpdateTo4_l_CreatesTheArchiveTables() {
        var tables = new[] { "ArchivedSamples", "ArchivedDeviceTasks", "ArchivedDeviceTaskMethodics", "ArchivedDeviceTaskMethodicPositions",
                             "ArchivedSampleOrders", "ArchivedSampleResults", "ArchivedSampleResultSets", "ArchivedRunResults",
                             "ArchivedRunResultSets", "ArchivedResultFunctionParameterValues", "ArchivedGraphComponentValues" };
        // All eleven tables are dropped in one statement.
        Run("DROP TABLE " + string.Join(", ", tables));

        Apply(new UpdateTo4_l());

        // Every table whose name starts with Archived is counted, so the total must equal the
        // eleven that were dropped.
        Assert.Equal(tables.Length, Tables("Archived%"));
        Assert.Equal(1, Columns("ArchivedSampleOrders", "IdTaskMethodic"));
        // The dropped tables took their foreign keys with them. This puts the keys back for the
        // other tests.
        Apply(new UpdateTo7_l());
    }

    [Fact]
    public void UpdateTo5_CreatesTheResultListView() {
        Run("DROP VIEW ResultList");

        Apply(new UpdateTo5());

        // Every row has a key of its own, so a join on a wrong column finds nothing.
        long id = Random.Shared.NextInt64(1_000_000, 1_000_000_000) * 100, idResult = id + 10;
        new MethodicGroup { Id = id + 1, Name = "group" }.Save();
        new MethodicCompatibility { Id = id + 2, Name = "compatibility" }.Save();
        new Methodic { Id = id + 3, Name = "methodic", IdGroup = id + 1, IdCompatibility = id + 2 }.Save();
        new ReagentSerie { Id = id + 4, IdMethodic = id + 3, Serie = "serie" }.Save();
        new DeviceTaskMethodic { Id = id + 5, IdMethodic = id + 3, IdSerie = id + 4 }.Save();
        new Biomaterial { Id = id + 6, Name = "biomaterial" }.Save();
        new Patient { Id = id + 7, Info = "patient" }.Save();
        new Sample { Id = id + 8, Prefix = "sample", IdBiomaterial = id + 6, IdPatient = id + 7 }.Save();
        new SampleOrder { Id = id + 9, IdSample = id + 8, IdMethodic = id + 3, IdTaskMethodic = id + 5 }.Save();
        new SampleResult { Id = idResult, IdOrder = id + 9, IdTaskMethodic = id + 5 }.Save();
        new SampleResultSet { Id = id + 11, IdResult = idResult, ResultValue = "value" }.Save();

        // Exactly one view row is expected for the result, and each of its joined columns is
        // compared with the name saved above.
        var row = Assert.Single(ResultList.Find(o => o.SampleResultId == idResult));
        Assert.Equal((id + 8, "sample", "biomaterial", "patient", "methodic", "group", "compatibility"),
                     (row.SampleId, row.SamplePrefix, row.BiomaterialName, row.PatientInfo, row.MethodicName, row.MethodicGroupName, row.MethodicCompatibilitieName));
        Assert.Equal(("serie", "value"), (row.ReagentSerie, row.SampleResultSetResultValue));
    }

    [Fact]
    public void UpdateTo5_l_CreatesTheInterpretationMatrixTable() {
        Run("DROP TABLE ResultInterpretationMatrices");

        Apply(new UpdateTo5_l());

        Assert.Equal(1, Columns("ResultInterpretationMatrices", "IsForReagents"));
    }

    [Fact]
    public void UpdateTo7_l_AddsTheKeysOfTheArchiveTables() {
        // Drops every archive foreign key that ArchiveKeys finds, then confirms that none are
        // left.
        foreach (var (table, key, _, _) in ArchiveKeys()) Run($"ALTER TABLE {table} DROP FOREIGN KEY {key}");
        Assert.Equal(0, Keys("%Archived%"));

        Apply(new UpdateTo7_l());

        // Each key refers to the table its column names: an IdResult to the results of its own sets.
        var targets = new Dictionary<string, string> {
            ["IdBiomaterial"] = "biomaterials", ["IdPatient"] = "patients", ["IdDevice"] = "devices", ["IdCompatibility"] = "methodiccompatibilities",
            ["IdMethodic"] = "methodics", ["IdSerie"] = "reagentseries", ["IdReagent"] = "reagents", ["IdReactionMix"] = "reactionmixes",
            ["IdGraphComponent"] = "graphcomponents", ["IdTask"] = "archiveddevicetasks", ["IdSample"] = "archivedsamples",
            ["IdTaskMethodic"] = "archiveddevicetaskmethodics", ["IdDeviceTaskMethodic"] = "archiveddevicetaskmethodics", ["IdOrder"] = "archivedsampleorders" };
        var keys = ArchiveKeys();
        // After the step runs, all 27 archive keys must exist again.
        Assert.Equal(27, keys.Length);
        // An IdResult column points at its table's name with "resultsets" replaced by "results".
        // For example, archivedsampleresultsets refers to archivedsampleresults. Every other
        // column looks up its target in the dictionary, and a column missing from it fails the
        // test.
        foreach (var (table, _, column, target) in keys)
            Assert.Equal(column == "IdResult" ? table.Replace("resultsets", "results") : targets[column], target);
    }

    /// <summary>
    /// Returns the table, constraint, column and lower-cased referenced table for each key whose
    /// constraint name contains Archived and that refers to another table.
    /// </summary>
    static (string, string, string, string)[] ArchiveKeys() {
        using var conn = new MySqlConnection(connectionString);
        conn.Open();
        using var cmd = new MySqlCommand("SELECT TABLE_NAME, CONSTRAINT_NAME, COLUMN_NAME, REFERENCED_TABLE_NAME FROM information_schema.KEY_COLUMN_USAGE "
                                         + "WHERE CONSTRAINT_SCHEMA = DATABASE() AND CONSTRAINT_NAME LIKE '%Archived%' AND REFERENCED_TABLE_NAME IS NOT NULL", conn);
        using var rdr = cmd.ExecuteReader();
        var keys = new List<(string, string, string, string)>();
        while (rdr.Read()) keys.Add((rdr.GetString(0), rdr.GetString(1), rdr.GetString(2), rdr.GetString(3).ToLowerInvariant()));
        return keys.ToArray();
    }

    [Fact]
    public void UpdateTo7a_DropsTheMatrixColumnOfTests() {
        // Adds back the column and key that UpdateTo7a removes, so the step has something to drop.
        Run("ALTER TABLE Tests ADD COLUMN IdResultInterpretationMatrix BIGINT NULL, "
            + "ADD CONSTRAINT FK_Test_ResultInterpretationMatrix FOREIGN KEY (IdResultInterpretationMatrix) REFERENCES ResultInterpretationMatrices (Id)");

        Apply(new UpdateTo7a());

        Assert.Equal(0, Columns("Tests", "IdResultInterpretationMatrix"));
        // The step must remove the foreign key as well as the column.
        Assert.Equal(0, Keys("FK_Test_ResultInterpretationMatrix"));
    }
}

/*
 * Creates or replaces a MySQL view, ResultList, that flattens each stored result value with its
 * sample, patient, biomaterial, methodic, methodic group, compatibility and reagent serie into one
 * row. The override builds the statement line by line in a StringBuilder and returns it as a
 * one-element sequence to its UpdateToVersion base.
 */
using System.Collections.Generic;
using System.Text;
using DataAccess;

namespace Rotor.Versions
{
  public class UpdateTo5 : UpdateToVersion
  {
    protected override IEnumerable<string> GetDBCommands4Update()
    {
      StringBuilder builder = new StringBuilder("");
      // CREATE OR REPLACE lets the statement run whether or not the view exists, replacing any
      // older definition instead of failing.
      builder.AppendLine("CREATE OR REPLACE DEFINER = 'root'@'localhost' VIEW ROTOR_DB_dbo.ResultList AS SELECT");
      // Each column takes its table's singular name as prefix, so Samples.Id becomes SampleId and
      // Patients.Id becomes PatientId; these aliases are the view's column names, so renaming one
      // changes the view's columns.
      builder.AppendLine(
        "  `ROTOR_DB_dbo`.`Samples`.`Id` AS `SampleId`, `ROTOR_DB_dbo`.`Samples`.`Prefix` AS `SamplePrefix`"
        + ", `ROTOR_DB_dbo`.`Samples`.`Number` AS `SampleNumber`, `ROTOR_DB_dbo`.`Samples`.`Suffix` AS `SampleSuffix`"
        + ", `ROTOR_DB_dbo`.`Samples`.`AdditionalInfo` AS `SampleAdditionalInfo`, `ROTOR_DB_dbo`.`Samples`.`SenderInfo` AS `SampleSenderInfo`"
        + ", `ROTOR_DB_dbo`.`Samples`.`SenderOrganization` AS `SampleSenderOrganization`, `ROTOR_DB_dbo`.`Samples`.`SamplingDate` AS `SampleSamplingDate`"
        + ", `ROTOR_DB_dbo`.`Samples`.`CreatedOn` AS `SampleRegisterDate`, `ROTOR_DB_dbo`.`Biomaterials`.`Id` AS `BiomaterialId`"
        + ", `ROTOR_DB_dbo`.`Biomaterials`.`Name` AS `BiomaterialName`, `ROTOR_DB_dbo`.`Patients`.`Id` AS `PatientId`"
        + ", `ROTOR_DB_dbo`.`Patients`.`Info` AS `PatientInfo`, `ROTOR_DB_dbo`.`Patients`.`AdditionalInfo` AS `PatientAdditionalInfo`"
        + ", `ROTOR_DB_dbo`.`Patients`.`ExternalId` AS `PatientExternalId`, `ROTOR_DB_dbo`.`Patients`.`Sex` AS `PatientSex`, `ROTOR_DB_dbo`.`Patients`.`Birthday` AS `PatientBirthday`"
        + ", `ROTOR_DB_dbo`.`Methodics`.`Id` AS `MethodicId`, `ROTOR_DB_dbo`.`Methodics`.`Name` AS `MethodicName`"
        + ", `ROTOR_DB_dbo`.`Methodics`.`ShortName` AS `MethodicShortName`, `ROTOR_DB_dbo`.`Methodics`.`Description` AS `MethodicDescription`"
        + ", `ROTOR_DB_dbo`.`Methodics`.`Code` AS `MethodicCode`, `ROTOR_DB_dbo`.`MethodicGroups`.`Id` AS `MethodicGroupId`"
        + ", `ROTOR_DB_dbo`.`MethodicGroups`.`Name` AS `MethodicGroupName`, `ROTOR_DB_dbo`.`MethodicCompatibilities`.`Id` AS `MethodicCompatibilitieId`"
        + ", `ROTOR_DB_dbo`.`MethodicCompatibilities`.`Name` AS `MethodicCompatibilitieName`, `ROTOR_DB_dbo`.`ReagentSeries`.`Serie` AS `ReagentSerie`"
        + ", `ROTOR_DB_dbo`.`SampleResults`.`Id` AS `SampleResultId`, `ROTOR_DB_dbo`.`SampleResultSets`.`ResultValue` AS `SampleResultSetResultValue`");
      builder.AppendLine("FROM");
      // Each view row comes from one SampleResultSets row that survives the joins. The ten opening
      // parentheses are closed by the extra trailing parenthesis on each of the ten JOIN lines, so
      // adding or removing a join means changing this count.
      builder.AppendLine("  ((((((((((`ROTOR_DB_dbo`.`SampleResultSets`");
      builder.AppendLine(
        "  JOIN `ROTOR_DB_dbo`.`SampleResults` ON ((`ROTOR_DB_dbo`.`SampleResultSets`.`IdResult` = `ROTOR_DB_dbo`.`SampleResults`.`Id`)))");
      builder.AppendLine(
        "  JOIN `ROTOR_DB_dbo`.`SampleOrders` ON ((`ROTOR_DB_dbo`.`SampleResults`.`IdOrder` = `ROTOR_DB_dbo`.`SampleOrders`.`Id`)))");
      builder.AppendLine(
        "  JOIN `ROTOR_DB_dbo`.`Samples` ON ((`ROTOR_DB_dbo`.`SampleOrders`.`IdSample` = `ROTOR_DB_dbo`.`Samples`.`Id`)))");
      // Only this join is LEFT, so a sample without a patient still yields rows with null patient
      // columns; every other join is inner and drops a result whose chain breaks, such as a task
      // methodic with no matching reagent serie.
      builder.AppendLine(
        "  LEFT JOIN `ROTOR_DB_dbo`.`Patients` ON ((`ROTOR_DB_dbo`.`Samples`.`IdPatient` = `ROTOR_DB_dbo`.`Patients`.`Id`)))");
      builder.AppendLine(
        "  JOIN `ROTOR_DB_dbo`.`Biomaterials` ON ((`ROTOR_DB_dbo`.`Samples`.`IdBiomaterial` = `ROTOR_DB_dbo`.`Biomaterials`.`Id`)))");
      builder.AppendLine(
        "  JOIN `ROTOR_DB_dbo`.`DeviceTaskMethodics` ON ((`ROTOR_DB_dbo`.`SampleOrders`.`IdTaskMethodic` = `ROTOR_DB_dbo`.`DeviceTaskMethodics`.`Id`)))");
      builder.AppendLine(
        "  JOIN `ROTOR_DB_dbo`.`ReagentSeries` ON ((`ROTOR_DB_dbo`.`DeviceTaskMethodics`.`IdSerie` = `ROTOR_DB_dbo`.`ReagentSeries`.`Id`)))");
      builder.AppendLine(
        "  JOIN `ROTOR_DB_dbo`.`Methodics` ON ((`ROTOR_DB_dbo`.`DeviceTaskMethodics`.`IdMethodic` = `ROTOR_DB_dbo`.`Methodics`.`Id`)))");
      builder.AppendLine(
        "  JOIN `ROTOR_DB_dbo`.`MethodicGroups` ON ((`ROTOR_DB_dbo`.`Methodics`.`IdGroup` = `ROTOR_DB_dbo`.`MethodicGroups`.`Id`)))");
      builder.AppendLine(
        "  JOIN `ROTOR_DB_dbo`.`MethodicCompatibilities` ON ((`ROTOR_DB_dbo`.`Methodics`.`IdCompatibility` = `ROTOR_DB_dbo`.`MethodicCompatibilities`.`Id`)));");
      // The line breaks from AppendLine stay inside the text, but the whole definition is returned
      // as one command.
      return new string[] { builder.ToString() };
    }
  }
}

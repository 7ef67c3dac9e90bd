-- The ROTOR_DB_dbo database as the program reads it today: every step of Rotor/src/Versions is
-- already in it (UpdateTo4a's Code columns, UpdateTo4_l's archive tables, UpdateTo5's ResultList
-- view, UpdateTo7_l's keys, UpdateTo7a's dropped column), and DBVersions records those steps as
-- applied. Load it into the empty database ROTOR_DB_dbo on a server with lower_case_table_names=1.

CREATE TABLE `Methodics` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `Name` VARCHAR(255) NULL,
  `ShortName` VARCHAR(255) NULL,
  `Description` TEXT NULL,
  `Code` VARCHAR(255) NULL,
  `IdGroup` BIGINT NOT NULL,
  `IdCompatibility` BIGINT NOT NULL,
  `IdDeviceModel` BIGINT NOT NULL,
  `IdLastUsedSerie` BIGINT NULL,
  `IdFilterFunction` BIGINT NULL,
  `IdResultCalculationFunction` BIGINT NULL,
  `PublicationDate` DATETIME NULL,
  `Status` INT NOT NULL,
  `Version` BIGINT NOT NULL,
  `IsAllowReuseCalibration` INT NOT NULL,
  `CreatedOn` DATETIME NOT NULL,
  `ModifiedOn` DATETIME NOT NULL,
  `CreatedBy` VARCHAR(255) NULL,
  `ModifiedBy` VARCHAR(255) NULL,
  `PrintTemplateFilePath` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `DeviceTaskMethodics` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `IdTask` BIGINT NOT NULL,
  `IdMethodic` BIGINT NOT NULL,
  `IdSerie` BIGINT NULL,
  `ReagentsState` INT NOT NULL,
  `Color` VARCHAR(255) NULL,
  `Status` INT NOT NULL,
  `ErrorMessage` TEXT NULL,
  `CreatedOn` DATETIME NOT NULL,
  `ModifiedOn` DATETIME NOT NULL,
  `CreatedBy` VARCHAR(255) NULL,
  `ModifiedBy` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `DeviceTaskMethodicPositions` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `IdTaskMethodic` BIGINT NOT NULL,
  `PositionNum` INT NOT NULL,
  `IdSample` BIGINT NULL,
  `IdReagent` BIGINT NULL,
  `Color` VARCHAR(255) NULL,
  `CreatedOn` DATETIME NOT NULL,
  `ModifiedOn` DATETIME NOT NULL,
  `CreatedBy` VARCHAR(255) NULL,
  `ModifiedBy` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `SampleOrders` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `IdSample` BIGINT NOT NULL,
  `IdMethodic` BIGINT NOT NULL,
  `IdTaskMethodic` BIGINT NULL,
  `Status` INT NOT NULL,
  `Reason` INT NULL,
  `Comments` TEXT NULL,
  `CreatedOn` DATETIME NOT NULL,
  `ModifiedOn` DATETIME NOT NULL,
  `CreatedBy` VARCHAR(255) NULL,
  `ModifiedBy` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `DeviceTasks` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `IdDevice` BIGINT NOT NULL,
  `Comment` TEXT NULL,
  `RotorIndex` INT NOT NULL,
  `Status` INT NOT NULL,
  `IdCompatibility` BIGINT NOT NULL,
  `LaunchDate` DATETIME NULL,
  `CreatedOn` DATETIME NOT NULL,
  `ModifiedOn` DATETIME NOT NULL,
  `CreatedBy` VARCHAR(255) NULL,
  `ModifiedBy` VARCHAR(255) NULL,
  `IsArchived` SMALLINT NOT NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `Samples` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `Prefix` VARCHAR(1024) NULL,
  `Number` VARCHAR(1024) NULL,
  `Suffix` VARCHAR(1025) NULL,
  `IdPatient` BIGINT NULL,
  `IdBiomaterial` BIGINT NOT NULL,
  `AdditionalInfo` VARCHAR(255) NULL,
  `SenderInfo` VARCHAR(1024) NULL,
  `SenderOrganization` VARCHAR(1025) NULL,
  `SamplingDate` DATETIME NOT NULL,
  `CreatedOn` DATETIME NOT NULL,
  `ModifiedOn` DATETIME NOT NULL,
  `CreatedBy` VARCHAR(255) NULL,
  `ModifiedBy` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ReagentSeries` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `IdMethodic` BIGINT NOT NULL,
  `Serie` VARCHAR(255) NULL,
  `ExpirationOn` DATETIME NOT NULL,
  `Status` INT NOT NULL,
  `IdCalibrationTaskMethodic` BIGINT NULL,
  `CreatedOn` DATETIME NOT NULL,
  `ModifiedOn` DATETIME NOT NULL,
  `CreatedBy` VARCHAR(255) NULL,
  `ModifiedBy` VARCHAR(255) NULL,
  `CalibrationTaskMethodicIsForced` SMALLINT NOT NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `SampleResults` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `IdOrder` BIGINT NOT NULL,
  `IdTaskMethodic` BIGINT NOT NULL,
  `IdTask` BIGINT NOT NULL,
  `ResultStatus` INT NOT NULL,
  `CreatedOn` DATETIME NOT NULL,
  `ModifiedOn` DATETIME NOT NULL,
  `CreatedBy` VARCHAR(255) NULL,
  `ModifiedBy` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `Reagents` (
  `Id` BIGINT NOT NULL,
  `Name` VARCHAR(255) NULL,
  `Type` INT NOT NULL,
  `IdMethodic` BIGINT NOT NULL,
  `Designation` VARCHAR(255) NULL,
  `RequireConstraint` INT NOT NULL,
  `CreatedOn` DATETIME NOT NULL,
  `ModifiedOn` DATETIME NOT NULL,
  `CreatedBy` VARCHAR(255) NULL,
  `ModifiedBy` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `Patients` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `Info` VARCHAR(1024) NULL,
  `AdditionalInfo` VARCHAR(1024) NULL,
  `ExternalId` VARCHAR(255) NULL,
  `Sex` INT NOT NULL,
  `Birthday` DATETIME NULL,
  `CreatedOn` DATETIME NOT NULL,
  `ModifiedOn` DATETIME NOT NULL,
  `CreatedBy` VARCHAR(255) NULL,
  `ModifiedBy` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `Biomaterials` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `Name` VARCHAR(1024) NULL,
  `Designation` VARCHAR(255) NULL,
  `SystemType` INT NOT NULL,
  `CreatedOn` DATETIME NOT NULL,
  `ModifiedOn` DATETIME NOT NULL,
  `CreatedBy` VARCHAR(255) NULL,
  `ModifiedBy` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `Users` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `Login` VARCHAR(255) NULL,
  `Password` VARCHAR(255) NULL,
  `Info` VARCHAR(255) NULL,
  `Rights` INT NOT NULL,
  `CreatedOn` DATETIME NOT NULL,
  `ModifiedOn` DATETIME NOT NULL,
  `CreatedBy` VARCHAR(255) NULL,
  `ModifiedBy` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `UserActions` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `IdUser` BIGINT NOT NULL,
  `Action` INT NOT NULL,
  `CreatedOn` DATETIME NOT NULL,
  `ModifiedOn` DATETIME NOT NULL,
  `CreatedBy` VARCHAR(255) NULL,
  `ModifiedBy` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `DBVersions` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `Version` VARCHAR(255) NULL,
  `Comments` TEXT NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `Devices` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `Name` VARCHAR(255) NULL,
  `IdModel` BIGINT NOT NULL,
  `Status` INT NOT NULL,
  `CreatedOn` DATETIME NOT NULL,
  `ModifiedOn` DATETIME NOT NULL,
  `CreatedBy` VARCHAR(255) NULL,
  `ModifiedBy` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `DeviceModels` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `DLLPath` VARCHAR(255) NULL,
  `CreatedOn` DATETIME NOT NULL,
  `ModifiedOn` DATETIME NOT NULL,
  `CreatedBy` VARCHAR(255) NULL,
  `ModifiedBy` VARCHAR(255) NULL,
  `Name` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `Resources` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `Name` TEXT NULL,
  `CreatedOn` DATETIME NOT NULL,
  `CreatedBy` VARCHAR(255) NULL,
  `ModifiedOn` DATETIME NOT NULL,
  `ModifiedBy` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `Channels` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `Name` VARCHAR(255) NULL,
  `IdReactionMix` BIGINT NOT NULL,
  `CalibrationPriority` INT NOT NULL,
  `IsVKO` INT NOT NULL,
  `ChannelBinding` VARCHAR(255) NULL,
  `CreatedOn` DATETIME NOT NULL,
  `ModifiedOn` DATETIME NOT NULL,
  `CreatedBy` VARCHAR(255) NULL,
  `ModifiedBy` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ChannelSettings` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `ChannelName` VARCHAR(255) NULL,
  `CalculationSettings` TEXT NULL,
  `IdMethodic` BIGINT NOT NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ResultFunctionParameterValues` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `IdDeviceTaskMethodic` BIGINT NOT NULL,
  `ChannelName` VARCHAR(255) NULL,
  `IdReactionMix` BIGINT NULL,
  `IdSample` BIGINT NULL,
  `IdReagent` BIGINT NULL,
  `Value` VARCHAR(255) NULL,
  `CreatedOn` DATETIME NOT NULL,
  `ModifiedOn` DATETIME NOT NULL,
  `CreatedBy` VARCHAR(255) NULL,
  `ModifiedBy` VARCHAR(255) NULL,
  `ResultFunctionParameterName` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ResultFunctionParameters` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `Name` VARCHAR(255) NULL,
  `Designation` VARCHAR(255) NULL,
  `IdResultCalculationFunction` BIGINT NOT NULL,
  `Type` INT NOT NULL,
  `IsForEachPoint` INT NOT NULL,
  `IsForEachChannel` INT NOT NULL,
  `IsForEachSample` INT NOT NULL,
  `IsShowWithResults` INT NOT NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `EnumerableValues` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `IdTest` BIGINT NOT NULL,
  `Value` VARCHAR(255) NULL,
  `Designation` VARCHAR(255) NULL,
  `CreatedOn` DATETIME NOT NULL,
  `CreatedBy` VARCHAR(255) NULL,
  `ModifiedOn` DATETIME NOT NULL,
  `ModifiedBy` VARCHAR(255) NULL,
  `Code` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `SampleResultSets` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `IdResult` BIGINT NOT NULL,
  `ResultValue` VARCHAR(255) NULL,
  `IsError` INT NOT NULL,
  `ErrorMessage` VARCHAR(255) NULL,
  `CreatedOn` DATETIME NOT NULL,
  `ModifiedOn` DATETIME NOT NULL,
  `CreatedBy` VARCHAR(255) NULL,
  `ModifiedBy` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `RunResults` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `IdReagent` BIGINT NOT NULL,
  `IdTaskMethodic` BIGINT NOT NULL,
  `IdTask` BIGINT NOT NULL,
  `CreatedOn` DATETIME NOT NULL,
  `ModifiedOn` DATETIME NOT NULL,
  `CreatedBy` VARCHAR(255) NULL,
  `ModifiedBy` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `RunResultSets` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `IdResult` BIGINT NOT NULL,
  `ResultValue` VARCHAR(255) NULL,
  `IsError` INT NOT NULL,
  `ErrorMessage` VARCHAR(255) NULL,
  `CreatedOn` DATETIME NOT NULL,
  `ModifiedOn` DATETIME NOT NULL,
  `CreatedBy` VARCHAR(255) NULL,
  `ModifiedBy` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `Tests` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `Name` VARCHAR(255) NULL,
  `Designation` VARCHAR(255) NULL,
  `Unit` VARCHAR(255) NULL,
  `Type` INT NOT NULL,
  `IdMethodic` BIGINT NOT NULL,
  `IdResultCalculationFunction` BIGINT NULL,
  `Code` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ConfigurableParameters` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `Name` VARCHAR(255) NULL,
  `Type` INT NOT NULL,
  `Designation` VARCHAR(255) NULL,
  `IdMethodic` BIGINT NOT NULL,
  `IsSerieValue` INT NOT NULL,
  `Value` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `GraphComponents` (
  `Id` BIGINT NOT NULL,
  `Name` VARCHAR(255) NULL,
  `Designation` VARCHAR(255) NULL,
  `Color` VARCHAR(255) NULL,
  `Type` INT NOT NULL,
  `IdGraph` BIGINT NOT NULL,
  `DashType` INT NOT NULL,
  `Thickness` INT NOT NULL,
  `CreatedOn` DATETIME NOT NULL,
  `CreatedBy` VARCHAR(255) NULL,
  `ModifiedOn` DATETIME NOT NULL,
  `ModifiedBy` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `GraphComponentValues` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `IdDeviceTaskMethodic` BIGINT NOT NULL,
  `IdGraphComponent` BIGINT NOT NULL,
  `X` TEXT NULL,
  `Y` TEXT NULL,
  `CreatedOn` DATETIME NOT NULL,
  `CreatedBy` VARCHAR(255) NULL,
  `ModifiedOn` DATETIME NOT NULL,
  `ModifiedBy` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `Graphs` (
  `Id` BIGINT NOT NULL,
  `Name` VARCHAR(255) NULL,
  `IdMethodic` BIGINT NOT NULL,
  `Designation` VARCHAR(255) NULL,
  `CreatedOn` DATETIME NOT NULL,
  `CreatedBy` VARCHAR(255) NULL,
  `ModifiedOn` DATETIME NOT NULL,
  `ModifiedBy` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ReactionMixes` (
  `Id` BIGINT NOT NULL,
  `Name` VARCHAR(255) NULL,
  `Designation` VARCHAR(50) NULL,
  `IdMethodic` BIGINT NOT NULL,
  `CreatedOn` DATETIME NOT NULL,
  `ModifiedOn` DATETIME NOT NULL,
  `CreatedBy` VARCHAR(255) NULL,
  `ModifiedBy` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `MethodicCompatibilities` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `IdAnalisysTemplate` BIGINT NOT NULL,
  `Name` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `MethodicGroups` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `Name` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `MethodicBiomaterials` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `IdMethodic` BIGINT NOT NULL,
  `IdBiomaterial` BIGINT NOT NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `AnalisysTemplates` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `Name` VARCHAR(255) NULL,
  `FileName` VARCHAR(255) NULL,
  `DeviceModelName` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `FilterFunctions` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `Name` VARCHAR(255) NULL,
  `Description` TEXT NULL,
  `DeviceModelName` VARCHAR(255) NULL,
  `ExePath` VARCHAR(255) NULL,
  `ClassPath` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `FilterFunctionParameters` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `Name` VARCHAR(255) NULL,
  `Designation` VARCHAR(255) NULL,
  `IdFilterFunction` BIGINT NOT NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `FilterFunctionParameterValues` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `IdFilterFunctionParameter` BIGINT NOT NULL,
  `IdMethodic` BIGINT NOT NULL,
  `Value` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ResultCalculationFunctions` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `FileName` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `SerieValues` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `IdSerie` BIGINT NOT NULL,
  `IdConfParam` BIGINT NOT NULL,
  `Value` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ResultInterpretationMatrices` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `IdMethodic` BIGINT NOT NULL,
  `Name` VARCHAR(255) NULL,
  `IsForReagents` INT NOT NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `MatrixBiomaterial` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `IdMatrix` BIGINT NOT NULL,
  `IdTest` BIGINT NOT NULL,
  `IdBiomaterial` BIGINT NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `MatrixSources` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `IdMatrix` BIGINT NOT NULL,
  `DeviceResultName` VARCHAR(255) NULL,
  `IdResultFunctionParameter` BIGINT NULL,
  `IdTest` BIGINT NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `MatrixClauseColumnThreasholdValues` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `IdConfigurableParameter` BIGINT NULL,
  `IdResultFunctionParameter` BIGINT NULL,
  `ThreasholdValue` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `MatrixClauseColumns` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `IdChannel` BIGINT NULL,
  `IdMatrixSource` BIGINT NOT NULL,
  `IdNegativeThreasholdValue` BIGINT NULL,
  `IdPositiveThreasholdValue` BIGINT NULL,
  `IdReactionMix` BIGINT NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `MatrixResultColumns` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `IdMatrix` BIGINT NOT NULL,
  `IdReagent` BIGINT NULL,
  `IdTest` BIGINT NOT NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `MatrixRecords` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `IdMatrix` BIGINT NOT NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `MatrixClauseValues` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `IdMatrixRecord` BIGINT NOT NULL,
  `IdAvailableValue` BIGINT NULL,
  `ClauseValue` VARCHAR(255) NULL,
  `IdMatrixClauseColumn` BIGINT NOT NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `MatrixResultValues` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `IdMatrixRecord` BIGINT NOT NULL,
  `IdAvailableValue` BIGINT NULL,
  `TestValue` VARCHAR(255) NULL,
  `IdMatrixResultColumn` BIGINT NOT NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ArchivedSamples` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `Prefix` VARCHAR(1024) NULL,
  `Number` VARCHAR(1024) NULL,
  `Suffix` VARCHAR(1025) NULL,
  `IdPatient` BIGINT NULL,
  `IdBiomaterial` BIGINT NOT NULL,
  `AdditionalInfo` VARCHAR(255) NULL,
  `SenderInfo` VARCHAR(1024) NULL,
  `SenderOrganization` VARCHAR(1025) NULL,
  `SamplingDate` DATETIME NOT NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ArchivedDeviceTasks` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `IdDevice` BIGINT NOT NULL,
  `Comment` VARCHAR(255) NULL,
  `RotorIndex` INT NOT NULL,
  `Status` INT NOT NULL,
  `IdCompatibility` BIGINT NOT NULL,
  `LaunchDate` DATETIME NULL,
  `IsArchived` SMALLINT NOT NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ArchivedDeviceTaskMethodics` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `IdTask` BIGINT NOT NULL,
  `IdMethodic` BIGINT NOT NULL,
  `IdSerie` BIGINT NULL,
  `ReagentsState` INT NOT NULL,
  `Color` VARCHAR(255) NULL,
  `Status` INT NOT NULL,
  `ErrorMessage` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ArchivedDeviceTaskMethodicPositions` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `IdTaskMethodic` BIGINT NOT NULL,
  `PositionNum` INT NOT NULL,
  `IdSample` BIGINT NULL,
  `IdReagent` BIGINT NULL,
  `Color` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ArchivedSampleOrders` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `IdSample` BIGINT NOT NULL,
  `IdMethodic` BIGINT NOT NULL,
  `IdTaskMethodic` BIGINT NULL,
  `Status` INT NOT NULL,
  `Reason` INT NULL,
  `Comments` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ArchivedSampleResults` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `IdOrder` BIGINT NOT NULL,
  `IdTaskMethodic` BIGINT NOT NULL,
  `IdTask` BIGINT NOT NULL,
  `ResultStatus` INT NOT NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ArchivedSampleResultSets` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `IdResult` BIGINT NOT NULL,
  `ResultValue` VARCHAR(255) NULL,
  `IsError` INT NOT NULL,
  `ErrorMessage` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ArchivedRunResults` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `IdReagent` BIGINT NOT NULL,
  `IdTaskMethodic` BIGINT NOT NULL,
  `IdTask` BIGINT NOT NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ArchivedRunResultSets` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `IdResult` BIGINT NOT NULL,
  `ResultValue` VARCHAR(255) NULL,
  `IsError` INT NOT NULL,
  `ErrorMessage` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ArchivedResultFunctionParameterValues` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `IdDeviceTaskMethodic` BIGINT NOT NULL,
  `ResultFunctionParameterName` VARCHAR(255) NULL,
  `ChannelName` VARCHAR(255) NULL,
  `IdReactionMix` BIGINT NULL,
  `IdSample` BIGINT NULL,
  `IdReagent` BIGINT NULL,
  `Value` VARCHAR(255) NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `ArchivedGraphComponentValues` (
  `Id` BIGINT NOT NULL AUTO_INCREMENT,
  `IdDeviceTaskMethodic` BIGINT NOT NULL,
  `IdGraphComponent` BIGINT NOT NULL,
  `X` TEXT NULL,
  `Y` TEXT NULL,
  PRIMARY KEY (`Id`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- Sample_Patient: every column of Samples plus the patient and biomaterial display columns that
-- the code fills itself when a sample is edited (vmSampleListBase.SampleEditCommit):
--   PatientInfo   = Patient.Info
--   PatientInfoEx = Patient.AdditionalInfo
--   PatientExtId  = Patient.ExternalId
--   BiomaterialName = Biomaterial.Name
-- A sample may have no patient (Samples.IdPatient is nullable; vmSampleList.SaveSample), so Patients is
-- LEFT JOINed; Biomaterials is LEFT JOINed too so that a sample row never drops out of the list.
-- IdPatient (read by vmPersonRegistration's constructor and RefreshSamples) is the Samples column itself.
CREATE VIEW `ROTOR_DB_dbo`.`Sample_Patient` AS
SELECT
  `ROTOR_DB_dbo`.`Samples`.`Id` AS `Id`,
  `ROTOR_DB_dbo`.`Samples`.`Prefix` AS `Prefix`,
  `ROTOR_DB_dbo`.`Samples`.`Number` AS `Number`,
  `ROTOR_DB_dbo`.`Samples`.`Suffix` AS `Suffix`,
  `ROTOR_DB_dbo`.`Samples`.`IdPatient` AS `IdPatient`,
  `ROTOR_DB_dbo`.`Samples`.`IdBiomaterial` AS `IdBiomaterial`,
  `ROTOR_DB_dbo`.`Samples`.`AdditionalInfo` AS `AdditionalInfo`,
  `ROTOR_DB_dbo`.`Samples`.`SenderInfo` AS `SenderInfo`,
  `ROTOR_DB_dbo`.`Samples`.`SenderOrganization` AS `SenderOrganization`,
  `ROTOR_DB_dbo`.`Samples`.`SamplingDate` AS `SamplingDate`,
  `ROTOR_DB_dbo`.`Samples`.`CreatedOn` AS `CreatedOn`,
  `ROTOR_DB_dbo`.`Samples`.`ModifiedOn` AS `ModifiedOn`,
  `ROTOR_DB_dbo`.`Samples`.`CreatedBy` AS `CreatedBy`,
  `ROTOR_DB_dbo`.`Samples`.`ModifiedBy` AS `ModifiedBy`,
  `ROTOR_DB_dbo`.`Patients`.`Info` AS `PatientInfo`,
  `ROTOR_DB_dbo`.`Patients`.`AdditionalInfo` AS `PatientInfoEx`,
  `ROTOR_DB_dbo`.`Patients`.`ExternalId` AS `PatientExtId`,
  `ROTOR_DB_dbo`.`Biomaterials`.`Name` AS `BiomaterialName`
FROM `ROTOR_DB_dbo`.`Samples`
  LEFT JOIN `ROTOR_DB_dbo`.`Patients` ON `ROTOR_DB_dbo`.`Samples`.`IdPatient` = `ROTOR_DB_dbo`.`Patients`.`Id`
  LEFT JOIN `ROTOR_DB_dbo`.`Biomaterials` ON `ROTOR_DB_dbo`.`Samples`.`IdBiomaterial` = `ROTOR_DB_dbo`.`Biomaterials`.`Id`;

-- ResultList: the view of Rotor/src/Versions/UpdateTo5.cs:15-49. Its SELECT is copied as it is;
-- only the head "CREATE OR REPLACE DEFINER = 'root'@'localhost' VIEW ROTOR_DB_dbo.ResultList AS"
-- is written in its plain form (no DEFINER account needed).
CREATE VIEW `ROTOR_DB_dbo`.`ResultList` AS SELECT
  `ROTOR_DB_dbo`.`Samples`.`Id` AS `SampleId`, `ROTOR_DB_dbo`.`Samples`.`Prefix` AS `SamplePrefix`, `ROTOR_DB_dbo`.`Samples`.`Number` AS `SampleNumber`, `ROTOR_DB_dbo`.`Samples`.`Suffix` AS `SampleSuffix`, `ROTOR_DB_dbo`.`Samples`.`AdditionalInfo` AS `SampleAdditionalInfo`, `ROTOR_DB_dbo`.`Samples`.`SenderInfo` AS `SampleSenderInfo`, `ROTOR_DB_dbo`.`Samples`.`SenderOrganization` AS `SampleSenderOrganization`, `ROTOR_DB_dbo`.`Samples`.`SamplingDate` AS `SampleSamplingDate`, `ROTOR_DB_dbo`.`Samples`.`CreatedOn` AS `SampleRegisterDate`, `ROTOR_DB_dbo`.`Biomaterials`.`Id` AS `BiomaterialId`, `ROTOR_DB_dbo`.`Biomaterials`.`Name` AS `BiomaterialName`, `ROTOR_DB_dbo`.`Patients`.`Id` AS `PatientId`, `ROTOR_DB_dbo`.`Patients`.`Info` AS `PatientInfo`, `ROTOR_DB_dbo`.`Patients`.`AdditionalInfo` AS `PatientAdditionalInfo`, `ROTOR_DB_dbo`.`Patients`.`ExternalId` AS `PatientExternalId`, `ROTOR_DB_dbo`.`Patients`.`Sex` AS `PatientSex`, `ROTOR_DB_dbo`.`Patients`.`Birthday` AS `PatientBirthday`, `ROTOR_DB_dbo`.`Methodics`.`Id` AS `MethodicId`, `ROTOR_DB_dbo`.`Methodics`.`Name` AS `MethodicName`, `ROTOR_DB_dbo`.`Methodics`.`ShortName` AS `MethodicShortName`, `ROTOR_DB_dbo`.`Methodics`.`Description` AS `MethodicDescription`, `ROTOR_DB_dbo`.`Methodics`.`Code` AS `MethodicCode`, `ROTOR_DB_dbo`.`MethodicGroups`.`Id` AS `MethodicGroupId`, `ROTOR_DB_dbo`.`MethodicGroups`.`Name` AS `MethodicGroupName`, `ROTOR_DB_dbo`.`MethodicCompatibilities`.`Id` AS `MethodicCompatibilitieId`, `ROTOR_DB_dbo`.`MethodicCompatibilities`.`Name` AS `MethodicCompatibilitieName`, `ROTOR_DB_dbo`.`ReagentSeries`.`Serie` AS `ReagentSerie`, `ROTOR_DB_dbo`.`SampleResults`.`Id` AS `SampleResultId`, `ROTOR_DB_dbo`.`SampleResultSets`.`ResultValue` AS `SampleResultSetResultValue`
FROM
  ((((((((((`ROTOR_DB_dbo`.`SampleResultSets`
  JOIN `ROTOR_DB_dbo`.`SampleResults` ON ((`ROTOR_DB_dbo`.`SampleResultSets`.`IdResult` = `ROTOR_DB_dbo`.`SampleResults`.`Id`)))
  JOIN `ROTOR_DB_dbo`.`SampleOrders` ON ((`ROTOR_DB_dbo`.`SampleResults`.`IdOrder` = `ROTOR_DB_dbo`.`SampleOrders`.`Id`)))
  JOIN `ROTOR_DB_dbo`.`Samples` ON ((`ROTOR_DB_dbo`.`SampleOrders`.`IdSample` = `ROTOR_DB_dbo`.`Samples`.`Id`)))
  LEFT JOIN `ROTOR_DB_dbo`.`Patients` ON ((`ROTOR_DB_dbo`.`Samples`.`IdPatient` = `ROTOR_DB_dbo`.`Patients`.`Id`)))
  JOIN `ROTOR_DB_dbo`.`Biomaterials` ON ((`ROTOR_DB_dbo`.`Samples`.`IdBiomaterial` = `ROTOR_DB_dbo`.`Biomaterials`.`Id`)))
  JOIN `ROTOR_DB_dbo`.`DeviceTaskMethodics` ON ((`ROTOR_DB_dbo`.`SampleOrders`.`IdTaskMethodic` = `ROTOR_DB_dbo`.`DeviceTaskMethodics`.`Id`)))
  JOIN `ROTOR_DB_dbo`.`ReagentSeries` ON ((`ROTOR_DB_dbo`.`DeviceTaskMethodics`.`IdSerie` = `ROTOR_DB_dbo`.`ReagentSeries`.`Id`)))
  JOIN `ROTOR_DB_dbo`.`Methodics` ON ((`ROTOR_DB_dbo`.`DeviceTaskMethodics`.`IdMethodic` = `ROTOR_DB_dbo`.`Methodics`.`Id`)))
  JOIN `ROTOR_DB_dbo`.`MethodicGroups` ON ((`ROTOR_DB_dbo`.`Methodics`.`IdGroup` = `ROTOR_DB_dbo`.`MethodicGroups`.`Id`)))
  JOIN `ROTOR_DB_dbo`.`MethodicCompatibilities` ON ((`ROTOR_DB_dbo`.`Methodics`.`IdCompatibility` = `ROTOR_DB_dbo`.`MethodicCompatibilities`.`Id`)));

-- ReportBySamples (class DataAccess.Entities.ReportBySample, read by
-- Rotor/src/Process/Registration/ViewModel/vmSamplesReport.cs): one row per sample order, with
-- the sample, its patient (LEFT JOIN: a sample may have none, IdPatientA is then NULL), its
-- biomaterial and the ordered methodic. Status is the order's status.
CREATE VIEW `ROTOR_DB_dbo`.`ReportBySamples` AS SELECT
  `ROTOR_DB_dbo`.`Samples`.`Id` AS `sid`,
  `ROTOR_DB_dbo`.`Samples`.`Prefix` AS `Prefix`,
  `ROTOR_DB_dbo`.`Samples`.`Number` AS `Number`,
  `ROTOR_DB_dbo`.`Samples`.`Suffix` AS `Suffix`,
  `ROTOR_DB_dbo`.`Patients`.`Id` AS `IdPatientA`,
  `ROTOR_DB_dbo`.`Samples`.`SenderInfo` AS `SenderInfo`,
  `ROTOR_DB_dbo`.`Samples`.`SenderOrganization` AS `SenderOrganization`,
  `ROTOR_DB_dbo`.`Samples`.`SamplingDate` AS `SamplingDate`,
  `ROTOR_DB_dbo`.`Samples`.`CreatedOn` AS `CreatedOn`,
  `ROTOR_DB_dbo`.`Biomaterials`.`Id` AS `bid`,
  `ROTOR_DB_dbo`.`Biomaterials`.`Name` AS `Name`,
  `ROTOR_DB_dbo`.`Patients`.`Info` AS `Info`,
  `ROTOR_DB_dbo`.`Patients`.`AdditionalInfo` AS `AdditionalInfo`,
  `ROTOR_DB_dbo`.`Patients`.`ExternalId` AS `PatientExtId`,
  `ROTOR_DB_dbo`.`Patients`.`Birthday` AS `Birthday`,
  `ROTOR_DB_dbo`.`Patients`.`Sex` AS `Sex`,
  `ROTOR_DB_dbo`.`Methodics`.`Name` AS `methodicName`,
  `ROTOR_DB_dbo`.`Methodics`.`ShortName` AS `ShortName`,
  `ROTOR_DB_dbo`.`SampleOrders`.`Status` AS `Status`,
  `ROTOR_DB_dbo`.`Methodics`.`Code` AS `Code`,
  `ROTOR_DB_dbo`.`Methodics`.`Description` AS `Description`,
  `ROTOR_DB_dbo`.`Methodics`.`Id` AS `mid`
FROM `ROTOR_DB_dbo`.`SampleOrders`
  JOIN `ROTOR_DB_dbo`.`Samples` ON `ROTOR_DB_dbo`.`SampleOrders`.`IdSample` = `ROTOR_DB_dbo`.`Samples`.`Id`
  LEFT JOIN `ROTOR_DB_dbo`.`Patients` ON `ROTOR_DB_dbo`.`Samples`.`IdPatient` = `ROTOR_DB_dbo`.`Patients`.`Id`
  JOIN `ROTOR_DB_dbo`.`Biomaterials` ON `ROTOR_DB_dbo`.`Samples`.`IdBiomaterial` = `ROTOR_DB_dbo`.`Biomaterials`.`Id`
  JOIN `ROTOR_DB_dbo`.`Methodics` ON `ROTOR_DB_dbo`.`SampleOrders`.`IdMethodic` = `ROTOR_DB_dbo`.`Methodics`.`Id`;

-- SampleResult_ByTask (class DataAccess.Entities.SampleResult_ByTask : SampleResult): every
-- SampleResults row with the sample label of its order's sample and the order's methodic; the
-- joins are those of DataAccess.Providers.SampleResultItemsProvider (result -> order -> sample,
-- order -> methodic).
CREATE VIEW `ROTOR_DB_dbo`.`SampleResult_ByTask` AS SELECT
  `ROTOR_DB_dbo`.`SampleResults`.`Id` AS `Id`,
  `ROTOR_DB_dbo`.`SampleResults`.`IdOrder` AS `IdOrder`,
  `ROTOR_DB_dbo`.`SampleResults`.`IdTaskMethodic` AS `IdTaskMethodic`,
  `ROTOR_DB_dbo`.`SampleResults`.`IdTask` AS `IdTask`,
  `ROTOR_DB_dbo`.`SampleResults`.`ResultStatus` AS `ResultStatus`,
  `ROTOR_DB_dbo`.`SampleResults`.`CreatedOn` AS `CreatedOn`,
  `ROTOR_DB_dbo`.`SampleResults`.`ModifiedOn` AS `ModifiedOn`,
  `ROTOR_DB_dbo`.`SampleResults`.`CreatedBy` AS `CreatedBy`,
  `ROTOR_DB_dbo`.`SampleResults`.`ModifiedBy` AS `ModifiedBy`,
  `ROTOR_DB_dbo`.`Samples`.`Prefix` AS `Prefix`,
  `ROTOR_DB_dbo`.`Samples`.`Number` AS `Number`,
  `ROTOR_DB_dbo`.`Samples`.`Suffix` AS `Suffix`,
  `ROTOR_DB_dbo`.`Methodics`.`Name` AS `MethodicName`,
  `ROTOR_DB_dbo`.`SampleOrders`.`IdMethodic` AS `IdMethodic`,
  `ROTOR_DB_dbo`.`SampleOrders`.`IdSample` AS `IdSample`
FROM `ROTOR_DB_dbo`.`SampleResults`
  JOIN `ROTOR_DB_dbo`.`SampleOrders` ON `ROTOR_DB_dbo`.`SampleResults`.`IdOrder` = `ROTOR_DB_dbo`.`SampleOrders`.`Id`
  JOIN `ROTOR_DB_dbo`.`Samples` ON `ROTOR_DB_dbo`.`SampleOrders`.`IdSample` = `ROTOR_DB_dbo`.`Samples`.`Id`
  JOIN `ROTOR_DB_dbo`.`Methodics` ON `ROTOR_DB_dbo`.`SampleOrders`.`IdMethodic` = `ROTOR_DB_dbo`.`Methodics`.`Id`;

-- The keys of UpdateTo7_l.
ALTER TABLE ArchivedSamples ADD CONSTRAINT ArchivedSamples_Biomaretial_FK FOREIGN KEY (IdBiomaterial) REFERENCES biomaterials (Id);
ALTER TABLE ArchivedSamples ADD CONSTRAINT ArchivedSamples_Patient_FK FOREIGN KEY (IdPatient) REFERENCES patients (Id);
ALTER TABLE ArchivedDeviceTasks ADD CONSTRAINT ArchivedDeviceTask_Device_FK FOREIGN KEY (IdDevice) REFERENCES devices (Id);
ALTER TABLE ArchivedDeviceTasks ADD CONSTRAINT ArchivedDeviceTask_MethodicCompatibility_FK FOREIGN KEY (IdCompatibility) REFERENCES methodiccompatibilities (Id);
ALTER TABLE ArchivedDeviceTaskMethodics ADD CONSTRAINT ArchivedDeviceTaskMethodic_Methodic_FK FOREIGN KEY (IdMethodic) REFERENCES methodics (Id);
ALTER TABLE ArchivedDeviceTaskMethodics ADD CONSTRAINT ArchivedDeviceTaskMethodic_Serie_FK FOREIGN KEY (IdSerie) REFERENCES reagentseries (Id);
ALTER TABLE ArchivedDeviceTaskMethodics ADD CONSTRAINT ArchivedDeviceTaskMethodic_ArchivedTask_FK FOREIGN KEY (IdTask) REFERENCES archiveddevicetasks (Id);
ALTER TABLE ArchivedDeviceTaskMethodicPositions ADD CONSTRAINT ArchivedDeviceTaskMethodicPosition_Reagent_FK FOREIGN KEY (IdReagent) REFERENCES reagents (Id);
ALTER TABLE ArchivedDeviceTaskMethodicPositions ADD CONSTRAINT ArchivedDeviceTaskMethodicPosition_Sample_FK FOREIGN KEY (IdSample) REFERENCES archivedsamples (Id);
ALTER TABLE ArchivedDeviceTaskMethodicPositions ADD CONSTRAINT ArchivedDeviceTaskMethodicPosition_ArchivedTaskMethodic_FK FOREIGN KEY (IdTaskMethodic) REFERENCES archiveddevicetaskmethodics (Id);
ALTER TABLE ArchivedSampleOrders ADD CONSTRAINT ArchivedSampleOrder_Methodic_FK FOREIGN KEY (IdMethodic) REFERENCES methodics (Id);
ALTER TABLE ArchivedSampleOrders ADD CONSTRAINT ArchivedSampleOrder_ArchivedSample_FK FOREIGN KEY (IdSample) REFERENCES archivedsamples (Id);
ALTER TABLE ArchivedSampleOrders ADD CONSTRAINT ArchivedSampleOrder_ArchivedTaskMethodic_FK FOREIGN KEY (IdTaskMethodic) REFERENCES archiveddevicetaskmethodics (Id);
ALTER TABLE ArchivedSampleResults ADD CONSTRAINT ArchivedResults_ArchivedTask_FK FOREIGN KEY (IdTask) REFERENCES archiveddevicetasks (Id);
ALTER TABLE ArchivedSampleResults ADD CONSTRAINT ArchivedResults_ArchivedTaskMethodic_FK FOREIGN KEY (IdTaskMethodic) REFERENCES archiveddevicetaskmethodics (Id);
ALTER TABLE ArchivedSampleResults ADD CONSTRAINT ArchivedSampleResult_Order_FK FOREIGN KEY (IdOrder) REFERENCES archivedsampleorders (Id);
ALTER TABLE ArchivedSampleResultSets ADD CONSTRAINT ArchivedSampleResultSet_ArchivedResult_FK FOREIGN KEY (IdResult) REFERENCES archivedsampleresults (Id);
ALTER TABLE ArchivedRunResults ADD CONSTRAINT ArchivedRunResult_Reagent_FK FOREIGN KEY (IdReagent) REFERENCES reagents (Id);
ALTER TABLE ArchivedRunResults ADD CONSTRAINT ArchivedRunResult_ArchivedTask_FK FOREIGN KEY (IdTask) REFERENCES archiveddevicetasks (Id);
ALTER TABLE ArchivedRunResults ADD CONSTRAINT ArchivedRunResult_ArchivedTaskMethodic_FK FOREIGN KEY (IdTaskMethodic) REFERENCES archiveddevicetaskmethodics (Id);
ALTER TABLE ArchivedRunResultSets ADD CONSTRAINT ArchivedRunResultSet_ArchivedResult_FK FOREIGN KEY (IdResult) REFERENCES archivedrunresults (Id);
ALTER TABLE ArchivedResultFunctionParameterValues ADD CONSTRAINT FK_ArchivedResultFunctionParameterValue_DeviceTaskMethodic FOREIGN KEY (IdDeviceTaskMethodic) REFERENCES archiveddevicetaskmethodics (Id);
ALTER TABLE ArchivedResultFunctionParameterValues ADD CONSTRAINT FK_ArchivedResultFunctionParameterValue_ReactionMix FOREIGN KEY (IdReactionMix) REFERENCES reactionmixes (Id);
ALTER TABLE ArchivedResultFunctionParameterValues ADD CONSTRAINT FK_ArchivedResultFunctionParameterValue_Reagent FOREIGN KEY (IdReagent) REFERENCES reagents (Id);
ALTER TABLE ArchivedResultFunctionParameterValues ADD CONSTRAINT FK_ArchivedResultFunctionParameterValue_ArchivedSample FOREIGN KEY (IdSample) REFERENCES archivedsamples (Id);
ALTER TABLE ArchivedGraphComponentValues ADD CONSTRAINT FK_ArchivedGraphComponentValue_DeviceTaskMethodic FOREIGN KEY (IdDeviceTaskMethodic) REFERENCES archiveddevicetaskmethodics (Id);
ALTER TABLE ArchivedGraphComponentValues ADD CONSTRAINT FK_ArchivedGraphComponentValue_GraphComponent FOREIGN KEY (IdGraphComponent) REFERENCES graphcomponents (Id);

-- A sample's orders, results and task positions are deleted with it (the program deletes a sample
-- row alone).
ALTER TABLE SampleOrders ADD CONSTRAINT SampleOrder_Sample_FK FOREIGN KEY (IdSample) REFERENCES samples (Id) ON DELETE CASCADE;
ALTER TABLE SampleResults ADD CONSTRAINT SampleResult_Order_FK FOREIGN KEY (IdOrder) REFERENCES sampleorders (Id) ON DELETE CASCADE;
ALTER TABLE SampleResultSets ADD CONSTRAINT SampleResultSet_Result_FK FOREIGN KEY (IdResult) REFERENCES sampleresults (Id) ON DELETE CASCADE;
ALTER TABLE DeviceTaskMethodicPositions ADD CONSTRAINT DeviceTaskMethodicPosition_Sample_FK FOREIGN KEY (IdSample) REFERENCES samples (Id) ON DELETE CASCADE;
ALTER TABLE ResultFunctionParameterValues ADD CONSTRAINT ResultFunctionParameterValue_Sample_FK FOREIGN KEY (IdSample) REFERENCES samples (Id) ON DELETE CASCADE;

-- The steps of Rotor/src/Versions, applied.
INSERT INTO `DBVersions` (`Version`, `Comments`) VALUES
  ('UpdateTo2', 'In the schema'),
  ('UpdateTo4a', 'In the schema'),
  ('UpdateTo4_l', 'In the schema'),
  ('UpdateTo5', 'In the schema'),
  ('UpdateTo5_l', 'In the schema'),
  ('UpdateTo7_l', 'In the schema'),
  ('UpdateTo7a', 'In the schema');

-- The first administrator, to log in with and create the other users (login admin, password admin).
INSERT INTO `Users` (`Login`, `Password`, `Info`, `Rights`, `CreatedOn`, `ModifiedOn`) VALUES
  ('admin', 'admin', 'Администратор', 1, NOW(), NOW());

-- The analyser the program starts with: its model, whose unit layout the description file
-- Rotor.txt in the device data folder gives (see stubs/DeviceDriverLib), and one device of it.
INSERT INTO `DeviceModels` (`Name`, `DLLPath`, `CreatedOn`, `ModifiedOn`) VALUES ('Rotor', 'Rotor.txt', NOW(), NOW());
INSERT INTO `Devices` (`Name`, `IdModel`, `Status`, `CreatedOn`, `ModifiedOn`) VALUES ('Rotor', 1, 0, NOW(), NOW());

/*
 * Imports methodics, with the filter functions and biomaterials they use, from zip archives into
 * the database and the methodic file folders, and lets the list view change a methodic's print
 * template and status. ImportMethodics splits a package into single methodic archives.
 * ImportMethodic(string) unpacks one archive: it deserializes the XML descriptor into a
 * MethodicDescription, extracts the analysis template, calculation function and print template
 * files, and writes their paths back into the description. It then hands the description to
 * ImportMethodic(MethodicDescription), which inserts a new methodic through the Save* helpers or,
 * for a known Id, updates it in place after a structural count check and may recalculate its
 * device task methodics. Every text with two variants takes the Name1-style value when
 * IsMethodicEnglish is set and the Name2-style value otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataAccess.Entities;
using DataAccess.Providers;
using System.ComponentModel;
using System.Xml.Serialization;
using System.IO;
using Microsoft.Win32;
using System.Diagnostics;
using ICSharpCode.SharpZipLib.Zip;
using System.Data;
using SubSonic.Query;
using SubSonic.DataProviders;
using MethodicDescriptionLib;
using System.Windows;
using Rotor.Process.Admin.View;
using ControlLibrary.Popups;
using Rotor.ViewModel;

namespace Rotor.Process.Admin.ViewModel
{
    /// <summary>
    /// List view model for methodics; the base class gets the entity, view and items provider types
    /// as type arguments. Most members are static and work only on descriptions and database rows,
    /// so the import code touches list state only through Entities.Refresh and SelectedEntity in
    /// ChooseBlank.
    /// </summary>
    public class vmMethodicList : vmEntityListBase<Methodic, viewMethodicList, ItemsProvider<Methodic>>
    {
        public vmMethodicList()
        {
            DisplayName = Properties.Resources.MethodicsEditText;
        }

        /// <summary>
        /// The statuses a methodic can be given in the list, as number and text.
        /// </summary>
        public static IList<KeyValuePair<int, string>> Statuses { get; } =
            Enum.GetValues(typeof(DataAccess.Enums.MethodicStatus)).Cast<DataAccess.Enums.MethodicStatus>()
                .Select(o => new KeyValuePair<int, string>((int)o, DataAccess.Enums.MethodicStatusEnumConverter.Convert(o))).ToList();

        /// <summary>
        /// Imports a methodic package: an archive that holds one methodic archive (.mca) per
        /// methodic, beside the filter functions and biomaterials they share. The shared parts are
        /// imported while the package is read; each methodic archive is unpacked into a temporary
        /// folder under its own name, which ImportMethodic(string) needs to find its descriptor,
        /// and is then imported as if it had been chosen alone.
        /// </summary>
        public void ImportMethodics(string methodicFile)
        {
            // A random name under the system temp folder keeps this import's extracted methodic
            // archives apart from files of other imports.
            string tempFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var methodicFiles = new List<string>();
            try
            {
                try
                {
                    ProgressBarDialog.Show();
                    Directory.CreateDirectory(tempFolder);
                    using (FileStream archiveInFile = new System.IO.FileStream(methodicFile, System.IO.FileMode.Open))
                    {
                        using (ZipInputStream zipStream = new ZipInputStream(archiveInFile))
                        {
                            ZipEntry entry;
                            // Entries are handled in archive order. Filter functions and
                            // biomaterials are imported at once, before any methodic, so the
                            // methodics imported after the loop can refer to them; methodic
                            // archives are only written to disk here.
                            while ((entry = zipStream.GetNextEntry()) != null)
                            {
                                if (entry.Name == "FilterFunctions.mca")
                                    ImportFilterFunctions(entry.Name, zipStream);
                                else if (entry.Name == "Biomaterials.xml")
                                    ImportBiomaterials(zipStream);
                                else if (entry.Name.EndsWith(".mca", StringComparison.OrdinalIgnoreCase))
                                {
                                    // Path.GetFileName drops any folder part of the entry, so
                                    // "pack/A.mca" lands as A.mca directly in the temp folder; the
                                    // file name must stay as it is, because ImportMethodic(string)
                                    // looks for an A.xml descriptor inside it.
                                    string path = GetEntryPath(tempFolder, Path.GetFileName(entry.Name));
                                    using (System.IO.FileStream streamWriter = System.IO.File.Create(path))
                                        zipStream.CopyTo(streamWriter);
                                    methodicFiles.Add(path);
                                }
                            }
                        }
                    }
                    ProgressBarDialog.Hide();
                }
                catch (Exception)
                {
                    ProgressBarDialog.Hide();
                    MessageBox.Show(Properties.Resources.ErrorMethodicImportMessage, ResourceLibrary.Resources.ResDictionaryText.WarningWord, MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                // Each call has its own try/catch, message and progress dialog, so one broken
                // methodic archive is reported while the remaining ones are still imported.
                foreach (var file in methodicFiles)
                    ImportMethodic(file);
            }
            finally
            {
                // Runs also after the early return above; the recursive delete removes every
                // extracted .mca with the folder.
                if (Directory.Exists(tempFolder))
                    Directory.Delete(tempFolder, true);
            }
        }

        /// <summary>
        /// Gives the selected methodic the chosen print template (blank): the file is copied into
        /// the methodic's folder under MethodicFilesPath, where an imported template is unpacked,
        /// and the methodic keeps that path. The methodic is read afresh, since Save writes every
        /// column and the selected instance may predate an import.
        /// </summary>
        public void ChooseBlank(string methodicFile)
        {
            // With no selected row there is nothing to attach the template to.
            if (SelectedEntity == null)
                return;
            long id = SelectedEntity.Id;
            var methodic = Methodic.SingleOrDefault(o => o.Id == id);

            // Same folder layout as in ImportMethodic(string): MethodicFilesPath\<Id>, e.g. Id 42
            // gives ...\42, so chosen and imported templates end up in the same per-methodic
            // folder.
            string folder = Path.Combine(Properties.Settings.Default.MethodicFilesPath, methodic.Id.ToString());
            Directory.CreateDirectory(folder);
            string path = GetEntryPath(folder, Path.GetFileName(methodicFile));
            // When the user picks the file that already sits at the target path (compared as full
            // paths, ignoring case), no copy is made; otherwise the copy overwrites an earlier
            // template of the same name.
            if (!string.Equals(Path.GetFullPath(methodicFile), Path.GetFullPath(path), StringComparison.OrdinalIgnoreCase))
                File.Copy(methodicFile, path, true);

            // The stored path is that of the copy, not of the chosen original, so the template no
            // longer depends on where the user kept the file.
            methodic.PrintTemplateFilePath = path;
            methodic.Save();
            Entities.Refresh();
        }

        /// <summary>
        /// Writes a methodic edited in the list (its status).
        /// </summary>
        public void SaveMethodic(Methodic methodic)
        {
            // Saving only dirty entities skips the database write when the edit left every column
            // unchanged.
            if (methodic.IsDirty())
                methodic.Save();
        }

        /// <summary>
        /// Imports one methodic archive (.mca). Its descriptor must be named like the archive, e.g.
        /// C:\tmp\PCR.mca needs an entry PCR.xml, and must come before the analysis template,
        /// calculation function and print template entries, since those are recognised only once md
        /// is set; an analysis template met earlier is passed over, and the check after the loop
        /// then fails.
        /// </summary>
        public void ImportMethodic(string methodicFile)
        {
            try
            {
                // The dialog stays shown for the whole import; UpdateExistMethodic hides and
                // reshows it around the recalculation prompt.
                ProgressBarDialog.Show();

                using (FileStream archiveInFile = new System.IO.FileStream(methodicFile, System.IO.FileMode.Open))
                {

                    using (ZipInputStream zipStream = new ZipInputStream(archiveInFile))
                    {
                        ZipEntry entry;

                        MethodicDescription md = null;

                        string newRcfTempFileName = null;
                        string atFileName = null;
                        string printTemplateTempFileName = null;

                        #region unpack methodic content from archive

                        while ((entry = zipStream.GetNextEntry()) != null)
                        {
                            //Если это дескриптор методики
                            if (entry.Name == Path.GetFileNameWithoutExtension(methodicFile) + ".xml")
                            {
                                XmlSerializer xmlSerial = new XmlSerializer(typeof(MethodicDescription));
                                md = (MethodicDescription)xmlSerial.Deserialize(zipStream);
                                // Fails early, before any file is written, when the group,
                                // compatibility group or analysis template is absent; the steps
                                // below read these without null checks.
                                CheckForFullInfo(md);
                            }
                            else if (entry.Name == "FilterFunctions.mca")
                                ImportFilterFunctions(entry.Name, zipStream);
                            else
                            {
                                //Если это шаблон шаблон анализатора
                                if ((md != null) && (entry.Name == md.MethodicCmptGroup.AnalisysTemplate.FileName))
                                {
                                    // The analysis template goes straight into the
                                    // MethodicFilesPath root, not into the per-methodic folder, so
                                    // a template with the same file name from another methodic is
                                    // overwritten.
                                    atFileName = GetEntryPath(Properties.Settings.Default.MethodicFilesPath, md.MethodicCmptGroup.AnalisysTemplate.FileName);
                                    using (System.IO.FileStream streamWriter = System.IO.File.Create(atFileName))
                                    {
                                        byte[] data = new byte[2048];
                                        int size;
                                        // Copies the current entry in 2048-byte chunks; the zip
                                        // stream returns 0 at the end of the entry, and that last
                                        // empty write adds nothing. The same loop is used for
                                        // every extracted file below.
                                        do
                                        {
                                            size = zipStream.Read(data, 0, data.Length);
                                            streamWriter.Write(data, 0, size);
                                        } while (size > 0);
                                    }
                                }
                                //Если это шаблон фукции обработки результатов
                                else if ((md != null) && (md.ResultCalculationFunction != null) && (entry.Name == md.ResultCalculationFunction.FileName))
                                {
                                    //Формируем путь для файла библиотеки
                                    newRcfTempFileName = Path.Combine(Properties.Settings.Default.MethodicFilesPath, md.Id.ToString());

                                    // newRcfTempFileName holds the folder MethodicFilesPath\<Id>,
                                    // not a file; that folder path is what later becomes
                                    // ResultCalculationFunction.FileName.
                                    Directory.CreateDirectory(newRcfTempFileName); //создает папку в Methodic
                                    // The calculation function entry is itself an archive; it is
                                    // written to a file named after the Id inside that folder,
                                    // e.g. ...\42\42, unpacked next to itself and then deleted.
                                    string path = Path.Combine(newRcfTempFileName, md.Id.ToString());

                                    using (System.IO.FileStream streamWriter = System.IO.File.Create(path))
                                    {
                                        byte[] data = new byte[2048];
                                        int size;
                                        do
                                        {
                                            size = zipStream.Read(data, 0, data.Length);
                                            streamWriter.Write(data, 0, size);
                                        } while (size > 0);
                                    }

                                    using (FileStream archiveDllInFile = new System.IO.FileStream(path, System.IO.FileMode.Open))
                                    {
                                        using (ZipInputStream libraryZipStream = new ZipInputStream(archiveDllInFile))
                                        {
                                            ZipEntry libraryEntry;

                                            while ((libraryEntry = libraryZipStream.GetNextEntry()) != null)
                                            {
                                                // Each library entry goes through GetEntryPath and
                                                // overwrites a file of the same name left by an
                                                // earlier import.
                                                using (System.IO.FileStream streamWriter = System.IO.File.Create(GetEntryPath(newRcfTempFileName, libraryEntry.Name)))
                                                {
                                                    byte[] data = new byte[2048];
                                                    int size;
                                                    do
                                                    {
                                                        size = libraryZipStream.Read(data, 0, data.Length);
                                                        streamWriter.Write(data, 0, size);
                                                    } while (size > 0);
                                                }
                                            }
                                        }
                                    }
                                    // Only the unpacked library files stay in the folder.
                                    File.Delete(path);
                                }
                                //всякие биоматериалы
                                else if (entry.Name == "Biomaterials.xml")
                                    ImportBiomaterials(zipStream);
                                else
                                    if ((md != null) && (entry.Name == md.PrintTemplateFileName))
                                    {
                                        // The folder named after md.Id is also made here, for a
                                        // methodic without a calculation function entry, or with
                                        // that entry after the print template.
                                        printTemplateTempFileName = Path.Combine(Properties.Settings.Default.MethodicFilesPath, md.Id.ToString());
                                        Directory.CreateDirectory(printTemplateTempFileName);
                                        // The variable is reused: first the folder, now the full
                                        // file path that is stored on the methodic.
                                        printTemplateTempFileName = GetEntryPath(printTemplateTempFileName, entry.Name);
                                        using (System.IO.FileStream streamWriter = System.IO.File.Create(printTemplateTempFileName))
                                        {
                                            byte[] data = new byte[2048];
                                            int size;
                                            do
                                            {
                                                size = zipStream.Read(data, 0, data.Length);
                                                streamWriter.Write(data, 0, size);
                                            } while (size > 0);
                                        }
                                    }
                            }
                        }
                        #endregion

                        // Both the descriptor and an extracted analysis template are required; the
                        // exception goes to the catch below, so the user sees the generic import
                        // error.
                        if ((md == null) || (atFileName == null))
                        {
                            throw new Exception("Invalid methodic file structure!");
                        }

                        // A methodic is accepted only with an extracted calculation function
                        // folder or at least one interpretation matrix in its description.
                        if ((newRcfTempFileName == null) && (md.Matrixes.Count == 0))
                        {
                            throw new Exception("Methodic not have Result Calculation Function or Matricies!");
                        }
                        //сохраняем пути распакованных файлов в полях для сохранения методик
                        md.MethodicCmptGroup.AnalisysTemplate.FileName = atFileName;

                        // When the description names a function, its FileName becomes the
                        // extracted folder.
                        if (md.ResultCalculationFunction != null)
                            md.ResultCalculationFunction.FileName = newRcfTempFileName;
                        // Without an extracted print template the descriptor's own value is kept
                        // and stored as it is.
                        if (!string.IsNullOrEmpty(printTemplateTempFileName))
                            md.PrintTemplateFileName = printTemplateTempFileName;

                        // Chooses insert or update by the methodic Id.
                        ImportMethodic(md);

                        Entities.Refresh();
                    } //end zip file stream
                } //end zip file

                ProgressBarDialog.Hide();
            }
            catch (Exception)
            {
                // Every failure, from a bad archive to an unknown device model or a count
                // mismatch, ends here with the same message; files already extracted and rows
                // saved before the failure are left in place.
                ProgressBarDialog.Hide();
                MessageBox.Show(Properties.Resources.ErrorMethodicImportMessage, ResourceLibrary.Resources.ResDictionaryText.WarningWord, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Reads a list of biomaterial descriptions and brings the table in line with it by Id:
        /// stored rows get the new name, designation and system type, and the rest are inserted
        /// with the description's Id. Rows not in the list are left untouched.
        /// </summary>
        private static void ImportBiomaterials(Stream archive)
        {
            XmlSerializer xmlSerial = new XmlSerializer(typeof(List<BiomaterialDescription>));
            List<BiomaterialDescription> BiomaterialDescriptions = (List<BiomaterialDescription>)xmlSerial.Deserialize(archive);
            // One IN query fetches all stored rows for the listed Ids.
            var createdBiomaterials = new Select(new ROTOR_DB_dboDB().Provider).From<Biomaterial>().Where(BiomaterialsTable.IdColumn).In(BiomaterialDescriptions.Select(o => o.Id)).ExecuteTypedList<Biomaterial>();
            foreach (var b in createdBiomaterials)
            {
                // If the list repeats an Id, First takes the earlier description for the stored
                // row.
                var bd = BiomaterialDescriptions.First(o => o.Id == b.Id);

                b.Name = Properties.Settings.Default.IsMethodicEnglish ? bd.Name1 : bd.Name2;
                b.Designation = bd.Designation;
                b.SystemType = bd.SystemType;
                b.Save();
            }

            // Any description whose Id was not among the fetched rows is new; e.g. list Ids
            // {1,2,3} with stored rows {2} inserts 1 and 3.
            var newBiomaterials = BiomaterialDescriptions.Where(o => !createdBiomaterials.Any(x => x.Id == o.Id));
            foreach (var bd in newBiomaterials)
                new Biomaterial()
                {
                    Id = bd.Id,
                    Name = Properties.Settings.Default.IsMethodicEnglish ? bd.Name1 : bd.Name2,
                    Designation = bd.Designation,
                    SystemType = bd.SystemType
                }.Save();
        }

        /// <summary>
        /// Writes the nested FilterFunctions.mca to FilterFunctionsFilesPath, then walks it: .xml
        /// entries are function descriptions saved to the database, and every other entry is an
        /// archive of one function's files, unpacked into its own folder. The written copy of
        /// FilterFunctions.mca is deleted at the end.
        /// </summary>
        private static void ImportFilterFunctions(string entryName, Stream archive)
        {
            string strFilterFunctionsPath = Properties.Settings.Default.FilterFunctionsFilesPath;
            // Creating a folder that exists does nothing, so this also runs unchanged on later
            // imports.
            Directory.CreateDirectory(strFilterFunctionsPath);
            string archivePath = Path.Combine(strFilterFunctionsPath, entryName);

            using (System.IO.FileStream streamWriter = System.IO.File.Create(archivePath))
            {
                byte[] data = new byte[2048];
                int size;
                do
                {
                    size = archive.Read(data, 0, data.Length);
                    streamWriter.Write(data, 0, size);
                } while (size > 0);
            }

            using (FileStream archiveInFile = new System.IO.FileStream(archivePath, System.IO.FileMode.Open))
            {
                using (ZipInputStream archiveZipStream = new ZipInputStream(archiveInFile))
                {
                    ZipEntry archiveEntry;

                    while ((archiveEntry = archiveZipStream.GetNextEntry()) != null)
                    {
                        // The test is case-sensitive, unlike the .mca test in ImportMethodics;
                        // every other entry is handled as a function archive.
                        if (archiveEntry.Name.EndsWith(".xml"))
                        {
                            XmlSerializer xmlSerial = new XmlSerializer(typeof(FilterFunctionDescription));
                            var ffd = (FilterFunctionDescription)xmlSerial.Deserialize(archiveZipStream);
                            SaveFilterFunction(ffd);
                        }
                        else
                        {
                            // The folder is named after the whole entry, e.g. Smooth.zip gives
                            // ...\Smooth.zip\, and is emptied first so no file from an earlier
                            // import of that function stays.
                            string folder = GetEntryPath(strFilterFunctionsPath, archiveEntry.Name);
                            if (Directory.Exists(folder))
                                Directory.Delete(folder, true);
                            Directory.CreateDirectory(folder);

                            // The nested archive is written inside its own folder under the same
                            // name, e.g. ...\Smooth.zip\Smooth.zip, unpacked beside itself and
                            // deleted afterwards.
                            string path = GetEntryPath(folder, archiveEntry.Name);
                            using (System.IO.FileStream streamWriter = System.IO.File.Create(path))
                            {
                                byte[] data = new byte[2048];
                                int size;
                                do
                                {
                                    size = archiveZipStream.Read(data, 0, data.Length);
                                    streamWriter.Write(data, 0, size);
                                } while (size > 0);
                            }

                            using (FileStream archiveDllIn = new System.IO.FileStream(path, System.IO.FileMode.Open))
                            {
                                using (ZipInputStream functionZipStream = new ZipInputStream(archiveDllIn))
                                {
                                    ZipEntry functionEntry;

                                    while ((functionEntry = functionZipStream.GetNextEntry()) != null)
                                    {
                                        using (System.IO.FileStream streamWriter = System.IO.File.Create(GetEntryPath(folder, functionEntry.Name)))
                                        {
                                            byte[] data = new byte[2048];
                                            int size;
                                            do
                                            {
                                                size = functionZipStream.Read(data, 0, data.Length);
                                                streamWriter.Write(data, 0, size);
                                            } while (size > 0);
                                        }
                                    }
                                }
                            }
                            // Only the function's unpacked files remain.
                            File.Delete(path);
                        }
                    }
                }
            }

            // Removes the intermediate copy; the stream it was read through is already closed by
            // the using blocks.
            File.Delete(archivePath);
        }

        /// <summary>
        /// Maps an archive entry name into baseFolder and throws when the resolved path leaves it,
        /// which refuses names such as ..\x.dll or absolute paths. Example: base C:\M and entry
        /// ..\x.dll resolve to C:\x.dll, which does not start with C:\M\, so the call throws.
        /// </summary>
        private static string GetEntryPath(string baseFolder, string entryName)
        {
            // An empty base is checked against the current directory.
            string root = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            string fullPath = Path.GetFullPath(Path.Combine(root, entryName));
            // Adding the separator stops a sibling such as C:\M2\a from passing as inside C:\M; it
            // also rejects an entry that resolves to the folder itself, such as ".".
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            if (!fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                throw new Exception(string.Format("Archive entry (\"{0}\") is outside of the target folder!", entryName));
            // The returned path is built from the base as given, so a relative base yields a
            // relative path; the full path serves only the check.
            return Path.Combine(baseFolder, entryName);
        }

        /// <summary>
        /// Insert or update is chosen by Id alone; names and codes play no part.
        /// </summary>
        private static void ImportMethodic(MethodicDescription md)
        {
            var methodic = Methodic.SingleOrDefault(o => o.Id == md.Id);
            if (methodic == null)
                SaveNewMethodic(md);
            else
                UpdateExistMethodic(methodic, md);
        }

        /// <summary>
        /// Inserts a methodic and all its child rows from the description. The device model must
        /// already exist under the name given in the analysis template, or the import stops here.
        /// </summary>
        private static void SaveNewMethodic(MethodicDescription md)
        {
            var deviceModel = DeviceModel.SingleOrDefault(o => o.Name == md.MethodicCmptGroup.AnalisysTemplate.DeviceModelName);
            if (deviceModel == null)
                throw new Exception(string.Format("Device model (\"{0}\") not found!", md.MethodicCmptGroup.AnalisysTemplate.DeviceModelName));

            // A new methodic always starts with status Created, whatever status the description
            // carries.
            Methodic methodic = new Methodic()
            {
                Id = md.Id,
                Name = Properties.Settings.Default.IsMethodicEnglish ? md.Name1 : md.Name2,
                ShortName = Properties.Settings.Default.IsMethodicEnglish ? md.ShortName1 : md.ShortName2,
                Code = md.Code,
                Status = (int)E_MethodicStatus.Created,
                IsAllowReuseCalibration = md.IsAllowReuseCalibration ? 1 : 0,
                IdFilterFunction = md.IdFilterFunction,
                IdDeviceModel = deviceModel.Id,
                PrintTemplateFilePath = md.PrintTemplateFileName,
                Version = md.Version
            };

            // Must run before Save: it creates missing group rows and sets IdGroup and
            // IdCompatibility on the unsaved methodic.
            InitMethodicGroups(methodic, md);
            methodic.Save();
            methodic.Id = md.Id;

            // Child rows are saved in dependency order: parameters, channel settings, reagents,
            // mixes with their channels, then tests, since the calculation function links stored
            // tests and matrices refer to tests, channels and mixes.
            foreach (var cp in md.ConfigurableParameters)
                SaveConfigurableParameter(cp, md.Id);

            foreach (var cs in md.ChannelsSettings)
                SaveChannelSettings(md.Id, cs);

            foreach (var r in md.Reagents)
                SaveReagent(md.Id, r);

            foreach (var mix in md.ReactionMixes)
                SaveReactionMix(mix, md.Id);

            foreach (var tst in md.Tests)
                SaveTest(md.Id, tst);

            if (md.ResultCalculationFunction != null)
            {
                // The function row gets its Id on save; the methodic is saved a second time to
                // store that Id, and the function's result parameters follow.
                var rcf = SaveResultCalculationFunction(md.ResultCalculationFunction, md.Id);
                methodic.IdResultCalculationFunction = rcf.Id;
                methodic.Save();
                foreach (var rcfr in md.ResultCalculationFunction.CalculatedResults)
                    SaveResultCalculationFunctionResult(rcfr, rcf.Id);
            }

            // Matrices come after the function results because their sources and thresholds may
            // carry IdResultFunctionParameter.
            foreach (var m in md.Matrixes)
                SaveResultInterpretationMatrix(md.Id, m);

            foreach (var g in md.Graphs)
                SaveGraph(g, md.Id);

            foreach (var ti in md.FilterFunctionParameterValues)
                SaveFilterFunctionParameterValue(md.Id, ti);

            foreach (var mb in md.BiomaterialIds)
                new MethodicBiomaterial() { IdMethodic = md.Id, IdBiomaterial = mb }.Save();
        }

        /// <summary>
        /// Checks the nested parts that extraction and InitMethodicGroups dereference directly.
        /// </summary>
        private static void CheckForFullInfo(MethodicDescription md)
        {
            if (md.MethodicGroup == null)
                throw new Exception("Methodic Group not set in methodic description");

            if (md.MethodicCmptGroup == null)
                throw new Exception("Methodic Compatibility Group not set in methodic description");

            if (md.MethodicCmptGroup.AnalisysTemplate == null)
                throw new Exception("Analisys Template not set in methodic description");
        }

        /// <summary>
        /// Links the methodic to its group and compatibility group, inserting them when missing;
        /// rows that exist are not renamed here, UpdateMethodicGroups does that on updates.
        /// </summary>
        private static void InitMethodicGroups(Methodic methodic, MethodicDescription md)
        {
            var methodicGroup = MethodicGroup.SingleOrDefault(o => o.Id == md.MethodicGroup.Id);
            if (methodicGroup == null)
                new MethodicGroup()
                {
                    Id = md.MethodicGroup.Id,
                    Name = Properties.Settings.Default.IsMethodicEnglish ? md.MethodicGroup.Name1 : md.MethodicGroup.Name2
                }.Save();

            methodic.IdGroup = md.MethodicGroup.Id;

            var methodicCmptGroup = MethodicCompatibility.SingleOrDefault(o => o.Id == md.MethodicCmptGroup.Id);
            // The analysis template is looked at only when the compatibility group is new; under
            // an existing group the stored template row stays as it is.
            if (methodicCmptGroup == null)
            {
                var at = AnalisysTemplate.SingleOrDefault(o => o.Id == md.MethodicCmptGroup.AnalisysTemplate.Id);
                if (at == null)
                    new AnalisysTemplate()
                    {
                        // FileName here is already the extracted path set in
                        // ImportMethodic(string).
                        Id = md.MethodicCmptGroup.AnalisysTemplate.Id,
                        Name = md.MethodicCmptGroup.AnalisysTemplate.Name,
                        FileName = md.MethodicCmptGroup.AnalisysTemplate.FileName,
                        DeviceModelName = md.MethodicCmptGroup.AnalisysTemplate.DeviceModelName
                    }.Save();
                new MethodicCompatibility()
                {
                    Id = md.MethodicCmptGroup.Id,
                    IdAnalisysTemplate = md.MethodicCmptGroup.AnalisysTemplate.Id,
                    Name = Properties.Settings.Default.IsMethodicEnglish ? md.MethodicCmptGroup.Name1 : md.MethodicCmptGroup.Name2
                }.Save();
            }

            methodic.IdCompatibility = md.MethodicCmptGroup.Id;
        }

        /// <summary>
        /// Saves a graph under the description's Id and then its components, which reference gd.Id;
        /// returns the graph Id.
        /// </summary>
        public static long SaveGraph(GraphDescription gd, long idMethodic)
        {
            var g = new Graph()
            {
                Id = gd.Id,
                Name = Properties.Settings.Default.IsMethodicEnglish ? gd.Name1 : gd.Name2,
                Designation = gd.Designation,
                IdMethodic = idMethodic
            };
            g.Save();

            foreach (var gc in gd.Components)
                SaveGraphComponent(gc, gd.Id);

            return g.Id;
        }

        public static long SaveGraphComponent(GraphComponentDescription gcd, long idGraph)
        {
            // Color is stored as A;R;G;B decimal components, e.g. an opaque red stroke becomes
            // "255;255;0;0"; UpdateGraphs writes the same format.
            var gc = new GraphComponent()
            {
                Id = gcd.Id,
                Name = Properties.Settings.Default.IsMethodicEnglish ? gcd.Name1 : gcd.Name2,
                Designation = gcd.Designation,
                Type = gcd.Type,
                Color = string.Format("{0};{1};{2};{3}", gcd.StrokeColor.A, gcd.StrokeColor.R, gcd.StrokeColor.G, gcd.StrokeColor.B),
                IdGraph = idGraph,
                DashType = gcd.DashType,
                Thickness = gcd.ThicknessType
            };
            gc.Save();
            return gc.Id;
        }

        /// <summary>
        /// Saves one matrix and its parts in reference order: biomaterial tests and sources first,
        /// then clause columns that point at a source, result columns, and last the records whose
        /// values point at clause and result columns.
        /// </summary>
        public static void SaveResultInterpretationMatrix(long methodicId, ResultInterpretationMatrixDescription rimd)
        {
            var matrix = new ResultInterpretationMatrix()
            {
                Id = rimd.Id,
                IdMethodic = methodicId,
                Name = rimd.Name,
                IsForReagents = rimd.IsForReagents ? 1 : 0
            };
            matrix.Save();

            foreach (var bt in rimd.BiomaterialTests)
                SaveMatrixBiomaterialTest(rimd.Id, bt);

            foreach (var s in rimd.SourceData)
                SaveMatrixSource(rimd.Id, s);

            // Clause columns carry no matrix Id; they reach their matrix only through
            // IdMatrixSource, which is also how DeleteMatrix finds them.
            foreach (var cc in rimd.ClauseColumns)
                SaveMatrixClauseColumn(cc);

            foreach (var rc in rimd.ResultColumns)
                SaveMatrixResultColumn(rimd.Id, rc);

            foreach (var r in rimd.Records)
                SaveMatrixRecord(rimd.Id, r);
        }

        public static void SaveMatrixBiomaterialTest(long matrixId, MatrixBiomaterialTestDescription biomaterialTest)
        {
            var matrixBiomaterial = new MatrixBiomaterial()
            {
                Id = biomaterialTest.Id,
                IdMatrix = matrixId,
                IdTest = biomaterialTest.IdTest,
            };
            // Without a biomaterial Id the row is saved with IdBiomaterial left at its default.
            if (biomaterialTest.IdBiomaterial.HasValue)
                matrixBiomaterial.IdBiomaterial = biomaterialTest.IdBiomaterial.Value;
            matrixBiomaterial.Save();
        }

        public static void SaveMatrixRecord(long matrixId, ResultInterpretationMatrixRecordDescription record)
        {
            var matrixRecord = new MatrixRecord()
            {
                Id = record.Id,
                IdMatrix = matrixId
            };
            // The record is saved before its clause and result values, which reference record.Id.
            matrixRecord.Save();

            foreach (var clauseValue in record.RecordClauseValues)
                SaveMatrixClauseValue(record.Id, clauseValue);
            foreach (var resultValue in record.RecordResultValues)
                SaveMatrixResultValue(record.Id, resultValue);
        }

        public static void SaveMatrixClauseValue(long MatrixRecordId, ResultInterpretationMatrixClauseValueDescription clauseValue)
        {
            // IdMatrixClauseColumn must have a value; reading .Value of an empty nullable throws
            // InvalidOperationException, which ends the import in ImportMethodic's catch.
            var matrixClauseValue = new MatrixClauseValue()
            {
                Id = clauseValue.Id,
                IdMatrixRecord = MatrixRecordId,
                IdAvailableValue = clauseValue.IdAvailableValue,
                ClauseValue = clauseValue.ClauseValue,
                IdMatrixClauseColumn = clauseValue.IdMatrixClauseColumn.Value
            };
            matrixClauseValue.Save();
        }

        public static void SaveMatrixResultValue(long MatrixRecordId, ResultInterpretationMatrixResultValueDescription resultValue)
        {
            // Like the clause value, this needs IdMatrixResultColumn to have a value; the test
            // value follows the language setting.
            var matrixResultValue = new MatrixResultValue()
            {
                Id = resultValue.Id,
                IdMatrixRecord = MatrixRecordId,
                IdAvailableValue = resultValue.IdAvailableValue,
                TestValue = Properties.Settings.Default.IsMethodicEnglish ? resultValue.TestValue1 : resultValue.TestValue2,
                IdMatrixResultColumn = resultValue.IdMatrixResultColumn.Value
            };
            matrixResultValue.Save();
        }

        public static void SaveMatrixResultColumn(long matrixId, ResultInterpretationMatrixResultColumnDescription resultColumn)
        {
            // IdTest must have a value, for the same reason as the clause and result column Ids
            // above.
            var matrixResultColumn = new MatrixResultColumn()
            {
                Id = resultColumn.Id,
                IdMatrix = matrixId,
                IdReagent = resultColumn.IdReagent,
                IdTest = resultColumn.IdTest.Value
            };
            matrixResultColumn.Save();
        }

        public static void SaveMatrixClauseColumn(ResultInterpretationMatrixClauseColumnDescription clauseColumn)
        {
            // Both thresholds are saved inside the initializer, before the column itself, and each
            // yields null when the description has none; IdMatrixSource must have a value.
            var matrixClauseColumn = new MatrixClauseColumn()
            {
                Id = clauseColumn.Id,
                IdChannel = clauseColumn.IdChannel,
                IdMatrixSource = clauseColumn.IdMatrixSource.Value,
                IdNegativeThreasholdValue = SaveMatrixThreasholdValue(clauseColumn.NegativeThreasholdValue),
                IdPositiveThreasholdValue = SaveMatrixThreasholdValue(clauseColumn.PositiveThreasholdValue),
                IdReactionMix = clauseColumn.IdReactionMix
            };
            matrixClauseColumn.Save();
        }

        public static long? SaveMatrixThreasholdValue(ThreasholdValueDescription threasholdValue)
        {
            // No threshold means no row and a null reference on the clause column.
            if (threasholdValue == null)
                return null;
            var matrixThreasholdValue = new MatrixClauseColumnThreasholdValue()
            {
                Id = threasholdValue.Id,
                IdConfigurableParameter = threasholdValue.IdConfigurableParameter,
                IdResultFunctionParameter = threasholdValue.IdResultFunctionParameter,
                ThreasholdValue = threasholdValue.ThreasholdValue
            };
            matrixThreasholdValue.Save();
            // Returns the description's Id, the same Id the row was saved with.
            return threasholdValue.Id;
        }

        public static void SaveMatrixSource(long matrixId, ResultIntepretationMatrixSourceDescription sourceData)
        {
            var matrixSource = new MatrixSource()
            {
                Id = sourceData.Id,
                IdMatrix = matrixId,
                DeviceResultName = sourceData.DeviceResultName,
                IdResultFunctionParameter = sourceData.IdResultFunctionParameter,
                IdTest = sourceData.IdTest
            };
            matrixSource.Save();
        }

        /// <summary>
        /// Saves a calculation function row holding only its file name, the extracted folder, and
        /// no Id from the description. Tests listed as calculated by it are then pointed at the new
        /// row; they must already be saved, and the query is skipped for an empty list.
        /// </summary>
        public static ResultCalculationFunction SaveResultCalculationFunction(ResultCalculationFunctionDescription rcfd, long idMethodic)
        {
            var rcf = new ResultCalculationFunction()
            {
                FileName = rcfd.FileName
            };
            rcf.Save();

            if (rcfd.CalculatedTests.Count > 0)
            {
                var tests = new Select(new ROTOR_DB_dboDB().Provider).From<Test>().Where(TestsTable.IdColumn).In(rcfd.CalculatedTests.Select(o => o.Id)).ExecuteTypedList<Test>();
                foreach (var t in tests)
                {
                    t.IdResultCalculationFunction = rcf.Id;
                    t.Save();
                }
            }

            return rcf;
        }

        /// <summary>
        /// Saves one result parameter of a function; the boolean flags are stored as 1 or 0.
        /// </summary>
        public static long SaveResultCalculationFunctionResult(ResultCalculationFunctionResultDescription rcfrd, long idFunction)
        {
            var ResFuncPar = new ResultFunctionParameter()
            {
                Id = rcfrd.Id,
                Name = Properties.Settings.Default.IsMethodicEnglish ? rcfrd.Name1 : rcfrd.Name2,
                Designation = rcfrd.Designation,
                IdResultCalculationFunction = idFunction,
                Type = rcfrd.ParameterType,
                IsForEachPoint = rcfrd.IsForEachPoint ? 1 : 0,
                IsForEachChannel = rcfrd.IsForEachChannel ? 1 : 0,
                IsForEachSample = rcfrd.IsForEachSample ? 1 : 0,
                IsShowWithResults = rcfrd.IsShowWithResults ? 1 : 0
            };
            ResFuncPar.Save();
            return ResFuncPar.Id;
        }


        /// <summary>
        /// Saves one configurable parameter with its value; IsSerieValue is stored as 1 or 0.
        /// </summary>
        public static void SaveConfigurableParameter(ConfigurableParameterDescription cpd, long idMethodic)
        {
            ConfigurableParameter cp = new ConfigurableParameter()
                                           {
                                               Id = cpd.Id,
                                               Name = Properties.Settings.Default.IsMethodicEnglish ? cpd.Name1 : cpd.Name2,
                                               Type = cpd.ParameterType,
                                               Designation = cpd.Designation,
                                               IdMethodic = idMethodic,
                                               IsSerieValue = cpd.IsSerieValue ? 1 : 0,
                                               Value = cpd.Value
                                           };
            cp.Save();
        }

        /// <summary>
        /// Reagent type and constraint are stored as the integer values of their enums.
        /// </summary>
        public static void SaveReagent(long idMethodic, ReagentDescription rd)
        {
            var reagent = new Reagent()
            {
                Id = rd.Id,
                Name = Properties.Settings.Default.IsMethodicEnglish ? rd.Name1 : rd.Name2,
                IdMethodic = idMethodic,
                Type = (int)rd.Type,
                Designation = rd.Designation,
                RequireConstraint = (int)rd.Constraint
            };
            reagent.Save();
        }

        /// <summary>
        /// Saves a channel of a mix; IsVKO becomes 1 or 0.
        /// </summary>
        public static void SaveChannel(long idReactionMix, ChannelDescription cd)
        {
            var ch = new Channel()
            {
                Id = cd.Id,
                Name = cd.Name,
                IdReactionMix = idReactionMix,
                CalibrationPriority = cd.CalibrationPriority,
                IsVKO = cd.IsVKO ? 1 : 0,
                ChannelBinding = cd.ChannelBinding
            };
            ch.Save();
        }

        /// <summary>
        /// Calculation settings are stored as given; UpdateChannelSettings compares this value to
        /// choose the recalculation kind.
        /// </summary>
        public static void SaveChannelSettings(long idMethodic, ChannelSettingsDescription cd)
        {
            var cs = new ChannelSetting()
            {
                Id = cd.Id,
                ChannelName = cd.ChannelName,
                CalculationSettings = cd.CalculationSettings,
                IdMethodic = idMethodic
            };
            cs.Save();
        }

        /// <summary>
        /// The mix row is saved before its channels, which reference rmd.Id.
        /// </summary>
        public static void SaveReactionMix(ReactionMixDescription rmd, long idMethodic)
        {
            var mix = new ReactionMix()
            {
                Id = rmd.Id,
                Name = Properties.Settings.Default.IsMethodicEnglish ? rmd.Name1 : rmd.Name2,
                Designation = rmd.Designation,
                IdMethodic = idMethodic
            };
            mix.Save();

            foreach (var ch in rmd.Channels)
                SaveChannel(rmd.Id, ch);
        }

        /// <summary>
        /// Saves a test and its available values; values take Value1 or Value2 by language, like
        /// names and units.
        /// </summary>
        public static long SaveTest(long idMethodic, TestDescription td)
        {
            var test = new Test()
            {
                Id = td.Id,
                Name = Properties.Settings.Default.IsMethodicEnglish ? td.Name1 : td.Name2,
                Designation = td.Designation,
                Unit = Properties.Settings.Default.IsMethodicEnglish ? td.Unit1 : td.Unit2,
                Type = td.TestType,
                IdMethodic = idMethodic
            };
            test.Save();

            foreach (var v in td.AvailableValues)
                new EnumerableValue() { Id = v.Id, IdTest = td.Id, Value = Properties.Settings.Default.IsMethodicEnglish ? v.Value1 : v.Value2, Designation = v.Designation }.Save();

            return test.Id;
        }

        /// <summary>
        /// Inserts or updates a filter function by Id, saving only when new or changed, then brings
        /// its parameters in line with the description.
        /// </summary>
        private static void SaveFilterFunction(FilterFunctionDescription ffd)
        {
            var ff = FilterFunction.SingleOrNew(o => o.Id == ffd.Id);
            ff.Id = ffd.Id;
            ff.Name = ffd.Name;
            ff.Description = ffd.Description;
            ff.DeviceModelName = ffd.DeviceModelName;
            ff.ExePath = ffd.ExePath;
            ff.ClassPath = ffd.ClassPath;
            if (ff.IsNew() || ff.IsDirty())
                ff.Save();

            var existParameters = FilterFunctionParameter.Find(o => o.IdFilterFunction == ffd.Id).ToList();

            // The parameters are rewritten when the counts differ or a stored Id is absent from
            // the description: stored {1,2} against {1,3} leaves {2} after Except and triggers a
            // rewrite, while {1,2} against {2,1} is updated in place.
            if (existParameters.Count != ffd.Parameters.Count || ((from o in existParameters select o.Id).Except((from o in ffd.Parameters select o.Id)).Count()) > 0)
                RewriteParameters(ffd);
            else
            {
                // In place only name and designation change, and only dirty parameters are
                // written.
                foreach (var ffp in existParameters)
                {
                    var parameter = ffd.Parameters.First(o => o.Id == ffp.Id);
                    ffp.Name = parameter.Name;
                    ffp.Designation = parameter.Designation;
                    if (ffp.IsDirty())
                        ffp.Save();
                }
            }
        }

        /// <summary>
        /// Stores one parameter value for the methodic as a new row.
        /// </summary>
        private static void SaveFilterFunctionParameterValue(long idMethodic, FilterFunctionParameterValueDescription ffpdvd)
        {
            new FilterFunctionParameterValue() { IdFilterFunctionParameter = ffpdvd.IdParameter, IdMethodic = idMethodic, Value = ffpdvd.ParameterValue }.Save();
        }

        /// <summary>
        /// Replaces every parameter of the function. Values are deleted before the parameters they
        /// reference; the values of every methodic using this function are removed and not added
        /// back here.
        /// </summary>
        private static void RewriteParameters(FilterFunctionDescription ffd)
        {
            IDataProvider provider = new ROTOR_DB_dboDB().Provider;
            new Delete<FilterFunctionParameterValue>(provider).Where(FilterFunctionParameterValuesTable.IdFilterFunctionParameterColumn).In(new Select(provider, FilterFunctionParametersTable.IdColumnQualifiedName).From<FilterFunctionParameter>().Where<FilterFunctionParameter>(o => o.IdFilterFunction == ffd.Id)).Execute();
            new Delete<FilterFunctionParameter>(provider).Where<FilterFunctionParameter>(o => o.IdFilterFunction == ffd.Id).Execute();
            foreach (var ffp in ffd.Parameters)
                new FilterFunctionParameter() { Id = ffp.Id, Name = ffp.Name, Designation = ffp.Designation, IdFilterFunction = ffd.Id }.Save();
        }

        /// <summary>
        /// Updates an existing methodic from the description. The count check runs first and throws
        /// before any row is written; after it, descriptive fields of stored rows are updated in
        /// place by Id, while matrices, the calculation function, filter parameter values and
        /// biomaterial links are deleted and inserted again.
        /// </summary>
        private static void UpdateExistMethodic(Methodic methodic, MethodicDescription md)
        {
            bool isRecalculateRequired = false;

            CheckForMethodicEquality(methodic, md);

            // A changed version marks the methodic for recalculation of its task methodics at the
            // end.
            if (methodic.Version != md.Version)
            {
                isRecalculateRequired = true;
            }

            // Status changes only when the description reports ChangesAccepted: a reagent series
            // in either Added status makes it Properties, no such series makes it Available; any
            // other description status leaves the stored status as it is.
            if (md.Status == E_MethodicStatus.ChangesAccepted)
            {
                var existAvailableSerie = methodic.ReagentSeries.Where(o => o.Status == (int)E_ReagentSerieStatus.AddedCalibrationPerformed || o.Status == (int)E_ReagentSerieStatus.AddedProtocolCreated).FirstOrDefault();
                if (existAvailableSerie != null)
                    methodic.Status = (int)E_MethodicStatus.Properties;
                else
                    methodic.Status = (int)E_MethodicStatus.Available;
            }
            methodic.Name = Properties.Settings.Default.IsMethodicEnglish ? md.Name1 : md.Name2;
            methodic.ShortName = Properties.Settings.Default.IsMethodicEnglish ? md.ShortName1 : md.ShortName2;
            methodic.Code = md.Code;
            methodic.IdFilterFunction = md.IdFilterFunction;
            methodic.IsAllowReuseCalibration = md.IsAllowReuseCalibration ? 1 : 0;
            methodic.PrintTemplateFilePath = md.PrintTemplateFileName;
            methodic.Version = md.Version;
            methodic.Save();

            UpdateMethodicGroups(md);
            IDataProvider provider = new ROTOR_DB_dboDB().Provider;

            UpdateConfigurableParameters(md, provider);
            bool isChannelSettingsChanged = UpdateChannelSettings(md, methodic, provider);
            UpdateReagents(md, provider);
            UpdateReactionMixes(md, provider);
            // All tests of the methodic lose their calculation function link here;
            // SaveResultCalculationFunction below sets it again for the tests the new function
            // lists.
            new Update<Test>(provider).Set(o => o.IdResultCalculationFunction == null).Where(o => o.IdMethodic == md.Id).Execute();
            UpdateTests(md, provider);

            // Old matrices are removed before the calculation function is replaced, since their
            // thresholds and sources may point at its result parameters.
            DeleteMatrix(md.Id, provider);

            // Without a function in the description the stored function stays linked.
            if (md.ResultCalculationFunction != null)
            {
                // The old function is unlinked from the methodic and saved first, then its result
                // parameters and the function row are deleted, so the methodic no longer points at
                // the function when it goes.
                var function = methodic.ResultCalculationFunction;
                if (function != null)
                {
                    methodic.IdResultCalculationFunction = null;
                    methodic.Save();
                    new Delete<ResultFunctionParameter>(provider).Where<ResultFunctionParameter>(o => o.IdResultCalculationFunction == function.Id).Execute();
                    function.Delete();
                }
                var rcf = SaveResultCalculationFunction(md.ResultCalculationFunction, md.Id);
                methodic.IdResultCalculationFunction = rcf.Id;
                methodic.Save();
                foreach (var rcfr in md.ResultCalculationFunction.CalculatedResults)
                    SaveResultCalculationFunctionResult(rcfr, rcf.Id);
            }

            foreach (var m in md.Matrixes)
                SaveResultInterpretationMatrix(md.Id, m);

            UpdateGraphs(md, provider);

            // Filter parameter values and biomaterial links are replaced as a whole for this
            // methodic.
            new Delete<FilterFunctionParameterValue>(provider).Where<FilterFunctionParameterValue>(o => o.IdMethodic == md.Id).Execute();
            foreach (var ti in md.FilterFunctionParameterValues)
                SaveFilterFunctionParameterValue(md.Id, ti);

            new Delete<MethodicBiomaterial>(provider).Where<MethodicBiomaterial>(o => o.IdMethodic == md.Id).Execute();
            foreach (var mb in md.BiomaterialIds)
                new MethodicBiomaterial() { IdMethodic = md.Id, IdBiomaterial = mb }.Save();

            // The import dialog is hidden so the question and TryToRecalculate's own progress bar
            // can show; finally reshows it, since ImportMethodic(string) hides it after this
            // returns.
            if (isRecalculateRequired)
            {
                try
                {
                    ProgressBarDialog.Hide();
                    TryToRecalculate(methodic, isChannelSettingsChanged);
                }
                finally
                {
                    ProgressBarDialog.Show();
                }
            }
        }

        /// <summary>
        /// Rejects an update whose structure differs from the stored methodic by counts:
        /// series-value configurable parameters, channel settings, reagents, reaction mixes and the
        /// channels of each mix, matrices, tests and the available values of each test. Only counts
        /// are compared, not Ids, so a description with equal counts but other Ids passes.
        /// </summary>
        private static void CheckForMethodicEquality(Methodic methodic, MethodicDescription md)
        {
            // Only series-value parameters are counted on both sides; the others are deleted and
            // recreated by UpdateConfigurableParameters.
            if (methodic.ConfigurableParameters.Count(o => o.IsSerieValue == 1) != md.ConfigurableParameters.Where(o => o.IsSerieValue).Count())
                throw new Exception("Configurable Parameters count is not equal!");
            if (methodic.ChannelSettings.Count() != md.ChannelsSettings.Count())
                throw new Exception("Channels Settings count is not equal!");
            if (methodic.Reagents.Count() != md.Reagents.Count)
                throw new Exception("Reagents count is not equal!");
            if (methodic.ReactionMixes.Count() != md.ReactionMixes.Count)
                throw new Exception("Reaction Mixes count is not equal!");
            foreach (var mix in md.ReactionMixes)
            {
                var m = ReactionMix.SingleOrDefault(o => o.Id == mix.Id);
                if (m.Channels.Count() != mix.Channels.Count)
                    throw new Exception("Channels count is not equal!");
            }
            if (methodic.ResultInterpretationMatrices.Count() != md.Matrixes.Count)
                throw new Exception("ResultInterpretationMatrix count is not equal!");
            if (methodic.Tests.Count() != md.Tests.Count)
                throw new Exception("Tests count is not equal!");
            foreach (var td in md.Tests)
            {
                var t = Test.SingleOrDefault(o => o.Id == td.Id);
                if (t.EnumerableValues.Count() != td.AvailableValues.Count)
                    throw new Exception("Enumerable Values count is not equal!");
            }
        }

        /// <summary>
        /// Renames the group and compatibility group when they exist; the analysis template's name
        /// and device model are updated only under an existing compatibility group, and its
        /// FileName is left as stored.
        /// </summary>
        private static void UpdateMethodicGroups(MethodicDescription md)
        {
            var methodicGroup = MethodicGroup.SingleOrDefault(o => o.Id == md.MethodicGroup.Id);
            if (methodicGroup != null)
            {
                methodicGroup.Name = Properties.Settings.Default.IsMethodicEnglish ? md.MethodicGroup.Name1 : md.MethodicGroup.Name2;
                methodicGroup.Save();
            }

            var methodicCmptGroup = MethodicCompatibility.SingleOrDefault(o => o.Id == md.MethodicCmptGroup.Id);
            if (methodicCmptGroup != null)
            {
                methodicCmptGroup.Name = Properties.Settings.Default.IsMethodicEnglish ? md.MethodicCmptGroup.Name1 : md.MethodicCmptGroup.Name2;
                methodicCmptGroup.Save();
                var at = AnalisysTemplate.SingleOrDefault(o => o.Id == md.MethodicCmptGroup.AnalisysTemplate.Id);
                if (at != null)
                {
                    at.Name = md.MethodicCmptGroup.AnalisysTemplate.Name;
                    at.DeviceModelName = md.MethodicCmptGroup.AnalisysTemplate.DeviceModelName;
                    at.Save();
                }
            }
        }

        /// <summary>
        /// Series-value parameters are only renamed, keeping their stored values; the others are
        /// deleted by Id and saved again with the description's values. Example: A (series) and B
        /// (not series) update A's name and designation and replace B with its new Value.
        /// </summary>
        private static void UpdateConfigurableParameters(MethodicDescription md, IDataProvider provider)
        {
            var existIds = (md.ConfigurableParameters.Where(o => o.IsSerieValue).Select(o => o.Id)).ToList();
            if (existIds.Count > 0)
            {
                var localExistParameters = new Select(provider).From<ConfigurableParameter>().Where(ConfigurableParametersTable.IdColumn).In(existIds).ExecuteTypedList<ConfigurableParameter>();
                foreach (var cp in localExistParameters)
                {
                    var cpd = md.ConfigurableParameters.First(o => o.Id == cp.Id);
                    cp.Name = Properties.Settings.Default.IsMethodicEnglish ? cpd.Name1 : cpd.Name2;
                    cp.Designation = cpd.Designation;
                    cp.Save();
                }
            }

            var deleteIds = (md.ConfigurableParameters.Where(o => !o.IsSerieValue).Select(o => o.Id)).ToList();
            if (deleteIds.Count != 0)
            {
                new Delete<ConfigurableParameter>(provider).Where(ConfigurableParametersTable.IdColumn).In(deleteIds).Execute();
                foreach (var cpd in md.ConfigurableParameters.Where(o => !o.IsSerieValue))
                    SaveConfigurableParameter(cpd, md.Id);
            }
        }

        /// <summary>
        /// Only name and designation change; reagent type and constraint keep their stored values.
        /// </summary>
        private static void UpdateReagents(MethodicDescription md, IDataProvider provider)
        {
            var existIds = (from r in md.Reagents select r.Id).ToList();
            if (existIds.Count > 0)
            {
                var existReagents = new Select(provider).From<Reagent>().Where(ReagentsTable.IdColumn).In(existIds).ExecuteTypedList<Reagent>();
                foreach (var r in existReagents)
                {
                    var rd = md.Reagents.First(o => o.Id == r.Id);
                    r.Name = Properties.Settings.Default.IsMethodicEnglish ? rd.Name1 : rd.Name2;
                    r.Designation = rd.Designation;
                    r.Save();
                }
            }
        }

        /// <summary>
        /// Updates mix names and designations, then the channels of each mix that was found.
        /// </summary>
        private static void UpdateReactionMixes(MethodicDescription md, IDataProvider provider)
        {
            var existIds = (from m in md.ReactionMixes select m.Id).ToList();
            if (existIds.Count > 0)
            {
                var existMixes = new Select(provider).From<ReactionMix>().Where(ReactionMixesTable.IdColumn).In(existIds).ExecuteTypedList<ReactionMix>();
                foreach (var mix in existMixes)
                {
                    var mixd = md.ReactionMixes.First(o => o.Id == mix.Id);
                    mix.Name = Properties.Settings.Default.IsMethodicEnglish ? mixd.Name1 : mixd.Name2;
                    mix.Designation = mixd.Designation;
                    mix.Save();
                    UpdateChannels(mixd, provider);
                }
            }
        }

        /// <summary>
        /// A channel is saved only when something differs. IsVKO counts as a difference only from 0
        /// to true: a stored 1 against false alone causes no save, but when another field differs
        /// IsVKO is taken from the description as well.
        /// </summary>
        private static void UpdateChannels(ReactionMixDescription rmd, IDataProvider provider)
        {
            var existIds = (from c in rmd.Channels select c.Id).ToList();
            if (existIds.Count > 0)
            {
                var existChannels = new Select(provider).From<Channel>().Where(ChannelsTable.IdColumn).In(existIds).ExecuteTypedList<Channel>();
                foreach (var ch in existChannels)
                {
                    var chd = rmd.Channels.First(o => o.Id == ch.Id);
                    if (ch.Name != chd.Name ||
                        ch.CalibrationPriority != chd.CalibrationPriority ||
                        ch.ChannelBinding != chd.ChannelBinding ||
                        (ch.IsVKO == 0 && chd.IsVKO))
                    {
                        ch.Name = chd.Name;
                        ch.ChannelBinding = chd.ChannelBinding;
                        ch.IsVKO = chd.IsVKO ? 1 : 0;
                        ch.CalibrationPriority = chd.CalibrationPriority;
                        ch.Save();
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when any stored calculation settings text differs from the description;
        /// every setting found is saved, changed or not, and the flag picks the recalculation kind.
        /// </summary>
        private static bool UpdateChannelSettings(MethodicDescription md, Methodic methodic, IDataProvider provider)
        {
            bool isRecalculateNeed = false;
            var existIds = (from c in md.ChannelsSettings select c.Id).ToList();
            if (existIds.Count > 0)
            {
                var existChannels = new Select(provider).From<ChannelSetting>().Where(ChannelSettingsTable.IdColumn).In(existIds).ExecuteTypedList<ChannelSetting>();
                foreach (var setting in existChannels)
                {
                    var cs = md.ChannelsSettings.First(o => o.Id == setting.Id);
                    if (setting.CalculationSettings != cs.CalculationSettings)
                        isRecalculateNeed = true;
                    setting.ChannelName = cs.ChannelName;
                    setting.CalculationSettings = cs.CalculationSettings;
                    setting.Save();
                }
            }
            return isRecalculateNeed;
        }

        /// <summary>
        /// Updates name, designation and unit of each test found, and the text and designation of
        /// its available values; the test type stays as stored.
        /// </summary>
        private static void UpdateTests(MethodicDescription md, IDataProvider provider)
        {
            var existIds = (from t in md.Tests select t.Id).ToList();
            if (existIds.Count > 0)
            {
                var existTests = new Select(provider).From<Test>().Where(TestsTable.IdColumn).In(existIds).ExecuteTypedList<Test>();
                foreach (var test in existTests)
                {
                    var td = md.Tests.First(o => o.Id == test.Id);
                    test.Name = Properties.Settings.Default.IsMethodicEnglish ? td.Name1 : td.Name2;
                    test.Designation = td.Designation;
                    test.Unit = Properties.Settings.Default.IsMethodicEnglish ? td.Unit1 : td.Unit2;
                    test.Save();
                    if (td.AvailableValues.Count > 0)
                    {
                        var existValues = new Select(provider).From<EnumerableValue>().Where(EnumerableValuesTable.IdColumn).In(from o in td.AvailableValues select o.Id).ExecuteTypedList<EnumerableValue>();
                        foreach (var value in existValues)
                        {
                            var valued = td.AvailableValues.First(o => o.Id == value.Id);
                            value.Value = Properties.Settings.Default.IsMethodicEnglish ? valued.Value1 : valued.Value2;
                            value.Designation = valued.Designation;
                            value.Save();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes every matrix of the methodic with its dependent rows, children before parents:
        /// values through records, records, clause columns through sources, threshold rows, result
        /// columns, biomaterial tests, sources and finally the matrices. With no matrix nothing
        /// runs.
        /// </summary>
        private static void DeleteMatrix(long methodicId, IDataProvider provider)
        {
            var matrixIds = (from o in (new Select(provider, ResultInterpretationMatricesTable.IdColumn).From<ResultInterpretationMatrix>().Where<ResultInterpretationMatrix>(o => o.IdMethodic == methodicId).ToList<ResultInterpretationMatrix>()) select o.Id).ToList();
            if (matrixIds.Count > 0)
            {
                new Delete<MatrixClauseValue>(provider).Where(MatrixClauseValuesTable.IdMatrixRecordColumn).In(
                    new Select(provider, MatrixRecordsTable.IdColumn).From<MatrixRecord>().Where(MatrixRecordsTable.IdMatrixColumn).In(matrixIds)).Execute();
                new Delete<MatrixResultValue>(provider).Where(MatrixResultValuesTable.IdMatrixRecordColumn).In(
                    new Select(provider, MatrixRecordsTable.IdColumn).From<MatrixRecord>().Where(MatrixRecordsTable.IdMatrixColumn).In(matrixIds)).Execute();
                new Delete<MatrixRecord>(provider).Where(MatrixRecordsTable.IdMatrixColumn).In(matrixIds).Execute();

                // Threshold Ids are read before the clause columns are deleted, because afterwards
                // nothing would lead to those threshold rows.
                var positiveThreasholdIds = (from o in (new Select(provider, MatrixClauseColumnsTable.IdPositiveThreasholdValueColumn).From<MatrixClauseColumn>().Where(MatrixClauseColumnsTable.IdMatrixSourceColumn).In(
                                                         new Select(provider, MatrixSourcesTable.IdColumn).From<MatrixSource>().Where(MatrixSourcesTable.IdMatrixColumn)
                                                                 .In(matrixIds)).ToList<MatrixClauseColumn>()) where o.IdPositiveThreasholdValue != null select (long)o.IdPositiveThreasholdValue).ToList();
                var negativeThreasholdIds = (from o in (new Select(provider, MatrixClauseColumnsTable.IdNegativeThreasholdValueColumn).From<MatrixClauseColumn>().Where(MatrixClauseColumnsTable.IdMatrixSourceColumn).In(
                                                         new Select(provider, MatrixSourcesTable.IdColumn).From<MatrixSource>().Where(MatrixSourcesTable.IdMatrixColumn)
                                                                 .In(matrixIds)).ToList<MatrixClauseColumn>()) where o.IdNegativeThreasholdValue != null select (long)o.IdNegativeThreasholdValue).ToList();
                new Delete<MatrixClauseColumn>(provider).Where(MatrixClauseColumnsTable.IdMatrixSourceColumn).In(
                    new Select(provider, MatrixSourcesTable.IdColumn).From<MatrixSource>().Where(MatrixSourcesTable.IdMatrixColumn).In(matrixIds)).Execute();

                // The threshold rows are removed after the clause columns that point at them.
                new Delete<MatrixClauseColumnThreasholdValue>(provider).Where(MatrixClauseColumnThreasholdValuesTable.IdColumn).In(
                    positiveThreasholdIds.Concat(negativeThreasholdIds).ToList()).Execute();
                if (positiveThreasholdIds.Count > 0)
                    new Delete<MatrixClauseColumnThreasholdValue>(provider).Where(MatrixClauseColumnThreasholdValuesTable.IdColumn).In(positiveThreasholdIds).Execute();
                if (negativeThreasholdIds.Count > 0)
                    new Delete<MatrixClauseColumnThreasholdValue>(provider).Where(MatrixClauseColumnThreasholdValuesTable.IdColumn).In(negativeThreasholdIds).Execute();

                new Delete<MatrixResultColumn>(provider).Where(MatrixResultColumnsTable.IdMatrixColumn).In(matrixIds).Execute();
                new Delete<MatrixBiomaterial>(provider).Where(MatrixBiomaterialTable.IdMatrixColumn).In(matrixIds).Execute();
                new Delete<MatrixSource>(provider).Where(MatrixSourcesTable.IdMatrixColumn).In(matrixIds).Execute();
                ResultInterpretationMatrix.Delete(o => o.IdMethodic == methodicId);
            }
        }

        /// <summary>
        /// Updates graphs and their components found by Id; description entries with no stored row
        /// are not added here, and stored rows absent from the description stay.
        /// </summary>
        private static void UpdateGraphs(MethodicDescription md, IDataProvider provider)
        {
            var existIds = (from t in md.Graphs select t.Id).ToList();
            if (existIds.Count > 0)
            {
                var existGraphs = new Select(provider).From<Graph>().Where(GraphsTable.IdColumn).In(existIds).ExecuteTypedList<Graph>();
                foreach (var graph in existGraphs)
                {
                    var gd = md.Graphs.First(o => o.Id == graph.Id);
                    graph.Name = Properties.Settings.Default.IsMethodicEnglish ? gd.Name1 : gd.Name2;
                    graph.Designation = gd.Designation;
                    graph.Save();
                    if (gd.Components.Count > 0)
                    {
                        var existComponents = new Select(provider).From<GraphComponent>().Where(GraphComponentsTable.IdColumn).In(from o in gd.Components select o.Id).ExecuteTypedList<GraphComponent>();
                        foreach (var component in existComponents)
                        {
                            var componentd = gd.Components.First(o => o.Id == component.Id);
                            component.Name = Properties.Settings.Default.IsMethodicEnglish ? componentd.Name1 : componentd.Name2;
                            component.Designation = componentd.Designation;
                            component.Type = componentd.Type;
                            component.Color = string.Format("{0};{1};{2};{3}", componentd.StrokeColor.A, componentd.StrokeColor.R, componentd.StrokeColor.G, componentd.StrokeColor.B);
                            component.DashType = componentd.DashType;
                            component.Thickness = componentd.ThicknessType;
                            component.Save();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asks the user whether to recalculate the methodic's device task methodics and, on Yes,
        /// recalculates each one under a progress bar. With no task methodic nothing is asked.
        /// </summary>
        private static void TryToRecalculate(Methodic methodic, bool isChannelSettingsChanged)
        {
            int processedTaskCount = methodic.DeviceTaskMethodics.Count();

            if (processedTaskCount == 0)
                return;

            if (MessageBox.Show(string.Format(Properties.Resources.AskForRecalculateTaskMethodicsAfterMethodicChangedMessage, methodic.Name), Properties.Resources.WelcomeText, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                return;

            try
            {
                ControlLibrary.Popups.ProgressBarDialog.Show(0, processedTaskCount);
                // n starts at 1 so the bar reaches processedTaskCount on the last task, e.g. 3
                // tasks show 1, 2, 3.
                int n = 1;
                foreach (DeviceTaskMethodic task in methodic.DeviceTaskMethodics)
                {
                    ControlLibrary.Popups.ProgressBarDialog.Value = n++;
                    // Changed channel calculation settings need the recalculation with changed
                    // parameters; otherwise the local data variant runs.
                    if (isChannelSettingsChanged)
                        Rotor.Process.Analysis.DeviceTaskManager.RecalculateTaskMethodicWithChangeParameters(task);
                    else
                        Rotor.Process.Analysis.DeviceTaskManager.RecalculateTaskMethodicFromLocalData(task);
                }
                // The task list refresh and the finished notice are sent once, after all tasks; an
                // exception in a task skips them, while finally still hides the bar.
                App.EventsManager.RefreshTaskList();
                App.EventsManager.SendCalculateFinished();
            }
            finally
            {
                ProgressBarDialog.Hide();
            }
        }
    }
}

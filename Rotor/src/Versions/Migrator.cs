/*
 * Brings the database schema up to date. Migrate first reads every version string already stored
 * as a DBVersion row. It then walks Versions in list order and, for each version not recorded,
 * dumps the database to a backup file named after that version, runs the version's Update with the
 * same repository, and saves a DBVersion row holding a log of the run. Versions must be filled
 * before Migrate is called, and an update that throws stops the walk.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using DataAccess.Entities;
using SubSonic.Repository;

namespace Rotor.Versions
{
    public class Migrator
    {
        /// <summary>
        /// Filled by callers; the list order is the order in which updates are applied.
        /// </summary>
        public System.Collections.Generic.List<IUpdateToVersion> Versions { get; private set; }

        public Migrator()
        {
            Versions = new List<IUpdateToVersion>();
        }

        /// <summary>
        /// Removes each of the characters " &amp; | &lt; &gt; ^ %, which cmd.exe treats specially,
        /// so they cannot change the command built in Backup. Example: "a&amp;b" becomes "ab". Null
        /// or empty input is returned as given.
        /// </summary>
        private static string SanitizeForCommandLine(string value)
        {
            if (string.IsNullOrEmpty(value)) return value;
            var sb = new StringBuilder(value.Length);
            foreach (var ch in value)
            {
                if ("\"&|<>^%".IndexOf(ch) < 0) sb.Append(ch);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Runs mysqldump through cmd.exe, whose &gt; redirection writes the dump to filename under
        /// BackupPath, while standard error is captured. On a positive exit code it tries once more
        /// with an installed path, or with a second path when the first is absent. If that also
        /// fails, the backup file is overwritten with the error text, so the file holds either the
        /// dump or the reason it failed.
        /// </summary>
        public static void Backup(string filename, string dbname)
        {
            filename = SanitizeForCommandLine(filename);
            dbname = SanitizeForCommandLine(dbname);
            //http://dev.mysql.com/doc/refman/5.7/en/mysqldump.html
            var mysqlBackup = "mysqldump.exe";
            var sbArgs = new StringBuilder();
            sbArgs.Append(" --opt ").Append(dbname)
                  .Append(" -u root -p")
                  .Append("DB_PASSWORD_PLACEHOLDER")
                  .Append(" > \"")
                  .Append(System.IO.Path.Combine(Rotor.Properties.Settings.Default.BackupPath, filename))
                  .Append("\"\"");
            // A using declaration, so the process object is disposed when Backup returns.
            using var proc = new System.Diagnostics.Process
                       {
                           StartInfo =
                           {
                               FileName = "cmd.exe",
                               Arguments = "/c \"\"" + mysqlBackup + "\"" + sbArgs,
                               UseShellExecute = false,
                               WindowStyle = ProcessWindowStyle.Hidden,
                               CreateNoWindow = true,
                               RedirectStandardError = true
                           }
                       };
            proc.Start();
            // The error output is read while the dump runs, so a full pipe cannot stall it.
            var errors = proc.StandardError.ReadToEnd();
            proc.WaitForExit();
            // Only a positive exit code counts as failure and triggers the retry with a full path.
            if (proc.ExitCode > 0)
            {
                mysqlBackup = @"c:\Program Files\MySQL\MySQL Server 5.1\bin\mysqldump.exe";//На Win7 x64 бывает чуть по другому установлено...
                if (!File.Exists(mysqlBackup)) mysqlBackup = @"c:\MySQL\bin\mysqldump";
                proc.StartInfo.Arguments = "/c \"\"" + mysqlBackup + "\"" + sbArgs;
                proc.Start();
                errors = proc.StandardError.ReadToEnd();
            } 
            // When the first run succeeded the process has already exited, so this wait returns at
            // once.
            proc.WaitForExit();
            if (proc.ExitCode > 0)
            {
                using (var stream = new System.IO.StreamWriter(System.IO.Path.Combine(Rotor.Properties.Settings.Default.BackupPath, filename), false))
                {
                    stream.Write(errors);
                    stream.Close();
                }
            }
        }

        public void Migrate()
        {
            // This repository is the one each version's Update receives.
            var repo = new SimpleRepository(new ROTOR_DB_dboDB().DataProvider, SimpleRepositoryOptions.RunMigrations);
            var recordedVersions = new List<string>();
            foreach (var ver in repo.All<DBVersion>())
            {
                recordedVersions.Add(ver.Version);
            }

            foreach (var version in Versions)
            {
                // Matching is by exact string. A failed run was saved as the version plus
                // "failed", so it does not match and is tried again next time. Example: "1.2"
                // fails and is stored as "1.2failed", so the next Migrate runs "1.2" again.
                if (!recordedVersions.Contains(version.Version))
                {
                    var sb = new StringBuilder();
                    var newVersion = new DBVersion {Version = version.Version};
                    sb.AppendLine(string.Format("----------Start {0}-----------------", version.Version));
                    // A backup is taken before every update. The file is named by the version
                    // string, and the database name is the schema of the first table the provider
                    // knows.
                    Backup(version.Version, repo._provider.Schema.Tables[0].SchemaName);

                    try
                    {
                        version.Update(repo);
                    }
                    catch (Exception ex)
                    {
                        newVersion.Version += "failed";
                        sb.AppendLine(ex.Message);
                        // Rethrowing stops the later versions, but the finally block still saves
                        // the failed record first.
                        throw;
                    }
                    finally
                    {
                        // The log holds the start line, any error message, the version's Comments
                        // and the end line, in that order.
                        sb.AppendLine(version.Comments);
                        sb.AppendLine(string.Format("-------------End {0}----------------", version.Version));
                        newVersion.Comments = sb.ToString();
                        newVersion.Save();
                    }
                }

            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using ELRIREL.Templates.Array;

namespace Kopain
{
    /// <summary>
    /// Handles the Backup operations and files. It scans the folder of the Saves file for all backup files only with the current filename of the savefile and compares the time of them. Then it deletes the oldest ones until the number of saved files list $backup-files-per-day$ in the settings file.
    /// </summary>
    class Backup
    {
        /// <summary>
        /// Deletes the oldest backups of this save file so that at most BackupFilesToKeep remain,
        /// and returns the backup name for today, in the save file's folder. The name comes from
        /// BackupTemplate, with {0} as the file name without extension and {1} as yyyyMMdd.
        /// </summary>
        internal static string EraseOld(string savefile)
        {
            var path = Path.GetDirectoryName(savefile);
            var savefileWOsuffix = Path.GetFileNameWithoutExtension(savefile);
            var allFiles = Directory.GetFiles(path, "*", SearchOption.TopDirectoryOnly);
            var backupFiles = ArrayHelper.KeepByFunction<string>(allFiles, delegate(string filename)
                                                          {
                                                              // BackupMatch is a format string with {0} for the
                                                              // save file's base name, escaped. The result is used
                                                              // as a regex and tested against the full path.
                                                              var pattern = String.Format(KopainSetting.Instance.Settings.BackupMatch, Regex.Escape(savefileWOsuffix));
                                                              var backupPattern = new Regex(pattern);
                                                              return backupPattern.IsMatch(filename);
                                                          });
            // Sorted by name, the first entries are the oldest, as the date in the name is
            // yyyyMMdd. With fewer files than the limit, the loop does not run.
            Array.Sort(backupFiles, StringComparer.Ordinal);
            var filesToDelete = new List<string>();
            var filesToKeep = KopainSetting.Instance.Settings.BackupFilesToKeep;
            for (int i = 0; i < backupFiles.Length - filesToKeep; i++)
            {
                filesToDelete.Add(backupFiles[i]);
            }
            foreach (var item in filesToDelete)
            {
                File.Delete(item);
            }
            return Path.Combine(path, String.Format(KopainSetting.Instance.Settings.BackupTemplate, savefileWOsuffix, DateTime.Today.ToString("yyyyMMdd")));
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;

namespace Kopain
{
    /// <summary>
    /// Writes notes to a folder: one RTF file a note, and beside it a folder of the same name that
    /// holds the note's children.
    /// </summary>
    static class Export
    {
        /// <summary>
        /// Notes of one branch that share a title are named "title", "title (2)" ... up to this
        /// number.
        /// </summary>
        internal const int MaxSimilarTitles = 100;

        internal static void ExportSavefile(string path, string name, NoteType[] notes)
        {
            ExportNotes(Path.Combine(path, name), notes);
        }

        private static void ExportNotes(string folder, NoteType[] notes)
        {
            Directory.CreateDirectory(folder);
            var usedNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (NoteType note in notes)
            {
                string title = note.title.Replace('\\', '_');
                foreach (char invalidChar in Path.GetInvalidFileNameChars())
                {
                    title = title.Replace(invalidChar, '_');
                }
                string name = title;
                for (int number = 2; usedNames.Contains(name); number++)
                {
                    if (number > MaxSimilarTitles)
                    {
                        throw new Exception.TooManySimilarTitlesToExport(Path.Combine(folder, title + ".rtf"));
                    }
                    name = String.Format("{0} ({1})", title, number);
                }
                usedNames.Add(name);
                // A linked note's text lies in its own file.
                string rtf = String.IsNullOrEmpty(note.file) ? note.Data : File.ReadAllText(note.FileWithPath(note.Root));
                File.WriteAllText(Path.Combine(folder, name + ".rtf"), rtf);
                if (null != note.Note)
                {
                    ExportNotes(Path.Combine(folder, name), note.Note);
                }
            }
        }
    }
}

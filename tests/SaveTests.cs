/*
 * Drives the main form through its Save menu handler and checks what ends up on disk. The first
 * test saves typed text and then a file with no notes. The second seeds ten dated backups beside a
 * file whose name has parentheses and dots, saves once, and checks which backups remain.
 */
using System;
using System.IO;
using System.Linq;
using Kopain;
using Xunit;
using static KopainTests.Helpers;

namespace KopainTests
{
    public class SaveTests
    {
        [Fact]
        public void SaveStoresTheNoteBeingEdited()
        {
            string file = Savefile(NewFolder(), Note("A"));
            using (var form = Start(file))
            {
                Text(form).Text = "typed text";
                Click(form, "mnuSavefileSave_Click");
                Assert.Contains("typed text", File.ReadAllText(file));
            }
            // A save file with no notes saves without gaining one: reloading it gives a null note
            // array, not an empty one.
            string empty = Savefile(NewFolder(), "");
            using (var form = Start(empty))
            {
                Click(form, "mnuSavefileSave_Click");
                Assert.Null(new Savefile(empty).NoteRoot.Note);
            }
        }

        [Fact]
        public void SaveKeepsTheNewestBackupsBesideTheFile()
        {
            // The name holds regex characters, which the backup pattern must take as they are.
            string name = "notes (1).xml";
            string folder = NewFolder();
            string file = Path.Combine(folder, name + ".kop");
            File.Move(Savefile(folder, Note("A")), file);
            // Days 10 to 19 give ten backups dated 20000110 through 20000119, all older than
            // today's.
            for (int day = 10; day < 20; day++)
            {
                File.WriteAllText(Path.Combine(folder, name + ".200001" + day + ".bak"), "");
            }
            // A backup that belongs to another file must survive the pruning.
            File.WriteAllText(Path.Combine(folder, "other.xml.20000101.bak"), "");
            using (var form = Start(file))
            {
                Click(form, "mnuSavefileSave_Click");
            }
            string today = name + "." + DateTime.Today.ToString("yyyyMMdd") + ".bak";
            var names = Directory.GetFiles(folder, "*.bak").Select(Path.GetFileName).OrderBy(backup => backup);
            // This name has eleven backups after the save, and the eight oldest are gone: 18, 19
            // and today's new one remain. Today's backup sorts last among this name's, since any
            // current date is later than 2000.
            Assert.Equal(new[] { name + ".20000118.bak", name + ".20000119.bak", today, "other.xml.20000101.bak" }, names);
            // The new backup holds the same content as the saved file.
            Assert.Equal(File.ReadAllText(file), File.ReadAllText(Path.Combine(folder, today)));
        }
    }
}

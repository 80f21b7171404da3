/*
 * Checks how the Savefile constructor handles files it cannot use as they are. Older format
 * versions are rewritten in place. Each kind of bad path or bad content raises its own exception
 * type.
 */
using System.IO;
using System.Xml.Schema;
using Kopain;
using Kopain.Exception;
using Xunit;
using static KopainTests.Helpers;

namespace KopainTests
{
    public class SavefileTests
    {
        [Fact]
        public void OldVersionsAreUpgradedOnDisk()
        {
            string folder = NewFolder();
            foreach (int version in new[] { 0, 1 })
            {
                // The note is written without a cursorPosition attribute, so finding
                // cursorPosition="0" on disk shows the upgrade was written back, not only applied
                // in memory.
                string file = Savefile(folder, "<Note title=\"A\" file=\"\" id=\"a\" visible=\"true\"><Data /></Note>", version);
                var savefile = new Savefile(file);
                Assert.Equal(2, savefile.NoteRoot.version);
                string onDisk = File.ReadAllText(file);
                Assert.Contains("version=\"2\"", onDisk);
                Assert.Contains("cursorPosition=\"0\"", onDisk);
            }
        }

        [Fact]
        public void BadFilesGiveTheirOwnExceptions()
        {
            string folder = NewFolder();
            Assert.Throws<FileWasNotFoundException>(() => new Savefile(Path.Combine(folder, "none.xml.kop")));
            // A missing folder is reported apart from a missing file.
            Assert.Throws<DirectoryWasNotFoundException>(() => new Savefile(Path.Combine(folder, "none", "a.xml.kop")));
            // Text that is not well-formed XML maps to CorruptSaveFile. Well-formed XML that lacks
            // the file and visible attributes and the Data child of the upgrade test's note
            // instead raises the schema validator's own exception.
            string file = Savefile(folder, "<Note");
            Assert.Throws<CorruptSaveFile>(() => new Savefile(file));
            file = Savefile(folder, "<Note title=\"A\" id=\"a\" />");
            Assert.Throws<XmlSchemaValidationException>(() => new Savefile(file));
        }
    }
}

using System;
using System.IO;
using System.Linq;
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
        }

        [Fact]
        public void SaveKeepsTheNewestBackupsBesideTheFile()
        {
            string folder = NewFolder();
            string file = Savefile(folder, Note("A"));
            for (int day = 10; day < 20; day++)
            {
                File.WriteAllText(Path.Combine(folder, "notes.xml.200001" + day + ".bak"), "");
            }
            File.WriteAllText(Path.Combine(folder, "other.xml.20000101.bak"), "");
            using (var form = Start(file))
            {
                Click(form, "mnuSavefileSave_Click");
            }
            string today = "notes.xml." + DateTime.Today.ToString("yyyyMMdd") + ".bak";
            var names = Directory.GetFiles(folder, "*.bak").Select(Path.GetFileName).OrderBy(name => name);
            Assert.Equal(new[] { "notes.xml.20000118.bak", "notes.xml.20000119.bak", today, "other.xml.20000101.bak" }, names);
            Assert.Equal(File.ReadAllText(file), File.ReadAllText(Path.Combine(folder, today)));
        }
    }
}

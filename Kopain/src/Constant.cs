/*
 * Holds the file names, extensions, title and XSD path the program uses, with paths built from the
 * folder of the running assembly.
 */
namespace Kopain {
    using System.IO;
    using System.Reflection;

    // Project-level constants
    internal static class Constant {

        internal static string KopainPath
        {
            get
            {
                // Recomputed on each read: the directory holding the assembly file that contains
                // this code.
                return System.IO.Path.GetDirectoryName(
                    System.Reflection.Assembly.GetExecutingAssembly().Location);
            }
        }

        internal static string SettingXMLFileName = "Settings.XML";
        internal static string SettingXSDFileName = "Settings.XSD";
        internal static string NoteXSDFileName = "Note.xsd";
        /// <summary>
        /// Captured once, when the class is first used, joined with a literal backslash.
        /// </summary>
        internal static string NoteXSDFileNameWPath = KopainPath + "\\" +
            NoteXSDFileName;
        internal static string DefaultExtension = "kop";
        /// <summary>
        /// Evaluates to "xml.kop".
        /// </summary>
        internal static string DefaultFullExtension = "xml." +
            Constant.DefaultExtension;
        internal static string AppTitle = "Kopain";
    }

}

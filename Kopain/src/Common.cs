using System.Windows.Forms;

namespace Kopain
{
    static class Common
    {
        /// <summary>
        /// True when keyData holds the keys; with exact set, only when it is that very combination,
        /// so F6 and Shift+F6 stay apart.
        /// </summary>
        internal static bool CheckKeys(Keys keyData, Keys keys, bool exact)
        {
            return exact ? keyData == keys : keys == (keyData & keys);
        }
    }
}

/*
 * Status bar that shows a path label followed by a file name label, with new text pushed in
 * through the two setters.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

namespace Kopain
{
    class KopainStatusstrip : StatusStrip
    {
        #region designer

        private ToolStripStatusLabel _lblFilename;
        private ToolStripStatusLabel _lblPath;

        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public KopainStatusstrip()
        {
            // 
            // lblFilename
            //
            #region designer
            this._lblPath = new System.Windows.Forms.ToolStripStatusLabel();
            this._lblFilename = new System.Windows.Forms.ToolStripStatusLabel();
            #endregion

            // The array order sets the display order, so the path label appears to the left of the
            // file name label.
            this.Items.AddRange(new ToolStripItem[] { _lblPath, _lblFilename });
            // Only the file name label gets a border and a fixed size; the path label keeps its
            // defaults.
            this._lblFilename.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this._lblFilename.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this._lblFilename.Name = "lblFilename";
            this._lblFilename.Size = new System.Drawing.Size(109, 17);
            this._lblFilename.Text = "";
        }
        #endregion

        internal void SetPath(string path)
        {
            // Assigns only when the text differs, so repeated calls with the same value leave the
            // label untouched.
            if (this._lblPath.Text != path)
            {
                this._lblPath.Text = path;
            }
        }

        internal void SetFilename(string filename)
        {
            if (this._lblFilename.Text != filename)
            {
                this._lblFilename.Text = filename;
            }
        }
    }
}

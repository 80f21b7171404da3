/*
 * Builds the window title from the application title, the current file name and a dirty flag, all
 * held in one shared instance.
 */
using System;

namespace Kopain
{
    class TitleBar
    {
        internal static readonly TitleBar Instance = new TitleBar();

        private string _filename;

        private bool _isDirty;

        internal bool IsDirty
        {
            set
            {
                this._isDirty = value;
            }
        }

        internal string Filename
        {
            set
            {
                this._filename = value;
            }
        }

        private TitleBar()
        {
        }

        public override string ToString()
        {
            var calcDirty = this._isDirty ? " *" : "";
            // Order is app title, separator, file name, dirty mark: file notes.xml when dirty
            // gives the app title, " - notes.xml *"; with no file name only the app title and the
            // mark remain.
            return String.Format("{0}{3}{1}{2}", Constant.AppTitle, this._filename, calcDirty, String.IsNullOrEmpty(this._filename)?"":" - ");
        }
    }
}

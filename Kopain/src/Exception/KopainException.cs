/*
 * Defines the application's exception types: a base type that carries a message and an optional
 * inner exception, and derived types for a missing file or directory, a forbidden note move, a
 * corrupt save or settings file, and an export that cannot keep notes apart by title. Each derived
 * type builds its own message from its constructor arguments, and most of them keep the offending
 * value in a read-only property so a handler can report it.
 */
using System;
using System.IO;
using System.Xml;

namespace Kopain.Exception
{
    /// <summary>
    /// Base of every type below. Its constructor is internal, so only code in this assembly can
    /// create these exceptions, and derived types pass null when there is no inner exception.
    /// </summary>
    [Serializable]
    class KopainException : System.ApplicationException
    {
        internal KopainException(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }
    }
    [Serializable]
    class FileWasNotFoundException : KopainException
    {
        private string _filename;
        public string Filename
        {
            get
            {
                return _filename;
            }
        }

        internal FileWasNotFoundException(string filename, FileNotFoundException innerException)
            : base(String.Format("The file {0} was not found.", filename), innerException)
        {
            _filename = filename;
        }
    }
    [Serializable]
    class DirectoryWasNotFoundException : KopainException
    {
        private string _path;
        public string Path
        {
            get
            {
                return _path;
            }
        }

        internal DirectoryWasNotFoundException(string path, DirectoryNotFoundException innerException)
            : base(String.Format("The path {0} was not found.", path), innerException)
        {
            _path = path;
        }
    }
    [Serializable]
    class IllegalDirection : KopainException
    {
        /// <summary>
        /// The direction uses the note model's enum, not the tree view's own MoveDirection.
        /// </summary>
        private NoteType.MoveDirection _direction;
        public NoteType.MoveDirection Direction
        {
            get
            {
                return _direction;
            }
        }

        /// <summary>
        /// Raised without an inner exception; the message names the rejected direction.
        /// </summary>
        internal IllegalDirection(NoteType.MoveDirection direction)
            : base(String.Format("It is not allowed to move the Note in the {0} direction.", direction), null)
        {
            _direction = direction;
        }
    }

    [Serializable]
    class CorruptSaveFile : KopainException
    {
        private NoteType _note;
        public NoteType Note
        {
            get
            {
                return _note;
            }
        }

        /// <summary>
        /// Used when the XML cannot be parsed; Note stays null because no single note is known to
        /// be at fault.
        /// </summary>
        internal CorruptSaveFile(XmlException exc)
            : base(String.Format("The Savefile seems corrupt by unknown reason."), exc)
        {
            this._note = null;
        }

        /// <summary>
        /// The message reads corruptNote.id, so the note passed in must not be null.
        /// </summary>
        internal CorruptSaveFile(NoteType corruptNote)
            : base(String.Format("The note {0} is corrupt.", corruptNote.id), null)
        {
            this._note = corruptNote;
        }
    }

    [Serializable]
    class CorruptSettingsFile : KopainException
    {
        internal CorruptSettingsFile(XmlException exc)
            : base(String.Format("The Setting file seems corrupt by unknown reason."), exc)
        {
        }
    }
    [Serializable]
    class TooManySimilarTitlesToExport : KopainException
    {
        private string _filename;
        public string Filename
        {
            get
            {
                return _filename;
            }
        }

        /// <summary>
        /// The message does not contain the file name; a handler gets it only through the Filename
        /// property.
        /// </summary>
        internal TooManySimilarTitlesToExport(string filename)
            : base("The export procedure can only handle a branch with so many Notes with the same Title", null)
        {
            _filename = filename;
        }
    }
}

/*
 * Loads a notes file into a NoteRoot object model, upgrading older file formats in place first,
 * and writes the model back. The constructor checks that the file's folder and the schema's folder
 * exist, loads the XML with the note schema attached, and runs Validate, which raises the version
 * one step at a time, saving the document after each step, until it validates the result against
 * the schema. The file is then read again and deserialized, and SetParent links every note to the
 * root and to its parent note.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Kopain
{
    class Savefile
    {
        private NoteRoot _doc;
        private string _filenamewpath;

        internal Savefile(string filename)
        {
            // Only folders are checked here; a missing file surfaces as FileNotFoundException from
            // Load and is wrapped below.
            if (!Directory.Exists(Path.GetDirectoryName(filename)))
            {
                throw new Exception.DirectoryWasNotFoundException(Path.GetDirectoryName(filename), null);
            }
            if (!Directory.Exists(Path.GetDirectoryName(Constant.NoteXSDFileNameWPath)))
            {
                throw new Exception.DirectoryWasNotFoundException(Path.GetDirectoryName(Constant.NoteXSDFileNameWPath), null);
            }

            this._filenamewpath = filename;
            var doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.Load(filename);
                doc.Schemas.Add(null, Constant.NoteXSDFileNameWPath);
                this.Validate(doc);
                // The document is not used further: deserializing reads the file again, which by
                // now holds any upgrade saved by Validate.
                doc = null;
                var deserializer = new XmlSerializer(typeof(NoteRoot));
                using (FileStream notefilestream = new FileStream(filename, FileMode.Open))
                {
                    this._doc = deserializer.Deserialize(notefilestream) as NoteRoot;
                    notefilestream.Close();
                }
            }
            catch (XmlException exc)
            {
                throw new Exception.CorruptSaveFile(exc);
            }
            catch(XmlSchemaValidationException)
            {
                throw;
            }
            catch (FileNotFoundException exc)
            {
                throw new Exception.FileWasNotFoundException(exc.FileName, exc);
            }
            // Top-level notes get a null parent.
            this.SetParent(null, this._doc.Note);
        }

        internal string FilenameWithPath
        {
            get { return this._filenamewpath; }
        }

        internal NoteRoot NoteRoot
        {
            get
            {
                return this._doc;
            }
        }

        internal void Save()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(NoteRoot));
            using (StreamWriter notefilestream = new StreamWriter(this.FilenameWithPath))
            {
                serializer.Serialize(notefilestream, this.NoteRoot);
                notefilestream.Close();
            }
        }

        /// <summary>
        /// Overwrites the save file with the serialized XmlDocument; Validate calls this after each
        /// version step.
        /// </summary>
        private void Save(XmlDocument doc)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(XmlDocument));
            using (StreamWriter notefilestream = new StreamWriter(this.FilenameWithPath))
            {
                serializer.Serialize(notefilestream, doc);
                notefilestream.Close();

            }
        }

        private void Validate(XmlDocument doc)
        {
            // A document without a version counts as version 0. Each case raises the version,
            // saves and recurses, so a version 0 file goes to 1, then to 2, and is then validated
            // against the schema, while any version above 1 is validated at once.
            int version = 0;
            if (NoteRoot.HasVersion(doc))
            {
                version = NoteRoot.GetVersion(doc);
            }

            switch (version)
            {
                case 0:
                    {
                        NoteRoot.SetVersion(doc, 1);
                        this.Save(doc);
                        this.Validate(doc);
                    }
                    break;
                case 1:
                    {
                        NoteRoot.SetVersion(doc, 2);
                        var list = NoteRoot.GetNotes(doc);
                        foreach (XmlElement item in list)
                        {
                            // The step to version 2 sets the cursor position attribute to 0 on
                            // each element GetNotes returns.
                            NoteType.SetCursorPositionAttribute(item, 0);
                        }
                        this.Save(doc);
                        this.Validate(doc);
                    }
                    break;
                default:
                    {
                        doc.Validate(null);
                    }
                    break;
            }
        }

        /// <summary>
        /// Recursive: each note gets the shared root and its parent, then its children are handled
        /// with it as their parent; a null array ends the branch.
        /// </summary>
        private void SetParent(NoteType parent, NoteType[] notes)
        {
            if (null == notes)
            {
                return;
            }
            foreach (var note in notes)
            {
                note.Root = this._doc;
                note.Parent = parent;
                this.SetParent(note, note.Note);
            }
        }
    }
}

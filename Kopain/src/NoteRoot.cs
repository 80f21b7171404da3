using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml;

namespace Kopain
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute ("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute ()]
    [System.Diagnostics.DebuggerStepThroughAttribute ()]
    [System.ComponentModel.DesignerCategoryAttribute ("code")]
    [System.Xml.Serialization.XmlTypeAttribute (AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute (Namespace = "", IsNullable = false)]
    public class NoteRoot
    {
        private const string _NoteElementName = "Note";
        private const string _NoteRootElementName = "NoteRoot";
        private const string _NoteRootVersionAttributeName = "version";
        private NoteType[] noteField;
        private string pathField;
        private int versionField;

        [System.Xml.Serialization.XmlElementAttribute (_NoteElementName)]
        public NoteType[] Note {
            get {
                return this.noteField;
            }
            set {
                this.noteField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute ()]
        public string path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute ()]
        public int version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }

        internal NoteType GetNoteByID (string id)
        {
            return GetNoteByID (id, Note);
        }
        private NoteType GetNoteByID (string id, NoteType[] notes)
        {
            if (null == notes) {
                return null;
            }
            foreach (NoteType note in notes) {
                if (id == note.id) {
                    return note;
                }
                NoteType foundNote = GetNoteByID (id, note.Note);
                if (null != foundNote) {
                    return foundNote;
                }
            }
            return null;
        }
        internal NoteType AddChild()
        {
            NoteType newNote = new NoteType();
            newNote.Set (this, null);
            if (null == Note) {
                Note = new NoteType[0];
            }
            List<NoteType> newNoteList = new List<NoteType> (Note);
            newNoteList.Add (newNote);
            Note = newNoteList.ToArray();
            return newNote;
        }
        internal void SetChildren (List<NoteType> children)
        {
            Note = children.ToArray();
        }
        internal List<NoteType> GetChildrenList()
        {
            if (null == Note) {
                return new List<NoteType> ();
            }
            return new List<NoteType> (Note);
        }
        internal List<NoteType> GetAllNotesDepthFirst ()
        {
            List<NoteType> noteList = new List<NoteType>();
            foreach (NoteType note in GetChildrenList()) {
                GetAllNotesDepthFirst (noteList, note);
            }
            return noteList;
        }
        internal string ToDebugString ()
        {
            int level = 0;
            string toDebugString = "<root>\n";
            foreach(NoteType note in GetChildrenList()) {
                toDebugString += note.ToDebugString (level + 1);
            }
            Debug.WriteLine (toDebugString);
            return toDebugString;
        }
        private void GetAllNotesDepthFirst (List<NoteType> noteList, NoteType note)
        {
            noteList.Add (note);
            if (null != note.Note) {
                foreach (NoteType subnote in note.Note) {
                    GetAllNotesDepthFirst (noteList, subnote);
                }
            }
        }
        internal static void CreateVersion (XmlDocument doc, int version)
        {
            GetCreateVersionElementAtttibute (doc).Value = version.ToString();
        }
        internal static List<XmlElement> GetNotes (XmlDocument doc)
        {
            return new List<XmlElement> (doc.SelectNodes ("//" + _NoteElementName).Cast<XmlElement>());
        }
        internal static int GetVersion (XmlDocument doc)
        {
            return int.Parse (GetVersionElementAttribute (doc).Value);
        }
        internal static bool HasVersion (XmlDocument doc)
        {
            return HasVersionElementAttribute (doc);
        }
        internal static void SetVersion (XmlDocument doc, int newVersion)
        {
            GetCreateVersionElementAtttibute (doc).Value = newVersion.ToString();
        }
        private static XmlAttribute GetCreateVersionElementAtttibute (XmlDocument doc)
        {
            return (HasVersionElementAttribute (doc)) ? GetVersionElementAttribute (doc)
                                                      : GetRootElement (doc).Attributes.Append (doc.CreateAttribute (_NoteRootVersionAttributeName));
        }
        private static XmlElement GetRootElement (XmlDocument doc)
        {
            return (XmlElement) doc.SelectSingleNode (_NoteRootElementName);
        }
        private static XmlAttribute GetVersionElementAttribute (XmlDocument doc)
        {
            return GetRootElement (doc).Attributes [_NoteRootVersionAttributeName];
        }
        private static bool HasVersionElementAttribute (XmlDocument doc)
        {
            if (null == GetRootElement (doc))
                return false;
            if (null == GetRootElement (doc).Attributes [_NoteRootVersionAttributeName])
                return false;
            return true;
        }
    }
}

namespace Kopain
{
using System;
using System.Xml.Serialization;
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class NoteType {

        private const string _NoteCursorpositionAttributeName =
            "cursorPosition";

        private string dataField;

        private NoteType[] noteField;

        private string titleField;

        private string fileField;

        private string idField;

        private bool visibleField;

        private int cursorPositionField;

        private NoteType _parent;

        private NoteRoot _root;

        public string Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Note")]
        public NoteType[] Note {
            get {
                return this.noteField;
            }
            set {
                this.noteField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string file {
            get {
                return this.fileField;
            }
            set {
                this.fileField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool visible {
            get {
                return this.visibleField;
            }
            set {
                this.visibleField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int cursorPosition {
            get {
                return this.cursorPositionField;
            }
            set {
                this.cursorPositionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public NoteType Parent {
            get {
                return this._parent;
            }
            set {
                this._parent = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public NoteRoot Root {
            get {
                return this._root;
            }
            set {
                this._root = value;
            }
        }
        
        internal string FileWithPath(NoteRoot root) {
            if (string.IsNullOrEmpty(
                System.IO.Path.GetDirectoryName(this.fileField))) {
                return root.path + this.fileField;
            }
            else {
                return this.fileField;
            }
        }

        internal NoteType this[ string id ] {
            get {
                foreach (NoteType note in Note) {
                    if (id == note.id) {
                        return note;
                    }
                }
                throw new ArgumentOutOfRangeException("id", id,
                    "The id was not found.");
            }
        }
        
        internal void Set(NoteRoot root, NoteType parent) {
            id = Guid.NewGuid().ToString();
            file = "";
            Data = "";
            title = "new note";
            Root = root;
            Parent = parent;
        }

        internal NoteType AddSibling() {
            NoteType result;
            if (null == _parent)
            {
                result = _root.AddChild();
            }
            else
            {
                result = _parent.AddChild();
            }
            // The new note goes right after this one, where the tree shows it.
            System.Collections.Generic.List<NoteType> siblings = GetSiblingsList();
            siblings.Remove(result);
            siblings.Insert(GetIndex() + 1, result);
            SetSiblings(siblings);
            return result;
        }

        internal NoteType AddChild()
        {
            NoteType result = new NoteType();
            result.Set(_root, this);
            if (null == Note) { Note = new NoteType[0]; }
            System.Collections.Generic.List<NoteType> notes =
                   new System.Collections.Generic.List<NoteType>(Note);
            notes.Add(result);
            Note = notes.ToArray();
            return result;
        }

        internal void Delete()
        {
            NoteType p = Parent;
            if (null == p)
            {
                DeleteTopmostNote();
            }
            else
            {
                p.DeleteChildNote(this);
            }
        }

        internal void Move(MoveDirection direction)
        {
            System.Collections.Generic.List<NoteType> siblings;
            switch (direction)
            {
                case MoveDirection.Up:
                    siblings = GetSiblingsList();
                    ELRIREL.Templates.List.ListHelper.MoveLeft(siblings, this);
                    SetSiblings(siblings);
                    break;
                case MoveDirection.Down:
                    siblings = GetSiblingsList();
                    ELRIREL.Templates.List.ListHelper.MoveRight(siblings, this);
                    SetSiblings(siblings);
                    break;
                case MoveDirection.Left:
                    if (IsTopmost())
                    {
                        throw new Exception.IllegalDirection(direction);
                    }
                    NoteType g = Parent.Parent;
                    NoteType p = Parent;
                    System.Collections.Generic.List<NoteType> parentSiblings =
                        p.GetSiblingsList();
                    siblings = GetSiblingsList();
                    siblings.Remove(this);
                    SetSiblings(siblings);
                    Parent = g;
                    parentSiblings.Insert(p.GetIndex() + 1, this);
                    if (null == Parent)
                    {
                        Root.SetChildren(parentSiblings);
                    }
                    else
                    {
                        g.SetChildren(parentSiblings);
                    }
                    break;
                case MoveDirection.Right:
                    if (IsFirstSibling())
                    {
                        throw new Exception.IllegalDirection(direction);
                    }
                    NoteType siblingBefore = GetSiblings()[GetIndex() - 1];
                    System.Collections.Generic.List<NoteType> children =
                        siblingBefore.GetChildrenList();
                    siblings = GetSiblingsList();
                    siblings.Remove(this);
                    SetSiblings(siblings);
                    Parent = siblingBefore;
                    children.Add(this);
                    siblingBefore.SetChildren(children);
                    break;
            }
        }

        private bool IsFirstSibling()
        {
            return 0 == GetIndex();
        }

        internal bool IsTopmost()
        {
            return null == Parent;
        }
        
        internal void SetSiblings(
            System.Collections.Generic.List<NoteType> siblings)
        {
            if (IsTopmost())
            {
                Root.Note = siblings.ToArray();
            }
            else
            {
                Parent.Note = siblings.ToArray();
            }
        }

        internal void SetChildren(
            System.Collections.Generic.List<NoteType> children)
        {
            Note = children.ToArray();
        }
        
        internal NoteType[] GetSiblings()
        {
            if (IsTopmost())
            {
                return Root.Note;
            }
            else
            {
                return Parent.Note;
            }
        }

        internal System.Collections.Generic.List<NoteType> GetSiblingsList()
        {
            return new System.Collections.Generic.List<NoteType>(GetSiblings());
        }

        internal System.Collections.Generic.List<NoteType> GetChildrenList()
        {
            if (null == Note)
            {
                return new System.Collections.Generic.List<NoteType>();
            }
            else
            {
                return new System.Collections.Generic.List<NoteType>(Note);
            }
        }

        internal string ToDebugString(int indentLevel)
        {
            string result = ELRIREL.String.Helper.Space(4 * indentLevel) +
                this.title + "\n";
            foreach (NoteType child in GetChildrenList())
            {
                result += child.ToDebugString(indentLevel + 1);
            }
            return result;
        }

        private int GetIndex() {
            System.Collections.Generic.List<NoteType> list =
                GetSiblingsList();
            for (int index = 0; index < list.Count; index++)
            {
                if (this == list[index]) { return index; }
            }
            throw new ApplicationException(
                "Internal error.  The Note doesn't seem to be in any " +
                "collection.");
        }
        
        private void DeleteTopmostNote()
        {
            System.Collections.Generic.List<NoteType> notes =
                new System.Collections.Generic.List<NoteType>(Root.Note);
            notes.Remove(this);
            Root.Note = notes.ToArray();
        }

        private void DeleteChildNote(NoteType note)
        {
            System.Collections.Generic.List<NoteType> notes =
                new System.Collections.Generic.List<NoteType>(Note);
            notes.Remove(note);
            noteField = notes.ToArray();
        }

        internal static void SetCursorPositionAttribute(
                System.Xml.XmlElement element, int cursorPosition) {
            System.Xml.XmlAttribute attribute = GetCursorPositionAttribute(
                element);
            if (null == attribute) {
                attribute = element.Attributes.Append(
                    element.OwnerDocument.CreateAttribute(
                        _NoteCursorpositionAttributeName));
            }
            attribute.Value = cursorPosition.ToString();
        }

        private static System.Xml.XmlAttribute GetCursorPositionAttribute(
                System.Xml.XmlElement element) {
            if (element.HasAttribute(_NoteCursorpositionAttributeName)) {
                return element.Attributes[_NoteCursorpositionAttributeName];
            }
            return null;
        }

        internal enum MoveDirection {
            Up,
            Down,
            Left,
            Right
        }

}}

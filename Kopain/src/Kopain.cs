namespace Kopain {
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class Setting {
        
        private FileType[] mRUField;
        
        private string newFileTemplateField;
        
        private string backupTemplateField;
        
        private string backupMatchField;
        
        private int backupFilesToKeepField;
        
        private KeyActionTypes keyActionField;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("File", IsNullable=false)]
        public FileType[] MRU {
            get {
                return this.mRUField;
            }
            set {
                this.mRUField = value;
            }
        }
        
        public string NewFileTemplate {
            get {
                return this.newFileTemplateField;
            }
            set {
                this.newFileTemplateField = value;
            }
        }
        
        public string BackupTemplate {
            get {
                return this.backupTemplateField;
            }
            set {
                this.backupTemplateField = value;
            }
        }
        
        public string BackupMatch {
            get {
                return this.backupMatchField;
            }
            set {
                this.backupMatchField = value;
            }
        }
        
        public int BackupFilesToKeep {
            get {
                return this.backupFilesToKeepField;
            }
            set {
                this.backupFilesToKeepField = value;
            }
        }
        
        public KeyActionTypes KeyAction {
            get {
                return this.keyActionField;
            }
            set {
                this.keyActionField = value;
            }
        }
        
        internal void AddMRUFile (string filename)
        {
            MRU = ELRIREL.Templates.Array.ArrayHelper.Delete (MRU, filename,
                                                           delegate (FileType file, string fname)
                                                           { return file.Name == fname; });
            MRU = ELRIREL.Templates.Array.ArrayHelper.Prepend (MRU, new FileType (filename));
        }
        internal void DeleteMRUFile (string filename)
        {
            MRU = ELRIREL.Templates.Array.ArrayHelper.Delete (MRU, filename,
                                                           delegate(FileType file, string fname)
                                                           { return file.Name == fname; });
        }
        internal bool HasMRUFile (string filename)
        {
            if (null == filename) {
                throw new ArgumentNullException ("filename", "There must be a file name to look for.");
            }
            System.Collections.Generic.List<FileType> fileList = new System.Collections.Generic.List<FileType> (MRU);
            FileType foundFile = fileList.Find (delegate (FileType file) { return file.Name == filename; });
            return null != foundFile;
        }
        internal string GetLastUsedMRUFile()
        {
            return (MRU.Length < 1) ? null : MRU[0].Name;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FileType {
        private string nameField;
        internal FileType() { }
        internal FileType (string name)
        {
            Set (name);
        }
        internal void Set (string name)
        {
            this.nameField = name;
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class KeyActionTypes {
        
        private KeyActionTypesEsc escField;
        
        private bool escFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public KeyActionTypesEsc Esc {
            get {
                return this.escField;
            }
            set {
                this.escField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EscSpecified {
            get {
                return this.escFieldSpecified;
            }
            set {
                this.escFieldSpecified = value;
            }
        }
    }
}

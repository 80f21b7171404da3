namespace ELRIREL.Prospect.FileSystem.XmlDoc {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://tempuri.org/FileSystem.xsd")]
    [System.Xml.Serialization.XmlRootAttribute("Root", Namespace="http://tempuri.org/FileSystem.xsd", IsNullable=false)]
    public class DirectoryType {
        
        private DirectoryType[] directoryField;
        
        private FileType[] fileField;
        
        private string nameField;
        
        private string pathField;
        
        private string relPathField;
        
        private string relParentPathField;

        [System.Xml.Serialization.XmlElementAttribute("Directory")]
        public DirectoryType[] Directory {
            get {
                return this.directoryField;
            }
            set {
                this.directoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("File")]
        public FileType[] File {
            get {
                return this.fileField;
            }
            set {
                this.fileField = value;
            }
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RelPath {
            get {
                return this.relPathField;
            }
            set {
                this.relPathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RelParentPath {
            get {
                return this.relParentPathField;
            }
            set {
                this.relParentPathField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://tempuri.org/FileSystem.xsd")]
    public class FileType {
        
        private string nameField;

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
}

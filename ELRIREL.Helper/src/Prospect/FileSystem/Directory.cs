/*
 * Walks directory trees on disk recursively to list subdirectory paths, compare two trees by their
 * relative paths, copy a tree through a file filter, and describe a tree as XML. SubPathesAsXml
 * and its private recursive helper build a Root element holding nested Directory elements with
 * absolute and root-relative paths; FilesAsXml then adds File children, and the sorted-list
 * methods read such a document back. GetParentPath and GetBottomDirectory do the path string work
 * that the XML builder and the copy rely on.
 */
using System;
using System.Collections.Generic;

using ELRIREL.Templates.List;
using ELRIREL.Prospect.XML;
using System.IO;
using System.Xml;

namespace ELRIREL.Prospect.FileSystem
{
    public class Directory
    {
        public class Element
        {
            public const string DirectoryName = "Directory";
            public const string FileName      = "File";
            public const string RootName      = "Root";
        }

        public class Attribute
        {
            public const string NameName = "Name";
            public const string RelPathName = "RelPath";
            public const string RelParentPathName = "RelParentPath";
            public const string PathName = "Path";
        }

        #region Methods

        /// <summary>
        /// Both trees are listed in full, each entry has the base full path cut off its front, and
        /// the sorted relative lists are handed to ListHelper.Difference, which fills the three out
        /// lists. The result is true only when nothing is one-sided and the shared count equals the
        /// number of subdirectories under path1. The cut is by string length, so both inputs should
        /// be written alike as to a trailing separator: C:\a gives \x for C:\a\x, while C:\a\ gives
        /// x.
        /// </summary>
        public static bool ComparePathes(string path1, string path2, out List<string> isInBoth, out List<string> pathesOnlyIn1, out List<string> pathesOnlyIn2)
        {           
            string fullPath1 = System.IO.Path.GetFullPath(path1);
            List<string> ret11 = SubPathesAsList(fullPath1);
            List<string> ret12 = ListHelper.Apply<string, string>(ret11, delegate(string s) { return s.Substring(fullPath1.Length); });
            ret12.Sort();            
            string fullPath2 = System.IO.Path.GetFullPath(path2);
            List<string> ret21 = SubPathesAsList(fullPath2);
            List<string> ret22 = ListHelper.Apply<string, string>(ret21, delegate(string s) { return s.Substring(fullPath2.Length); });
            ret22.Sort();
            ListHelper.Difference<string>(ret12, ret22, out isInBoth, out pathesOnlyIn1, out pathesOnlyIn2);

            return (isInBoth.Count == ret11.Count) && (0 == pathesOnlyIn1.Count) && (0 == pathesOnlyIn2.Count);
        }


        public static void CopyDirectory(string sourcePath, string destPath, string fileSearchPattern)
        {
            if (!System.IO.Directory.Exists(sourcePath))
            {
                throw new System.ApplicationException("The source path does not exist.  This exception type will change in the future.");
            }

            if (!System.IO.Directory.Exists(destPath))
            {
                System.IO.Directory.CreateDirectory(destPath);
            }
            string[] files;
            // xcopy files
            files = System.IO.Directory.GetFiles(sourcePath, fileSearchPattern, System.IO.SearchOption.TopDirectoryOnly);
            foreach (string file in files)
            {
                System.IO.File.Copy(file, System.IO.Path.Combine(destPath, Path.GetFileName(file)));
            }


            // Every subdirectory is recursed into under its own name, so the pattern applies at
            // each level and a directory with no matching files is still created.
            files = System.IO.Directory.GetDirectories(sourcePath);
            foreach (string f in files)
            {
                CopyDirectory(f, System.IO.Path.Combine(destPath, GetBottomDirectory(f)), fileSearchPattern);
            }
        }

        /// <summary>
        /// Builds the directory XML, then lists the files of each Directory element by reading its
        /// Path attribute from disk again. The Root element is not matched by //Directory, so files
        /// lying directly in basepath get no File element.
        /// </summary>
        public static XmlDocument FilesAsXml(string basepath)
        {
            XmlDocument doc = SubPathesAsXml(basepath);

            XmlNodeList dirNodes = doc.SelectNodes(String.Format("//Directory"));
            foreach (XmlNode node in dirNodes)
            {
                string path = node.Attributes["Path"].Value;
                List<string> files = new List<string>(System.IO.Directory.GetFiles(path));
                foreach (string f in files)
                {
                    XmlNode newNode = node.AppendChild(node.OwnerDocument.CreateElement("File"));
                    newNode.Attributes.Append(doc.CreateAttribute("Name")).Value = Path.GetFileName(f);
                }
            }

            return doc;
        }

        
        /// <summary>
        /// Parent\Child\ --> Child
        /// </summary>
        public static string GetBottomDirectory(string directory)
        {
            // Trailing separators are dropped first: C:\Parent\Child\ becomes C:\Parent\Child and
            // gives Child; on Windows C:\ becomes C:, which equals its own root and gives an empty
            // string. A name with no separator is returned unchanged.
            directory = directory.TrimEnd(System.IO.Path.DirectorySeparatorChar);
            if (System.IO.Path.IsPathRooted(directory))
            {
                if (System.IO.Path.GetPathRoot(directory) == directory )
                {
                    return "";
                }
            }
            if (directory.Contains(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                string[] p = directory.Split(System.IO.Path.DirectorySeparatorChar);
                return p[p.Length - 1];
            }
            else
            {
                return directory;
            }
        }

        public static string GetParentPath(string path)
        {
            if (null == path)
            {
                throw new ArgumentNullException("path", "The path was null.");
            }
            if ("" == path)
            {
                throw new ArgumentException("The path was empty.", "path");
            }
            // A root has no parent and throws. Otherwise trailing separators are trimmed, the text
            // from the last separator on is cut, and one separator is appended: C:\a\b\ gives
            // C:\a\. A path that has no separator left after trimming makes Substring throw
            // ArgumentOutOfRangeException.
            if (Path.GetPathRoot(path) == path)
            {
                throw new ELRIREL.Prospect.Exception.RootMissesParentException(path);
            }
            path = path.TrimEnd(System.IO.Path.DirectorySeparatorChar);

            path = path.Substring(0, path.LastIndexOf(System.IO.Path.DirectorySeparatorChar));

            return path + System.IO.Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// With deep set, every Directory element in the document is taken; otherwise only the
        /// Directory children of the document element. Both are ordered by their Name attribute
        /// with the culture-aware String.Compare.
        /// </summary>
        public static List<XmlNode> GetSortedDirectoryList(XmlDocument doc, bool deep)
        {
            List<XmlNode> unsortedList = new List<XmlNode>();
            if(deep)
            {
                foreach (XmlNode dir in doc.SelectNodes(String.Format("//{0}", Directory.Element.DirectoryName)))
                {
                    unsortedList.Add(dir);
                }
            }
            else
            {
                foreach (XmlNode dir in doc.DocumentElement.SelectNodes(Directory.Element.DirectoryName))
                {
                    unsortedList.Add(dir);
                }
            }

            List<XmlNode> sortedList =
                ELRIREL.Templates.List.ListHelper.Sorted<XmlNode>(unsortedList, delegate(XmlNode node1, XmlNode node2)
                {
                    return String.Compare(node1.Attributes["Name"].Value, node2.Attributes["Name"].Value);
                });

            return sortedList;
        }

        public static List<XmlNode> GetSortedFileList(XmlDocument doc)
        {
            List<XmlNode> unsortedList = new List<XmlNode>();
            // Takes File elements from all levels into one list, so files of the same name in
            // different directories end up next to each other.
            foreach (XmlNode file in doc.SelectNodes(String.Format("//File")))
            {
                unsortedList.Add(file);
            }
            unsortedList = ELRIREL.Templates.List.ListHelper.Sorted<XmlNode>(unsortedList, delegate(XmlNode node1, XmlNode node2)
            {
                return String.Compare(node1.Attributes["Name"].Value, node2.Attributes["Name"].Value);
            });
            return unsortedList;
        }

        /// <summary>
        /// Returns every subdirectory below path, but not path itself, in depth-first order: each
        /// directory is followed at once by all of its descendants, e.g. a\b, a\b\c, a\d.
        /// </summary>
        public static List<string> SubPathesAsList(string path)
        {
            List<string> result = new List<string>();

            List<string> ret1 = ELRIREL.Templates.List.ListHelper.ConvertToList<string>(System.IO.Directory.GetDirectories(path));
            foreach (string s in ret1)
            {
                result.Add(s);
                ListHelper.Append<string>(result, SubPathesAsList(s));
            }
            return result;
        }

        public static XmlDocument SubPathesAsXml(string path)
        {
            XmlDocument doc = new XmlDocument();
            XmlNode node = doc.AppendChild(doc.CreateElement("Root"));
            XMLHelper.AddAttribute(node, "Path", path);
            foreach (string p in System.IO.Directory.GetDirectories(path))
            {
                node.AppendChild(SubPathesAsXmlElement(node, path, p));
            }

            return doc;
        }

        /// <summary>
        /// node only supplies the owner document; the caller appends the returned element. For
        /// rootPath C:\r and path C:\r\x\y this writes Name y, RelPath \x\y and RelParentPath \x\,
        /// the GetParentPath result with the root prefix cut off; a direct child C:\r\x gets
        /// RelParentPath \.
        /// </summary>
        private static XmlElement SubPathesAsXmlElement(XmlNode node, string rootPath, string path)
        {
            XmlElement child = node.OwnerDocument.CreateElement("Directory");
            XMLHelper.AddAttribute(child, "Name", path.Split(Path.DirectorySeparatorChar)[path.Split(Path.DirectorySeparatorChar).Length-1]);
            XMLHelper.AddAttribute(child, "Path", path);
            XMLHelper.AddAttribute(child, "RelPath", path.Substring(rootPath.Length));
            XMLHelper.AddAttribute(child, "RelParentPath", GetParentPath(path).Substring(rootPath.Length));

            foreach (string p in System.IO.Directory.GetDirectories(path))
            {
                child.AppendChild(SubPathesAsXmlElement(child, rootPath, p));
            }
            
            return child;
        }
        #endregion
    }
}

/*
 * Compares two XML documents element by element and reports the outcome as a new document. Each
 * element is recorded as an Element that keeps its name, attributes, leading text and the chain of
 * its ancestors, from which an XPath is built that matches on local names and attribute values.
 * Compare looks every such XPath up in both documents, sorts the paths into equal, one-sided and
 * differing lists, and rebuilds each list as a copied element tree under the matching section of
 * EmptyResult. Small public helpers add attributes and text and find the sections and the root
 * element.
 */
using System;
using System.Collections.Generic;

using System.IO;
using System.Xml;
using ELRIREL.Exception;
using ELRIREL.Prospect.Exception;
using ELRIREL.Templates.List;
using System.Diagnostics;

namespace ELRIREL.Prospect.XML
{
    public class XMLHelper
    {
        #region Classes

        /// <summary>
        /// Holds the name and value strings read from an attribute when an Element is recorded, so
        /// later edits to the source document do not change them.
        /// </summary>
        private class Attribute
        {
            #region Constructor

            internal Attribute(XmlAttribute attribute)
            {
                _name = attribute.Name;
                _value = attribute.Value;
            }

            #endregion

            #region Properties

            internal string Name
            {
                get { return _name; }
            }

            internal string Value
            {
                get { return _value; }
            }

            #endregion

            #region Fields

            private string _name;
            private string _value;

            #endregion
        }

        private class AttributeList : List<Attribute>
        {
            internal AttributeList(XmlAttributeCollection attributeColl)
            {
                foreach (XmlAttribute xmlAttribute in attributeColl)
                {
                    // A namespace declaration is no attribute to XPath, so it is left out.
                    if ("http://www.w3.org/2000/xmlns/" != xmlAttribute.NamespaceURI)
                    {
                        this.Add(xmlAttribute);
                    }
                }
            }

            internal void Add(XmlAttribute attr)
            {
                base.Add(new Attribute(attr));
            }

            internal string ToString()
            {
                List<string> result = new List<string>();

                foreach (Attribute attr in this)
                {
                    // Each attribute becomes an XPath predicate on its local name, e.g. name id and
                    // value 7 gives [@*[local-name()='id']='7']; a value holding a single quote is
                    // joined by concat(), as XPath has no escape for it.
                    string value = attr.Value.Contains("'") ? "concat('" + attr.Value.Replace("'", "', \"'\", '") + "')" : "'" + attr.Value + "'";
                    // The local name is the part after the first colon, or the whole name when
                    // IndexOf returns -1, so x:id and id give the same predicate.
                    result.Add(String.Format("[@*[local-name()='{0}']={1}]", attr.Name.Substring(attr.Name.IndexOf(':') + 1), value));
                }

                return ListHelper.Join(result);
            }
        }

        private class Element
        {
            #region Constructors

            /// <summary>
            /// The text is kept only when the first child is a text node; an element that starts
            /// with a child element, or has no children, keeps a null value. _path holds the
            /// ancestors from the document element down to the parent, so it is empty for the
            /// document element.
            /// </summary>
            internal Element(XmlNode node)
            {
                _elementName = node.Name;

                if (node.HasChildNodes
                    && XmlNodeType.Text == node.FirstChild.NodeType)
                {
                    _value = node.FirstChild.InnerText;
                }
                
                _path = ElementsForNode(node.ParentNode);
                
                _attributes = new AttributeList(node.Attributes);
            }

            #endregion

            #region Properties

            /// <summary>
            /// Returns a new list of the ancestors followed by this element, so index i is the
            /// ancestor at depth i and the last entry is the element itself.
            /// </summary>
            internal ElementList Path
            {
                get
                {
                    ElementList result = new ElementList();
                    foreach (Element e in _path)
                    {
                        result.Add(e);
                    }
                    result.Add(this);

                    return result;
                }
            }

            internal string Value
            {
                get { return _value; }
            }

            #endregion

            #region Methods

            /// <summary>
            /// Appends copies of the ancestors from firstIndex on, each under the one before, then
            /// a copy of this element under the deepest: with ancestors r, a, b and firstIndex 1,
            /// node gets a, a gets b, and b gets the copy. node must belong to a document, since
            /// its OwnerDocument creates the copies.
            /// </summary>
            internal void CreateElementTreeFromPathIndex(int firstIndex, XmlNode node)
            {
                XmlNode next = node;

                for (int i = firstIndex; i < _path.Count; i++)
                {
                    Element element = _path[i];

                    next = next.AppendChild(element.CreateElement(node.OwnerDocument));
                }
                next.AppendChild(this.CreateElement(node.OwnerDocument));                
            }

            /// <summary>
            /// The XPath step matches the local name, so elements in a namespace are found too.
            /// </summary>
            internal string ToString()
            {
                return String.Format("*[local-name()='{0}']{1}", _elementName.Substring(_elementName.IndexOf(':') + 1), _attributes.ToString());
            }

            internal string ToXPath()
            {
                if (0 == _path.Count)
                {
                    return this.ToString();
                }
                else
                {
                    return String.Format("{0}/{1}", _path.ToString(), this.ToString());
                }
            }

            #endregion

            #region Helpers

            /// <summary>
            /// Copies the qualified name, every recorded attribute and the text, if any; child
            /// elements are not copied.
            /// </summary>
            private XmlElement CreateElement(XmlDocument doc)
            {
                XmlElement element = doc.CreateElement(_elementName);
                foreach(Attribute attr in _attributes)
                {
                    element.Attributes.Append(doc.CreateAttribute(attr.Name)).Value = attr.Value; 
                }
                if (null != _value)
                {
                    AddText(element, _value);
                }
                return element;
            }

            /// <summary>
            /// Climbs until the document node, which yields an empty list, and puts the higher
            /// ancestors in front, so the result runs from the document element down to node. Each
            /// step builds an Element, which in turn records its own ancestors.
            /// </summary>
            private static ElementList ElementsForNode(XmlNode node)
            {
                if (null == node.ParentNode)
                {
                    return new ElementList();
                }
                
                ElementList result = new ElementList();
                result.Add(node);
                ElementList childList = ElementsForNode(node.ParentNode);
                result.InsertFirst(childList);

                return result;
            }

            private static void AddText(XmlElement elem, string value)
            {
                XmlDocument doc = elem.OwnerDocument;
                
                elem.AppendChild(doc.CreateTextNode(value));
            }

            #endregion

            #region Fields

            private AttributeList _attributes;
            private string _elementName;
            private ElementList _path;
            private string _value;

            #endregion
        }

        /// <summary>
        /// A list of Elements which describes the path to an element,
        /// which is empty if the element is the root element.
        /// </summary>
        private class ElementList : List<Element>
        {
            internal void Add(ElementList lst)
            {
                foreach (Element elem in lst)
                {
                    this.Add(elem);
                }
            }

            internal void Add(XmlNode node)
            {
                this.Add(new Element(node));
            }

            /// <summary>
            /// Inserting from the last item to the first at index 0 keeps the order of lst in
            /// front: this [c] with lst [a, b] becomes [b, c], then [a, b, c].
            /// </summary>
            internal void InsertFirst(ElementList lst)
            {
                for (int i = lst.Count - 1; i >= 0; i--)
                {
                    this.Insert(0, lst[i]);
                }
            }

            /// <summary>
            /// Joins the XPath steps of all entries with '/', which forms the ancestor part of
            /// ToXPath.
            /// </summary>
            internal string ToString()
            {
                return ListHelper.Join(ListHelper.Apply<string, Element>(this, delegate(Element elem) { return elem.ToString(); }), '/');
            }

            /// <summary>
            /// For each element, every step of its Path is searched below root by that step's full
            /// XPath. A step found once is reused; when none is found, the missing part is built
            /// under root for the first step, or under the single match of the step before, after
            /// which the later steps are found. Shared ancestors are thus merged, so two elements
            /// under r end up below one copy of r.
            /// </summary>
            internal void CreateElementTree(System.Xml.XmlNode root)
            {
                foreach (Element e in this)
                {
                    for (int i = 0; i < e.Path.Count; i++)
                    {
                        XmlNodeList innerNodeList = root.SelectNodes(e.Path[i].ToXPath());

                        if (1 == innerNodeList.Count)
                        {
                        }
                        else if (0 == innerNodeList.Count)
                        {
                            XmlNode foundNode = root;

                            if (0 != i)
                            {
                                foundNode = root.SelectSingleNode(e.Path[i-1].ToXPath());
                            }

                            e.CreateElementTreeFromPathIndex(i, foundNode);
                        }
                        else
                        {
                            throw new ELRIREL.Exception.NotImplementedException("More than one hit is not yet implemented.");
                        }
                    }
                }
            }

            /// <summary>
            /// Returns a new list of count entries starting at index; GetRange throws when the
            /// range lies outside the list.
            /// </summary>
            private ElementList Range(int index, int count)
            {
                ElementList result = new ElementList();
                List<Element> l = this.GetRange(index, count);
                foreach (Element e in l)
                {
                    result.Add(e);
                }

                return result;
            }
        }

        #endregion

        /// <summary>
        /// Names of the result document's root element and of its five sections, which the
        /// Get*Element methods look up by the path root/section.
        /// </summary>
        public const string RootElementName = "LIUSXML";

        public const string EqualElementName = "Equal";

        public const string FirstOnlyElementName = "FirstOnly";

        public const string SecondOnlyElementName = "SecondOnly";

        public const string FirstDiffElementName = "FirstDiff";

        public const string SecondDiffElementName = "SecondDiff";

        /// <summary>
        /// Each read builds a new document, so each Compare call gets its own empty result.
        /// </summary>
        public static XmlDocument EmptyResult
        {
            get
            {
                XmlDocument result = new XmlDocument();
                // doc -<> Root
                XmlNode node = result.AppendChild(result.CreateElement(RootElementName));
                node.AppendChild(result.CreateElement(EqualElementName));
                node.AppendChild(result.CreateElement(FirstOnlyElementName));
                node.AppendChild(result.CreateElement(SecondOnlyElementName));
                node.AppendChild(result.CreateElement(FirstDiffElementName));
                node.AppendChild(result.CreateElement(SecondDiffElementName));
                
                return result;
            }
        }

        /// <summary>
        /// node must be an element in a document, as its OwnerDocument creates the attribute;
        /// Append replaces an attribute of the same name already on the node.
        /// </summary>
        public static XmlAttribute AddAttribute(XmlNode node, string key, string value)
        {
            return node.Attributes.Append(CreateAttribute(node.OwnerDocument, key, value));
        }

        public static XmlNode AddText(XmlNode node, string text)
        {
            return node.AppendChild(node.OwnerDocument.CreateTextNode(text));
        }

        /// <summary>
        /// Compares doc1 against doc2.
        /// hence:
        /// - If a query in doc1 does not appear in doc2, this query will appear in FirstOnly.
        /// - If a query in doc2 does not appear in doc1, this query will appear in SecondOnly.
        /// - If a query appears once in both and the texts match, this query will appear in Equal.
        /// - If a query appears once in both but the texts differ, this query will appear in FirstDiff and SecondDiff.
        /// 
        /// Note, that the order of the elements in the lists can be different.
        /// </summary>
        public static XmlDocument Compare(XmlDocument doc1, XmlDocument doc2)
        {
            if (null == doc1)
            {
                throw new ArgumentNullException("doc1");
            }
            if (null == doc2)
            {
                throw new ArgumentNullException("doc2");
            }

            // The document elements are compared; a leading declaration or comment is passed over.
            string rootElementName1 = XMLHelper.GetRootElement(doc1).Name;
            string rootElementName2 = XMLHelper.GetRootElement(doc2).Name;
            if (rootElementName1 != rootElementName2)
            {
                throw new DifferentRootElementNamesException(rootElementName1, rootElementName2);
            }

            // Each pass fills its own five lists: the doc1 pass walks the elements of doc1, and
            // the doc2 pass walks the elements of doc2 with the node lists swapped, so its
            // one-sided slot lands in secondOnlyElementList.
            ElementList firstOnlyElementList = new ElementList();
            ElementList firstSecondOnlyElementList = new ElementList();
            ElementList equalElementList = new ElementList();
            ElementList firstDiffElementList = new ElementList();
            ElementList firstCountDiffElementList = new ElementList();

            ElementList secondOnlyElementList = new ElementList();
            ElementList secondFirstOnlyElementList = new ElementList();
            ElementList secondEqualElementList = new ElementList();
            ElementList secondDiffElementList = new ElementList();
            ElementList secondCountDiffElementList = new ElementList();

            // Every element of each document, in document order, each carrying what it needs to
            // build its XPath.
            List<Element> pathes1 = RecurseThrough(doc1);
            List<Element> pathes2 = RecurseThrough(doc2);

            foreach (Element path in pathes1)
            {
                // Both documents are queried with the same XPath, so an element counts as present
                // in both when an element with the same names and attributes along its whole
                // ancestor chain exists, wherever it sits among its siblings.
                XmlNodeList nodes1 = doc1.SelectNodes(path.ToXPath());
                XmlNodeList nodes2 = doc2.SelectNodes(path.ToXPath());

                Compare(nodes1, nodes2, path, equalElementList, firstOnlyElementList, firstSecondOnlyElementList, firstDiffElementList, firstCountDiffElementList);
            }

            foreach (Element path in pathes2)
            {
                XmlNodeList nodes1 = doc1.SelectNodes(path.ToXPath());
                XmlNodeList nodes2 = doc2.SelectNodes(path.ToXPath());

                Compare(nodes2, nodes1, path, secondEqualElementList, secondOnlyElementList, secondFirstOnlyElementList, secondDiffElementList, secondCountDiffElementList);
            }


            // Each path matches at least its own node in the document it came from, so the slot
            // for a path missing there is never filled in either pass.
            Debug.Assert(0 == firstSecondOnlyElementList.Count, "Due to how we loop and call the Compare method secondOnly should never get any data.");
            Debug.Assert(0 == secondFirstOnlyElementList.Count, "Due to how we loop and call the Compare method secondOnly should never get any data.");
            // Different counts have no place in the result, so they throw in every build.
            if (0 != firstCountDiffElementList.Count || 0 != secondCountDiffElementList.Count)
            {
                throw new ELRIREL.Exception.NotImplementedException("We do not know how to handle different counts.  Resolve when situation arises.");
            }
            // A pair found once in each document is classified in both passes, so the equal and
            // diff lists of the two passes match in size; only the first pass's equal list goes
            // into the result.
            Debug.Assert(firstDiffElementList.Count == secondDiffElementList.Count, "The diffs count must be same in both, otherwise the algorithm is wrong.");
            Debug.Assert(equalElementList.Count == secondEqualElementList.Count, "The equal match must be same in both, otherwise the algorithm is wrong.");
            
            // XML result in the format:
            // <Root>
            //  <Equal>
            //    <Element>
            //  <FirstOnly>
            //    <Element>
            //  <SecondOnly>
            //    <Element>
            //  <FirstDiff>
            //    <Element>
            //  <SecondDiff>
            //    <Element>

            XmlDocument result = XMLHelper.EmptyResult;

            // Worked case: doc1 <r><a>1</a></r> and doc2 <r><a>2</a></r>. r has no leading text in
            // either, so both TextOf calls give null and r is equal; a is found once in each, with
            // 1 and 2. The result holds Equal/r, FirstDiff/r/a with 1 and SecondDiff/r/a with 2,
            // each diff copy carrying the text of its own document.
            equalElementList.CreateElementTree(XMLHelper.GetEqualElement(result));
            firstOnlyElementList.CreateElementTree(XMLHelper.GetFirstOnlyElement(result));
            secondOnlyElementList.CreateElementTree(XMLHelper.GetSecondOnlyElement(result));
            firstDiffElementList.CreateElementTree(XMLHelper.GetFirstDiffElement(result));
            secondDiffElementList.CreateElementTree(XMLHelper.GetSecondDiffElement(result));

            return result;
        }

        public static System.Xml.XmlAttribute CreateAttribute(System.Xml.XmlDocument doc, string name, string value)
        {
            XmlAttribute attr = doc.CreateAttribute(name);
            attr.Value = value;
            return attr;
        }

        /// <summary>
        /// Returns null when the document lacks this section, as with one not built by EmptyResult.
        /// </summary>
        public static System.Xml.XmlElement GetEqualElement(System.Xml.XmlDocument doc)
        {
            return (System.Xml.XmlElement)doc.SelectSingleNode(String.Format("{0}/{1}", RootElementName, EqualElementName));
        }

        public static System.Xml.XmlElement GetFirstOnlyElement(System.Xml.XmlDocument doc)
        {
            return (System.Xml.XmlElement)doc.SelectSingleNode(String.Format("{0}/{1}", RootElementName, FirstOnlyElementName));
        }

        public static System.Xml.XmlElement GetSecondOnlyElement(System.Xml.XmlDocument doc)
        {
            return (System.Xml.XmlElement)doc.SelectSingleNode(String.Format("{0}/{1}", RootElementName, SecondOnlyElementName));
        }

        public static System.Xml.XmlElement GetFirstDiffElement(System.Xml.XmlDocument doc)
        {
            return (System.Xml.XmlElement)doc.SelectSingleNode(String.Format("{0}/{1}", RootElementName, FirstDiffElementName));
        }

        public static System.Xml.XmlElement GetSecondDiffElement(System.Xml.XmlDocument doc)
        {
            return (System.Xml.XmlElement)doc.SelectSingleNode(String.Format("{0}/{1}", RootElementName, SecondDiffElementName));
        }

        public static System.Xml.XmlElement GetRootElement(XmlDocument doc)
        {
            if (null == doc)
            {
                throw new ArgumentNullException("doc", "There must be an xml document to have a root.");
            }

            // A document with no element yet throws RootElementMissingException instead of
            // returning null.
            if(null == doc.DocumentElement)
            {
                throw new RootElementMissingException();
            }
            return doc.DocumentElement;
        }

        public static System.Xml.XmlElement GetRootElement(XmlElement elem)
        {
            if (null == elem)
            {
                throw new ArgumentNullException("elem", "There must be an xml element to have a root.");
            }
            XmlNode node = elem;
            // An element not attached to a document tree ends at a node that is not the document,
            // and the cast below throws InvalidCastException.
            while (null != node.ParentNode)
            {
                node = node.ParentNode;
            }
            // Climbs to the document node and returns its document element.
            return ((XmlDocument)node).DocumentElement;
        }

        #region Helpers

        /// <summary>
        /// The checks run in order: no match in the first list, no match in the second, different
        /// counts, then one match each, where the leading texts decide between equal and differing.
        /// Equal counts above one, such as two identical &lt;a/&gt; siblings in both documents,
        /// throw ApplicationException.
        /// </summary>
        private static void Compare(XmlNodeList doc1Nodes, XmlNodeList doc2Nodes, Element path, XMLHelper.ElementList equalElementList, XMLHelper.ElementList firstOnlyElementList, XMLHelper.ElementList secondOnlyElementList, XMLHelper.ElementList valueDiffersElementList, XMLHelper.ElementList countDiffersElementList)
        {
            if (0 == doc1Nodes.Count)
            {
                secondOnlyElementList.Add(path);
            }
            else if (0 == doc2Nodes.Count)
            {
                firstOnlyElementList.Add(path);
            }
            else if (doc1Nodes.Count != doc2Nodes.Count)
            {
                countDiffersElementList.Add(path);
            }
            else if (1 == doc1Nodes.Count && 1 == doc2Nodes.Count)
            {
                // TextOf gives null for an element without leading text, and two nulls compare
                // equal, so matched container elements land in the equal list.
                if (XMLHelper.TextOf(doc1Nodes[0]) == XMLHelper.TextOf(doc2Nodes[0]))
                {
                    equalElementList.Add(path);
                }
                else
                {
                    valueDiffersElementList.Add(path);
                }
            }
            else
            {
                throw new ApplicationException("not handled 2");
            }
        }

        /// <summary>
        /// Only a first child of type Text counts; a CDATA section or a child element in first
        /// place counts as no text.
        /// </summary>
        private static bool HasText(XmlNode node)
        {
            return (node.HasChildNodes && XmlNodeType.Text == node.ChildNodes[0].NodeType);
        }

        private static ElementList RecurseThrough(XmlDocument doc)
        {
            // Starts at the document element, the same node GetRootElement uses.
            return RecursesThrough(doc.DocumentElement);
        }

        /// <summary>
        /// Returns the node and all its element descendants in document order, each parent before
        /// its children: &lt;r&gt;&lt;a/&gt;&lt;b&gt;&lt;c/&gt;&lt;/b&gt;&lt;/r&gt; gives r, a, b,
        /// c. Text, comment and other non-element children are passed over.
        /// </summary>
        private static ElementList RecursesThrough(XmlNode node)
        {
            ElementList result = new ElementList();
            result.Add(node);

            foreach (XmlNode childNode in node.ChildNodes)
            {
                if (XmlNodeType.Element == childNode.NodeType)
                {
                    result.Add(RecursesThrough(childNode));
                }
            }

            return result;
        }

        /// <summary>
        /// Returns only the value of the leading text node, so text that follows a child element is
        /// ignored.
        /// </summary>
        private static string TextOf(XmlNode node)
        {
            if(XMLHelper.HasText(node))
            {                
                return node.ChildNodes[0].Value;
            }
            return null;
        }

        #endregion
    }
}

/*
 * Checks helper classes of the ELRIREL library on small cases with written-out results. It covers
 * array and list helpers, tuples and database values, a tree built from paths, string helpers,
 * copying and comparing folders, running a command under a time limit, and comparing two XML
 * documents. The folder test writes to temporary folders. The command test calls /bin/echo,
 * /usr/bin/seq and /bin/sleep, so it needs a system that has them.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;
using ELRIREL.Collection;
using ELRIREL.DB;
using ELRIREL.Hierarchy;
using ELRIREL.Prospect.FileSystem;
using ELRIREL.Prospect.XML;
using ELRIREL.Templates.Array;
using ELRIREL.Templates.List;
using ELRIREL.Templates.Tuple;
using Xunit;
using Folder = ELRIREL.Prospect.FileSystem.Directory;
using StringHelper = ELRIREL.String.Helper;

namespace KopainTests
{
    public class LibraryTests
    {
        [Fact]
        public void Arrays()
        {
            // Prepending 1 to {2, 3} gives {1, 2, 3}, and appending 4 gives {1, 2, 3, 4}. In that
            // array, 3 sits at index 2.
            int[] numbers = ArrayHelper.Append(ArrayHelper.Prepend(new[] { 2, 3 }, 1), 4);
            Assert.Equal(new[] { 1, 2, 3, 4 }, numbers);
            Assert.True(ArrayHelper.Contains(numbers, 3));
            Assert.False(ArrayHelper.Contains(numbers, 5));
            Assert.Equal(2, ArrayHelper.IndexOf<int>(numbers, 3, (a, b) => a == b));
            // With the two-type-argument IndexOf, a value that matches nothing throws rather than
            // returning an index.
            Assert.Throws<System.ArgumentOutOfRangeException>(() => ArrayHelper.IndexOf<int, int>(numbers, 5, (a, b) => a == b));
            // Delete removes every equal element, here each 2. The overload with a function
            // removes each string whose first character equals 'a'.
            Assert.Equal(new[] { 1, 3 }, ArrayHelper.Delete(new[] { 2, 1, 2, 3, 2 }, 2));
            Assert.Equal(new[] { "b" }, ArrayHelper.Delete(new[] { "a", "b", "a" }, 'a', (s, c) => s[0] == c));
            Assert.Equal(new[] { 2, 4 }, ArrayHelper.KeepByFunction(numbers, i => 0 == i % 2));
            Assert.Equal(new[] { "1", "2", "3", "4" }, ArrayHelper.Apply<string, int>(numbers, i => i.ToString()));
            Assert.Equal(4, ArrayHelper.GetLast(numbers));
            // An empty array gives the element type's default, 0 for int.
            Assert.Equal(0, ArrayHelper.GetLast(new int[0]));
        }

        [Fact]
        public void Lists()
        {
            var list = new List<int> { 3, 1 };
            // Append changes list in place, from {3, 1} to {3, 1, 2}, and later lines build on
            // that.
            ListHelper.Append(list, new List<int> { 2 });
            Assert.Equal(new[] { 6, 2, 4 }, ListHelper.Apply<int, int>(list, i => 2 * i));
            // Concatenate returns a new list and leaves list at {3, 1, 2}. Sorted also returns a
            // copy, since Copy below still yields {3, 1, 2}.
            Assert.Equal(new[] { 3, 1, 2, 5 }, ListHelper.Concatenate(list, new List<int> { 5 }));
            Assert.Equal(new[] { 1, 2, 3 }, ListHelper.Sorted(list));
            // A null array converts to a null list.
            Assert.Null(ListHelper.ConvertToList<int>((int[])null));
            var copy = ListHelper.ConvertToList(new[] { 9 });
            // Copy replaces what copy held: {9} becomes {3, 1, 2}.
            ListHelper.Copy(list, copy);
            Assert.Equal(new[] { 3, 1, 2 }, copy);
            List<int> inBoth, onlyInFirst, onlyInLast;
            // Duplicates count on their own: both 1s of the first list land in inBoth, though the
            // second list has only one 1.
            ListHelper.Difference(new List<int> { 1, 1, 2 }, new List<int> { 1, 3 }, out inBoth, out onlyInFirst, out onlyInLast);
            Assert.Equal(new[] { 1, 1 }, inBoth);
            Assert.Equal(new[] { 2 }, onlyInFirst);
            Assert.Equal(new[] { 3 }, onlyInLast);
            Assert.Equal("a,b,c", ListHelper.Join(new List<string> { "a", "b", "c" }, ','));
            Assert.Equal("", ListHelper.Join(new List<string>()));
            Assert.Equal(new[] { 3 }, ListHelper.KeepByFunction(list, i => i > 2));
            // Each element of {3, 1, 2} is checked against {2, 3}: 3 yes, 1 no, 2 yes.
            Assert.Equal(new[] { true, false, true }, ListHelper.Match(list, new List<int> { 2, 3 }));
            ListHelper.MoveLeft(list, 2);
            ListHelper.MoveRight(list, 3);
            ListHelper.MoveLeft(list, 2);
            Assert.Equal(new[] { 2, 3, 1 }, list);
            // 2 + 3 + 1 gives 6. With the seed "x" the sum becomes "x231". An empty list with no
            // seed throws.
            Assert.Equal(6, ListHelper.Reduce(list, (a, b) => a + b));
            Assert.Equal("x231", ListHelper.Reduce<string, int>(list, (s, i) => s + i, "x"));
            Assert.Throws<ELRIREL.Exception.NotImplementedException>(() => ListHelper.Reduce(new List<int>(), (a, b) => a + b));
            var words = new List<string> { "a", "b", "a" };
            ListHelper.RemoveDuplicates(words);
            // The last occurrence is kept, so {"a", "b", "a"} becomes {"b", "a"}.
            Assert.Equal(new[] { "b", "a" }, words);
            string first = "x", second = "y";
            ListHelper.Swap(ref first, ref second);
            Assert.Equal("yx", first + second);
            // Vee applies the function to each pair of neighbours: (1, 4) gives 3 and (4, 9) gives
            // 5. VeeRecursive repeats this down to one value: (3, 5) gives 2. An empty list
            // throws.
            Assert.Equal(new[] { 3, 5 }, ListHelper.Vee<int, int>(new List<int> { 1, 4, 9 }, (a, b) => b - a));
            Assert.Equal(2, ListHelper.VeeRecursive(new List<int> { 1, 4, 9 }, (a, b) => b - a));
            Assert.Throws<ELRIREL.Exception.NotImplementedException>(() => ListHelper.VeeRecursive(new List<int>(), (a, b) => b - a));
            var headTail = new HeadTailList<int>(new[] { 1, 2, 3 });
            Assert.Equal(1, headTail.Head());
            // The tail of {1, 2, 3} equals a list built from {2, 3}.
            Assert.True(new HeadTailList<int>(new[] { 2, 3 }).Equals(headTail.Tail()));
            Assert.Null(new HeadTailList<int>(1).Tail());
        }

        [Fact]
        public void TuplesAndDBValues()
        {
            var tuple = new TupleSimilar<string>("a", "b");
            tuple.Swap();
            Assert.Equal("ba", tuple.First + tuple.Last);
            var value = new DBValue<string>("a");
            // A DBValue counts as updated only after its value has been set since construction.
            // Revert restores "a", and SetNull also counts as an update. Reading Value after
            // SetNull throws. A default value and one built from null both start out not updated.
            Assert.False(value.IsUpdated());
            value.Value = "b";
            Assert.True(value.IsUpdated());
            value.Revert();
            Assert.Equal("a", value.Value);
            value.SetNull();
            Assert.True(value.IsNull() && value.IsUpdated());
            Assert.Throws<System.NullReferenceException>(() => value.Value);
            Assert.False(new DBValue<int>().IsUpdated());
            var none = new DBValue<string>(null);
            Assert.True(none.IsNull() && !none.IsUpdated());
        }

        [Fact]
        public void TreeCreateSharesPrefixes()
        {
            // The repeated "A/B/1" is merged, so the top holds A and B, A holds B and C, and that
            // B holds only 1 and 2.
            var tree = Tree.Create(new List<string> { "A/B/1", "A/B/2", "A/C", "B/5", "A/B/1" }, '/');
            Assert.Equal(2, tree.Count);
            Assert.Equal("A", tree[0].Value);
            Assert.Equal(2, tree[0].SubNodes.Count);
            Assert.Equal("2", tree[0].SubNodes[0].SubNodes[1].Value);
            Assert.Equal(2, tree[0].SubNodes[0].SubNodes.Count);
            Assert.Equal("5", tree[1].SubNodes[0].Value);
        }

        [Fact]
        public void StringsAndCollections()
        {
            Assert.Equal("ab", StringHelper.Left("abc", 2));
            // A count past the length returns the whole string.
            Assert.Equal("abc", StringHelper.Left("abc", 5));
            Assert.Equal("bc", StringHelper.Right("abc", 2));
            Assert.True(StringHelper.Starts("abc", "ab") && StringHelper.Ends("abc", "bc"));
            // An empty prefix or suffix counts as no match.
            Assert.False(StringHelper.Starts("abc", "") || StringHelper.Ends("abc", "") || StringHelper.Ends("abc", "b"));
            Assert.Equal("c", StringHelper.RemoveLeft("abc", "ab"));
            // Only a leading match is removed, so "b" inside "abc" leaves the string as it was.
            Assert.Equal("abc", StringHelper.RemoveLeft("abc", "b"));
            // "abcde" splits into pieces of 2, and the last piece is shorter. A size of 0 throws
            // an ArgumentException, and a null string throws an ArgumentNullException.
            Assert.Equal(new[] { "ab", "cd", "e" }, StringHelper.Split("abcde", 2));
            Assert.Throws<System.ArgumentException>(() => StringHelper.Split("a", 0));
            Assert.Throws<System.ArgumentNullException>(() => StringHelper.Left(null, 1));
            Assert.Equal("   ", StringHelper.Space(3));
            Assert.Equal("ababab", StringHelper.Characters("ab", 3));
            var strings = new ELRIRELStringCollection(new[] { "a", "b", "a" });
            // As with the list helper, the last occurrence is kept.
            strings.RemoveDuplicates();
            Assert.Equal(new[] { "b", "a" }, ELRIRELStringCollection.ConvertToList(strings));
            var integers = new IntegerCollection();
            integers.Add(4);
            Assert.Equal(4, integers[0]);
        }

        [Fact]
        public void FoldersAreCopiedComparedAndListed()
        {
            string source = Helpers.NewFolder();
            System.IO.Directory.CreateDirectory(Path.Combine(source, "x", "y"));
            System.IO.Directory.CreateDirectory(Path.Combine(source, "a"));
            File.WriteAllText(Path.Combine(source, "x", "f.txt"), "f");
            string target = Path.Combine(Helpers.NewFolder(), "copy");
            // source holds the folders a, x and x/y and the file x/f.txt. The target folder "copy"
            // does not exist beforehand, and the copy creates it with the whole tree.
            Folder.CopyDirectory(source, target, "*");
            Assert.Equal("f", File.ReadAllText(Path.Combine(target, "x", "f.txt")));
            List<string> inBoth, onlyInSource, onlyInTarget;
            // The comparison is true while both sides hold the same subfolders. After "new" is
            // added to the target, it is false, and the path is reported relative to the target
            // with a leading slash.
            Assert.True(Folder.ComparePathes(source, target, out inBoth, out onlyInSource, out onlyInTarget));
            System.IO.Directory.CreateDirectory(Path.Combine(target, "new"));
            Assert.False(Folder.ComparePathes(source, target, out inBoth, out onlyInSource, out onlyInTarget));
            Assert.Equal(new[] { "/new" }, onlyInTarget);
            XmlDocument doc = Folder.FilesAsXml(source);
            // The Name values come back sorted. With true the list includes the nested y, and with
            // false only a and x.
            Assert.Equal(new[] { "a", "x", "y" }, Names(Folder.GetSortedDirectoryList(doc, true)));
            Assert.Equal(new[] { "a", "x" }, Names(Folder.GetSortedDirectoryList(doc, false)));
            // The file list reaches into x, because the top of source holds no file.
            Assert.Equal(new[] { "f.txt" }, Names(Folder.GetSortedFileList(doc)));
            // The trailing slash is ignored when picking the last folder. The parent path keeps
            // its own trailing slash.
            Assert.Equal("c", Folder.GetBottomDirectory("/a/b/c/"));
            Assert.Equal("/a/b/", Folder.GetParentPath("/a/b/c"));
        }

        static List<string> Names(List<XmlNode> nodes)
        {
            return ListHelper.Apply<string, XmlNode>(nodes, node => node.Attributes["Name"].Value);
        }

        [Fact]
        public void CommandRunReturnsOutputWithinTheLimit()
        {
            // echo ends its output with a newline, and the output is returned with it.
            Assert.Equal("hi\n", Command.Run("/bin/echo", "hi", 5000));
            // The run happens on a task with a 30-second wait, so a run that never returns fails
            // the test instead of blocking it.
            var output = System.Threading.Tasks.Task.Run(() => Command.Run("/usr/bin/seq", "1 200000", 20000));
            Assert.True(output.Wait(30000));
            // The output ends with a newline, so splitting gives 200001 parts, one of them empty
            // after the last line.
            Assert.Equal(200000, output.Result.Split('\n').Length - 1);
            var watch = Stopwatch.StartNew();
            // sleep would take 5 s against a 1 s limit. The stopwatch checks that the timeout
            // arrives near the limit, not once the program has ended.
            Assert.Throws<ELRIREL.Prospect.Exception.TimeoutException>(() => Command.Run("/bin/sleep", "5", 1000));
            Assert.True(watch.ElapsedMilliseconds < 4000);
        }

        static XmlDocument Xml(string text)
        {
            var doc = new XmlDocument();
            doc.LoadXml(text);
            return doc;
        }

        [Fact]
        public void XmlCompareSortsElementsIntoSections()
        {
            // The result's root holds one section per kind: a is under Equal, c under FirstOnly, d
            // under SecondOnly, and b under FirstDiff with 2 and under SecondDiff with 3, each
            // inside a copy of r.
            XmlDocument result = XMLHelper.Compare(Xml("<?xml version=\"1.0\"?><r><a>1</a><b>2</b><c/></r>"), Xml("<r><a>1</a><b>3</b><d/></r>"));
            Assert.Equal("1", result.SelectSingleNode("LIUSXML/Equal/r/a").InnerText);
            Assert.NotNull(result.SelectSingleNode("LIUSXML/FirstOnly/r/c"));
            Assert.NotNull(result.SelectSingleNode("LIUSXML/SecondOnly/r/d"));
            Assert.Equal("2", result.SelectSingleNode("LIUSXML/FirstDiff/r/b").InnerText);
            Assert.Equal("3", result.SelectSingleNode("LIUSXML/SecondDiff/r/b").InnerText);
            // Both inputs use the default namespace urn:x, yet an XPath without a prefix finds r/a
            // in the result, so the result's elements carry no namespace. The attribute value
            // holds an apostrophe and is matched inside double quotes.
            result = XMLHelper.Compare(Xml("<r xmlns=\"urn:x\"><a n=\"it's\">1</a></r>"), Xml("<r xmlns=\"urn:x\"><a n=\"it's\">2</a></r>"));
            Assert.Equal("1", result.SelectSingleNode("LIUSXML/FirstDiff/r/a[@n=\"it's\"]").InnerText);
            // A repeated sibling element throws, and so do root elements with different names and
            // a document without a root element.
            Assert.Throws<ELRIREL.Exception.NotImplementedException>(() => XMLHelper.Compare(Xml("<r><a/><a/></r>"), Xml("<r><a/></r>")));
            Assert.Throws<ELRIREL.Prospect.Exception.DifferentRootElementNamesException>(() => XMLHelper.Compare(Xml("<r/>"), Xml("<s/>")));
            Assert.Throws<ELRIREL.Prospect.Exception.RootElementMissingException>(() => XMLHelper.Compare(new XmlDocument(), Xml("<s/>")));
        }
    }
}

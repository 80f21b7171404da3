using System;
using System.Collections.Generic;

using ELRIREL.Templates.Hierarchy;

namespace ELRIREL.Hierarchy
{
    /// <summary>
    /// Helps to create trees from lists of strings.
    /// Only small lists.
    /// Returns SimpleNodeCollections.
    /// </summary>
    public class Tree
    {
        #region Methods

        /// <summary>
        /// Creates a Hierarchy from a list of strings
        /// with a certain separator character, i.e.,
        /// 
        /// Input:
        /// Lst: A/B/1
        /// Lst: A/B/2
        /// Lst: A/B/2/c
        /// Lst: A/B/4
        /// Lst: A/B/3
        /// Lst: A/C/5
        /// Lst: A/C/6
        /// Lst: A/C/7
        /// Lst: A/C/8
        /// Lst: A/C/9
        /// Lst: B/5
        /// Lst: B/6
        /// 
        /// will return a tree containing:
        /// Tree: ROOT
        /// Tree:     A
        /// Tree:         B
        /// Tree:             1
        /// Tree:             2
        /// Tree:                 c
        /// Tree:             4
        /// Tree:             3
        /// Tree:         C
        /// Tree:             5
        /// Tree:             6
        /// Tree:             7
        /// Tree:             8
        /// Tree:             9
        /// Tree:     B
        /// Tree:         5
        /// Tree:         6
        /// 
        /// on the root node of the SimpleNodeCollection.
        /// </summary>
        public static SimpleNodeCollection<string> Create(List<string> lst, char separator)
        {
            // Note, that the root node is a dummy node in two respects:
            // The value string is set to "ROOT" to make debugging easier
            // The node returned in the node collection SubNodes.
            SimpleNode<string> rootNode = new SimpleNode<string>("ROOT", null);

            // Each string becomes one path from the root; an empty list returns the root's empty
            // sub-node collection.
            foreach (string s in lst)
            {
                // An empty segment, as in "A//B" or a trailing separator, stays in the list and
                // becomes a node with an empty value.
                List<string> subValues = new List<string>(s.Split(separator));

                // Every path restarts at the root, so shared prefixes such as A/B reuse the nodes
                // created by earlier strings.
                SimpleNode<string> currNode = rootNode;

                foreach (string subValue in subValues)
                {
                    // Descends into the child with this value, creating it when absent, so
                    // duplicate strings add no new nodes.
                    currNode = currNode.GetSetSubNodeByValue(subValue);
                }
            }

            // The dummy root itself is not returned; callers receive its children, here A and B.
            return rootNode.SubNodes;
        }
        #endregion // Methods
    }
}

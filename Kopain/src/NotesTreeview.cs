/*
 * Tree view of notes in which each tree node carries its NoteType in Tag, and its operations
 * change the note model and the tree together: adding, deleting and moving a node call the
 * matching NoteRoot or NoteType method and then update the tree nodes. ConstructTree builds the
 * tree recursively from a note array, and a depth-first flattening of the tree drives stepping to
 * the next or previous visible node and reporting each note's visibility. Before any selection
 * change, OnBeforeBeforeSelect is raised with the previously accepted node, so subscribers can
 * cancel the change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ELRIREL.Hierarchy;
using ELRIREL.Templates.Tuple;

namespace Kopain
{
    class NotesTreeview : TreeView
    {
        #region Event handler
        /// <summary>
        /// Last node whose selection was not cancelled; null until the first accepted selection,
        /// and neither ClearTree nor removing a node resets it.
        /// </summary>
        private TreeNode _previousSelectedNode = null;

        internal delegate void BeforeBeforeSelectDelegate(TreeNode previousNode, TreeViewCancelEventArgs eventArgsNextNode);

        /// <summary>
        /// Multicast delegate behind the OnBeforeBeforeSelect event; it stays null while no handler
        /// is attached.
        /// </summary>
        private BeforeBeforeSelectDelegate onBeforeBeforeSelectMethods;

        /// <summary>
        /// Solves the problem the beforeSelect event had.
        /// THE PROBLEM: If the select of the node fails back in beforeSelect, the node gets edit mode !???
        /// WHEN DID IT OCCUR: The allowSelectChange delegate fails with NoSelectionException
        /// SOLUTION: Reset the Selected nodes of the tree to the previous note if the selection failed.
        /// </summary>
        internal event BeforeBeforeSelectDelegate OnBeforeBeforeSelect
        {
            add { onBeforeBeforeSelectMethods += value; }
            remove { onBeforeBeforeSelectMethods -= value; }
        }

        /// <summary>
        /// Solves the problem the beforeSelect event had. Uses the OnBeforeBeforeSelect event to firstly notice all who need to know before the select should occur.
        /// </summary>
        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            // Subscribers run before base.OnBeforeSelect, so a cancel they set on e is already in
            // place when the ordinary BeforeSelect handlers run.
            if (null == _previousSelectedNode)
            {
                Raise_OnBeforeBeforeSelect(null, e);
            }
            else
            {
                Raise_OnBeforeBeforeSelect(_previousSelectedNode, e);
            }
            base.OnBeforeSelect(e);
            // A cancelled selection leaves the field on the node still shown as selected.
            if (!e.Cancel)
            {
                _previousSelectedNode = e.Node;
            }
        }
        #endregion

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
        }

        internal TreeNode AddChildToActiveNode(NoteRoot noteRoot)
        {
            NoteType noteType = null;
            TreeNode treeNode = null;
            // With nothing selected, the new note becomes a child of the root and its node is
            // appended at the top level; otherwise it is appended under the selected node. The
            // node key is the note id and its text is the title.
            if (null == this.SelectedNode)
            {
                noteType = noteRoot.AddChild();
                treeNode = this.Nodes.Add(noteType.id, noteType.title);
            }
            else
            {
                var note = NotesTreeview.GetNote(this.SelectedNode);
                noteType = note.AddChild();
                treeNode = this.SelectedNode.Nodes.Add(noteType.id, noteType.title);
            }
            treeNode.Tag = noteType;
            return treeNode;
        }

        internal TreeNode AddSiblingToActiveNode(NoteRoot noteRoot)
        {
            NoteType noteType = null;
            TreeNode treeNode = null;
            if (null == this.SelectedNode)
            {
                noteType = noteRoot.AddChild();
                treeNode = this.Nodes.Add(noteType.id, noteType.title);
            }
            else
            {
                var note = NotesTreeview.GetNote(this.SelectedNode);
                noteType = note.AddSibling();
                // Top-level nodes have no Parent, so their new sibling goes into the tree's own
                // collection; either way it lands right after the selected node, e.g. a selection
                // at index 2 gives a new node at index 3.
                if (this.IsTopmost(this.SelectedNode))
                {
                    treeNode = this.Nodes.Insert(this.SelectedNode.Index + 1, noteType.id, noteType.title);
                }
                else
                {
                    treeNode = this.SelectedNode.Parent.Nodes.Insert(this.SelectedNode.Index + 1, noteType.id, noteType.title);
                }
            }
            treeNode.Tag = noteType;
            return treeNode;
        }

        internal void ClearTree()
        {
            this.Nodes.Clear();
        }

        internal void ConstructTree(NoteType[] notes)
        {
            this.ConstructSubTree(this.Nodes, notes);
        }

        internal void DeleteActiveNode(NoteRoot noteRoot)
        {
            if (null == this.SelectedNode)
            {
                return;
            }
            else
            {
                // The note is deleted from the model before its tree node is removed.
                var note = NotesTreeview.GetNote(this.SelectedNode);
                note.Delete();
                this.SelectedNode.Remove();
            }
        }

        internal TreeNode GetNextVisibleNode()
        {
            var nodesDepthFirst = this.GetAllNodesDepthFirst();
            // If no node matches the selection, the index stays 0 and the search starts after the
            // first node.
            int indexOfSelectedNode = 0;
            for (int i = 0; i < nodesDepthFirst.Count; ++i)
            {
                if (this.SelectedNode == nodesDepthFirst[i])
                {
                    indexOfSelectedNode = i;
                }
            }
            if (indexOfSelectedNode < nodesDepthFirst.Count)
            {
                // Returns the first visible node after the selection in depth-first order; when no
                // later node is visible, the selection itself is returned, which may be null.
                for (int i = indexOfSelectedNode + 1; i < nodesDepthFirst.Count; ++i)
                {
                    if (nodesDepthFirst[i].IsVisible)
                    {
                        return nodesDepthFirst[i];
                    }
                }
            }
            return this.SelectedNode;
        }

        /// <summary>
        /// Return the NoteType for the given node
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        internal static NoteType GetNote(TreeNode node)
        {
            // Direct cast: a Tag that is not a NoteType throws InvalidCastException, and a null
            // Tag yields null.
            return (NoteType)node.Tag;
        }

        internal TreeNode GetPreviousVisibleNode()
        {
            var nodesDepthFirst = this.GetAllNodesDepthFirst();
            int indexOfSelectedNode = 0;
            for (int i = 0; i < nodesDepthFirst.Count; ++i)
            {
                if (this.SelectedNode == nodesDepthFirst[i])
                {
                    indexOfSelectedNode = i;
                }
            }
            // At index 0, or with no selection, the backward search is skipped and SelectedNode is
            // returned unchanged.
            if (1 <= indexOfSelectedNode)
            {
                for (int i = (indexOfSelectedNode - 1); 0 <= i; --i)
                {
                    if (nodesDepthFirst[i].IsVisible)
                    {
                        return nodesDepthFirst[i];
                    }
                }
            }
            return this.SelectedNode;
        }

        internal NoteType GetSelectedNote()
        {
            // Requires a selected node; with none, GetNote reads Tag of null and throws
            // NullReferenceException.
            return NotesTreeview.GetNote(this.SelectedNode);
        }

        /// <summary>
        /// Gets the Nodes of the parent of the node
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        internal TreeNodeCollection GetSiblings(TreeNode node)
        {
            // Top-level nodes have no parent node, so their siblings are the tree's root
            // collection.
            if (this.IsTopmost(node))
            {
                return this.Nodes;
            }
            else
            {
                return node.Parent.Nodes;
            }
        }

        internal List<ELRIREL.Templates.Tuple.Tuple<bool, NoteType>> GetVisibleStatusOfNodes()
        {
            var visibilityOfNodes = new List<ELRIREL.Templates.Tuple.Tuple<bool, NoteType>>();
            // Entries follow the depth-first order of the tree, so entry 0 is the first top-level
            // node and each node comes before its children.
            foreach (TreeNode node in this.GetAllNodesDepthFirst())
            {
                visibilityOfNodes.Add(new ELRIREL.Templates.Tuple.Tuple<bool, NoteType>(node.IsVisible, NotesTreeview.GetNote(node)));
            }
            return visibilityOfNodes;
        }

        internal bool IsFirstSibling(TreeNode node)
        {
            return 0 == node.Index;
        }

        internal bool IsLastSibling(TreeNode node)
        {
            // For the only node in its collection, index 0 equals Count - 1, so it counts as both
            // first and last sibling.
            return node.Index == this.GetSiblings(node).Count - 1;
        }

        internal bool IsTopmost(TreeNode node)
        {
            return null == node.Parent;
        }

        internal void MoveActiveNode(MoveDirection direction)
        {
            if (null == this.SelectedNode)
            {
                return;
            }

            this.MoveNode(this.SelectedNode, direction);
        }

        /// <summary>
        /// With a single top-level node that has no children, nothing can move, so the method does
        /// nothing. The selection is cleared while the node is removed and reinserted, and is set
        /// again afterwards. A blocked move returns before that and keeps the selection.
        /// </summary>
        internal void MoveNode(TreeNode node, MoveDirection direction)
        {
            if (1 == this.Nodes.Count && 0 == this.Nodes[0].Nodes.Count)
            {
            }
            else
            {
                // Each case checks whether the move is possible and returns early if not, leaving
                // the selection and the model untouched.
                int indexForSwapingInParents;
                TreeNodeCollection parentNodeCollection;
                switch (direction)
                {
                    case MoveDirection.Up:
                        {
                            //Überprüfung ob node unverschiebbar ist und ggf. Abbruch der Aktion
                            if (this.IsFirstSibling(node))
                            {
                                return;
                            }
                            // The index is saved before Remove, which detaches the node; inserting
                            // at the old index - 1 puts it before its former previous sibling,
                            // e.g. from index 3 to 2.
                            indexForSwapingInParents = node.Index;
                            parentNodeCollection = this.GetSiblings(node);
                            this.SelectedNode = null;
                            node.Remove();
                            parentNodeCollection.Insert(indexForSwapingInParents - 1, node);
                        }
                        break;
                    case MoveDirection.Down:
                        //Überprüfung ob node unverschiebbar ist und ggf. Abbruch der Aktion
                        {
                            if (this.IsLastSibling(node))
                            {
                                return;
                            }
                            indexForSwapingInParents = node.Index;
                            parentNodeCollection = this.GetSiblings(node);
                            this.SelectedNode = null;
                            node.Remove();
                            // After Remove the later siblings shift down by one, so inserting at
                            // the old index + 1 places the node after the sibling that followed
                            // it: with A, B, C, moving B leaves A, C and gives A, C, B.
                            parentNodeCollection.Insert(indexForSwapingInParents + 1, node);
                        }
                        break;
                    case MoveDirection.Left:
                        //Überprüfung ob node unverschiebbar ist und ggf. Abbruch der Aktion
                        {
                            if (this.IsTopmost(node))
                            {
                                return;
                            }
                            // The node leaves its parent and becomes that parent's next sibling,
                            // in the grandparent's collection or at the top level; e.g. a child of
                            // the node at index 1 is inserted at index 2.
                            parentNodeCollection = node.Parent.Parent == null ? this.Nodes : node.Parent.Parent.Nodes;
                            int indexInNode = node.Parent.Index;
                            this.SelectedNode = null;
                            node.Remove();
                            parentNodeCollection.Insert(indexInNode + 1, node);
                        }
                        break;
                    case MoveDirection.Right:
                        //Überprüfung ob node unverschiebbar ist und ggf. Abbruch der Aktion
                        {
                            if (this.IsFirstSibling(node))
                            {
                                return;
                            }
                            int indexInParent = node.Index;
                            // The node becomes the last child of its previous sibling; e.g. the
                            // node at index 2 is appended after the existing children of the node
                            // at index 1.
                            var newParent = this.GetSiblings(node)[indexInParent - 1];
                            this.SelectedNode = null;
                            node.Remove();
                            newParent.Nodes.Add(node);
                        }
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("direction", direction, "The direction is not implemented.");
                }
                // The model is moved only after the tree changed, with the direction translated to
                // NoteType's enum, and the moved node is selected again.
                NotesTreeview.GetNote(node).Move(this.TranslateToNoteTypeDirection(direction));
                this.SelectedNode = node;
            }
        }

        internal void SetModeToChangeName()
        {
            // Requires a selected node, and BeginEdit needs label editing to be enabled on the
            // tree.
            this.SelectedNode.BeginEdit();
        }

        internal void UpdateSelectedNodeTitle()
        {
            // Reads the title from the model, so the note must be updated before this call.
            this.SelectedNode.Text = NotesTreeview.GetNote(this.SelectedNode).title;
        }

        private void ConstructSubTree(TreeNodeCollection collNodes, NoteType[] lstNotes)
        {
            // A note without children has a null Note array, which ends the recursion for that
            // branch.
            if (null == lstNotes)
            {
                return;
            }
            foreach (NoteType note in lstNotes)
            {
                var newNode = collNodes.Add(note.id, note.title);
                if (note.visible)
                {
                    //Ensure that the node is visible
                    newNode.EnsureVisible();
                }
                newNode.Tag = note;
                if (null == note.Note)
                {
                    continue;
                }
                this.ConstructSubTree(newNode.Nodes, note.Note);
            }
        }

        private List<TreeNode> ConvertToList(TreeNodeCollection collNodes)
        {
            var retVal = new List<TreeNode>();
            foreach (TreeNode node in collNodes)
            {
                retVal.Add(node);
            }
            return retVal;
        }

        /// <summary>
        /// Directions of the tree view, converted to NoteType.MoveDirection before the model is
        /// updated.
        /// </summary>
        internal enum MoveDirection
        {
            Up,
            Down,
            Left,
            Right
        }

        /// <summary>
        /// Pre-order walk: each node is added before its children, so A with children A1 and A2,
        /// followed by B, gives A, A1, A2, B.
        /// </summary>
        private List<TreeNode> GetAllNodesDepthFirst()
        {
            List<TreeNode> retVal = new List<TreeNode>();
            foreach (TreeNode node in this.Nodes)
            {
                this.GetAllNodesDepthFirst(retVal, node);
            }
            return retVal;
        }

        private void GetAllNodesDepthFirst(List<TreeNode> nodeList, TreeNode node)
        {
            nodeList.Add(node);
            foreach (TreeNode childNode in node.Nodes)
            {
                this.GetAllNodesDepthFirst(nodeList, childNode);
            }
        }

        private List<TreeNode> GetNodesDepthFirst()
        {
            return GetNodesDepthFirstRec(null);
        }

        /// <summary>
        /// Gives the same pre-order list as GetAllNodesDepthFirst, but each level returns a new
        /// list that the caller copies into its own; a null argument means start at the top-level
        /// nodes.
        /// </summary>
        private List<TreeNode> GetNodesDepthFirstRec(List<TreeNode> nodes)
        {
            List<TreeNode> treeNodes = new List<TreeNode>();
            if (null == nodes)
            {
                nodes = this.ConvertToList(this.Nodes);
            }
            foreach (TreeNode node in nodes)
            {
                treeNodes.Add(node);
                foreach (TreeNode treeNode in this.GetNodesDepthFirstRec(this.ConvertToList(node.Nodes)))
                {
                    treeNodes.Add(treeNode);
                }
            }
            return treeNodes;
        }

        /// <summary>
        /// Does nothing with no subscriber; subscribers run in the order they were attached and
        /// share one event args object, so any of them can cancel.
        /// </summary>
        private void Raise_OnBeforeBeforeSelect(TreeNode previousNode, TreeViewCancelEventArgs eventArgsNextNode)
        {
            var handler = onBeforeBeforeSelectMethods;
            if (null != handler)
            {
                onBeforeBeforeSelectMethods(previousNode, eventArgsNextNode);
            }
        }

        /// <summary>
        /// Maps each value one to one onto NoteType's enum; an undefined value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private NoteType.MoveDirection TranslateToNoteTypeDirection(MoveDirection direction)
        {
            switch (direction)
            {
                case MoveDirection.Up:
                    return NoteType.MoveDirection.Up;
                case MoveDirection.Down:
                    return NoteType.MoveDirection.Down;
                case MoveDirection.Left:
                    return NoteType.MoveDirection.Left;
                case MoveDirection.Right:
                    return NoteType.MoveDirection.Right;
                default:
                    throw new ArgumentOutOfRangeException("direction", direction, "The Direction is not handled.");
            }
        }
    }
}

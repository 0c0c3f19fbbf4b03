/*
 * Tree control rebuilt from a list of bindable objects. Setting DataSource clears the nodes and,
 * for each IBindableTreeObject, walks its path: it reuses or creates a folder node for every part
 * but the last, then adds a leaf node carrying the object. Folders are TreeNodeEX nodes with a
 * null NodeObject. When SelectedNodeFont is set, the selected node gets that font and the node
 * that had it before is reset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Platform.Core.Objects;

namespace Platform.WinFormsUIControls.Controls
{
    /// <summary>
    /// Describes a binding of a tree view (kept in the form's resources).
    /// </summary>
    [Serializable]
    public class DataBindingInfo
    {
    }

    /// <summary>
    /// A tree node that carries the object it shows (null for a folder node).
    /// </summary>
    public class TreeNodeEX : TreeNode
    {
        #region Members
        private object m_objNodeObject = null;
        #endregion

        #region Constructor
        public TreeNodeEX(string text, object nodeObject) : base(text)
        {
            m_objNodeObject = nodeObject;
            // Tag holds the same object, so code that reads TreeNode.Tag sees what NodeObject
            // returns.
            Tag = nodeObject;
        }
        #endregion

        #region Properties
        public object NodeObject
        {
            get { return m_objNodeObject; }
        }
        #endregion
    }

    /// <summary>
    /// A tree view built from a list of IBindableTreeObject: each object's tree path
    /// (split at PathSeparator) gives its folder nodes, the last part its own node.
    /// </summary>
    public class BindableTreeView : TreeView, ISupportInitialize
    {
        #region Members
        private List<DataBindingInfo> m_lstDataBindingInfos = new List<DataBindingInfo>();
        private IList m_lstDataSource = null;
        /// <summary>
        /// Only applied when not null. With it unset, selection leaves every node's font alone.
        /// </summary>
        private Font m_fntSelectedNodeFont = null;
        /// <summary>
        /// The node that currently carries SelectedNodeFont, remembered so its font can be reset on
        /// the next selection.
        /// </summary>
        private TreeNode m_objFontNode = null;
        #endregion

        #region Properties
        public List<DataBindingInfo> DataBindingInfos
        {
            get { return m_lstDataBindingInfos; }
            set { m_lstDataBindingInfos = value; }
        }

        /// <summary>
        /// The list of IBindableTreeObject shown; setting it rebuilds the tree.
        /// </summary>
        public IList DataSource
        {
            get { return m_lstDataSource; }
            set
            {
                m_lstDataSource = value;
                // Each assignment rebuilds the whole tree, even when the same list is assigned
                // again. The font node is forgotten in the process.
                BuildTree();
            }
        }

        /// <summary>
        /// The font of the selected node.
        /// </summary>
        public Font SelectedNodeFont
        {
            get { return m_fntSelectedNodeFont; }
            set { m_fntSelectedNodeFont = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Expands the top-level nodes.
        /// </summary>
        public void Expand()
        {
            foreach (TreeNode objNode in Nodes)
                objNode.Expand();
        }

        private void BuildTree()
        {
            BeginUpdate();
            Nodes.Clear();
            // The cleared nodes are gone, so the reference to the old font node is dropped along
            // with them.
            m_objFontNode = null;
            if (m_lstDataSource != null)
            {
                foreach (object objItem in m_lstDataSource)
                {
                    IBindableTreeObject objBindable = objItem as IBindableTreeObject;
                    // Items that are not IBindableTreeObject are skipped without a node.
                    if (objBindable == null)
                        continue;
                    // Example with PathSeparator "\": "A\B\Doc" gives ["A","B","Doc"]. Empty
                    // entries are dropped, so "A\\Doc" gives ["A","Doc"]. A null or empty path
                    // gives an empty array.
                    string[] arrParts = (objBindable.BindableTreePath ?? string.Empty).Split(new string[] { PathSeparator }, StringSplitOptions.RemoveEmptyEntries);
                    TreeNodeCollection colNodes = Nodes;
                    // Runs over every part but the last. Each step descends one folder level.
                    for (int i = 0; i < arrParts.Length - 1; i++)
                    {
                        TreeNode objFolder = null;
                        foreach (TreeNode objNode in colNodes)
                        {
                            // A folder is matched by its text and a null NodeObject. A leaf with
                            // the same text is never reused as a folder. The cast assumes every
                            // node in the tree is a TreeNodeEX.
                            if (objNode.Text == arrParts[i] && ((TreeNodeEX)objNode).NodeObject == null)
                            {
                                objFolder = objNode;
                                break;
                            }
                        }
                        if (objFolder == null)
                        {
                            objFolder = new TreeNodeEX(arrParts[i], null);
                            colNodes.Add(objFolder);
                        }
                        colNodes = objFolder.Nodes;
                    }
                    // The leaf is named after the last path part. With no parts at all, it falls
                    // back to the object's ID.
                    TreeNodeEX objLeaf = new TreeNodeEX(arrParts.Length > 0 ? arrParts[arrParts.Length - 1] : objBindable.ID.ToString(), objItem);
                    objLeaf.ForeColor = objBindable.NodeForeColor;
                    objLeaf.BackColor = objBindable.NodeBackColor;
                    // The tooltip shows the full unsplit path.
                    objLeaf.ToolTipText = objBindable.BindableTreePath;
                    colNodes.Add(objLeaf);
                }
            }
            EndUpdate();
        }
        #endregion

        #region Overrides
        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            if (m_fntSelectedNodeFont != null)
            {
                // Setting NodeFont to null makes the previous node fall back to the tree's own
                // font.
                if (m_objFontNode != null)
                    m_objFontNode.NodeFont = null;
                m_objFontNode = e.Node;
                if (e.Node != null)
                    e.Node.NodeFont = m_fntSelectedNodeFont;
            }
            base.OnAfterSelect(e);
        }
        #endregion

        #region ISupportInitialize
        /// <summary>
        /// Both methods are empty, so designer initialization changes nothing here.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
        #endregion
    }
}

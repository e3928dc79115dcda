// Stand-in for the outside "AdvancedDataGridView" tree grid control (TreeGridView, TreeGridNode,
// TreeGridColumn), which no package registry serves. A small working replacement with only the
// members the sources call: nodes are grid rows, child nodes are rows shown below their parent
// while it is expanded. A row is in the grid while its DataGridView is set (under Mono a removed
// row keeps its Index).
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AdvancedDataGridView
{
    public class TreeGridNodeCollection : List<TreeGridNode>
    {
        private readonly TreeGridView m_grid;
        private readonly TreeGridNode m_owner;

        internal TreeGridNodeCollection(TreeGridView grid, TreeGridNode owner)
        {
            m_grid = grid;
            m_owner = owner;
        }

        public new TreeGridNode Add(TreeGridNode node)
        {
            base.Add(node);
            node.Grid = m_grid;
            node.Parent = m_owner;
            if (m_owner == null || m_owner.IsExpanded) m_grid.ShowNode(node);
            return node;
        }

        public TreeGridNode Add(params object[] values)
        {
            TreeGridNode node = new TreeGridNode();
            node.CreateCells(m_grid, values);
            return Add(node);
        }
    }

    public class TreeGridNode : DataGridViewRow
    {
        private TreeGridNodeCollection m_nodes;
        internal TreeGridView Grid;
        public TreeGridNode Parent;
        public bool IsExpanded;

        public TreeGridNodeCollection Nodes
        {
            get { return m_nodes ?? (m_nodes = new TreeGridNodeCollection(Grid, this)); }
        }

        public bool Expand()
        {
            IsExpanded = true;
            if (m_nodes != null) foreach (TreeGridNode child in m_nodes) Grid.ShowNode(child);
            return true;
        }

        public bool Collapse()
        {
            IsExpanded = false;
            if (m_nodes != null) foreach (TreeGridNode child in m_nodes) { child.Collapse(); Grid.HideNode(child); }
            return true;
        }
    }

    public class TreeGridColumn : DataGridViewTextBoxColumn
    {
        public Image DefaultNodeImage;
    }

    public class TreeGridView : DataGridView
    {
        private TreeGridNodeCollection m_nodes;
        public ImageList ImageList;

        public TreeGridNodeCollection Nodes
        {
            get { return m_nodes ?? (m_nodes = new TreeGridNodeCollection(this, null)); }
        }

        internal void ShowNode(TreeGridNode node)
        {
            if (node.DataGridView != null) return;
            int index = Rows.Count;
            if (node.Parent != null)
            {
                index = node.Parent.Index + 1;
                foreach (TreeGridNode sibling in node.Parent.Nodes)
                    if (sibling != node && sibling.DataGridView != null) index = sibling.Index + 1;
                    else if (sibling == node) break;
            }
            Rows.Insert(index, node);
        }

        internal void HideNode(TreeGridNode node)
        {
            if (node.DataGridView != null) Rows.Remove(node);
        }

        public void PerformMouseUp()
        {
            OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        }
    }
}

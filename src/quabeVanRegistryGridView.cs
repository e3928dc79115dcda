/*
 * Handles the clicks of the page toolbar and releases the control's components on disposal. Each
 * handler first checks m_controlsUpdateEventEnable and does nothing while it is false. Expand and
 * collapse walk the register rows of tgvMap. The read and write menus each act as a radio group:
 * the clicked item becomes the only checked one, and its text becomes the caption of its split
 * button.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;

namespace quabeVan
{
    /// <summary>
	/// Summary description for quabeVanRegistryGridView.
    /// </summary>
    public partial class quabeVanRegistryGridView : UserControl
    {

		#region event handlers
		private void btnExpandNodes_Click( object sender, EventArgs e )
		{
			if (m_controlsUpdateEventEnable == false)
				return;	
			
			this.Cursor = Cursors.WaitCursor;
			// Layout is suspended so the grid lays out once after the loop, not after every node.
			// Only top-level register rows are expanded; their children keep their own state.
			tgvMap.SuspendLayout();
			foreach (AdvancedDataGridView.TreeGridNode tgn in tgvMap.Nodes)
			{
				tgn.Expand();
			}
			tgvMap.ResumeLayout(true);
			this.Cursor = Cursors.Arrow;
		}
		private void btnCollapseNodes_Click( object sender, EventArgs e )
		{
			if (m_controlsUpdateEventEnable == false)
				return;	
			
			this.Cursor = Cursors.WaitCursor;
			tgvMap.SuspendLayout();
			foreach (AdvancedDataGridView.TreeGridNode tgn in tgvMap.Nodes)
			{
				// Bit-field rows are collapsed before their register, so re-expanding a register
				// later shows its bit fields closed.
				foreach (AdvancedDataGridView.TreeGridNode node in tgn.Nodes)
				{
					node.Collapse();
				}
				tgn.Collapse();
			}
			tgvMap.ResumeLayout(true);
			this.Cursor = Cursors.Arrow;
			}
        private void btnSidePanel_Click( object sender, EventArgs e )
        {
			if (m_controlsUpdateEventEnable == false)
				return;	
			
			splitContainer2.Panel2Collapsed = !splitContainer2.Panel2Collapsed;
        }
        private void chkReadPageToolStripMenuItem_Click( object sender, EventArgs e )
        {
			if (m_controlsUpdateEventEnable == false)
				return;

			IEnumerator myEnumerator;
			ToolStripSplitButton subsender = null;

			// The clicked item's owning drop-down leads back to the split button whose items form
			// the group.
			if (sender.GetType() != typeof(ToolStripSplitButton))
				subsender = (ToolStripSplitButton)((ToolStripDropDown)((ToolStripMenuItem)sender).Owner).OwnerItem;

			myEnumerator = subsender.DropDownItems.GetEnumerator();

			while (myEnumerator.MoveNext() == true)
			{
				ToolStripMenuItem currentToolStripMenuItem = (ToolStripMenuItem)myEnumerator.Current;
				// CheckOnClick has already toggled the sender, so clicking a checked item would
				// uncheck it; this line sets it back to checked and unchecks its siblings.
				currentToolStripMenuItem.Checked = (currentToolStripMenuItem == (ToolStripMenuItem)sender);
			}

			btnReadPage.Text = ((ToolStripMenuItem)sender).Text;		
		}
        private void chkWritePageToolStripMenuItem_Click( object sender, EventArgs e )
        {
			if (m_controlsUpdateEventEnable == false)
				return;
			
			IEnumerator myEnumerator;
			ToolStripSplitButton subsender = null;
			
			if (sender.GetType() != typeof(ToolStripSplitButton))
				subsender = (ToolStripSplitButton)((ToolStripDropDown)((ToolStripMenuItem)sender).Owner).OwnerItem;
			
			myEnumerator = subsender.DropDownItems.GetEnumerator();
			
			while (myEnumerator.MoveNext() == true)
			{
				ToolStripMenuItem currentToolStripMenuItem = (ToolStripMenuItem)myEnumerator.Current;
				currentToolStripMenuItem.Checked = (currentToolStripMenuItem == (ToolStripMenuItem)sender);
			}
			
			btnWritePage.Text = ((ToolStripMenuItem)sender).Text;		
		}
		
		#endregion event handlers

        #region dtor
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Components are released only on an explicit Dispose, not on the finalizer path.
                ReleaseComponents();
            }            
            base.Dispose(disposing);
        }
		
        #endregion dtor
    }
}

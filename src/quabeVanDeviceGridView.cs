/*
 * A user control for one device: a toolbar of read and write split buttons above a tab area that
 * hosts register grid views, one per page. The device constructor tags every toolbar item with a
 * key built from the device index, plus a mode number for menu items. ConstructRegisterList stores
 * each page and its grid in two parallel arrays by page index. GetRegistryGridView searches that
 * grid array by name.
 */
namespace quabeVan
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class quabeVanDeviceGridView : UserControl
    {
        /// <summary>
        /// Grids by page index, filled by ConstructRegisterList; the first null entry ends a
        /// search.
        /// </summary>
        public quabeVanRegistryGridView[] aRgv0;
        public Panel regPanel;
        public FlowLayoutPanel flowLawRegistryList;
        public ToolStripSplitButton btnReadDevice;
        public ToolStripSplitButton btnWriteDevice;
        public ToolStripMenuItem chkReadDeviceAllBytes;
        public ToolStripMenuItem chkReadDeviceLoop;
        public ToolStripMenuItem chkWriteDeviceAllBytes;
        public ToolStripMenuItem chkWriteDeviceAuto;
        public ToolStripMenuItem chkWriteDeviceUpdates;
        public ToolStripButton btnSearch;
        protected TabPage[] aRtp0;
        /// <summary>
        /// When false, the drop-down click handlers do nothing; both constructors set it true.
        /// </summary>
        protected bool m_controlsUpdateEventEnable;
        private IContainer components;
        private SplitContainer splitContainer1;
        public SplitContainer splitContainer2;
        private ToolStrip tlsDevice;
        public TabControl tabRegistryList;

        /// <summary>
        /// Tags are { null, key } for buttons and { null, key, mode } for menu items, with modes 0
        /// and 2 for read and 0, 1 and 2 for write; device 3 gives key "_d3". Each button starts
        /// labelled with its default-checked item: All Bytes for read, Auto (drop-down item 2) for
        /// write. Any failure disposes the partly built control before rethrowing.
        /// </summary>
        public quabeVanDeviceGridView(string deviceName, int deviceIndex)
        {
            try
            {
                this.m_controlsUpdateEventEnable = true;
                this.InitializeComponent();
                string text = "_d" + deviceIndex;
                this.aRtp0 = new TabPage[100];
                this.aRgv0 = new quabeVanRegistryGridView[100];
                this.Text = "" + deviceName;
                this.btnReadDevice.Tag = new object[] { null, text };
                this.btnReadDevice.Text = this.btnReadDevice.DropDownItems[0].Text;
                this.chkReadDeviceAllBytes.Tag = new object[] { null, text, Convert.ToString(0) };
                this.chkReadDeviceLoop.Tag = new object[] { null, text, Convert.ToString(2) };
                this.btnWriteDevice.Tag = new object[] { null, text };
                this.btnWriteDevice.Text = this.btnWriteDevice.DropDownItems[2].Text;
                this.chkWriteDeviceAllBytes.Tag = new object[] { null, text, Convert.ToString(0) };
                this.chkWriteDeviceUpdates.Tag = new object[] { null, text, Convert.ToString(1) };
                this.chkWriteDeviceAuto.Tag = new object[] { null, text, Convert.ToString(2) };
            }
            catch
            {
                this.Dispose(true);
                throw;
            }
        }

        public quabeVanDeviceGridView()
        {
            try
            {
                this.m_controlsUpdateEventEnable = true;
                this.InitializeComponent();
            }
            catch
            {
                this.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Builds a page tagged { "AutoLoad", pageIndex, pageBaseAddress }, places hRgv on it, and
        /// stores both at pageIndex, overwriting any earlier entry there. An index outside 0..99
        /// throws IndexOutOfRangeException. The page is returned without being added to any
        /// TabControl.
        /// </summary>
        public TabPage ConstructRegisterList(quabeVanRegistryGridView hRgv, int deviceIndex, string pageName, int pageIndex, int pageBaseAddress)
        {
            TabPage page = null;
            page = new TabPage();
            page.Location = new Point(4, 25);
            page.Name = "" + pageName;
            page.Tag = new object[] { "AutoLoad", pageIndex, pageBaseAddress };
            page.Size = new Size(804, 578);
            page.TabIndex = 0;
            page.Text = "" + pageName;
            page.UseVisualStyleBackColor = true;
            this.aRtp0[pageIndex] = page;
            this.aRgv0[pageIndex] = hRgv;
            this.aRtp0[pageIndex].Controls.Add(hRgv);
            this.aRtp0[pageIndex].Controls.SetChildIndex(hRgv, pageIndex);
            return this.aRtp0[pageIndex];
        }

        /// <summary>
        /// Matches a grid whose Text equals pageName or whose lowercased Text does: Text "Status"
        /// matches "Status" or "status" but not "STATUS". The scan stops at the first empty slot,
        /// so grids after a gap are never found. With paintEnable it walks up to the nearest parent
        /// whose type is exactly TabPage, not a subclass, and selects that tab.
        /// </summary>
        public quabeVanRegistryGridView GetRegistryGridView(string pageName, [MarshalAs(UnmanagedType.U1)] bool paintEnable)
        {
            quabeVanRegistryGridView[] viewArray = this.aRgv0;
            for (int index = 0; index < viewArray.Length; index++)
            {
                quabeVanRegistryGridView control = viewArray[index];
                if (control == null)
                {
                    return null;
                }
                if (control.Text == pageName || control.Text.ToLower() == pageName)
                {
                    if (paintEnable)
                    {
                        Control parent = control.Parent;
                        while (parent != null)
                        {
                            if (parent.GetType() == typeof(TabPage))
                            {
                                ((TabControl)parent.Parent).SelectedTab = (TabPage)parent;
                                break;
                            }
                            parent = parent.Parent;
                        }
                    }
                    return control;
                }
            }
            return null;
        }

        private void ManageWriteCommand()
        {
        }

        /// <summary>
        /// Gives the drop-down single-choice behaviour. CheckOnClick first toggles the clicked
        /// item, which unchecks one that was already checked. This loop then checks it again and
        /// unchecks its siblings, and the button takes the item's text.
        /// </summary>
        private void btnReadDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.m_controlsUpdateEventEnable)
            {
                object splitButton = null;
                // splitButton is only set when sender is a menu item; a click sent by the split
                // button itself leaves it null, and the cast that follows then throws.
                if (sender.GetType() != typeof(ToolStripSplitButton))
                {
                    splitButton = ((ToolStripDropDown)((ToolStripMenuItem)sender).Owner).OwnerItem;
                }
                foreach (ToolStripMenuItem item in ((ToolStripSplitButton)splitButton).DropDownItems)
                {
                    if (item == sender)
                    {
                        item.Checked = true;
                        continue;
                    }
                    item.Checked = false;
                }
                this.btnReadDevice.Text = ((ToolStripMenuItem)sender).Text;
            }
        }

        /// <summary>
        /// Same single-choice handling as the read menu, applied to the write drop-down and
        /// btnWriteDevice.
        /// </summary>
        private void btnWriteDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.m_controlsUpdateEventEnable)
            {
                object splitButton = null;
                if (sender.GetType() != typeof(ToolStripSplitButton))
                {
                    splitButton = ((ToolStripDropDown)((ToolStripMenuItem)sender).Owner).OwnerItem;
                }
                foreach (ToolStripMenuItem item in ((ToolStripSplitButton)splitButton).DropDownItems)
                {
                    if (item == sender)
                    {
                        item.Checked = true;
                        continue;
                    }
                    item.Checked = false;
                }
                this.btnWriteDevice.Text = ((ToolStripMenuItem)sender).Text;
            }
        }

        /// <summary>
        /// Releases designer components, then disposes the base in a finally so it runs even if
        /// that throws.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (this.components != null)
                    {
                        this.components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }




        /// <summary>
        /// Stacks a fixed 27-pixel toolbar above a second split, whose top is a 30-pixel flow
        /// panel. Below it, regPanel and tabRegistryList are both docked to fill the same area. The
        /// Loop, Updated Bytes and Search items start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new SplitContainer();
            this.splitContainer2 = new SplitContainer();
            this.regPanel = new Panel();
            this.flowLawRegistryList = new FlowLayoutPanel();
            this.tlsDevice = new ToolStrip();
            this.btnReadDevice = new ToolStripSplitButton();
            this.chkReadDeviceAllBytes = new ToolStripMenuItem();
            this.chkReadDeviceLoop = new ToolStripMenuItem();
            this.btnWriteDevice = new ToolStripSplitButton();
            this.chkWriteDeviceAllBytes = new ToolStripMenuItem();
            this.chkWriteDeviceUpdates = new ToolStripMenuItem();
            this.chkWriteDeviceAuto = new ToolStripMenuItem();
            this.btnSearch = new ToolStripButton();
            this.tabRegistryList = new TabControl();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tlsDevice.SuspendLayout();
            this.SuspendLayout();
            //
            // splitContainer1
            //
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.tlsDevice);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new Size(812, 636);
            this.splitContainer1.SplitterDistance = 27;
            this.splitContainer1.TabIndex = 2;
            //
            // splitContainer2
            //
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.FixedPanel = FixedPanel.Panel1;
            this.splitContainer2.Location = new Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.flowLawRegistryList);
            this.splitContainer2.AutoScroll = true;
            this.splitContainer2.Panel2.Controls.Add(this.regPanel);
            this.splitContainer2.Panel2.Controls.Add(this.tabRegistryList);
            this.splitContainer2.Size = new Size(812, 538);
            this.splitContainer2.SplitterDistance = 30;
            this.splitContainer2.TabIndex = 2;
            //
            // tlsDevice
            //
            this.tlsDevice.Dock = DockStyle.Fill;
            this.tlsDevice.Items.AddRange(new ToolStripItem[] { this.btnReadDevice, this.btnWriteDevice, this.btnSearch });
            this.tlsDevice.Location = new Point(0, 0);
            this.tlsDevice.Name = "tlsDevice";
            this.tlsDevice.Size = new Size(812, 27);
            this.tlsDevice.TabIndex = 26;
            this.tlsDevice.Text = "tlsDevice";
            //
            // btnReadDevice
            //
            this.btnReadDevice.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btnReadDevice.DropDownItems.AddRange(new ToolStripItem[] { this.chkReadDeviceAllBytes, this.chkReadDeviceLoop });
            this.btnReadDevice.ImageTransparentColor = Color.Magenta;
            this.btnReadDevice.Name = "btnReadDevice";
            this.btnReadDevice.Size = new Size(87, 24);
            this.btnReadDevice.Text = "Read Device";
            //
            // chkReadDeviceAllBytes
            //
            this.chkReadDeviceAllBytes.Checked = true;
            this.chkReadDeviceAllBytes.CheckOnClick = true;
            this.chkReadDeviceAllBytes.CheckState = CheckState.Checked;
            this.chkReadDeviceAllBytes.Name = "chkReadDeviceAllBytes";
            this.chkReadDeviceAllBytes.Size = new Size(194, 22);
            this.chkReadDeviceAllBytes.Text = "Read Device - All Bytes";
            this.chkReadDeviceAllBytes.Click += new EventHandler(this.btnReadDeviceToolStripMenuItem_Click);
            //
            // chkReadDeviceLoop
            //
            this.chkReadDeviceLoop.CheckOnClick = true;
            this.chkReadDeviceLoop.Name = "chkReadDeviceLoop";
            this.chkReadDeviceLoop.Size = new Size(194, 22);
            this.chkReadDeviceLoop.Text = "Read Device - Loop";
            this.chkReadDeviceLoop.Visible = false;
            this.chkReadDeviceLoop.Click += new EventHandler(this.btnReadDeviceToolStripMenuItem_Click);
            //
            // btnWriteDevice
            //
            this.btnWriteDevice.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btnWriteDevice.DropDownItems.AddRange(new ToolStripItem[] { this.chkWriteDeviceAllBytes, this.chkWriteDeviceUpdates, this.chkWriteDeviceAuto });
            this.btnWriteDevice.ImageTransparentColor = Color.Magenta;
            this.btnWriteDevice.Name = "btnWriteDevice";
            this.btnWriteDevice.Size = new Size(89, 24);
            this.btnWriteDevice.Text = "Write Device";
            //
            // chkWriteDeviceAllBytes
            //
            this.chkWriteDeviceAllBytes.CheckOnClick = true;
            this.chkWriteDeviceAllBytes.Name = "chkWriteDeviceAllBytes";
            this.chkWriteDeviceAllBytes.Size = new Size(227, 22);
            this.chkWriteDeviceAllBytes.Text = "Write Device - All Bytes";
            this.chkWriteDeviceAllBytes.Click += new EventHandler(this.btnWriteDeviceToolStripMenuItem_Click);
            //
            // chkWriteDeviceUpdates
            //
            this.chkWriteDeviceUpdates.CheckOnClick = true;
            this.chkWriteDeviceUpdates.Name = "chkWriteDeviceUpdates";
            this.chkWriteDeviceUpdates.Size = new Size(227, 22);
            this.chkWriteDeviceUpdates.Text = "Write Device - Updated Bytes";
            this.chkWriteDeviceUpdates.Visible = false;
            this.chkWriteDeviceUpdates.Click += new EventHandler(this.btnWriteDeviceToolStripMenuItem_Click);
            //
            // chkWriteDeviceAuto
            //
            this.chkWriteDeviceAuto.Checked = true;
            this.chkWriteDeviceAuto.CheckOnClick = true;
            this.chkWriteDeviceAuto.CheckState = CheckState.Checked;
            this.chkWriteDeviceAuto.Name = "chkWriteDeviceAuto";
            this.chkWriteDeviceAuto.Size = new Size(227, 22);
            this.chkWriteDeviceAuto.Text = "Write Device - Auto";
            this.chkWriteDeviceAuto.Click += new EventHandler(this.btnWriteDeviceToolStripMenuItem_Click);
            //
            // btnSearch
            //
            this.btnSearch.Text = "Search";
            this.btnSearch.Visible = false;
            //
            // tabRegistryList
            //
            this.tabRegistryList.Appearance = TabAppearance.FlatButtons;
            this.tabRegistryList.Dock = DockStyle.Fill;
            this.tabRegistryList.HotTrack = true;
            this.tabRegistryList.Location = new Point(0, 0);
            this.tabRegistryList.Multiline = true;
            this.tabRegistryList.Name = "tabRegistryList";
            this.tabRegistryList.SelectedIndex = 0;
            this.tabRegistryList.Size = new Size(812, 607);
            this.tabRegistryList.TabIndex = 0;
            // 
            // flowLawRegistryList
            // 
            this.flowLawRegistryList.Dock = DockStyle.Fill;
            this.flowLawRegistryList.AutoScroll = true;
            this.flowLawRegistryList.BorderStyle = BorderStyle.Fixed3D;
            this.flowLawRegistryList.Name = "flowLawRegistryList";
            //
            // regPanel
            // 
            this.regPanel.Dock = DockStyle.Fill;
            //
            // quabeVanDeviceGridView
            //
            this.Controls.Add(this.splitContainer1);
            this.Name = "quabeVanDeviceGridView";
            this.Size = new Size(812, 636);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tlsDevice.ResumeLayout(false);
            this.tlsDevice.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

namespace quabeVan
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// One tab page and one register grid per page index, held in parallel fixed-size arrays; pages
    /// are expected to fill slots from index 0 upward, since lookups stop at the first empty slot.
    /// </summary>
    public class quabeVanDeviceGridView : UserControl
    {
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
        protected bool m_controlsUpdateEventEnable;
        private IContainer components;
        private SplitContainer splitContainer1;
        public SplitContainer splitContainer2;
        private ToolStrip tlsDevice;
        public TabControl tabRegistryList;

        /// <summary>
        /// Every menu item gets a Tag of { null, "_d" + deviceIndex, mode }, so a handler can tell
        /// which device and which mode a click belongs to; for device 3 with the auto write item
        /// that is { null, "_d3", "2" }.
        /// </summary>
        public quabeVanDeviceGridView(string deviceName, int deviceIndex)
        {
            try
            {
                this.m_controlsUpdateEventEnable = true;
                this.InitializeComponent();
                string text = "_d" + deviceIndex;
                // Page indexes must stay within 0 to 99; a larger index throws when the page is
                // stored.
                this.aRtp0 = new TabPage[100];
                this.aRgv0 = new quabeVanRegistryGridView[100];
                this.Text = "" + deviceName;
                object[] objArray1 = new object[] { null, text };
                this.btnReadDevice.Tag = objArray1;
                this.btnReadDevice.Text = this.btnReadDevice.DropDownItems[0].Text;
                object[] objArray2 = new object[] { null, text, Convert.ToString(0) };
                this.chkReadDeviceAllBytes.Tag = objArray2;
                object[] objArray3 = new object[] { null, text, Convert.ToString(2) };
                this.chkReadDeviceLoop.Tag = objArray3;
                object[] objArray4 = new object[] { null, text };
                this.btnWriteDevice.Tag = objArray4;
                // The write button starts out showing the third item's text, the one checked by
                // default, just as the read button shows its first, already-checked item.
                this.btnWriteDevice.Text = this.btnWriteDevice.DropDownItems[2].Text;
                object[] objArray5 = new object[] { null, text, Convert.ToString(0) };
                this.chkWriteDeviceAllBytes.Tag = objArray5;
                object[] objArray6 = new object[] { null, text, Convert.ToString(1) };
                this.chkWriteDeviceUpdates.Tag = objArray6;
                object[] objArray7 = new object[] { null, text, Convert.ToString(2) };
                this.chkWriteDeviceAuto.Tag = objArray7;
            }
            catch
            {
                // A failed build disposes whatever was already created before the exception is
                // passed on to the caller.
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
        /// Stores the page and grid at pageIndex, overwriting any earlier entry there, and hands
        /// the page back for the caller to add to a tab control.
        /// </summary>
        public TabPage ConstructRegisterList(quabeVanRegistryGridView hRgv, int deviceIndex, string pageName, int pageIndex, int pageBaseAddress)
        {
            TabPage page = null;
            page = new TabPage();
            Point point = new Point(4, 0x19);
            page.Location = point;
            page.Name = "" + pageName;
            // The Tag holds a marker string followed by the page index and its base address.
            page.Tag = new object[] { "AutoLoad", pageIndex, pageBaseAddress };
            Size size = new Size(0x324, 0x242);
            page.Size = size;
            page.TabIndex = 0;
            page.Text = "" + pageName;
            page.UseVisualStyleBackColor = true;
            this.aRtp0[pageIndex] = page;
            this.aRgv0[pageIndex] = hRgv;
            this.aRtp0[pageIndex].Controls.Add(hRgv);
            // The grid is the only control on a new page, so any pageIndex above 0 is beyond the
            // child list.
            this.aRtp0[pageIndex].Controls.SetChildIndex(hRgv, pageIndex);
            return this.aRtp0[pageIndex];
        }

        /// <summary>
        /// Matches a grid's Text either exactly or against its lower-cased form, so pageName must
        /// be given in lower case for a case-insensitive match. With paintEnable set, the nearest
        /// TabPage ancestor is selected to bring the grid into view.
        /// </summary>
        public quabeVanRegistryGridView GetRegistryGridView(string pageName, [MarshalAs(UnmanagedType.U1)] bool paintEnable)
        {
            quabeVanRegistryGridView[] viewArray = this.aRgv0;
            for (int num = 0; num < viewArray.Length; num++)
            {
                quabeVanRegistryGridView control = viewArray[num];
                // Slots are filled in order, so the first null slot ends the search.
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
        /// Makes the read menu behave like radio buttons: the clicked item is checked, every other
        /// item is cleared, and the button takes the clicked item's text.
        /// </summary>
        private void btnReadDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IEnumerator enumerator;
            ToolStripMenuItem item;
            if (!this.m_controlsUpdateEventEnable)
            {
            }
            else
            {
                object obj2 = null;
                obj2 = null;
                // obj2 is only set when sender is a menu item; a click sent by the split button
                // itself leaves it null, and the cast that follows then throws.
                if (sender.GetType() != typeof(ToolStripSplitButton))
                {
                    obj2 = ((ToolStripDropDown)((ToolStripMenuItem)sender).Owner).OwnerItem;
                }
                enumerator = ((ToolStripSplitButton)obj2).DropDownItems.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        item = (ToolStripMenuItem)enumerator.Current;
                        if (item == sender)
                        {
                            item.Checked = true;
                            continue;
                        }
                        item.Checked = false;
                    }
                }
                finally
                {
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
                this.btnReadDevice.Text = ((ToolStripMenuItem)sender).Text;
            }
        }

        /// <summary>
        /// Works the same way as the read handler, but for the write menu.
        /// </summary>
        private void btnWriteDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IEnumerator enumerator;
            ToolStripMenuItem item;
            if (!this.m_controlsUpdateEventEnable)
            {
            }
            else
            {
                object obj2 = null;
                obj2 = null;
                if (sender.GetType() != typeof(ToolStripSplitButton))
                {
                    obj2 = ((ToolStripDropDown)((ToolStripMenuItem)sender).Owner).OwnerItem;
                }
                enumerator = ((ToolStripSplitButton)obj2).DropDownItems.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        item = (ToolStripMenuItem)enumerator.Current;
                        if (item == sender)
                        {
                            item.Checked = true;
                            continue;
                        }
                        item.Checked = false;
                    }
                }
                finally
                {
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
                this.btnWriteDevice.Text = ((ToolStripMenuItem)sender).Text;
            }
        }

        /// <summary>
        /// components is created by nothing shown here, so it stays null unless something else
        /// assigns it.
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




        private void InitializeComponent()
        {
            ToolStripItem[] itemArray;
            ToolStripItem[] itemArray2 = null;
            ToolStripItem[] itemArray3 = null;
            itemArray = null;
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
            Point point = new Point(0, 0);
            this.splitContainer1.Location = point;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.tlsDevice);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            Size size = new Size(0x32c, 0x27c);
            this.splitContainer1.Size = size;
            this.splitContainer1.SplitterDistance = 0x1b;
            this.splitContainer1.TabIndex = 2;
            //
            // splitContainer2
            //
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.FixedPanel = FixedPanel.Panel1;
            Point point2 = new Point(0, 0);
            this.splitContainer2.Location = point2;
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.flowLawRegistryList);
            this.splitContainer2.AutoScroll = true;
            this.splitContainer2.Panel2.Controls.Add(this.regPanel);
            this.splitContainer2.Panel2.Controls.Add(this.tabRegistryList);
            Size size2 = new Size(0x32c, 0x21a);
            this.splitContainer2.Size = size2;
            this.splitContainer2.SplitterDistance = 30;
            this.splitContainer2.TabIndex = 2;
            //
            // tlsDevice
            //
            this.tlsDevice.Dock = DockStyle.Fill;
            ToolStripItem[] toolStripItemArray1 = new ToolStripItem[] { this.btnReadDevice, this.btnWriteDevice, this.btnSearch };
            this.tlsDevice.Items.AddRange(toolStripItemArray1);
            Point point3 = new Point(0, 0);
            this.tlsDevice.Location = point3;
            this.tlsDevice.Name = "tlsDevice";
            Size size3 = new Size(0x32c, 0x1b);
            this.tlsDevice.Size = size3;
            this.tlsDevice.TabIndex = 0x1a;
            this.tlsDevice.Text = "tlsDevice";
            //
            // btnReadDevice
            //
            this.btnReadDevice.DisplayStyle = ToolStripItemDisplayStyle.Text;
            ToolStripItem[] toolStripItemArray2 = new ToolStripItem[] { this.chkReadDeviceAllBytes, this.chkReadDeviceLoop };
            this.btnReadDevice.DropDownItems.AddRange(toolStripItemArray2);
            Color magenta = Color.Magenta;
            this.btnReadDevice.ImageTransparentColor = magenta;
            this.btnReadDevice.Name = "btnReadDevice";
            Size size4 = new Size(0x57, 0x18);
            this.btnReadDevice.Size = size4;
            this.btnReadDevice.Text = "Read Device";
            //
            // chkReadDeviceAllBytes
            //
            this.chkReadDeviceAllBytes.Checked = true;
            this.chkReadDeviceAllBytes.CheckOnClick = true;
            this.chkReadDeviceAllBytes.CheckState = CheckState.Checked;
            this.chkReadDeviceAllBytes.Name = "chkReadDeviceAllBytes";
            Size size5 = new Size(0xc2, 0x16);
            this.chkReadDeviceAllBytes.Size = size5;
            this.chkReadDeviceAllBytes.Text = "Read Device - All Bytes";
            this.chkReadDeviceAllBytes.Click += new EventHandler(this.btnReadDeviceToolStripMenuItem_Click);
            //
            // chkReadDeviceLoop
            //
            this.chkReadDeviceLoop.CheckOnClick = true;
            this.chkReadDeviceLoop.Name = "chkReadDeviceLoop";
            Size size6 = new Size(0xc2, 0x16);
            this.chkReadDeviceLoop.Size = size6;
            this.chkReadDeviceLoop.Text = "Read Device - Loop";
            this.chkReadDeviceLoop.Visible = false;
            this.chkReadDeviceLoop.Click += new EventHandler(this.btnReadDeviceToolStripMenuItem_Click);
            //
            // btnWriteDevice
            //
            this.btnWriteDevice.DisplayStyle = ToolStripItemDisplayStyle.Text;
            ToolStripItem[] toolStripItemArray3 = new ToolStripItem[] { this.chkWriteDeviceAllBytes, this.chkWriteDeviceUpdates, this.chkWriteDeviceAuto };
            this.btnWriteDevice.DropDownItems.AddRange(toolStripItemArray3);
            Color color2 = Color.Magenta;
            this.btnWriteDevice.ImageTransparentColor = color2;
            this.btnWriteDevice.Name = "btnWriteDevice";
            Size size7 = new Size(0x59, 0x18);
            this.btnWriteDevice.Size = size7;
            this.btnWriteDevice.Text = "Write Device";
            //
            // chkWriteDeviceAllBytes
            //
            this.chkWriteDeviceAllBytes.CheckOnClick = true;
            this.chkWriteDeviceAllBytes.Name = "chkWriteDeviceAllBytes";
            Size size8 = new Size(0xe3, 0x16);
            this.chkWriteDeviceAllBytes.Size = size8;
            this.chkWriteDeviceAllBytes.Text = "Write Device - All Bytes";
            this.chkWriteDeviceAllBytes.Click += new EventHandler(this.btnWriteDeviceToolStripMenuItem_Click);
            //
            // chkWriteDeviceUpdates
            //
            this.chkWriteDeviceUpdates.CheckOnClick = true;
            this.chkWriteDeviceUpdates.Name = "chkWriteDeviceUpdates";
            Size size9 = new Size(0xe3, 0x16);
            this.chkWriteDeviceUpdates.Size = size9;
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
            Size size10 = new Size(0xe3, 0x16);
            this.chkWriteDeviceAuto.Size = size10;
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
            Point point32 = new Point(0, 0);
            this.tabRegistryList.Location = point32;
            this.tabRegistryList.Multiline = true;
            this.tabRegistryList.Name = "tabRegistryList";
            this.tabRegistryList.SelectedIndex = 0;
            Size size32 = new Size(0x32c, 0x25f);
            this.tabRegistryList.Size = size32;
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
            Size size33 = new Size(0x32c, 0x27c);
            this.Size = size33;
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

using System;
using System.Drawing;
using System.Windows.Forms;

namespace quabeVan
{
    partial class quabeVanRegistryGridView :UserControl
    {

       
        public AdvancedDataGridView.TreeGridView tgvMap;
        public NumericUpDown nudFieldDecimalValue;
        public TextBox txtFieldInfo;
        public TextBox txtFieldName;
        public TextBox txtFieldType;
        public ToolStripButton btnCollapseNodes;
        public ToolStripButton btnExpandNodes;
        public ToolStripButton btnLoadPage;
        public ToolStripButton btnSavePage;
        public ToolStripButton btnShowPanel;
        public ToolStripButton btnSidePanel;
        public ToolStripMenuItem chkReadPageAllBytes;
        public ToolStripMenuItem chkReadPageLoop;
        public ToolStripMenuItem chkWritePageAllBytes;
        public ToolStripMenuItem chkWritePageAuto;
        public ToolStripMenuItem chkWritePageUpdates;
        public ToolStripSplitButton btnReadPage;
        public ToolStripSplitButton btnWritePage;
        public ContextMenuStrip cmsAnyColumn;
        public ContextMenuStrip cmsCustomColumn;
		public TextBox txtXlsVersion;
		private Label lblXlsVersion;
		public TrackBar trbFieldDecimalValue;

        private DataGridViewImageColumn Picture;
        private AdvancedDataGridView.TreeGridColumn OffsetInBytes_;
        private DataGridViewTextBoxColumn RegisterName;
        private DataGridViewTextBoxColumn Description;
        private DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn OffsetInBytes;
        private DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn WidthInBits;
        private DataGridViewTextBoxColumn Access;
        private DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn Value;
        private DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn DefaultValue;
        private DataGridViewTextBoxColumn Attributes;
        private DataGridViewTextBoxColumn AllowedValues;
        private DataGridViewTextBoxColumn NodeType;
        private Label lblFieldDecimalValue;
        private Label lblFieldInfo;
        private Label lblFieldName;
        private Label lblFieldType;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private ToolStrip tlsPage;
        private ToolStrip toolStrip1;
        private ToolStripContainer toolStripContainer1;
        private ToolStripContainer toolStripContainer2;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator tss1;
        private ToolStripSeparator tss2;
        private System.ComponentModel.IContainer components;

        #region vars area

        protected bool m_controlsUpdateEventEnable;
        #endregion vars area

        #region ctor
        public quabeVanRegistryGridView(int deviceIndex, string pageName, int pageIndex)
        {
            m_controlsUpdateEventEnable = true;

            InitializeComponent();

// ------------------------------------------

			string strSignature = "_d" + deviceIndex + "_p" + pageIndex;

            this.Text = "" + pageName;

            tgvMap.Name += strSignature;
            tgvMap.Tag = new object[] { null, strSignature };
            txtFieldInfo.Tag = new object[] { null, strSignature };

            //Toolstrip:
            this.btnCollapseNodes.Tag = new object[] { null, strSignature };
            this.btnSidePanel.Tag = new object[] { null, strSignature };
            this.btnLoadPage.Tag = new object[] { null, strSignature };
            this.btnSavePage.Tag = new object[] { null, strSignature };

            this.btnReadPage.Tag = new object[] { null, strSignature };
            btnReadPage.Text = btnReadPage.DropDownItems[0].Text;//Initial "Read Page"
            this.chkReadPageAllBytes.Tag = new object[] { null, strSignature, Convert.ToString(0) };
            this.chkReadPageLoop.Tag = new object[] { null, strSignature, Convert.ToString(2) };


            this.btnWritePage.Tag = new object[] { null, strSignature };
            btnWritePage.Text = btnWritePage.DropDownItems[2].Text;//Initial "Write Page - Auto"
            this.chkWritePageAllBytes.Tag = new object[] { null, strSignature, Convert.ToString(0) };
            this.chkWritePageUpdates.Tag = new object[] { null, strSignature, Convert.ToString(1) };
            this.chkWritePageAuto.Tag = new object[] { null, strSignature, Convert.ToString(2) };

// ------------------------------------------
            this.txtFieldName.Tag = new object[] { null, strSignature };
            this.txtFieldType.Tag = new object[] { null, strSignature };
            this.nudFieldDecimalValue.Tag = new object[] { null, strSignature };
            this.trbFieldDecimalValue.Tag = new object[] { null, strSignature };
            this.txtFieldInfo.Tag = new object[] { null, strSignature };

        }

        public quabeVanRegistryGridView()
        {
            m_controlsUpdateEventEnable = true;

            InitializeComponent();
        }
        #endregion ctor

        #region publics
        public DataGridViewNumericUpDownElements.DataGridViewNumericUpDownCell GetRegisterValueCell(string registerName)
        {
            DataGridViewTextBoxCell cell = null;
			DataGridViewNumericUpDownElements.DataGridViewNumericUpDownCell nudCell = null;

            foreach (AdvancedDataGridView.TreeGridNode tgn in tgvMap.Nodes)
            {
                cell = tgn.Cells[2] as DataGridViewTextBoxCell;

				nudCell = tgn.Cells[7] as DataGridViewNumericUpDownElements.DataGridViewNumericUpDownCell;
				if (registerName == cell.Value.ToString())
                {
                    return nudCell;
                }
            }
            return null;

        }
		

		/// <summary>
		/// Find/Lookup a bitfield row in the Register group by name
		/// If the row is found it is either made the current cell of the grid view or expanded
		/// </summary>
		/// <param name="bitfieldName"> the name of the bitfield row that shall be LookedUp/Found. </param>
		/// <param name="isTargetedNode"> true: set the grid view's current cell to the found row; false: expand the found row </param>
		public AdvancedDataGridView.TreeGridNode GetBitfieldNode(AdvancedDataGridView.TreeGridNode registerNode, string bitfieldName, bool isTargetedNode)
		{
			if (this == null) return null;

			DataGridViewTextBoxCell cell = null;
			DataGridViewTextBoxCell cellValue = null;

			foreach (AdvancedDataGridView.TreeGridNode node in registerNode.Nodes)
			{
				cell = node.Cells[2] as DataGridViewTextBoxCell;
				cellValue = node.Cells[7] as DataGridViewTextBoxCell;

				if (bitfieldName == cell.Value.ToString() || bitfieldName == cell.Value.ToString().ToLower())
				{
					if (isTargetedNode == true)
					{
						//Targeted node:
						this.tgvMap.CurrentCell = cellValue;
					}
					else
					{
						//Bitfield.node:
						node.Expand();
					}
					return node;
				}
			}
			return null;
		}



		/// <summary>
		/// Find/Lookup a register row in the tgvMap by name
		/// If the register is found it is either made the current cell of the grid view or expanded
		/// </summary>
		/// <param name="registerName"> The name of the register row which to be found and/or marked/selected </param>
		/// <param name="isTargetedNode"> true: set the grid view's current cell to the found row; false: expand the found row </param>
		public AdvancedDataGridView.TreeGridNode GetRegisterNode(string registerName, bool isTargetedNode)
		{
			if (this == null) return null;

			DataGridViewTextBoxCell cell = null;
			DataGridViewTextBoxCell cellValue = null;

			foreach (AdvancedDataGridView.TreeGridNode node in tgvMap.Nodes)
			{
				cell = node.Cells[2] as DataGridViewTextBoxCell;
				cellValue = node.Cells[7] as DataGridViewTextBoxCell;

				if (registerName == cell.Value.ToString() || registerName == cell.Value.ToString().ToLower())
				{
					if (isTargetedNode == true)
					{
						//Selected node:
						this.tgvMap.CurrentCell = cellValue;
					}
					else
					{
						//Register node:
						node.Expand();
					}
					return node;
				}
			}
			return null;

		}
		
		/// <summary>
		/// Performs a Mouse-Up event in the tgvMap; This method is being called from DeviceMem class after a batched read-op is done, due to the fact that custom-events are
		/// suppressed while IIC is busy during a batched read-operation - it has to be done manually after the read operation is complete
		/// </summary>
		public void PerformMouseUp()
		{
			tgvMap.PerformMouseUp();
		}
		
		#endregion publics

        #region dtor
        private void ReleaseComponents()
        {
            if (components != null) 
            {
                components.Dispose();
            }
        }		
		#endregion dtor

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnShowPanel = new System.Windows.Forms.ToolStripButton();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.toolStripContainer2 = new System.Windows.Forms.ToolStripContainer();
            this.cmsAnyColumn = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tlsPage = new System.Windows.Forms.ToolStrip();
            this.btnExpandNodes = new System.Windows.Forms.ToolStripButton();
            this.btnCollapseNodes = new System.Windows.Forms.ToolStripButton();
            this.btnSidePanel = new System.Windows.Forms.ToolStripButton();
            this.tss1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnLoadPage = new System.Windows.Forms.ToolStripButton();
            this.btnSavePage = new System.Windows.Forms.ToolStripButton();
            this.tss2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnReadPage = new System.Windows.Forms.ToolStripSplitButton();
            this.chkReadPageAllBytes = new System.Windows.Forms.ToolStripMenuItem();
            this.chkReadPageLoop = new System.Windows.Forms.ToolStripMenuItem();
            this.btnWritePage = new System.Windows.Forms.ToolStripSplitButton();
            this.chkWritePageAllBytes = new System.Windows.Forms.ToolStripMenuItem();
            this.chkWritePageUpdates = new System.Windows.Forms.ToolStripMenuItem();
            this.chkWritePageAuto = new System.Windows.Forms.ToolStripMenuItem();
            this.nudFieldDecimalValue = new System.Windows.Forms.NumericUpDown();
            this.lblFieldInfo = new System.Windows.Forms.Label();
            this.lblFieldDecimalValue = new System.Windows.Forms.Label();
            this.lblFieldName = new System.Windows.Forms.Label();
            this.txtFieldName = new System.Windows.Forms.TextBox();
            this.lblFieldType = new System.Windows.Forms.Label();
            this.txtFieldType = new System.Windows.Forms.TextBox();
            this.txtFieldInfo = new System.Windows.Forms.TextBox();
            this.trbFieldDecimalValue = new System.Windows.Forms.TrackBar();
            this.cmsCustomColumn = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.lblXlsVersion = new System.Windows.Forms.Label();
            this.txtXlsVersion = new System.Windows.Forms.TextBox();
            this.tgvMap = new AdvancedDataGridView.TreeGridView();
            this.Picture = new System.Windows.Forms.DataGridViewImageColumn();
            this.OffsetInBytes_ = new AdvancedDataGridView.TreeGridColumn();
            this.RegisterName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OffsetInBytes = new DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn();
            this.WidthInBits = new DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn();
            this.Access = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Value = new DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn();
            this.DefaultValue = new DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn();
            this.Attributes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AllowedValues = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NodeType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitContainer1.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.toolStripContainer2.ContentPanel.SuspendLayout();
            this.toolStripContainer2.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer2.SuspendLayout();
            this.tlsPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFieldDecimalValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbFieldDecimalValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tgvMap)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Size = new System.Drawing.Size(150, 100);
            this.splitContainer1.TabIndex = 0;
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(150, 150);
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(150, 175);
            this.toolStripContainer1.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(100, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 6);
            // 
            // btnShowPanel
            // 
            this.btnShowPanel.Name = "btnShowPanel";
            this.btnShowPanel.Size = new System.Drawing.Size(23, 23);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.toolStripContainer2);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.txtXlsVersion);
            this.splitContainer2.Panel2.Controls.Add(this.lblXlsVersion);
            this.splitContainer2.Panel2.Controls.Add(this.nudFieldDecimalValue);
            this.splitContainer2.Panel2.Controls.Add(this.lblFieldInfo);
            this.splitContainer2.Panel2.Controls.Add(this.lblFieldDecimalValue);
            this.splitContainer2.Panel2.Controls.Add(this.lblFieldName);
            this.splitContainer2.Panel2.Controls.Add(this.txtFieldName);
            this.splitContainer2.Panel2.Controls.Add(this.lblFieldType);
            this.splitContainer2.Panel2.Controls.Add(this.txtFieldType);
            this.splitContainer2.Panel2.Controls.Add(this.txtFieldInfo);
            this.splitContainer2.Panel2.Controls.Add(this.trbFieldDecimalValue);
            this.splitContainer2.Panel2.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.splitContainer2.Size = new System.Drawing.Size(752, 485);
            this.splitContainer2.SplitterDistance = 556;
            this.splitContainer2.TabIndex = 27;
            // 
            // toolStripContainer2
            // 
            // 
            // toolStripContainer2.ContentPanel
            // 
            this.toolStripContainer2.ContentPanel.Controls.Add(this.tgvMap);
            this.toolStripContainer2.ContentPanel.Size = new System.Drawing.Size(556, 460);
            this.toolStripContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer2.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer2.Name = "toolStripContainer2";
            this.toolStripContainer2.Size = new System.Drawing.Size(556, 485);
            this.toolStripContainer2.TabIndex = 2;
            this.toolStripContainer2.Text = "toolStripContainer2";
            // 
            // toolStripContainer2.TopToolStripPanel
            // 
            this.toolStripContainer2.TopToolStripPanel.Controls.Add(this.tlsPage);
            // 
            // cmsAnyColumn
            // 
            this.cmsAnyColumn.Name = "cmsGridContextMenu";
            this.cmsAnyColumn.Size = new System.Drawing.Size(61, 4);
            // 
            // tlsPage
            // 
            this.tlsPage.Dock = System.Windows.Forms.DockStyle.None;
            this.tlsPage.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnExpandNodes,
            this.btnCollapseNodes,
            this.btnSidePanel,
            this.tss1,
            this.btnLoadPage,
            this.btnSavePage,
            this.tss2,
            this.btnReadPage,
            this.btnWritePage});
            this.tlsPage.Location = new System.Drawing.Point(3, 0);
            this.tlsPage.Name = "tlsPage";
            this.tlsPage.Size = new System.Drawing.Size(534, 25);
            this.tlsPage.TabIndex = 1;
            this.tlsPage.Text = "tlsPage";
            // 
            // btnExpandNodes
            // 
            this.btnExpandNodes.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnExpandNodes.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExpandNodes.Name = "btnExpandNodes";
            this.btnExpandNodes.Size = new System.Drawing.Size(61, 22);
            this.btnExpandNodes.Text = "Expand All";
            this.btnExpandNodes.ToolTipText = "Expand all bytes (show bit fields)";
            this.btnExpandNodes.Click += new System.EventHandler(this.btnExpandNodes_Click);
            // 
            // btnCollapseNodes
            // 
            this.btnCollapseNodes.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCollapseNodes.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCollapseNodes.Name = "btnCollapseNodes";
            this.btnCollapseNodes.Size = new System.Drawing.Size(65, 22);
            this.btnCollapseNodes.Text = "Collapse All";
            this.btnCollapseNodes.ToolTipText = "Collapse all bytes";
            this.btnCollapseNodes.Click += new System.EventHandler(this.btnCollapseNodes_Click);
            // 
            // btnSidePanel
            // 
            this.btnSidePanel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSidePanel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSidePanel.Name = "btnSidePanel";
            this.btnSidePanel.Size = new System.Drawing.Size(60, 22);
            this.btnSidePanel.Text = "Side Panel";
            this.btnSidePanel.ToolTipText = "Show side panel";
            this.btnSidePanel.Click += new System.EventHandler(this.btnSidePanel_Click);
            // 
            // tss1
            // 
            this.tss1.Name = "tss1";
            this.tss1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnLoadPage
            // 
            this.btnLoadPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnLoadPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLoadPage.Name = "btnLoadPage";
            this.btnLoadPage.Size = new System.Drawing.Size(87, 22);
            this.btnLoadPage.Text = "Load Page Data";
            // 
            // btnSavePage
            // 
            this.btnSavePage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSavePage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSavePage.Name = "btnSavePage";
            this.btnSavePage.Size = new System.Drawing.Size(88, 22);
            this.btnSavePage.Text = "Save Page Data";
            // 
            // tss2
            // 
            this.tss2.Name = "tss2";
            this.tss2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnReadPage
            // 
            this.btnReadPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnReadPage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chkReadPageAllBytes,
            this.chkReadPageLoop});
            this.btnReadPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnReadPage.Name = "btnReadPage";
            this.btnReadPage.Size = new System.Drawing.Size(75, 22);
            this.btnReadPage.Text = "Read Page";
            // 
            // chkReadPageAllBytes
            // 
            this.chkReadPageAllBytes.Checked = true;
            this.chkReadPageAllBytes.CheckOnClick = true;
            this.chkReadPageAllBytes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkReadPageAllBytes.Name = "chkReadPageAllBytes";
            this.chkReadPageAllBytes.Size = new System.Drawing.Size(177, 22);
            this.chkReadPageAllBytes.Text = "Read Page - All Bytes";
            this.chkReadPageAllBytes.Click += new System.EventHandler(this.chkReadPageToolStripMenuItem_Click);
            // 
            // chkReadPageLoop
            // 
            this.chkReadPageLoop.CheckOnClick = true;
            this.chkReadPageLoop.Name = "chkReadPageLoop";
            this.chkReadPageLoop.Size = new System.Drawing.Size(177, 22);
            this.chkReadPageLoop.Text = "Read Page - Loop";
            this.chkReadPageLoop.Visible = false;
            this.chkReadPageLoop.Click += new System.EventHandler(this.chkReadPageToolStripMenuItem_Click);
            // 
            // btnWritePage
            // 
            this.btnWritePage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnWritePage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chkWritePageAllBytes,
            this.chkWritePageUpdates,
            this.chkWritePageAuto});
            this.btnWritePage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnWritePage.Name = "btnWritePage";
            this.btnWritePage.Size = new System.Drawing.Size(76, 22);
            this.btnWritePage.Text = "Write Page";
            // 
            // chkWritePageAllBytes
            // 
            this.chkWritePageAllBytes.CheckOnClick = true;
            this.chkWritePageAllBytes.Name = "chkWritePageAllBytes";
            this.chkWritePageAllBytes.Size = new System.Drawing.Size(208, 22);
            this.chkWritePageAllBytes.Text = "Write Page - All Bytes";
            this.chkWritePageAllBytes.Click += new System.EventHandler(this.chkWritePageToolStripMenuItem_Click);
            // 
            // chkWritePageUpdates
            // 
            this.chkWritePageUpdates.CheckOnClick = true;
            this.chkWritePageUpdates.Name = "chkWritePageUpdates";
            this.chkWritePageUpdates.Size = new System.Drawing.Size(208, 22);
            this.chkWritePageUpdates.Text = "Write Page - Updated Bytes";
            this.chkWritePageUpdates.Visible = false;
            this.chkWritePageUpdates.Click += new System.EventHandler(this.chkWritePageToolStripMenuItem_Click);
            // 
            // chkWritePageAuto
            // 
            this.chkWritePageAuto.Checked = true;
            this.chkWritePageAuto.CheckOnClick = true;
            this.chkWritePageAuto.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWritePageAuto.Name = "chkWritePageAuto";
            this.chkWritePageAuto.Size = new System.Drawing.Size(208, 22);
            this.chkWritePageAuto.Text = "Write Page - Auto";
            this.chkWritePageAuto.Click += new System.EventHandler(this.chkWritePageToolStripMenuItem_Click);
            // 
            // nudFieldDecimalValue
            // 
            this.nudFieldDecimalValue.Location = new System.Drawing.Point(13, 203);
            this.nudFieldDecimalValue.Name = "nudFieldDecimalValue";
            this.nudFieldDecimalValue.Size = new System.Drawing.Size(164, 20);
            this.nudFieldDecimalValue.TabIndex = 9;
            // 
            // lblFieldInfo
            // 
            this.lblFieldInfo.AutoSize = true;
            this.lblFieldInfo.Location = new System.Drawing.Point(10, 273);
            this.lblFieldInfo.Name = "lblFieldInfo";
            this.lblFieldInfo.Size = new System.Drawing.Size(85, 13);
            this.lblFieldInfo.TabIndex = 8;
            this.lblFieldInfo.Text = "Info / Comments";
            // 
            // lblFieldDecimalValue
            // 
            this.lblFieldDecimalValue.AutoSize = true;
            this.lblFieldDecimalValue.Location = new System.Drawing.Point(9, 186);
            this.lblFieldDecimalValue.Name = "lblFieldDecimalValue";
            this.lblFieldDecimalValue.Size = new System.Drawing.Size(71, 13);
            this.lblFieldDecimalValue.TabIndex = 7;
            this.lblFieldDecimalValue.Text = "Field Value(d)";
            // 
            // lblFieldName
            // 
            this.lblFieldName.AutoSize = true;
            this.lblFieldName.Location = new System.Drawing.Point(10, 25);
            this.lblFieldName.Name = "lblFieldName";
            this.lblFieldName.Size = new System.Drawing.Size(60, 13);
            this.lblFieldName.TabIndex = 6;
            this.lblFieldName.Text = "Field Name";
            // 
            // txtFieldName
            // 
            this.txtFieldName.Location = new System.Drawing.Point(12, 41);
            this.txtFieldName.Multiline = true;
            this.txtFieldName.Name = "txtFieldName";
            this.txtFieldName.ReadOnly = true;
            this.txtFieldName.Size = new System.Drawing.Size(165, 33);
            this.txtFieldName.TabIndex = 5;
            // 
            // lblFieldType
            // 
            this.lblFieldType.AutoSize = true;
            this.lblFieldType.Location = new System.Drawing.Point(10, 103);
            this.lblFieldType.Name = "lblFieldType";
            this.lblFieldType.Size = new System.Drawing.Size(56, 13);
            this.lblFieldType.TabIndex = 4;
            this.lblFieldType.Text = "Field Type";
            // 
            // txtFieldType
            // 
            this.txtFieldType.Location = new System.Drawing.Point(13, 119);
            this.txtFieldType.Multiline = true;
            this.txtFieldType.Name = "txtFieldType";
            this.txtFieldType.ReadOnly = true;
            this.txtFieldType.Size = new System.Drawing.Size(165, 33);
            this.txtFieldType.TabIndex = 3;
            // 
            // txtFieldInfo
            // 
            this.txtFieldInfo.Location = new System.Drawing.Point(12, 289);
            this.txtFieldInfo.Multiline = true;
            this.txtFieldInfo.Name = "txtFieldInfo";
            this.txtFieldInfo.ReadOnly = true;
            this.txtFieldInfo.Size = new System.Drawing.Size(167, 134);
            this.txtFieldInfo.TabIndex = 2;
            // 
            // trbFieldDecimalValue
            // 
            this.trbFieldDecimalValue.Location = new System.Drawing.Point(6, 228);
            this.trbFieldDecimalValue.Name = "trbFieldDecimalValue";
            this.trbFieldDecimalValue.Size = new System.Drawing.Size(182, 42);
            this.trbFieldDecimalValue.TabIndex = 1;
            this.trbFieldDecimalValue.TickStyle = System.Windows.Forms.TickStyle.Both;
            // 
            // cmsCustomColumn
            // 
            this.cmsCustomColumn.Name = "cmsGridContextMenu";
            this.cmsCustomColumn.Size = new System.Drawing.Size(61, 4);
            // 
            // lblXlsVersion
            // 
            this.lblXlsVersion.AutoSize = true;
            this.lblXlsVersion.Location = new System.Drawing.Point(9, 435);
            this.lblXlsVersion.Name = "lblXlsVersion";
            this.lblXlsVersion.Size = new System.Drawing.Size(64, 13);
            this.lblXlsVersion.TabIndex = 10;
            this.lblXlsVersion.Text = "XLS version";
            // 
            // txtXlsVersion
            // 
            this.txtXlsVersion.BackColor = System.Drawing.SystemColors.Control;
            this.txtXlsVersion.Location = new System.Drawing.Point(17, 453);
            this.txtXlsVersion.Name = "txtXlsVersion";
            this.txtXlsVersion.Size = new System.Drawing.Size(96, 20);
            this.txtXlsVersion.TabIndex = 11;
            // 
            // tgvMap
            // 
            this.tgvMap.AllowUserToAddRows = false;
            this.tgvMap.AllowUserToDeleteRows = false;
            this.tgvMap.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.tgvMap.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Picture,
            this.OffsetInBytes_,
            this.RegisterName,
            this.Description,
            this.OffsetInBytes,
            this.WidthInBits,
            this.Access,
            this.Value,
            this.DefaultValue,
            this.Attributes,
            this.AllowedValues,
            this.NodeType});
            this.tgvMap.ContextMenuStrip = this.cmsAnyColumn;
            this.tgvMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tgvMap.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.tgvMap.ImageList = null;
            this.tgvMap.Location = new System.Drawing.Point(0, 0);
            this.tgvMap.Name = "tgvMap";
            this.tgvMap.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.tgvMap.Size = new System.Drawing.Size(556, 460);
            this.tgvMap.TabIndex = 0;
            // 
            // Picture
            // 
            this.Picture.FillWeight = 14F;
            this.Picture.HeaderText = "";
            this.Picture.Name = "Picture";
            this.Picture.Visible = false;
            // 
            // OffsetInBytes_
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.OffsetInBytes_.DefaultCellStyle = dataGridViewCellStyle1;
            this.OffsetInBytes_.DefaultNodeImage = null;
            this.OffsetInBytes_.HeaderText = "Address(h)";
            this.OffsetInBytes_.Name = "OffsetInBytes_";
            this.OffsetInBytes_.ReadOnly = true;
            this.OffsetInBytes_.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // RegisterName
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.RegisterName.DefaultCellStyle = dataGridViewCellStyle2;
            this.RegisterName.HeaderText = "Register";
            this.RegisterName.Name = "RegisterName";
            this.RegisterName.ReadOnly = true;
            this.RegisterName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Description
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Description.DefaultCellStyle = dataGridViewCellStyle3;
            this.Description.HeaderText = "Description";
            this.Description.Name = "Description";
            this.Description.ReadOnly = true;
            this.Description.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Description.Visible = false;
            // 
            // OffsetInBytes
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.OffsetInBytes.DefaultCellStyle = dataGridViewCellStyle4;
            this.OffsetInBytes.HeaderText = "OffsetInBytes";
            this.OffsetInBytes.Name = "OffsetInBytes";
            this.OffsetInBytes.ReadOnly = true;
            this.OffsetInBytes.Visible = false;
            // 
            // WidthInBits
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.WidthInBits.DefaultCellStyle = dataGridViewCellStyle5;
            this.WidthInBits.HeaderText = "WidthInBits";
            this.WidthInBits.Name = "WidthInBits";
            this.WidthInBits.ReadOnly = true;
            this.WidthInBits.Visible = false;
            // 
            // Access
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Access.DefaultCellStyle = dataGridViewCellStyle6;
            this.Access.HeaderText = "Access";
            this.Access.Name = "Access";
            this.Access.ReadOnly = true;
            this.Access.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Access.Visible = false;
            // 
            // Value
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Value.DefaultCellStyle = dataGridViewCellStyle7;
            this.Value.HeaderText = "Value(h)";
            this.Value.Name = "Value";
            // 
            // DefaultValue
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.DefaultValue.DefaultCellStyle = dataGridViewCellStyle8;
            this.DefaultValue.HeaderText = "DefaultValue";
            this.DefaultValue.Name = "DefaultValue";
            this.DefaultValue.ReadOnly = true;
            // 
            // Attributes
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Attributes.DefaultCellStyle = dataGridViewCellStyle9;
            this.Attributes.HeaderText = "Attributes";
            this.Attributes.Name = "Attributes";
            this.Attributes.ReadOnly = true;
            this.Attributes.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Attributes.Visible = false;
            // 
            // AllowedValues
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.AllowedValues.DefaultCellStyle = dataGridViewCellStyle10;
            this.AllowedValues.HeaderText = "AllowedValues";
            this.AllowedValues.Name = "AllowedValues";
            this.AllowedValues.ReadOnly = true;
            this.AllowedValues.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.AllowedValues.Visible = false;
            // 
            // NodeType
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.NodeType.DefaultCellStyle = dataGridViewCellStyle11;
            this.NodeType.HeaderText = "NodeType";
            this.NodeType.Name = "NodeType";
            this.NodeType.ReadOnly = true;
            this.NodeType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.NodeType.Visible = false;
            // 
            // quabeVanRegistryGridView
            // 
            this.Controls.Add(this.splitContainer2);
            this.Name = "quabeVanRegistryGridView";
            this.Size = new System.Drawing.Size(752, 485);
            this.splitContainer1.ResumeLayout(false);
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            this.toolStripContainer2.ContentPanel.ResumeLayout(false);
            this.toolStripContainer2.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer2.TopToolStripPanel.PerformLayout();
            this.toolStripContainer2.ResumeLayout(false);
            this.toolStripContainer2.PerformLayout();
            this.tlsPage.ResumeLayout(false);
            this.tlsPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFieldDecimalValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trbFieldDecimalValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tgvMap)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}

/*
 * A Windows Forms window for a device, with one tab for interface choice, bit rate, device
 * identification and a simulation folder path, and another for SPI chip-select polarity and 3- or
 * 4-line mode. Most click and change handlers first check m_controlsUpdateEventEnable and
 * m_loadConfigDone, then record a macro step and call SetDevice, ScanDevices or
 * NativeDriver.valvanorSpiSetConfig. LoadConfig restores controls through the base class and then
 * pushes them to the driver with UpdateDriverFromControls. Two native buffers are allocated in the
 * constructor and live until Dispose(true), which saves the current configuration before freeing
 * them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace quabeVan
{
    /// <summary>
    /// Summary description for valvaNorI2C.
    /// </summary>
    public partial class valvanorI2CUI : quabeVanDeviceUI
    {
        private System.Windows.Forms.TabPage tabI2C;
        private System.Windows.Forms.GroupBox gpbI2CSettings0;
        private System.Windows.Forms.ComboBox cboI2CInterfaceType0;
        private System.Windows.Forms.Label lblI2CInterfaceType0;
        private System.Windows.Forms.CheckBox chkHwAddrAsWriteAddr0;
        private System.Windows.Forms.NumericUpDown nudI2CBitrate0;
        private System.Windows.Forms.Label lblI2CBitrate0;
        private System.Windows.Forms.Label lblI2CPosition0;
        private System.Windows.Forms.NumericUpDown nudI2CPosition0;
        private System.Windows.Forms.RadioButton rdbI2CIdentSerialNumber0;
        private System.Windows.Forms.RadioButton rdbI2CIdentPosition0;
        private System.Windows.Forms.ComboBox cboI2CIdentSerialNumber0;
        private System.Windows.Forms.Button btnI2CIdentSerialNumberScanDevices0;
        private System.Windows.Forms.TextBox txbI2CIdentSerialNumber0;
        private System.Windows.Forms.Button btnI2CIdentSerialNumberSetDevices0;
        private System.Windows.Forms.TextBox txbI2CDriverVersion0;
        private System.Windows.Forms.Label lblI2CDriverVersion0;

        private System.Windows.Forms.Label lblI2CPathSimuSamba;
        private System.Windows.Forms.TextBox txtI2CPathSimuSamba;
        private System.Windows.Forms.Button btnI2CPathSimuSamba;
        private System.Windows.Forms.FolderBrowserDialog fbdPathSimuSamba;
        private System.Windows.Forms.Label lblI2CInterfacePresent;
        private System.Windows.Forms.TabPage tabSPI;
        private System.Windows.Forms.RadioButton rdbCsPolarityActiveLow;
        private System.Windows.Forms.RadioButton rdbCsPolarityActiveHigh;
        private System.Windows.Forms.RadioButton rdbSpiMode4Lines;
        private System.Windows.Forms.RadioButton rdbSpiMode3Lines;
        private System.Windows.Forms.Button btnApplySpiSettings;
        private System.Windows.Forms.GroupBox gpbSelectCS;
        private System.Windows.Forms.GroupBox gpbSpiMode;
        private System.Windows.Forms.Button btnUpdateSpiSettings;

        /// <summary>
        /// Public, unlike the other controls, so code outside the class can reach both tab pages.
        /// It stays null until InitializeComponent creates it.
        /// </summary>
        public System.Windows.Forms.TabControl tabControls = null;

        /// <summary>
        /// Called only from Dispose(true), inside a try whose finally still runs
        /// base.Dispose(true). A failure while saving or freeing therefore does not skip the base
        /// disposal.
        /// </summary>
        private unsafe void ReleaseResources()
        {
            // Saving comes before anything is disposed or freed, so the current settings reach
            // "<AppPath>Config\<Name>-<Index>-Current.xml" while the controls still hold their
            // values. For example, Name "I2CProperties" with Index 0 gives
            // "Config\I2CProperties-0-Current.xml".
            SaveConfig(string.Concat(quabeVanForm.AppPath, "Config\\", base.Name, "-", Index, "-", "Current", ".xml"));
            if (components != null)
            {
                components.Dispose();
            }
            // Both buffers allocated in the constructor are handed back to NativeDriver.delete.
            global::NativeDriver.@delete(m_serialNumber);
            global::NativeDriver.@delete(m_serialNumberScan);
        }
               
        #region Members
        /// <summary>
        /// Native buffers sized 34 and 272 bytes in the constructor. They remain null if
        /// construction fails before the allocation is reached.
        /// </summary>
        private unsafe byte* m_serialNumber = null;
        private unsafe byte* m_serialNumberScan = null;
        private bool m_spiEnabled;
        private System.ComponentModel.IContainer components;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public unsafe valvanorI2CUI()
        {              
            // Set to true only after InitializeComponent and both allocations succeed. If any of
            // them throws, the finally block disposes the base before the exception propagates.
            bool isConstructed = false;
            try        
            {
                // 
                // Required for Windows Form Designer support
                //
                InitializeComponent();
                // Both buffers come from NativeDriver.new rather than the managed heap, so the garbage
                // collector does not reclaim them.
                m_serialNumber = (byte*)NativeDriver.@new(34);
                m_serialNumberScan = (byte*)NativeDriver.@new(272);
                isConstructed = true;
            }
            finally
            {
                if (!isConstructed)
                {
                    // This calls the base implementation directly, not this class's Dispose
                    // override, so ReleaseResources and its configuration save do not run for a
                    // half-built instance.
                    base.Dispose(true);
                }
            }
        }
        #endregion

        #region Initialization

        /// <summary>
        /// Empty override: appMode is ignored and nothing extra is set up here.
        /// </summary>
        public override void Initialize(int appMode)
        {
        }



        /// <summary>
        /// This function should be overridden in derived classes.
        /// In most cases, it is used to swap controls on GUI in function
        /// of application mode (e.g. a test bench or a debug mode)
        /// </summary>
        /// <param name="appMode">The application mode.</param>
        public virtual void ManageApplicationMode(int appMode)
        {
        }

        #endregion
      
        #region Destructors
        #endregion
       
        #region Configuration

        
        #region Load & save
        /// <summary>
        /// Loads the configuration from the specified file.
        /// </summary>
        /// <param name="fileName">Name of the configuration file.</param>
        /// <param name="tagMode">Loading mode (see _tmLoadMode_t).</param>
        /// <param name="updateSettingsDisplay">Update settings display if true.</param>
        protected override void LoadConfig(string fileName, _tmConfigLoadMode_t tagMode, [MarshalAs(UnmanagedType.U1)] bool updateSettingsDisplay)
        {
            // The order matters: the base class first fills the controls from the file, and only
            // then are those new values pushed to the driver. Reversing the two calls would send
            // the old values.
            base.LoadConfig(fileName, tagMode, updateSettingsDisplay);
            this.UpdateDriverFromControls();
        }
        /// <summary>
        /// Loads the configuration from the specified file.
        /// </summary>
        /// <param name="fileName">Name of the configuration file.</param>
        /// <param name="tagMode">Loading mode (see _tmLoadMode_t).</param>
        protected override void LoadConfig(string fileName, _tmConfigLoadMode_t tagMode)
        {
            // Always passes true for updateSettingsDisplay and goes through the three-argument
            // override, so the driver update after loading happens for this overload too.
            this.LoadConfig(fileName, tagMode, true);
        }
        #endregion
        #endregion

        #region Management
        
        /// <summary>
        /// Writes three 32-bit integers at byte offsets 0, 4 and 8 (values 1, 7 and 0), so
        /// pGUIVersion must point to at least 12 writable bytes.
        /// </summary>
        private unsafe void GetGUIVersion(tmSWVersion* pGUIVersion)
        {
            *(int*)pGUIVersion = 1;
            *(int*)((byte*)pGUIVersion + 4) = 7;
            *(int*)((byte*)pGUIVersion + 8) = 0;
        }


        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        public void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = null;
            resources = new System.ComponentModel.ComponentResourceManager(typeof(valvanorI2CUI));
            this.tabI2C = new System.Windows.Forms.TabPage();
            this.gpbI2CSettings0 = new System.Windows.Forms.GroupBox();
            this.lblI2CInterfacePresent = new System.Windows.Forms.Label();
            this.btnI2CPathSimuSamba = new System.Windows.Forms.Button();
            this.lblI2CPathSimuSamba = new System.Windows.Forms.Label();
            this.txtI2CPathSimuSamba = new System.Windows.Forms.TextBox();
            this.lblI2CDriverVersion0 = new System.Windows.Forms.Label();
            this.txbI2CDriverVersion0 = new System.Windows.Forms.TextBox();
            this.btnI2CIdentSerialNumberSetDevices0 = new System.Windows.Forms.Button();
            this.txbI2CIdentSerialNumber0 = new System.Windows.Forms.TextBox();
            this.btnI2CIdentSerialNumberScanDevices0 = new System.Windows.Forms.Button();
            this.cboI2CIdentSerialNumber0 = new System.Windows.Forms.ComboBox();
            this.lblI2CPosition0 = new System.Windows.Forms.Label();
            this.nudI2CPosition0 = new System.Windows.Forms.NumericUpDown();
            this.rdbI2CIdentSerialNumber0 = new System.Windows.Forms.RadioButton();
            this.rdbI2CIdentPosition0 = new System.Windows.Forms.RadioButton();
            this.lblI2CBitrate0 = new System.Windows.Forms.Label();
            this.nudI2CBitrate0 = new System.Windows.Forms.NumericUpDown();
            this.chkHwAddrAsWriteAddr0 = new System.Windows.Forms.CheckBox();
            this.cboI2CInterfaceType0 = new System.Windows.Forms.ComboBox();
            this.lblI2CInterfaceType0 = new System.Windows.Forms.Label();
            this.tabControls = new System.Windows.Forms.TabControl();
            this.tabSPI = new System.Windows.Forms.TabPage();
            this.btnUpdateSpiSettings = new System.Windows.Forms.Button();
            this.gpbSpiMode = new System.Windows.Forms.GroupBox();
            this.rdbSpiMode4Lines = new System.Windows.Forms.RadioButton();
            this.rdbSpiMode3Lines = new System.Windows.Forms.RadioButton();
            this.gpbSelectCS = new System.Windows.Forms.GroupBox();
            this.rdbCsPolarityActiveHigh = new System.Windows.Forms.RadioButton();
            this.rdbCsPolarityActiveLow = new System.Windows.Forms.RadioButton();
            this.btnApplySpiSettings = new System.Windows.Forms.Button();
            this.fbdPathSimuSamba = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.erpError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.erpWarning)).BeginInit();
            this.tabI2C.SuspendLayout();
            this.gpbI2CSettings0.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudI2CPosition0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudI2CBitrate0)).BeginInit();
            this.tabControls.SuspendLayout();
            this.tabSPI.SuspendLayout();
            this.gpbSpiMode.SuspendLayout();
            this.gpbSelectCS.SuspendLayout();
            this.SuspendLayout();
            // 
            // imgColorIndicator
            // 
            imgColorIndicator.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColorIndicator.ImageStream")));
            imgColorIndicator.Images.SetKeyName(0, "");
            imgColorIndicator.Images.SetKeyName(1, "");
            imgColorIndicator.Images.SetKeyName(2, "");
            // 
            // tabI2C
            // 
            this.tabI2C.Controls.Add(this.gpbI2CSettings0);
            this.tabI2C.Location = new System.Drawing.Point(4, 22);
            this.tabI2C.Name = "tabI2C";
            this.tabI2C.Padding = new System.Windows.Forms.Padding(3);
            this.tabI2C.Size = new System.Drawing.Size(424, 261);
            this.tabI2C.TabIndex = 0;
            this.tabI2C.Text = "SPI";
            this.tabI2C.UseVisualStyleBackColor = true;
            // 
            // gpbI2CSettings0
            // 
            this.gpbI2CSettings0.Controls.Add(this.lblI2CInterfacePresent);
            this.gpbI2CSettings0.Controls.Add(this.btnI2CPathSimuSamba);
            this.gpbI2CSettings0.Controls.Add(this.lblI2CPathSimuSamba);
            this.gpbI2CSettings0.Controls.Add(this.txtI2CPathSimuSamba);
            this.gpbI2CSettings0.Controls.Add(this.lblI2CDriverVersion0);
            this.gpbI2CSettings0.Controls.Add(this.txbI2CDriverVersion0);
            this.gpbI2CSettings0.Controls.Add(this.btnI2CIdentSerialNumberSetDevices0);
            this.gpbI2CSettings0.Controls.Add(this.txbI2CIdentSerialNumber0);
            this.gpbI2CSettings0.Controls.Add(this.btnI2CIdentSerialNumberScanDevices0);
            this.gpbI2CSettings0.Controls.Add(this.cboI2CIdentSerialNumber0);
            this.gpbI2CSettings0.Controls.Add(this.lblI2CPosition0);
            this.gpbI2CSettings0.Controls.Add(this.nudI2CPosition0);
            this.gpbI2CSettings0.Controls.Add(this.rdbI2CIdentSerialNumber0);
            this.gpbI2CSettings0.Controls.Add(this.rdbI2CIdentPosition0);
            this.gpbI2CSettings0.Controls.Add(this.lblI2CBitrate0);
            this.gpbI2CSettings0.Controls.Add(this.nudI2CBitrate0);
            this.gpbI2CSettings0.Controls.Add(this.chkHwAddrAsWriteAddr0);
            this.gpbI2CSettings0.Controls.Add(this.cboI2CInterfaceType0);
            this.gpbI2CSettings0.Controls.Add(this.lblI2CInterfaceType0);
            this.gpbI2CSettings0.Location = new System.Drawing.Point(6, 3);
            this.gpbI2CSettings0.Name = "gpbI2CSettings0";
            this.gpbI2CSettings0.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.gpbI2CSettings0.Size = new System.Drawing.Size(408, 246);
            this.gpbI2CSettings0.TabIndex = 0;
            this.gpbI2CSettings0.TabStop = false;
            this.gpbI2CSettings0.Text = "SPI Settings";
            // 
            // lblI2CInterfacePresent
            // 
            this.lblI2CInterfacePresent.AutoSize = true;
            this.lblI2CInterfacePresent.Location = new System.Drawing.Point(289, 23);
            this.lblI2CInterfacePresent.Name = "lblI2CInterfacePresent";
            this.lblI2CInterfacePresent.Size = new System.Drawing.Size(97, 13);
            this.lblI2CInterfacePresent.TabIndex = 90;
            this.lblI2CInterfacePresent.Tag = "";
            this.lblI2CInterfacePresent.Text = "Interface is present";
            // 
            // btnI2CPathSimuSamba
            // 
            this.btnI2CPathSimuSamba.Location = new System.Drawing.Point(338, 52);
            this.btnI2CPathSimuSamba.Name = "btnI2CPathSimuSamba";
            this.btnI2CPathSimuSamba.Size = new System.Drawing.Size(37, 23);
            this.btnI2CPathSimuSamba.TabIndex = 18;
            this.btnI2CPathSimuSamba.Text = "...";
            this.btnI2CPathSimuSamba.UseVisualStyleBackColor = true;
            this.btnI2CPathSimuSamba.Click += new System.EventHandler(this.btnI2CPathSimuSamba_Click);
            // 
            // lblI2CPathSimuSamba
            // 
            this.lblI2CPathSimuSamba.AutoSize = true;
            this.lblI2CPathSimuSamba.Location = new System.Drawing.Point(11, 57);
            this.lblI2CPathSimuSamba.Name = "lblI2CPathSimuSamba";
            this.lblI2CPathSimuSamba.Size = new System.Drawing.Size(29, 13);
            this.lblI2CPathSimuSamba.TabIndex = 17;
            this.lblI2CPathSimuSamba.Text = "Path";
            // 
            // txtI2CPathSimuSamba
            // 
            this.txtI2CPathSimuSamba.Location = new System.Drawing.Point(70, 54);
            this.txtI2CPathSimuSamba.Name = "txtI2CPathSimuSamba";
            this.txtI2CPathSimuSamba.Size = new System.Drawing.Size(262, 20);
            this.txtI2CPathSimuSamba.TabIndex = 16;
            this.txtI2CPathSimuSamba.Tag = "AutoLoad";
            this.txtI2CPathSimuSamba.Validated += new System.EventHandler(this.txtI2CPathSimuSamba_Validated);
            this.txtI2CPathSimuSamba.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtI2CPathSimuSamba_KeyPress);
            // 
            // lblI2CDriverVersion0
            // 
            this.lblI2CDriverVersion0.AutoSize = true;
            this.lblI2CDriverVersion0.Location = new System.Drawing.Point(11, 52);
            this.lblI2CDriverVersion0.Name = "lblI2CDriverVersion0";
            this.lblI2CDriverVersion0.Size = new System.Drawing.Size(47, 13);
            this.lblI2CDriverVersion0.TabIndex = 15;
            this.lblI2CDriverVersion0.Text = "Versions";
            // 
            // txbI2CDriverVersion0
            // 
            this.txbI2CDriverVersion0.Location = new System.Drawing.Point(70, 49);
            this.txbI2CDriverVersion0.Name = "txbI2CDriverVersion0";
            this.txbI2CDriverVersion0.ReadOnly = true;
            this.txbI2CDriverVersion0.Size = new System.Drawing.Size(213, 20);
            this.txbI2CDriverVersion0.TabIndex = 14;
            this.txbI2CDriverVersion0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
            // 
            // btnI2CIdentSerialNumberSetDevices0
            // 
            this.btnI2CIdentSerialNumberSetDevices0.Enabled = false;
            this.btnI2CIdentSerialNumberSetDevices0.Location = new System.Drawing.Point(338, 183);
            this.btnI2CIdentSerialNumberSetDevices0.Name = "btnI2CIdentSerialNumberSetDevices0";
            this.btnI2CIdentSerialNumberSetDevices0.Size = new System.Drawing.Size(56, 46);
            this.btnI2CIdentSerialNumberSetDevices0.TabIndex = 13;
            this.btnI2CIdentSerialNumberSetDevices0.Text = "Set Device";
            this.btnI2CIdentSerialNumberSetDevices0.UseVisualStyleBackColor = true;
            this.btnI2CIdentSerialNumberSetDevices0.Click += new System.EventHandler(this.btnI2CIdentSerialNumberSetDevices0_Click);
            this.btnI2CIdentSerialNumberSetDevices0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
            // 
            // txbI2CIdentSerialNumber0
            // 
            this.txbI2CIdentSerialNumber0.Location = new System.Drawing.Point(159, 183);
            this.txbI2CIdentSerialNumber0.Name = "txbI2CIdentSerialNumber0";
            this.txbI2CIdentSerialNumber0.ReadOnly = true;
            this.txbI2CIdentSerialNumber0.Size = new System.Drawing.Size(173, 20);
            this.txbI2CIdentSerialNumber0.TabIndex = 12;
            this.txbI2CIdentSerialNumber0.Tag = "AutoLoad";
            this.txbI2CIdentSerialNumber0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
            // 
            // btnI2CIdentSerialNumberScanDevices0
            // 
            this.btnI2CIdentSerialNumberScanDevices0.Enabled = false;
            this.btnI2CIdentSerialNumberScanDevices0.Location = new System.Drawing.Point(56, 206);
            this.btnI2CIdentSerialNumberScanDevices0.Name = "btnI2CIdentSerialNumberScanDevices0";
            this.btnI2CIdentSerialNumberScanDevices0.Size = new System.Drawing.Size(97, 23);
            this.btnI2CIdentSerialNumberScanDevices0.TabIndex = 11;
            this.btnI2CIdentSerialNumberScanDevices0.Text = "Scan Devices";
            this.btnI2CIdentSerialNumberScanDevices0.UseVisualStyleBackColor = true;
            this.btnI2CIdentSerialNumberScanDevices0.Click += new System.EventHandler(this.btnI2CIdentSerialNumberScanDevices0_Click);
            this.btnI2CIdentSerialNumberScanDevices0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
            // 
            // cboI2CIdentSerialNumber0
            // 
            this.cboI2CIdentSerialNumber0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboI2CIdentSerialNumber0.Enabled = false;
            this.cboI2CIdentSerialNumber0.FormattingEnabled = true;
            this.cboI2CIdentSerialNumber0.Location = new System.Drawing.Point(159, 208);
            this.cboI2CIdentSerialNumber0.Name = "cboI2CIdentSerialNumber0";
            this.cboI2CIdentSerialNumber0.Size = new System.Drawing.Size(173, 21);
            this.cboI2CIdentSerialNumber0.TabIndex = 10;
            this.cboI2CIdentSerialNumber0.Tag = "";
            this.cboI2CIdentSerialNumber0.SelectedIndexChanged += new System.EventHandler(this.cboI2CIdentSerialNumber0_SelectedIndexChanged);
            this.cboI2CIdentSerialNumber0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
            // 
            // lblI2CPosition0
            // 
            this.lblI2CPosition0.AutoSize = true;
            this.lblI2CPosition0.Enabled = false;
            this.lblI2CPosition0.Location = new System.Drawing.Point(156, 148);
            this.lblI2CPosition0.Name = "lblI2CPosition0";
            this.lblI2CPosition0.Size = new System.Drawing.Size(44, 13);
            this.lblI2CPosition0.TabIndex = 9;
            this.lblI2CPosition0.Tag = "";
            this.lblI2CPosition0.Text = "Position";
            // 
            // nudI2CPosition0
            // 
            this.nudI2CPosition0.Enabled = false;
            this.nudI2CPosition0.Location = new System.Drawing.Point(206, 146);
            this.nudI2CPosition0.Maximum = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.nudI2CPosition0.Name = "nudI2CPosition0";
            this.nudI2CPosition0.Size = new System.Drawing.Size(56, 20);
            this.nudI2CPosition0.TabIndex = 8;
            this.nudI2CPosition0.Tag = "AutoLoad";
            this.nudI2CPosition0.ValueChanged += new System.EventHandler(this.nudI2CPosition0_ValueChanged);
            this.nudI2CPosition0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
            // 
            // rdbI2CIdentSerialNumber0
            // 
            this.rdbI2CIdentSerialNumber0.AutoSize = true;
            this.rdbI2CIdentSerialNumber0.Enabled = false;
            this.rdbI2CIdentSerialNumber0.Location = new System.Drawing.Point(11, 183);
            this.rdbI2CIdentSerialNumber0.Name = "rdbI2CIdentSerialNumber0";
            this.rdbI2CIdentSerialNumber0.Size = new System.Drawing.Size(142, 17);
            this.rdbI2CIdentSerialNumber0.TabIndex = 7;
            this.rdbI2CIdentSerialNumber0.Tag = "AutoLoad";
            this.rdbI2CIdentSerialNumber0.Text = "Identify by Serial Number";
            this.rdbI2CIdentSerialNumber0.UseVisualStyleBackColor = true;
            this.rdbI2CIdentSerialNumber0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
            this.rdbI2CIdentSerialNumber0.CheckedChanged += new System.EventHandler(this.rdbI2CIdentSerialNumber0_CheckedChanged);
            // 
            // rdbI2CIdentPosition0
            // 
            this.rdbI2CIdentPosition0.AutoSize = true;
            this.rdbI2CIdentPosition0.Checked = true;
            this.rdbI2CIdentPosition0.Enabled = false;
            this.rdbI2CIdentPosition0.Location = new System.Drawing.Point(11, 146);
            this.rdbI2CIdentPosition0.Name = "rdbI2CIdentPosition0";
            this.rdbI2CIdentPosition0.Size = new System.Drawing.Size(113, 17);
            this.rdbI2CIdentPosition0.TabIndex = 6;
            this.rdbI2CIdentPosition0.TabStop = true;
            this.rdbI2CIdentPosition0.Tag = "AutoLoad";
            this.rdbI2CIdentPosition0.Text = "Identify by Position";
            this.rdbI2CIdentPosition0.UseVisualStyleBackColor = true;
            this.rdbI2CIdentPosition0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
            this.rdbI2CIdentPosition0.CheckedChanged += new System.EventHandler(this.rdbI2CIdentPosition0_CheckedChanged);
            // 
            // lblI2CBitrate0
            // 
            this.lblI2CBitrate0.AutoSize = true;
            this.lblI2CBitrate0.Location = new System.Drawing.Point(11, 82);
            this.lblI2CBitrate0.Name = "lblI2CBitrate0";
            this.lblI2CBitrate0.Size = new System.Drawing.Size(53, 13);
            this.lblI2CBitrate0.TabIndex = 4;
            this.lblI2CBitrate0.Text = "SPI Freq (Khz)";
            // 
            // nudI2CBitrate0
            // 
            this.nudI2CBitrate0.Location = new System.Drawing.Point(90, 80);
            this.nudI2CBitrate0.Maximum = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.nudI2CBitrate0.Minimum = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.nudI2CBitrate0.Name = "nudI2CBitrate0";
            this.nudI2CBitrate0.Size = new System.Drawing.Size(56, 60);
            this.nudI2CBitrate0.TabIndex = 3;
            this.nudI2CBitrate0.Tag = "AutoLoad";
            this.nudI2CBitrate0.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudI2CBitrate0.ValueChanged += new System.EventHandler(this.nudI2CBitrate0_ValueChanged);
            this.nudI2CBitrate0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
            // 
            // chkHwAddrAsWriteAddr0
            // 
            this.chkHwAddrAsWriteAddr0.AutoSize = true;
            this.chkHwAddrAsWriteAddr0.Checked = true;
            this.chkHwAddrAsWriteAddr0.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHwAddrAsWriteAddr0.Location = new System.Drawing.Point(70, 110);
            this.chkHwAddrAsWriteAddr0.Name = "chkHwAddrAsWriteAddr0";
            this.chkHwAddrAsWriteAddr0.Size = new System.Drawing.Size(213, 17);
            this.chkHwAddrAsWriteAddr0.TabIndex = 2;
            this.chkHwAddrAsWriteAddr0.Tag = "AutoLoad";
            this.chkHwAddrAsWriteAddr0.Text = "I²C Hardware Address As Write Address";
            this.chkHwAddrAsWriteAddr0.UseVisualStyleBackColor = true;
            this.chkHwAddrAsWriteAddr0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
            this.chkHwAddrAsWriteAddr0.CheckedChanged += new System.EventHandler(this.chkHwAddrAsWriteAddr0_CheckedChanged);
            // 
            // cboI2CInterfaceType0
            // 
            this.cboI2CInterfaceType0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboI2CInterfaceType0.FormattingEnabled = true;
            this.cboI2CInterfaceType0.Location = new System.Drawing.Point(70, 19);
            this.cboI2CInterfaceType0.Name = "cboI2CInterfaceType0";
            this.cboI2CInterfaceType0.Size = new System.Drawing.Size(213, 21);
            this.cboI2CInterfaceType0.TabIndex = 1;
            this.cboI2CInterfaceType0.Tag = "AutoLoad";
            this.cboI2CInterfaceType0.SelectedIndexChanged += new System.EventHandler(this.cboI2CInterfaceType0_SelectedIndexChanged);
            this.cboI2CInterfaceType0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
            // 
            // lblI2CInterfaceType0
            // 
            this.lblI2CInterfaceType0.AutoSize = true;
            this.lblI2CInterfaceType0.Location = new System.Drawing.Point(11, 23);
            this.lblI2CInterfaceType0.Name = "lblI2CInterfaceType0";
            this.lblI2CInterfaceType0.Size = new System.Drawing.Size(49, 13);
            this.lblI2CInterfaceType0.TabIndex = 0;
            this.lblI2CInterfaceType0.Tag = "";
            this.lblI2CInterfaceType0.Text = "Interface";
            // 
            // tabControls
            // 
            this.tabControls.Controls.Add(this.tabI2C);
            this.tabControls.Controls.Add(this.tabSPI);
            this.tabControls.Location = new System.Drawing.Point(12, 12);
            this.tabControls.Name = "tabControls";
            this.tabControls.SelectedIndex = 0;
            this.tabControls.Size = new System.Drawing.Size(432, 287);
            this.tabControls.TabIndex = 0;
            this.tabControls.Tag = "AutoLoad";
            // 
            // tabSPI
            // 
            this.tabSPI.Controls.Add(this.btnUpdateSpiSettings);
            this.tabSPI.Controls.Add(this.gpbSpiMode);
            this.tabSPI.Controls.Add(this.gpbSelectCS);
            this.tabSPI.Controls.Add(this.btnApplySpiSettings);
            this.tabSPI.Location = new System.Drawing.Point(4, 22);
            this.tabSPI.Name = "tabSPI";
            this.tabSPI.Padding = new System.Windows.Forms.Padding(3);
            this.tabSPI.Size = new System.Drawing.Size(424, 261);
            this.tabSPI.TabIndex = 1;
            this.tabSPI.Text = "SPI";
            this.tabSPI.UseVisualStyleBackColor = true;
            // 
            // btnUpdateSpiSettings
            // 
            this.btnUpdateSpiSettings.Location = new System.Drawing.Point(251, 37);
            this.btnUpdateSpiSettings.Name = "btnUpdateSpiSettings";
            this.btnUpdateSpiSettings.Size = new System.Drawing.Size(112, 38);
            this.btnUpdateSpiSettings.TabIndex = 11;
            this.btnUpdateSpiSettings.Text = "Update SPI Settings";
            this.btnUpdateSpiSettings.UseVisualStyleBackColor = true;
            this.btnUpdateSpiSettings.Click += new System.EventHandler(this.btnUpdateSpiSettings_Click);
            // 
            // gpbSpiMode
            // 
            this.gpbSpiMode.Controls.Add(this.rdbSpiMode4Lines);
            this.gpbSpiMode.Controls.Add(this.rdbSpiMode3Lines);
            this.gpbSpiMode.Location = new System.Drawing.Point(17, 108);
            this.gpbSpiMode.Name = "gpbSpiMode";
            this.gpbSpiMode.Size = new System.Drawing.Size(197, 81);
            this.gpbSpiMode.TabIndex = 10;
            this.gpbSpiMode.TabStop = false;
            this.gpbSpiMode.Text = "Select which SPI mode to use:";
            // 
            // rdbSpiMode4Lines
            // 
            this.rdbSpiMode4Lines.AutoSize = true;
            this.rdbSpiMode4Lines.Location = new System.Drawing.Point(34, 46);
            this.rdbSpiMode4Lines.Name = "rdbSpiMode4Lines";
            this.rdbSpiMode4Lines.Size = new System.Drawing.Size(75, 17);
            this.rdbSpiMode4Lines.TabIndex = 6;
            this.rdbSpiMode4Lines.Tag = "AutoLoad";
            this.rdbSpiMode4Lines.Text = "4-lines SPI";
            this.rdbSpiMode4Lines.UseVisualStyleBackColor = true;
            this.rdbSpiMode4Lines.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
            // 
            // rdbSpiMode3Lines
            // 
            this.rdbSpiMode3Lines.AutoSize = true;
            this.rdbSpiMode3Lines.Checked = true;
            this.rdbSpiMode3Lines.Location = new System.Drawing.Point(34, 23);
            this.rdbSpiMode3Lines.Name = "rdbSpiMode3Lines";
            this.rdbSpiMode3Lines.Size = new System.Drawing.Size(75, 17);
            this.rdbSpiMode3Lines.TabIndex = 5;
            this.rdbSpiMode3Lines.TabStop = true;
            this.rdbSpiMode3Lines.Tag = "AutoLoad";
            this.rdbSpiMode3Lines.Text = "3-lines SPI";
            this.rdbSpiMode3Lines.UseVisualStyleBackColor = true;
            this.rdbSpiMode3Lines.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
            // 
            // gpbSelectCS
            // 
            this.gpbSelectCS.Controls.Add(this.rdbCsPolarityActiveHigh);
            this.gpbSelectCS.Controls.Add(this.rdbCsPolarityActiveLow);
            this.gpbSelectCS.Location = new System.Drawing.Point(17, 16);
            this.gpbSelectCS.Name = "gpbSelectCS";
            this.gpbSelectCS.Size = new System.Drawing.Size(197, 77);
            this.gpbSelectCS.TabIndex = 9;
            this.gpbSelectCS.TabStop = false;
            this.gpbSelectCS.Text = "Select the polarity of SPI Chip Select:";
            // 
            // rdbCsPolarityActiveHigh
            // 
            this.rdbCsPolarityActiveHigh.AutoSize = true;
            this.rdbCsPolarityActiveHigh.Checked = true;
            this.rdbCsPolarityActiveHigh.Location = new System.Drawing.Point(32, 21);
            this.rdbCsPolarityActiveHigh.Name = "rdbCsPolarityActiveHigh";
            this.rdbCsPolarityActiveHigh.Size = new System.Drawing.Size(80, 17);
            this.rdbCsPolarityActiveHigh.TabIndex = 0;
            this.rdbCsPolarityActiveHigh.TabStop = true;
            this.rdbCsPolarityActiveHigh.Tag = "AutoLoad";
            this.rdbCsPolarityActiveHigh.Text = "Active High";
            this.rdbCsPolarityActiveHigh.UseVisualStyleBackColor = true;
            this.rdbCsPolarityActiveHigh.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
            // 
            // rdbCsPolarityActiveLow
            // 
            this.rdbCsPolarityActiveLow.AutoSize = true;
            this.rdbCsPolarityActiveLow.Location = new System.Drawing.Point(32, 44);
            this.rdbCsPolarityActiveLow.Name = "rdbCsPolarityActiveLow";
            this.rdbCsPolarityActiveLow.Size = new System.Drawing.Size(78, 17);
            this.rdbCsPolarityActiveLow.TabIndex = 3;
            this.rdbCsPolarityActiveLow.Tag = "AutoLoad";
            this.rdbCsPolarityActiveLow.Text = "Active Low";
            this.rdbCsPolarityActiveLow.UseVisualStyleBackColor = true;
            this.rdbCsPolarityActiveLow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
            // 
            // btnApplySpiSettings
            // 
            this.btnApplySpiSettings.Location = new System.Drawing.Point(251, 131);
            this.btnApplySpiSettings.Name = "btnApplySpiSettings";
            this.btnApplySpiSettings.Size = new System.Drawing.Size(112, 38);
            this.btnApplySpiSettings.TabIndex = 8;
            this.btnApplySpiSettings.Text = "Apply SPI Settings";
            this.btnApplySpiSettings.UseVisualStyleBackColor = true;
            this.btnApplySpiSettings.Click += new System.EventHandler(this.btnApplySpiSettings_Click);
            // 
            // valvanorI2CUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(455, 333);
            this.Controls.Add(this.tabControls);
            this.Name = "valvanorI2CUI";
            this.Text = "valvanorI2CUI";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.valvanorI2CUI_FormClosing);
            this.Controls.SetChildIndex(this.tabControls, 0);
            ((System.ComponentModel.ISupportInitialize)(this.erpError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.erpWarning)).EndInit();
            this.tabI2C.ResumeLayout(false);
            this.gpbI2CSettings0.ResumeLayout(false);
            this.gpbI2CSettings0.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudI2CPosition0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudI2CBitrate0)).EndInit();
            this.tabControls.ResumeLayout(false);
            this.tabSPI.ResumeLayout(false);
            this.gpbSpiMode.ResumeLayout(false);
            this.gpbSpiMode.PerformLayout();
            this.gpbSelectCS.ResumeLayout(false);
            this.gpbSelectCS.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// When m_formCloseEnable is false, the close is cancelled and CloseSystemEvent is raised
        /// with null event data instead. When it is true, the form closes normally.
        /// </summary>
        private void valvanorI2CUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = !this.m_formCloseEnable;
            if (!this.m_formCloseEnable)
            {
                this.raise_CloseSystemEvent(this, null);
            }
        }

        /// <summary>
        /// Shared MouseDown handler that InitializeComponent attaches to most input controls,
        /// forwarding each press to RecordMacroGetControl.
        /// </summary>
        private void RecordMacroGetControl_(object sender, MouseEventArgs e)
        {
            this.RecordMacroGetControl(sender, e);
        }


        /// <summary>
        /// Selection changes made while control-update events are disabled, or before the
        /// configuration load has finished, are not recorded as macro steps.
        /// </summary>
        private void cboI2CIdentSerialNumber0_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.m_controlsUpdateEventEnable || !this.m_loadConfigDone)
                return;
            base.RecordMacroSetControl(sender);
        }

        /// <summary>
        /// The same guard as the other handlers, so SetDevice runs only on user clicks made after
        /// loading; the macro step is recorded before the device is set.
        /// </summary>
        private void btnI2CIdentSerialNumberSetDevices0_Click(object sender, EventArgs e)
        {
            if (!this.m_controlsUpdateEventEnable || !this.m_loadConfigDone)
                return;
            base.RecordMacroSetControl(sender);
            this.SetDevice();
        }

        /// <summary>
        /// ScanDevices runs only after the same two flags are checked and the click is recorded as
        /// a macro step.
        /// </summary>
        private void btnI2CIdentSerialNumberScanDevices0_Click(object sender, EventArgs e)
        {
            if (!this.m_controlsUpdateEventEnable || !this.m_loadConfigDone)
                return;
            base.RecordMacroSetControl(sender);
            this.ScanDevices();
        }

        /// <summary>
        /// dialogResult is never checked, so the text box always takes SelectedPath, which was
        /// seeded from the text box just before the dialog opened. Validation then runs whichever
        /// button closed the dialog.
        /// </summary>
        private unsafe void btnI2CPathSimuSamba_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = DialogResult.Cancel;
            // This buffer is not used later in the method; it is passed to NativeDriver.delete at its end.
            char* ptr = (char*)NativeDriver.@new(2000U);
            this.fbdPathSimuSamba.SelectedPath = this.txtI2CPathSimuSamba.Text;
            this.fbdPathSimuSamba.Description = "Select Simu Samba Path";
            dialogResult = this.fbdPathSimuSamba.ShowDialog();
            this.txtI2CPathSimuSamba.Text = this.fbdPathSimuSamba.SelectedPath;
            this.txtI2CPathSimuSamba_Validate();
            NativeDriver.@delete(ptr);
        }

        private void txtI2CPathSimuSamba_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter (character code 13) triggers validation; all other keys pass through to
            // the text box untouched.
            if (e.KeyChar != 13)
            {
                return;
            }
            this.txtI2CPathSimuSamba_Validate();
        }

        /// <summary>
        /// Empty handler: leaving the text box does not validate the path, and only the browse
        /// button and Enter do.
        /// </summary>
        private void txtI2CPathSimuSamba_Validated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Starts from CS_POL_ACT_HIGH and SPI_MODE_4_LINES, and each checked radio button
        /// overrides them; if neither button in a group is checked, that group's default stays. For
        /// example, Active Low with 3-lines sends (Index, CS_POL_ACT_LOW, SPI_MODE_3_LINES) to the
        /// driver.
        /// </summary>
        private void btnApplySpiSettings_Click(object sender, EventArgs e)
        {
            tmSpiCsPolarityDef dev = tmSpiCsPolarityDef.CS_POL_ACT_HIGH;
            tmSpiModeDef driver = tmSpiModeDef.SPI_MODE_4_LINES;

            if (!this.m_controlsUpdateEventEnable || !this.m_loadConfigDone)
            {
                return;
            }
            base.RecordMacroSetControl(sender);
            if (this.rdbCsPolarityActiveHigh.Checked)
            {
                dev = tmSpiCsPolarityDef.CS_POL_ACT_HIGH;
            }
            if (this.rdbCsPolarityActiveLow.Checked)
            {
                dev = tmSpiCsPolarityDef.CS_POL_ACT_LOW;
            }
            if (this.rdbSpiMode3Lines.Checked)
            {
                driver = tmSpiModeDef.SPI_MODE_3_LINES;
            }
            if (this.rdbSpiMode4Lines.Checked)
            {
                driver = tmSpiModeDef.SPI_MODE_4_LINES;
            }
            NativeDriver.valvanorSpiSetConfig(this.Index, dev, driver);
        }

        /// <summary>
        /// Only explicit disposal (disposing true) saves the configuration and frees the native
        /// buffers. The finalizer path calls base.Dispose(false) alone and touches neither.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.ReleaseResources();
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

    }
}

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace quabeVan{
    public partial class OM3999_DUALSystem : tmsysDefaultSystem {

        #region Members definition

         /// <summary>
         /// Owns the components created with it, such as tmrStatus, and is disposed in
         /// ReleaseSystem.
         /// </summary>
         System.ComponentModel.IContainer components;

        #endregion
        private System.Windows.Forms.Button btnConsole_;
        private System.Windows.Forms.Button btnI2CProperties_;

        private System.Windows.Forms.ListBox lstDocuments;
        private System.Windows.Forms.Button btnInitBoard;
        private System.Windows.Forms.FlowLayoutPanel flpPath0;
        private System.Windows.Forms.GroupBox gpbPath0;
        private System.Windows.Forms.TabControl tabSystem;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.GroupBox gpbSysVersionInfo;
        private System.Windows.Forms.ListBox lstSysVersionInfo;
        private System.Windows.Forms.Timer tmrStatus;
        private System.Windows.Forms.FlowLayoutPanel flpI2CPath;
        private quabeVanCommonPath cmpPath0;
        private quabeVanI2CPath i2cPath0;
        private System.Windows.Forms.Panel pnlSystemCtrl0;
        private System.Windows.Forms.CheckBox chkSynchro;
        private System.Windows.Forms.CheckBox chkBlanking;
        private System.Windows.Forms.CheckBox chkXtal_TCXO;
        private System.Windows.Forms.NumericUpDown nudStepRF;
        private System.Windows.Forms.TabPage tabPage4;

        private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnSpiWrite;

        #region Methods

        /// <summary>
        /// This is used to initialize my controls
        /// </summary>
        void InitializeComponent() {
            #region Method code

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OM3999_DUALSystem));
            this.components = new System.ComponentModel.Container();
            this.btnInitBoard = new System.Windows.Forms.Button();
            this.flpPath0 = new System.Windows.Forms.FlowLayoutPanel();
            this.gpbPath0 = new System.Windows.Forms.GroupBox();
            this.tabSystem = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.flpI2CPath = new System.Windows.Forms.FlowLayoutPanel();
            this.btnI2CProperties_ = new System.Windows.Forms.Button();
            this.btnConsole_ = new System.Windows.Forms.Button();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
           
            this.lstDocuments = new System.Windows.Forms.ListBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.gpbSysVersionInfo = new System.Windows.Forms.GroupBox();
            this.lstSysVersionInfo = new System.Windows.Forms.ListBox();
            this.tmrStatus = new System.Windows.Forms.Timer(this.components);
            this.pnlSystemCtrl0 = new System.Windows.Forms.Panel();
            this.chkSynchro = new System.Windows.Forms.CheckBox();
            this.chkBlanking = new System.Windows.Forms.CheckBox();
            this.chkXtal_TCXO = new System.Windows.Forms.CheckBox();
            this.nudStepRF = new System.Windows.Forms.NumericUpDown();
            this.btnSpiWrite = new System.Windows.Forms.Button();
            this.gpbI2CTools.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.erpError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.erpWarning)).BeginInit();
            this.gpbPath0.SuspendLayout();
            this.tabSystem.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.gpbSysVersionInfo.SuspendLayout();
            this.pnlSystemCtrl0.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnConsole
            // 
            this.btnConsole.MouseDown += new MouseEventHandler(RecordMacroGetControl_);
            // 
            // btnI2CProperties
            // 
            this.btnI2CProperties.MouseDown += new MouseEventHandler(RecordMacroGetControl_);
            // 
            // chkConsole
            // 
            this.chkConsole.Location = new System.Drawing.Point(48, 0);
            //
            // chkI2CProp
            //
            this.chkI2CProp.Location = new System.Drawing.Point(48, 0);
            // 
            // gpbI2CTools
            // 
            this.gpbI2CTools.Location = new System.Drawing.Point(605, 34);
            this.gpbI2CTools.Size = new System.Drawing.Size(231, 61);
            this.gpbI2CTools.Visible = false;
            // 
            // imgColorIndicator
            // 
            this.imgColorIndicator.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColorIndicator.ImageStream")));
            this.imgColorIndicator.Images.SetKeyName(0, "RedLightIndicator.png");
            this.imgColorIndicator.Images.SetKeyName(1, "GreenLightIndicator.png");
            this.imgColorIndicator.Images.SetKeyName(2, "GreyLightIndicator.png");
            this.imgColorIndicator.Images.SetKeyName(3, "");
            this.imgColorIndicator.Images.SetKeyName(4, "");
            this.imgColorIndicator.Images.SetKeyName(5, "");
            this.imgColorIndicator.Images.SetKeyName(6, "");
            this.imgColorIndicator.Images.SetKeyName(7, "");
            this.imgColorIndicator.Images.SetKeyName(8, "");
            this.imgColorIndicator.Images.SetKeyName(9, "");
            this.imgColorIndicator.Images.SetKeyName(10, "");
            this.imgColorIndicator.Images.SetKeyName(11, "");
            this.imgColorIndicator.Images.SetKeyName(12, "");
            this.imgColorIndicator.Images.SetKeyName(13, "");
            this.imgColorIndicator.Images.SetKeyName(14, "");
            this.imgColorIndicator.Images.SetKeyName(15, "");
            this.imgColorIndicator.Images.SetKeyName(16, "");
            this.imgColorIndicator.Images.SetKeyName(16, "");
            // 
            // btnInitBoard
            // 
            this.btnInitBoard.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnInitBoard.Location = new System.Drawing.Point(8, 0);
            this.btnInitBoard.Name = "btnInitBoard";
            this.btnInitBoard.Size = new System.Drawing.Size(355, 31);
            this.btnInitBoard.TabIndex = 82;
            this.btnInitBoard.Text = "Init Board";
            this.btnInitBoard.UseVisualStyleBackColor = true;
            this.btnInitBoard.Click += new System.EventHandler(this.btnInitBoard_Click);
            this.btnInitBoard.MouseDown += new MouseEventHandler(RecordMacroGetControl_);
            // 
            // flpPath0
            // 
            this.flpPath0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpPath0.Location = new System.Drawing.Point(3, 16);
            this.flpPath0.Name = "flpPath0";
            this.flpPath0.Size = new System.Drawing.Size(534, 89);
            this.flpPath0.TabIndex = 21;
            // 
            // gpbPath0
            // 
            this.gpbPath0.Controls.Add(this.flpPath0);
            this.gpbPath0.Location = new System.Drawing.Point(6, 6);
            this.gpbPath0.Name = "gpbPath0";
            this.gpbPath0.Size = new System.Drawing.Size(540, 108);
            this.gpbPath0.TabIndex = 22;
            this.gpbPath0.TabStop = false;
            this.gpbPath0.Text = "Path Configuration";
         
            // 
            // tabSystem
            // 
            this.tabSystem.Controls.Add(this.tabPage1);
            this.tabSystem.Controls.Add(this.tabPage2);
            this.tabSystem.Controls.Add(this.tabPage4);
            this.tabSystem.Controls.Add(this.tabPage3);
            this.tabSystem.Location = new System.Drawing.Point(12, 12);
            this.tabSystem.Name = "tabSystem";
            this.tabSystem.SelectedIndex = 0;
            this.tabSystem.Size = new System.Drawing.Size(564, 164);
            this.tabSystem.TabIndex = 83;
            this.tabSystem.Tag = "AutoLoad";
            this.tabSystem.MouseDown += new MouseEventHandler(RecordMacroGetControl_);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.gpbPath0);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(556, 138);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Configuration Manager";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.flpI2CPath);
            this.tabPage2.Controls.Add(this.btnI2CProperties_);
            this.tabPage2.Controls.Add(this.btnConsole_);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.tabPage2.Size = new System.Drawing.Size(556, 138);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "SPI Settings";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // flpI2CPath
            // 
            this.flpI2CPath.Location = new System.Drawing.Point(0, 0);
            this.flpI2CPath.Name = "flpI2CPath";
            this.flpI2CPath.Size = new System.Drawing.Size(444, 125);
            this.flpI2CPath.TabIndex = 22;
            // 
            // btnI2CProperties_
            // 
            this.btnI2CProperties_.Location = new System.Drawing.Point(450, 48);
            this.btnI2CProperties_.Name = "btnI2CProperties_";
            this.btnI2CProperties_.Size = new System.Drawing.Size(100, 31);
            this.btnI2CProperties_.TabIndex = 0;
            this.btnI2CProperties_.Text = "SPI Properties";
            this.btnI2CProperties_.UseVisualStyleBackColor = true;
            this.btnI2CProperties_.Click += new System.EventHandler(this.btnI2CProperties__Click);
            this.btnI2CProperties_.MouseDown += new MouseEventHandler(RecordMacroGetControl_);

            // 
            // btnConsole_
            // 
            this.btnConsole_.Location = new System.Drawing.Point(450, 11);
            this.btnConsole_.Name = "btnConsole_";
            this.btnConsole_.Size = new System.Drawing.Size(100, 31);
            this.btnConsole_.TabIndex = 1;
            this.btnConsole_.Text = "Console";
            this.btnConsole_.UseVisualStyleBackColor = true;
            this.btnConsole_.Click += new System.EventHandler(this.btnConsole__Click);
            this.btnConsole_.MouseDown += new MouseEventHandler(RecordMacroGetControl_);

            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.groupBox1);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(556, 138);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Support";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lstDocuments);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.groupBox1.Size = new System.Drawing.Size(540, 124);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Documents";
           
            // 
            // lstDocuments
            // 
            this.lstDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstDocuments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstDocuments.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lstDocuments.FormattingEnabled = true;
            this.lstDocuments.Items.AddRange(new object[] {
            "Delivery Note",
            "Test Report"});
            this.lstDocuments.Location = new System.Drawing.Point(8, 16);
            this.lstDocuments.Name = "lstDocuments";
            this.lstDocuments.Size = new System.Drawing.Size(524, 95);
            this.lstDocuments.TabIndex = 0;
            this.lstDocuments.DoubleClick += new System.EventHandler(this.lstDocuments_DoubleClick);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.gpbSysVersionInfo);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(556, 138);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "About";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // gpbSysVersionInfo
            // 
            this.gpbSysVersionInfo.Controls.Add(this.lstSysVersionInfo);
            this.gpbSysVersionInfo.Location = new System.Drawing.Point(6, 6);
            this.gpbSysVersionInfo.Name = "gpbSysVersionInfo";
            this.gpbSysVersionInfo.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.gpbSysVersionInfo.Size = new System.Drawing.Size(540, 124);
            this.gpbSysVersionInfo.TabIndex = 3;
            this.gpbSysVersionInfo.TabStop = false;
            this.gpbSysVersionInfo.Text = "Version Information";
            // 
            // lstSysVersionInfo
            // 
            this.lstSysVersionInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstSysVersionInfo.FormattingEnabled = true;
            this.lstSysVersionInfo.Location = new System.Drawing.Point(8, 16);
            this.lstSysVersionInfo.Name = "lstSysVersionInfo";
            this.lstSysVersionInfo.Size = new System.Drawing.Size(524, 95);
            this.lstSysVersionInfo.TabIndex = 0;
            this.lstSysVersionInfo.MouseDown += new MouseEventHandler(RecordMacroGetControl_);
            // 
            // tmrStatus
            // 
            this.tmrStatus.Enabled = true;
            this.tmrStatus.Interval = 1000;
            // 
            // chkSynchro
            // 
            this.chkSynchro.AutoSize = true;
            this.chkSynchro.Location = new System.Drawing.Point(420, 30);
            this.chkSynchro.Name = "chkSynchro";
            this.chkSynchro.Size = new System.Drawing.Size(188, 17);
            this.chkSynchro.TabIndex = 131;
            this.chkSynchro.Text = "SetSynchro";
            this.chkSynchro.UseVisualStyleBackColor = true;
            this.chkSynchro.MouseDown += new MouseEventHandler(RecordMacroGetControl_);
            // 
            // chkBlanking
            // 
            this.chkBlanking.AutoSize = true;
            this.chkBlanking.Location = new System.Drawing.Point(420, 48);
            this.chkBlanking.Name = "chkBlanking";
            this.chkBlanking.Size = new System.Drawing.Size(188, 17);
            this.chkBlanking.TabIndex = 131;
            this.chkBlanking.Text = "Blanking";
            this.chkBlanking.UseVisualStyleBackColor = true;
            this.chkBlanking.MouseDown += new MouseEventHandler(RecordMacroGetControl_);
            // 
            // chkXtal_TCXO
            // 
            this.chkXtal_TCXO.AutoSize = true;
            this.chkXtal_TCXO.Location = new System.Drawing.Point(420, 66);
            this.chkXtal_TCXO.Name = "chkXtal_TCXO";
            this.chkXtal_TCXO.Size = new System.Drawing.Size(188, 17);
            this.chkXtal_TCXO.TabIndex = 131;
            this.chkXtal_TCXO.Text = "Xtal";
            this.chkXtal_TCXO.UseVisualStyleBackColor = true;
            this.chkXtal_TCXO.MouseDown += new MouseEventHandler(RecordMacroGetControl_);
            // 
            // nudStepRF
            // 
            this.nudStepRF.Location = new System.Drawing.Point(62, 30);
            this.nudStepRF.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudStepRF.Name = "nudStepRF";
            this.nudStepRF.Text = "Step";
            this.nudStepRF.Size = new System.Drawing.Size(60, 15);
            this.nudStepRF.TabIndex = 8;
            this.nudStepRF.Tag = "AutoLoad";
            this.nudStepRF.ValueChanged += new System.EventHandler(this.nudStepRF_ValueChanged);
            this.nudStepRF.MouseDown += new MouseEventHandler(RecordMacroGetControl_);
            
            // 
            // pnlSystemCtrl0
            // 
            
            this.pnlSystemCtrl0.AutoSize = true;
            this.pnlSystemCtrl0.Controls.Add(this.btnInitBoard);
            this.pnlSystemCtrl0.Location = new System.Drawing.Point(3, 180);
            this.pnlSystemCtrl0.Name = "pnlSystemCtrl0";
            this.pnlSystemCtrl0.Size = new System.Drawing.Size(579, 34);
            this.pnlSystemCtrl0.TabIndex = 23;
            // 
            // btnSpiWrite
            // 
            this.btnSpiWrite.Location = new System.Drawing.Point(300, 50);
            this.btnSpiWrite.Name = "btnSpiWrite";
            this.btnSpiWrite.Size = new System.Drawing.Size(89, 24);
            this.btnSpiWrite.TabIndex = 150;
            this.btnSpiWrite.Text = "SpiWriteseq";
            this.btnSpiWrite.Click += new System.EventHandler(this.btnSpiWrite_Click);
            // 
            // OM3999_DUALSystem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(587, 250);
            this.Controls.Add(this.tabSystem);
            this.Controls.Add(this.pnlSystemCtrl0);
            this.Location = new System.Drawing.Point(275, 50);
            this.Name = "CLASS_NAME";
            this.Text = "CLASS_NAME";
            this.Controls.SetChildIndex(this.tabSystem, 0);
            this.Controls.SetChildIndex(this.gpbI2CTools, 0);
            this.gpbI2CTools.ResumeLayout(false);
            this.gpbI2CTools.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.erpError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.erpWarning)).EndInit();
            this.gpbPath0.ResumeLayout(false);
            this.tabSystem.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.gpbSysVersionInfo.ResumeLayout(false);
            this.pnlSystemCtrl0.ResumeLayout(false);
            this.pnlSystemCtrl0.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

            #endregion
        }

        /// <summary>
        /// Creates the path user controls and places them in panels made by InitializeComponent. It
        /// resumes the layouts it suspends, and those of the tabs that hold them.
        /// </summary>
        void InitializeComponent_()
        {
            #region Method code

            this.cmpPath0 = new quabeVanCommonPath(0);
            this.i2cPath0 = new quabeVanI2CPath(0);

            this.flpPath0.SuspendLayout();
            this.flpI2CPath.SuspendLayout();

            this.gpbPath0.SuspendLayout();

            // 
            // cmpPath0
            // 
            this.flpPath0.Controls.Add(this.cmpPath0);

            this.cmpPath0.Location = new System.Drawing.Point(3, 3);
            this.cmpPath0.Name = "cmpPath0";
            this.cmpPath0.TabIndex = 0;
            // 
            // i2cPath0
            // 
            this.flpI2CPath.Controls.Add(this.i2cPath0);

            this.i2cPath0.Location = new System.Drawing.Point(3, 3);
            // The runtime name differs from the field name; any lookup by control name has to use
            // this string.
            this.i2cPath0.Name = "SpiPath0";
            this.i2cPath0.TabIndex = 0;
     
            this.flpPath0.ResumeLayout(false);
            this.flpI2CPath.ResumeLayout(false);
            this.gpbPath0.ResumeLayout(false);
            this.tabSystem.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);

            this.ResumeLayout(false);
            this.PerformLayout();

            #endregion
        }



        #endregion

        #region Events handlers

        /// <summary>
        /// This is used to allow recording mouse down events on the controls.
        /// It is also used to allow saving the clicked position. 
        /// </summary>
        private void RecordMacroGetControl_(System.Object sender, System.Windows.Forms.MouseEventArgs e)        
        {
            RecordMacroGetControl(sender, e);
        }

        /// <summary>
        /// This is used to allow recording events regarding to a control being clicked.  
        /// </summary>
        private void RecordMacroSetControl_(System.Object sender, System.EventArgs e)        
        {
            RecordMacroSetControl(sender);
        }

        /// <summary>
        /// Based on the executed configuration, this function will determine the button being 
        /// pressed and will call the predefined corresponding function.
        /// </summary>
        private void btnI2CProperties__Click(object sender, System.EventArgs e)
        {
            if (!m_controlsUpdateEventEnable) return;
            //
            // Record macros  
            //
            RecordMacroSetControl(sender);

            btnI2CProperties_Click(null, null);
        }

        /// <summary>
        /// Based on the executed configuration, this function will determine the button being 
        /// pressed and will call the predefined corresponding function.
        /// </summary>
        /// 
        private void btnConsole__Click(object sender, System.EventArgs e)
        {
            if (!m_controlsUpdateEventEnable) return;
            //
            // Record macros  
            //
            RecordMacroSetControl(sender);

            //
            // Event handler
            //
            btnConsole_Click(null, null);
        }

        /// <summary>
        /// Based on the executed configuration, this function will determine if the I2C source changed and will call the predetermined function.
        /// </summary>
        /// 

        private void btnI2CHwAddressSetPath_Click(object sender, System.EventArgs e)
        {
            UInt32 I2CHwAddr;
            int indx;
            UInt32 err = 0;
            // Ignored while controls are updated in code or before a configuration has loaded. The
            // selected index becomes the chip select index passed to the driver.
            if ((!m_controlsUpdateEventEnable) || (!m_loadConfigDone)) return;
            //
            // Record macros  
            //
            RecordMacroSetControl(sender);

            indx = i2cPath0.cboI2CHwAddressPath.SelectedIndex;
            I2CHwAddr = System.Convert.ToUInt32(i2cPath0.nudI2CHwAddressPath.Value);
            err = NativeDriver.tmsysVolcanoSPISetCS(indx, I2CHwAddr);
        }


        /// <summary>
        /// Programs device 0 with the frequency in kHz: for example, 2450.5 MHz becomes 2450500.
        /// Blanking is sent as 1 or 0.
        /// </summary>
        private void btnPathProgram_Click(object sender, System.EventArgs e)
        {
            decimal multiplier = 1000;
            UInt32 err = 0;
            if ((!m_controlsUpdateEventEnable) || (!m_loadConfigDone)) return;
            RecordMacroSetControl(sender);
            decimal  MHzRFFreq = cmpPath0.nudMHzRFFreq.Value * multiplier;
           

            err = NativeDriver.Volcano_SetRF(0, System.Convert.ToUInt32(MHzRFFreq), chkBlanking.Checked ? (uint)1 : (uint)0);
            // When synchro is checked, both devices are reset and then set up, slave before
            // master. The chain stops at the first non-zero error.
            if (chkSynchro.Checked == true)
            {
                if (err == NativeDriver.TM_OK)  err = NativeDriver.Volcano_ResetSynchro(0);
                if (err == NativeDriver.TM_OK)  err = NativeDriver.Volcano_ResetSynchro(1);
                if (err == NativeDriver.TM_OK)  err = NativeDriver.Volcano_SetSynchroSlave(1);
                if (err == NativeDriver.TM_OK)  err = NativeDriver.Volcano_SetSynchroMaster(0);
            }


            // The controls are refreshed even after a driver error, so they show the driver state.
            UpdateControlFromDriver();
        }


        /// <summary>
        /// Initialises unit 0 as master and unit 1 as slave, then refreshes both device windows.
        /// </summary>
        private void btnInitBoard_Click(object sender, System.EventArgs e)
        {
            UInt32 err = 0;
            if ((!m_controlsUpdateEventEnable) || (!m_loadConfigDone)) return;
            RecordMacroSetControl(sender);

            err = NativeDriver.Volcano_HwInit(0, _Volcano_ModeMS_Item_t.ModeMS_Item_Master);
            if (err == NativeDriver.TM_OK) err = NativeDriver.Volcano_HwInit(1, _Volcano_ModeMS_Item_t.ModeMS_Item_Slave);

            UpdateControlFromDriver();
        }

        /// <summary>
        /// Debug mode only: writes the register sequence of both chips.
        /// </summary>
        private void btnSpiWrite_Click(object sender, System.EventArgs e)
        {
            if ((!m_controlsUpdateEventEnable) || (!m_loadConfigDone)) return;
            RecordMacroSetControl(sender);

            NativeDriver.tmsysVolcanoSPIWriteSequence();
            UpdateControlFromDriver();
        }

        private void cboPathFunction_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if ((!m_controlsUpdateEventEnable) || (!m_loadConfigDone)) return;
            RecordMacroSetControl(sender);

            UInt32 PathFunction;
            UInt32 err = 0;

            // Master is device 0 and slave is device 1. Each selection sets both devices, and only
            // the second call's error is kept.
            PathFunction = (uint)((cboItem)cmpPath0.cboPathFunction.SelectedItem).ItemData;
            switch (PathFunction)
            {
                case 0:
                    err = NativeDriver.Volcano_SetPowerStateMode(0, _Volcano_PowerStateMode_Item_t.PowerStateMode_Item_Off);
                    err = NativeDriver.Volcano_SetPowerStateMode(1, _Volcano_PowerStateMode_Item_t.PowerStateMode_Item_Off);
                    break;

                case 1:
                    err = NativeDriver.Volcano_SetPowerStateMode(0, _Volcano_PowerStateMode_Item_t.PowerStateMode_Item_On_Neg);
                    err = NativeDriver.Volcano_SetPowerStateMode(1, _Volcano_PowerStateMode_Item_t.PowerStateMode_Item_Off);
                    break;

                case 2:
                    err = NativeDriver.Volcano_SetPowerStateMode(0, _Volcano_PowerStateMode_Item_t.PowerStateMode_Item_On_Neg);
                    err = NativeDriver.Volcano_SetPowerStateMode(1, _Volcano_PowerStateMode_Item_t.PowerStateMode_Item_On_Pos);
                    break;
            }
            UpdateControlFromDriver();
        }

        private void nudStepRF_ValueChanged(object sender, System.EventArgs e)
        {
            decimal multiplier = 1000;
            if ((!m_controlsUpdateEventEnable) || (!m_loadConfigDone)) return;
            // The step box is in kHz and the frequency box in MHz, so for example 500 becomes an
            // increment of 0.5.
            decimal step = nudStepRF.Value / multiplier;
            cmpPath0.nudMHzRFFreq.Increment = step;
        }

        private void nudMHzRFFreq_ValueChanged(object sender, System.EventArgs e)
        {
            if ((!m_controlsUpdateEventEnable || !m_loadConfigDone)) return;
            // Any change of frequency reprograms the device straight away, and also re-runs the
            // synchro sequence when it is checked.
            btnPathProgram_Click(sender, null);
        }


        private void lstDocuments_DoubleClick(object sender, System.EventArgs e)
        {
            string path = null;
            ProcessStartInfo startInfo = null;
            int docIndex;

            try
            {
                docIndex = lstDocuments.SelectedIndex;
                // Any index other than 0 or 1, including -1 for no selection, leaves path null.
                // The start then fails and the error is shown in the message box.
                switch(docIndex)
                {
                    case 0: path = quabeVanForm.AppPath + @"Documents\" + "delivery_note.txt"; break;
                    case 1: path = quabeVanForm.AppPath + @"Documents\" + "software_test_report.txt"; break;
                }
                
                startInfo = new ProcessStartInfo();
                startInfo.Verb = "open";
                startInfo.FileName = path;
                startInfo.UseShellExecute = true;
    
                // Start the material with the default associated application; the viewer runs on
                // its own, so this handle to it is released.
                Process process = Process.Start(startInfo);
                if (process != null)
                    process.Dispose();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message.ToString(),
                                this.GetType().Name + " | Error",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Dispose all used resources

        /// <summary>
        /// Overriding the default disposing function.  This will call the function to destroys all used objects and variables.
        /// </summary>
        /// 
        protected override void Dispose(bool disposing)
        {
            // On explicit disposal, settings are saved and devices released first. The base form
            // is disposed even if that throws.
            if (disposing)
            {
                try
                {
                    this.ReleaseSystem();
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

        #endregion

    }
}

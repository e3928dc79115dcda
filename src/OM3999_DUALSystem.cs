//---------------------------------------------------------------------
// System definition for valvanorDriverMaker
//---------------------------------------------------------------------
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace quabeVan
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public partial class OM3999_DUALSystem : tmsysDefaultSystem
    {
        #region Members declaration

        /// <summary>
        /// m_BoardInitOk: 16 and 1 share no bit, so their sum equals their bitwise OR, giving 17
        /// with bits 4 and 0 set.
        /// </summary>
        bool m_I2cPathConfig    = false;
		bool m_I2cPathSet       = false;
		bool m_repeatReadEnable = true;
		UInt32 m_BoardInitOk    = 16 + 1; // BOARD_INIT_OK | BOARD_VOLCANO_OK

        string m_XMLpath;
#endregion

        #region Constructor

        /// <summary>
        /// The form is built in a fixed order: controls, application mode, path list, device
        /// windows, event hooks, a saved default configuration, and finally the current
        /// configuration if its file exists.
        /// </summary>
        public OM3999_DUALSystem()
            : base("1.2.3.0")
        {
            #region Method code

            tmsysDefaultSystemPath[] pTmp = null;
            string sConfigFile = null;
			string sConfigFileTemp = null;
            // This becomes the maximum of the RF frequency box; btnPathProgram_Click multiplies
            // the box value by 1000, so the top value 4000 reaches Volcano_SetRF as 4000000.
            decimal uRF = 4000;
            // This is set true only as the last step of the try block, so any exception before it
            // makes the finally block dispose the base form before the exception leaves the
            // constructor.
            bool constructed = false;

            try
            {
                #region Temporary instructions

                InitializeComponent();
				// This must follow InitializeComponent, because it adds the path controls into
				// flpPath0 and flpI2CPath, which InitializeComponent creates; with the calls
				// swapped, those panels would still be null.
				InitializeComponent_();

                // This replaces the name set by the designer; the configuration file names below
                // and GetDeviceUI's match against this.Name both use it, so the files become
                // System-Default.xml and System-Current.xml under Config.
                Name = "System";

                #endregion
                this.Text = this.ProductName + " " + this.Name + " | " + this.ProductVersion;
                m_controlsUpdateEventEnable = false;
                // Handler events end up enabled, but the handlers that also check m_loadConfigDone
                // still do nothing until that flag is set.
                m_controlsUpdateEventEnable = true;

                // Set default mode for application (TMBS)
                AppMode |= 1;
                // Bit 0 is set on top of whatever AppMode already holds, and the result is then
                // applied.
                ManageApplicationMode(AppMode);

                // Set I2CSub for Velcano
                if ((AppMode & 128) != 0)
                {
                    // When bit 7 (value 128) is set, the sequence-write button appears inside the
                    // path control; RestartSystem repeats this test and also removes the button
                    // when the bit is clear.
                    cmpPath0.Controls.Add(btnSpiWrite);

                }

                // Construct paths controls list and devices list
                pTmp = new tmsysDefaultSystemPath[4];

                // Only indices 0 and 1 are filled, and entries 2 and 3 are left null here:
                // ConstructDevices attaches unit i's window to path i, and UpdateControlFromDriver
                // reads paths 0 and 1.
                pTmp[0] = new tmsysDefaultSystemPath(8192, 0, 1);
                pTmp[1] = new tmsysDefaultSystemPath(8192, 0, 1);

                // m_paths is assigned before ConstructDevices and before any handler is hooked,
                // since the device windows are later read back through m_paths[i].DevicesUIs[0].
                m_paths = pTmp;

                // The log and the error reports name the path after its first device.
                i2cPath0.cboI2CHwAddressPath.Items.Add("Volcano");
                // Entry order matters: btnI2CHwAddressSetPath_Click passes SelectedIndex as the
                // first argument of tmsysVolcanoSPISetCS, so "Volcano" sends 0 and "Volcano slave"
                // sends 1.
                i2cPath0.cboI2CHwAddressPath.Items.Add("Volcano slave");
                i2cPath0.cboI2CHwAddressPath.SelectedIndex = 0;
                i2cPath0.btnI2CHwAddressSetPath.Click += new System.EventHandler(this.btnI2CHwAddressSetPath_Click);

                // This opens units 0 and 1 and gives each its device window; the path handlers are
                // hooked only after this, so device setup cannot trigger them.
                ConstructDevices();

                // Hook the path configuration buttons
                cmpPath0.btnPathProgram.Click += new System.EventHandler(this.btnPathProgram_Click);


                // The ItemData values pick the case in cboPathFunction_SelectedIndexChanged: 0
                // turns both units off, 1 sets unit 0 to On_Neg and unit 1 off, and 2 sets unit 0
                // to On_Neg and unit 1 to On_Pos.
                cmpPath0.cboPathFunction.Items.Add(new cboItem("Master Off / Slave Off", 0));
                cmpPath0.cboPathFunction.Items.Add(new cboItem("Master On / Slave Off", 1));
                cmpPath0.cboPathFunction.Items.Add(new cboItem("Master On / Slave On", 2));
                cmpPath0.cboPathFunction.SelectedIndexChanged += new System.EventHandler(this.cboPathFunction_SelectedIndexChanged);

                // Adjust default values
                cmpPath0.nudMHzRFFreq.ValueChanged += new System.EventHandler(nudMHzRFFreq_ValueChanged);
                cmpPath0.nudMHzRFFreq.Maximum = uRF;
                cmpPath0.Size = new Size(500, 200);

                // These four controls are created in InitializeComponent but not added to any
                // container there; they appear only here, inside the path control, at positions
                // relative to it.
                cmpPath0.Controls.Add(chkSynchro);
                cmpPath0.Controls.Add(chkBlanking);
                cmpPath0.Controls.Add(chkXtal_TCXO);
                cmpPath0.Controls.Add(nudStepRF);

                // Save default configuration file
                sConfigFile = quabeVanForm.AppPath + @"Config\" + this.Name + "-" + "Default" + ".xml";
                // The default file is written before the current file is read, so it holds the
                // values the controls have right after construction.
                SaveConfig(sConfigFile, _tmConfigLoadMode_t.tmConfigLoadMode_XML);

                // Load saved configuration file or default file
				sConfigFileTemp = quabeVanForm.AppPath+@"Config\" + this.Name + "-" + "Current" + ".xml";
				    
					// If the current file exists it is loaded; otherwise only the menu text is set
					// and m_loadConfigDone is set directly, which lets the handlers guarded by
					// that flag start acting.
					if (File.Exists(sConfigFileTemp))
					{ 
						LoadConfig(sConfigFileTemp,_tmConfigLoadMode_t.tmConfigLoadMode_XML);		        
					} 
					else
					{
						m_loadConfigDone = true;
						mnuSettings.Text = "User Preferences: " + "Auto" + ".xml";
					}

                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    // This calls the base Dispose directly rather than this class's Dispose, so
                    // ReleaseSystem, which saves the configuration and closes the devices, does
                    // not run on a half-built form.
                    base.Dispose(true);
                }
            }

            #endregion
        }

        #endregion

        #region Methods

        /// <summary>
        /// ReleaseSystem runs from Dispose(true). It saves first, while the controls still hold
        /// their values, so the next construction picks up this file through the File.Exists
        /// branch; it then closes the devices and disposes the component container.
        /// </summary>
        private void ReleaseSystem()
        {
            // Save current configuration file
            SaveConfig(quabeVanForm.AppPath + @"Config\" + this.Name + "-" + "Current" + ".xml");

            DestructDevices(); 

            if (components != null) 
            {
                components.Dispose();
            }
        }

        /// <summary>
        /// tUnit packs two fields: the low five bits (mask 0x1F) are reported as the unit, and bits
        /// 5 to 9 (mask 0x03E0, shifted right by 5) select the path entry. For example, tUnit 0x21
        /// gives unit 1 and field 1, and 0x01 gives unit 1 and field 0. The method returns 0
        /// whatever err holds.
        /// </summary>
        protected override unsafe UInt32 I2CLogWrite(int tUnit, UInt32 uHwAddress, UInt32 addrSize, byte* pAddr, UInt32 dataSize,
                                                      byte* pData, UInt32 err, _tmI2CAction_t i2cAction, UInt32 bHwAddrAsWriteAddr)
        {
            #region Method code

            UInt32 index = 0;
            object[] parameters = null;


            quabeVanI2CPath[] cPath = null;
            string Path = null;

            // With no console, or with the I2C log option unchecked, nothing is logged and only
            // ProvideI2CError runs.
            if ((m_Console != null) && (m_Console.chkOptionsI2CLog.Checked))
            {
                byte[] Data = new byte[addrSize + dataSize];

                cPath = new quabeVanI2CPath[] {	i2cPath0
                                                 };

                // Only field 0 has a path control; any other value leaves Path null and replaces
                // err with 62, and that value then reaches both the console and ProvideI2CError.
                if (((tUnit & 0x03E0) >> 5) == 0)
                    Path = cPath[((tUnit & 0x03E0) >> 5)].cboI2CHwAddressPath.Items[0].ToString();
                else
                   err = 62;

                for (index = 0; index < addrSize; index++) Data[index] = pAddr[index];

                if (i2cAction == _tmI2CAction_t.tmI2CAction_Write)
                {
                    // For a write, the first data byte is skipped: with addrSize 1 and dataSize 3,
                    // Data[1..2] get pData[1..2], Data[3] stays 0, and dataSize is logged as 2. A
                    // dataSize of 0 copies nothing and wraps to 4294967295.
                    for (index = 1; index < dataSize; index++) Data[index - 1 + addrSize] = pData[index];

                    dataSize -= 1;
                }
                else
                {
                    for (index = 0; index < dataSize; index++) Data[index + addrSize] = pData[index];

                    // For a read, the top two bits of the first logged byte are cleared (0xC5
                    // becomes 0x05), and the logged hardware address is one less than the one
                    // received.
                    Data[0] &= 0x3F;
                    uHwAddress--;
                }

                parameters = new object[11] {	/*ItemIndexArg      */ (uint)_tmConsoleItemType_t.tmConsoleItemTypeI2CLog,
																/*TimeArg       */ System.DateTime.Now,
                                                /*PathArg       */ Path,
                                                /*UnitArg       */ tUnit & 0x1F,
																/*I2CActionArg  */ System.Convert.ToUInt32(i2cAction),
																/*AddressArg    */ uHwAddress,
                                                /*ForceWriteArg */ bHwAddrAsWriteAddr,
                                                /*AddrSizeArg   */ addrSize,
                                                /*DataSizeArg   */ dataSize,
                                                /*DataArg       */ Data,
                                                /*ResultArg     */ System.Convert.ToInt32((int)err) };
                // BeginInvoke runs the console delegate asynchronously and returns at once, so
                // logging does not wait for the console.
                m_Console.AddItemToConsoleDelegate.BeginInvoke(parameters, null, null);
            }
            // This runs whether or not the transfer was logged, with err possibly already replaced
            // by 62.
            ProvideI2CError(tUnit, i2cAction, err);
            return (0);

            #endregion
        }

        /// <summary>
        /// m_paths is indexed with the low five bits of tUnit and DevicesUIs with bits 5 to 9, so
        /// tUnit 1 reaches m_paths[1].DevicesUIs[0], the slave window set up by ConstructDevices.
        /// Nothing is reported when that slot is null.
        /// </summary>
        protected virtual UInt32 ProvideI2CError(int tUnit, _tmI2CAction_t i2cAction, UInt32 err)
        {
            #region Method code

            quabeVanI2CPath[] cPath = null;

            cPath = new quabeVanI2CPath[] {	i2cPath0
                                             };


            if (m_paths[tUnit & 0x1F].DevicesUIs[(tUnit & 0x03E0) >> 5] != null)
            {
                System.Text.StringBuilder str = new System.Text.StringBuilder();
                string Path = "";

                if (((tUnit & 0x03E0) >> 5) == 0)
                    Path = cPath[((tUnit & 0x03E0) >> 5)].cboI2CHwAddressPath.Items[0].ToString();
                else
                   err = 62;

                // With TM_OK the window receives an empty string; otherwise a read with tUnit 1
                // yields "I2CRead Volcano-1", then a carriage return and " I2C transmission
                // error".
                if (err == NativeDriver.TM_OK) str.Append("");
                else
                {
                    if (i2cAction == _tmI2CAction_t.tmI2CAction_Write) str.Append("I2CWrite");
                    else str.Append("I2CRead");
                    str.Append(" " + Path + "-" + (tUnit & 0x1F) + "\r I2C transmission error");
                }

                m_paths[tUnit & 0x1F].DevicesUIs[(tUnit & 0x03E0) >> 5].ProvideError(str.ToString());
            }
            return (0);

            #endregion
        }

        protected override unsafe UInt32 DbgMsgWrite(UInt32 level, sbyte* str)
        {
            #region Method code

            object[] parameters = null;
            string dbgMsgStr = null;


            // A message passes only when a console exists, debug messages are not disabled there,
            // and its level is at or below the console's threshold.
            if ((m_Console != null) && !(m_Console.chkOptionsDbgMsgDisabled.Checked) && (level <= m_Console.uDbgMsgLevel))
            {
                // This copies the native null-terminated text into a managed string.
                dbgMsgStr = new string(str);

                parameters = new object[4] {	/*ItemIndexArg  */ (uint)_tmConsoleItemType_t.tmConsoleItemTypeDbgMsg,
                                            /*TimeArg       */ System.DateTime.Now,
                                            /*PriorityArg   */ level,
                                            /*MessageArg    */ dbgMsgStr };
                m_Console.AddItemToConsoleDelegate.BeginInvoke(parameters, null, null);
            }
            return (0);

            #endregion
        }

        /// <summary>
        /// The parameterless form does the full setup with constructI2C 1; RestartSystem uses 0
        /// instead, so the bus driver and callbacks stay as they are.
        /// </summary>
        protected override unsafe void ConstructDevices()
        {
            #region Method code

            ConstructDevices(1);

            #endregion
        }

        /// <summary>
        /// A non-zero constructI2C also opens the bus driver and hands it the log callbacks.
        /// Each unit gets its device window on its own path: unit 0 master, unit 1 slave.
        /// </summary>
        protected virtual unsafe void ConstructDevices(uint constructI2C)
        {
            #region Method code

            int i = 0;

            if (constructI2C != 0)
            {
                // Both native handles are stored in fields before the Attach calls, which take no
                // arguments.
                m_pI2CLogCallBack = NativeDriver.valvanorI2CInit(0);
                m_pDbgMsgCallBack = NativeDriver.tmsysVolcanoAllocDbgMsgUnManaged();
                AttachI2CLogWrite();
                AttachDbgMsgWrite();
            }
            ConstructI2CProp(true);

            for (i = 0; i < 2; i++)
            {
                // Each unit is opened before its window is created; AttachUI puts window i into
                // slot 0 of path i, and SetDeviceIdx is given path i, slot 0 and index i.
                NativeDriver.Volcano_Open(i);
                AttachUI(i, 0, new valvanorVolcanoUI(i, quabeVanForm.AppPath, AppMode));
                SetDeviceIdx(i, 0, i);
            }

            #endregion
        }

        /// <summary>
        /// This undoes ConstructDevices in reverse order: the property and console windows go
        /// first, each window is detached before its unit closes, and the bus driver is shut down
        /// only when destructI2C is nonzero.
        /// </summary>
        protected virtual unsafe void DestructDevices(uint destructI2C)
        {
            #region Method code

            int i = 0 ;
			UInt32 Result = 0;
            DestructI2CProp(this);
            DestructConsole(this);

            // Close and free all devices
           for (i = 0; i < 2; i++)
            {
                DetachUI(i, 0);
                NativeDriver.Volcano_Close(i);
            }

            // DeInit Driver
            if (destructI2C != 0)
            {
                Result = NativeDriver.valvanorI2CDeInit(0);
                m_pI2CLogCallBack = 0;
            }

            #endregion
        }

        /// <summary>
        /// This is the full teardown: after the devices and the driver, the log and debug-message
        /// callbacks are detached and the native debug-message allocation is freed, mirroring
        /// ConstructDevices(1).
        /// </summary>
        protected override void DestructDevices()
        {
            #region Method code

            UInt32 Result = 0 ;
            DestructDevices(1);


            DetachI2CLogWrite();
            DetachDbgMsgWrite();
            Result = NativeDriver.tmsysVolcanoDeAllocDbgMsgUnManaged();

            #endregion
        }
        protected override void LoadConfig(string fileName, _tmConfigLoadMode_t tagMode, bool updateSettingsDisplay)
        {
            #region Method code

            base.LoadConfig(fileName, tagMode, updateSettingsDisplay);

            #endregion
        }
        /// <summary>
        /// Both two-argument overloads, here and for SaveConfig, pass updateSettingsDisplay as true
        /// to the three-argument form, which goes straight to the base class.
        /// </summary>
        protected override void LoadConfig(string fileName, _tmConfigLoadMode_t tagMode)
        {
            #region Method code

            LoadConfig(fileName, tagMode, true);

            #endregion
        }
        /// <summary>
        /// This rebuilds the devices without reopening the bus driver: teardown and rebuild both
        /// use 0, and between them the new AppMode is applied and bit 7 adds or removes the
        /// sequence-write button.
        /// </summary>
        protected override void RestartSystem()
        {
            #region Method code

            DestructDevices(0);

            ManageApplicationMode(AppMode);


            if ((AppMode & 128) != 0)
            {
                cmpPath0.Controls.Add(btnSpiWrite);

            }
            else
            {
                cmpPath0.Controls.Remove(btnSpiWrite);
            }

            
            ConstructDevices(0);

            #endregion
        }

        protected override void SaveConfig(string fileName, _tmConfigLoadMode_t tagMode, bool updateSettingsDisplay)
        {
            #region Method code

            base.SaveConfig(fileName, tagMode, updateSettingsDisplay);

            #endregion
        }
        protected override void SaveConfig(string fileName, _tmConfigLoadMode_t tagMode)
        {
            #region Method code

            SaveConfig(fileName, tagMode, true);

            #endregion
        }
        /// <summary>
        /// The window is resolved by name: this form's own Name, "Console", "I2CProperties", or any
        /// other name, which returns slot 0 of the path given by DeviceIndex. A null DeviceIndex
        /// means path 0, "1" gives the slave unit's window, and non-numeric text makes
        /// Convert.ToInt32 throw.
        /// </summary>
        protected override quabeVanForm GetDeviceUI(string DeviceName, string DeviceIndex)
        {
            #region Method code

            quabeVanForm retValue = null;
            quabeVanDeviceUI devUI = null;

            int i = 0;

            if (DeviceIndex != null) i = System.Convert.ToInt32(DeviceIndex);

           if (DeviceName == this.Name)
               retValue = this;
           else if (DeviceName == "Console")
               retValue = m_Console != null ? m_Console : null;
           else if (DeviceName == "I2CProperties")
               retValue = m_I2CProp != null ? m_I2CProp : null;

            else

            {
                devUI = m_paths[i].DevicesUIs[0];
                retValue = devUI != null ? devUI : null;
            }

            return retValue;

            #endregion
        }

        /// <summary>
        /// Handlers are disabled during the resize. Controls in flpI2CPath are stacked from y 3
        /// with 5 pixels between them, plus 20 at the end. With one 100-pixel control, dy is 128,
        /// the version box gives 124 + 28 = 152, so the tab becomes 152 + 15 = 167 high, and the
        /// client height adds the status bar height and 15. Only pathIndex 0 exists in cPath.
        /// </summary>
        private void ManagePanels(int pathIndex, uint pathFunction)
        {
            #region Method code
            Control cTmp = null;
			FlowLayoutPanel[] cPath = null;
            cPath = new System.Windows.Forms.FlowLayoutPanel[] {	this.flpPath0
                                                               };


            m_controlsUpdateEventEnable = false;

            cPath[pathIndex].SuspendLayout();

            int dy = 0;
            int dSize = 0;
            int dTotal = 6;


                this.SuspendLayout();

                dTotal += 15;
                this.flpI2CPath.SuspendLayout();
                dy = 3;

                foreach (Control ProV in this.flpI2CPath.Controls)
                {

                    ProV.Location = new Point(3, dy);
                    dy = ProV.Location.Y + ProV.Size.Height + 5;
                }
                
                dy = dy + 20;
                this.flpI2CPath.Size = new System.Drawing.Size(this.flpI2CPath.Size.Width, dy);
                this.flpI2CPath.ResumeLayout(false);
                cPath[pathIndex].ResumeLayout(false);
            

            dSize = (this.gpbSysVersionInfo.Size.Height) + 28;
            // The nested test picks the largest of dTotal (21), dy and dSize.
            dTotal = (dTotal > dy) ? ((dTotal > dSize) ? dTotal : dSize) : (dy > dSize) ? dy : dSize;
            dTotal += 15;
            this.tabSystem.Size = new Size(this.tabSystem.Size.Width, dTotal);
            this.tabSystem.Refresh();
            dTotal += this.stsStatus.Size.Height + 15;
            this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, dTotal);
            this.ResumeLayout(false);
            this.PerformLayout();

            m_controlsUpdateEventEnable = true;

            #endregion
        }

        /// <summary>
        /// An empty slot does nothing; otherwise the window is shown, restored to normal size if it
        /// was minimized or maximized, and raised.
        /// </summary>
        private void ShowDevice(int pathIndex, UInt32 deviceType)
        {
            #region Method code

            if (m_paths[pathIndex].DevicesUIs[deviceType] != null)
            {
                m_paths[pathIndex].DevicesUIs[deviceType].Show();
                m_paths[pathIndex].DevicesUIs[deviceType].WindowState = FormWindowState.Normal;
                m_paths[pathIndex].DevicesUIs[deviceType].BringToFront();
            }

            #endregion
        }

        /// <summary>
        /// Handler events are off while both device windows reread the driver, so if the refresh
        /// changes a control whose handler checks this flag, such as the RF frequency box, that
        /// handler returns instead of reprogramming the device.
        /// </summary>
        void UpdateControlFromDriver()
        {
            #region Method code

            m_controlsUpdateEventEnable = false;

            ((valvanorVolcanoUI)(object)m_paths[0].DevicesUIs[0]).UpdateControlsFromDriver();
            ((valvanorVolcanoUI)(object)m_paths[1].DevicesUIs[0]).UpdateControlsFromDriver();
            m_controlsUpdateEventEnable = true;

            #endregion
        }

#endregion
    }
}

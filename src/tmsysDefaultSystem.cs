/*
 * Hosts the main system window, which ties device UI forms, a console window and an I2C properties
 * window together and routes remote parameter requests to them by name. Remote callers reach
 * SetParameter, GetParameter and the RegTool_ methods. Each resolves a target form through
 * GetDeviceUI, and most flag that form as remote for the duration of the call. Device forms live
 * in m_paths, one slot per path and device type, filled by AttachUI and emptied by DetachUI. A
 * single FormClosing handler shared by every child form decides, by sender type, whether to hide,
 * minimize or tear down. An application-mode integer read from the current user's registry key
 * controls window visibility and can be changed at run time by console commands that restart the
 * devices.
 */
namespace quabeVan
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using System.Threading;

    [ClassInterface(ClassInterfaceType.None)]
    public partial class tmsysDefaultSystem : quabeVanForm, ItmsysDefaultSystem
    {
        public Button btnConsole;
        public Button btnI2CProperties;
        public CheckBox chkConsole;
        public CheckBox chkI2CProp;
        protected static Mutex mut = new Mutex();
        public GroupBox gpbI2CTools;
        /// <summary>
        /// Per-path device tables: DeviceIndex maps a device type to a unit number, DevicesUIs
        /// holds the attached form for each device type, and DeviceNumber bounds the detach loop on
        /// close.
        /// </summary>
        protected tmsysDefaultSystemPath[] m_paths;
        protected valvanorI2CUI m_I2CProp;
        protected tmptkDefaultConsole m_Console;
        protected tmptkDefaultDbgMsgWrapper m_DbgMsgWrapper;
        protected tmptkDefaultI2CLogWrapper m_I2CLogWrapper;
        /// <summary>
        /// Counts empty console commands; it resets on reaching 3 or on any unrecognized command,
        /// so the three empty commands need not be consecutive.
        /// </summary>
        private int m_emptyCounter;
        /// <summary>
        /// Counts "gimme" commands; "debug" and "super debug" act only when it is exactly 3, so a
        /// fourth "gimme" makes them fall through to the unrecognized branch, which resets it.
        /// </summary>
        private int m_magicCounter;
        private object m_Properties;
        private IContainer components;

        /// <summary>
        /// If anything throws before the end of the try block, the finally disposes the half-built
        /// form instead of leaving it alive.
        /// </summary>
        public unsafe tmsysDefaultSystem(string appProductVersion)
        {
            this.m_I2CProp = null;
            this.m_Console = null;
            this.m_DbgMsgWrapper = null;
            this.m_I2CLogWrapper = null;
            this.m_pDbgMsgCallBack = 0;
            this.m_pI2CLogCallBack = 0;
            this.m_emptyCounter = 0;
            this.m_magicCounter = 0;
            bool constructed = false;
            try
            {
                this.InitializeComponent();
                // Both values come from the same current-user registry key, built from the product
                // name and version. AppPath falls back to the startup folder, AppMode to 0, when
                // the key or value is missing.
                quabeVanForm.AppPath = this.ApplicationPath(@"SOFTWARE\" + "OBSARIA Semiconductors" + @"\" + this.ProductName + " " + this.ProductVersion);
                base.AppMode = this.ApplicationMode(@"SOFTWARE\" + "OBSARIA Semiconductors" + @"\" + this.ProductName + " " + this.ProductVersion);
                // AppPath always ends in a backslash (see ApplicationPath), so appending the
                // folder name gives a valid directory for the file dialogs.
                this.ofdOpenFile.InitialDirectory = quabeVanForm.AppPath + @"Config\";
                this.sfdSaveFile.InitialDirectory = quabeVanForm.AppPath + @"Config\";
                this.m_controlsUpdateEventEnable = true;
                // Failure to create the folder is reported in a message box and swallowed, so
                // construction still completes.
                if (!Directory.Exists(quabeVanForm.AppPath + @"\" + @"Config\"))
                {
                    try
                    {
                        Directory.CreateDirectory(quabeVanForm.AppPath + @"\" + @"Config\");
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show(exception.Message.ToString() + "\r\r" + exception.StackTrace.ToString(), this.GetType().Name + " | Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                if (!Directory.Exists(quabeVanForm.AppPath + @"\" + @"Data\"))
                {
                    try
                    {
                        Directory.CreateDirectory(quabeVanForm.AppPath + @"\" + @"Data\");
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show(exception.Message.ToString() + "\r\r" + exception.StackTrace.ToString(), this.GetType().Name + " | Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                // Routes parameter requests coming through the base form's delegate back into this
                // class's SetParameter, the same registration every child form receives.
                this.RegisterSetParameter(new SetParameterDelegate(this.SetParameter));
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Builds only the designer controls. Unlike the other constructor, it reads no registry
        /// values and creates no folders, so AppPath and AppMode keep whatever the base holds.
        /// </summary>
        public unsafe tmsysDefaultSystem()
        {
            this.m_I2CProp = null;
            this.m_Console = null;
            this.m_DbgMsgWrapper = null;
            this.m_I2CLogWrapper = null;
            this.m_pDbgMsgCallBack = 0;
            this.m_pI2CLogCallBack = 0;
            bool constructed = false;
            try
            {
                this.InitializeComponent();
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool SetParameter(string DeviceName, string DeviceIndex, string ControlName, string Value)
        {
            quabeVanForm form = null;
            bool result = true;

            // A null DeviceIndex selects path 0 inside GetDeviceUI.
            form = this.GetDeviceUI(DeviceName, DeviceIndex);
            if (form != null)
            {
                // RemoteClient and RemoteData are set only for the duration of the form call and
                // cleared right after, so later local edits are not treated as remote.
                form.RemoteClient = true;
                form.RemoteData = Value;
                result = form.SetParameterForm(ControlName, Value);
                form.RemoteClient = false;
                form.RemoteData = null;
                return result;
            }
            return false;
        }

        public virtual string GetParameter(string deviceName, string deviceIndex, string ControlName)
        {
            quabeVanForm form;
            string value = null;

            form = this.GetDeviceUI(deviceName, deviceIndex);
            if (form != null)
            {
                form.RemoteClient = true;
                value = form.GetParameterForm(ControlName);
                form.RemoteClient = false;
                return value;
            }
            return null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool SetParameterMode(string DeviceName, string DeviceIndex, string ControlName, int ParameterMode)
        {
            quabeVanForm form = null;
            form = this.GetDeviceUI(DeviceName, DeviceIndex);
            if (form != null)
            {
                // The raw integer is cast straight to the mode enum without a range check.
                form.ParameterMode = (_tmParameterMode_t)ParameterMode;
                return true;
            }
            return false;
        }

        public virtual void ManageApplicationMode(int appMode)
        {
            // Only bit 0 is tested. For example, appMode 2 has bit 0 clear, so the window loses
            // its icon and taskbar entry and is minimized, while 3 shows it normally.
            if ((appMode & 1) == 0)
            {
                base.ShowIcon = false;
                base.ShowInTaskbar = false;
                base.WindowState = FormWindowState.Minimized;
            }
            else
            {
                base.ShowIcon = true;
                base.ShowInTaskbar = true;
                base.WindowState = FormWindowState.Normal;
            }
        }

        public virtual string RegTool_GetParameter(string BoardName, string DeviceName, string PageName, string ControlName)
        {
            quabeVanForm form = null;
            uint result = 0;

            // Lookup is by DeviceName alone with a null index, so only path 0 is searched for
            // device forms.
            form = this.GetDeviceUI(DeviceName, null);
            if (form != null)
            {
                form.RemoteClient = true;
                string pValue = "";
                // The value comes back through pValue; the returned status is not passed on, and
                // an empty string is returned if the form leaves pValue unchanged.
                result = form.GetParameterForm_(DeviceName, PageName, ControlName, ref pValue);
                form.RemoteClient = false;
                return pValue;
            }
            return null;
        }

        public virtual unsafe int RegTool_GetRegistry8Array(string BoardName, string DeviceName, string PageName, string RegisterName, string BitFieldName, int BytesCount, byte* BytesArray, string ReadMode)
        {
            uint result = 0;
            for (int i = 0; i < BytesCount; i++)
            {
                *(BytesArray + i) = (byte)i;
            }
            return (int)result;
        }

        public virtual int RegTool_SetParameter(string BoardName, string DeviceName, string PageName, string ControlName, string Value)
        {
            quabeVanForm form = null;
            // 9 is the same failure code GetDeviceIdx and SetDeviceIdx return; it is returned here
            // when no form matches DeviceName.
            uint result = 9;

            form = this.GetDeviceUI(DeviceName, null);
            if (form != null)
            {
                form.RemoteClient = true;
                form.RemoteData = Convert.ToString(Value);
                result = form.SetParameterForm_(DeviceName, PageName, ControlName, Value);
                form.RemoteClient = false;
                form.RemoteData = null;
                return (int)result;
            }
            return 9;
        }

        public virtual int RegTool_SetRegistry32(string BoardName, string DeviceName, string PageName, string RegisterName, string BitFieldName, int Value)
        {
            quabeVanForm form = null;
            uint result = 0;

            // The form is located by BoardName, while DeviceName is passed on to SetRegistryForm
            // along with the page, register and bit field.
            form = this.GetDeviceUI(BoardName, null);
            if (form != null)
            {
                form.RemoteClient = true;
                result = form.SetRegistryForm(DeviceName, PageName, RegisterName, BitFieldName, (uint)Value);
                form.RemoteClient = false;
                return (int)result;
            }
            return 9;
        }

        public virtual unsafe int RegTool_SetRegistry8Array(string BoardName, string DeviceName, string PageName, string RegisterName, string BitFieldName, int BytesCount, byte* BytesArray)
        {
            uint result = 0;
            for (int i = 0; i < BytesCount; i++)
            {
                MessageBox.Show(*(BytesArray + i) + "");
            }
            return (int)result;
        }

        private void DisposeComponents()
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        /// <summary>
        /// Returns 0 and writes the unit number through ptUnit on success. Returns 9 and leaves
        /// *ptUnit untouched when the pointer is null or either index is out of range; for example,
        /// pathIndex 2 with two paths gives 9.
        /// </summary>
        protected unsafe uint GetDeviceIdx(int pathIndex, uint deviceType, int* ptUnit)
        {
            uint result = 0;

            if (((ptUnit != null) && (pathIndex < this.m_paths.Length)) && (deviceType < this.m_paths[pathIndex].DeviceIndex.Length))
            {
                *ptUnit = this.m_paths[pathIndex].DeviceIndex[deviceType];
            }
            else
            {
                result = 9;
            }
            return result;
        }

        /// <summary>
        /// Same bounds rules as GetDeviceIdx, but writes tUnit into the table instead of reading
        /// it.
        /// </summary>
        protected uint SetDeviceIdx(int pathIndex, uint deviceType, int tUnit)
        {
            uint result = 0;

            if ((pathIndex < this.m_paths.Length) && (deviceType < this.m_paths[pathIndex].DeviceIndex.Length))
            {
                this.m_paths[pathIndex].DeviceIndex[deviceType] = tUnit;
            }
            else
            {
                result = 9;
            }
            return result;
        }
        /// <summary>
        /// Resolution order matters: this form's own Name, then the fixed names "Console" and
        /// "I2CProperties", then the device forms of path tUnit. Console and I2CProperties may
        /// return null if those windows do not exist yet.
        /// </summary>
        protected virtual quabeVanForm GetDeviceUI(string DeviceName, string DeviceIndex)
        {
            int tUnit;
            if (DeviceIndex != null)
            {
                // Convert.ToInt32 throws FormatException for a non-numeric index, and an index
                // past m_paths throws when the loop below indexes the array.
                tUnit = Convert.ToInt32(DeviceIndex);
            }
            else
            {
                tUnit = 0;
            }
            if (DeviceName == base.Name)
            {
                return this;
            }
            if (DeviceName == "Console")
            {
                return this.m_Console;
            }
            if (DeviceName == "I2CProperties")
            {
                return this.m_I2CProp;
            }
            // Null slots are skipped; the first device form whose Name matches wins.
            foreach (quabeVanDeviceUI ETmp in this.m_paths[tUnit].DevicesUIs)
            {
                if ((null != ETmp) && (DeviceName == ETmp.Name))
                {
                    return ETmp;
                }
            }
            return null;
        }

        /// <summary>
        /// Virtual hook handed to the debug-message wrapper by AttachDbgMsgWrite; this version
        /// returns 0.
        /// </summary>
        protected virtual unsafe uint DbgMsgWrite(uint level, sbyte* str)
        {
            return 0;
        }

        /// <summary>
        /// Virtual hook handed to the I2C log wrapper by AttachI2CLogWrite; this version returns 0.
        /// </summary>
        protected virtual unsafe uint I2CLogWrite(int tUnit, uint uHwAddress, uint addrSize, byte* pAddr, uint dataSize, byte* pData, uint err, _tmI2CAction_t i2cAction, uint bHwAddrAsWriteAddr)
        {
            return 0;
        }

        protected virtual void ConstructDevices()
        {
        }

        protected virtual void DestructDevices()
        {
        }

        /// <summary>
        /// The order is destroy, reapply window mode, rebuild, so the virtual Construct/Destruct
        /// overrides see the already-changed AppMode when they run.
        /// </summary>
        protected virtual void RestartSystem()
        {
            this.DestructDevices();
            this.ManageApplicationMode(base.AppMode);
            this.ConstructDevices();
        }

        protected unsafe void AttachDbgMsgWrite()
        {
            // The wrapper gets the stored callback pointer, and its statD delegate is pointed at
            // the virtual DbgMsgWrite so overrides receive the messages.
            this.m_DbgMsgWrapper = new tmptkDefaultDbgMsgWrapper(this.m_pDbgMsgCallBack);
            this.m_DbgMsgWrapper.statD = new tmptkDefaultDbgMsgWrapper.statusDelegate(this.DbgMsgWrite);
        }

        protected unsafe void AttachI2CLogWrite()
        {
            this.m_I2CLogWrapper = new tmptkDefaultI2CLogWrapper(this.m_pI2CLogCallBack);
            this.m_I2CLogWrapper.statD = new tmptkDefaultI2CLogWrapper.statusDelegate(this.I2CLogWrite);
        }

        /// <summary>
        /// Only fills an empty slot; if the slot is already taken, uiHandle is ignored and no
        /// handlers are added.
        /// </summary>
        protected void AttachUI(int pathIndex, uint deviceType, quabeVanDeviceUI uiHandle)
        {
            ref quabeVanDeviceUI slot = ref this.m_paths[pathIndex].DevicesUIs[deviceType];
            if (slot == null)
            {
                slot = uiHandle;
                slot.OpenI2CPropertiesEvent += new quabeVanDeviceUI.SystemEventHandler(this.OpenI2CPropertiesFunction);
                slot.OpenConsoleEvent += new quabeVanDeviceUI.SystemEventHandler(this.OpenConsoleFunction);
                // CloseSystemEvent is wired only when AppMode bit 0 is clear, so in that mode a
                // device form can close the whole system.
                if ((base.AppMode & 1) == 0)
                {
                    slot.CloseSystemEvent += new quabeVanDeviceUI.SystemEventHandler(this.CloseSystemFunction);
                }
                slot.FormClosing += new FormClosingEventHandler(this.tmsysDefaultSystem_FormClosing);
                // With AppMode bit 1 set, the device form is attached but left hidden.
                if ((base.AppMode & 2) == 0)
                {
                    slot.Show();
                }
                slot.RegisterSetParameter(new SetParameterDelegate(this.SetParameter));
            }
        }

        /// <summary>
        /// Creates the console once and reuses it afterwards; every call brings it to the front in
        /// Normal state.
        /// </summary>
        protected void ConstructConsole()
        {
            if (this.m_Console == null)
            {
                this.m_Console = new tmptkDefaultConsole(quabeVanForm.AppPath, base.AppMode);
                this.m_Console.FormClosing += new FormClosingEventHandler(this.tmsysDefaultSystem_FormClosing);
                this.m_Console.CommandLineEvent += new tmptkDefaultConsole.SystemEventHandler(this.ProcessCommandLine);
                // The update flag is cleared around the checkbox change so
                // chkConsole_CheckedChanged does not call back into ConstructConsole.
                this.m_controlsUpdateEventEnable = false;
                this.chkConsole.Checked = true;
                this.m_controlsUpdateEventEnable = true;
                this.m_Console.RegisterSetParameter(new SetParameterDelegate(this.SetParameter));
            }
            if (this.m_Console != null)
            {
                this.m_Console.WindowState = FormWindowState.Normal;
                this.m_Console.BringToFront();
            }
            this.m_Console.Show();
        }

        /// <summary>
        /// Creates the I2C properties form only once and does not show it; ShowI2CProp does nothing
        /// until this or the parameterless overload has run.
        /// </summary>
        protected void ConstructI2CProp([MarshalAs(UnmanagedType.U1)] bool spiEnabled)
        {
            if (this.m_I2CProp == null)
            {
                this.m_I2CProp = new valvanorI2CUI(0, quabeVanForm.AppPath, base.AppMode, spiEnabled);
                this.m_I2CProp.FormClosing += new FormClosingEventHandler(this.tmsysDefaultSystem_FormClosing);
                this.m_I2CProp.RegisterSetParameter(new SetParameterDelegate(this.SetParameter));
            }
        }

        /// <summary>
        /// Same as the other overload, with SPI disabled.
        /// </summary>
        protected void ConstructI2CProp()
        {
            if (this.m_I2CProp == null)
            {
                this.m_I2CProp = new valvanorI2CUI(0, quabeVanForm.AppPath, base.AppMode, false);
                this.m_I2CProp.FormClosing += new FormClosingEventHandler(this.tmsysDefaultSystem_FormClosing);
                this.m_I2CProp.RegisterSetParameter(new SetParameterDelegate(this.SetParameter));
            }
        }

        /// <summary>
        /// The FormClosing handler is removed before Close so closing the console does not re-enter
        /// tmsysDefaultSystem_FormClosing and call this method again.
        /// </summary>
        protected void DestructConsole(object sender)
        {
            if (this.m_Console != null)
            {
                this.m_Console.FormClosing -= new FormClosingEventHandler(this.tmsysDefaultSystem_FormClosing);
                this.m_Console.FormCloseEnable = true;
                this.m_Console.Close();
                this.m_Console = null;
            }
            // The hidden checkbox is unchecked only when the console itself is the sender; a close
            // triggered from elsewhere leaves it as is.
            if (sender is tmptkDefaultConsole)
            {
                this.m_controlsUpdateEventEnable = false;
                this.chkConsole.Checked = false;
                this.m_controlsUpdateEventEnable = true;
            }
        }

        /// <summary>
        /// Unlike HideI2CProp, this closes and drops the form, so the next ConstructI2CProp builds
        /// a new one.
        /// </summary>
        protected void DestructI2CProp(object sender)
        {
            if (this.m_I2CProp != null)
            {
                this.m_I2CProp.FormClosing -= new FormClosingEventHandler(this.tmsysDefaultSystem_FormClosing);
                this.m_I2CProp.FormCloseEnable = true;
                this.m_I2CProp.Close();
                this.m_I2CProp = null;
            }
        }

        /// <summary>
        /// Clears the wrapper's delegate before dropping the wrapper so it no longer calls
        /// DbgMsgWrite.
        /// </summary>
        protected void DetachDbgMsgWrite()
        {
            if (this.m_DbgMsgWrapper != null)
            {
                this.m_DbgMsgWrapper.statD = null;
                this.m_DbgMsgWrapper = null;
            }
        }

        protected void DetachI2CLogWrite()
        {
            if (this.m_I2CLogWrapper != null)
            {
                this.m_I2CLogWrapper.statD = null;
                this.m_I2CLogWrapper = null;
            }
        }

        /// <summary>
        /// Mirrors AttachUI in reverse: handlers are removed under the same AppMode bit 0 test,
        /// then the form is closed and its slot set to null so AttachUI can fill it again.
        /// </summary>
        protected void DetachUI(int pathIndex, uint deviceType)
        {
            ref quabeVanDeviceUI slot = ref this.m_paths[pathIndex].DevicesUIs[deviceType];
            if (slot != null)
            {
                slot.OpenI2CPropertiesEvent -= new quabeVanDeviceUI.SystemEventHandler(this.OpenI2CPropertiesFunction);
                slot.OpenConsoleEvent -= new quabeVanDeviceUI.SystemEventHandler(this.OpenConsoleFunction);
                if ((base.AppMode & 1) == 0)
                {
                    slot.CloseSystemEvent -= new quabeVanDeviceUI.SystemEventHandler(this.CloseSystemFunction);
                }
                slot.FormClosing -= new FormClosingEventHandler(this.tmsysDefaultSystem_FormClosing);
                slot.FormCloseEnable = true;
                slot.Close();
                slot = null;
            }
        }

        /// <summary>
        /// Hides rather than closes, so the form and its settings survive and ShowI2CProp can bring
        /// it back.
        /// </summary>
        protected void HideI2CProp(object sender)
        {
            if (this.m_I2CProp != null)
            {
                this.m_I2CProp.Hide();
            }
            if (sender is valvanorI2CUI)
            {
                this.m_controlsUpdateEventEnable = false;
                this.chkI2CProp.Checked = false;
                this.m_controlsUpdateEventEnable = true;
            }
        }

        /// <summary>
        /// A first argument of "fft" (any case) is forwarded as a console command, after which the
        /// form closes and the application exits; any other arguments are ignored.
        /// </summary>
        protected void Process_Arguments(string[] args)
        {
            quabeVanEventArgs e = null;
            object[] commonParameters = null;
            if ((args.Length > 0) && (args[0].ToLower() == "fft"))
            {
                // Command array layout used by ProcessCommandLine: [0] command text, [1] flag or
                // numeric argument, [2] message text.
                commonParameters = new object[] { "fft", false, null };
                e = new quabeVanEventArgs(commonParameters, null);
                this.ProcessCommandLine(this, e);
                base.Close();
                Application.Exit();
            }
        }

        protected void ProcessCommandLine(object sender, quabeVanEventArgs e)
        {
            string command = null;
            RegistryKey appKey;
            object storedMode;
            RegistryKey softwareKey = null;
            // The command text is compared with exact case, unlike the "fft" argument check.
            command = (string)((object[])e.CommonParameters)[0];
            if (command == "")
            {
                this.m_emptyCounter++;
                if (this.m_emptyCounter == 3)
                {
                    this.m_emptyCounter = 0;
                    // 240 is 0xF0. For example, AppMode 0x81 has that nibble non-zero, so it drops
                    // to 0x81 & 15 = 1 and the stored registry value is removed so the next start
                    // also uses the lower bits only.
                    if ((base.AppMode & 240) != 0)
                    {
                        base.AppMode &= 15;
                        this.RestartSystem();
                        appKey = Registry.CurrentUser.OpenSubKey("SOFTWARE" + @"\" + "OBSARIA Semiconductors" + @"\" + this.ProductName + " " + this.ProductVersion, true);
                        if (appKey != null)
                        {
                            storedMode = appKey.GetValue("ApplicationMode");
                            if (storedMode != null)
                            {
                                appKey.DeleteValue("ApplicationMode");
                            }
                            appKey.Close();
                        }
                    }
                }
            }
            else if (command == "gimme")
            {
                this.m_magicCounter++;
            }
            else if ((this.m_magicCounter == 3) && (command == "debug"))
            {
                this.m_magicCounter = 0;
                // Sets bit 0x80, which the 240 mask above tests; this change is not saved to the
                // registry, so it lasts only until exit.
                base.AppMode |= 0x80;
                this.RestartSystem();
            }
            else if ((this.m_magicCounter == 3) && (command == ("super" + " " + "debug")))
            {
                this.m_magicCounter = 0;
                base.AppMode |= 0x80;
                this.RestartSystem();
                // Unlike plain "debug", this persists the new AppMode under the product key so
                // ApplicationMode reads it at the next start.
                softwareKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE", true);
                appKey = softwareKey.CreateSubKey(@"OBSARIA Semiconductors" + @"\" + this.ProductName + " " + this.ProductVersion);
                appKey.SetValue("ApplicationMode", base.AppMode);
                appKey.Close();
                softwareKey.Close();
            }
            else if (command == "68")
            {
                // Element [1] is unboxed as int; only 0x30000 and 0x70000 act, and any other value
                // leaves the command with no effect and no error set.
                if (((int)((object[])e.CommonParameters)[1] == 0x30000) || ((int)((object[])e.CommonParameters)[1] == 0x70000))
                {
                    // Toggles in the same way as the commands above: a non-zero 0xF0 nibble is
                    // cleared and its registry value removed; otherwise bit 0x80 is set.
                    if ((base.AppMode & 240) != 0)
                    {
                        base.AppMode &= 15;
                        this.RestartSystem();
                        appKey = Registry.CurrentUser.OpenSubKey("SOFTWARE" + @"\" + "OBSARIA Semiconductors" + @"\" + this.ProductName + " " + this.ProductVersion, true);
                        if (appKey != null)
                        {
                            storedMode = appKey.GetValue("ApplicationMode");
                            if (storedMode != null)
                            {
                                appKey.DeleteValue("ApplicationMode");
                            }
                            appKey.Close();
                        }
                    }
                    else
                    {
                        base.AppMode |= 0x80;
                        this.RestartSystem();
                        // Only 0x70000 saves the raised mode to the registry; 0x30000 keeps it for
                        // this session.
                        if ((int)((object[])e.CommonParameters)[1] == 0x70000)
                        {
                            softwareKey = Registry.CurrentUser.OpenSubKey("SOFTWARE", true);
                            appKey = softwareKey.CreateSubKey(@"OBSARIA Semiconductors" + @"\" + this.ProductName + " " + this.ProductVersion);
                            appKey.SetValue("ApplicationMode", base.AppMode);
                            appKey.Close();
                            softwareKey.Close();
                        }
                    }
                }
            }
            else
            {
                // Any unrecognized command resets both counters and reports back through the
                // shared array, setting [1] to true and [2] to the message.
                this.m_emptyCounter = 0;
                this.m_magicCounter = 0;
                ((object[])e.CommonParameters)[1] = true;
                ((object[])e.CommonParameters)[2] = "not recognized command";
            }
        }

        protected void ShowI2CProp()
        {
            if (this.m_I2CProp != null)
            {
                // The update flag is cleared around the checkbox change so
                // chkI2CProp_CheckedChanged does not re-enter ShowI2CProp.
                this.m_controlsUpdateEventEnable = false;
                this.chkI2CProp.Checked = true;
                this.m_controlsUpdateEventEnable = true;
                this.m_I2CProp.WindowState = FormWindowState.Normal;
                this.m_I2CProp.BringToFront();
                this.m_I2CProp.Show();
            }
        }

        /// <summary>
        /// Returns the stored ApplicationMode value, or 0 when the key or value is absent.
        /// </summary>
        private int ApplicationMode(string appRegistrySubKey)
        {
            object storedMode;
            RegistryKey key = null;
            key = Registry.CurrentUser.OpenSubKey(appRegistrySubKey);
            if (key != null)
            {
                storedMode = key.GetValue("ApplicationMode");
                key.Close();
                if (storedMode != null)
                {
                    return Convert.ToInt32(storedMode);
                }
            }
            return 0;
        }

        /// <summary>
        /// Prefers the DataLocation registry value over the startup folder, and in either case
        /// appends a trailing backslash.
        /// </summary>
        private string ApplicationPath(string appRegistrySubKey)
        {
            string startupPath = null;
            string dataLocation = null;
            RegistryKey key = null;
            startupPath = Application.StartupPath.ToString();
            key = Registry.CurrentUser.OpenSubKey(appRegistrySubKey);
            if (key != null)
            {
                dataLocation = (string)key.GetValue("DataLocation");
                key.Close();
                if (dataLocation != null)
                {
                    return dataLocation + @"\";
                }
            }
            return startupPath + @"\";
        }

        private void CloseSystemFunction(object sender, quabeVanEventArgs e)
        {
            base.Close();
        }

        private void OpenConsoleFunction(object sender, quabeVanEventArgs e)
        {
            this.ConstructConsole();
        }

        private void OpenI2CPropertiesFunction(object sender, quabeVanEventArgs e)
        {
            this.ShowI2CProp();
        }

        /// <summary>
        /// Builds the two visible buttons and two hidden checkboxes inside the group box. The
        /// checkboxes, tagged "AutoLoad", carry the open or closed state of the console and I2C
        /// properties windows, and the form's own FormClosing goes to the shared handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager;

            this.components = new System.ComponentModel.Container();
            manager = new ComponentResourceManager(typeof(tmsysDefaultSystem));
            this.btnI2CProperties = new System.Windows.Forms.Button();
            this.btnConsole = new System.Windows.Forms.Button();
            this.chkConsole = new System.Windows.Forms.CheckBox();
            this.chkI2CProp = new System.Windows.Forms.CheckBox();
            this.gpbI2CTools = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.erpError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.erpWarning)).BeginInit();
            this.gpbI2CTools.SuspendLayout();
            base.SuspendLayout();
            this.imgColorIndicator.ImageStream = (System.Windows.Forms.ImageListStreamer)manager.GetObject("imgColorIndicator.ImageStream");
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
            this.btnI2CProperties.Location = new System.Drawing.Point(11, 19);
            this.btnI2CProperties.Name = "btnI2CProperties";
            this.btnI2CProperties.Size = new System.Drawing.Size(100, 31);
            this.btnI2CProperties.TabIndex = 16;
            this.btnI2CProperties.Text = "I2C Properties";
            this.btnI2CProperties.UseVisualStyleBackColor = true;
            this.btnI2CProperties.Click += new System.EventHandler(this.btnI2CProperties_Click);
            this.btnConsole.Location = new System.Drawing.Point(117, 19);
            this.btnConsole.Name = "btnConsole";
            this.btnConsole.Size = new System.Drawing.Size(100, 31);
            this.btnConsole.TabIndex = 17;
            this.btnConsole.Text = "I2C Log";
            this.btnConsole.UseVisualStyleBackColor = true;
            this.btnConsole.Click += new System.EventHandler(this.btnConsole_Click);
            this.chkConsole.AutoSize = true;
            this.chkConsole.Location = new System.Drawing.Point(134, 0);
            this.chkConsole.Name = "chkConsole";
            this.chkConsole.Size = new System.Drawing.Size(63, 17);
            this.chkConsole.TabIndex = 18;
            this.chkConsole.Tag = "AutoLoad";
            this.chkConsole.Text = "I2C Log";
            this.chkConsole.UseVisualStyleBackColor = true;
            this.chkConsole.Visible = false;
            this.chkConsole.CheckedChanged += new System.EventHandler(this.chkConsole_CheckedChanged);
            this.chkI2CProp.AutoSize = true;
            this.chkI2CProp.Location = new System.Drawing.Point(134, 0);
            this.chkI2CProp.Name = "chkI2CProp";
            this.chkI2CProp.Size = new System.Drawing.Size(63, 17);
            this.chkI2CProp.TabIndex = 18;
            this.chkI2CProp.Tag = "AutoLoad";
            this.chkI2CProp.Text = "I2C Prop";
            this.chkI2CProp.UseVisualStyleBackColor = true;
            this.chkI2CProp.Visible = false;
            this.chkI2CProp.CheckedChanged += new System.EventHandler(this.chkI2CProp_CheckedChanged);
            this.gpbI2CTools.Controls.Add(this.btnI2CProperties);
            this.gpbI2CTools.Controls.Add(this.btnConsole);
            this.gpbI2CTools.Controls.Add(this.chkConsole);
            this.gpbI2CTools.Controls.Add(this.chkI2CProp);
            this.gpbI2CTools.Location = new System.Drawing.Point(12, 12);
            this.gpbI2CTools.Name = "gpbI2CTools";
            this.gpbI2CTools.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.gpbI2CTools.Size = new System.Drawing.Size(230, 61);
            this.gpbI2CTools.TabIndex = 19;
            this.gpbI2CTools.TabStop = false;
            this.gpbI2CTools.Text = "I2C Settings";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(253, 107);
            base.Controls.Add(this.gpbI2CTools);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.Name = "tmsysDefaultSystem";
            this.Text = "tmsysDefaultSystem";
            base.FormClosing += new FormClosingEventHandler(this.tmsysDefaultSystem_FormClosing);
            base.Controls.SetChildIndex(this.gpbI2CTools, 0);
            ((System.ComponentModel.ISupportInitialize)(this.erpError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.erpWarning)).EndInit();
            this.gpbI2CTools.ResumeLayout(false);
            this.gpbI2CTools.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public void btnI2CProperties_Click(object sender, EventArgs e)
        {
            // The click is recorded for macros before the window opens; null event args are passed
            // on because the open function ignores them.
            base.RecordMacroSetControl(sender);
            this.OpenI2CPropertiesFunction(sender, null);
        }

        public void btnConsole_Click(object sender, EventArgs e)
        {
            base.RecordMacroSetControl(sender);
            this.OpenConsoleFunction(sender, null);
        }

        private void chkConsole_CheckedChanged(object sender, EventArgs e)
        {
            // Skipped while code sets the checkbox itself, so only user or macro changes open or
            // close windows.
            if (this.m_controlsUpdateEventEnable)
            {
                if (this.chkConsole.Checked)
                {
                    this.ConstructConsole();
                }
                else
                {
                    this.DestructConsole(sender);
                }
            }
        }

        private void chkI2CProp_CheckedChanged(object sender, EventArgs e)
        {
            if (this.m_controlsUpdateEventEnable)
            {
                // Checking shows the existing I2C properties form and unchecking only hides it;
                // neither creates nor destroys the form.
                if (this.chkI2CProp.Checked)
                {
                    this.ShowI2CProp();
                }
                else
                {
                    this.HideI2CProp(sender);
                }
            }
        }

        /// <summary>
        /// One handler serves the main form and every child form, and the sender's type picks the
        /// action. Closing the main form hides I2C properties, destroys the console and detaches
        /// every device form.
        /// </summary>
        public void tmsysDefaultSystem_FormClosing(object sender, FormClosingEventArgs e)
        {
            uint pathIndex;
            uint deviceIndex;
            if ((sender is valvanorI2CUI) || (sender is tmsysDefaultSystem))
            {
                this.HideI2CProp(sender);
            }
            if ((sender is tmsysDefaultSystem) || (sender is tmptkDefaultConsole))
            {
                this.DestructConsole(sender);
            }
            if (sender is quabeVanDeviceUI)
            {
                // With AppMode bit 1 set, a closing device form is hidden; otherwise it is
                // minimized.
                if ((base.AppMode & 2) != 0)
                {
                    ((quabeVanDeviceUI)sender).Hide();
                }
                else
                {
                    ((quabeVanDeviceUI)sender).WindowState = FormWindowState.Minimized;
                }
            }
            if (sender is tmsysDefaultSystem)
            {
                // Null paths are skipped. DetachUI ignores empty slots, so detaching up to
                // DeviceNumber is harmless when fewer forms were attached.
                for (pathIndex = 0; pathIndex < this.m_paths.Length; pathIndex++)
                {
                    if (this.m_paths[(int)pathIndex] != null)
                    {
                        for (deviceIndex = 0; deviceIndex < this.m_paths[(int)pathIndex].DeviceNumber; deviceIndex++)
                        {
                            this.DetachUI((int)pathIndex, deviceIndex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// On disposing, the component container is released first, and the finally makes sure the
        /// base form is still disposed if that throws.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeComponents();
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

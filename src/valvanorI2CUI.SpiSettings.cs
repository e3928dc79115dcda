using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace quabeVan
{
    public partial class valvanorI2CUI
    {
        /// <summary>
        /// Builds the window, saves its default settings and loads its current ones, which also
        /// sends them to the driver.
        /// </summary>
        public unsafe valvanorI2CUI(int index, string appPath, int appMode, [MarshalAs(UnmanagedType.U1)] bool spiEnabled)
            : base(index, appPath, appMode)
        {
            bool isConstructed = false;
            string currentConfigPath = null;
            try
            {
                this.InitializeComponent();
                // The System window knows this window by this name, for automation and macros.
                this.Name = "I2CProperties";
                this.Text = this.ProductName + " " + this.Name + " | " + this.ProductVersion;
                this.m_serialNumber = (byte*)NativeDriver.@new(34);
                this.m_serialNumberScan = (byte*)NativeDriver.@new(272);
                this.m_spiEnabled = spiEnabled;
                this.m_controlsUpdateEventEnable = true;

                this.SaveConfig(quabeVanForm.AppPath + "Config\\" + this.Name + "-" + this.Index + "-" + "Default" + ".xml");
                currentConfigPath = quabeVanForm.AppPath + "Config\\" + this.Name + "-" + this.Index + "-" + "Current" + ".xml";
                // Only the settings the designer tags AutoLoad come back.
                if (File.Exists(currentConfigPath))
                    this.LoadConfig(currentConfigPath, _tmConfigLoadMode_t.AUTOLOAD_CONTROL);
                else
                {
                    this.m_loadConfigDone = true;
                    this.UpdateDriverFromControls();
                }
                isConstructed = true;
            }
            finally
            {
                if (!isConstructed)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// Sends every setting the window holds to the driver, through the handlers, which act
        /// once a configuration has loaded.
        /// </summary>
        private void UpdateDriverFromControls()
        {
            this.nudI2CBitrate0_ValueChanged(null, null);
            this.rdbI2CIdentPosition0_CheckedChanged(null, null);
            this.chkHwAddrAsWriteAddr0_CheckedChanged(null, null);
            this.cboI2CInterfaceType0_SelectedIndexChanged(null, null);
            if (this.m_spiEnabled)
                this.btnApplySpiSettings_Click(null, null);
            if (this.txtI2CPathSimuSamba.Text != "")
                this.txtI2CPathSimuSamba_Validate();
        }

        private void btnUpdateSpiSettings_Click(object sender, EventArgs e)
        {
            this.btnApplySpiSettings_Click(sender, e);
        }

        private void nudI2CBitrate0_ValueChanged(object sender, EventArgs e)
        {
            if (!this.m_controlsUpdateEventEnable || !this.m_loadConfigDone)
                return;
            base.RecordMacroSetControl(sender);
            NativeDriver.BitrateKHz = Convert.ToUInt32(this.nudI2CBitrate0.Value);
        }

        private void nudI2CPosition0_ValueChanged(object sender, EventArgs e)
        {
            if (!this.m_controlsUpdateEventEnable || !this.m_loadConfigDone)
                return;
            base.RecordMacroSetControl(sender);
            NativeDriver.Position = Convert.ToUInt32(this.nudI2CPosition0.Value);
        }

        /// <summary>
        /// The adapter is found either by its position on the bus or by its serial number; only
        /// the controls of the chosen way are enabled.
        /// </summary>
        private void rdbI2CIdentPosition0_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.m_controlsUpdateEventEnable || !this.m_loadConfigDone)
                return;
            base.RecordMacroSetControl(sender);
            NativeDriver.IdentBySerialNumber = this.rdbI2CIdentSerialNumber0.Checked;
            this.nudI2CPosition0.Enabled = !this.rdbI2CIdentSerialNumber0.Checked;
            this.cboI2CIdentSerialNumber0.Enabled = this.rdbI2CIdentSerialNumber0.Checked;
            this.btnI2CIdentSerialNumberScanDevices0.Enabled = this.rdbI2CIdentSerialNumber0.Checked;
            this.btnI2CIdentSerialNumberSetDevices0.Enabled = this.rdbI2CIdentSerialNumber0.Checked;
            if (!this.rdbI2CIdentSerialNumber0.Checked)
                NativeDriver.Position = Convert.ToUInt32(this.nudI2CPosition0.Value);
        }

        private void rdbI2CIdentSerialNumber0_CheckedChanged(object sender, EventArgs e)
        {
            this.rdbI2CIdentPosition0_CheckedChanged(sender, e);
        }

        private void chkHwAddrAsWriteAddr0_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.m_controlsUpdateEventEnable || !this.m_loadConfigDone)
                return;
            base.RecordMacroSetControl(sender);
            NativeDriver.HwAddrAsWriteAddr = this.chkHwAddrAsWriteAddr0.Checked ? 1u : 0u;
        }

        private void cboI2CInterfaceType0_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.m_controlsUpdateEventEnable || !this.m_loadConfigDone)
                return;
            base.RecordMacroSetControl(sender);
            if (this.cboI2CInterfaceType0.SelectedIndex >= 0)
                NativeDriver.InterfaceType = (uint)this.cboI2CInterfaceType0.SelectedIndex;
        }

        /// <summary>
        /// Lists the serial number of every adapter the driver finds.
        /// </summary>
        private void ScanDevices()
        {
            this.cboI2CIdentSerialNumber0.Items.Clear();
            foreach (string serialNumber in NativeDriver.AdapterSerialNumbers)
                this.cboI2CIdentSerialNumber0.Items.Add(serialNumber);
            if (this.cboI2CIdentSerialNumber0.Items.Count > 0)
                this.cboI2CIdentSerialNumber0.SelectedIndex = 0;
        }

        /// <summary>
        /// Selects the adapter whose serial number is chosen in the list.
        /// </summary>
        private void SetDevice()
        {
            if (this.cboI2CIdentSerialNumber0.SelectedItem == null)
                return;
            NativeDriver.SerialNumber = this.cboI2CIdentSerialNumber0.SelectedItem.ToString();
            this.txbI2CIdentSerialNumber0.Text = NativeDriver.SerialNumber;
        }

        /// <summary>
        /// A simulator folder is handed to the driver only when it exists; otherwise the box
        /// gets the error marker.
        /// </summary>
        private void txtI2CPathSimuSamba_Validate()
        {
            if (Directory.Exists(this.txtI2CPathSimuSamba.Text))
            {
                this.erpError.SetError(this.txtI2CPathSimuSamba, "");
                NativeDriver.SimulatorPath = this.txtI2CPathSimuSamba.Text;
            }
            else
                this.erpError.SetError(this.txtI2CPathSimuSamba, "Folder not found");
        }
    }
}

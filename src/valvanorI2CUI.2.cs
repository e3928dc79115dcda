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
                InitializeComponent();
                m_serialNumber = (byte*)Module1.@new(34);
                m_serialNumberScan = (byte*)Module1.@new(272);
                m_spiEnabled = spiEnabled;
                m_controlsUpdateEventEnable = true;

                SaveConfig(AppPath + "Config\\" + Name + "-" + Index + "-" + "Default" + ".xml");
                currentConfigPath = AppPath + "Config\\" + Name + "-" + Index + "-" + "Current" + ".xml";
                if (File.Exists(currentConfigPath))
                    LoadConfig(currentConfigPath, _tmConfigLoadMode_t.ALL_CONTROL);
                else
                {
                    m_loadConfigDone = true;
                    UpdateDriverFromControls();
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
            nudI2CBitrate0_ValueChanged(null, null);
            rdbI2CIdentPosition0_CheckedChanged(null, null);
            chkHwAddrAsWriteAddr0_CheckedChanged(null, null);
            cboI2CInterfaceType0_SelectedIndexChanged(null, null);
            if (m_spiEnabled)
                btnApplySpiSettings_Click(null, null);
            if (txtI2CPathSimuSamba.Text != "")
                txtI2CPathSimuSamba_Validate();
        }

        private void btnUpdateSpiSettings_Click(object sender, EventArgs e)
        {
            btnApplySpiSettings_Click(sender, e);
        }

        private void nudI2CBitrate0_ValueChanged(object sender, EventArgs e)
        {
            if (!m_controlsUpdateEventEnable || !m_loadConfigDone)
                return;
            RecordMacroSetControl(sender);
            Module1.BitrateKHz = Convert.ToUInt32(nudI2CBitrate0.Value);
        }

        private void nudI2CPosition0_ValueChanged(object sender, EventArgs e)
        {
            if (!m_controlsUpdateEventEnable || !m_loadConfigDone)
                return;
            RecordMacroSetControl(sender);
            Module1.Position = Convert.ToUInt32(nudI2CPosition0.Value);
        }

        /// <summary>
        /// The adapter is found either by its position on the bus or by its serial number; only
        /// the controls of the chosen way are enabled.
        /// </summary>
        private void rdbI2CIdentPosition0_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_controlsUpdateEventEnable || !m_loadConfigDone)
                return;
            RecordMacroSetControl(sender);
            Module1.IdentBySerialNumber = rdbI2CIdentSerialNumber0.Checked;
            nudI2CPosition0.Enabled = !rdbI2CIdentSerialNumber0.Checked;
            cboI2CIdentSerialNumber0.Enabled = rdbI2CIdentSerialNumber0.Checked;
            btnI2CIdentSerialNumberScanDevices0.Enabled = rdbI2CIdentSerialNumber0.Checked;
            btnI2CIdentSerialNumberSetDevices0.Enabled = rdbI2CIdentSerialNumber0.Checked;
            if (!rdbI2CIdentSerialNumber0.Checked)
                Module1.Position = Convert.ToUInt32(nudI2CPosition0.Value);
        }

        private void rdbI2CIdentSerialNumber0_CheckedChanged(object sender, EventArgs e)
        {
            rdbI2CIdentPosition0_CheckedChanged(sender, e);
        }

        private void chkHwAddrAsWriteAddr0_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_controlsUpdateEventEnable || !m_loadConfigDone)
                return;
            RecordMacroSetControl(sender);
            Module1.HwAddrAsWriteAddr = chkHwAddrAsWriteAddr0.Checked ? 1u : 0u;
        }

        private void cboI2CInterfaceType0_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_controlsUpdateEventEnable || !m_loadConfigDone)
                return;
            RecordMacroSetControl(sender);
            if (cboI2CInterfaceType0.SelectedIndex >= 0)
                Module1.InterfaceType = (uint)cboI2CInterfaceType0.SelectedIndex;
        }

        /// <summary>
        /// Lists the serial number of every adapter the driver finds.
        /// </summary>
        private void ScanDevices()
        {
            cboI2CIdentSerialNumber0.Items.Clear();
            foreach (string serialNumber in Module1.AdapterSerialNumbers)
                cboI2CIdentSerialNumber0.Items.Add(serialNumber);
            if (cboI2CIdentSerialNumber0.Items.Count > 0)
                cboI2CIdentSerialNumber0.SelectedIndex = 0;
        }

        /// <summary>
        /// Selects the adapter whose serial number is chosen in the list.
        /// </summary>
        private void SetDevice()
        {
            if (cboI2CIdentSerialNumber0.SelectedItem == null)
                return;
            Module1.SerialNumber = cboI2CIdentSerialNumber0.SelectedItem.ToString();
            txbI2CIdentSerialNumber0.Text = Module1.SerialNumber;
        }

        /// <summary>
        /// A simulator folder is handed to the driver only when it exists; otherwise the box
        /// gets the error marker.
        /// </summary>
        private void txtI2CPathSimuSamba_Validate()
        {
            if (Directory.Exists(txtI2CPathSimuSamba.Text))
            {
                erpError.SetError(txtI2CPathSimuSamba, "");
                Module1.SimulatorPath = txtI2CPathSimuSamba.Text;
            }
            else
                erpError.SetError(txtI2CPathSimuSamba, "Folder not found");
        }
    }
}

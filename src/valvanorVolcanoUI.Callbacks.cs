/*
 * Device window for one Volcano unit. The constructor creates a register interface and a generated
 * register-map UI for the unit's index, merges the generated tabs with the About tab in sorted
 * order, and fills the Write and Read combo buttons. It then writes a Default settings file, loads
 * the Current one if it exists, and refreshes the controls from the chip. The OVC_ methods push a
 * map control's value to the driver, and the UFD_ methods read a value back into a control. Both
 * find controls by their suffixed names through GeneratedUI.
 */
namespace quabeVan
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Windows.Forms;

  public partial class valvanorVolcanoUI
  {
    /// <summary>
    /// The same register interface is handed to GeneratedUI, so the map controls and this window
    /// read and write the same unit.
    /// </summary>
    private RegisterVolcanoAPI RegistersAPI;

    /// <summary>
    /// Device window of one Volcano unit (0 master, 1 slave): the register-map tabs are built
    /// from Volcano.xml in the data folder (beside the program unless the registry names
    /// another), then the unit's settings are loaded.
    /// </summary>
    public valvanorVolcanoUI(int index, string appPath, int appMode)
      : base(index, appPath, appMode)
    {
      bool ctorSucceeded = false;
      string currentConfigPath = null;
      try
      {
        this.InitializeComponent();
        this.Text = ProductName + " Volcano " + index + " | " + ProductVersion;

        RegistersAPI = new RegisterVolcanoAPI((ushort)index, index);
        GeneratedUI = new quabeVanGeneratedUI(index, RegistersAPI, AppPath + "Volcano.xml");
        GeneratedUI.ValueChange += this.OnValueChange;
        GeneratedUI.RepeatReadEnable += this.OnRepeatReadEnable;
        GeneratedUI.EvtUpdateEventEnable += this.OnEvtUpdateEventEnable;
        GeneratedUI.MouseDown += this.RecordMacroGetControl_;
        // Bit 0x80 of appMode selects Expert: 0x81 gives Expert and 0x01 gives Normal.
        GeneratedUI.SetAppMode(((appMode & 0x80) != 0)
          ? quabeVanGeneratedUI._appMode.Expert : quabeVanGeneratedUI._appMode.Normal);

        // The About tab is sorted together with the generated tabs, so its place follows
        // CompareByBFName, and the first tab after sorting is the one selected.
        List<Control> tabs = new List<Control>(GeneratedUI.Controls);
        tabs.Add(otabAbout);
        tabs.Sort(CompareByBFName);
        otabControls.TabPages.Clear();
        // Every control of GeneratedUI must be a TabPage, or this cast throws.
        foreach (Control tab in tabs)
          otabControls.TabPages.Add((TabPage)tab);
        otabControls.SelectedIndex = 0;

        // WriteItems holds pairs, a label at each even index and its tip right after it, so its
        // length must stay even.
        for (int i = 0; i < WriteItems.Length; i += 2)
          ubtnWrite.AddItem(WriteItems[i], 0, WriteItems[i + 1], true);
        ubtnWrite.SelectedIndex = 0;
        ubtnWrite.Enabled = true;
        ubtnRead.AddItem("Read", 0, "Read all registers once", true);
        ubtnRead.AddItem("Repeat Read", 1, "Read all registers every 500 ms", true);
        ubtnRead.SelectedIndex = 0;
        ubtnRead.Enabled = true;
        ubtnRead.ComboBoxSelectedIndexChanged += new EventHandler(this.ubtnRead_SelectedIndexChanged);
        // Removing a new delegate works because delegates compare by target and method, so the
        // generic handler is detached if it was attached and Read selections go only to
        // ubtnRead_SelectedIndexChanged.
        ubtnRead.ComboBoxSelectedIndexChanged -= new EventHandler(this.cboComboButton_SelectedIndexChanged);

        this.RegisterCallbacks(true);
        m_controlsUpdateEventEnable = true;
        m_bI2CRepeatReadEnable = true;

        // The Default file is written from the controls as built, before any saved settings are
        // loaded, with a path such as AppPath + "Config\\" + Name + "-0-Default.xml".
        SaveConfig(AppPath + "Config\\" + this.Name + "-" + Index + "-" + "Default" + ".xml",
          _tmConfigLoadMode_t.REGMAP_VALUE_MODE, false);
        currentConfigPath = AppPath + "Config\\" + this.Name + "-" + Index + "-" + "Current" + ".xml";
        if (File.Exists(currentConfigPath))
          LoadConfig(currentConfigPath, _tmConfigLoadMode_t.REGMAP_VALUE_MODE);
        else
          m_loadConfigDone = true;
        // The refresh runs after loading, so the controls end up showing the chip's values.
        UpdateControlsFromDriver();
        ctorSucceeded = true;
      }
      finally
      {
        if (!ctorSucceeded)
          base.Dispose(true);
      }
    }

    /// <summary>
    /// Label and tip of each Write item.
    /// </summary>
    private static readonly string[] WriteItems = {
      "System", "Hw Init", "BtmWromProg", "", "BtmRomProg", "", "BtmRamProg", "BTM reset",
      "Remote Mode", "Remote Mode Hardware write" };

    /// <summary>
    /// Refreshes every register-map control of this unit from the chip.
    /// </summary>
    public void UpdateControlsFromDriver()
    {
      // The map controls are refreshed first, then the user-defined ones.
      GeneratedUI.UpdateFromDriver();
      UpdateUserDefinedControls();
    }

    private unsafe void UpdateIdentity()
    {
      tmSWVersion guiVersion;
      byte address = NativeDriver.REG_ID;
      byte chipId = 0;

      GetGUIVersion(&guiVersion);
      olstVersionInfo.Items.Clear();
      olstVersionInfo.Items.Add("GUI version: " + guiVersion.majorVersion + "." + guiVersion.minorVersion
        + "." + guiVersion.buildNumber);
      // One address byte (REG_ID) is sent and one data byte read back; any status other than TM_OK
      // is shown as "not answering".
      if (RegistersAPI.I2CRead(Index, 1, &address, 1, &chipId) == NativeDriver.TM_OK)
        olstVersionInfo.Items.Add("Volcano " + Index + " chip ID: 0x" + chipId.ToString("X2"));
      else
        olstVersionInfo.Items.Add("Volcano " + Index + " not answering");
    }

    #region Callback functions
    private double CtrlValue(string ctrlName)
    {
      double value;
      // The lookup's result is not checked; the value is whatever GetCtrlValue leaves in the out
      // parameter.
      GeneratedUI.GetCtrlValue(ctrlName, out value);
      return value;
    }

    private int ItemValue(string ctrlName)
    {
      int value;
      GeneratedUI.GetValue(ctrlName, out value);
      return value;
    }

    /// <summary>
    /// Tunes the unit to the RF numeric's frequency (MHz) and shows the VCO it runs at.
    /// </summary>
    public void OVC_Tune_Button_VCO()
    {
      // The MHz value is scaled by 1000, so 2400.5 becomes 2400500; Convert.ToUInt32 rounds any
      // fractional remainder to the nearest integer.
      NativeDriver.Volcano_SetRF(Index, Convert.ToUInt32(CtrlValue("RF_numeric") * 1000),
        (uint)ItemValue("MODE_blanking_bit"));
      UFD_VCO_numeric();
    }

    public unsafe void UFD_VCO_numeric()
    {
      uint vcoMHz = 0;
      // The VCO control changes only when the driver returns TM_OK; otherwise it keeps its
      // previous value, as in the other UFD_ methods.
      if (NativeDriver.Volcano_GetVCO(Index, &vcoMHz) == NativeDriver.TM_OK)
        GeneratedUI.SetCtrlValue("VCO_numeric", vcoMHz);
    }

    public void OVC_Tune_Button_QCCO()
    {
      NativeDriver.Volcano_TuneQCCO(Index);
      // The whole map is refreshed after tuning, so every register control shows the chip's
      // values.
      GeneratedUI.UpdateFromDriver();
    }

    /// <summary>
    /// The step is in kHz; the RF numeric moves by it.
    /// </summary>
    public void OVC_RF_step_numeric()
    {
      // The step is divided by 1000 to give the increment in MHz: a 250 kHz step gives 0.25.
      GeneratedUI.SetProperty("RF_numeric", "Increment", (decimal)(CtrlValue("RF_step_numeric") / 1000));
    }

    public unsafe void OVC_Thermometer_Read_Thermo_Button()
    {
      int degrees = 0;
      if (NativeDriver.Volcano_GetTemperature(Index, &degrees) == NativeDriver.TM_OK)
        GeneratedUI.SetCtrlValue("Thermo_numeric", degrees);
    }

    public unsafe void OVC_Read_FVCO_Button()
    {
      uint fvcoMHz = 0;
      if (NativeDriver.Volcano_GetFVCO(Index, &fvcoMHz) == NativeDriver.TM_OK)
        GeneratedUI.SetCtrlValue("FVCO_numeric", fvcoMHz);
    }

    public void OVC_Launch_fvco_max_Launch_btn()
    {
      NativeDriver.Volcano_LaunchFvcoMax(Index);
      // FVCO is read back right after the launch, so its control shows the new result.
      OVC_Read_FVCO_Button();
    }

    public void OVC_daisy_out_swing()
    {
      NativeDriver.Volcano_SetDaisyOutSwing(Index, ItemValue("daisy_out_swing_item"));
    }

    public unsafe void UFD_daisy_out_swing()
    {
      int value = 0;
      if (NativeDriver.Volcano_GetDaisyOutSwing(Index, &value) == NativeDriver.TM_OK)
        GeneratedUI.SetValue("daisy_out_swing_item", value);
    }

    public void OVC_RF_PA_power()
    {
      NativeDriver.Volcano_SetRFPAPower(Index, ItemValue("rf_pa_power_item"));
    }

    public unsafe void UFD_RF_PA_power()
    {
      int value = 0;
      if (NativeDriver.Volcano_GetRFPAPower(Index, &value) == NativeDriver.TM_OK)
        GeneratedUI.SetValue("rf_pa_power_item", value);
    }

    public void OVC_PowerState()
    {
      NativeDriver.Volcano_SetPowerStateMode(Index, (_Volcano_PowerStateMode_Item_t)ItemValue("PowerState_item"));
    }

    public unsafe void UFD_PowerState()
    {
      // The initial Off value is never shown: if the read fails, SetValue is skipped.
      _Volcano_PowerStateMode_Item_t mode = _Volcano_PowerStateMode_Item_t.PowerStateMode_Item_Off;
      if (NativeDriver.Volcano_GetPowerStateMode(Index, &mode) == NativeDriver.TM_OK)
        GeneratedUI.SetValue("PowerState_item", (int)mode);
    }

    /// <summary>
    /// Reads both phase shifters back from the chip into their controls and degree combos.
    /// </summary>
    public void OVC_ATRF_Phase()
    {
      // The two numerics are re-read first, because the degree combos below are derived from their
      // new values; the reverse order would show stale degrees.
      GeneratedUI.UpdateFromDriver("ATRF_PHASE_SHIFTER_2_atrf_phase_selector_numeric");
      GeneratedUI.UpdateFromDriver("RF_PHASE_SHIFTER_2_rf_phase_selector_numeric");
      UFD_ATRF_phase_selector();
      UFD_RF_phase_selector();
    }

    public void OVC_Update_Prog()
    {
      NativeDriver.Volcano_UpdateProg(Index);
      // The whole map is refreshed after the update, as in OVC_Tune_Button_QCCO.
      GeneratedUI.UpdateFromDriver();
    }

    public void OVC_page_select()
    {
      NativeDriver.Volcano_SetPage(Index, ItemValue("Page_select_item"));
    }

    /// <summary>
    /// Shows the phase shifter field in degrees: each step is 45 degrees.
    /// </summary>
    public void UFD_ATRF_phase_selector()
    {
      // The cast truncates the numeric to a whole step count, which is used as the combo's item
      // value: 3 selects item 3.
      GeneratedUI.SetValue("ATRF_phase_selector_deg_item", (int)CtrlValue("ATRF_PHASE_SHIFTER_2_atrf_phase_selector_numeric"));
    }

    public void UFD_RF_phase_selector()
    {
      GeneratedUI.SetValue("RF_phase_selector_deg_item", (int)CtrlValue("RF_PHASE_SHIFTER_2_rf_phase_selector_numeric"));
    }
    #endregion
  }
}

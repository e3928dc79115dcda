/*
 * Runs a Windows Forms panel for one device unit, chosen by Index. It binds generated UI controls
 * to handler methods, calls the native driver for init, write, read and synchro actions, and hides
 * controls tagged "COMPANY_INTERNAL". Two flags gate the work: m_controlsUpdateEventEnable makes
 * handlers return early, and m_bI2CRepeatReadEnable lets a 500 ms timer re-read the driver into
 * the controls. User-action handlers first record the sender for the macro recorder, then call the
 * driver, then report through SetParameterForm with ControlReportError raised only around that
 * call. On dispose the settings are saved to a per-unit XML file, refreshed from the driver first,
 * before callbacks are unregistered.
 */
namespace quabeVan
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Text.RegularExpressions;
  using System.Threading;
  using System.Runtime.InteropServices;
  using System.Windows.Forms;

  public partial class valvanorVolcanoUI : quabeVanDeviceUI
  {
    #region Members

    /// <summary>
    /// Instances
    /// </summary>
    private quabeVanGeneratedUI GeneratedUI;

    protected bool m_bI2C_ExpertEnabled;
    /// <summary>
    /// Set by ManageCommands from the Write selection: 0 makes it true, 1 makes it false, and any
    /// other value, such as the designer's -1, leaves it unchanged.
    /// </summary>
    protected bool m_bI2CEnabled;

    /// <summary>
    /// Variables
    /// </summary>
    protected bool m_bI2CRepeatReadEnable;
    /// <summary>
    /// Name of the control that last switched update events off through OnEvtUpdateEventEnable;
    /// only a sender with the same name can switch them back on, and "" marks no owner.
    /// </summary>
    protected string UpdateEventEnableOwner;

    #endregion

    #region Constructors and Destructor

    /// <summary>
    /// Standard constructor
    /// </summary>
    public valvanorVolcanoUI()
    {
      // If InitializeComponent throws, the flag stays false and the finally block disposes the
      // half-built form before the exception propagates. It calls base.Dispose directly, so this
      // class's Cleanup, which saves config and unregisters callbacks, is skipped for such a form.
      bool ctorSucceeded = false;
      try
      {
        this.InitializeComponent();
        ctorSucceeded = true;
      }
      finally
      {
        if (!ctorSucceeded)
          base.Dispose(true);
      }
    } //valvanorVolcanoUI


    #endregion

    #region Methods

    #region "public"
    /// <summary>
    /// Register callbacks
    /// </summary>
    /// <param name="bRegister"></param>
    public void RegisterCallbacks([MarshalAs(UnmanagedType.U1)] Boolean bRegister)
    {
      // Each call binds one generated control name to two handlers, with DummyFct filling a slot
      // that needs no action. The same bRegister value goes to every call, so Cleanup's call with
      // false walks the same list of names.
      GeneratedUI.Delegate("TuneVCO_btn", this.OVC_Tune_Button_VCO, this.DummyFct, bRegister);
      GeneratedUI.Delegate("TuneQCCO_btn", this.OVC_Tune_Button_QCCO, this.DummyFct, bRegister);
      GeneratedUI.Delegate("SetSynchro_btn", this.OVC_SetSynchro, this.DummyFct, bRegister);
      // RF_numeric shares the tune handler used by TuneVCO_btn, so changing that value goes
      // through the same VCO tuning path as pressing the button.
      GeneratedUI.Delegate("RF_numeric", this.OVC_Tune_Button_VCO, this.UFD_VCO_numeric, bRegister);
      GeneratedUI.Delegate("RF_step_numeric", this.OVC_RF_step_numeric, this.DummyFct, bRegister);
      GeneratedUI.Delegate("VCO_numeric", this.DummyFct, this.UFD_VCO_numeric, bRegister);
      GeneratedUI.Delegate("Read_Thermo_btn", this.OVC_Thermometer_Read_Thermo_Button, this.DummyFct, bRegister);
      GeneratedUI.Delegate("Read_FVCO_btn", this.OVC_Read_FVCO_Button, this.DummyFct, bRegister);

      // Items from here on pair an OVC_ handler with a UFD_ handler where both directions are
      // needed, and use DummyFct otherwise.
      GeneratedUI.Delegate("daisy_out_swing_item", this.OVC_daisy_out_swing, this.UFD_daisy_out_swing, bRegister);
      GeneratedUI.Delegate("rf_pa_power_item", this.OVC_RF_PA_power, this.UFD_RF_PA_power, bRegister);
      GeneratedUI.Delegate("PowerState_item", this.OVC_PowerState, this.UFD_PowerState, bRegister);
      GeneratedUI.Delegate("Read_ATRF_btn", this.OVC_ATRF_Phase, this.DummyFct, bRegister);
      // Both Update_Prog buttons route to the one OVC_Update_Prog handler.
      GeneratedUI.Delegate("Update_Prog_PLL_btn", this.OVC_Update_Prog, this.DummyFct, bRegister);
      GeneratedUI.Delegate("Update_Prog_MISC_btn", this.OVC_Update_Prog, this.DummyFct, bRegister);
      GeneratedUI.Delegate("Launch_fvco_max_Launch_btn", this.OVC_Launch_fvco_max_Launch_btn, this.DummyFct, bRegister);
      GeneratedUI.Delegate("Page_select_item", this.OVC_page_select, this.DummyFct, bRegister);
      GeneratedUI.Delegate("ATRF_phase_selector_deg_item", this.DummyFct, this.UFD_ATRF_phase_selector, bRegister);
      GeneratedUI.Delegate("RF_phase_selector_deg_item", this.DummyFct, this.UFD_RF_phase_selector, bRegister);

      // These numeric controls put the UFD_ phase-selector handler in the first slot, the reverse
      // of the _deg_item entries above, which put it in the second.
      GeneratedUI.Delegate("ATRF_PHASE_SHIFTER_2_atrf_phase_selector_numeric", this.UFD_ATRF_phase_selector, this.DummyFct, bRegister);
      GeneratedUI.Delegate("RF_PHASE_SHIFTER_2_rf_phase_selector_numeric", this.UFD_RF_phase_selector, this.DummyFct, bRegister);
      GeneratedUI.Delegate("Read_ATRF_2_btn", this.OVC_ATRF_Phase, this.DummyFct, bRegister);

      // Runs on both register and unregister calls, so the RF step control is set to 1000 each
      // time.
      GeneratedUI.SetCtrlValue("RF_step_numeric", 1000d);
    }
    #endregion

    #region Virtual
    public void HideControls()
    {
    }
    #endregion


    #endregion

    #region Virtual Methods

    /// <summary>
    /// Called after login
    /// </summary>
    /// <param name="appMode"></param>
    public override void Initialize(int appMode)
    {
    }

    /// <summary>
    /// Display error message
    /// </summary>
    /// <param name="value"></param>
    public override void ProvideError(string value)
    {
      // An empty string clears the error provider. Callers must pass a non-null value, because
      // Length is read first.
      if (value.Length == 0)
        this.erpError.Clear();
      else
      {
        // The prefixes are matched ordinally and case-sensitively. "I2CWrite ..." goes to the
        // Write combo button, "I2CRead ..." goes to the Read one, and any other text is attached
        // to whichever control is active.
        if (value.StartsWith("I2CWrite", StringComparison.Ordinal))
        {
          // ControlReportError is raised only for the duration of SetParameterForm. For example,
          // ubtnWrite_ButtonClick passes "I2CWrite I2C write not OK, no item found", which lands
          // on ubtnWrite through this branch.
          ControlReportError = true;
          SetParameterForm(ubtnWrite.Name, value);
          ControlReportError = false;
        }

        else if (value.StartsWith("I2CRead", StringComparison.Ordinal))
        {
          ControlReportError = true;
          SetParameterForm(ubtnRead.Name, value);
          ControlReportError = false;
        }

        else
          erpError.SetError(this.ActiveControl, value);
      }
    }
    #endregion

    #region Callback functions

    #region "OVC_SetSynchro" Group
    public void OVC_SetSynchro()
    {
      // Unit 0 is made synchro master; every other index, for example 1 or 2, is made a slave.
      int unitIndex = Index;
      if (unitIndex == 0)
      {
        NativeDriver.Volcano_SetSynchroMaster(unitIndex);
      }
      else
      {
        NativeDriver.Volcano_SetSynchroSlave(unitIndex);
      }
    }
    #endregion

	
    #endregion


    /// <summary>
    /// Orders controls by Tag read as an unsigned number. For example, tags "3" and "12" give 3
    /// &lt; 12, so the result is -1, whereas string order would put "12" first. A null Tag converts
    /// to 0, and a non-numeric string throws FormatException.
    /// </summary>
    private static int CompareByBFName(System.Windows.Forms.Control ctrl1, System.Windows.Forms.Control ctrl2)
    {
      int result = 0;
      if (Convert.ToUInt32(ctrl1.Tag) > Convert.ToUInt32(ctrl2.Tag))
        result = 1;
      else
        if (Convert.ToUInt32(ctrl1.Tag) < Convert.ToUInt32(ctrl2.Tag))
          result = -1;

      return result;
    }

    

    /// <summary>
    /// Perform cleanup
    /// </summary>
    private void Cleanup()
    {
      // Builds the path from the form name and unit index. For example, Name "valvanorVolcanoUI"
      // with Index 1 gives AppPath + "Config\valvanorVolcanoUI-1-Current.xml". The overridden
      // SaveConfig refreshes every control from the driver before writing, and callbacks are only
      // unregistered after that save.
      SaveConfig(AppPath + "Config\\" + this.Name + "-" + Index + "-" + "Current" + ".xml", _tmConfigLoadMode_t.REGMAP_VALUE_MODE, true);

      //Unregister callbacks
      this.RegisterCallbacks(false);

      // components is null if InitializeComponent failed before creating the container.
      if (components != null)
      {
        components.Dispose();
      }
    } //Cleanup


    #region Methods

    protected override void LoadConfig(string fileName, _tmConfigLoadMode_t tagMode, [MarshalAs(UnmanagedType.U1)] bool updateSettingsDisplay)
    {
      base.LoadConfig(fileName, tagMode, updateSettingsDisplay);
    } //LoadConfig

    /// <summary>
    /// The two-argument overload always asks for the settings display to be updated.
    /// </summary>
    protected override void LoadConfig(string fileName, _tmConfigLoadMode_t tagMode)
    {
      LoadConfig(fileName, tagMode, true);
    } //LoadConfig

    /// <summary>
    /// Every control is refreshed from the chip first, so the file holds what the chip holds.
    /// </summary>
    protected override void SaveConfig(string fileName, _tmConfigLoadMode_t tagMode, [MarshalAs(UnmanagedType.U1)] bool updateSettingsDisplay)
    {
      UpdateControlsFromDriver();
      base.SaveConfig(fileName, tagMode, updateSettingsDisplay);
    } //SaveConfig

    /// <summary>
    /// Fills the caller's struct with version 1.2, build 0. The pointer must point to writable
    /// memory, since it is dereferenced without a check.
    /// </summary>
    protected unsafe void GetGUIVersion(tmSWVersion* pGUIVersion)
    {
      pGUIVersion->majorVersion = 1;
      pGUIVersion->minorVersion = 2;
      pGUIVersion->buildNumber = 0;
    } //GetGUIVersion

    #endregion

    #region Control management

    protected void SetCtrlVisible([MarshalAs(UnmanagedType.U1)] bool bVisible)
    {
    } //SetCtrlVisible



    /// <summary>
    /// Manage internal and updated controls with respect to the application mode
    /// </summary>
    protected void ManageCommands()
    {
      // Each tooltip shows the SelectedTip that the last write or read branch stored on its
      // button.
      ttpToolTip.SetToolTip(ubtnRead, ubtnRead.SelectedTip);
      ttpToolTip.SetToolTip(ubtnWrite, ubtnWrite.SelectedTip);

      // Only values 0 and 1 change the flag; with no selection SelectedData is -1 and nothing
      // happens.
      int index = ubtnWrite.SelectedData;
      switch (index)
      {
        case 0://"I2C Write"
          m_bI2CEnabled = true;
          break;

        case 1:
          m_bI2CEnabled = false;
          break;
      }

    }





    /// <summary>
    /// Manage internal and updated controls with respect to the application mode
    /// </summary>
    protected void ManageCustomerMode()
    {
      // Walks four container levels: tab, layout panel, group box, layout panel, then controls. It
      // hides internal controls, sets each group's visibility by whether any non-internal control
      // remains in it, and removes every tab left with none.
      string tagname = null;
      // This local shadows the Index property and counts the tabs queued for removal.
      int Index = 0;

      TabPage objTab = null;
      // At most 20 tabs can be queued; a 21st would throw IndexOutOfRangeException.
      TabPage[] objTabPage = new TabPage[20];


      bool tabEnabled = true;
      bool grpCtrlEnabled;
      //check all tabs	
      foreach (object objPage in otabControls.Controls)
      {
        objTab = (TabPage)objPage;
        // Reset for each tab. A tab tagged "COMPANY_INTERNAL" skips its inner loops, keeps false
        // and is removed.
        tabEnabled = false; //Disabling all tab initially

        //Check tab's tag
        if ((objTab.Tag == null) || (objTab.Tag.ToString() != "COMPANY_INTERNAL"))
        {

          //Check all layout panels under current tab
          foreach (Control objTabPanel in objTab.Controls)
          {
            //Check all groupboxes under current layout panel
            foreach (Control objGroup in objTabPanel.Controls)
            {
              // A group tagged internal, or one with no controls, keeps false and is hidden below.
              grpCtrlEnabled = false; //Disabling current groupbox initially

              //Check groupbox's tag
              if ((objGroup.Tag == null) || (objGroup.Tag.ToString() != "COMPANY_INTERNAL"))
              {

                //Check all layout panels under current groupbox
                foreach (Control objGrpPanel in objGroup.Controls)
                {
                  //Check all controls under current layout panel
                  foreach (Control obj in objGrpPanel.Controls)
                  {
                    {
                      //Check control's tag
                      tagname = "";
                      // The typed reads cast Tag to string, so a non-string Tag on these types
                      // throws InvalidCastException. The generic checks below then override any
                      // value read here.
                      if (obj is quabeVanComboBoxUserControl)
                        tagname = (string)((quabeVanComboBoxUserControl)obj).Tag;
                      if (obj is quabeVanNumericUpDownUserControl)
                        tagname = (string)((quabeVanNumericUpDownUserControl)obj).Tag;
                      if (obj is quabeVanPictureBoxUserControl)
                        tagname = (string)((quabeVanPictureBoxUserControl)obj).Tag;
                      if (obj is quabeVanTextBoxUserControl)
                        tagname = (string)((quabeVanTextBoxUserControl)obj).Tag;
                      if (obj is quabeVanComboButtonUserControl)
                        tagname = (string)((quabeVanComboButtonUserControl)obj).Tag;
                      if (obj is quabeVanCheckBoxUserControl)
                        tagname = (string)((quabeVanCheckBoxUserControl)obj).Tag;
                      if (obj is quabeVanButtonUserControl)
                        tagname = (string)((quabeVanButtonUserControl)obj).Tag;

                      // An object[] Tag must hold the tag name at position 2.
                      if(obj.Tag is object[])
                        tagname = (string)((object[])obj.Tag)[2];
                      else if (obj.Tag is string)
                        tagname = (string)obj.Tag;

                      // Any other tag, including "" for a null Tag, keeps the control and marks
                      // its group and tab as used. For example, the About tab ("99") reaches
                      // olstVersionInfo, whose Tag is null, so the tab stays.
                      if (tagname == "COMPANY_INTERNAL")
                        obj.Visible = false;
                      else
                      {
                        grpCtrlEnabled = true;
                        tabEnabled = true;
                      }
                    }
                  }
                }
              }
              // Sets visibility both ways: true shows the group again and false hides it.
              objGroup.Visible = grpCtrlEnabled;
            }
          }
        }
        if (tabEnabled == false)
        {
          // Tabs are only queued here and removed after the loop, because removing them now would
          // change the collection being enumerated.
          objTabPage[Index] = objTab;
          Index = Index + 1;
        }

      }
      // Scans all 20 slots, skipping the empty ones.
      for (int i = 0; i < objTabPage.Length; i++)
      {
        if (objTabPage[i] != null)
        {
          this.otabControls.TabPages.Remove(objTabPage[i]);
        }
      }

    } //ManageCustomerMode

    #endregion


    #region Local Methods

    /// <summary>
    /// Update Controls Default Value
    /// </summary>
    protected void UpdateControlsDefaultValues()
    {

    } //UpdateControlsDefaultValues



    #endregion
    #region DummyFct

    /// <summary>
    /// No-op handlers for Delegate slots that need no action; the three overloads match the
    /// different handler signatures.
    /// </summary>
    private void DummyFct(string ctrlName)
    {

    }
    private void DummyFct(string ctrlName, double data)
    {

    }
    private void DummyFct()
    {

    }


    #endregion


    #region Windows Form Designer generated code


    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel11;
    private quabeVanButtonUserControl quabeVanButtonUserControl1;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel13;
    private quabeVanButtonUserControl quabeVanButtonUserControl2;
    private System.Windows.Forms.TabControl otabControls;
    private System.Windows.Forms.TabPage otabAbout;
    private System.Windows.Forms.FlowLayoutPanel otabAboutLayoutPanel;
    private System.Windows.Forms.GroupBox ogpbVersionInfo;
    private System.Windows.Forms.FlowLayoutPanel oflpVersionInformation;
    private System.Windows.Forms.ListBox olstVersionInfo;
    private System.Windows.Forms.FlowLayoutPanel oflpFooterLayoutPanel;
    private System.Windows.Forms.TableLayoutPanel oflpFormLayoutPanel;
    /// <summary>
    /// Enabled with a 500 ms interval in InitializeComponent; each tick returns at once unless
    /// m_bI2CRepeatReadEnable is true.
    /// </summary>
    private System.Windows.Forms.Timer otmrRepeatRead;
    private quabeVanButtonUserControl ubtnInit;
    private quabeVanComboButtonUserControl ubtnWrite;
    private quabeVanComboButtonUserControl ubtnRead;
    private quabeVanToolTip ttpToolTip;

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(valvanorVolcanoUI));
      this.oflpFormLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.oflpFooterLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.ubtnRead = new quabeVanComboButtonUserControl();
      this.ubtnWrite = new quabeVanComboButtonUserControl();
      this.ubtnInit = new quabeVanButtonUserControl();
      this.otabControls = new System.Windows.Forms.TabControl();
      this.otabAbout = new System.Windows.Forms.TabPage();
      this.otabAboutLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.ogpbVersionInfo = new System.Windows.Forms.GroupBox();
      this.oflpVersionInformation = new System.Windows.Forms.FlowLayoutPanel();
      this.olstVersionInfo = new System.Windows.Forms.ListBox();
      this.otmrRepeatRead = new System.Windows.Forms.Timer(this.components);
      this.ttpToolTip = new quabeVanToolTip(this.components);

	  this.flowLayoutPanel11 = new System.Windows.Forms.FlowLayoutPanel();
      this.quabeVanButtonUserControl1 = new quabeVanButtonUserControl();

	  this.flowLayoutPanel13 = new System.Windows.Forms.FlowLayoutPanel();
      this.quabeVanButtonUserControl2 = new quabeVanButtonUserControl();

      ((System.ComponentModel.ISupportInitialize)(this.erpError)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.erpWarning)).BeginInit();
      this.oflpFormLayoutPanel.SuspendLayout();
      this.oflpFooterLayoutPanel.SuspendLayout();
      this.otabControls.SuspendLayout();
      this.otabAbout.SuspendLayout();
      this.otabAboutLayoutPanel.SuspendLayout();
      this.ogpbVersionInfo.SuspendLayout();
      this.oflpVersionInformation.SuspendLayout();



      this.flowLayoutPanel11.SuspendLayout();
      this.flowLayoutPanel13.SuspendLayout();
      this.SuspendLayout();
      // 
      // imgColorIndicator
      // 
      this.imgColorIndicator.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColorIndicator.ImageStream")));
      this.imgColorIndicator.Images.SetKeyName(0, "");
      this.imgColorIndicator.Images.SetKeyName(1, "");
      this.imgColorIndicator.Images.SetKeyName(2, "");
      // 
      // ubtnRead
      // 

      this.ubtnRead.ActionName = "Read";
      this.ubtnRead.ActionText = "Read";
      this.ubtnRead.AutoSize = true;
      this.ubtnRead.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ubtnRead.ctrlData = 0;
      this.ubtnRead.Data = 0;
      this.ubtnRead.DataThrough = 0;
      this.ubtnRead.Enabled = false;
      this.ubtnRead.Location = new System.Drawing.Point(132, 3);
      this.ubtnRead.Name = "ubtnRead";
      this.ubtnRead.ReadOnly = false;
      this.ubtnRead.sctrlData = "";
      this.ubtnRead.sData = "";
      this.ubtnRead.sDataThrough = "";
      this.ubtnRead.SelectedData = -1;
      this.ubtnRead.SelectedIndex = -1;
      this.ubtnRead.SelectedLabel = null;
      this.ubtnRead.Size = new System.Drawing.Size(144, 31);
      this.ubtnRead.SymbolName = "Read";
      this.ubtnRead.SymbolText = "Read";
      this.ubtnRead.TabIndex = 71;
      this.ubtnRead.Tag = "";
      this.ubtnRead.TipLabel = "";
      this.ubtnRead.ButtonClick += new System.EventHandler(this.ubtnRead_ButtonClick);
      this.ubtnRead.ComboBoxMouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
      this.ubtnRead.ComboBoxSelectedIndexChanged += new System.EventHandler(this.cboComboButton_SelectedIndexChanged);
      this.ubtnRead.ButtonMouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
      this.ubtnRead.ComboBoxDropDownClosed += new System.EventHandler(this.EnableRepeatRead);
      this.ubtnRead.ComboBoxDropDown += new System.EventHandler(this.DisableRepeatRead);
      // 
      // ubtnWrite
      // 
      this.ubtnWrite.ActionName = "Write";
      this.ubtnWrite.ActionText = "Write";
      this.ubtnWrite.AutoSize = true;
      this.ubtnWrite.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ubtnWrite.ctrlData = 0;
      this.ubtnWrite.Data = 0;
      this.ubtnWrite.DataThrough = 0;
      this.ubtnWrite.Enabled = false;
      this.ubtnWrite.Location = new System.Drawing.Point(282, 3);
      this.ubtnWrite.Name = "ubtnWrite";
      this.ubtnWrite.ReadOnly = false;
      this.ubtnWrite.sctrlData = "";
      this.ubtnWrite.sData = "";
      this.ubtnWrite.sDataThrough = "";
      this.ubtnWrite.SelectedData = -1;
      this.ubtnWrite.SelectedIndex = -1;
      this.ubtnWrite.SelectedLabel = null;
      this.ubtnWrite.Size = new System.Drawing.Size(144, 31);
      this.ubtnWrite.SymbolName = "Write";
      this.ubtnWrite.SymbolText = "Write";
      this.ubtnWrite.TabIndex = 70;
      this.ubtnWrite.Tag = "";
      this.ubtnWrite.TipLabel = "";
      this.ubtnWrite.ButtonClick += new System.EventHandler(this.ubtnWrite_ButtonClick);
      this.ubtnWrite.ComboBoxMouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
      this.ubtnWrite.ComboBoxSelectedIndexChanged += new System.EventHandler(this.cboComboButton_SelectedIndexChanged);
      this.ubtnWrite.ButtonMouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
      this.ubtnWrite.ComboBoxDropDownClosed += new System.EventHandler(this.EnableRepeatRead);
      this.ubtnWrite.ComboBoxDropDown += new System.EventHandler(this.DisableRepeatRead);
      // 
      // ubtnInit
      // 
      this.ubtnInit.ActionName = "Init";
      this.ubtnInit.ActionText = "Initialize";
      this.ubtnInit.AutoSize = true;
      this.ubtnInit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ubtnInit.ctrlData = 0;
      this.ubtnInit.Data = 0;
      this.ubtnInit.DataThrough = 0;
      this.ubtnInit.Enabled = true;
      this.ubtnInit.LabelMinimumSize = 0;
      this.ubtnInit.Location = new System.Drawing.Point(1, 1);
      this.ubtnInit.Margin = new System.Windows.Forms.Padding(1);
      this.ubtnInit.Name = "ubtnInit";
      this.ubtnInit.ReadOnly = false;
      this.ubtnInit.sctrlData = "Initialize";
      this.ubtnInit.sData = "";
      this.ubtnInit.sDataThrough = "";
      this.ubtnInit.Size = new System.Drawing.Size(127, 34);
      this.ubtnInit.SymbolName = "Init";
      this.ubtnInit.SymbolText = "Init";
      this.ubtnInit.SymbolUnit = "";
      this.ubtnInit.TabIndex = 73;
      this.ubtnInit.Tag = "";
      this.ubtnInit.TipLabel = "";
      this.ubtnInit.ButtonMouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
      this.ubtnInit.ButtonClick += new System.EventHandler(this.ubtnInit_ButtonClick);
      // 
      // otmrRepeatRead
      // 
      this.otmrRepeatRead.Enabled = true;
      this.otmrRepeatRead.Interval = 500;
      this.otmrRepeatRead.Tick += new System.EventHandler(this.otmrRepeatRead_Tick);
      // 
      // ttpToolTip
      // 
      this.ttpToolTip.ShowAlways = true;
      // 
      // oflpFormLayoutPanel
      // 
      this.oflpFormLayoutPanel.ColumnCount = 1;
      this.oflpFormLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.oflpFormLayoutPanel.Controls.Add(this.oflpFooterLayoutPanel, 0, 1);
      this.oflpFormLayoutPanel.Controls.Add(this.otabControls, 0, 0);
      this.oflpFormLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.oflpFormLayoutPanel.Location = new System.Drawing.Point(0, 0);
      this.oflpFormLayoutPanel.Name = "oflpFormLayoutPanel";
      this.oflpFormLayoutPanel.RowCount = 2;
      this.oflpFormLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.oflpFormLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 47F));
      this.oflpFormLayoutPanel.Size = new System.Drawing.Size(789, 581);
      this.oflpFormLayoutPanel.TabIndex = 2;
      // 
      // oflpFooterLayoutPanel
      // 
      this.oflpFooterLayoutPanel.Controls.Add(this.ubtnInit);
      this.oflpFooterLayoutPanel.Controls.Add(this.ubtnRead);
      this.oflpFooterLayoutPanel.Controls.Add(this.ubtnWrite);
      this.oflpFooterLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.oflpFooterLayoutPanel.Location = new System.Drawing.Point(3, 537);
      this.oflpFooterLayoutPanel.Name = "oflpFooterLayoutPanel";
      this.oflpFooterLayoutPanel.Size = new System.Drawing.Size(783, 41);
      this.oflpFooterLayoutPanel.TabIndex = 2;
      // 
      // otabControls
      // 
      this.otabControls.Controls.Add(this.otabAbout);
      this.otabControls.Dock = System.Windows.Forms.DockStyle.Fill;
      this.otabControls.Location = new System.Drawing.Point(3, 3);
      this.otabControls.Name = "otabControls";
      this.otabControls.SelectedIndex = 0;
      this.otabControls.Size = new System.Drawing.Size(783, 528);
      this.otabControls.TabIndex = 1;
      this.otabControls.Tag = "";
      this.otabControls.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RecordMacroGetControl_);
      // 
      // otabAbout
      // 
      this.otabAbout.Controls.Add(this.otabAboutLayoutPanel);
      this.otabAbout.Location = new System.Drawing.Point(4, 22);
      this.otabAbout.Name = "otabAbout";
      this.otabAbout.Padding = new System.Windows.Forms.Padding(3);
      this.otabAbout.Size = new System.Drawing.Size(775, 502);
      this.otabAbout.TabIndex = 19;
      this.otabAbout.Tag = "99";
      this.otabAbout.Text = "About";
      this.otabAbout.UseVisualStyleBackColor = true;
      // 
      // otabAboutLayoutPanel
      // 
      this.otabAboutLayoutPanel.Controls.Add(this.ogpbVersionInfo);
      this.otabAboutLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.otabAboutLayoutPanel.Location = new System.Drawing.Point(3, 3);
      this.otabAboutLayoutPanel.Name = "otabAboutLayoutPanel";
      this.otabAboutLayoutPanel.Size = new System.Drawing.Size(769, 496);
      this.otabAboutLayoutPanel.TabIndex = 0;
      this.otabAboutLayoutPanel.Tag = "";
      // 
      // ogpbVersionInfo
      // 
      this.ogpbVersionInfo.AutoSize = true;
      this.ogpbVersionInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ogpbVersionInfo.Controls.Add(this.oflpVersionInformation);
      this.ogpbVersionInfo.Location = new System.Drawing.Point(3, 3);
      this.ogpbVersionInfo.Name = "ogpbVersionInfo";
      this.ogpbVersionInfo.Size = new System.Drawing.Size(292, 107);
      this.ogpbVersionInfo.TabIndex = 2;
      this.ogpbVersionInfo.TabStop = false;
      this.ogpbVersionInfo.Text = "Version Information";
      // 
      // oflpVersionInformation
      // 
      this.oflpVersionInformation.AutoSize = true;
      this.oflpVersionInformation.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.oflpVersionInformation.Controls.Add(this.olstVersionInfo);
      this.oflpVersionInformation.Dock = System.Windows.Forms.DockStyle.Fill;
      this.oflpVersionInformation.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
      this.oflpVersionInformation.Location = new System.Drawing.Point(3, 16);
      this.oflpVersionInformation.Name = "oflpVersionInformation";
      this.oflpVersionInformation.Size = new System.Drawing.Size(286, 88);
      this.oflpVersionInformation.TabIndex = 0;
      // 
      // olstVersionInfo
      // 
      this.olstVersionInfo.FormattingEnabled = true;
      this.olstVersionInfo.Location = new System.Drawing.Point(3, 3);
      this.olstVersionInfo.Name = "olstVersionInfo";
      this.olstVersionInfo.Size = new System.Drawing.Size(280, 82);
      this.olstVersionInfo.TabIndex = 3;


      // 
      // flowLayoutPanel11
      // 
      this.flowLayoutPanel11.AutoSize = true;
      this.flowLayoutPanel11.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.flowLayoutPanel11.Controls.Add(this.quabeVanButtonUserControl1);
      this.flowLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
      this.flowLayoutPanel11.Location = new System.Drawing.Point(3, 16);
      this.flowLayoutPanel11.Name = "flowLayoutPanel11";
      this.flowLayoutPanel11.Size = new System.Drawing.Size(136, 43);
      this.flowLayoutPanel11.TabIndex = 0;
      // 
      // quabeVanButtonUserControl1
      // 
      this.quabeVanButtonUserControl1.ActionName = "Button";
      this.quabeVanButtonUserControl1.ActionText = "Apply mode";
      this.quabeVanButtonUserControl1.AutoSize = true;
      this.quabeVanButtonUserControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.quabeVanButtonUserControl1.ctrlData = 0;
      this.quabeVanButtonUserControl1.Data = 0;
      this.quabeVanButtonUserControl1.DataThrough = 0;
      this.quabeVanButtonUserControl1.Enabled = true;
      this.quabeVanButtonUserControl1.LabelMinimumSize = 0;
      this.quabeVanButtonUserControl1.Location = new System.Drawing.Point(1, 1);
      this.quabeVanButtonUserControl1.Margin = new System.Windows.Forms.Padding(1);
      this.quabeVanButtonUserControl1.Name = "quabeVanButtonUserControl1";
      this.quabeVanButtonUserControl1.ReadOnly = false;
      this.quabeVanButtonUserControl1.sctrlData = "Apply mode";
      this.quabeVanButtonUserControl1.sData = "";
      this.quabeVanButtonUserControl1.sDataThrough = "";
      this.quabeVanButtonUserControl1.Size = new System.Drawing.Size(127, 34);
      this.quabeVanButtonUserControl1.SymbolName = null;
      this.quabeVanButtonUserControl1.SymbolText = null;
      this.quabeVanButtonUserControl1.SymbolUnit = "";
      this.quabeVanButtonUserControl1.TabIndex = 73;
      this.quabeVanButtonUserControl1.Tag = "";
      this.quabeVanButtonUserControl1.TipLabel = "";
      // 
      // flowLayoutPanel13
      // 
      this.flowLayoutPanel13.AutoSize = true;
      this.flowLayoutPanel13.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.flowLayoutPanel13.Controls.Add(this.quabeVanButtonUserControl2);
      this.flowLayoutPanel13.Dock = System.Windows.Forms.DockStyle.Fill;
      this.flowLayoutPanel13.Location = new System.Drawing.Point(3, 16);
      this.flowLayoutPanel13.Name = "flowLayoutPanel13";
      this.flowLayoutPanel13.Size = new System.Drawing.Size(136, 43);
      this.flowLayoutPanel13.TabIndex = 0;
      // 
      // quabeVanButtonUserControl2
      // 
      this.quabeVanButtonUserControl2.ActionName = "Button";
      this.quabeVanButtonUserControl2.ActionText = "Apply AGC";
      this.quabeVanButtonUserControl2.AutoSize = true;
      this.quabeVanButtonUserControl2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.quabeVanButtonUserControl2.ctrlData = 0;
      this.quabeVanButtonUserControl2.Data = 0;
      this.quabeVanButtonUserControl2.DataThrough = 0;
      this.quabeVanButtonUserControl2.Enabled = true;
      this.quabeVanButtonUserControl2.LabelMinimumSize = 0;
      this.quabeVanButtonUserControl2.Location = new System.Drawing.Point(1, 1);
      this.quabeVanButtonUserControl2.Margin = new System.Windows.Forms.Padding(1);
      this.quabeVanButtonUserControl2.Name = "quabeVanButtonUserControl2";
      this.quabeVanButtonUserControl2.ReadOnly = false;
      this.quabeVanButtonUserControl2.sctrlData = "Apply AGC";
      this.quabeVanButtonUserControl2.sData = "";
      this.quabeVanButtonUserControl2.sDataThrough = "";
      this.quabeVanButtonUserControl2.Size = new System.Drawing.Size(127, 34);
      this.quabeVanButtonUserControl2.SymbolName = null;
      this.quabeVanButtonUserControl2.SymbolText = null;
      this.quabeVanButtonUserControl2.SymbolUnit = "";
      this.quabeVanButtonUserControl2.TabIndex = 73;
      this.quabeVanButtonUserControl2.Tag = "";
      this.quabeVanButtonUserControl2.TipLabel = "";


      // 
      // valvanorVolcanoUI
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(789, 603);
      this.Controls.Add(this.oflpFormLayoutPanel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
      this.MinimumSize = new System.Drawing.Size(598, 281);
      this.Name = "valvanorVolcanoUI";
      this.Text = "valvanorVolcanoUI";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(Volcano_FormClosing);
      this.Controls.SetChildIndex(this.oflpFormLayoutPanel, 0);
      ((System.ComponentModel.ISupportInitialize)(this.erpError)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.erpWarning)).EndInit();
      this.oflpFormLayoutPanel.ResumeLayout(false);
      this.oflpFooterLayoutPanel.ResumeLayout(false);
      this.oflpFooterLayoutPanel.PerformLayout();
      this.otabControls.ResumeLayout(false);
      this.otabAbout.ResumeLayout(false);
      this.otabAboutLayoutPanel.ResumeLayout(false);
      this.otabAboutLayoutPanel.PerformLayout();
      this.ogpbVersionInfo.ResumeLayout(false);
      this.ogpbVersionInfo.PerformLayout();
      this.oflpVersionInformation.ResumeLayout(false);


      this.flowLayoutPanel11.ResumeLayout(false);
      this.flowLayoutPanel11.PerformLayout();
      this.flowLayoutPanel13.ResumeLayout(false);
      this.flowLayoutPanel13.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion




	#region valvanorTDA18273

    #region Members



    #endregion

    /// <summary>
    /// While m_formCloseEnable is false, the close is cancelled and the close-system event is
    /// raised with this form as sender instead.
    /// </summary>
    private void Volcano_FormClosing(object sender, FormClosingEventArgs e)
    {
      e.Cancel = !m_formCloseEnable;
      if (m_formCloseEnable == false )
        raise_CloseSystemEvent(this, null);
    }

    #endregion

    #region Methods
    #endregion

    #region Callbacks


    #region "Control macro recorder" Callbacks
    private void RecordMacroSetControl_(object sender, EventArgs e)
    {
      RecordMacroSetControl(sender);
    }

    /// <summary>
    /// Besides recording the control, a mouse-down turns update events back on, so a click after a
    /// blocked period reaches handlers that check m_controlsUpdateEventEnable.
    /// </summary>
    private void RecordMacroGetControl_(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      RecordMacroGetControl(sender, e);
      m_controlsUpdateEventEnable = true;
    }

    /// <summary>
    /// Wired to drop-down close, so repeat reads resume once a list closes; DisableRepeatRead
    /// pauses them while the list is open.
    /// </summary>
    private void EnableRepeatRead(object sender, EventArgs e)
    {
      m_bI2CRepeatReadEnable = true;
    }

    private void DisableRepeatRead(object sender, EventArgs e)
    {
      m_bI2CRepeatReadEnable = false;
    }

    private void ManageRepeatRead(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode == System.Windows.Forms.Keys.Return)
        m_bI2CRepeatReadEnable = true;
      else
        m_bI2CRepeatReadEnable = false;
    }
    #endregion

    #region "I2C" Callbacks
    private void ubtnInit_ButtonClick(object sender, EventArgs e)
    {
      const uint TM_OK = 0x00000000;
      // A click is ignored while update events are off.
      if (m_controlsUpdateEventEnable == false)
        return; // Event disabled

      RecordMacroSetControl(sender);

      // Both flags are cleared and the wait cursor is shown while the hardware init runs.
      m_bI2CRepeatReadEnable = false;
      m_controlsUpdateEventEnable = false;
      this.Cursor = Cursors.WaitCursor;

      // errCode starts at TM_OK, so this check always passes. The init mode is Index cast to the
      // enum, so unit 0 passes mode value 0.
      uint errCode = TM_OK;
      if (errCode == TM_OK)
        errCode = NativeDriver.Volcano_HwInit(Index, (_Volcano_ModeMS_Item_t)(Index));
      ControlReportError = true;
      // On success, null is passed to clear the button's error; on failure, the button text
      // becomes the message.
      if (errCode == TM_OK)
      {
        ubtnInit.Text = "Initialization succeeded";
        SetParameterForm(ubtnInit.Name, null);
      }
      else
      {
        ubtnInit.Text = "Initialization failed";
        SetParameterForm(ubtnInit.Name, ubtnInit.Text);
      }
      ControlReportError = false;

      // Update events are turned back on before refreshing from the driver, and repeat reads only
      // after the refresh and cursor reset.
      m_controlsUpdateEventEnable = true;
      UpdateControlsFromDriver();

      this.Cursor = Cursors.Arrow;
      m_bI2CRepeatReadEnable = true;
    } //ubtnInit_ButtonClick

    private void ubtnWrite_ButtonClick(object sender, EventArgs e)
    {
      if (m_controlsUpdateEventEnable == false)
        return; // Event disabled

      int index;
      const uint TM_OK = 0x00000000;


      RecordMacroSetControl(sender);

      uint W_errCode = TM_OK;
      uint W_errCode_btm_prog_write = TM_OK;
      const string I2CStandardNok = "Error detected, For more detail refer to TDA18273_BSL_Guide";
      const string I2COK = "I2C write succeeded";

      // Only selection 0 performs a write; any other value does nothing.
      index = ubtnWrite.SelectedData;
      switch (index)
      {
        #region "Write selected"
        case 0://"I2C Write"
          // Clears earlier errors before the new write is tried.
          ProvideError("");
          ttpToolTip.SetToolTip(ubtnWrite, "I2C Write !");
          // SelectedLabel is null in the designer, so a label must be chosen before this line
          // runs.
          switch (ubtnWrite.SelectedLabel.ToString())
          {
            case "System":
              #region "System"
              switch (ubtnWrite.SelectedData)
              {
                case 0://"Hw Init"
                  W_errCode = NativeDriver.Volcano_HwInit(Index, (_Volcano_ModeMS_Item_t)Index);
                  if (W_errCode == TM_OK)
                    ubtnWrite.SelectedTip = "All registers initialized";
                  else
                    ubtnWrite.SelectedTip = "I2C write " + I2CStandardNok;
                  break;
                default://"?"
                  ttpToolTip.SetToolTip(ubtnWrite, "System ?");
                  ubtnWrite.SelectedTip = "I2C write System not OK";
                  ProvideError("I2CWrite " + ubtnWrite.SelectedTip);
                  break;
              }//switch (sysFunc_I2C_W_system)
              break;
            #endregion
            // These two labels are accepted but perform no write.
            case "BtmWromProg":
              break;
            case "BtmRomProg":
              break;
            case "BtmRamProg":
              #region "btm prog write"
              switch (ubtnWrite.SelectedData)
              {
                case 0://"BTM reset"
                  W_errCode_btm_prog_write = NativeDriver.OVC_BTM_PROG_Reset(Index);
                  if (W_errCode_btm_prog_write == TM_OK)
                    ubtnWrite.SelectedTip = I2COK;
                  else
                    ubtnWrite.SelectedTip = "I2C write " + I2CStandardNok;
                  break;
                default: //----------by default--------
                  ttpToolTip.SetToolTip(ubtnWrite, "BtmRamProg ?");
                  ubtnWrite.SelectedTip = "I2C write BtmRamProg not OK";
                  ProvideError("I2CWrite " + ubtnWrite.SelectedTip);
                  break;
              }
              // Whatever tip the branch above set is replaced by an empty one before leaving.
              ubtnWrite.SelectedTip = "";
              break;
            #endregion


            #region "Trackings"
            case "Remote Mode":
              switch (ubtnWrite.SelectedData)
              {
                case 0: //"Remote Mode Hardware write"
                  {
                    // Writes value 1 to the remote mode for this unit.
                    W_errCode = NativeDriver.Volcano_Write_Remote_Mode(Index, 1);
                    if (W_errCode == TM_OK)
                      ubtnWrite.SelectedTip = I2COK;
                    else
                      ubtnWrite.SelectedTip = "I2C write " + I2CStandardNok;
                  }
                  break;
                default://"?"
                  ttpToolTip.SetToolTip(ubtnWrite, "Tracking - Remote Mode ?");
                  ubtnWrite.SelectedTip = "I2C write not OK";
                  ProvideError("I2CWrite " + ubtnWrite.SelectedTip);
                  break;
              }//switch (sysFunc_I2C_W_system)
              break;
            #endregion
            // An unknown label is reported with the "I2CWrite" prefix, so ProvideError shows it on
            // ubtnWrite.
            default://"?"
              ubtnWrite.SelectedTip = "I2C write not OK, no item found";
              ProvideError("I2CWrite " + ubtnWrite.SelectedTip);
              break;

          } //switch(ubtnWrite.SelectedLabel)
          break;
        #endregion
        default:
          break;
      } //switch (ubtnWrite.SelectedData) 
    } //ubtnWrite_ButtonClick

    /// <summary>
    /// Shared by both combo buttons; each selection change refreshes the tooltips and
    /// m_bI2CEnabled.
    /// </summary>
    private void cboComboButton_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (m_controlsUpdateEventEnable == false)
        return; // Event disabled

      RecordMacroSetControl(sender);
      ManageCommands();
    } //cboComboButton_SelectedIndexChanged


    private void ubtnRead_ButtonClick(object sender, EventArgs e)
    {
      RecordMacroSetControl(sender);

      int index = ubtnRead.SelectedData;

      //reload form
      bool previousUpdateStatus = m_controlsUpdateEventEnable;
      // Update events are forced on for the refresh and then restored to their earlier value.
      // Unlike the other handlers, this click does not check the flag first.
      m_controlsUpdateEventEnable = true;
      UpdateControlsFromDriver();
      m_controlsUpdateEventEnable = previousUpdateStatus;
    }

    private void ubtnRead_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (m_controlsUpdateEventEnable == false)
        return; // Event disabled

      RecordMacroSetControl(sender);
      ManageCommands();
    }//ubtnRead_SelectedIndexChanged

    /// <summary>
    /// Triggered by repeat timer
    /// </summary>
    private void otmrRepeatRead_Tick(object sender, EventArgs e)
    {
      // Selection 0 means no repeat read. Any other value re-reads every tick, including the
      // designer default -1, which does so every 500 ms once repeat reads are enabled.
      const int DEFAULT_ITEM = 0;

      if (m_bI2CRepeatReadEnable == false)
        return;

      bool repeatToDo = false;

      int index = ubtnRead.SelectedData;
      switch (index)
      {
        case DEFAULT_ITEM:
          //No repeat read with this item
          break;
        default:
          repeatToDo = true;
          break;
      }

      // Do the repeat read
      if (repeatToDo)
        UpdateControlsFromDriver();
    } //otmrRepeatRead_Tick
    #endregion



    #region Event Callbacks
    private void OnValueChange(object sender, ValueChangeArgs args)
    {
      if (m_controlsUpdateEventEnable == false)
        return; // Event disabled

      RecordMacroSetControl(sender);

      // Disables update events with this control recorded as owner, so only the same control can
      // re-enable them.
      OnEvtUpdateEventEnable(sender, false);
    }

    private void OnRepeatReadEnable([MarshalAs(UnmanagedType.U1)] bool Enable)
    {
      m_bI2CRepeatReadEnable = Enable;
    }

    private void OnEvtUpdateEventEnable(object sender, [MarshalAs(UnmanagedType.U1)] bool Enable)
    {
      if (Enable == false)
      {
        UpdateEventEnableOwner = GetControlName(sender);
        m_controlsUpdateEventEnable = false;
      }
      else
      {
        // A true request from a different control is ignored. For example, if control A disabled
        // events, an enable from B changes nothing, and an enable from A clears the owner to ""
        // and turns events back on.
        if (UpdateEventEnableOwner == GetControlName(sender))
        {
          UpdateEventEnableOwner = "";
          m_controlsUpdateEventEnable = true;
        }
      }
    }

    #endregion

    #region Help function
    #endregion

    #region Update User Defined Controls
    private void UpdateUserDefinedControls()
    {
      UpdateIdentity();
    } //UpdateUserDefinedControls

    

    #endregion

    #endregion


    #region "Called Functions"

    
    #endregion

    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool e)
    {
      try
      {
        // Cleanup runs only when managed resources are being disposed. base.Dispose sits in
        // finally, so it still runs if saving the config throws.
        if (e)
          Cleanup();
      }
      finally
      {
        base.Dispose(e);
      }
    } //Dispose
  } //valvanorVolcanoUI
} //quabeVan

/*
 * Defines a combo-box item type, a device form base class and an event-argument type carrying a
 * double. The form raises four system events to subscribers and records macro Set and Get entries
 * under a masked form of its device index. It reloads its settings from a per-index default XML
 * file. GenerateClass writes a VB-style .cls automation class: it makes repeated passes over the
 * control tree, one per AutomationType element type, and RecurviveAutomationClass emits code only
 * for controls of the type in the current pass. The four quabeVan user-control wrappers are
 * unwrapped to their DedicatedControl before their type is checked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace quabeVan
{
    /// <summary>
    /// Generic ComboBox Item class for valvanor Library
    /// </summary>
    public class cboItem
    {
        /// <summary>
        /// Read-only after construction; ToString returns it, so a ComboBox displays this text, and
        /// automation generation turns it into an enum member name.
        /// </summary>
        private string m_itemLabel;
        public string ItemLabel { get { return m_itemLabel; } }

        /// <summary>
        /// Read-only integer value; automation generation appends it as decimal text in the
        /// "_VALUE_" suffix of long enum names.
        /// </summary>
        private int m_itemData;
        public int ItemData { get { return m_itemData; } }

        /// <summary>
        /// The only settable member; the two-argument constructor sets it to null.
        /// </summary>
        private string m_itemTip;
        public string ItemTip { get { return m_itemTip; } set { m_itemTip = value; } }

        /// <summary>
        /// The getter is marshaled as a one-byte boolean for interop callers. The two-argument
        /// constructor sets this to true, the bool constructor sets it explicitly, and the
        /// user-mode constructor leaves it at false.
        /// </summary>
        private bool m_itemEnable;
        public bool ItemEnable { [return: MarshalAs(UnmanagedType.U1)] get { return m_itemEnable; } }

        /// <summary>
        /// Set only by the user-mode constructor; every other constructor leaves it null.
        /// </summary>
        private string m_itemUserMode;
        public string ItemUserMode { get { return m_itemUserMode; } }

        /// <summary>
        /// Leaves m_itemEnable at its default of false, so items built this way report ItemEnable
        /// as false.
        /// </summary>
        public cboItem(string ItemLabel, int ItemData, string ItemTip, string ItemUserMode)
        {
            m_itemLabel = ItemLabel;
            m_itemData = ItemData;
            m_itemTip = ItemTip;
            m_itemUserMode = ItemUserMode;
        }

        /// <summary>
        /// The bool parameter is marshaled as a single byte. This constructor leaves the user mode
        /// null.
        /// </summary>
        public cboItem(string ItemLabel, int ItemData, string ItemTip, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool ItemEnable)
        {
            m_itemLabel = ItemLabel;
            m_itemData = ItemData;
            m_itemTip = ItemTip;
            m_itemEnable = ItemEnable;
        }

        /// <summary>
        /// Shortest form: no tip (null), enabled, and user mode left null.
        /// </summary>
        public cboItem(string ItemLabel, int ItemData)
        {
            m_itemLabel = ItemLabel;
            m_itemData = ItemData;
            m_itemTip = null;
            m_itemEnable = true;
        }

        /// <summary>
        /// Lets ComboBox.Items display the label directly; a null label gives a null display
        /// string.
        /// </summary>
        public override string ToString()
        {
            return m_itemLabel;
        }

    }

    /// <summary>
    /// Generic Form class for valvanor Library
    /// </summary>
    public class quabeVanDeviceUI: quabeVanForm
    {
        ///<summary>OpenI2CPropertiesUI Event</summary>
        public event SystemEventHandler OpenI2CPropertiesEvent;
        /// <summary>
        /// Level 0 : OpenI2CPropertiesEvent
        /// The subscriber is in charge of replying by invoking his own templateSystem.OpenI2CPropertiesEvent.Invoke
        /// </summary>
        protected void raise_OpenI2CPropertiesEvent(object sender, quabeVanEventArgs e) 
        {
            // When there are no subscribers the event field is null, so raising it does nothing.
            if (OpenI2CPropertiesEvent != null) 
            { 
                OpenI2CPropertiesEvent(sender, e); 
            }
        }

        ///<summary>OpenConsoleEvent Event</summary>
        public event SystemEventHandler OpenConsoleEvent;
        /// <summary>
        /// Level 0 : OpenConsoleEvent
        /// The subscriber is in charge of replying by invoking his own templateSystem.OpenConsoleEvent.Invoke
        /// </summary>
        protected void raise_OpenConsoleEvent(object sender, quabeVanEventArgs e) 
        {
            // Same no-op-when-unsubscribed pattern as the other raise_ helpers; sender and args
            // are passed through unchanged.
            if (OpenConsoleEvent != null) 
            { 
                OpenConsoleEvent(sender, e); 
            }
        }

        ///<summary>CloseSystemEvent Event</summary>
        public event SystemEventHandler CloseSystemEvent;
        /// <summary>
        /// Level 0 : CloseSystemEvent
        /// The subscriber is in charge of replying by invoking his own templateSystem.CloseSystemEvent.Invoke
        /// </summary>
        protected void raise_CloseSystemEvent(object sender, quabeVanEventArgs e) 
        {
            // Subscribers receive the sender given by the caller, which need not be this form.
            if (CloseSystemEvent != null) 
            { 
                CloseSystemEvent(sender, e); 
            }
        }

        ///<summary>GetApplicationVersionEvent Event</summary>
        public event SystemEventHandler GetApplicationVersionEvent;
        /// <summary>
        /// Level 0 : GetApplicationVersionEvent
        /// The subscriber is in charge of replying by invoking his own templateSystem.GetApplicationVersionEvent.Invoke
        /// </summary>
        protected void raise_GetApplicationVersionEvent(object sender, quabeVanEventArgs e) 
        {
            // Any reply to this request comes back through the subscriber's own event, not through
            // a return value.
            if (GetApplicationVersionEvent != null) 
            { 
                GetApplicationVersionEvent(sender, e); 
            }
        }

        /// <summary>
        /// Shared signature for all four events above; because it is nested, outside subscribers
        /// refer to it as quabeVanDeviceUI.SystemEventHandler.
        /// </summary>
        public delegate void SystemEventHandler(object sender, quabeVanEventArgs e);

        /// <summary>
        /// Set by the GenerateAutomationClass overloads before GenerateClass runs. When false, each
        /// generated enum member name gets a "_VALUE_&lt;ItemData&gt;" suffix.
        /// </summary>
        private bool m_bEnumShortName = false;

        /// <summary>
        /// Protected so derived device forms can read or change it; it starts false.
        /// </summary>
        protected bool m_I2CAutoWrite = false;

        /// <summary>
        /// Device index fixed at construction. The full value names the default config file, while
        /// macro recording keeps only bits 18-22 and the low 5 bits.
        /// </summary>
        private int m_index;

        /// <summary>
        /// Created in InitializeComponent and disposed in the Dispose override.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public int Index
        {
            get { return m_index; }
        }

        /// <summary>
        /// Records a Set entry for the sender control, and only while m_macroIsRecording is true;
        /// otherwise nothing is recorded.
        /// </summary>
        public override void RecordMacroSetControl(object sender)
        {
            string controlName = null;

            if (m_macroIsRecording == true)
            {
                // The shift pair has the same effect as m_index & 0x7C0000. For example, m_index
                // 0x4C0023 keeps 0x4C0000 and 0x03, so the device index is 0x4C0003, recorded as
                // "4980739"; bits 5-17 and those above 22 are dropped.
                int devIndex = (((m_index & 0x7C0000) >> 18) << 18 & 0x7C0000) | (m_index & 0x1F);//keep only bits 18-22 and the 5 LSB
                controlName = GetControlName(sender);
                RecordMacroAddControl(devIndex.ToString(), sender, controlName, _tmControlEditMode_t.tmControlEditModeSet);
            }
        }

        /// <summary>
        /// A Get entry is recorded only for a middle-button click made while recording; other
        /// buttons and clicks made while not recording are ignored.
        /// </summary>
        public override void RecordMacroGetControl(object sender, MouseEventArgs e)
        {
            string controlName = null;

            if ((m_macroIsRecording == true) && (e.Button == MouseButtons.Middle))
            {
                // Same bit mask as in RecordMacroSetControl, so Get and Set entries for one device
                // carry the same index string.
                int devIndex = (((m_index & 0x7C0000) >> 18) << 18 & 0x7C0000) | (m_index & 0x1F);//keep only bits 18-22 and the 5 LSB
                controlName = GetControlName(sender);
                RecordMacroAddControl(devIndex.ToString(), controlName, _tmControlEditMode_t.tmControlEditModeGet);
            }
        }
        
        /// <summary>
        /// The index is stored before the designer code runs. If InitializeComponent throws, the
        /// base form is disposed and the original exception is rethrown with its stack intact.
        /// </summary>
        public quabeVanDeviceUI(int index, string appPath, int appMode)
            : base(appPath, appMode)
        {
            m_index = index;

            try
            {
                this.InitializeComponent();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Uses the base form's parameterless constructor and device index 0, so macros and the
        /// default config file name use index 0.
        /// </summary>
        public quabeVanDeviceUI()
        {
            m_index = 0;

            try
            {
                this.InitializeComponent();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// erpError and erpWarning come from the base form; BeginInit/EndInit bracket the layout
        /// changes. The form is a fixed-size 292x266 window with maximizing disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ((System.ComponentModel.ISupportInitialize)(this.erpError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.erpWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // quabeVanDeviceUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "quabeVanDeviceUI";
            this.Text = "quabeVanDeviceUI";
            ((System.ComponentModel.ISupportInitialize)(this.erpError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.erpWarning)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Managed components are released only when disposing is true. The finally block makes
        /// sure base.Dispose still runs if components.Dispose throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// The path is AppPath + "Config\" + Name-Index-Default.xml. For example, Name
        /// "quabeVanDeviceUI" with Index 3 gives Config\quabeVanDeviceUI-3-Default.xml. AppPath is
        /// concatenated directly, so it must end with a separator. If the file is missing, an error
        /// box is shown and no settings change.
        /// </summary>
        public override void ResetSettings()
        {
            string fileName;
            fileName = quabeVanForm.AppPath + @"Config\" + this.Name + "-" + Index.ToString() + "-" + "Default" + ".xml";
            if (System.IO.File.Exists(fileName))
            {
                LoadConfig(fileName, _tmConfigLoadMode_t.tmConfigLoadModeNormal);

            }
            else
            {
                MessageBox.Show("Can\'t load default configuration file!" + "\r" + "Reset operation aborted.", "Reset Settings to Default | Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        /// <summary>
        /// Empty virtual hook for derived device forms; the base class does nothing with appMode.
        /// </summary>
        public virtual void Initialize(int appMode)
        {
        }


        /// <summary>
        /// The chosen naming mode stays stored on the instance after generation.
        /// </summary>
        public void GenerateAutomationClass([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bEnumShortName)
        {
            this.m_bEnumShortName = bEnumShortName;
            GenerateClass();
        }

        /// <summary>
        /// Resets to long enum names before generating, so a previous short-name call does not
        /// carry over.
        /// </summary>
        public void GenerateAutomationClass()
        {
            this.m_bEnumShortName = false;//for backward compatibility, by default we use the long enum names...
            GenerateClass();
        }

        /// <summary>
        /// Called once per element type for each top-level control. It writes code only for
        /// controls whose exact type FullName matches the current ElementType; subclasses of
        /// ComboBox, TextBox and the like do not match and are walked as ordinary containers. A
        /// matched control stops recursion, except in the ComboBoxEnum pass.
        /// </summary>
        private void RecurviveAutomationClass(System.IO.TextWriter writer, System.Windows.Forms.Control ctrl, AutomationClassElementType ElementType)
        {
            System.Type type = null;
            type = ctrl.GetType();

            bool bActiveControl = true;//means the control should be treated, even if he is a genuine (old/eld) quabeVanUserControl

            string dedicatedControlMacroRecord = null;
            quabeVanUserControl tmpQuabeVanUserControl = null;
            System.Windows.Forms.ComboBox tmpComboBox = null;
            List<string> lstItemText = null;
            IEnumerator myEnum = null;
            Object myObj = null;
            System.Type tmpType = null;
            cboItem tmpcboItem = null;
            string cboItemText = null;
            string cboItemData = null;
            string isItemNumeric = null;
            string cboFinalElementName = null;
            string enumMember = null;
            Boolean isNumeric = new Boolean();
            double isNumericDouble = new double();
            

            //a genuine quabeVanUserControl has been found: if it's not originated from its dedicated sibling, need to recurive next controls:
            if (((type.FullName == "quabeVan.quabeVanComboBoxUserControl")
                || (type.FullName == "quabeVan.quabeVanCheckBoxUserControl")
                || (type.FullName == "quabeVan.quabeVanNumericUpDownUserControl")
                || (type.FullName == "quabeVan.quabeVanTextBoxUserControl")))
            {
                // From here on, ctrl and type refer to the inner dedicated control. The checks
                // below test that control, and any recursion walks its children rather than the
                // wrapper's.
                bActiveControl = true;//don't treat this control (as the new quabeVanComboBoxUserControl), but must recurive next controls
                tmpQuabeVanUserControl = (quabeVanUserControl)ctrl;
                ctrl = tmpQuabeVanUserControl.DedicatedControl;
                type = ctrl.GetType();
            }


            //if dedicated control Button:
            if ((type.FullName == "System.Windows.Forms.Button") && (ElementType == AutomationClassElementType.Button))
            {
                // A button named exactly "btn" gets no Sub, but it still counts as matched, so its
                // children are not walked.
                if (ctrl.Name != "btn")
                {
                    writer.WriteLine("Public Sub " + ctrl.Name + "()");
                    // "Tuner" is the private class variable written in the .cls header. It is
                    // passed as the device argument of every generated macro call; a Set on a
                    // button passes an empty string literal as the value.
                    dedicatedControlMacroRecord = MacroAddControl("Tuner", ctrl.Name, _tmControlEditMode_t.tmControlEditModeSet, "\"\"");
                    writer.WriteLine(dedicatedControlMacroRecord);
                    writer.WriteLine("End Sub");
                }
                bActiveControl = false;//don't treat this control (as the new quabeVanComboBoxUserControl), but must recurive next controls
            }

            //if dedicated control ComboBox, enum declaration:
            if ((type.FullName == "System.Windows.Forms.ComboBox") && (ElementType == AutomationClassElementType.ComboBoxEnum))
            {
                tmpComboBox = (System.Windows.Forms.ComboBox)ctrl;

                // An unnamed combo box gets no enum. bActiveControl also stays true in this pass,
                // so recursion continues into its child controls.
                if (ctrl.Name != "")
                {
                    lstItemText = new List<string>();
                    // Counts plain string items only, from 0 in list order; cboItem entries
                    // between them do not advance it.
                    int autoGenCount = 0;
                    myEnum = tmpComboBox.Items.GetEnumerator();
                    while (myEnum.MoveNext())
                    {
                        myObj = myEnum.Current;
                        tmpType = myObj.GetType();

                        if (tmpType.FullName == "quabeVan.cboItem")
                        {
                            tmpcboItem = (cboItem)myObj;
                            cboItemText = tmpcboItem.ItemLabel;
                            isItemNumeric = cboItemText;
                            // A label that parses as a negative number has its minus sign replaced
                            // by "n" here, before the general clean-up below. So "-6" becomes
                            // "n6", and later "N6", instead of "neg6".
                            isNumeric = double.TryParse(isItemNumeric, out isNumericDouble);
                            if (isNumeric == true && isNumericDouble < 0)
                            {
                                cboItemText = cboItemText.Replace("-", "n");
                            }

                            // For cboItem entries the suffix value comes from ItemData, not from
                            // the item's position.
                            cboItemData = System.Convert.ToString(tmpcboItem.ItemData);
                        }
                        else if (tmpType.FullName == "System.String")
                        {
                            // A plain string item's suffix value is its position among the string
                            // items.
                            cboItemText = (string)myObj;
                            cboItemData = System.Convert.ToString(autoGenCount);//yes that could be interesting to use numeric value like "int xxx = 0xabcd1111"
                            autoGenCount += 1;
                        }
                        else
                        {
                            // Items of any other type are dropped and do not appear in the enum.
                            myObj = null;
                        }

                        if (myObj != null)
                        {
                            // Turns the text into an identifier: uppercase, a leading "_", and
                            // separators mapped to "_". A single Replace("__", "_") pass can leave
                            // "__" inside longer runs, hence the repeated collapses. The words
                            // "neg", "sup" and so on are inserted after ToUpper and stay
                            // lowercase. For example, "-3 dB" is not numeric and becomes
                            // "_neg3_DB".
                            cboItemText = cboItemText.ToUpper();
                            cboItemText = "_" + cboItemText;
                            cboItemText = cboItemText.Replace("__", "_");
                            cboItemText = cboItemText.Replace(";", "_");
                            cboItemText = cboItemText.Replace("__", "_");
                            cboItemText = cboItemText.Replace(",", "_");
                            cboItemText = cboItemText.Replace("__", "_");
                            cboItemText = cboItemText.Replace(" ", "_");
                            cboItemText = cboItemText.Replace("__", "_");
                            cboItemText = cboItemText.Replace(":", "_");
                            cboItemText = cboItemText.Replace("__", "_");
                            cboItemText = cboItemText.Replace("(", "");
                            cboItemText = cboItemText.Replace(")", "");
                            cboItemText = cboItemText.Replace(";", "_");
                            cboItemText = cboItemText.Replace("__", "_");
                            cboItemText = cboItemText.Replace(",", "_");
                            cboItemText = cboItemText.Replace("__", "_");
                            cboItemText = cboItemText.Replace(".", "_");
                            cboItemText = cboItemText.Replace("__", "_");
                            cboItemText = cboItemText.Replace("-", "neg");
                            cboItemText = cboItemText.Replace(">", "sup");
                            cboItemText = cboItemText.Replace("<", "inf");
                            cboItemText = cboItemText.Replace("/", "div");
                            cboItemText = cboItemText.Replace("=", "_");
                            cboItemText = cboItemText.Replace("__", "_");
                            cboItemText = cboItemText.Replace("+", "pos");
                            cboItemText = cboItemText.Replace("'", "");
                            cboItemText = cboItemText.Replace("*", "X");//"*" or "times" pose a problem with the recording tool parser
                            cboItemText = cboItemText.Replace("&", "and");
                            cboItemText = cboItemText.Replace("%", "percent");
                            cboItemText = cboItemText.Replace("°", "deg");

                            // Long-name mode adds the data value. For example, item "-6" with
                            // ItemData 5 becomes "_N6_VALUE_5"; short mode leaves "_N6", so two
                            // labels that clean up to the same text would give equal names.
                            if (this.m_bEnumShortName == false)
                            {
                                cboItemText = cboItemText + "_VALUE_" + cboItemData.ToString();//first go, I was hexa value... now integer / decimal values follow my change on the TM capl... and I also suppose decimal values are more legible than hexa...
                            }
                            // The list keeps the combo box's item order, which fixes the enum
                            // values assigned below.
                            lstItemText.Add(cboItemText);
                        }
                    }
                    // Each enum value is the member's position in lstItemText (0, 1, 2 and so on);
                    // ItemData appears only in the name suffix.
                    int i = 0;
                    // The whole enum is written on one VB line, with ": " separating the
                    // statements.
                    cboFinalElementName = "Public Enum Wrap_" + ctrl.Name;
                    foreach (string action in lstItemText)
                    {
                        // Members are prefixed with the form and control names. For example, form
                        // "Dev", control "cboGain" and "_N6_VALUE_5" give "Dev_cboGain__N6_VALUE_5
                        // = 0", which the following Replace reduces to one underscore.
                        enumMember = ": " + this.Name + "_" + ctrl.Name + "_" + action + " = " + i;
                        // When appending the next member would pass 1024 characters, the current
                        // text is ended with " _" and written, and a new line starts with that
                        // member.
                        if ((cboFinalElementName.Length + enumMember.Length) > 1024)
                        {
                            cboFinalElementName = cboFinalElementName + " _";
                            writer.WriteLine(cboFinalElementName);
                            cboFinalElementName = enumMember;
                            cboFinalElementName = cboFinalElementName.Replace("__", "_");
                        }
                        else
                        {
                            cboFinalElementName = cboFinalElementName + enumMember;
                            cboFinalElementName = cboFinalElementName.Replace("__", "_");
                        }

                        i += 1;
                    }
                    //Don't forget last enumerator
                    enumMember = ": " + "End Enum";
                    // "End Enum" follows the same length rule as the members, so it may land on a
                    // new line of its own.
                    if ((cboFinalElementName.Length + enumMember.Length) > 1024)
                    {
                        cboFinalElementName = cboFinalElementName + " _";
                        writer.WriteLine(cboFinalElementName);
                        cboFinalElementName = enumMember;
                    }
                    else
                    {
                        cboFinalElementName = cboFinalElementName + enumMember;
                    }
                    cboFinalElementName = cboFinalElementName.Replace("__", "_");

                    // Writes the final line. A combo box with no usable items produces "Public
                    // Enum Wrap_<name>: End Enum".
                    writer.WriteLine(cboFinalElementName);
                }
            }

            //if dedicated control ComboBox:
            if ((type.FullName == "System.Windows.Forms.ComboBox") && (ElementType == AutomationClassElementType.ComboBox))
            {
                // The Get/Let pair is typed as the Wrap_<name> enum written in the ComboBoxEnum
                // pass. Get passes the control name as its value argument, and Let passes the VB
                // parameter "Value".
                if (ctrl.Name != "")
                {
                    writer.WriteLine("Property Get " + ctrl.Name + "() As Wrap_" + ctrl.Name);
                    dedicatedControlMacroRecord = MacroAddControl("Tuner", ctrl.Name, _tmControlEditMode_t.tmControlEditModeGet, ctrl.Name);
                    writer.WriteLine(dedicatedControlMacroRecord);
                    writer.WriteLine("End Property");
                    writer.WriteLine("Property Let " + ctrl.Name + "(Value As Wrap_" + ctrl.Name + ")");
                    dedicatedControlMacroRecord = MacroAddControl("Tuner", ctrl.Name, _tmControlEditMode_t.tmControlEditModeSet, "Value");
                    writer.WriteLine(dedicatedControlMacroRecord);
                    writer.WriteLine("End Property");
                }
                // Unlike the Button branch, this marks the control as matched even when it is
                // unnamed, so its children are never walked in this pass.
                bActiveControl = false;//don't treat this control (as the new quabeVanComboBoxUserControl), but must recurive next controls
            }

            //if dedicated control NumericUpDown:
            if ((type.FullName == "System.Windows.Forms.NumericUpDown") && (ElementType == AutomationClassElementType.NumericUpDown))
            {
                // NumericUpDown values are exposed as String in both directions.
                if (ctrl.Name != "")
                {
                    writer.WriteLine("Property Get " + ctrl.Name + "() As String");
                    dedicatedControlMacroRecord = MacroAddControl("Tuner", ctrl.Name, _tmControlEditMode_t.tmControlEditModeGet, ctrl.Name);
                    writer.WriteLine(dedicatedControlMacroRecord);
                    writer.WriteLine("End Property");
                    writer.WriteLine("Property Let " + ctrl.Name + "(Value As String)");
                    dedicatedControlMacroRecord = MacroAddControl("Tuner", ctrl.Name, _tmControlEditMode_t.tmControlEditModeSet, "Value");
                    writer.WriteLine(dedicatedControlMacroRecord);
                    writer.WriteLine("End Property");
                }
                bActiveControl = false;//don't treat this control (as the new quabeVanComboBoxUserControl), but must recurive next controls
            }

            //if dedicated control CheckBox:
            if ((type.FullName == "System.Windows.Forms.CheckBox") && (ElementType == AutomationClassElementType.CheckBox))
            {
                // Uses the Wrap_CheckBox enum that GenerateClass writes into the header, so a
                // check box needs no per-control enum pass.
                if (ctrl.Name != "")
                {
                    writer.WriteLine("Property Get " + ctrl.Name + "() As Wrap_CheckBox");
                    dedicatedControlMacroRecord = MacroAddControl("Tuner", ctrl.Name, _tmControlEditMode_t.tmControlEditModeGet, ctrl.Name);
                    writer.WriteLine(dedicatedControlMacroRecord);
                    writer.WriteLine("End Property");
                    writer.WriteLine("Property Let " + ctrl.Name + "(Value As Wrap_CheckBox)");
                    dedicatedControlMacroRecord = MacroAddControl("Tuner", ctrl.Name, _tmControlEditMode_t.tmControlEditModeSet, "Value");
                    writer.WriteLine(dedicatedControlMacroRecord);
                    writer.WriteLine("End Property");
                }
                bActiveControl = false;//don't treat this control (as the new quabeVanComboBoxUserControl), but must recurive next controls
            }

            //if dedicated control TextBox:
            if ((type.FullName == "System.Windows.Forms.TextBox") && (ElementType == AutomationClassElementType.TextBox))
            {
                // TextBox text is exposed as String, with the same Get/Let pattern as
                // NumericUpDown.
                if (ctrl.Name != "")
                {
                    writer.WriteLine("Property Get " + ctrl.Name + "() As String");
                    dedicatedControlMacroRecord = MacroAddControl("Tuner", ctrl.Name, _tmControlEditMode_t.tmControlEditModeGet, ctrl.Name);
                    writer.WriteLine(dedicatedControlMacroRecord);
                    writer.WriteLine("End Property");
                    writer.WriteLine("Property Let " + ctrl.Name + "(Value As String)");
                    dedicatedControlMacroRecord = MacroAddControl("Tuner", ctrl.Name, _tmControlEditMode_t.tmControlEditModeSet, "Value");
                    writer.WriteLine(dedicatedControlMacroRecord);
                    writer.WriteLine("End Property");

                }
                bActiveControl = false;//don't treat this control (as the new quabeVanComboBoxUserControl), but must recurive next controls
            }

            //if a (generic) control is found, need to recurive next controls:
            if (bActiveControl == true)
            {
                // Only unmatched controls reach this point. For an unwrapped quabeVan wrapper,
                // this walks the dedicated control's children.
                foreach (System.Windows.Forms.Control subctrl in ctrl.Controls)
                {
                    RecurviveAutomationClass(writer, subctrl, ElementType);
                }
            }
        }

        /// <summary>
        /// Walks the tree in the same way as RecurviveAutomationClass, including unwrapping the
        /// quabeVan wrappers, but writes only the names of matched controls, one per line. Apart
        /// from buttons named "btn", names are written even when empty.
        /// </summary>
        private void RecurviveControlClass(System.IO.TextWriter writer, System.Windows.Forms.Control ctrl, AutomationClassElementType ElementType)
        {
            System.Type type = null;
            type = ctrl.GetType();

            bool bActiveControl = true;//means the control should be treated, even if he is a genuine (old/eld) quabeVanUserControl

            quabeVanUserControl tmpQuabeVanUserControl = null;

            //a genuine quabeVanUserControl has been found: if it's not originated from its dedicated sibling, need to recurive next controls:
            if (((type.FullName == "quabeVan.quabeVanComboBoxUserControl")
                || (type.FullName == "quabeVan.quabeVanCheckBoxUserControl")
                || (type.FullName == "quabeVan.quabeVanNumericUpDownUserControl")
                || (type.FullName == "quabeVan.quabeVanTextBoxUserControl")))
            {
                bActiveControl = true;//don't treat this control (as the new quabeVanComboBoxUserControl), but must recurive next controls
                tmpQuabeVanUserControl = (quabeVanUserControl)ctrl;
                ctrl = tmpQuabeVanUserControl.DedicatedControl;
                type = ctrl.GetType();
            }


            //if dedicated control Button:
            if ((type.FullName == "System.Windows.Forms.Button") && (ElementType == AutomationClassElementType.Button))
            {
                if (ctrl.Name != "btn")
                {
                    writer.WriteLine(ctrl.Name);
                }
                bActiveControl = false;//don't treat this control (as the new quabeVanComboBoxUserControl), but must recurive next controls
            }

            //if dedicated control ComboBox:
            if ((type.FullName == "System.Windows.Forms.ComboBox") && (ElementType == AutomationClassElementType.ComboBox))
            {
                writer.WriteLine(ctrl.Name);
                bActiveControl = false;//don't treat this control (as the new quabeVanComboBoxUserControl), but must recurive next controls
            }

            //if dedicated control NumericUpDown:
            if ((type.FullName == "System.Windows.Forms.NumericUpDown") && (ElementType == AutomationClassElementType.NumericUpDown))
            {
                writer.WriteLine(ctrl.Name);
                bActiveControl = false;//don't treat this control (as the new quabeVanComboBoxUserControl), but must recurive next controls
            }

            //if dedicated control CheckBox:
            if ((type.FullName == "System.Windows.Forms.CheckBox") && (ElementType == AutomationClassElementType.CheckBox))
            {
                writer.WriteLine(ctrl.Name);
                bActiveControl = false;//don't treat this control (as the new quabeVanComboBoxUserControl), but must recurive next controls
            }

            //if dedicated control TextBox:
            if ((type.FullName == "System.Windows.Forms.TextBox") && (ElementType == AutomationClassElementType.TextBox))
            {
                writer.WriteLine(ctrl.Name);
                bActiveControl = false;//don't treat this control (as the new quabeVanComboBoxUserControl), but must recurive next controls

            }

            //if a (generic) control is found, need to recurive next controls:
            if (bActiveControl == true)
            {
                foreach (System.Windows.Forms.Control subctrl in ctrl.Controls)
                {
                    RecurviveControlClass(writer, subctrl, ElementType);
                }
            }
        }

        /// <summary>
        /// Writes AppPath + "Data\" + Name + "ClassAuto.cls"; StreamWriter replaces any existing
        /// file with that name. The header lines form a VB class module declaration named after the
        /// form.
        /// </summary>
        private void GenerateClass()
        {
            System.IO.TextWriter writer = null;
            IEnumerator enumerator = null;
            string fileName = null;
            AutomationType enumElementType = null;
            fileName = quabeVanForm.AppPath + "Data\\" + this.Name + "ClassAuto" + ".cls";
            writer = new System.IO.StreamWriter(fileName);
            writer.WriteLine("VERSION 1.0 CLASS");
            writer.WriteLine("BEGIN");
            writer.WriteLine("MultiUse = -1  'True");
            writer.WriteLine("End");
            writer.WriteLine("Attribute VB_Name = \"" + this.Name + "ClassAuto\"");
            writer.WriteLine("Attribute VB_GlobalNameSpace = False");
            writer.WriteLine("Attribute VB_Creatable = False");
            writer.WriteLine("Attribute VB_PredeclaredId = False");
            writer.WriteLine("Attribute VB_Exposed = False");
            // Every generated macro call passes this variable as its device argument.
            writer.WriteLine("Private Tuner As Integer");//to store TunerIndex value
            // Written once here because every check-box property refers to this enum.
            writer.WriteLine("Public Enum Wrap_CheckBox: State_OFF = 0: State_ON = 1: End Enum");
            //We must find and treat first all dedicated automation controls of the Main/Parent Form, and then for each subsequent child Tabs/GroupBox...
            enumElementType = new AutomationType();
            // The body runs before the first check, so the starting element type is always
            // processed. The loop ends after SelectNext returns Any, and the Any type itself is
            // never passed to the recursion.
            do
            {
                // A new enumerator is taken on each pass because the previous one is already
                // exhausted.
                enumerator = this.Controls.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    System.Windows.Forms.Control ctrl = (System.Windows.Forms.Control)enumerator.Current;
                    RecurviveAutomationClass(writer, ctrl, enumElementType.Type);
                }
                enumElementType.SelectNext();//parse all known (& supported) elements 
            } while (enumElementType.Type != AutomationClassElementType.Any);

            // Closing the writer flushes the buffered text to the .cls file.
            writer.Close();
        }
    }

    /// <summary>
    /// Carries a single double value in the public data field.
    /// </summary>
    public class ValueChangeArgs : EventArgs
    {
        public double data;

        /// <summary>
        /// Stores the value as given; receivers read it back from the data field.
        /// </summary>
        public ValueChangeArgs(double data)
        {
            this.data = data;
        }
    }
}

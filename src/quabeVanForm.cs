/*
 * A base Windows Forms window lets outside callers, recorded macros and settings files read and
 * change its controls by name. It can also reach register cells in device grid pages, convert
 * register bytes to and from hex, unsigned and signed strings, copy bitfields between packed
 * buffers, and record or replay SetParameter lines. Each public get or set entry point clears the
 * shared flags m_controlIsFound, m_controlIsGet, m_controlIsSet and m_objectIsFound, walks the
 * control tree or the device, page and register nodes, and then reads those flags to pick a return
 * code and error box. GetControlValue and SetControlValue are the leaf steps that set the get and
 * set flags. Macro lines can only be added between RecordMacroStart and RecordMacroStop, because
 * only that span holds a buffer in m_macroRecord.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Diagnostics;
using AdvancedDataGridView;
using DataGridViewNumericUpDownElements;

namespace quabeVan
{
    public partial class quabeVanForm : Form
    {
        // SetParameter delegate definition
        public delegate bool SetParameterDelegate(string DeviceName, string PageName, string ControlName, string Value);

        /// <summary>
        /// Error provider bound to this form; ProvideError puts messages on the active control with
        /// it and clears it on an empty message, and SetControlValue uses it in error-report mode.
        /// </summary>
        public System.Windows.Forms.ErrorProvider erpError;
        public System.Windows.Forms.ErrorProvider erpWarning;
        public System.Windows.Forms.ImageList imgColorIndicator;
        /// <summary>
        /// Both file dialogs start in the Config folder under the application path once the
        /// path-taking constructor runs. The settings handlers copy the chosen name from one dialog
        /// to the other so load and save default to the same file.
        /// </summary>
        public System.Windows.Forms.OpenFileDialog ofdOpenFile;
        public System.Windows.Forms.SaveFileDialog sfdSaveFile;
        private System.Windows.Forms.ToolStripMenuItem btnAutomationPlayMacro;
        protected bool m_controlsUpdateEventEnable;
        /// <summary>
        /// Passed as the paint flag to every GetDeviceGridView and GetRegistryGridView lookup; both
        /// constructors set it to true.
        /// </summary>
        protected bool m_dataGridPaintEnable;
        protected bool m_dataMapIsLoaded;
        protected bool m_formCloseEnable;
        protected bool m_formIsClosed;
        /// <summary>
        /// While false and the load mode is AUTOLOAD_CONTROL, SetControlValue changes only controls
        /// whose Tag, or first Tag element, is "AutoLoad" and skips the rest as set.
        /// </summary>
        protected bool m_loadConfigDone;
        /// <summary>
        /// Flipped by the record button and KeyRecordMacro before RecordMacroStart or
        /// RecordMacroStop runs, because UpdateAutomationControls reads it to pick the menu layout.
        /// </summary>
        protected bool m_macroIsRecording;
        /// <summary>
        /// When true, hidden forms are shown before any lookup, Set/GetParameterForm show error
        /// boxes whatever AppMode holds, and the settings and macro commands take their file path
        /// from m_remoteData instead of a dialog. RecordMacroStart sets it for the whole recording.
        /// </summary>
        protected bool m_remoteClient;
        /// <summary>
        /// File path used in place of a file dialog when m_remoteClient is true, for loading and
        /// saving settings, saving a recorded macro and playing one back.
        /// </summary>
        protected string m_remoteData;
        /// <summary>
        /// Chooses how combo box values are written and read: as the item text, as the item's
        /// ItemData number, or by default as the selected index.
        /// </summary>
        protected _tmParameterMode_t m_parameterMode;
        /// <summary>
        /// Only AUTOLOAD_CONTROL changes behaviour in this class, by limiting get and set to
        /// controls tagged "AutoLoad".
        /// </summary>
        protected _tmConfigLoadMode_t m_ConfigLoadMode;
        protected System.Windows.Forms.StatusStrip stsStatus;
        protected System.Windows.Forms.ToolStripDropDownButton mnuAutomation;
        protected System.Windows.Forms.ToolStripDropDownButton mnuSettings;
        protected System.Windows.Forms.ToolStripMenuItem btnSettingsResetSettings;
        /// <summary>
        /// When true, RecordMacroStop drops the recorded lines without saving them;
        /// RecordMacroStart resets it to false.
        /// </summary>
        protected bool m_cancelMacro;
        /// <summary>
        /// When true, RecordMacroStop puts the recording on the clipboard instead of in a file;
        /// callers set it just before the stop and clear it right after.
        /// </summary>
        protected bool m_clipboardMacro;
        protected bool m_configFileValid;
        /// <summary>
        /// Cleared at the start of each lookup; the search loops test it before each child so they
        /// stop after the first match.
        /// </summary>
        protected bool m_controlIsFound;
        /// <summary>
        /// Set by GetControlValue for supported control types and cleared for unsupported ones or
        /// on an exception; the registry read sets it when the storage cell holds data.
        /// </summary>
        protected bool m_controlIsGet;
        /// <summary>
        /// Set by SetControlValue only when the value was applied or the control was skipped on
        /// purpose, and by SetRegistryForm once the cell bytes are written.
        /// </summary>
        protected bool m_controlIsSet;
        /// <summary>
        /// While true, SetControlValue shows the value as error text on the control instead of
        /// applying it. ProvideError sets it, and only the constructors and the ControlReportError
        /// setter put it back to false.
        /// </summary>
        protected bool m_controlReportError;
        /// <summary>
        /// Tracks the device, page, register and bitfield lookup chain; each step overwrites it, so
        /// it ends true only when every step found its object.
        /// </summary>
        protected bool m_objectIsFound;
        /// <summary>
        /// Bit 128 of this mode turns on the error boxes in SetParameterForm and both
        /// GetParameterForm overloads; for example 0x81 shows them and 0x01 does not.
        /// </summary>
        protected int m_appMode;
        /// <summary>
        /// Static, so all forms share one path and each constructor overwrites the value seen by
        /// every other instance.
        /// </summary>
        protected static string m_appPath;
        /// <summary>
        /// Holds only the first character of the current culture's currency decimal separator, as a
        /// one-character string.
        /// </summary>
        protected string m_currencyDecimalSeparator;
        /// <summary>
        /// Keeps the most recently recorded macro line; each RecordMacroAddControl call replaces
        /// it.
        /// </summary>
        protected string m_macroBuffer;
        /// <summary>
        /// Null outside a recording; RecordMacroStart creates it, RecordMacroAddControl appends to
        /// it, and RecordMacroStop saves it or throws it away and then nulls it.
        /// </summary>
        protected StringBuilder m_macroRecord;
        protected quabeVanConfigFile m_configFile;
        /// <summary>
        /// Owns the error providers, timer and image list created in InitializeComponent;
        /// DisposeComponents frees them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripMenuItem btnSettingsLoadSettingsFrom;
        private System.Windows.Forms.ToolStripMenuItem btnSettingsSaveSettingsAs;
        private System.Windows.Forms.ToolStripMenuItem btnAutomationRecordMacro;
        private System.Windows.Forms.ToolStripMenuItem btnAutomationCancelMacro;
        /// <summary>
        /// Ticks every 2000 ms and puts the automation menu text back to "Recording Macro ..."
        /// after a recorded line has been shown there.
        /// </summary>
        private System.Windows.Forms.Timer tmrAutomationInfo;
        private System.Windows.Forms.ToolStripMenuItem btnAutomationCopyMacroToClipboard;

        // SetParameter delegate
        private SetParameterDelegate SetParameter;

        // ---------------------------------------------------------
        // Constructors
        // ---------------------------------------------------------

        public quabeVanForm()
        {
            // This constructor has no path argument, so the dialogs keep their designer defaults
            // and the shared path is cleared below.
            m_currencyDecimalSeparator = null;
            m_macroBuffer = null;
            m_macroRecord = null;
            m_configFile = null;

            // Every designer field, including the menu items changed just below, is null until
            // this call, so it must come before any use of them.
            InitializeComponent();

            // Because m_appPath is static, building a form this way clears the application path
            // for every other form as well.
            m_appPath = "";

            // AppMode
            m_appMode = 0;

            // Macro
            btnAutomationCopyMacroToClipboard.Visible = false;
            btnAutomationCancelMacro.Visible = false;

            // Only the first character of the culture's currency decimal separator is kept, so a
            // multi-character separator is cut to one character.
            char setting_value = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator[0];
            m_currencyDecimalSeparator = setting_value.ToString();

            // Form in remote client
            m_remoteClient = false;
            m_remoteData = null;
            // Combo boxes are read and written by item index until a caller sets ParameterMode.
            m_parameterMode = _tmParameterMode_t.TM_PARAMETER_ITEM_INDEX;
            m_ConfigLoadMode = _tmConfigLoadMode_t.ALL_CONTROL;

            // Set flag to indicate that not already drawn on DataGrid control
            m_dataGridPaintEnable = true;

            // Data map flag
            m_dataMapIsLoaded = false;
            m_formCloseEnable = false;
            m_formIsClosed = false;
            m_cancelMacro = false;
            m_clipboardMacro = false;
            m_configFileValid = false;
            m_controlIsFound = false;
            m_controlIsGet = false;
            m_controlIsSet = false;
            m_controlReportError = false;
            m_objectIsFound = false;
            m_macroIsRecording = false;
            m_loadConfigDone = false;
            m_controlsUpdateEventEnable = false;

        }

        /// <summary>
        /// Stores the path and mode before InitializeComponent, so the dialog folders below and the
        /// mode handling can use them.
        /// </summary>
        public quabeVanForm(string appPath, int appMode)
        {
            // The path is joined by plain concatenation, so it should end with a separator; for
            // example "C:\App\" gives a dialog folder of "C:\App\Config\".
            m_appPath = appPath;
            m_macroBuffer = null;
            m_macroRecord = null;
            m_configFile = null;

            // AppMode
            m_appMode = appMode;

            InitializeComponent();

            char setting_value = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator[0];
            m_currencyDecimalSeparator = setting_value.ToString();

            ofdOpenFile.InitialDirectory = m_appPath + "Config\\";
            sfdSaveFile.InitialDirectory = m_appPath + "Config\\";

            // Macro
            btnAutomationCopyMacroToClipboard.Visible = false;
            btnAutomationCancelMacro.Visible = false;

            // DefaultManageApplicationMode has an empty body in this class, so this call only
            // receives the mode just stored through the AppMode property.
            DefaultManageApplicationMode(AppMode);

            // Set flag to indicate that not already drawn on DataGrid control
            m_dataGridPaintEnable = true;

            // Data map flag
            m_dataMapIsLoaded = false;
            m_formCloseEnable = false;
            m_formIsClosed = false;
            m_loadConfigDone = false;
            m_macroIsRecording = false;
            m_remoteClient = false;
            m_remoteData = null;
            m_cancelMacro = false;
            m_clipboardMacro = false;
            m_configFileValid = false;
            m_controlIsFound = false;
            m_controlIsGet = false;
            m_controlIsSet = false;
            m_controlReportError = false;
            m_objectIsFound = false;
            m_parameterMode = _tmParameterMode_t.TM_PARAMETER_ITEM_INDEX;
            m_ConfigLoadMode = _tmConfigLoadMode_t.ALL_CONTROL;
            m_controlsUpdateEventEnable = false;
        }

        // ---------------------------------------------------------
        // Properties
        // ---------------------------------------------------------

        public string CurrencyDecimalSeparator
        {
            get { return m_currencyDecimalSeparator; }
        }

        public int AppMode
        {
            set { m_appMode = value; }
            get { return m_appMode; }
        }

        /// <summary>
        /// Write-only; setting it to true makes later SetControlValue calls put the value on the
        /// control as error text instead of applying it.
        /// </summary>
        public bool ControlReportError
        {
            set { m_controlReportError = value; }
        }

        public bool FormIsClosed
        {
            set { m_formIsClosed = value; }
            get { return m_formIsClosed; }
        }

        public bool FormCloseEnable
        {
            set { m_formCloseEnable = value; }
            get { return m_formCloseEnable; }
        }

        /// <summary>
        /// Write-only; see m_remoteClient for what the flag changes across get, set, settings and
        /// macro handling.
        /// </summary>
        public bool RemoteClient
        {
            set { m_remoteClient = value; }
        }

        public string RemoteData
        {
            set { m_remoteData = value; }
        }

        public _tmParameterMode_t ParameterMode
        {
            set { m_parameterMode = value; }
            get { return m_parameterMode; }
        }

        /// <summary>
        /// Static accessor to the shared application path used for the Config folder, the default
        /// settings file and the dialog folders.
        /// </summary>
        public static string AppPath
        {
            set { m_appPath = value; } 
            get { return m_appPath; }
        }

        // ---------------------------------------------------------
        // Public methods
        // ---------------------------------------------------------

        public bool SetParameterForm(string ControlName, string Value)
        {
            // Sets the first control named ControlName anywhere on the form to Value and returns
            // true only when the control was found and the value applied. Both result flags are
            // cleared first, so a stale result from an earlier call cannot leak into this one.
            IEnumerator Enumerator = null;
            Control c = null;
            bool Return = false;

            m_controlIsFound = false;
            m_controlIsSet = false;

            // Necessary for remote client form control
            if ((Visible == false) && m_remoteClient == true)
                Visible = true;

            // Only the top-level controls are listed here; SetControlValueRecursive is handed each
            // one to search below it.
            Enumerator = Controls.GetEnumerator();
            while (Enumerator.MoveNext())
            {
                c = (Control)Enumerator.Current;

                // The found test sits before the call, so the loop stops at the next top-level
                // control after the one that held the match.
                if (m_controlIsFound == true)
                    break;

                SetControlValueRecursive(c, ControlName, Value);
            }

            // Errors are shown only when bit 128 of AppMode is set or the form is driven remotely;
            // otherwise a failure only shows as a false return.
            if (((AppMode & 128) != 0) || (m_remoteClient == true))
            {
                // Error management
                if (m_controlIsFound == false)
                {
                    MessageBox.Show(
                        "Failed to find '" + ControlName + "' control."
                        + "\r" + "This control may have been suppressed or renamed."
                        + "\r" + "Control ignored.",
                        "Set Parameter | Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (m_controlIsSet == false)
                {
                    MessageBox.Show(
                        "Failed to set '" + ControlName + "' control value."
                        + "\r" + "Value parameter d'" + Value + "' may be wrong."
                        + "\r" + "Value ignored.",
                        "Set Parameter | Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // A control that was found but rejected the value, for example an unknown combo text,
            // still returns false.
            if (m_controlIsFound == true && m_controlIsSet == true)
                Return = true;

            return Return;
        }

        /// <summary>
        /// Reads ControlName by searching from the given sender object only, not the whole form,
        /// and returns null when nothing is read. RecordMacroAddControl uses it to capture the
        /// value of the control that raised an event.
        /// </summary>
        public string GetParameterForm(object sender, string ControlName)
        {
            string Return = null;

            m_controlIsFound = false;
            m_controlIsGet = false;

            // Necessary for remote client form control
            if ((Visible == false) && m_remoteClient == true)
                Visible = true;

            // The flags checked below are the ones left by this single recursive search.
            Return = GetControlValueRecursive(sender, ControlName);

            if (((AppMode & 128) != 0) || (m_remoteClient == true))
            {
                // Error management
                if (m_controlIsFound == false)
                {
                    MessageBox.Show(
                        "Failed to find '" + ControlName + "' control."
                        + "\r" + "This control may have been suppressed or renamed."
                        + "\r" + "Control ignored.",
                        "Get Parameter | Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (m_controlIsGet == false)
                {
                    MessageBox.Show(
                        "Failed to get '" + ControlName + "' control value."
                        + "\r" + "Void returned.",
                        "Get Parameter | Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return Return;
        }

        /// <summary>
        /// Reads ControlName by searching every top-level control of the form and returns the value
        /// text, or null when nothing was read.
        /// </summary>
        public string GetParameterForm(string ControlName)
        {
            IEnumerator Enumerator = null;
            string Return = null;
            Control c = null;

            Return = null;
            m_controlIsFound = false;
            m_controlIsGet = false;

            // Necessary for remote client form control
            if ((Visible == false) && m_remoteClient == true)
                Visible = true;

            Enumerator = Controls.GetEnumerator();
            while (Enumerator.MoveNext())
            {
                c = (Control)Enumerator.Current;

                if (m_controlIsFound == true)
                    break;

                // Return is overwritten on each pass, but the break at the next pass keeps the
                // result from the call that found the control; with no match it holds whatever the
                // last searched control returned.
                Return = GetControlValueRecursive(c, ControlName);
            }

            if (((AppMode & 128) != 0) || (m_remoteClient == true))
            {
                // Error management
                if (m_controlIsFound == false)
                {
                    MessageBox.Show(
                        "Failed to find '" + ControlName + "' control."
                        + "\r" + "This control may have been suppressed or renamed."
                        + "\r" + "Control ignored.",
                        "Get Parameter | Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (m_controlIsGet == false)
                {
                    MessageBox.Show(
                        "Failed to get '" + ControlName + "' control value."
                        + "\r" + "Void returned.",
                        "Get Parameter | Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return Return;
        }

        /// <summary>
        /// Reads a control inside a named device page and registry page into Value and returns 0 on
        /// success or 9 on any failure. The registry page is searched first and the device page
        /// only when the registry page held no match, so a name present on both resolves to the
        /// registry page.
        /// </summary>
        public uint GetParameterForm_(string DeviceName, string PageName, string ControlName, ref string Value)
        {
            quabeVanDeviceGridView devicePage = null;
            quabeVanRegistryGridView registryPage = null;
            IEnumerator registryEnumerator = null;
            IEnumerator deviceEnumerator = null;

            uint Return;
            Control childControl = null;
            Control registryControl = null;

            m_objectIsFound = false;
            m_controlIsFound = false;
            m_controlIsGet = false;

            // Necessary for remote client form control
            if (Visible == false && m_remoteClient == true)
                Visible = true;

            // The base GetDeviceGridView always returns null, so in this class the lookup fails
            // here unless a derived form overrides it.
            devicePage = GetDeviceGridView(DeviceName, m_dataGridPaintEnable);
            if (devicePage != null)
                m_objectIsFound = true;
            else
                m_objectIsFound = false;

            if (m_objectIsFound == true)
            {
                // The page lookup runs only when the device exists; either one missing leaves
                // m_objectIsFound false and skips the search.
                registryPage = devicePage.GetRegistryGridView(PageName, m_dataGridPaintEnable);
                if (registryPage != null)
                    m_objectIsFound = true;
                else
                    m_objectIsFound = false;
            }

            if (m_objectIsFound == true)
            {
                registryEnumerator = registryPage.Controls.GetEnumerator();
                while (registryEnumerator.MoveNext())
                {
                    registryControl = (Control)registryEnumerator.Current;

                    if (m_controlIsFound == true)
                        break;

                    // Value is overwritten by every searched child, so on failure the caller may
                    // still get the text left by the last control tried.
                    Value = GetControlValueRecursive(registryControl, ControlName);
                }

                if (m_controlIsFound == false)
                {
                    deviceEnumerator = devicePage.Controls.GetEnumerator();
                    while (deviceEnumerator.MoveNext())
                    {
                        childControl = (Control)deviceEnumerator.Current;

                        if (m_controlIsFound == true)
                            break;

                        Value = GetControlValueRecursive(childControl, ControlName);
                    }
                }
            }

            // Error management
            if (m_controlIsFound == false)
            {
                // Unlike the form-wide overloads, these boxes are shown whatever AppMode and
                // m_remoteClient hold.
                MessageBox.Show("Failed to find '" + DeviceName + "."
                    + PageName + "."
                    + ControlName + "' control."
                    + "\r" + "This control may have been suppressed or renamed / syntax may be incorrect."
                    + "\r" + "Control ignored.",
                    "Set Parameter | Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (m_controlIsGet == false)
            {
                MessageBox.Show("Failed to get '"
                    + DeviceName + "."
                    + PageName + "."
                    + ControlName + "' control value."
                    + "\r" + "Void returned.",
                    "Set Parameter | Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Success needs both a match and a read value; for example a found Button returns null
            // from GetControlValue and still gives 0 if m_controlIsGet stayed true.
            if (m_controlIsFound == true && m_controlIsGet == true)
                Return = 0;
            else
                Return = 9;

            return Return;
        }

        /// <summary>
        /// Writes Value into a control on a named device and registry page and returns 0 on success
        /// or 9 on failure. It follows the same two-stage search as GetParameterForm_, registry
        /// page first and then device page.
        /// </summary>
        public uint SetParameterForm_(string DeviceName, string PageName, string ControlName, string Value)
        {
            quabeVanDeviceGridView devicePage = null;
            quabeVanRegistryGridView registryPage = null;
            IEnumerator registryEnumerator = null;
            IEnumerator deviceEnumerator = null;

            uint Return;
            Control childControl = null;
            Control registryControl = null;

            registryPage = null;

            m_objectIsFound = false;
            m_controlIsFound = false;
            m_controlIsSet = false;

            // Necessary for remote client form control
            if (Visible == false && m_remoteClient == true)
                Visible = true;

            devicePage = GetDeviceGridView(DeviceName, m_dataGridPaintEnable);
            if (devicePage != null)
                m_objectIsFound = true;
            else
                m_objectIsFound = false;

            if (m_objectIsFound == true)
            {
                registryPage = devicePage.GetRegistryGridView(PageName, m_dataGridPaintEnable);
                if (registryPage != null)
                    m_objectIsFound = true;
                else
                    m_objectIsFound = false;
            }

            // A missing device or page leaves the search out entirely and goes straight to the
            // not-found box below.
            if (m_objectIsFound == true)
            {
                registryEnumerator = registryPage.Controls.GetEnumerator();
                while (registryEnumerator.MoveNext())
                {
                    registryControl = (Control)registryEnumerator.Current;

                    if (m_controlIsFound == true)
                        break;

                    SetControlValueRecursive(registryControl, ControlName, Value);
                }

                if (m_controlIsFound == false)
                {
                    deviceEnumerator = devicePage.Controls.GetEnumerator();
                    while (deviceEnumerator.MoveNext())
                    {
                        childControl = (Control)deviceEnumerator.Current;

                        if (m_controlIsFound == true)
                            break;

                        SetControlValueRecursive(childControl, ControlName, Value);
                    }
                }
            }

            // Error management
            if (m_controlIsFound == false)
            {
                MessageBox.Show("Failed to find '" + DeviceName + "."
                    + PageName + "."
                    + ControlName + "' control."
                    + "\r" + "This control may have been suppressed or renamed / syntax may be incorrect."
                    + "\r" + "Control ignored.",
                    "Set Parameter | Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (m_controlIsSet == false)
            {
                MessageBox.Show(
                    "Failed to set '"
                    + DeviceName + "."
                    + PageName + "."
                    + ControlName + "' control value."
                    + "\r" + "Value parameter 'd"
                    + Value + "' may be wrong."
                    + "\r" + "Value ignored.",
                    "Set Parameter | Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // 0 means applied and 9 covers not found, page missing or value rejected; the box
            // shown tells which one happened.
            if (m_controlIsFound == true && m_controlIsSet == true)
                Return = 0;
            else
                Return = 9;

            return Return;
        }

        /// <summary>
        /// Reads a register, or one bitfield of it, from a device registry page and writes the
        /// number through the Value pointer; returns 0 on success or 9 on failure. ReadMode "r"
        /// first triggers the page's read button so the cell holds fresh data.
        /// </summary>
        public virtual unsafe uint GetRegistryForm(string DeviceName, string PageName, string RegisterName, string BitFieldName, uint* Value, string ReadMode)
        {
            quabeVanDeviceGridView devicePage = null;
            quabeVanRegistryGridView registryPage = null;
            TreeGridNode registerNode = null;
            TreeGridNode bitfieldNode = null;
            DataGridViewNumericUpDownStorage storage = null;

            uint Return;
            bool BitFieldNodeExist;

            devicePage = null;
            registerNode = null;
            bitfieldNode = null;
            storage = null;

            m_objectIsFound = false;
            m_controlIsFound = false;
            m_controlIsGet = false;

            // Necessary for remote client form control
            if (Visible == false && m_remoteClient == true)
                Visible = true;

            // A bitfield is used only when a name is given that is not the literal text "NULL";
            // both null and "NULL" mean the whole register.
            if (((BitFieldName != null) && BitFieldName != "NULL"))
                BitFieldNodeExist = true;
            else
                BitFieldNodeExist = false;

            devicePage = GetDeviceGridView(DeviceName, m_dataGridPaintEnable);
            if (devicePage != null)
                m_objectIsFound = true;
            else
                m_objectIsFound = false;

            if (m_objectIsFound == true)
            {
                registryPage = devicePage.GetRegistryGridView(PageName, m_dataGridPaintEnable);
                // A missing page leaves m_objectIsFound false, so the read button, the register
                // lookup and the value copy are all skipped.
                if (registryPage != null)
                    m_objectIsFound = true;
                else
                    m_objectIsFound = false;

                // Read page
                if (ReadMode == "r" && registryPage != null)
                    registryPage.btnReadPage.PerformClick();

                // The second argument asks for the register node on its own only when no bitfield
                // is wanted.
                if (m_objectIsFound == true)
                {
                    // Get register node
                    registerNode = registryPage.GetRegisterNode(RegisterName, !BitFieldNodeExist);
                    if (registerNode != null)
                        m_objectIsFound = true;
                    else
                        m_objectIsFound = false;

                    // Get bitfield node
                    if (!((BitFieldName == null)) && BitFieldName != "NULL" && m_objectIsFound == true)
                    {
                        // The bitfield node replaces registerNode, so the cell read below takes
                        // the bitfield's bytes instead of the whole register's.
                        bitfieldNode = registryPage.GetBitfieldNode(registerNode, BitFieldName, BitFieldNodeExist);
                        if (bitfieldNode != null)
                            m_objectIsFound = true;
                        else
                            m_objectIsFound = false;

                        registerNode = bitfieldNode;
                    }

                    // Return bitfield and register node fields
                    if (m_objectIsFound == true)
                    {
                        // Column 7 of the node holds the DataGridViewNumericUpDownStorage with the
                        // raw bytes and their byte order; a storage of another type fails the cast
                        // and is not caught here.
                        storage = (DataGridViewNumericUpDownStorage)((DataGridViewNumericUpDownCell)registerNode.Cells[7]).Value;

                        if ((storage != null) && (storage.Byte_data.Length > 0))
                        {
                            // In any mode other than "r" the page gets a mouse-up. The bytes are
                            // then joined by DataToULong, for example MSB-first {0x12, 0x34}
                            // becomes 0x1234, and written as a 32-bit integer, so Value must point
                            // to at least four writable bytes.
                            if (ReadMode != "r")
                                registryPage.PerformMouseUp();
                            
                            *((int*)Value) = (int)(DataToULong(storage.Byte_data, storage.MsbFirst));
                            m_controlIsGet = true;
                        }
                        else
                        {
                            // A null storage or one with zero bytes counts as found but not read,
                            // which the second error box reports.
                            m_controlIsGet = false;
                        }
                    }
                }
            }

            // Error management
            if (m_objectIsFound == false)
            {
                // Failure is judged here by the lookup chain flag, not by m_controlIsFound, which
                // this method never sets.
                MessageBox.Show("Failed to find '" + DeviceName + "."
                    + PageName + "."
                    + RegisterName + "."
                    + BitFieldName + "' registry."
                    + "\r" + "This registry may have been suppressed or renamed / syntax may be incorrect."
                    + "\r" + "Registry ignored.",
                    "Set Parameter | Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (m_controlIsGet == false)
            {
                MessageBox.Show("Failed to get '"
                    + DeviceName + "."
                    + PageName + "."
                    + RegisterName + "."
                    + BitFieldName + "' registry value."
                    + "\r" + "Void returned.",
                    "Set Parameter | Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Returns 0 only when the whole chain was found and the cell held bytes; otherwise 9.
            if (m_objectIsFound == true && m_controlIsGet == true)
                Return = 0;
            else
                Return = 9;

            return Return;
        }

        /// <summary>
        /// Writes Value into a register, or one bitfield of it, in a device registry page and
        /// returns 0 on success or 9 on failure. It uses the same device, page, register and
        /// bitfield lookup as GetRegistryForm.
        /// </summary>
        public virtual uint SetRegistryForm(string DeviceName, string PageName, string RegisterName, string BitFieldName, uint Value)
        {
            quabeVanDeviceGridView devicePage = null;
            quabeVanRegistryGridView registryPage = null;
            TreeGridNode registerNode = null;
            TreeGridNode bitfieldNode = null;
            DataGridViewNumericUpDownStorage storage = null;

            uint Return;
            int Value0 = 0;
            bool BitFieldNodeExist;

            m_objectIsFound = false;
            m_controlIsFound = false;
            m_controlIsSet = false;

            // Necessary for remote client form control
            if (Visible == false && m_remoteClient == true)
                Visible = true;

            if (((BitFieldName != null) && BitFieldName != "NULL"))
                BitFieldNodeExist = true;
            else
                BitFieldNodeExist = false;

            devicePage = GetDeviceGridView(DeviceName, m_dataGridPaintEnable);
            if (devicePage != null)
                m_objectIsFound = true;
            else
                m_objectIsFound = false;

            if (m_objectIsFound == true)
            {
                registryPage = devicePage.GetRegistryGridView(PageName, m_dataGridPaintEnable);
                if (registryPage != null)
                    m_objectIsFound = true;
                else
                    m_objectIsFound = false;

                if (m_objectIsFound == true)
                {
                    // Get register node
                    registerNode = registryPage.GetRegisterNode(RegisterName, !BitFieldNodeExist);
                    if (registerNode != null)
                        m_objectIsFound = true;
                    else
                        m_objectIsFound = false;

                    // Get bitfield node
                    if (!((BitFieldName == null)) && BitFieldName != "NULL" && m_objectIsFound == true)
                    {
                        // The bitfield node replaces registerNode, so the write below lands in the
                        // bitfield's cell instead of the whole register's.
                        bitfieldNode = registryPage.GetBitfieldNode(registerNode, BitFieldName, BitFieldNodeExist);
                        if (bitfieldNode != null)
                            m_objectIsFound = true;
                        else
                            m_objectIsFound = false;

                        registerNode = bitfieldNode;
                    }

                    // Set bitfield and register node fields
                    if (m_objectIsFound == true)
                    {
                        // The new bytes keep the cell's existing length and byte order.
                        storage = (DataGridViewNumericUpDownStorage)((DataGridViewNumericUpDownCell)registerNode.Cells[7]).Value;

                        if (storage != null && storage.Byte_data.Length > 0)
                        {
                            // Bits above the cell width are dropped; for example 0x12345 into a
                            // 2-byte MSB-first cell gives {0x23, 0x45}, and 0x1234 gives {0x12,
                            // 0x34}.
                            storage.Byte_data = ULongToData(Value, (uint)storage.Byte_data.Length, storage.MsbFirst);
                            ((DataGridViewNumericUpDownCell)registerNode.Cells[7]).NotifyValueChanged();
                            m_controlIsSet = true;
                        }
                        else
                        {
                            // An empty or missing storage counts as found but not set, which shows
                            // the second box below.
                            m_controlIsSet = false;
                        }
                    }
                }
            }

            // Error management
            if (m_objectIsFound == false)
            {
                MessageBox.Show("Failed to find '" + DeviceName + "."
                    + PageName + "."
                    + RegisterName + "."
                    + BitFieldName + "' register."
                    + "\r" + "This register may have been suppressed or renamed / syntax may be incorrect."
                    + "\r" + "Register ignored.",
                    "Set Parameter | Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (m_controlIsSet == false)
            {
                MessageBox.Show("Failed to set '"
                    + DeviceName + "."
                    + PageName + "."
                    + RegisterName + "."
                    + BitFieldName + "' register value."
                    + "\r" + "Value 'd"
                    + Value + "' may exceed cell maximum value."
                    + "\r" + "Value 'd"
                    + Value0 + "' set instead.",
                    "Set Parameter | Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // 0 means written and 9 means not found or no storage; the box shown tells which.
            if (m_objectIsFound == true && m_controlIsSet == true)
                Return = 0;
            else
                Return = 9;

            return Return;
        }

        // ---------------------------------------------------------
        // Internal interface things
        // ---------------------------------------------------------

        /// <summary>
        /// Convert hex to byte array.
        /// </summary>
        /// <param name="str">
        /// Hexadecimal string ("HFFFF" for example).
        /// Warning the 'H' tag is optionnal.</param>
        /// <param name="size">Size of the byte array.</param>
        /// <returns>Byte array.</returns>
        public byte[] HexStringToData(string str, uint size)
        {
            byte[] byte_data = null;

            int i = 0;
            int offset = 0;

            // A non-null string must hold at least one character, because its first character is
            // read next.
            if (str == null)
                return null;
            // With the 'H' tag the digits start at offset 1, and an odd digit count gets a leading
            // '0'. For example "HABC" becomes "H0ABC", and with size 2 gives {0x0A, 0xBC}.
            if (str.Substring(0, 1) == "H")
            {
                offset += 1;
                if (str.Length % 2 == 0)
                    str = "H0" + str.Substring(1, str.Length - 1);
            }
            else if (str.Length % 2 == 1)
            {
                // We add '0' at the begining
                str = "0" + str;
            }

            // The array always has the requested size whatever the string length; bytes the string
            // doesn't cover stay 0x00.
            byte_data = new byte[size];
            for (i = 0; i < byte_data.Length; i++)
            {
                // Each byte i takes the two characters at offset + 2i, so digits fill from index 0
                // onward. For example "H12" with size 3 gives {0x12, 0x00, 0x00}, and digits
                // beyond the size are ignored.
                if (str.Length > offset + i * 2 + 1)
                    byte_data[i] = Convert.ToByte((str.Substring(offset + i * 2, 2)), 16);
                else
                    byte_data[i] = 0x00;
            }

            return byte_data;
        }

        /// <summary>
        /// Convert byte array to hex.
        /// </summary>
        /// <param name="byte_data">
        /// Byte array.
        /// </param>
        /// <returns>Hexadecimal string.</returns>
        public string DataToHexString(byte[] byte_data)
        {
            int i = 0;
            StringBuilder str = null;
            
            // A null array gives null, while an empty array gives the bare "H".
            if (byte_data == null)
                return null;

            str = new StringBuilder();
            str.Append("H");
            for (i = 0; i < byte_data.Length; i++)
            {
                // Two uppercase digits per byte in array order, so {0x0A, 0xBC} gives "H0ABC",
                // which HexStringToData with size 2 turns back into the same bytes.
                str.AppendFormat(("{0:X2}"), byte_data[i]);
            }

            return str.ToString();
        }

        /// <summary>
        /// Convert data to 32bit unsigned integer type.
        /// </summary>
        /// <param name="byte_data">Data to convert.</param>
        /// <param name="data_msb_first">
        /// 'true' if first data is the most significant bit.
        /// 'false' if first data is the less significant bit.
        /// </param>
        /// <returns>Unsigned integer.</returns>
        public uint DataToULong(byte[] byte_data, bool data_msb_first)
        {
            int i;
            uint ul = 0x00000000;

            // A null array reads as 0, the same as an all-zero array.
            if (byte_data == null) return 0;

            // MSB-first treats the last byte as least significant, so {0x12, 0x34} gives 0x1234.
            if (data_msb_first == true)
            {
                for (i = 0; i < byte_data.Length; i++)
                {
                    ul += (((uint)(byte_data[((byte_data.Length - 1) - i)])) << (i * 8));
                }
            }
            else
            {
                // LSB-first treats byte 0 as least significant, so {0x12, 0x34} gives 0x3412.
                for (i = 0; i < byte_data.Length; i++)
                {
                    ul += (((uint)(byte_data[i])) << (i * 8));
                }
            }

            return ul;
        }
      
        /// <summary>
        /// Convert data to 32bit unsigned integer type.
        /// </summary>
        /// <param name="val">Unsigned integer.</param>
        /// <param name="size">
        /// Size of the output data in bytes.</param>
        /// <param name="data_msb_first">
        /// 'true' if first data is the most significant bit.
        /// 'false' if first data is the less significant bit.
        /// </param>
        /// <returns>Unsigned integer.</returns>
        public byte[] ULongToData(uint val, uint size, bool data_msb_first)
        {
            int i;
            byte[] byte_data = null;

            // The output always has size bytes, so a size of 0 gives an empty array and the value
            // is lost.
            byte_data = new byte[size];

            // MSB-first fills from the end; for example 0x1234 with size 2 gives {0x12, 0x34}.
            // Beyond four bytes the shifted value adds no new bits.
            if (data_msb_first == true)
            {
                for (i = 0; i < byte_data.Length; i++)
                {
                    byte_data[(byte_data.Length - 1) - i] = (byte)(val >> (i * 8));
                }
            }
            else
            {
                // LSB-first puts the low byte at index 0; for example 0x1234 with size 2 gives
                // {0x34, 0x12}.
                for (i = 0; i < byte_data.Length; i++)
                {
                    byte_data[i] = (byte)(val >> (i * 8));
                }
            }

            return byte_data;
        }

        /// <summary>
        /// Convert unsigned integer string into an equivalent byte array.
        /// </summary>
        /// <param name="str">Unsigned integer string.</param>
        /// <returns>Byte array.</returns>
        public byte[] ULongStringToData(string str)
        {

            byte[] byte_data = null;
            uint val = 0;
            int offset = 0;

            if (str == null)
                return null;

            // A leading 'U' is optional and skipped; the string needs at least one character for
            // this check.
            if (str.Substring(0, 1) == "U")
                offset += 1;

            // Parsing throws for non-numeric text or values outside 0 to 4294967295.
            val = Convert.ToUInt32(str.Substring(offset));

            // The result is always four bytes, least significant first, with no order option; for
            // example "U258" gives {0x02, 0x01, 0x00, 0x00}.
            byte_data = new byte[4];
            byte_data[0] = (byte)(val & 0xFF);
            byte_data[1] = (byte)((val & 0xFF00) >> 8);
            byte_data[2] = (byte)((val & 0xFF0000) >> 16);
            byte_data[3] = (byte)((val & 0xFF000000) >> 24);

            return byte_data;
        }

        /// <summary>
        /// Convert byte array to unsigned integer string.
        /// </summary>
        /// <param name="byte_data">Data to convert.</param>
        /// <param name="data_msb_first">
        /// 'true' if first data is the most significant bit.
        /// 'false' if first data is the less significant bit.
        /// </param>
        /// <returns>Unsigned inter string.</returns>
        public string DataToULongString(byte[] byte_data, bool data_msb_first)
        {
            StringBuilder str = null;
            uint val = 0;

            if (byte_data == null)
                return null;

            // The bytes are joined with the given order and printed in decimal after a 'U', so
            // MSB-first {0x01, 0x02} gives "U258".
            val = DataToULong(byte_data, data_msb_first);

            str = new StringBuilder();
            str.Append("U");
            str.AppendFormat(("{0:D}"), val);

            return str.ToString();
        }

        public byte[] LongStringToData(string str, bool data_msb_first)
        {
            // Data MSB
            bool bDataMsb = true;

            byte[] byte_data = null;
            long val = 0;
            int offset = 0;

            if (str == null)
                return null;

            // A leading 'S' is optional and skipped before parsing.
            if (str.Substring(0, 1) == "S")
                offset += 1;

            // Parsed as a 32-bit signed number and widened, so the masks below see its two's
            // complement bits.
            val = Convert.ToInt32(str.Substring(offset));

            byte_data = new byte[4];

            // MSB-first puts the high byte at index 0; for example "S-5" gives {0xFF, 0xFF, 0xFF,
            // 0xFB}, and LSB-first gives {0xFB, 0xFF, 0xFF, 0xFF}.
            if (data_msb_first == bDataMsb)
            {
                byte_data[0] = (byte)((val & 0xFF000000) >> 24);
                byte_data[1] = (byte)((val & 0x00FF0000) >> 16);
                byte_data[2] = (byte)((val & 0x0000FF00) >> 8);
                byte_data[3] = (byte)(val & 0x000000FF);
            }
            else
            {
                byte_data[0] = (byte)(val & 0x000000FF);
                byte_data[1] = (byte)((val & 0x0000FF00) >> 8);
                byte_data[2] = (byte)((val & 0x00FF0000) >> 16);
                byte_data[3] = (byte)((val & 0xFF000000) >> 24);
            }

            return byte_data;
        }

        /// <summary>
        /// Convert byte array to signed integer string.
        /// </summary>
        /// <param name="byte_data">Data to convert.</param>
        /// <param name="data_msb_first">
        /// 'true' if first data is the most significant bit.
        /// 'false' if first data is the less significant bit.
        /// </param>
        /// <returns>Unsigned inter string.</returns>
        public string DataToLongString(byte[] byte_data, bool data_msb_first)
        {
            // Data MSB
            bool bDataMsb = true;

            StringBuilder str = null;

            if (byte_data == null)
                return null;

            str = new StringBuilder();
            str.Append("S");

            // The four bytes are read as a two's complement 32-bit integer, the form
            // LongStringToData writes, so the sign comes with the value; e.g. MSB-first
            // {0xFF,0xFF,0xFF,0xFB} gives "S-5".
            // Indexes 0 to 3 are read directly, so the array must hold at least 4 bytes.
            if (data_msb_first == bDataMsb)
                str.AppendFormat(("{0:D}"), byte_data[3] + (byte_data[2] << 8) + (byte_data[1] << 16) + (byte_data[0] << 24));
            else
                str.AppendFormat(("{0:D}"), byte_data[0] + (byte_data[1] << 8) + (byte_data[2] << 16) + (byte_data[3] << 24));

            return str.ToString();
        }

        /// <summary>
        /// Copy bit field data between byte arrays.
        /// </summary>
        public void CopyData(byte[] in_byte_data, uint in_start_pos, uint in_byte_size, bool in_msb_first, byte[] out_byte_data, uint out_start_pos, uint out_byte_size, bool out_msb_first, uint data_copy, uint data_global)
        {
            // Copies data_copy bits from in_byte_data to out_byte_data, where each array element
            // holds in_byte_size or out_byte_size bits. It moves a chunk per pass, bounded by the
            // bits left in the current input element, the current output element and the copy, and
            // keeps the other output bits. Both element sizes must be non-zero, since positions
            // are divided by them.
            uint mod_out;
            uint mod_in;
            byte mask_out;
            byte mask_in;
            byte data = 0;
            uint i_in = 0;
            uint i_out = 0;
            uint i_in_buf = 0;
            uint i_out_buf = 0;
            uint nb_bit_to_treat;
            uint bit_remaining;
            uint max_in;
            uint max_out;
            uint i_max = 0;

            // Init variable
            bit_remaining = data_copy;

            // For MSB-first data whose total width data_global is not a whole number of elements,
            // the start moves up by the unused bits. For example 12 bits in 8-bit elements moves
            // it by 4, so bit 0 lands at bit 4 of the last element.
            if (in_msb_first == true && (data_global % in_byte_size) != 0)
                in_start_pos += (in_byte_size - (data_global % in_byte_size));

            if (out_msb_first == true && (data_global % out_byte_size) != 0)
                out_start_pos += (out_byte_size - (data_global % out_byte_size));

            // Positions are counted in bits from the start of each buffer; the loop ends once
            // data_copy bits past the input start have been moved.
            i_in_buf = in_start_pos;
            i_max = in_start_pos + data_copy;
            i_out_buf = out_start_pos;

            while (i_in_buf < i_max)
            {
                // Each bit position splits into an element index and a bit offset within that
                // element; for example position 13 with 8-bit elements is element 1, bit 5.
                mod_in = i_in_buf % in_byte_size;
                mod_out = i_out_buf % out_byte_size;

                // Get buffer element number
                i_in = i_in_buf / in_byte_size;
                // For MSB-first buffers the element index is mirrored against the last element of
                // data_global bits, so element 0 holds the most significant bits; with 16 bits in
                // bytes, index 0 becomes 1.
                i_out = i_out_buf / out_byte_size;

                // Check LSB MSB
                if (in_msb_first == true)
                    i_in = (((data_global - 1) / in_byte_size) + 1 - 1) - i_in;

                // The output index is mirrored the same way, against data_global in output
                // elements.
                if (out_msb_first == true)
                    i_out = (((data_global - 1) / out_byte_size) + 1 - 1) - i_out;

                // Get max bit to automate element in buffer
                if ((in_byte_size - mod_in) < (out_byte_size - mod_out))
                    max_in = in_byte_size - mod_in;
                else
                    max_in = out_byte_size - mod_out;

                // Compares the remainder with the max number of bit to automate
                if (bit_remaining < max_in)
                    max_out = bit_remaining;
                else
                    max_out = Math.Min(in_byte_size - mod_in, out_byte_size - mod_out);

                // The chunk is the smallest of the room left in the input element, the room left
                // in the output element and the bits still to copy. For example input start 4,
                // output start 0 and 8 bits in bytes move 4 bits and then 4 more.
                nb_bit_to_treat = max_out;

                // The masks select nb_bit_to_treat bits at each offset and are cut to a byte like
                // the elements they apply to; for example 4 bits at offset 4 give 0xF0.
                mask_in = (byte)((((((uint)1) << (int)nb_bit_to_treat) - 1)) << (int)mod_in);
                mask_out = (byte)((((((uint)1) << (int)nb_bit_to_treat) - 1)) << (int)mod_out);

                // The target bits are cleared first so the OR below replaces them instead of
                // merging with old bits.
                out_byte_data[(int)i_out] = (byte)(out_byte_data[(int)i_out] & (~(uint)mask_out));

                // The input bits are isolated, moved down to bit 0 and up to the output offset;
                // for example the high nibble of 0xAB moved to offset 0 becomes 0x0A.
                data = (byte)(in_byte_data[(int)i_in] & (uint)mask_in);
                data = (byte)((uint)data >> (int)mod_in);
                data = (byte)((uint)data << (int)mod_out);
                out_byte_data[(int)i_out] = (byte)(out_byte_data[(int)i_out] | (uint)data);

                // Both positions and the remaining count advance by the same chunk, so input and
                // output stay in step until the copy is done.
                i_in_buf += nb_bit_to_treat;
                i_out_buf += nb_bit_to_treat;
                bit_remaining -= nb_bit_to_treat;
            }
        }

        public void CopyDataExt(byte[] in_byte_data, uint in_start_pos, uint in_byte_size, bool in_msb_first, uint int_data_size_in_bits, byte[] out_byte_data, uint out_start_pos, uint out_byte_size, bool out_msb_first, uint out_data_size_in_bits, uint data_size_to_copy_in_bits)
        {
            // Works like CopyData but takes separate total widths for input and output and never
            // pads the start. The start positions are used exactly as given, and each index is
            // mirrored against its own total width when that side is MSB-first.
            uint mod_out;
            uint mod_in;
            byte mask_out = 0;
            byte mask_in = 0;
            byte data = 0;
            uint i_in = 0;
            uint i_out = 0;
            uint i_in_buf;
            uint i_out_buf;
            uint nb_bit_to_treat;
            uint bit_remaining;
            uint max_in;
            uint max_out;
            uint i_max;

            // Init variable
            bit_remaining = data_size_to_copy_in_bits;

            i_in_buf = in_start_pos;
            i_max = in_start_pos + data_size_to_copy_in_bits;
            i_out_buf = out_start_pos;

            while (i_in_buf < i_max)
            {
                mod_in = i_in_buf % in_byte_size;
                mod_out = i_out_buf % out_byte_size;

                // Get buffer element number
                i_in = i_in_buf / in_byte_size;
                i_out = i_out_buf / out_byte_size;

                // Check LSB MSB
                if (in_msb_first == true)
                    i_in = (((int_data_size_in_bits - 1) / in_byte_size) + 1 - 1) - i_in;

                // The output mirror uses its own total, so input and output may hold values of
                // different widths.
                if (out_msb_first == true)
                    i_out = (((out_data_size_in_bits - 1) / out_byte_size) + 1 - 1) - i_out;

                // Get max bit to automate element in buffer
                if ((in_byte_size - mod_in) < (out_byte_size - mod_out))
                    max_in = in_byte_size - mod_in;
                else
                    max_in = out_byte_size - mod_out;

                // Compares the remainder with the max number of bit to automate
                if (bit_remaining < max_in)
                    max_out = bit_remaining;
                else
                    max_out = Math.Min(in_byte_size - mod_in, out_byte_size - mod_out);
                nb_bit_to_treat = max_out;

                mask_in = (byte)((((((uint)1) << (int)nb_bit_to_treat) - 1)) << (int)mod_in);
                mask_out = (byte)((((((uint)1) << (int)nb_bit_to_treat) - 1)) << (int)mod_out);

                out_byte_data[(int)i_out] = (byte)(out_byte_data[(int)i_out] & (~(uint)mask_out));

                data = (byte)(in_byte_data[(int)i_in] & (uint)mask_in);
                data = (byte)((uint)data >> (int)mod_in);
                data = (byte)((uint)data << (int)mod_out);
                out_byte_data[(int)i_out] = (byte)(out_byte_data[(int)i_out] | (uint)data);

                i_in_buf += nb_bit_to_treat;
                i_out_buf += nb_bit_to_treat;
                bit_remaining -= nb_bit_to_treat;
            }
        }

        /// <summary>
        /// Copy byte to UInt8 by data size.
        /// </summary>
        public unsafe void CopyDataToUInt8(byte[] in_byte_data, uint in_start_pos, uint in_byte_size, bool in_msb_first, byte* out_byte_data, uint out_start_pos, uint out_byte_size, bool out_msb_first, uint data_copy, uint data_global)
        {
            // Same bit copy as CopyData, but the output is a raw byte pointer. The caller must
            // make sure every element index the copy reaches is writable memory, since no bound is
            // checked.
            uint mod_out;
            uint mod_in;
            byte mask_out;
            byte mask_in;
            byte data = 0;
            uint i_in = 0;
            uint i_out = 0;
            uint i_in_buf = 0;
            uint i_out_buf = 0;
            uint nb_bit_to_treat;
            uint bit_remaining;
            uint max_in;
            uint max_out;
            uint i_max = 0;

            // Init variable
            mask_in = 0;
            mod_in = 0;
            nb_bit_to_treat = 0;
            mask_out = 0;
            mod_out = 0;
            bit_remaining = data_copy;
            data = 0;

            // The same MSB-first start padding as CopyData; for example a 4-bit total in 8-bit
            // elements moves the start by 4.
            if (in_msb_first == true && (data_global % in_byte_size) != 0)
                in_start_pos += (in_byte_size - (data_global % in_byte_size));

            if (out_msb_first == true && (data_global % out_byte_size) != 0)
                out_start_pos += (out_byte_size - (data_global % out_byte_size));

            i_in_buf = in_start_pos;
            i_max = in_start_pos + data_copy;
            i_out_buf = out_start_pos;

            while (i_in_buf < i_max)
            {
                mod_in = i_in_buf % in_byte_size;
                mod_out = i_out_buf % out_byte_size;

                // Get buffer element number
                i_in = i_in_buf / in_byte_size;
                i_out = i_out_buf / out_byte_size;

                // Check LSB MSB
                if (in_msb_first == true)
                    i_in = (((data_global - 1) / in_byte_size) + 1 - 1) - i_in;

                if (out_msb_first == true)
                    i_out = (((data_global - 1) / out_byte_size) + 1 - 1) - i_out;

                // Get max bit to automate element in buffer
                if ((in_byte_size - mod_in) < (out_byte_size - mod_out))
                    max_in = in_byte_size - mod_in;
                else
                    max_in = out_byte_size - mod_out;

                // Compares the remainder with the max number of bit to automate
                if (bit_remaining < max_in)
                    max_out = bit_remaining;
                else
                    max_out = Math.Min(in_byte_size - mod_in, out_byte_size - mod_out);
                nb_bit_to_treat = max_out;

                mask_in = (byte)((((((uint)1) << (int)nb_bit_to_treat) - 1)) << (int)mod_in);
                mask_out = (byte)((((((uint)1) << (int)nb_bit_to_treat) - 1)) << (int)mod_out);

                // The output is reached through the pointer with the same clear-then-OR step as
                // CopyData.
                out_byte_data[i_out] = (byte)(out_byte_data[i_out] & (~mask_out));

                data = (byte)(in_byte_data[(int)i_in] & (uint)mask_in);
                data = (byte)((uint)data >> (int)mod_in);
                data = (byte)((uint)data << (int)mod_out);
                out_byte_data[i_out] = (byte)(out_byte_data[i_out] | data);


                i_in_buf += nb_bit_to_treat;
                i_out_buf += nb_bit_to_treat;
                bit_remaining -= nb_bit_to_treat;
            }
        }

        /// <summary>
        /// Convert UInt8 or byte to byte array by data size.
        /// </summary>
        public unsafe void CopyUInt8ToData(byte* in_byte_data, uint in_start_pos, uint in_byte_size, bool in_msb_first, byte[] out_byte_data, uint out_start_pos, uint out_byte_size, bool out_msb_first, uint data_copy, uint data_global)
        {
            // Same bit copy as CopyData, but the input is read through a raw byte pointer into a
            // managed output array; the caller must make sure the input memory covers every index
            // the copy reaches.
            uint mod_out = 0;
            uint mod_in = 0;
            byte mask_out = 0;
            byte mask_in = 0;
            byte data = 0;
            uint i_in = 0;
            uint i_out = 0;
            uint i_in_buf;
            uint i_out_buf;
            uint nb_bit_to_treat = 0;
            uint bit_remaining;
            uint max_in;
            uint max_out;
            uint i_max = 0;

            // Init variable
            mask_in = 0;
            mod_in = 0;
            nb_bit_to_treat = 0;
            mask_out = 0;
            mod_out = 0;
            bit_remaining = data_copy;
            data = 0;

            // Padding applies only when the total width is larger than one element. For example a
            // 4-bit total in 8-bit elements stays at bit 0 here, where CopyData would start it at
            // bit 4.
            if (in_msb_first == true && (data_global > in_byte_size) && (data_global % in_byte_size) != 0)
                in_start_pos += (in_byte_size - (data_global % in_byte_size));

            if (out_msb_first == true && (data_global > out_byte_size) && (data_global % out_byte_size) != 0)
                out_start_pos += (out_byte_size - (data_global % out_byte_size));

            i_in_buf = in_start_pos;
            i_max = in_start_pos + data_copy;
            i_out_buf = out_start_pos;

            while (i_in_buf < i_max)
            {
                mod_in = i_in_buf % in_byte_size;
                mod_out = i_out_buf % out_byte_size;

                // Get buffer element number
                i_in = i_in_buf / in_byte_size;
                i_out = i_out_buf / out_byte_size;

                // Check LSB MSB
                if (in_msb_first == true)
                    i_in = (((data_global - 1) / in_byte_size) + 1 - 1) - i_in;

                if (out_msb_first == true)
                    i_out = (((data_global - 1) / out_byte_size) + 1 - 1) - i_out;

                // Get max bit to automate element in buffer
                if ((in_byte_size - mod_in) < (out_byte_size - mod_out))
                    max_in = in_byte_size - mod_in;
                else
                    max_in = out_byte_size - mod_out;

                // Compares the remainder with the max number of bit to automate
                if (bit_remaining < max_in)
                    max_out = bit_remaining;
                else
                    max_out = Math.Min(in_byte_size - mod_in, out_byte_size - mod_out);
                nb_bit_to_treat = max_out;

                mask_in = (byte)((((((uint)1) << (int)nb_bit_to_treat) - 1)) << (int)mod_in);
                mask_out = (byte)((((((uint)1) << (int)nb_bit_to_treat) - 1)) << (int)mod_out);

                out_byte_data[(int)i_out] = (byte)(out_byte_data[(int)i_out] & (~mask_out));

                // The input byte is read through the pointer; the rest of the step matches
                // CopyData.
                data = (byte)(in_byte_data[i_in] & (uint)mask_in);
                data = (byte)((uint)data >> (int)mod_in);
                data = (byte)((uint)data << (int)mod_out);
                out_byte_data[(int)i_out] = (byte)(out_byte_data[(int)i_out] | (uint)data);

                i_in_buf += nb_bit_to_treat;
                i_out_buf += nb_bit_to_treat;
                bit_remaining -= nb_bit_to_treat;
            }
        }

        /// <summary>
        /// Word wrap string multiline
        /// </summary>
        /// <param name="inpString">
        /// String to wrap.
        /// </param>
        /// <param name="charsPerLine">
        /// Maximum number of characters per line.
        /// </param>
        /// <returns>
        /// Wrapped lines.
        /// </returns>
        public string[] WordWrap(string inpString, int charsPerLine)
        {
            // Splits the text, prefixed with "Description: ", into pieces of charsPerLine
            // characters. charsPerLine must be positive, since the text length is divided by it.
            int i;
            string[] s = null;
            i = 0;
            int n;
            int q;

            // Add Description to the front of the string
            inpString = "Description: " + inpString;


            // Setup the array with the maximum amount of lines needed
            s = new string[inpString.Length / charsPerLine + 1];
            // Wrap the main string
            do
            {
                // q is what is left after the pieces so far, and the loop goes on while the last
                // piece was full. For example 16 characters with width 10 give pieces of 10 and 6.
                // With exactly 20 characters the array of 3 gets 10, 10 and a final empty string.
                q = inpString.Length - i * charsPerLine;
                if (q > charsPerLine - 1)
                { n = charsPerLine; }
                else { n = q; }
                // Pieces are cut at fixed positions with no regard to word boundaries, so a word
                // can be split across two entries.
                s[i] = inpString.Substring(i * charsPerLine, n);

                i++;
            }
            while (n >= charsPerLine);

            return s;
        }

        /// <summary>
        /// Returns the device page named deviceName; this version always returns null, so every
        /// device-based lookup in this class fails unless a derived class overrides it.
        /// </summary>
        public virtual quabeVanDeviceGridView GetDeviceGridView(string deviceName, bool paintEnable)
        {
            quabeVanDeviceGridView devicePage = null;

            return devicePage;
        }

        public virtual void ProvideError(string value)
        {
            // An empty message clears every error mark set through erpError; a null message fails
            // on the Length check.
            if (value.Length == 0)
            {
                this.erpError.Clear();
            }
            else
            {
                // Messages starting with "I2CWrite" or "I2CRead" turn on error-report mode and are
                // sent to btnWrite or btnRead. SetControlValue then puts the message on that
                // control as error text instead of clicking it, and the mode stays on afterwards.
                if (value.StartsWith("I2CWrite", StringComparison.Ordinal))
                {
                    m_controlReportError = true;
                    SetParameterForm("btnWrite", value);
                }
                else if (value.StartsWith("I2CRead", StringComparison.Ordinal))
                {
                    m_controlReportError = true;
                    SetParameterForm("btnRead", value);
                }
                else
                {
                    // Any other message is attached to whichever control has focus.
                    this.erpError.SetError(ActiveControl, value);
                }
            }
        }

        public virtual void RecordMacroGetControl(object sender, MouseEventArgs e)
        {
            string controlName;

            // Only a middle-button click on a control while recording adds a read line, with the
            // fixed device index "999".
            if (m_macroIsRecording == true && e.Button.Equals(MouseButtons.Middle))
            {
                controlName = GetControlName(sender);
                RecordMacroAddControl("999", controlName, _tmControlEditMode_t.TM_CONTROL_READ);
            }
        }

        public virtual void RecordMacroSetControl(object sender)
        {
            string controlName;

            // While recording, each change on a control adds a write line that captures the
            // control's current value by name.
            if (m_macroIsRecording == true)
            {
                controlName = GetControlName(sender);
                RecordMacroAddControl("999", controlName, _tmControlEditMode_t.TM_CONTROL_WRITE);
            }
        }

        public virtual void ResetSettings()
        {
            string fileName = null;

            // The default file is named after the form; a form named "frmA" would load
            // "<AppPath>Config\frmA-Default.xml", with every control included.
            fileName = AppPath + "Config\\" + Name + "-" + "Default" + ".xml";

            if (File.Exists(fileName))
                LoadConfig(fileName, _tmConfigLoadMode_t.ALL_CONTROL);
            else
                MessageBox.Show("Can't load default configuration file!"
                    + "\r" + "Reset operation aborted.",
                    "Reset Settings to Default | Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        // ---------------------------------------------------------
        // Protected methods
        // ---------------------------------------------------------
        
        protected bool CheckLimits(Control ctrl, decimal value, bool excludeEmpty)
        {
            // The excludeEmpty flag works only if value type is an integer
            int empty = -1; // First combo's value is empty

            // Controls other than NumericUpDown and ComboBox always fail the check.
            bool Return = false;

            // Numeric values pass when inside Minimum to Maximum, ends included.
            if (ctrl is NumericUpDown)
            {
                if (value >= ((NumericUpDown)ctrl).Minimum &&
                    value <= ((NumericUpDown)ctrl).Maximum)
                    Return = true;
                else
                    Return = false;
            }
            else if (ctrl is ComboBox)
            {
                // For a combo with 3 items, -1 to 2 pass normally and 0 to 2 pass with
                // excludeEmpty, so -1, the empty selection, is refused only in that mode.
                if (excludeEmpty)
                {
                    if (value > empty && value < ((ComboBox)ctrl).Items.Count)
                        Return = true;
                    else
                        Return = false;
                }
                else
                {
                    if (value >= empty && value < ((ComboBox)ctrl).Items.Count)
                        Return = true;
                    else
                        Return = false;
                }
            }
            return Return;
        }

        /// <summary>
        /// Same check with the empty combo selection (-1) allowed.
        /// </summary>
        protected bool CheckLimits(Control ctrl, decimal value)
        {
            bool Return = CheckLimits(ctrl, value, false);

            return Return;
        }

        /// <summary>
        /// Returns the index of the first combo item whose ItemData equals itemData, or -1 when
        /// none does; with duplicates the lowest index wins.
        /// </summary>
        protected int ItemIndexFromItemData(ComboBox ctrl, int itemData)
        {
            int i = 0;
            bool found = false;

            try
            {
                i = 0;
                while (true)
                {
                    // Items must be cboItem. An empty list or another item type throws here; the
                    // exception is caught and reported, and -1 is returned.
                    if (((cboItem)(ctrl.Items[i])).ItemData == itemData)
                    {
                        found = true;
                        break;
                    }
                    i += 1;
                    if (i >= ctrl.Items.Count)
                        break;
                }
            }
            catch (Exception e)
            {
                // The error box is shown but not rethrown, so callers see only the -1 result.
                MessageBox.Show(e.Message.ToString() + "\r\r" + e.StackTrace.ToString(), this.GetType().Name + " | Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (found != false)
                return i;
            else
                return -1;
        }

        /// <summary>
        /// Returns the Name of a tree node, tool strip item or control, or null for a null object.
        /// Any other object type fails the final cast to Control.
        /// </summary>
        protected string GetControlName(object ctrl)
        {
            string Return = null;

            Return = null;

            if (ctrl != null)
            {
                // Specific tool strip types are tested before the general ToolStripItem, though
                // every one of those branches reads the same Name property.
                if (ctrl is TreeNode)
                {
                    Return = ((System.Windows.Forms.TreeNode)ctrl).Name;
                }
                else if (ctrl is ToolStripMenuItem)
                {
                    Return = ((ToolStripMenuItem)ctrl).Name;
                }
                else if (ctrl is ToolStripButton)
                {
                    Return = ((ToolStripButton)ctrl).Name;
                }
                else if (ctrl is ToolStripDropDownButton)
                {
                    Return = ((ToolStripDropDownButton)ctrl).Name;
                }
                else if (ctrl is ToolStripItem)
                {
                    Return = ((ToolStripItem)ctrl).Name;
                }
                else
                {
                    Return = ((Control)ctrl).Name;
                }
            }

            return Return;
        }

        /// <summary>
        /// Has an empty body and is not virtual, so it has no effect here.
        /// </summary>
        protected void DefaultManageApplicationMode(int appMode)
        {
        }

        /// <summary>
        /// Builds one macro line and appends it to the recording, reading the write value from the
        /// event's sender. m_macroRecord must already exist, so this may only run between
        /// RecordMacroStart and RecordMacroStop; a null ControlName adds nothing.
        /// </summary>
        protected void RecordMacroAddControl(string deviceIndex, object sender, string ControlName, _tmControlEditMode_t controlEditMode)
        {
            StringBuilder str = null;
            str = new StringBuilder();

            if (ControlName == null)
                return;

            // Write lines take the form MyApplication.SetParameter"frmA", "999", "chkOn", "1",
            // which is the shape the play-back pattern parses. Read lines take the form value =
            // MyApplication.GetParameter("frmA", "999", "chkOn"), which play-back skips.
            if (controlEditMode == _tmControlEditMode_t.TM_CONTROL_WRITE)
                str.Append("MyApplication." + "SetParameter" + "\"");
            else
                str.Append("value = " + "MyApplication." + "GetParameter" + "(\"");

            str.Append(Name);
            str.Append("\", \"");

            str.Append(deviceIndex);
            str.Append("\", \"");

            str.Append(ControlName);

            if (controlEditMode == _tmControlEditMode_t.TM_CONTROL_WRITE)
            {
                str.Append("\", \"");
                // The value is the control's current text as read from the sender, taken after the
                // change that caused the recording.
                str.Append(GetParameterForm(sender, ControlName));
                str.Append("\"");
            }
            else
            {
                str.Append("\")");
            }

            // The line is also shown in the automation menu; restarting the timer gives it a full
            // 2000 ms before the tick restores the plain text.
            m_macroRecord.AppendLine(str.ToString());
            mnuAutomation.Text = "Recording Macro ... [" + str.ToString() + "]";
            tmrAutomationInfo.Stop();
            tmrAutomationInfo.Start();
            m_macroBuffer = str.ToString();
        }

        /// <summary>
        /// Same as the overload above, but the write value comes from a search of the whole form by
        /// name instead of from the sender.
        /// </summary>
        protected void RecordMacroAddControl(string deviceIndex, string ControlName, _tmControlEditMode_t controlEditMode)
        {
            StringBuilder str = null;
            str = new StringBuilder();

            if (ControlName == null)
                return;

            if (controlEditMode == _tmControlEditMode_t.TM_CONTROL_WRITE)
                str.Append("MyApplication." + "SetParameter" + "\"");
            else
                str.Append("value = " + "MyApplication." + "GetParameter" + "(\"");

            str.Append(Name);
            str.Append("\", \"");

            str.Append(deviceIndex);
            str.Append("\", \"");

            str.Append(ControlName);

            if (controlEditMode == _tmControlEditMode_t.TM_CONTROL_WRITE)
            {
                str.Append("\", \"");
                // If two controls share the name, the first one found gives the value.
                str.Append(GetParameterForm(ControlName));
                str.Append("\"");
            }
            else
            {
                str.Append("\")");
            }

            m_macroRecord.AppendLine(str.ToString());
            mnuAutomation.Text = "Recording Macro ... [" + str.ToString() + "]";
            tmrAutomationInfo.Stop();
            tmrAutomationInfo.Start();
            m_macroBuffer = str.ToString();
        }

        /// <summary>
        /// Returns a macro line without recording it, or null for a null control name. deviceName
        /// and ParameterName are inserted as bare identifiers, not quoted. For example a write
        /// gives MyApplication.SetParameter"frmA", dev, "nudX", p, and a read gives p =
        /// MyApplication.GetParameter("frmA", dev, "nudX").
        /// </summary>
        protected string MacroAddControl(string deviceName, string ControlName, _tmControlEditMode_t controlEditMode, string ParameterName)
        {
            StringBuilder str = null;
            string Return = null;

            str = new StringBuilder();

            Return = null;
            if (ControlName == null)
                return Return;

            if (controlEditMode == _tmControlEditMode_t.TM_CONTROL_WRITE)
                str.Append("MyApplication." + "SetParameter" + "\"");
            else
                str.Append(ParameterName + " = " + "MyApplication." + "GetParameter" + "(\"");

            str.Append(this.Name + "\", ");

            str.Append(deviceName + ", ");

            str.Append("\"" + ControlName);

            if (controlEditMode == _tmControlEditMode_t.TM_CONTROL_WRITE)
            {
                str.Append("\", ");
                str.Append(ParameterName);
            }
            else
            {
                str.Append("\")");
            }

            Return = str.ToString();

            return Return;
        }

        /// <summary>
        /// Forwards to the three-argument SaveConfig with true as the last argument.
        /// </summary>
        protected virtual void SaveConfig(string fileName, _tmConfigLoadMode_t tagMode)
        {
            SaveConfig(fileName, tagMode, true);
        }

        /// <summary>
        /// Saves every control by forwarding with ALL_CONTROL and true.
        /// </summary>
        protected virtual void SaveConfig(string fileName)
        {
            SaveConfig(fileName, _tmConfigLoadMode_t.ALL_CONTROL, true);
        }
        
        /// <summary>
        /// Forwards to the three-argument LoadConfig with true as the last argument.
        /// </summary>
        protected virtual void LoadConfig(string fileName, _tmConfigLoadMode_t tagMode)
        {
            LoadConfig(fileName, tagMode, true);
        }

        /// <summary>
        /// Reads one control or tool strip item as text, or returns null for clickable items and
        /// unsupported types. m_controlIsGet starts true and is cleared only for unknown types or
        /// on an exception, so a null from a button still counts as a successful read.
        /// </summary>
        protected string GetControlValue(object ctrl)
        {
            string val;
            string tag = null;
            int MHz = 1000;
            StringBuilder str = null;

            m_controlIsGet = true;

            // Configuration load
            try
            {
                // In AUTOLOAD_CONTROL mode the Tag decides: a string Tag or the first element of
                // an object[] Tag must be "AutoLoad", or the control is skipped with a null value.
                if (m_ConfigLoadMode == _tmConfigLoadMode_t.AUTOLOAD_CONTROL)
                {
                    tag = null;

                    // ToolStripMenuItem is tested first because it is also a ToolStripItem and
                    // would otherwise be caught by the next branch.
                    if (ctrl is ToolStripMenuItem)
                    {
                        if (ctrl is ToolStripMenuItem && ((ToolStripMenuItem)ctrl).Tag is object[])
                        {
                            tag = (string)((object[])((ToolStripMenuItem)ctrl).Tag)[0];
                        }
                        else if (ctrl is ToolStripMenuItem && ((ToolStripMenuItem)ctrl).Tag is string)
                        {
                            tag = (string)((ToolStripMenuItem)ctrl).Tag;
                        }
                    }
                    else if (ctrl is ToolStripItem)
                    {
                        if (ctrl is ToolStripItem && ((ToolStripItem)ctrl).Tag is object[])
                        {
                            tag = (string)((object[])((ToolStripItem)ctrl).Tag)[0];
                        }
                        else if (ctrl is ToolStripItem && ((ToolStripItem)ctrl).Tag is string)
                        {
                            tag = (string)((ToolStripItem)ctrl).Tag;
                        }
                    }
                    else if (ctrl is ToolStripDropDownButton)
                    {
                        if (ctrl is ToolStripDropDownButton && ((ToolStripDropDownButton)ctrl).Tag is object[])
                        {
                            tag = (string)((object[])((ToolStripDropDownButton)ctrl).Tag)[0];
                        }
                        else if (ctrl is ToolStripDropDownButton && ((ToolStripDropDownButton)ctrl).Tag is string)
                        {
                            tag = (string)((ToolStripDropDownButton)ctrl).Tag;
                        }
                    }
                    else
                    {
                        if (ctrl is Control && ((Control)ctrl).Tag is object[])
                        {
                            tag = (string)((object[])((Control)ctrl).Tag)[0];
                        }
                        else if (ctrl is Control && ((Control)ctrl).Tag is string)
                        {
                            tag = (string)((Control)ctrl).Tag;
                        }
                    }

                    // A skipped control returns null with m_controlIsSet set and m_controlIsGet
                    // left true, so callers treat it as done rather than failed.
                    if (tag != "AutoLoad")
                    {
                        m_controlIsSet = true;
                        val = null;
                        return val;
                    }
                }

                // Get controls value
                if (ctrl is Button)
                {
                    // Buttons and tool strip buttons carry no value, so they give null.
                    val = null;
                    return val;
                }
                else if (ctrl is ToolStripButton)
                {
                    val = null;
                    return val;
                }
                else if (ctrl is TextBox)
                {
                    val = ((TextBox)ctrl).Text;
                }
                else if (ctrl is Label)
                {
                    // A Label whose name starts with "pib" gives its ImageIndex as text; a name
                    // shorter than 3 characters throws, and the error is caught and reported
                    // below.
                    if (((Label)ctrl).Name.Substring(0, 3) == "pib")
                    {
                        val = Convert.ToString(((Label)ctrl).ImageIndex);
                    }
                    else
                    {
                        val = ((Label)ctrl).Text;
                    }
                }
                else if (ctrl is CheckBox)
                {
                    // Checked states are given as "1" or "0", which SetControlValue parses back
                    // with int.Parse.
                    val = Convert.ToString(Convert.ToInt32(((CheckBox)ctrl).Checked));
                }
                else if (ctrl is RadioButton)
                {
                    val = Convert.ToString(Convert.ToInt32(((RadioButton)ctrl).Checked));
                }
                else if (ctrl is ToolStripSplitButton)
                {
                    val = null;
                    return val;
                }
                else if (ctrl is ToolStripMenuItem)
                {
                    // Only menu items named with a "chk" prefix give a value, "1" or "0"; other
                    // menu items give null.
                    if (((ToolStripMenuItem)ctrl).Name.Substring(0, 3) == "chk")
                    {
                        val = Convert.ToString(Convert.ToInt32(((ToolStripMenuItem)ctrl).Checked));
                    }
                    else
                    {
                        val = null;
                        return val;
                    }
                }
                else if (ctrl is TreeNode)
                {
                    val = Convert.ToString(Convert.ToInt32(((TreeNode)ctrl).Checked));
                }
                else if (ctrl is ComboBox)
                {
                    switch (ParameterMode)
                    {
                        case _tmParameterMode_t.TM_PARAMETER_STRING:
                            {
                                // STRING mode gives the selected item's text; with no selection
                                // SelectedItem is null, the call throws, and the read fails.
                                val = ((ComboBox)ctrl).SelectedItem.ToString();
                                break;
                            }
                        case _tmParameterMode_t.TM_PARAMETER_INT:
                            {
                                // INT mode needs cboItem items and gives the selected item's
                                // ItemData number.
                                val = Convert.ToString(((cboItem)((ComboBox)ctrl).SelectedItem).ItemData);
                                break;
                            }
                        default:
                            {
                                // Default mode gives the selected index, which is -1 when nothing
                                // is selected.
                                val = Convert.ToString(((ComboBox)ctrl).SelectedIndex);
                                break;
                            }
                    }
                }
                else if (ctrl is NumericUpDown)
                {
                    // Controls named with a "nudMHz" prefix are scaled by 1000, so a shown 2.5 is
                    // read out as 2500.0, formatted with the current culture.
                    if (((NumericUpDown)ctrl).Name.Length >= 6 && ((NumericUpDown)ctrl).Name.Substring(0, 6) == "nudMHz")
                        val = Convert.ToString(((NumericUpDown)ctrl).Value * MHz);
                    else
                        val = Convert.ToString(((NumericUpDown)ctrl).Value);
                }
                else if (ctrl is TabControl)
                {
                    val = Convert.ToString(((TabControl)ctrl).SelectedIndex);
                }
                else if (ctrl is TabPage)
                {
                    val = null;
                    return val;
                }
                else if (ctrl is VScrollBar)
                {
                    val = Convert.ToString(((VScrollBar)ctrl).Value);
                }
                else if (ctrl is TrackBar)
                {
                    val = Convert.ToString(((TrackBar)ctrl).Value);
                }
                else if (ctrl is ListBox)
                {
                    // List box items are joined with "\n" and no trailing newline; an empty list
                    // gives "".
                    str = new StringBuilder();
                    for (int i = 0; i < ((ListBox)ctrl).Items.Count; ++i)
                    {
                        if (i > 0)
                            str.Append("\n");
                        str.Append(((ListBox)ctrl).Items[i].ToString());
                    }
                    val = str.ToString();
                }
                else 
                {
                    // Any other control type is not readable, which the callers report as "Failed
                    // to get".
                    m_controlIsGet = false;
                    val = null;
                }

            }
            catch (Exception exception)
            {
                // Exceptions are shown and turned into a failed read with a null value, not passed
                // on to the caller.
                MessageBox.Show(exception.Message.ToString() + "\r\r" + exception.StackTrace.ToString(), this.GetType().Name + " | Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_controlIsGet = false;
                val = null;
            }

            return val;
        }

        // ---------------------------------------------------------
        // Private methods
        // ---------------------------------------------------------
        
        private void RecordMacroStart()
        {
            // A new recording is never cancelled to start with, even if the last one was.
            m_cancelMacro = false;
            // The form acts as a remote client for the whole recording, which turns on error boxes
            // and makes the settings commands use m_remoteData instead of dialogs.
            m_remoteClient = true;

            // New buffer
            m_macroRecord = new StringBuilder();
            // Runs after m_macroIsRecording was set by the caller, so the menu switches to its
            // recording layout and the timer starts.
            UpdateAutomationControls();
        }

        private void RecordMacroStop()
        {
            SaveFileDialog saveFileDialog = null;
            string command = null;
            FileStream fileId = null;
            StreamWriter sRead = null;

            // Save the recorded macro unless cancelled
            if (m_cancelMacro == false)
            {
                // Clipboard mode copies the text and never asks for a file.
                if (m_clipboardMacro == true)
                {
                    // Copy data to clipboard
                    Clipboard.SetDataObject(m_macroRecord.ToString());
                }
                else
                {
                    command = null;
                    saveFileDialog = new SaveFileDialog();

                    //Initiate Save File Dialog Box
                    saveFileDialog.Title = "Save Automation Macro As";
                    saveFileDialog.Filter = "Text File (*.txt)|*.txt|All (*.*)|*.*";
                    saveFileDialog.FileName = "Macro.txt";
                    // A path in m_remoteData is used without a dialog; otherwise a cancelled
                    // dialog leaves command null and nothing is written.
                    if (m_remoteData != null)
                        command = m_remoteData;
                    else if (saveFileDialog.ShowDialog() == DialogResult.OK)
                        command = saveFileDialog.FileName;
                    if (command != null)
                    {
                        // FileMode.Create replaces any existing file of that name.
                        fileId = new FileStream(command, FileMode.Create);
                        sRead = new StreamWriter(fileId);
                        sRead.Write(m_macroRecord.ToString());
                        sRead.Flush();
                        sRead.Close();
                        fileId.Close();
                    }
                }
            }
            // Flush macro buffer
            m_macroRecord = null;

            // Update the form control
            UpdateAutomationControls();
            // Remote-client mode ends only after the buffer is dropped and the menu reset, undoing
            // what RecordMacroStart set.
            m_remoteClient = false;
        }

        /// <summary>
        /// Applies one text value to a control or tool strip item; m_controlIsSet ends true when
        /// the value was applied or the control was skipped on purpose. Numbers and indexes go
        /// through int.Parse or the project's converters, so bad text throws and is caught below.
        /// </summary>
        private void SetControlValue(object ctrl, string value)
        {
            string tag = null;
            object parent = null;
            object t = null;
            IEnumerator Enumerator = null;
            cboItem item = null;
            int n = 0;
            Type type = null;

            // Cleared first so every early return other than the success paths leaves a failure
            // behind.
            m_controlIsSet = false;

            // Error reporting marks the control with the value as its error text; null clears it.
            if (m_controlReportError && ctrl is Control)
            {
                // In this mode nothing is applied; a null value clears the error mark, and the
                // call counts as set.
                erpError.SetError((Control)ctrl, value ?? "");
                m_controlIsSet = true;
                return;
            }

            // Configuration load
            try
            {
                // The Tag filter applies only while a configuration load has not finished and the
                // mode is AUTOLOAD_CONTROL.
                if (m_loadConfigDone == false && m_ConfigLoadMode == _tmConfigLoadMode_t.AUTOLOAD_CONTROL)
                {
                    tag = null;

                    if (ctrl is ToolStripMenuItem)
                    {
                        if (ctrl is ToolStripMenuItem && ((ToolStripMenuItem)ctrl).Tag is object[])
                        {
                            tag = (string)((object[])((ToolStripMenuItem)ctrl).Tag)[0];
                        }
                        else if (ctrl is ToolStripMenuItem && ((ToolStripMenuItem)ctrl).Tag is string)
                        {
                            tag = (string)((ToolStripMenuItem)ctrl).Tag;
                        }
                    }
                    else if (ctrl is ToolStripItem)
                    {
                        if (ctrl is ToolStripItem && ((ToolStripItem)ctrl).Tag is object[])
                        {
                            tag = (string)((object[])((ToolStripItem)ctrl).Tag)[0];
                        }
                        else if (ctrl is ToolStripItem && ((ToolStripItem)ctrl).Tag is string)
                        {
                            tag = (string)((ToolStripItem)ctrl).Tag;
                        }
                    }
                    else if (ctrl is ToolStripDropDownButton)
                    {
                        if (ctrl is ToolStripDropDownButton && ((ToolStripDropDownButton)ctrl).Tag is object[])
                        {
                            tag = (string)((object[])((ToolStripDropDownButton)ctrl).Tag)[0];
                        }
                        else if (ctrl is ToolStripDropDownButton && ((ToolStripDropDownButton)ctrl).Tag is string)
                        {
                            tag = (string)((ToolStripDropDownButton)ctrl).Tag;
                        }
                    }
                    else
                    {
                        if (ctrl is Control && ((Control)ctrl).Tag is object[])
                        {
                            tag = (string)((object[])((Control)ctrl).Tag)[0];
                        }
                        else if (ctrl is Control && ((Control)ctrl).Tag is string)
                        {
                            tag = (string)((Control)ctrl).Tag;
                        }
                    }

                    // Untagged controls count as set so that a filtered load does not report them
                    // as failures.
                    if (tag != "AutoLoad")
                    {
                        m_controlIsSet = true;
                        return;
                    }
                }

                // Select controls
                if (ctrl is Button)
                {
                    // PerformClick raises Click only when the button can be selected, which needs
                    // it visible. The tab holding the button is therefore brought to the front
                    // first and the old selection saved in n.
                    n = 0;
                    parent = ((Control)ctrl).Parent;
                    t = null;
                    while (parent != null)
                    {
                        type = parent.GetType();
                        // The walk goes up the parent chain to the nearest TabPage or
                        // quabeVanTabUserControl; that parent's own parent is taken as the
                        // TabControl and its page is selected.
                        if (parent.GetType().Equals(typeof(TabPage)) || type.FullName == "quabeVan.quabeVanTabUserControl")
                        {
                            t = ((Control)parent).Parent;
                            n = ((TabControl)t).SelectedIndex;
                            ((TabControl)t).SelectedIndex = ((TabControl)t).TabPages.IndexOf((TabPage)parent);
                            break;
                        }
                        else
                        {
                            parent = ((Control)parent).Parent;
                        }
                    }
                    ((Button)ctrl).PerformClick();
                    // The earlier tab is selected again after the click, so replaying a button
                    // does not leave the user on another tab.
                    if (t != null)
                        ((TabControl)t).SelectedIndex = n;
                }
                else if (ctrl is TextBox)
                {
                    ((TextBox)ctrl).Text = value;
                }
                else if (ctrl is CheckBox)
                {
                    ((CheckBox)ctrl).Checked = Convert.ToBoolean(int.Parse(value));
                }
                else if (ctrl is RadioButton)
                {
                    ((RadioButton)ctrl).Checked = Convert.ToBoolean(int.Parse(value));
                }
                else if (ctrl is ToolStripButton)
                {
                    ((ToolStripButton)ctrl).PerformClick();
                }
                else if (ctrl is ToolStripSplitButton)
                {
                    ((ToolStripSplitButton)ctrl).PerformClick();
                }
                else if (ctrl is ToolStripMenuItem)
                {
                    // Menu items named with a "chk" prefix get a checked state and those named
                    // "btn..." are clicked; any other menu item is left alone but still counts as
                    // set.
                    if (((ToolStripMenuItem)ctrl).Name.Substring(0, 3) == "chk")
                    {
                        ((ToolStripMenuItem)ctrl).Checked = Convert.ToBoolean(int.Parse(value));
                    }
                    else if (((ToolStripMenuItem)ctrl).Name.Substring(0, 3) == "btn")
                    {
                        ((ToolStripMenuItem)ctrl).PerformClick();
                    }
                }
                else if (ctrl is TreeNode)
                {
                    ((TreeNode)ctrl).Checked = Convert.ToBoolean(int.Parse(value));
                }
                else if (ctrl is ComboBox)
                {
                    // Default -> _tmParameterMode_t.TM_PARAMETER_ITEM_INDEX
                    switch (ParameterMode)
                    {
                        // STRING mode selects the first item whose text equals the value exactly;
                        // no match, or a null value, returns with the set flag still false.
                        case _tmParameterMode_t.TM_PARAMETER_STRING:
                            {
                                if (value != null)
                                {
                                    Enumerator = ((ComboBox)ctrl).Items.GetEnumerator();
                                    while (Enumerator.MoveNext())
                                    {
                                        item = (cboItem)Enumerator.Current;
                                        if (item.ToString() == value)
                                        {
                                            ((ComboBox)ctrl).SelectedItem = item;
                                            m_controlIsSet = true;
                                            break;
                                        }
                                    }
                                }
                                if (m_controlIsSet == false) return;
                                break;
                            }
                        // INT mode selects the first item whose ItemData equals the value parsed
                        // as an integer; a non-numeric value throws and is caught below.
                        case _tmParameterMode_t.TM_PARAMETER_INT:
                            {
                                if (value != null)
                                {
                                    Enumerator = ((ComboBox)ctrl).Items.GetEnumerator();
                                    while (Enumerator.MoveNext())
                                    {
                                        item = (cboItem)Enumerator.Current;
                                        if (item.ItemData == Convert.ToInt32(value))
                                        {
                                            ((ComboBox)ctrl).SelectedItem = item;
                                            m_controlIsSet = true;
                                            break;
                                        }
                                    }
                                }
                                if (m_controlIsSet == false) return;
                                break;
                            }
                        default:
                            {
                                // Default mode takes an item index; a negative index leaves the
                                // selection as it was yet counts as set, and an index beyond the
                                // list throws.
                                int index = int.Parse(value);
                                if (index >= 0) ((ComboBox)ctrl).SelectedIndex = index;
                                break;
                            }
                    }
                }
                else if (ctrl is NumericUpDown)
                {
                    // Controls named with a "nudMHz" prefix take the value divided by 1000, so
                    // "2500" shows as 2.5. A value outside Minimum to Maximum throws and is caught
                    // below.
                    if (((NumericUpDown)ctrl).Name.Length >= 6 && ((NumericUpDown)ctrl).Name.Substring(0, 6) == "nudMHz")
                    {
                        ((NumericUpDown)ctrl).Value = Convert.ToDecimal(quabeVanConvert.ToDouble(value) / 1000);
                    }
                    else
                    {
                        ((NumericUpDown)ctrl).Value = quabeVanConvert.ToDecimal(value);
                    }
                }
                else if (ctrl is TabControl)
                {
                    // Update active tab
                    if (value.Contains("\\"))
                    {
                        ((TabControl)ctrl).SelectedIndex = -1;
                        ((TabControl)ctrl).SelectedIndex = 0;
                    }
                    else
                    {
                        ((TabControl)ctrl).SelectedIndex = int.Parse(value);
                    }
                }
                else if (ctrl is TabPage)
                {
                    // Passing through -1 first means the assignment of this page is always a
                    // change of selection, even when it was already the selected one.
                    parent = ((Control)ctrl).Parent;
                    ((TabControl)parent).SelectedIndex = -1;
                    ((TabControl)parent).SelectedTab = (TabPage)ctrl;
                }
                else if (ctrl is VScrollBar)
                {
                    ((VScrollBar)ctrl).Value = int.Parse(value);
                }
                else if (ctrl is TrackBar)
                {
                    ((TrackBar)ctrl).Value = int.Parse(value);
                }
            }
            catch (Exception exception)
            {
                // Any failure is shown and the call returns with the set flag false; for a
                // NumericUpDown the control's Maximum is shown as well, to help judge a range
                // error.
                MessageBox.Show(exception.Message.ToString() + "\r\r" + exception.StackTrace.ToString(), this.GetType().Name + " | Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (ctrl is NumericUpDown)
                {
                    decimal valueTmp = ((NumericUpDown)ctrl).Maximum;
                    MessageBox.Show(valueTmp.ToString());
                }
                return;
            }

            // Reached only when no branch returned early, so unknown control types also count as
            // set.
            m_controlIsSet = true;
        }

        /// <summary>
        /// Update message information.
        /// </summary>
        private void UpdateAutomationControls()
        {
            // Switches the automation menu between its recording and idle layouts from
            // m_macroIsRecording alone, so callers must update that flag first.
            System.ComponentModel.ComponentResourceManager resources = null;

            resources = new System.ComponentModel.ComponentResourceManager(typeof(quabeVanForm));

            // While recording, the record item becomes "Save Macro As..." with the save-settings
            // image, the clipboard and cancel items appear, and play is hidden.
            if (m_macroIsRecording == true)
            {
                tmrAutomationInfo.Start();

                mnuAutomation.Text = "Recording Macro ...";
                mnuAutomation.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;

                btnAutomationRecordMacro.Text = "&Save Macro As...";
                btnAutomationRecordMacro.Image = (System.Drawing.Image)(resources.GetObject("btnSettingsSaveSettingsAs.Image"));
                btnAutomationCopyMacroToClipboard.Enabled = true;
                btnAutomationCopyMacroToClipboard.Visible = true;
                btnAutomationCancelMacro.Enabled = true;
                btnAutomationCancelMacro.Visible = true;
                btnAutomationPlayMacro.Visible = false;
            }
            else
            {
                // When idle, the timer stops, the original record image and text return, and only
                // record and play are offered.
                tmrAutomationInfo.Stop();

                mnuAutomation.Text = "Automation";
                mnuAutomation.DisplayStyle = ToolStripItemDisplayStyle.Text;

                btnAutomationRecordMacro.Text = "&Record Macro";
                btnAutomationRecordMacro.Image = (System.Drawing.Image)(resources.GetObject("btnAutomationRecordMacro.Image")); // Load "Record" picture
                btnAutomationCopyMacroToClipboard.Enabled = false;
                btnAutomationCopyMacroToClipboard.Visible = false;
                btnAutomationCancelMacro.Enabled = false;
                btnAutomationCancelMacro.Visible = false;
                btnAutomationPlayMacro.Visible = true;
            }

        }

        // ---------------------------------------------------------
        // Public methods
        // ---------------------------------------------------------

        public void InterruptTimer(bool start)
        {
            // Lets callers start or stop the 2000 ms timer that restores the automation menu text.
            if (start == true)
            {
                tmrAutomationInfo.Start();
            }
            else
            {
                tmrAutomationInfo.Stop();
            }
        }

        /// <summary>
        /// Toggles recording from the keyboard. When it stops a recording, cancel drops the lines
        /// and clipBoard copies them instead of saving a file; both arguments are ignored when it
        /// starts one.
        /// </summary>
        public void KeyRecordMacro(bool cancel, bool clipBoard)
        {
            // The same toggle as the record button, so one call starts and the next stops.
            if (m_macroIsRecording == false)
                m_macroIsRecording = true;
            else
                m_macroIsRecording = false;

            // Macro output file 
            // Init global variable for recordmacrostop
            m_clipboardMacro = false;

            if (m_macroIsRecording == true)
            {
                RecordMacroStart();
            }
            else
            {
                // The stop-time options are stored just before RecordMacroStop, and the clipboard
                // flag is cleared after it so a later button stop saves to a file.
                m_macroIsRecording = false;
                m_clipboardMacro = clipBoard;
                m_cancelMacro = cancel;

                RecordMacroStop();

                m_clipboardMacro = false;
            }
        }

        /// <summary>
        /// Designer setup: builds the settings and automation menus in the status strip, wires
        /// their click handlers, sets the 2000 ms timer and loads images and icons from the form's
        /// resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(quabeVanForm));
            this.sfdSaveFile = new System.Windows.Forms.SaveFileDialog();
            this.ofdOpenFile = new System.Windows.Forms.OpenFileDialog();
            this.erpError = new System.Windows.Forms.ErrorProvider(this.components);
            this.stsStatus = new System.Windows.Forms.StatusStrip();
            this.mnuSettings = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnSettingsLoadSettingsFrom = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSettingsSaveSettingsAs = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSettingsResetSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAutomation = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnAutomationRecordMacro = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAutomationCopyMacroToClipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAutomationCancelMacro = new System.Windows.Forms.ToolStripMenuItem();
            this.erpWarning = new System.Windows.Forms.ErrorProvider(this.components);
            this.tmrAutomationInfo = new System.Windows.Forms.Timer(this.components);
            this.imgColorIndicator = new System.Windows.Forms.ImageList(this.components);
            this.btnAutomationPlayMacro = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.erpError)).BeginInit();
            this.stsStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.erpWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // erpError
            // 
            this.erpError.ContainerControl = this;
            // 
            // stsStatus
            // 
            this.stsStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSettings,
            this.mnuAutomation});
            this.stsStatus.Location = new System.Drawing.Point(0, 244);
            this.stsStatus.Name = "stsStatus";
            this.stsStatus.Size = new System.Drawing.Size(292, 22);
            this.stsStatus.SizingGrip = false;
            this.stsStatus.TabIndex = 1;
            this.stsStatus.Text = "statusStrip1";
            // 
            // mnuSettings
            // 
            this.mnuSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mnuSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSettingsLoadSettingsFrom,
            this.btnSettingsSaveSettingsAs,
            this.btnSettingsResetSettings});
            this.mnuSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuSettings.Name = "mnuSettings";
            this.mnuSettings.Size = new System.Drawing.Size(62, 20);
            this.mnuSettings.Text = "&Settings";
            // 
            // btnSettingsLoadSettingsFrom
            // 
            this.btnSettingsLoadSettingsFrom.Image = ((System.Drawing.Image)(resources.GetObject("btnSettingsLoadSettingsFrom.Image")));
            this.btnSettingsLoadSettingsFrom.Name = "btnSettingsLoadSettingsFrom";
            this.btnSettingsLoadSettingsFrom.Size = new System.Drawing.Size(202, 22);
            this.btnSettingsLoadSettingsFrom.Text = "&Load Settings From...";
            this.btnSettingsLoadSettingsFrom.Click += new System.EventHandler(this.btnSettingsLoadSettingsFrom_Click);
            // 
            // btnSettingsSaveSettingsAs
            // 
            this.btnSettingsSaveSettingsAs.Image = ((System.Drawing.Image)(resources.GetObject("btnSettingsSaveSettingsAs.Image")));
            this.btnSettingsSaveSettingsAs.Name = "btnSettingsSaveSettingsAs";
            this.btnSettingsSaveSettingsAs.Size = new System.Drawing.Size(202, 22);
            this.btnSettingsSaveSettingsAs.Text = "&Save Settings As...";
            this.btnSettingsSaveSettingsAs.Click += new System.EventHandler(this.btnSettingsSaveSettingsAs_Click);
            // 
            // btnSettingsResetSettings
            // 
            this.btnSettingsResetSettings.Image = ((System.Drawing.Image)(resources.GetObject("btnSettingsResetSettings.Image")));
            this.btnSettingsResetSettings.Name = "btnSettingsResetSettings";
            this.btnSettingsResetSettings.Size = new System.Drawing.Size(202, 22);
            this.btnSettingsResetSettings.Text = "&Reset Settings to Default";
            this.btnSettingsResetSettings.Click += new System.EventHandler(this.btnSettingsResetSettings_Click);
            // 
            // mnuAutomation
            // 
            this.mnuAutomation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mnuAutomation.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAutomationRecordMacro,
            this.btnAutomationPlayMacro,
            this.btnAutomationCopyMacroToClipboard,
            this.btnAutomationCancelMacro});
            this.mnuAutomation.Image = ((System.Drawing.Image)(resources.GetObject("mnuAutomation.Image")));
            this.mnuAutomation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuAutomation.Name = "mnuAutomation";
            this.mnuAutomation.Size = new System.Drawing.Size(84, 20);
            this.mnuAutomation.Text = "&Automation";
            // 
            // btnAutomationRecordMacro
            // 
            this.btnAutomationRecordMacro.Image = ((System.Drawing.Image)(resources.GetObject("btnAutomationRecordMacro.Image")));
            this.btnAutomationRecordMacro.Name = "btnAutomationRecordMacro";
            this.btnAutomationRecordMacro.Size = new System.Drawing.Size(208, 22);
            this.btnAutomationRecordMacro.Text = "&Record Macro";
            this.btnAutomationRecordMacro.Click += new System.EventHandler(this.btnAutomationRecordMacro_Click);
            // 
            // btnAutomationCopyMacroToClipboard
            // 
            this.btnAutomationCopyMacroToClipboard.Enabled = false;
            this.btnAutomationCopyMacroToClipboard.Image = ((System.Drawing.Image)(resources.GetObject("btnAutomationCopyMacroToClipboard.Image")));
            this.btnAutomationCopyMacroToClipboard.Name = "btnAutomationCopyMacroToClipboard";
            this.btnAutomationCopyMacroToClipboard.Size = new System.Drawing.Size(208, 22);
            this.btnAutomationCopyMacroToClipboard.Text = "Copy Macro to &Clipboard";
            this.btnAutomationCopyMacroToClipboard.Click += new System.EventHandler(this.btnAutomationCopyMacroToClipboard_Click);
            // 
            // btnAutomationCancelMacro
            // 
            this.btnAutomationCancelMacro.Enabled = false;
            this.btnAutomationCancelMacro.Image = ((System.Drawing.Image)(resources.GetObject("btnAutomationCancelMacro.Image")));
            this.btnAutomationCancelMacro.Name = "btnAutomationCancelMacro";
            this.btnAutomationCancelMacro.Size = new System.Drawing.Size(208, 22);
            this.btnAutomationCancelMacro.Text = "&Cancel Macro";
            this.btnAutomationCancelMacro.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnAutomationCancelMacro_MouseUp);
            this.btnAutomationCancelMacro.Click += new System.EventHandler(this.btnAutomationCancelMacro_Click);
            // 
            // erpWarning
            // 
            this.erpWarning.ContainerControl = this;
            this.erpWarning.Icon = ((System.Drawing.Icon)(resources.GetObject("erpWarning.Icon")));
            // 
            // tmrAutomationInfo
            // 
            this.tmrAutomationInfo.Interval = 2000;
            this.tmrAutomationInfo.Tick += new System.EventHandler(this.tmrAutomationInfo_Tick);
            // 
            // imgColorIndicator
            // 
            this.imgColorIndicator.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColorIndicator.ImageStream")));
            this.imgColorIndicator.TransparentColor = System.Drawing.Color.Transparent;
            this.imgColorIndicator.Images.SetKeyName(0, "");
            this.imgColorIndicator.Images.SetKeyName(1, "");
            this.imgColorIndicator.Images.SetKeyName(2, "");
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
            // 
            // btnAutomationPlayMacro
            // 
            this.btnAutomationPlayMacro.Image = ((System.Drawing.Image)(resources.GetObject("btnAutomationPlayMacro.Image")));
            this.btnAutomationPlayMacro.Name = "btnAutomationPlayMacro";
            this.btnAutomationPlayMacro.Size = new System.Drawing.Size(208, 22);
            this.btnAutomationPlayMacro.Text = "&Play Macro";
            this.btnAutomationPlayMacro.Click += new System.EventHandler(this.btnAutomationPlayMacro_Click);
            // 
            // quabeVanForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.stsStatus);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "quabeVanForm";
            this.Text = "quabeVanForm";
            ((System.ComponentModel.ISupportInitialize)(this.erpError)).EndInit();
            this.stsStatus.ResumeLayout(false);
            this.stsStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.erpWarning)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        // ---------------------------------------------------------
        // Evenements
        // ---------------------------------------------------------
        
        public void btnSettingsLoadSettingsFrom_Click(object sender, EventArgs e)
        {
            // Every settings command is recorded first, so a macro can replay it by name.
            RecordMacroSetControl(sender);

            // Remote mode loads the file named in m_remoteData and does nothing when it is null,
            // without opening a dialog.
            if (m_remoteClient == true)
            {
                if (m_remoteData != null)
                    LoadConfig(m_remoteData, _tmConfigLoadMode_t.ALL_CONTROL);
            }
            else
            {
                ofdOpenFile.Title = "Load Settings From";
                ofdOpenFile.Filter = "Configuration File (*.xml)|*.xml|All (*.*)|*.*";
                ofdOpenFile.DefaultExt = "xml";

                // With no earlier file, the name is taken from the menu text after the last ':'
                // and a space. For example "&Settings: a.xml" gives "a.xml", while with no ':' the
                // text from index 1 on is used, "Settings".
                if (ofdOpenFile.FileName == "")
                    ofdOpenFile.FileName = AppPath + "Config\\" +
                        mnuSettings.Text.Substring(mnuSettings.Text.LastIndexOf(':') + 2);

                if (ofdOpenFile.ShowDialog() == DialogResult.OK)
                {
                    LoadConfig(ofdOpenFile.FileName.ToString(), _tmConfigLoadMode_t.ALL_CONTROL);
                }
                // Copied even when the dialog was cancelled, so the save dialog offers the same
                // file next time.
                sfdSaveFile.FileName = ofdOpenFile.FileName;
            }
        }

        /// <summary>
        /// Same flow as loading: recorded first, remote path when remote, otherwise a dialog that
        /// defaults from the menu text and shares its file name with the open dialog.
        /// </summary>
        public void btnSettingsSaveSettingsAs_Click(object sender, EventArgs e)
        {
            RecordMacroSetControl(sender);

            if (m_remoteClient == true)
            {
                // A remote save writes every control, using the one-argument SaveConfig.
                if (m_remoteData != null)
                    SaveConfig(m_remoteData);
            }
            else
            {
                sfdSaveFile.Title = "Save Settings As";
                sfdSaveFile.Filter = "Configuration File (*.xml)|*.xml|All (*.*)|*.*";
                sfdSaveFile.DefaultExt = "xml";

                if (sfdSaveFile.FileName == "")
                    sfdSaveFile.FileName = AppPath + "Config\\" + 
                        mnuSettings.Text.Substring(mnuSettings.Text.LastIndexOf(':') + 2);

                if (sfdSaveFile.ShowDialog() == DialogResult.OK)
                {
                    SaveConfig(sfdSaveFile.FileName.ToString());
                }
                // Copied back whether or not the dialog was confirmed, keeping both dialogs on the
                // same file name.
                ofdOpenFile.FileName = sfdSaveFile.FileName;
            }
        }

        /// <summary>
        /// Records the click, but the defaults are loaded only when no recording is running, so a
        /// recording is not overwritten by the reset.
        /// </summary>
        protected virtual void btnSettingsResetSettings_Click(object sender, EventArgs e)
        {
            RecordMacroSetControl(sender);

            // While recording, the reset is only stored as a macro line, for play-back to carry
            // out later.
            if (m_macroIsRecording == false)
            {
                ResetSettings();
            }
        }
        
        /// <summary>
        /// Toggles recording; a stop from here always saves to a file, because the clipboard flag
        /// is cleared first.
        /// </summary>
        void btnAutomationRecordMacro_Click(object sender, EventArgs e)
        {
            if (m_macroIsRecording == false)
                m_macroIsRecording = true;
            else
                m_macroIsRecording = false;

            // Clipboard output is only for the dedicated menu item, so it is turned off for a
            // plain stop.
            m_clipboardMacro = false;

            if (m_macroIsRecording == true)
            {
                RecordMacroStart();
            }
            else
            {
                RecordMacroStop();
            }
        }
        
        /// <summary>
        /// Ends the recording and copies it to the clipboard; the flag is cleared afterwards so
        /// later stops save to a file again.
        /// </summary>
        void btnAutomationCopyMacroToClipboard_Click(object sender, EventArgs e)
        {
            m_macroIsRecording = false;
            m_clipboardMacro = true;

            RecordMacroStop();

            m_clipboardMacro = false;
        }

        /// <summary>
        /// Ends the recording and throws its lines away; RecordMacroStart clears the cancel flag at
        /// the next start.
        /// </summary>
        void btnAutomationCancelMacro_Click(object sender, EventArgs e)
        {
            m_macroIsRecording = false;
            m_cancelMacro = true;

            RecordMacroStop();
        }

        /// <summary>
        /// Refreshes the menu layout again on mouse-up after a cancel.
        /// </summary>
        private void btnAutomationCancelMacro_MouseUp(object sender, MouseEventArgs e)
        {
            UpdateAutomationControls();
        }

        
        /// <summary>
        /// Fires every 2000 ms while recording and puts the menu text back after
        /// RecordMacroAddControl showed a recorded line in it.
        /// </summary>
        void tmrAutomationInfo_Tick(object sender, EventArgs e)
        {
            mnuAutomation.Text = "Recording Macro ...";
        }

        // Sets the callback for SetParameter
        public void RegisterSetParameter(SetParameterDelegate SetParameterFct)
        {
            // Only one callback is kept; a new registration replaces the old one, and passing null
            // turns play-back into a no-op.
            SetParameter = SetParameterFct;
        }

        /// <summary>
        /// Plays back a macro file line by line, sending each SetParameter line to the registered
        /// callback. Lines that don't match the pattern, including GetParameter reads, are skipped.
        /// </summary>
        void btnAutomationPlayMacro_Click(object sender, EventArgs e)
        {
            uint Return;
            string filename, command;
            OpenFileDialog openFileDialog;
            FileStream fileId;
            StreamReader sRead;
            string pattern;
            Regex r;
            string DeviceName, PageName, ControlName, Value;
            Match m;

            // Derived values
            filename = null;

            openFileDialog = new OpenFileDialog();

            //Initiate Open File Dialog Box
            openFileDialog.Title = "Load Macro";
            openFileDialog.Filter = "Macro File (*.txt)|*.txt|All (*.*)|*.*";
            openFileDialog.FileName = ".txt";
            // A remote client names the file in m_remoteData, as for the settings files.
            if (m_remoteClient == true && m_remoteData != null)
                filename = m_remoteData;
            else if (openFileDialog.ShowDialog() == DialogResult.OK)
                filename = openFileDialog.FileName;
            // A cancelled dialog with no remote path leaves filename null and plays nothing.
            if (filename != null)
            {

                // Opening a missing or locked file throws here, and this handler does not catch
                // the error.
                fileId = new FileStream(filename, FileMode.Open, FileAccess.Read);
                if (fileId != null)
                {
                    sRead = new StreamReader(fileId);
                    // Names and page may hold only letters, digits and underscores, and the value
                    // may add '-', ':', '.' and '\'. For example MyApplication.SetParameter"frmA",
                    // "999", "nudGain", "12.5" gives device frmA, page 999, control nudGain and
                    // value 12.5, while a value with a space does not match.
                    pattern = "MyApplication.SetParameter\\s*\"(?<DeviceName>\\w*)\", \"(?<PageName>\\w*)\", \"(?<ControlName>\\w*)\", \"(?<Value>[-:.\\\\\\w]*)\"";
                    r = new Regex(pattern);

                    while (sRead.EndOfStream != true)
                    {
                        command = sRead.ReadLine();
                        // Each line is matched on its own, so a command split across lines is
                        // never run.
                        m = r.Match(command);

                        if (m.Success)
                        {
                            DeviceName = m.Groups["DeviceName"].Value;
                            PageName = m.Groups["PageName"].Value;
                            ControlName = m.Groups["ControlName"].Value;
                            Value = m.Groups["Value"].Value;

                            Return = 0;

                            // Without a registered callback, matched lines are parsed and then
                            // dropped.
                            if (SetParameter != null)
                            {
                                Return = (uint)(SetParameter(DeviceName, PageName, ControlName, Value) ? 1 : 0);
                            }
                        }
                    }

                    sRead.Close();
                }
            }
        }

        /// <summary>
        /// On an explicit dispose the designer components are freed first, and the finally block
        /// makes sure the base dispose still runs if that throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing == true)
            {
                try
                {
                    DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }

        /// <summary>
        /// Disposes the container holding the error providers, timer and image list, when it
        /// exists.
        /// </summary>
        private void DisposeComponents()
        {
            if ((components != null))
                components.Dispose();
        }
    } // End of class quabeVanForm
} // End of namespace quabeVan

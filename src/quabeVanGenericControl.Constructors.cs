/*
 * Builds one register-map control, either bound to a bit field of a register or standing alone and
 * driven by callbacks. Both constructors go through Init, which picks the inner user control by
 * content type, adds a kind suffix to the name, wires the events and sizes the wrapper to the
 * inner control. A bound control holds a one-byte register address and a data buffer in unmanaged
 * memory, plus a mask for its field. OnUpdateFromDriver reads the register and shifts the field
 * into Data. OnControlValueChanged writes the field back with a read-modify-write, gated by
 * m_bUpdateOnValueChange.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace quabeVan
{
    public partial class quabeVanGenericControl
    {
        /// <summary>
        /// A control of the register map bound to one bit field of a register: reads and user
        /// changes go through RegistersAPI, masked and shifted to the field.
        /// </summary>
        public unsafe quabeVanGenericControl(int Index, valvanorToolRegistersAPI RegistersAPI, RegisterListType RegisterList, RegisterType Register, RegisterBitFieldType BitField, [MarshalAs(UnmanagedType.U1)] bool bShortName)
        {
            this.RegisterList = RegisterList;
            this.Register = Register;
            this.BitField = BitField;
            // Only this constructor sets register access, so the handlers touch a register only
            // for bit-field controls.
            m_bRegisterAccess = true;

            uAddressSize = 1;
            pAddress = (byte*)Marshal.AllocHGlobal(uAddressSize);
            // The parsed offset is cast to byte, keeping its low 8 bits: "H1F" becomes 0x1F.
            pAddress[0] = (byte)ParseNumber(Register.OffsetInBytes);
            // The register width is rounded up to whole bytes: 12 bits gives (12+7)/8 = 2 bytes,
            // and a register with no width gives 8/8 = 1 byte.
            uDataSize = (byte)((Register.WidthInBitsSpecified ? Register.WidthInBits + 7 : 8) / 8);
            pData = (byte*)Marshal.AllocHGlobal(uDataSize);
            int width = (BitField.WidthInBits == 0) ? 1 : BitField.WidthInBits;
            // Example: width 3 at position 4 gives ((1<<3)-1)<<4 = 0x70. A width of 32 or more
            // takes the full mask because in C# 1u << 32 shifts by 0 and would give a zero mask.
            RegMask = (width >= 32) ? 0xFFFFFFFF : (((1u << width) - 1) << BitField.PositionInBits);

            // With short names the label is the field name alone; otherwise it is the register
            // name, an underscore and the field name.
            Init(Index, RegistersAPI, BitField, (bShortName ? BitField.Name : Register.Name + "_" + BitField.Name));
        }

        /// <summary>
        /// A control of the register map with no register behind it; its callbacks do the work.
        /// </summary>
        public quabeVanGenericControl(int Index, valvanorToolRegistersAPI RegistersAPI, ControlType Control, [MarshalAs(UnmanagedType.U1)] bool bShortName)
        {
            // Standalone controls always use the map's name as it stands, whatever bShortName
            // says.
            Init(Index, RegistersAPI, Control, Control.Name);
        }

        private void Init(int index, valvanorToolRegistersAPI registersAPI, ControlType description, string name)
        {
            string label;

            InitializeComponent();
            this.Index = index;
            this.RegistersAPI = registersAPI;

            // Each of the three texts yields an order index and a shown name; the label falls back
            // to the control name when FriendlyName is null.
            GetTabIndex(description.Function, out FunctionIndex, out FunctionName);
            GetTabIndex(description.Group, out GroupIndex, out GroupName);
            GetTabIndex(description.FriendlyName ?? name, out ControlIndex, out label);
            // Weight is the field's bit position for bound controls and 0 for standalone ones.
            Weight = (BitField != null) ? BitField.PositionInBits : 0;

            switch (description.ContentType)
            {
                case BaseContentTypeType.Integer:
                    quabeVanComboBoxUserControl combo = new quabeVanComboBoxUserControl();
                    combo.ComboBoxSelectedIndexChanged += new EventHandler(OnControlValueChanged);
                    combo.ComboBoxDropDown += new EventHandler(DisableRepeatRead);
                    combo.ComboBoxDropDownClosed += new EventHandler(EnableRepeatRead);
                    // The suffixes "_item", "_numeric", "_bit", "_btn" and "_text" become part of
                    // ControlName, so callbacks must use the suffixed form, such as RF_numeric or
                    // PowerState_item.
                    name += "_item";
                    combo.Name = name;
                    m_Control = combo;
                    break;
                case BaseContentTypeType.Numeric:
                    quabeVanNumericUpDownUserControl numeric = new quabeVanNumericUpDownUserControl();
                    NumericListType coefficients = description.NumericList;
                    // Without a NumericList the numeric keeps its own defaults; with one, any
                    // missing coefficient falls back to A0 0, A1 1, Min 0 and Max 100.
                    if (coefficients != null)
                    {
                        numeric.DecimalPlaces = 3;
                        numeric.A0 = ParseDouble(coefficients.A0, 0);
                        numeric.A1 = ParseDouble(coefficients.A1, 1);
                        numeric.Minimum = (decimal)ParseDouble(coefficients.Min, 0);
                        numeric.Maximum = (decimal)ParseDouble(coefficients.Max, 100);
                        numeric.RefreshLayout(true);
                    }
                    numeric.NumericUpDownValueChanged += new EventHandler(OnControlValueChanged);
                    name += "_numeric";
                    numeric.Name = name;
                    m_Control = numeric;
                    break;
                case BaseContentTypeType.BIT:
                    quabeVanCheckBoxUserControl check = new quabeVanCheckBoxUserControl();
                    check.CheckBoxCheckedChanged += new EventHandler(OnControlValueChanged);
                    name += "_bit";
                    check.Name = name;
                    check.SymbolText = label;
                    m_Control = check;
                    break;
                case BaseContentTypeType.Button:
                    quabeVanButtonUserControl button = new quabeVanButtonUserControl();
                    button.ActionText = label;
                    button.ButtonClick += new EventHandler(OnControlValueChanged);
                    name += "_btn";
                    button.Name = name;
                    m_Control = button;
                    break;
                default:
                    quabeVanTextBoxUserControl text = new quabeVanTextBoxUserControl();
                    text.TextBoxTextChanged += new EventHandler(OnControlValueChanged);
                    name += "_text";
                    text.Name = name;
                    m_Control = text;
                    break;
            }

            ControlName = name;
            // Every inner control kind must also be a quabeVanUserControlContainer, or this cast
            // throws.
            m_Container = (quabeVanUserControlContainer)m_Control;
            // Check boxes already got the label as their SymbolText in their case; every other
            // kind gets it here.
            if (!(m_Control is quabeVanCheckBoxUserControl))
                m_Control.SymbolText = label;
            m_Control.SymbolUnit = "";
            m_Control.TipLabel = description.Description;
            m_Control.MouseDown += new MouseEventHandler(OnMouseDown);
            m_Control.SizeChanged += new EventHandler(SizeChanged);
            // The wrapper's name is "UC" followed by the suffixed name, for example
            // "UCRF_numeric".
            this.Name = "UC" + name;
            this.Controls.Add(m_Control);
            m_Width = m_Control.Width;
            m_Height = m_Control.Height;
            this.Size = m_Control.Size;

            // Only standalone integer controls get their items here, from the map; bound fields go
            // through OnExpertModeChange instead.
            if (BitField != null)
                OnExpertModeChange(index, false);
            else if (description.ContentType == BaseContentTypeType.Integer)
                FillItems(description);
            // Controls marked COMPANY_INTERNAL are expert-only.
            SetProperty("AppMode", description.Attributes != null && description.Attributes.Contains("COMPANY_INTERNAL"));

            // These handlers are attached last, once m_Control exists, because OnUpdateFromDriver
            // returns early while m_Control is null.
            UpdateFromDriverRequest += OnUpdateFromDriver;
            ExpertModeChange += OnExpertModeChange;
            EnableChange += OnEnableChange;
            m_bEnabled = true;
        }

        /// <summary>
        /// Fills the combo box of a control with the map's items, leaving out the expert-only ones.
        /// </summary>
        private void FillItems(ControlType description)
        {
            quabeVanComboBoxUserControl control = (quabeVanComboBoxUserControl)m_Control;
            control.Clear();
            if (description.ItemList == null)
                return;
            // Only the first item list is used. The attribute must equal "COMPANY_INTERNAL"
            // exactly here, whereas Init matches it anywhere in the attribute text.
            foreach (ItemType item in description.ItemList[0].Item)
            {
                if (item.Attributes == "COMPANY_INTERNAL")
                    continue;
                control.AddItem(item.String, Convert.ToInt32(item.Value), description.Description, "");
            }
        }

        /// <summary>
        /// Refreshes the control from its register field, then lets the owner fill it (GetRequest).
        /// </summary>
        private void OnUpdateFromDriver(int index)
        {
            uint uErr;
            uint value;
            // The update event reaches controls of every unit, so a control reacts only when the
            // index is its own.
            if (index != Index || m_Control == null)
                return;
            if (m_bRegisterAccess)
            {
                // A failed read leaves the control as it was.
                value = ReadData(out uErr);
                if (uErr == NativeDriver.TM_OK)
                    Data = (int)((value & RegMask) >> BitField.PositionInBits);
            }
            // The owner is asked to fill the control even when the read failed and even when there
            // is no register.
            raise_GetRequest();
            raise_GetRequestDetail(ControlName);
        }

        /// <summary>
        /// A change made by the user (not by Data or sData) writes the field with a
        /// read-modify-write of its register and then, once the register took it, asks the owner
        /// to act on it (SetRequest). The change is reported as made by the inner control, whose
        /// name macros record.
        /// </summary>
        private void OnControlValueChanged(object sender, EventArgs e)
        {
            uint uErr = 0;
            uint value;
            if (!m_bUpdateOnValueChange)
                return;
            // ValueChange is raised before any write, whether or not the write later succeeds.
            raise_ValueChange(m_Control.DedicatedControl, new ValueChangeArgs(m_Control.ctrlData));
            if (m_bRegisterAccess)
            {
                value = ReadData(out uErr);
                if (uErr == NativeDriver.TM_OK)
                    uErr = WriteData((value & ~RegMask) | (((uint)m_Control.Data << BitField.PositionInBits) & RegMask));
            }
            if (uErr == NativeDriver.TM_OK)
            {
                raise_SetRequest();
                raise_SetRequestDetail(ControlName, m_Control.ctrlData);
            }
            // Update events are re-enabled after every user change, even one the register did not
            // take.
            raise_EvtUpdateEventEnable(m_Control.DedicatedControl, true);
        }

        /// <summary>
        /// Map numbers are hexadecimal with an 'H' prefix ("H1F") or decimal.
        /// </summary>
        private static uint ParseNumber(string value)
        {
            // A lower-case 'h' is accepted too: "h1F" and "H1F" both give 31, and "31" also gives
            // 31.
            if (value.StartsWith("H", StringComparison.OrdinalIgnoreCase))
                return Convert.ToUInt32(value.Substring(1), 16);
            return Convert.ToUInt32(value);
        }

        private static double ParseDouble(string value, double defaultValue)
        {
            // The invariant culture makes "0.5" parse the same under any locale; a null or empty
            // value returns the default.
            return string.IsNullOrEmpty(value) ? defaultValue : double.Parse(value, CultureInfo.InvariantCulture);
        }
    }
}

/*
 * Wraps an inner quabeVanUserControl, m_Control, inside a container and passes its data, enable,
 * read-only, colour and property calls through to that inner control. Three private static events
 * carry a device index plus a flag to handlers. The expert-mode and enable handlers act only when
 * that index equals this instance's Index. Register values move over I2C through RegistersAPI,
 * using unmanaged address and data buffers of uAddressSize and uDataSize bytes. Those buffers, the
 * static-event handlers and the inner control are all released together in ReleaseResources when
 * the control is disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace quabeVan
{
    public partial class quabeVanGenericControl : quabeVanUserControl
    {
        public string FunctionName;
        public string GroupName;
        public string ControlName;
        public string FunctionIndex;
        public string GroupIndex;
        public string ControlIndex;
        public int Weight;

        //*************************************************
        //** Events
        //*************************************************
        public event SetHandler SetRequest;
        //*************************************************
        //** Events Raisers
        //*************************************************
        protected void raise_SetRequest() 
        {
            SetHandler handler;
            // The delegate is copied to a local before the null check, so a handler removed
            // between the check and the call cannot leave a null to invoke. The other raisers
            // below follow the same pattern.
            handler = SetRequest;
        
            if (handler != null) 
            {
                handler();
            }
        }
        //*************************************************
        //** Events
        //*************************************************
        public event GetHandler GetRequest;
        //*************************************************
        //** Events Raisers
        //*************************************************
        protected void raise_GetRequest() 
        {
            GetHandler handler;
            handler = GetRequest;
        
            if (handler != null) 
            {
                handler();
            }
        }
        //*************************************************
        //** Events
        //*************************************************
        public event SetHandlerDetail SetRequestDetail;
        //*************************************************
        //** Events Raisers
        //*************************************************
        protected void raise_SetRequestDetail(string CtrlName, double Data) 
        {
            SetHandlerDetail handler;
            handler = SetRequestDetail;
        
            if (handler != null) 
            {
                handler(CtrlName, Data);
            }
        }
        //*************************************************
        //** Events
        //*************************************************
        public event GetHandlerDetail GetRequestDetail;
        //*************************************************
        //** Events Raisers
        //*************************************************
        protected void raise_GetRequestDetail(string CtrlName) 
        {
            GetHandlerDetail handler;
            handler = GetRequestDetail;
        
            if (handler != null) 
            {
                handler(CtrlName);
            }
        }
        //*************************************************
        //** Events
        //*************************************************
        private static event UpdateFromDriverHandler UpdateFromDriverRequest;
        //*************************************************
        //** Events Raisers
        //*************************************************
        protected static void raise_UpdateFromDriverRequest(int index) 
        {
            // The event is static, so every handler attached from any instance sees each raise.
            // Each handler then has to filter by index itself.
            UpdateFromDriverHandler handler;
            handler = UpdateFromDriverRequest;
        
            if (handler != null) 
            {
                handler(index);
            }
        }
        //*************************************************
        //** Events
        //*************************************************
        private static event ExpertModeHandler ExpertModeChange;
        //*************************************************
        //** Events Raisers
        //*************************************************
        protected static void raise_ExpertModeChange(int index, bool bExpertMode) 
        {
            ExpertModeHandler handler;
            handler = ExpertModeChange;
        
            if (handler != null) 
            {
                handler(index, bExpertMode);
            }
        }
        //*************************************************
        //** Events
        //*************************************************
        private static event EnableHandler EnableChange;

        //*************************************************
        //** Events Raisers
        //*************************************************
        protected static void raise_EnableChange(int index, bool bEnable) 
        {
            EnableHandler handler;
            handler = EnableChange;

            if (handler != null)
            {
                handler(index, bEnable);
            }
        }

        //*************************************************
        //** Delegates
        //*************************************************
        private delegate void UpdateFromDriverHandler(int index);
        /// <summary>
        /// These private delegate types exist only for the static broadcast events above. The
        /// public ones are for per-instance requests.
        /// </summary>
        private delegate void ExpertModeHandler(int index, bool bExpertMode);
        private delegate void EnableHandler(int index, bool bEnable);
        public delegate void SetHandler();
        public delegate void GetHandler();
        public delegate void SetHandlerDetail(string CtrlName, double Data);
        public delegate void GetHandlerDetail(string CtrlName);
        /// <summary>
        /// Has the signature of a debug-message writer: a numeric level and a text, returning a
        /// uint status.
        /// </summary>
        public delegate uint DbgMsgWriteDelegate(uint level, string tStr);

        //*************************************************
        //** private members
        //*************************************************
        private valvanorToolRegistersAPI RegistersAPI = null;
        /// <summary>
        /// The device index passed to I2CRead and I2CWrite. It is also the value compared against
        /// the index carried by the static broadcast events.
        /// </summary>
        private int Index = 0;
        private RegisterBitFieldType BitField = null;
        private RegisterType Register = null;
        private RegisterListType RegisterList = null;
        private quabeVanUserControl m_Control = null;
        private quabeVanUserControlContainer m_Container;

        private uint RegMask;
        /// <summary>
        /// pAddress must point to at least uAddressSize bytes and pData to at least uDataSize
        /// bytes. Both are released with Marshal.FreeHGlobal, which is a no-op on a null pointer.
        /// </summary>
        unsafe private byte uAddressSize = 0;
        unsafe private byte* pAddress = null;
        unsafe private byte uDataSize = 0;
        unsafe private byte* pData = null;

        private bool m_bExpert = false;
        /// <summary>
        /// These dimensions are what the Visible setter restores when the control is shown again,
        /// 300 by 20 unless changed.
        /// </summary>
        private int m_Height = 20;
        private int m_Width = 300;
        private bool m_bRegisterAccess = false;
        /// <summary>
        /// This is false only while the Data, sData and ctrlData setters write into the inner
        /// control, and true at all other times.
        /// </summary>
        private bool m_bUpdateOnValueChange = true;
        private bool m_bEnabled = false;
        private bool m_bShortName = false;

        // External delegates
        private DbgMsgWriteDelegate DbgMsgWrite = null;

        //*************************************************
        //** public properties
        //*************************************************
        public bool ExpertMode
        {
            get
            {
                return m_bExpert;
            }
        }

        //*************************************************
        //** public properties
        //*************************************************
        public void RegisterDbgMsgWrite(DbgMsgWriteDelegate DbgMsgWrite)
        {
            // Replaces any delegate registered earlier; only one writer is kept.
            this.DbgMsgWrite = DbgMsgWrite;
        }

        [Browsable(true),
        DefaultValue("false"),
        Description("Allow control write access"),
        Category("_NXPFE")]
        public override bool Enabled
        {
            get { return m_Control.Enabled; }
            set 
            {
                // The flag is recorded here as well as on the inner control. The getter reads only
                // the inner control.
                m_bEnabled = value;
                m_Control.Enabled = value;
            }
        }

        [Browsable(true),
        DefaultValue("true"),
        Description("change control visibility"),
        Category("_NXPFE")]
        public virtual bool Visible
        {
            get
            {
                // Visibility is encoded purely as size, so a control sized 0 by 0 by any other
                // means also reports itself as hidden.
                if (this.Size == new Size(0, 0))
                    return false;
                else
                    return true;
            }
            set
            {
                // AutoSize is turned off so the explicit size assigned below is kept rather than
                // recomputed from the content.
                AutoSize = false;
                if (value == false)
                {
                    this.Size = new Size(0, 0);
                }
                else
                {
                    // Restores m_Width by m_Height, not the size the control had before it was
                    // hidden.
                    this.Size = new Size(m_Width, m_Height);
                }
            }
        }

        [Browsable(true),
        DefaultValue("false"),
        Description("Allow control write access"),
        Category("_NXPFE")]
        public override bool ReadOnly
        {
            get { return m_Control.ReadOnly; }
            set 
            {
                m_Control.ReadOnly = value;
            }
        }

        [Browsable(true),
        DefaultValue("0"),
        Description(""),
        Category("_NXPFE")]
        public override int Data
        {
            get
            {
                return m_Control.Data;
            }
            set
            {
                // The flag is lowered for the single write and raised again afterwards. A throwing
                // setter on the inner control would leave it false.
                m_bUpdateOnValueChange = false;
                m_Control.Data = value;
                m_bUpdateOnValueChange = true;
            }
        }
        [Browsable(true),
        DefaultValue("0"),
        Description(""),
        Category("_NXPFE")]
        public override string sData
        {
            get
            {
                return m_Control.sData;
            }
            set
            {
                m_bUpdateOnValueChange = false;
                m_Control.sData = value;
                m_bUpdateOnValueChange = true;
            }
        }
        [Browsable(true),
        DefaultValue("0.0"),
        Description(""),
        Category("_NXPFE")]
        public override double ctrlData
        {
            get
            {
                return m_Control.ctrlData;
            }
            set
            {
                m_bUpdateOnValueChange = false;
                m_Control.ctrlData = value;
                m_bUpdateOnValueChange = true;
            }
        }
        [Browsable(true),
        DefaultValue(""),
        Description(""),
        Category("_NXPFE")]
        public override string sctrlData
        {
            get
            {
                return m_Control.sctrlData;
            }
            set
            {
                // Unlike the other data setters, this one does not lower m_bUpdateOnValueChange.
                m_Control.sctrlData = value;
            }
        }

        [Browsable(true),
        DefaultValue("0"),
        Description(""),
        Category("_NXPFE")]
        public override int DataThrough
        {
            get
            {
                // Refreshes from the driver for this Index before returning the inner control's
                // Data. The setter writes straight through without touching the update flag.
                OnUpdateFromDriver(Index);
                return m_Control.Data;
            }
            set
            {
                m_Control.Data = value;
            }
        }
        [Browsable(true),
        DefaultValue("0"),
        Description(""),
        Category("_NXPFE")]
        public override string sDataThrough
        {
            get
            {
                OnUpdateFromDriver(Index);
                return m_Control.sData;
            }
            set
            {
                m_Control.sData = value;
            }
        }
        public int LabelSize
        {
            // The getter reads LabelSize while the setter writes LabelMinimumSize, so reading back
            // may not return the value just set.
            get { return m_Container.LabelSize; }
            set { m_Container.LabelMinimumSize = value; }
        }

        public override System.Drawing.Color BackColor
        {
            get { return m_Control.BackColor; }
            set { m_Control.BackColor = value; }
        }

        public override string TipLabel
        {
            get { return m_Control.TipLabel; }
        }

        public override Control[] TipControls
        {
            get { return m_Control.TipControls; }
        }

        public override void SetProperty(string PropertyName, object PropertyValue)
        {
            bool bConfirmExpertMode = true;
            // Every property is first handed to the inner control. The three names below are then
            // handled here as well.
            m_Control.SetProperty(PropertyName, PropertyValue);

            if (PropertyName == "AppMode")
            {
                // The value must be a bool or the cast throws InvalidCastException. True gives a
                // LemonChiffon panel and false the system control colour.
                m_bExpert = (bool)PropertyValue;

                if (m_bExpert == bConfirmExpertMode)
                {
                    m_Control.PanelColor = Color.LemonChiffon;
                }
                else
                {
                    m_Control.PanelColor = SystemColors.Control;
                }
            }
            if (PropertyName == "Unit")
            {
                // Unit and Label values must be strings, or the casts throw.
                m_Control.SymbolUnit = (string)PropertyValue;
            }
            if (PropertyName == "Label")
            {
                m_Control.SymbolText = (string)PropertyValue;
            }

        }
        public override void GetProperty(string PropertyName, ref object PropertyValue)
        {
            m_Control.GetProperty(PropertyName, ref PropertyValue);
        }

        unsafe private void ReleaseResources()
        {
            // Each buffer is nulled right after it is freed, so a second call frees null and does
            // nothing.
            Marshal.FreeHGlobal((IntPtr)pData);

            pData = null;

            Marshal.FreeHGlobal((IntPtr)pAddress);

            pAddress = null;

            // Detaching from the static events removes the references they hold to this instance.
            // Removing a handler that was never attached has no effect.
            UpdateFromDriverRequest -= OnUpdateFromDriver;

            ExpertModeChange -= OnExpertModeChange;

            EnableChange -= OnEnableChange;

            if (m_Control != null)
            {
                m_Control.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only when disposing is true. The finally block makes sure the
            // base class still disposes even if ReleaseResources throws.
            if (disposing)
            {
                try
                {
                    ReleaseResources();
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

        private void InitializeComponent()
        {
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        //*************************************************
        //** public interface
        //*************************************************
        public void UpdateFromDriver()
        {
            OnUpdateFromDriver(Index);
        }
        /// <summary>
        /// The static form broadcasts to every handler on the shared event. The instance form above
        /// refreshes only this control.
        /// </summary>
        public static void UpdateFromDriver(int index)
        {
            raise_UpdateFromDriverRequest(index);
        }

        public static void SetExpertMode(int index, bool bExpertMode)
        {
            raise_ExpertModeChange(index, bExpertMode);
        }

        public static bool ControlIsValid(ControlType Control)
        {
            bool bValid = true;

            // Exactly five content types are accepted: Integer, Numeric, BIT, Text and Button. Any
            // other type makes the control invalid.
            if (Control.ContentType != BaseContentTypeType.Integer &&
                Control.ContentType != BaseContentTypeType.Numeric &&
                Control.ContentType != BaseContentTypeType.BIT &&
                Control.ContentType != BaseContentTypeType.Text &&
                Control.ContentType != BaseContentTypeType.Button)
                bValid = false;

            return bValid;
        }

        public static bool BitFieldIsValid(RegisterBitFieldType BitField)
        {
            bool bValid = true;

            // A bit field is rejected when Function or Group is null, empty or "???", when
            // FriendlyName is null, or when its type is not Integer, Numeric or BIT. Text and
            // Button fields are accepted for controls but not for bit fields.
            if (BitField.Function == null)
                bValid = false;
            if (BitField.Function == "")
                bValid = false;
            if (BitField.Function == "???")
                bValid = false;
            if (BitField.Group == null)
                bValid = false;
            if (BitField.Group == "???")
                bValid = false;
            if (BitField.Group == "")
                bValid = false;
            if(BitField.ContentType != BaseContentTypeType.Integer &&
                BitField.ContentType != BaseContentTypeType.Numeric &&
                BitField.ContentType != BaseContentTypeType.BIT)
                    bValid = false;
            if(BitField.FriendlyName == null)
                bValid = false;

            return bValid;
        }


        public static void SetEnable(int index, bool bEnable)
        {
            raise_EnableChange(index, bEnable);
        }

        //*************************************************
        //** utilities
        //*************************************************
        private static void GetTabIndex(string input, out string index, out string name)
        {
            //Match tab number
            Match my_match = null;

            //Look for tab number
            my_match = Regex.Match(input, @"(?<index>\d+)" + "__" + @"(?<name>.*)");

            // The pattern is unanchored and takes the first digits followed by two underscores.
            // "7__Gain" gives index "7" and name "Gain", and "1__2__x" gives index "1" and name
            // "2__x". "Gain" does not match, so the whole input becomes the name and the index is
            // empty.
            if (my_match.Success)
            {
                name = my_match.Groups["name"].Value;
                index = my_match.Groups["index"].Value;
            }
            else
            {
                name = input;
                index = "";
            }

        }

        unsafe private uint ReadData(out uint uErr)
        {

            uint Data = 0;

            // The read fills pData with uDataSize bytes for the register at pAddress; its status
            // code goes back in uErr, and the bytes are a register value only when it is 0.
            uErr = RegistersAPI.I2CRead(Index, uAddressSize, pAddress, uDataSize, pData);

            // Bytes are assembled most significant first. With uDataSize 2 and bytes 0x12, 0x34,
            // Data becomes 0x12 and then 0x1234. With more than four bytes the earliest ones shift
            // out of the uint, and with uDataSize 0 the result is 0.
            for (byte i = 0; i < uDataSize; i++)
            {
                Data <<= 8;
                Data += (uint)(pData[i] & 0xff);
            }

            return Data;

        }
        unsafe private uint WriteData(uint ulData)
        {

            // This is the inverse of ReadData, most significant byte first. For uDataSize 2 and
            // 0x1234, i = 0 shifts by 8 to store 0x12, and i = 1 shifts by 0 to store 0x34.
            for (byte i = 0; i < uDataSize; i++)
                pData[i] = (byte)((ulData >> (uDataSize - i - 1) * 8) & 0xFF);

            // The status goes back to the caller, which tells by it whether the write reached the
            // device.
            return RegistersAPI.I2CWrite(Index, uAddressSize, pAddress, uDataSize, pData);

        }

        private void OnExpertModeChange(int index, bool bExpertMode)
        {
            bool bConfirmExpertMode = true;
            // Broadcasts for other indices, or before an inner control exists, are ignored.
            if (Index == index && m_Control != null)
            {
                // bConfirmExpertMode is always true, so this hides the control only when expert
                // mode is being switched off while AppMode last set it to expert. Switching expert
                // mode on does not show the control again here.
                if (bExpertMode == false && m_bExpert == bConfirmExpertMode)
                {
                    Visible = bExpertMode;
                }

                ItemType[] items = null;
                ItemType CurrentItem = null;

                // For Integer bit fields the inner control must be a quabeVanComboBoxUserControl.
                // Otherwise the as-cast yields null and Clear throws.
                if (BitField != null && BitField.ContentType == BaseContentTypeType.Integer)
                {
                    quabeVanComboBoxUserControl control = m_Control as quabeVanComboBoxUserControl;
                    control.Clear();
                    // The list is rebuilt from scratch each time from the first ItemList entry
                    // only. Items marked COMPANY_INTERNAL are added only in expert mode, and
                    // Convert.ToInt32 throws if an item's Value cannot be converted.
                    items = BitField.ItemList[0].Item;
                    for (int i = 0; i < items.Length; i++)
                    {
                        CurrentItem = items[i];
                        if (CurrentItem.Attributes == "COMPANY_INTERNAL" && bExpertMode == false) 
                            continue;
                        control.AddItem(CurrentItem.String, Convert.ToInt32(CurrentItem.Value), BitField.Description, "");
                    }
                }

            }
        }
        private void OnEnableChange(int index, bool bEnable)
        {
            if (Index == index && m_Control != null)
            {
                // Only the inner control changes here; m_bEnabled keeps whatever the Enabled
                // property last stored.
                m_Control.Enabled = bEnable;
            }
        }

        //*************************************************
        //** mouse events
        //*************************************************

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            // A middle click refreshes from the driver first. The mouse-down is then passed on for
            // every button.
            if (e.Button == MouseButtons.Middle)
                OnUpdateFromDriver(Index);
            raise_MouseDown(sender, e);
        }

        //*************************************************
        //** repeat read events
        //*************************************************
        
        private void EnableRepeatRead(object sender, EventArgs e)
        {
            // Both handlers ignore their arguments and forward a fixed flag, true here and false
            // below.
            raise_RepeatReadEnable(true);
        }
        private void DisableRepeatRead(object sender, EventArgs e)
        {
            raise_RepeatReadEnable(false);
        }

        private void SizeChanged(object sender, EventArgs e)
        {
            // Keeps this control's width equal to the container's width each time it is invoked.
            Width = m_Container.Width;
        }

    }


}

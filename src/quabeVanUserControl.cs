/*
 * Extends quabeVanUC with state used by quabeVanToolTip and by subclasses: a tip label, the array
 * of child controls that should show the tip, and three stored symbol strings. Most other
 * properties are virtual placeholders with fixed results (Enabled true, ReadOnly false, Data 0,
 * empty strings, Bisque back color, null DedicatedControl) whose setters do nothing, so they only
 * carry meaning when overridden. Protected helpers measure a string in a control's font and widen
 * a combo box to fit its longest cboItem label.
 */
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace quabeVan
{
    /// <inheritdoc />
    public class quabeVanUserControl : quabeVanUC
    {
        #region "PRIVATE DECLARATIVE PART"

        private string m_symbolname;

        private string m_symboltext;

        private string m_symbolunit;

        /// <exclude />
        protected object m_tag = "";

        /// <summary>
        /// A container separate from the one in quabeVanUC; each class's Dispose releases its own
        /// and then calls its base.
        /// </summary>
        private System.ComponentModel.Container components;

        #endregion

        #region "CONTRUCTOR"
        /// <exclude />
        public quabeVanUserControl()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }
        #endregion

        #region "TIP AND TOOL TIP"

        /// <summary>
        /// Starts empty rather than null; quabeVanToolTip.SetToolTip overwrites it with every
        /// caption it applies.
        /// </summary>
        private string m_tipLabel = "";
        /// <summary>
        /// Stays null until a derived control assigns its parts; quabeVanToolTip.SetToolTip
        /// depends on it being set.
        /// </summary>
        private Control[] m_tipControl = null;

        /// <summary>
        /// Gets and sets the tip label
        /// </summary>
        [Browsable(true)]
        [Category("_NXPFE"), Description("Gets and sets the tip label")]
        public virtual string TipLabel
        {
            get
            {
                return this.m_tipLabel;
            }
            set
            {
                m_tipLabel = value;
            }
        }

        /// <summary>
        /// Gets a collection of controls handling tip
        /// </summary>
        [Browsable(false)]
        [Description("Gets a collection of controls handling tip")]
        public virtual Control[] TipControls
        {
            get
            {
                // Returns the stored array itself, so later changes to its elements are seen by
                // subsequent SetToolTip calls.
                return this.m_tipControl;
            }
            set
            {
                this.m_tipControl = value;
            }
        }
        #endregion

        #region "PROPERTIES"
        /// <exclude />
        public virtual string SymbolName
        {
            get
            {
                // Plain stored value with no checks; it stays null until assigned, as do
                // SymbolText and SymbolUnit.
                return m_symbolname;
            }
            set
            {
                m_symbolname = value;
            }
        }

        /// <exclude />
        public virtual string SymbolText
        {
            get
            {
                return m_symboltext;
            }
            set
            {
                m_symboltext = value;
            }
        }

        /// <exclude />
        public virtual string SymbolUnit
        {
            get
            {
                return m_symbolunit;
            }
            set
            {
                m_symbolunit = value;
            }
        }

        /// <exclude />
        public virtual bool Enabled
        {
            get
            {
                // Declared without override, so this property hides Control.Enabled: it always
                // reports true and ignores assignments, while the base Enabled is untouched.
                return true;
            }
            set
            {
            }
        }

        /// <exclude />
        public virtual bool ReadOnly
        {
            get
            {
                // Always false in this class; the setter discards the value.
                return false;
            }
            set
            {
            }
        }

        /// <exclude />
        public virtual int Data
        {
            get
            {
                // Always 0 here, and the setter below discards its value.
                return 0;
            }
            set
            {
            }
        }

        /// <exclude />
        public virtual string sData
        {
            get
            {
                string sdata = "";
                return sdata;
            }
            set
            {
            }
        }

        /// <exclude />
        public virtual double ctrlData
        {
            get
            {
                // Reads through the virtual Data, so an override of Data changes this result too.
                return Data;
            }
            set
            {
                // The cast truncates toward zero, so 3.7 becomes 3 and -3.7 becomes -3; in this
                // class Data's setter then discards it, so ctrlData still reads 0.
                Data = (int)value;
            }
        }

        /// <exclude />
        public virtual string sctrlData
        {
            get
            {
                return "";
            }
            set
            {
            }
        }

        /// <exclude />
        public virtual int DataThrough
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        /// <exclude />
        public virtual string sDataThrough
        {
            get
            {
                return "";
            }
            set
            {
            }
        }

        /// <exclude />
        public virtual string Name
        {
            get
            {
                // Forwards to Control.Name, so this hiding property and the base one always agree.
                return base.Name;
            }
            set
            {
                base.Name = value;
            }
        }

        /// <exclude />
        public virtual Color BackColor
        {
            get
            {
                // Reports Bisque regardless of the real background, and setting it changes
                // nothing; PanelColor is what changes base.BackColor.
                return Color.Bisque;
            }
            set
            {
            }
        }

        /// <exclude />
        public virtual Color ForeColor
        {
            // Write-only and ignored in this class.
            set
            {
            }
        }

        /// <exclude />
        public virtual Color PanelColor
        {
            set
            {
                // Sets the UserControl's own background, which the BackColor property above does
                // not report.
                base.BackColor = value;
            }
        }

        /// <exclude />
        public virtual Control DedicatedControl
        {
            get
            {
                // This class has no dedicated control, so callers get null.
                Control ctrl = null;
                return ctrl;
            }
        }

        /// <exclude />
        public virtual bool Italic
        {
            set
            {
            }
        }

        /// <inheritdoc />
        public virtual void SetProperty(string PropertyName, object PropertyValue)
        {
        }

        /// <inheritdoc />
        public virtual void GetProperty(string PropertyName, ref object PropertyValue)
        {
        }

        #endregion

        #region "DISPOSE"
        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {

            if (disposing)
            {
                // As in quabeVanUC, the finally block ensures the base disposal runs, and that
                // disposal in turn releases quabeVanUC's container.
                try
                {

                    if (components != null)
                    {
                        components.Dispose();
                    }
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

        #endregion

        #region "WINDOWS FORM DESIGNER GENERATED CODE"

        /// <exclude />
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            //quabeVanUserControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "quabeVanUserControl";
            this.Size = new System.Drawing.Size(130, 37);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region "PROTECTED METHODS"

        /// <summary>
        /// Calculates control string width (in pixels)
        /// </summary>
        /// <param name="ctrl">The control from which font is retrieved</param>
        /// <param name="string">The string for which pixel is calculated</param>
        /// <returns>Return the pixel length</returns>
        protected int GetStringWidth(Control ctrl, string @string)
        {

            int result = 0;
            Font cFont = null;
            Graphics graph = null;
            SizeF drawingSize;

            // The Graphics object from CreateGraphics is disposed once the string is measured.
            graph = ctrl.CreateGraphics();
            cFont = ctrl.Font;
            // The measurement uses the control's current font, so a later change of Font makes
            // earlier widths stale.
            drawingSize = graph.MeasureString(@string, cFont);
            graph.Dispose();
            // The float width is truncated, not rounded: 57.8 pixels becomes 57.
            result = (int)(drawingSize.Width);

            return result;
        }

        /// <summary>
        /// Sets the combo box width so that its widest item fits
        /// </summary>
        /// <param name="ctrl">The combo box to resize</param>
        protected void AdjustComboBoxWidth(ComboBox ctrl)
        {

            int maxStringWidth = 0;
            int curStringWidth = 0;
            cboItem curItem = null;

            maxStringWidth = 0;
            // foreach casts each item to cboItem, so an item of another type throws
            // InvalidCastException.
            foreach (cboItem item in ctrl.Items)
            {
                curItem = item;
                curStringWidth = GetStringWidth(ctrl, curItem.ItemLabel);
                if (curStringWidth > maxStringWidth)
                {
                    maxStringWidth = curStringWidth;
                }
            }

            // Leaves room for the vertical scroll bar's width. Example: a widest label of 80 and a
            // scroll bar of 17 give a width of 102; an empty list gives just the scroll bar width
            // plus 5.
            ctrl.Width = maxStringWidth + SystemInformation.VerticalScrollBarWidth + 5; //Pixel as offset

        }

        #endregion

    }

}

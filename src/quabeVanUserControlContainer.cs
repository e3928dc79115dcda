using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;


namespace quabeVan
{
    /// <summary>
    /// Container control.
    /// The control help to organize a series of controls as a logic group. It will calculated the
    /// best layout size to minimize the overal space required. Helping to have a preeety catalogue view.
    /// </summary>
    [DefaultProperty("SymbolName")]
    public class quabeVanUserControlContainer : quabeVanUserControl
    {
        #region Fields
        bool m_PerfomLayout = true;
        string m_symbolName = "container_name";
        string m_symbolText = "container_text";
        string m_symbolUnit = "container_unit";
        private System.ComponentModel.Container components;
        private System.Windows.Forms.Label untContainer;
        private System.Windows.Forms.Label lblContainer;
        protected bool bDoNotUpdate = false;
        int m_appMode = 0;
        int m_LabelMinimumSize = 0;

        List<Control> ctrlContainerList = null;
        int OffsetLbl = 0;
        int OffsetCtrl = 10;
        int OffsetUnt = 20;
        #endregion

        #region constructor

        /// <summary>
        /// Container class constructor, components and events initializatoin
        /// </summary>
        public quabeVanUserControlContainer()
        {
            //InitializeComponent is always called first 
            InitializeComponent();

            //Init ctrl panel container List
            ctrlContainerList = new List<Control>();

            // Assign the controls showing the tool tip
            Control[] TipControlsList = new Control[2];
            // Both captions share the tool tip so hovering either the label or the unit shows it;
            // the inner controls added later are not in this list.
            TipControlsList[0] = lblContainer;
            TipControlsList[1] = untContainer;
            TipControls = TipControlsList;

            // By default, controls have a margin of one pixel
            Padding p = new Padding(1);
            // Overrides the zero margin set in InitializeComponent, so this must run after it.
            this.Margin = p;

            //By default, label minimum size is 120
            m_LabelMinimumSize = 120;

            // First layout uses the 120 pixel minimum, so added controls start at x 120 even while
            // the label is narrower.
            MyUpdateLayout();
        }
        #endregion

        /// <summary>
        /// Populate the container control list with windows forms controls
        /// </summary>
        /// <param name="ctrl">control</param>
        public void AddControl(Control ctrl)
        {
            // The list drives layout order, and every listed control is placed at the same point
            // (OffsetCtrl, 0).
            ctrlContainerList.Add(ctrl);
            ctrl.MouseDown += new MouseEventHandler(this.OnMouseDown);
            // Resizing an inner control re-runs the layout, so the unit caption follows a control
            // that grows.
            ctrl.SizeChanged += new EventHandler(this.OnSizeChanged);
            // Added to Controls after the list, so the layout below sees the new control and it is
            // also shown.
            this.Controls.Add(ctrl);
            MyUpdateLayout(); // update layout
        }

        /// <summary>
        /// Force dimensions calculations. Container will then have the best possible size.
        /// </summary>
        public void RefreshLayoutC()
        {
            MyUpdateLayout();
        }

        #region Properties

        /// <summary>
        /// Symbol name of the control
        /// </summary>
        [Browsable(true)]
        [DefaultValue("container_name")]
        [Category("_NXPFE"), Description("Gets and sets the symbol name")]
        public string SymbolName
        {
            get
            {
                return m_symbolName;
            }
            set
            {
                m_symbolName = value;
                lblContainer.Name = "lbl" + value;
                untContainer.Name = "unt" + value;
            }
        }

        /// <summary>
        /// Symbol text
        /// </summary>
        [Browsable(true)]
        [DefaultValue("container_text")]
        [Category("_NXPFE"), Description("Gets and sets the symbol text")]
        public override string SymbolText
        {
            get
            {
                return m_symbolText;
            }
            set
            {
                m_symbolText = value;
                // Setting Text fires lblContainer_TextChanged, which lays out with the old width;
                // the explicit layout at the end uses the new width.
                lblContainer.Text = value;

                // The extra "_" leaves one character of slack after the text. Null and empty
                // collapse the label to zero width.
                if ((value != "") && (value != null))
                {
                    lblContainer.Width = GetStringWidth(lblContainer, value + "_");
                }
                else
                {
                    lblContainer.Width = 0;
                }
                // Only an empty string drops the minimum, so controls move hard left. Null keeps
                // the current minimum, and a later non-empty text does not restore it.
                if (value == "")
                {
                    m_LabelMinimumSize = 0;
                }
                MyUpdateLayout();
            }
        }

        /// <summary>
        /// Symbol unit text
        /// </summary>
        [Browsable(true)]
        [DefaultValue("container_unit")]
        [Category("_NXPFE"), Description("Gets and sets the symbol unit")]
        public override string SymbolUnit
        {
            get
            {
                return m_symbolUnit;
            }
            set
            {
                m_symbolUnit = value;
 

                // Concatenating with "" turns null into an empty caption.
                untContainer.Text = "" + value;

                if ((value != "") && (value != null))
                {
                    // Same one-character slack as the label, so the unit is never clipped.
                    untContainer.Width = GetStringWidth(untContainer, value + "_");
                }
                else
                {
                    untContainer.Width = 0;
                }
                MyUpdateLayout();
            }
        }

        /// <summary>
        /// Sets the application mode
        /// </summary>
        [Browsable(false)]
        [DefaultValue(0)]
        [Description("Sets the application mode")]
        public int ApplicationMode
        {
            set
            {
                // Stored only and never read here; there is no getter.
                m_appMode = value;
            }
        }

        /// <summary>
        /// Minimum size of the logic control catalog entry
        /// </summary>
        public virtual int LabelMinimumSize
        {
            get
            {
                return m_LabelMinimumSize;
            }
            set
            {
                m_LabelMinimumSize = value;
                // Raising this pushes every inner control right, because OffsetCtrl is the larger
                // of label width and this value.
                MyUpdateLayout();
            }
        }

        /// <summary>
        /// Return the offset of the controls, the size fo the label + some
        /// </summary>
        [Browsable(true)]
        [DefaultValue("")]
        [Category("_NXPFE"), Description("Gets and sets the minimum size for alignment")]
        public int LabelSize
        {
            get
            {
                // This is the x where the inner controls start after the last layout, not the
                // label width itself, so it is stale until a layout runs.
                return OffsetCtrl;
            }
        }
        #endregion

        #region overrided methods

        /// <summary>
        /// Set the tag controls of this container to be an object having
        /// some meaning
        /// </summary>
        [Browsable(true)]
        [Category("_NXPFE"), Description("Gets and sets the tag object")]
        public new virtual object Tag
        {
            get
            {
                return m_tag;
            }
            set
            {
                m_tag = value;
                lblContainer.Tag = value;
                untContainer.Tag = value;
            }
        }

        #endregion
        /// <summary>
        /// Set the enable state of this controls
        /// </summary>
        [Browsable(true)]
        [DefaultValue("true")]
        [Category("_NXPFE"), Description("Allow control write access")]
        public override bool Enabled
        {
            get
            {
                // Reports only the label state; the inner controls are never enabled or disabled
                // here.
                return lblContainer.Enabled;
            }
            set
            {
                lblContainer.Enabled = value;
                untContainer.Enabled = value;
            }
        }

        /// <summary>
        /// Set all the controls, with exception to the unit field, have the property "readOnly" or disabled
        /// </summary>
        [Browsable(true)]
        [DefaultValue("false")]
        [Category("_NXPFE"), Description("Allow control write access")]
        public override bool ReadOnly
        {
            get
            {
                // Always false, and the setter ignores its value.
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Italize the label text of the control catalog entry
        /// </summary>
        public override bool Italic
        {
            set
            {
                if (true == value)
                {
                    // Keeps existing style bits and adds italic. Each call builds a new Font.
                    lblContainer.Font = new Font(lblContainer.Font.Name, lblContainer.Font.SizeInPoints, lblContainer.Font.Style | FontStyle.Italic, lblContainer.Font.Unit, 0);
                }
                else
                {
                    // Resets to Regular, which also drops bold or underline, not just italic.
                    lblContainer.Font = new Font(lblContainer.Font.Name, lblContainer.Font.SizeInPoints, FontStyle.Regular, lblContainer.Font.Unit, 0);
                }
            }
        }

        /// <summary>
        /// Raise the mouse down event of this container
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">mouse arguments</param>
        protected virtual void RaiseMouseDown(object sender, MouseEventArgs e)
        {
            // Lets subclasses intercept the mouse-down of any inner control before the base raise.
            raise_MouseDown(sender, e);
        }

        #region defini layout

        /// <summary>
        /// Update layout size. Calculates the alignement offsets. Moves around the controls previously added to the collection.
        /// Manages the best spacing alignement between all controls.
        /// Spaces everything in control catalog entry, unit and main control.
        /// </summary>
        void MyUpdateLayout()
        {

            int width;
            int x;
            int midHeight = 0;
            int Max = 0;
            Control ctrl = null;
            int MaxControlWidth;
            int MaxControlHeight;

            width = 0;
            x= 0;
            OffsetLbl = 0;

            // compute the label side
            x = lblContainer.Width;
            OffsetCtrl = OffsetLbl + x;
            if (OffsetCtrl < m_LabelMinimumSize)
            {
                OffsetCtrl = m_LabelMinimumSize;
            }

            // width is 0 here, so midHeight starts at the label height. The same variable later
            // holds the vertical centering offset.
            midHeight = width + lblContainer.Height;

            // go trough the control container and update the data offset
            MaxControlWidth = 0;
            MaxControlHeight = 0;
            foreach (Control listctrl in ctrlContainerList)
            {
                ctrl = listctrl;
                ctrl.Location = new Point(OffsetCtrl, 0);
                if (MaxControlWidth < ctrl.Width)
                {
                    MaxControlWidth = ctrl.Width;
                }
                // Tracks the tallest inner control; adding width (still 0) changes nothing.
                if (MaxControlHeight < ctrl.Height+width)
                {
                    MaxControlHeight = ctrl.Height+width;
                }
            }
            // Example: label 80 and minimum 120 give OffsetCtrl 120. The widest control is 60, so
            // OffsetUnt is 180. A unit caption of 30 makes Width 210.
            OffsetUnt = OffsetCtrl + MaxControlWidth;
            x = untContainer.Width;
            Max = OffsetUnt + x;

            if (midHeight < MaxControlHeight)
                midHeight = MaxControlHeight;

            // Centers both captions on the tallest row. Example: label 13 and control 21 give an
            // offset of 4.
            width = (midHeight - lblContainer.Height) / 2;

            Point pt = new Point(OffsetLbl, width);
            lblContainer.Location = pt;
            Point ptt = new Point(OffsetUnt, width);
            untContainer.Location = ptt;
            // Setting this.Width does not resize inner controls, so their SizeChanged does not
            // re-enter this method.
            this.Width = Max;

            // Two spare pixels below the tallest item. With 21 this gives a Height of 23.
            this.Height = midHeight+2;


        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Component initialization
        /// </summary>
        private void InitializeComponent()
        {
            this.untContainer = new System.Windows.Forms.Label();
            this.lblContainer = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // untContainer
            // 
            this.untContainer.Location = new System.Drawing.Point(47, 0);
            this.untContainer.Name = "untContainer";
            this.untContainer.Size = new System.Drawing.Size(36, 13);
            this.untContainer.TabIndex = 0;
            this.untContainer.Text = "unit";
            this.untContainer.TextChanged += new System.EventHandler(this.untContainer_TextChanged);
            // 
            // lblContainer
            // 
            this.lblContainer.Location = new System.Drawing.Point(3, 0);
            this.lblContainer.Name = "lblContainer";
            this.lblContainer.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblContainer.Size = new System.Drawing.Size(36, 13);
            this.lblContainer.TabIndex = 0;
            this.lblContainer.Text = "label";
            this.lblContainer.TextChanged += new System.EventHandler(this.lblContainer_TextChanged);
            // 
            // quabeVanUserControlContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblContainer);
            this.Controls.Add(this.untContainer);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "quabeVanUserControlContainer";
            this.Size = new System.Drawing.Size(142, 24);
            this.ResumeLayout(false);

        }
        #endregion

        #region events methods

        /// <summary>
        /// Override the controls inside to batch mouse down events. Passes on.
        /// </summary>
        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            RaiseMouseDown(sender, e);
        }

        /// <summary>
        /// Size of the control core contents have changed. Update the layout.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">flop arguments</param>
        private void OnSizeChanged(Object sender, EventArgs e)
        {
            // Subclasses set bDoNotUpdate to batch changes without relayout. The SymbolText and
            // SymbolUnit setters still lay out explicitly.
            if (bDoNotUpdate == true)
            { }
            else
            {
                MyUpdateLayout();
            }
        }

        /// <summary>
        /// Text label changed. Update layout.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">flop arguments</param>
        private void lblContainer_TextChanged(object sender, EventArgs e)
        {
            // Fires on every text change, including from the SymbolText setter before its width is
            // updated.
            if (bDoNotUpdate == true)
            { }
            else
            {
                MyUpdateLayout();
            }
        }

        /// <summary>
        /// Unit text changed. Update layout
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">flop arguments</param>
        private void untContainer_TextChanged(object sender, EventArgs e)
        {
            if (bDoNotUpdate == true)
            { }
            else
            {
                MyUpdateLayout();
            }
        }
        #endregion

        #region Destructor
        /// <summary>
        /// component destructor override
        /// </summary>
        /// <param name="disposing"></param>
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
            { base.Dispose(disposing); }
        }
        #endregion
    }
}

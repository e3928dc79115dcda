using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

namespace quabeVan
{
    /// <summary>
    /// Defines a new set of controls which can be data bound. The intended usage of this control system is
    /// that a group box is created which holds a set of controls. A stored configuration data is read in, and
    /// passed to the group of controls to be data bound.
    /// </summary>
    /// 
    // Add ScrollableControlDesigner to control design to prevent error-and-add type behavior by MS.
    [Designer("System.Windows.Forms.Design.ScrollableControlDesigner, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public class quabeVanGroupBoxUserControl : quabeVanUserControl
    {
        #region AppMode Handling

        /// <summary>
        /// Declare class to handle mode changes.
        /// </summary>
        /// <param name="bExpert">expert mode flag</param>
        public delegate void AppModeHandler(bool bExpert);

        /// <summary>
        /// AppModeChange event holder. Needed to capture when the mode is toggled between user and expert.
        /// </summary>
        public event AppModeHandler AppModeChange;

        /// <summary>
        /// Raises the AppModeChange event.
        /// </summary>
        /// <param name="bExpert">Expert mode on or off</param>
        protected void raise_AppModeChange(bool bExpert)
        {
            AppModeHandler handler = null;
            // Copying the event to a local first means a handler unsubscribing on another thread
            // between the null test and the call cannot leave a null delegate to be invoked.
            handler = AppModeChange;
            if (handler != null) handler(bExpert);
        }
        #endregion

        #region Expert Mode assignment

        /// <summary>
        /// Variable holding the expert mode flag.
        /// </summary>
        private bool m_bExpert;

        /// <summary>
        /// ExpertMode parameter to set expert mode on or off. False for normal users.
        /// </summary>
        public bool ExpertMode
        {
            get
            {
                return m_bExpert;
            }
            set
            {
                m_bExpert = value;
                if (value == true)
                {
                    // Expert groups are highlighted in LemonChiffon so they stand out from groups
                    // shown to normal users.
                    gpb.BackColor = System.Drawing.Color.LemonChiffon;
                }
                else
                {
                    gpb.BackColor = System.Drawing.Color.Transparent;
                    // The mode change is raised only when expert mode is turned off. Turning it on
                    // recolours the group but tells no listener, so a tab page that has seen a
                    // group leave expert mode keeps that state.
                    raise_AppModeChange(value);
                }
            }
        }
        #endregion Expert Mode assignment

        #region Force Layout handling
        /// <summary>
        /// Local flag to indicate if the force layout is active or not.
        /// </summary>
        static bool m_bLayout = false;

        /// <summary>
        /// Declare class to handle the layout.
        /// </summary>
        private delegate void ForceLayoutDelegate();

        /// <summary>
        /// ForceLayout event holder. This must be an event as there is no need to hold onto the result.
        /// </summary>
        private static event ForceLayoutDelegate ForceLayout;

        /// <summary>
        /// Raises the ForceLayout event.
        /// </summary>
        protected static void raise_ForceLayout()
        {
            ForceLayoutDelegate handler = null;
            handler = ForceLayout;
            if (handler != null) handler();
        }

        /// <summary>
        /// Accessor function for SetLayout
        /// </summary>
        /// <param name="bLayout">Bool flag to turn layout on or off. True for on.</param>
        public static void SetLayout(bool bLayout)
        {
            m_bLayout = bLayout;
            if (m_bLayout == true)
            {
                // Raising only when the flag turns on lets callers add many controls with layout
                // off and then lay every group out in a single pass.
                raise_ForceLayout();
            }
        }
        #endregion Force Layout handling
        #region Control Wrappers

        /// <summary>
        /// Variable to hold the margin in the control to the internal group or panel.
        /// </summary>
        static int m_ulMargin = 3;

        /// <summary>
        /// Accessor function to set/retrieve the name of the held group box.
        /// </summary>
        [DefaultValue("groupBox_name")]
        [Category("_NXPFE")]
        [Browsable(true)]
        [Description("Gets and sets the group name")]
        public string GroupName
        {
            get
            {
                return m_groupName;
            }
            set
            {
                this.m_groupName = value;
                gpb.Name = "gpb" + value;
            }
        }
        /// <summary>
        /// Variable holding the name of the group box. 
        /// </summary>
        private string m_groupName = "groupBox_name";

        /// <summary>
        /// Accessor function to set/retrieve the text of the group box.
        /// </summary>
        [DefaultValue("groupBox_text")]
        [Category("_NXPFE")]
        [Browsable(true)]
        [Description("Gets and sets the group text")]
        public string GroupText
        {
            get
            {
                return m_groupText;
            }
            set
            {
                this.m_groupText = value;
                gpb.Text = value;
            }
        }
        /// <summary>
        /// Variable holding the name of the wrapped group text.
        /// </summary>
        private string m_groupText = "groupBox_text";

        
        /// <summary>
        /// Accessor function to the group text of the wrapped group box.
        /// </summary>
        [DefaultValue("groupBox_text")]
        [Category("_NXPFE")]
        [Browsable(true)]
        [Description("Gets and sets the group text")]
        public string Text
        {
            get
            {
                return m_groupText;
            }
            set
            {
                this.m_groupText = value;
                gpb.Text = value;
            }
        }

        /// <summary>
        /// Accessor function to the controls collection of the group box held within the wrapper.
        /// </summary>
        [Browsable(false)]
        [Description("Gets the collection of controls contained within the control")]        
        public virtual Control.ControlCollection Controls
        {
            get
            {
                // Return the controls from within the group box.
                if (m_Initialised == true)
                {
                    return this.gpb.Controls;
                }
                else
                {
                    return base.Controls;
                }
            }
        }
        
        /// <summary>
        /// Accessor ot the enabled flag
        /// </summary>
        [DefaultValue("false")]
        [Category("_NXPFE")]
        [Browsable(true)]
        [Description("Allow control write access")]
        public override bool Enabled
        {
            get
            {
                // This accessor always reports false and drops every assignment, so the group
                // wrapper can never be enabled through this property.
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Accessor to the readonly flag. This implementation has no control over this flag, so always false.
        /// </summary>
        [DefaultValue("false")]
        [Category("_NXPFE")]
        [Browsable(true)]
        [Description("Allow control write access")]
        public override bool ReadOnly
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
        /// <summary>
        /// Accessor function to retrieve the name of the user control.
        /// </summary>
        [DefaultValue("ugpb")]
        [Category("_NXPFE")]
        [Browsable(true)]
        [Description("control name")]

        public virtual string Name
        {
            get
            {
                // cast to base from quabevanUserControl
                return base.Name;
            }
            set
            {
                base.Name = value;
            }
        }
        #endregion Control Wrappers
        #region Wrapper Initialisation/Disposal             

        private bool m_Initialised = false;

        /// <summary>
        /// Container of the designer components.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The wrapped group box.
        /// </summary>
        private System.Windows.Forms.GroupBox gpb;
        #endregion
        #region initialisation/destruction

        /// <summary>
        /// Visibility of the group box
        /// </summary>
        private bool m_Visible = false;

        /// <summary>
        /// Size of the labels contained within the group box.
        /// </summary>
        private int m_LabelSize = 0;

        /// <summary>
        /// Initialises a new instance of the quabeVanGroupBoxUserControl class.
        /// </summary>
        public quabeVanGroupBoxUserControl()
        {
            this.m_groupName = "groupBox_name";
            this.m_groupText = "groupBox_text";
            this.m_Initialised = false;

            bool disposeOnError = true;
            try
            {
                InitializeComponent();
                // m_Initialised must be set only after InitializeComponent has added gpb through
                // base.Controls. Setting it earlier would have gpb add itself to its own
                // collection.
                m_Initialised = true;
                m_Visible = true;
                m_LabelSize = 0;
                // With layout off, the group box starts at zero size, and LayoutControl sizes it
                // later once it has content.
                gpb.Size = new Size(0, 0);
                ForceLayout += LayoutControl;
                // Every new group begins in expert mode. It only drops out when a non-expert
                // generic control is added, which sets ExpertMode to false in gpb_ControlAdded.
                ExpertMode = true;
                disposeOnError = false;
            }
            finally
            {
                // If construction throws, the partly built control is disposed here, so its
                // handles and the static ForceLayout subscription do not leak.
                if (disposeOnError)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// Applies the stored label size to each generic control held in the group box.
        /// </summary>
        public void SetLabelSize()
        {
            Type t;
            quabeVanGenericControl cntrl;
            foreach (Control ctrl in gpb.Controls)
            {
                t = ctrl.GetType();
                // This compares the exact type name, so a class derived from
                // quabeVanGenericControl is skipped and its label size is left as it was.
                if (t.FullName == "quabeVan.quabeVanGenericControl")
                {
                    cntrl = ctrl as quabeVanGenericControl;
                    cntrl.LabelSize = m_LabelSize;
                }
            }
        }
        /// <summary>
        /// Finalizes an instance of the quabeVanGroupBoxUserControl class.
        /// </summary>
        private void Finalise()
        {
            // The unsubscribe is needed because the static ForceLayout event would otherwise keep
            // disposed groups alive and still try to lay them out.
            ForceLayout -= LayoutControl;
            if (components != null)
            {
                components.Dispose();
            }
        }

        /// <summary>
        /// Initialises the child group box component, positioning it within the quabeVanGroupBoxUserControl.
        /// </summary>
        private void InitializeComponent()
        {
            this.gpb = new System.Windows.Forms.GroupBox();
            this.SuspendLayout();
            // 
            // gpb
            // 
            this.gpb.Location = new System.Drawing.Point(0, 0);
            this.gpb.Name = "gpb";
            this.gpb.Size = new System.Drawing.Size(306, 20);
            this.gpb.TabIndex = 0;
            this.gpb.TabStop = false;
            this.gpb.Text = "groupBox1";
            this.gpb.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.gpb_ControlAdded);
            this.gpb.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.gpb_ControlRemoved);
            // 
            // quabeVanGroupBoxUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoSize = false;
            this.Controls.Add(this.gpb);
            this.Name = "quabeVanGroupBoxUserControl";
            this.Size = new System.Drawing.Size(306, 225);
            this.Resize += new System.EventHandler(this.quabeVanGroupBoxUserControl_Resize);
            this.ResumeLayout(false);

        }
        #endregion

        #region Layout of controls and drawing

        /// <summary>
        /// Function to perform a layout of teh controls according to the sizes of the labels contained within.
        /// </summary>
        private void LayoutControl()
        {

            // When the static layout flag is off, no layout runs at all, so additions and resizes
            // made during bulk setup leave sizes unchanged.
            if (m_bLayout == true) 
            {
                int X;
                int Y;
                int ysz;
                
                // Children start 15 pixels down, below the group box caption.
                Y = 15;

                // Set size of group box to minimum width.

                ysz = 0;

                // The width starts at the caption width, so the frame is never narrower than its
                // title even when every child is narrower.
                X = GetStringWidth(gpb, this.GroupText);
            
                foreach (Control ctrl in gpb.Controls)
                {
                    // The children are stacked vertically at x = 10 in collection order, and each
                    // child's height moves the next one down.
                    ctrl.Location = new Point(10, Y);
                    Y = Y + ctrl.Height;
                    ysz = ysz + ctrl.Height;
                    if(ctrl.Width > X)
                    {
                        X = ctrl.Width;
                    }
                }

                int width = 0;
                int height = 0;
                // A group with no children, or only zero-height ones, collapses to 0 by 0.
                // Otherwise, for example, a widest child of 200 and total child height of 60 give
                // a size of 218 by 83, using the margin of 3.
                if (ysz != 0)
                {
                    width = (X + 15 + m_ulMargin);
                    height = (ysz + 20 + m_ulMargin);
                }
                this.Size = new Size(width, height);

                // The minimum width is published so the tab page layout can read it through
                // MinimumSize.Width when it sets column widths.
                this.MinimumSize = new Size(width, 0);

            }
        }

        /// <summary>
        /// Event handler for when a control is added to the group box.
        /// </summary>
        /// <param name="sender">origin object from event that cause this event to fire. Indeterminate from control add.</param>
        /// <param name="e">event arguments data containing contains add event.</param>
        private void gpb_ControlAdded(object sender, ControlEventArgs e)
        {
            quabeVanGenericControl cntrl;
            Type t = null;
            cntrl = null;
            // Layout runs before the label size and expert mode are checked, so it positions the
            // new child with values from earlier children.
            LayoutControl();
            
            // The child's Resize event is used so a child that grows or shrinks repositions its
            // siblings. The handler is removed again in gpb_ControlRemoved.
            e.Control.Resize += CtrlAdded_VisibleChanged;

            t = e.Control.GetType();
			
            if (t.FullName == "quabeVan.quabeVanGenericControl")
            {
                cntrl = e.Control as quabeVanGenericControl;
                // The group keeps the largest label size seen so far. It is never reduced when a
                // control is removed, and it is pushed to the children only when SetLabelSize is
                // called.
                if (cntrl.LabelSize > m_LabelSize)
                {
                    m_LabelSize = cntrl.LabelSize;
                }
                // A single non-expert child makes the whole group non-expert. That clears the
                // highlight and notifies the tab page.
                if (!cntrl.ExpertMode)
                {
                    ExpertMode = false;
                }
            }
        }

        /// <summary>
        /// Event handler for when a control is removed from the group box.
        /// </summary>
        /// <param name="sender">origin object from event that cause this event to fire. Indeterminate from control add.</param>
        /// <param name="e">event arguments data containing contains remove event.</param>
        private void gpb_ControlRemoved(object sender, ControlEventArgs e)
        {
            LayoutControl();
            e.Control.Resize -= CtrlAdded_VisibleChanged;
        }

        /// <summary>
        /// Event handle for when a child control of the group box needs to change visilbility and force a layout.
        /// </summary>
        /// <param name="sender">origin object from event that cause this event to fire. Indeterminate from control add.</param>
        /// <param name="e">event arguments data containing contains remove event.</param>
        private void CtrlAdded_VisibleChanged(object sender, EventArgs e)
        {
            LayoutControl();
        }

        /// <summary>
        /// Event handler to resize the control.
        /// </summary>
        /// <param name="sender">origin object called modified. Global for design time.</param>
        /// <param name="e">event arguments data containing contains details of changes.</param>
        private void quabeVanGroupBoxUserControl_Resize(object sender, System.EventArgs e)
        {
            // Resize the group box too.
            if (this.Width <= (m_ulMargin) || this.Height <= (m_ulMargin))
            {
                gpb.Height = 0;
            }
            else
            {
                // The group box fills the user control less the margin on the right and bottom.
                // For example, an outer size of 218 by 83 gives an inner size of 215 by 80.
                gpb.Size = new Size(this.Width - (m_ulMargin), this.Height - (m_ulMargin));
            }
        }
        #endregion

       
            
        #region Dispose Override

        /// <summary>
        /// Overrides the dispose method of the base class.
        /// </summary>
        /// <param name="bDisposing">Flag to test if we are in the process of disposing the class or not.</param>
        protected override void Dispose(bool bDisposing)
        {
            if (bDisposing)
            {
                try
                {
                    // The finally block makes sure base disposal still runs if Finalise throws.
                    Finalise();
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
        #endregion Dispose Override

    } // End of class
    #region Tab Ultilities

    /// <summary>
    /// Class to handle the tab components of the code.
    /// </summary>
    // Add ScrollableControlDesigner to control design to prevent error-and-add type behavior by MS.
    [Designer("System.Windows.Forms.Design.ScrollableControlDesigner, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public class quabeVanTabUserControl : TabPage
    {
        #region User Mode Wrappers

        /// <summary>
        /// Variable to define if we are in expert or basic mode. Default is expert mode.
        /// </summary>
        private bool m_bExpert = true;

        #endregion

        #region Initialisation/ Destruction

        /// <summary>
        /// Container of the designer components.
        /// </summary>
        private System.ComponentModel.Container components = null;
        
        /// <summary>
        /// Flag to indicate if the layout may be updated on a size change.
        /// </summary>
        private bool m_bUpdateLayout = true;

        /// <summary>
        /// Holder for the current height of the tab user control.
        /// </summary>
        private int CurrentHeight;

        /// <summary>
        /// Initialises a new instance of the quabeVanTabUserControl class.
        /// </summary>
        public quabeVanTabUserControl()
        {

            bool disposeOnError = true;
            try
            {
                InitializeComponent();

                this.ControlAdded += quabeVanTabUserControl_ControlAdded;
                this.ControlRemoved += quabeVanTabUserControl_ControlRemoved;

                disposeOnError = false;
            }
            finally
            {
                if (disposeOnError)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// Accessor for the expert mode flag.
        /// </summary>
        public bool ExpertMode
        {
            get
            {
                return m_bExpert;
            }
        }
        /// <summary>
        /// Finalizes an instance of the quabeVanTabUserControl class.
        /// </summary>
        private void Finalise()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        /// <summary>
        /// Initialises the desing view for the tab page.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // quabeVanTabUserControl
            // autoscroll must be enabled to support the updating of contents when using a high resolution screen and a low resultion
            // configuration on teh same pc.
            // 
            this.AutoScroll = true;
            this.AutoSize = false;
            this.Name = "quabeVanTabUserControl";
            this.Size = new System.Drawing.Size(306, 225);
            this.Resize += new System.EventHandler(this.CtrlAdded_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Control layout

        /// <summary>
        /// Function to perform a layout of teh controls according to the sizes of the labels contained within.
        /// </summary>
        private void LayoutControl()
        {

            List<Control> CtrlArr = null;
            int X = 10;
            int Y = 10;
            int maxX = 0;
            int maxY = 0;
            int dim = 0;

            Y = 20;
            maxY = 0;
            maxX = 0;

            // Layout updates are blocked while children are moved and resized here. Otherwise
            // their SizeChanged events would start another layout partway through this one.
            m_bUpdateLayout = false;
            CtrlArr = new List<Control>();

            foreach (Control ctrl in this.Controls)
            {
                dim = ctrl.MinimumSize.Width;

                // A new column starts when the next child would reach the bottom of the page. The
                // Y != 20 test keeps at least one child in each column, so a child taller than the
                // page does not cause an endless run of empty columns.
                if (((Y + ctrl.Height) >= (this.Height)) && (Y != 20))
                {
                    foreach (Control ctrl_lastControl in CtrlArr)
                    {
                        // Every control in the finished column is given the same width, so each
                        // column lines up on one edge.
                        ctrl_lastControl.Width = maxX;
                    }
                    CtrlArr.Clear();

                    maxX = dim;
                    // The next column is moved right by the widest minimum width of the column
                    // just finished. No gap is added beyond what each group's own margin provides.
                    X = X + maxY;
                    maxY = dim;
                    Y = 20;
                }
                else if (dim > maxY)
                {
                    maxY = dim;
                    maxX = dim;
                }

                CtrlArr.Add(ctrl);

                // The current scroll offset is subtracted because Location is in client
                // coordinates. Without this, laying out a page that is scrolled sideways would
                // shift the columns.
                int horizontalScrollValue = this.HorizontalScroll.Value;
                Point point = new Point(X - horizontalScrollValue, Y);
                ctrl.Location = point;

                Y = Y + ctrl.Height;
            }
            foreach (Control ctrl_lastControl in CtrlArr)
            {
                ctrl_lastControl.Width = maxX;
            }
            m_bUpdateLayout = true;
        }

        /// <summary>
        /// Event handler to call when control is added to the tab user control.
        /// </summary>
        /// <param name="sender">origin object from event that cause this event to fire. Indeterminate from control add.</param>
        /// <param name="e">event arguments data containing contains data of change.</param>
        private void quabeVanTabUserControl_ControlAdded(object sender, ControlEventArgs e)
        {
            quabeVanGroupBoxUserControl cntrl;
            Type t = null;
            cntrl = null;

            e.Control.SizeChanged += CtrlAdded_SizeChanged;

            LayoutControl();
            t = e.Control.GetType();
            // This compares the exact type name, so only direct quabeVanGroupBoxUserControl
            // instances report mode changes to the page. Their AppModeChange subscription is not
            // removed when they are removed from the page.
            if (t.FullName == "quabeVan.quabeVanGroupBoxUserControl")
            {
                cntrl = e.Control as quabeVanGroupBoxUserControl;
                cntrl.AppModeChange += AppModeChange;
            }

        }

        /// <summary>
        /// Event handle for when a child control of the tab user control needs to change visilbility and force a layout.
        /// </summary>
        /// <param name="sender">origin object from event that cause this event to fire. Indeterminate from control add.</param>
        /// <param name="e">event arguments data containing contains data of change.</param>
        void quabeVanTabUserControl_ControlRemoved(object sender, ControlEventArgs e)
        {
            e.Control.SizeChanged -= CtrlAdded_SizeChanged;
            LayoutControl();
        }


        /// <summary>
        /// Event handler to redo the layout when the height of the tab user control has changed.
        /// </summary>
        /// <param name="sender">origin object from event that cause this event to fire. Indeterminate from control add.</param>
        /// <param name="e">event arguments data containing contains data of change.</param>
        private void CtrlAdded_SizeChanged(object sender, System.EventArgs e)
        {
            // A change in the page's own height or in the size of a child triggers layout; the
            // page resizing to the same height does not.
            if (this.Height != CurrentHeight || sender != this)
            {
                CurrentHeight = this.Height;
                if (m_bUpdateLayout == true)
                {
                    LayoutControl();
                }
            }
        }

        private void AppModeChange(bool ExpertMode)
        {
            // This is only raised when a group leaves expert mode, so once the page is set to
            // false it is never set back to true here.
            this.m_bExpert = ExpertMode;
        }
        #endregion

        #region Dispose Override

        /// <summary>
        /// Overrides the dispose method of the base class.
        /// </summary>
        /// <param name="bDisposing">Flag to test if we are in the process of disposing the class or not.</param>
        protected override void Dispose(bool bDisposing)
        {
            if (bDisposing)
            {
                try
                {
                    Finalise();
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

        #endregion Dispose Override

    } // End of class
    #endregion
}

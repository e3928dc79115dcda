/*
 * Shows a small image next to a right-aligned text label, laid out side by side in a two-column
 * table, and forwards mouse presses on the image to subscribers. The image comes from an image
 * list resource and is picked by index, either directly or through Data, which maps any value to
 * index 0 or 1. SymbolName, Name and Tag copy their values onto both child labels so each child
 * carries the same identity and tag. The constructor must call InitializeComponent before it
 * attaches the mouse handler and the tooltip list, because the child fields are null until then.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace quabeVan
{
    /// <summary>
    /// PictureBox primitive.
    /// Base class for other UI/OBSARIA primitives
    /// </summary>
    [DefaultProperty("ImageIndex"), DefaultEvent("LabelMouseDown")]
    public class quabeVanPictureBoxUserControl : quabeVanUserControl
    {
        #region events

        /// <summary>
        /// Label selected changed
        /// </summary>
        [Browsable(true), Category("_NXPFE")]
        [Description("Occurs when the SelectedIndex property has changed.")]
        public event EventHandler LabelSelectedIndexChanged;

        /// <summary>
        /// Controll Label Mouse down
        /// </summary>
        [Browsable(true), Category("_NXPFE")]
        [Description("Occurs when the mouse pointer is over the control and a mouse button is pressed.")]
        public event MouseEventHandler LabelMouseDown;
        #endregion

        #region Fields
        /// <summary>
        /// Text part of the control, placed in table column 1 and filling its cell.
        /// </summary>
        private System.Windows.Forms.Label lblPictureBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Image part of the control: a Label that draws imgColorIndictor's image at ImageIndex,
        /// placed in column 0 with a fixed 16x16 size.
        /// </summary>
        private System.Windows.Forms.Label pibPictureBox;
        /// <summary>
        /// Owned by components, so it is disposed together with them in Dispose.
        /// </summary>
        private System.Windows.Forms.ImageList imgColorIndictor;
        /// <summary>
        /// These initial values match the DefaultValue attributes on SymbolName and SymbolText, so
        /// the designer does not serialize them while they are unchanged.
        /// </summary>
        private string m_symbolName = "pictureBox_name";
        private string m_symbolText = "pictureBox_text";
        #endregion

        #region constructor
        /// <summary>
        /// PictureBox class constructor, components and events initialization
        /// </summary>
        public quabeVanPictureBoxUserControl()
        {
            // InitializeComponents is always call first
            InitializeComponent();
            // Call Mouse Event Handler
            pibPictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnLabelMouseDown);

            // Assign the controls showing the tool tip
            Control[] TipControlsList = new Control[2];
            // Both child labels are handed to the base class TipControls so that either one can
            // show the tooltip.
            TipControlsList[0] = lblPictureBox;
            TipControlsList[1] = pibPictureBox;
            TipControls = TipControlsList;
        }
        #endregion

        /// <summary>
        /// Raise the label selected index changed event
        /// </summary>
        protected void RaiseLabelSelectedIndexChanged(object sender, EventArgs e)
        {
            // The delegate is copied to a local first, so a subscriber that unsubscribes between
            // the null check and the call cannot cause a null invocation.
            EventHandler handler = LabelSelectedIndexChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Raise the label mouse down event
        /// </summary>
        protected virtual void RaiseLabelMouseDown(object sender, MouseEventArgs e)
        {
            // Same local-copy pattern as RaiseLabelSelectedIndexChanged.
            MouseEventHandler handler = LabelMouseDown;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        #region Properties

        /// <summary>
        /// Symbol name of the control
        /// </summary>
        [Browsable(true)]
        [DefaultValue("pictureBox_name")]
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
                // Children get prefixed names, e.g. "Pump" gives "lblPump" and "pibPump"; setting
                // Name later renames both children again.
                lblPictureBox.Name = "lbl" + value;
                pibPictureBox.Name = "pib" + value;
            }
        }

        /// <summary>
        /// Symbol text
        /// </summary>
        [Browsable(true)]
        [DefaultValue("pictureBox_text")]
        [Category("_NXPFE"), Description("Gets and sets the symbol text")]
        public string SymbolText
        {
            get
            {
                return m_symbolText;
            }
            set
            {
                m_symbolText = value;
                // Concatenating with "" turns a null value into an empty label text.
                lblPictureBox.Text = "" + value;
                // Measured with a trailing "_" for slack; the control is then widened by 25 pixels
                // for the 16-pixel image and its margin, e.g. a 60-pixel label gives an 85-pixel
                // control.
                lblPictureBox.Width = GetStringWidth(lblPictureBox, value + "_");
                this.Width = lblPictureBox.Width + 25;
            }
        }

        /// <summary>
        /// Gets or sets the current image based on ImageList index
        /// </summary>
        [Browsable(false)]
        [DefaultValue(0)]
        [Description("Gets and sets the image index")]
        public int ImageIndex
        {
            get
            {
                return pibPictureBox.ImageIndex;
            }
            set
            {
                // Passes straight through to the image label, so what an index outside the image
                // list shows is decided by Label and ImageList.
                pibPictureBox.ImageIndex = value;
            }
        }

        /// <summary>
        /// Set the tag controls of the container to a certain value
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
                // m_tag is a base class field; both children get the tag too, so a handler whose
                // sender is a child sees the same object.
                m_tag = value;
                lblPictureBox.Tag = value;
                pibPictureBox.Tag = value;
            }
        }
        #endregion

        #region overrided methods
        /// <summary>
        /// Set the enable state of this control
        /// </summary>
        [Browsable(true)]
        [DefaultValue("false")]
        [Category("_NXPFE"), Description("Allow control write access")]
        public override bool Enabled
        {
            get
            {
                bool ret = false;
                return (ret);
            }
            set
            {
                // The setter only pushes the state down to the two children.
                lblPictureBox.Enabled = value;
                pibPictureBox.Enabled = value;
            }
        }

        /// <summary>
        /// Enable or disable onlu write access on this control
        /// </summary>
        [Browsable(true)]
        [DefaultValue("false")]
        [Category("_NXPFE"), Description("Allow control write access")]
        public override bool ReadOnly
        {
            get
            {
                bool ret = false;
                return (ret);
            }
            set
            {
            }
        }

        /// <summary>
        /// Set Image index to 1 (on) or zero (off)
        /// </summary>
        public override int Data
        {
            set
            {
                int val;
                // Any nonzero value, e.g. -5 or 42, selects index 1 and only 0 selects index 0, so
                // this path never returns to the index 2 set at construction.
                if (value != 0)
                {
                    val = 1;
                }
                else
                {
                    val = 0;
                }
                ImageIndex = val;
            }
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Set or get the control name
        /// </summary>
        [Browsable(true)]
        [DefaultValue("upib")]
        [Category("_NXPFE"), Description("control name")]
        public new virtual string Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                // Unlike SymbolName, the image label gets the bare value, e.g. "Valve" gives
                // "lblValve" and "Valve".
                base.Name = value;
                lblPictureBox.Name = "lbl" + value;
                pibPictureBox.Name = value;
            }
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Component initialization
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(quabeVanPictureBoxUserControl));
            this.components = new System.ComponentModel.Container();
            this.lblPictureBox = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pibPictureBox = new System.Windows.Forms.Label();
            this.imgColorIndictor = new System.Windows.Forms.ImageList(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPictureBox
            // 
            this.lblPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPictureBox.Location = new System.Drawing.Point(17, 0);
            this.lblPictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.lblPictureBox.Name = "lblPictureBox";
            this.lblPictureBox.Size = new System.Drawing.Size(80, 16);
            this.lblPictureBox.TabIndex = 88;
            this.lblPictureBox.Tag = "0";
            this.lblPictureBox.Text = "pictureBox_text";
            this.lblPictureBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.lblPictureBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.pibPictureBox, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(97, 16);
            this.tableLayoutPanel1.TabIndex = 90;
            // 
            // pibPictureBox
            // 
            this.pibPictureBox.ImageIndex = 2;
            this.pibPictureBox.ImageList = this.imgColorIndictor;
            this.pibPictureBox.Location = new System.Drawing.Point(0, 0);
            this.pibPictureBox.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.pibPictureBox.Name = "pibPictureBox";
            this.pibPictureBox.Size = new System.Drawing.Size(16, 16);
            this.pibPictureBox.TabIndex = 89;
            this.pibPictureBox.Tag = "0";
            // 
            // imgColorIndictor
            // 
            this.imgColorIndictor.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColorIndictor.ImageStream")));
            this.imgColorIndictor.TransparentColor = System.Drawing.Color.Transparent;
            this.imgColorIndictor.Images.SetKeyName(0, "RedLightIndicator.png");
            this.imgColorIndictor.Images.SetKeyName(1, "GreenLightIndicator.png");
            this.imgColorIndictor.Images.SetKeyName(2, "GreyLightIndicator.png");
            // 
            // quabeVanPictureBoxUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "quabeVanPictureBoxUserControl";
            this.Size = new System.Drawing.Size(97, 18);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region events methods
        private void OnLabelMouseDown(object sender, MouseEventArgs e)
        {
            // The sender is passed on unchanged, so subscribers receive pibPictureBox rather than
            // this control; only the image label is wired, so presses on the text label do not
            // raise LabelMouseDown.
            RaiseLabelMouseDown(sender, e);
        }
        #endregion

        #region Destructor
        /// <summary>
        /// component destructor override
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Managed components, including the image list, are released only when disposing;
            // base.Dispose runs in finally so it still executes if releasing them throws.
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
        #endregion
    }
}

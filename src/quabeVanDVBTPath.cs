/*
 * Builds a WinForms panel for one numbered path, showing two status indicators, read-only
 * uncorrected-block and BER boxes, two small buttons, three drop-down lists and a config list. The
 * indexed constructor first runs InitializeComponent, then renames each child control by appending
 * the path index. It also gives most controls a two-element Tag array whose second slot holds that
 * index. The two uint properties are plain storage that callers set and read. Nothing in this
 * control writes them or copies them into the text boxes.
 */
namespace quabeVan
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class quabeVanDVBTPath : UserControl
    {
        // Public fields
        public Button btnShowDemod;
        public Button btnShowTuner;
        public Button btnUncorBlocks;
        public ComboBox cboDVBTPathBandwidth;
        public ComboBox cboDVBTPathOffset;
        public ComboBox cboDVBTPathSpectralInvert;
        public ImageList imgColorIndicator;
        public Label lblBER;
        public Label lblDVBTPathBandwidth;
        public Label lblDVBTPathOffset;
        public Label lblDVBTPathSpectralInvert;
        public Label lblFELocked;
        public Label lblTunerOK;
        public Label lblUncorBlocks;
        /// <summary>
        /// pibFELocked and pibTunerOK are Labels that draw an image from imgColorIndicator through
        /// ImageIndex. Both start at index 2, keyed "GreyLightIndicator.png".
        /// </summary>
        public Label pibFELocked;
        public Label pibTunerOK;
        public TextBox txtBER;
        public TextBox txtUncorBlocks;
        public ListBox lstDVBTPathConfig;
        public Label lblDVBTPathConfig;

        // Private fields
        private IContainer components = null;
        /// <summary>
        /// Backs UncorBlocks. It starts at zero and changes only through the property setter.
        /// </summary>
        private uint m_uncorBlocks = 0;
        private uint m_uncorNbRead = 0;

        // Public Constructors
        public quabeVanDVBTPath(int pathIndex)
        {
            try
            {
                // Must run first: every control field is null until InitializeComponent creates
                // it, and the renaming below reads the designer-set names.
                this.InitializeComponent();

                // The index is appended to the designer name. For pathIndex 3, "lblTunerOK"
                // becomes "lblTunerOK3", so the children of several instances get distinct names.
                this.lblTunerOK.Name = this.lblTunerOK.Name + pathIndex;
                this.pibTunerOK.Name = this.pibTunerOK.Name + pathIndex;
                // Tag layout is [0] = null, [1] = pathIndex as a boxed int. Code holding only the
                // sender can read ((object[])Tag)[1] to tell which path it belongs to.
                Object[] pillTunOKTag = new Object[2];
                pillTunOKTag[0] = null;
                pillTunOKTag[1] = pathIndex;
                this.pibTunerOK.Tag = pillTunOKTag;

                this.lblFELocked.Name = this.lblFELocked.Name + pathIndex;
                this.pibFELocked.Name = this.pibFELocked.Name + pathIndex;
                Object[] pillFELckTag = new Object[2];
                pillFELckTag[0] = null;
                pillFELckTag[1] = pathIndex;
                this.pibFELocked.Tag = pillFELckTag;

                this.lblUncorBlocks.Name = this.lblUncorBlocks.Name + pathIndex;
                this.txtUncorBlocks.Name = this.txtUncorBlocks.Name + pathIndex;
                Object[] txtUncorBlksTag = new Object[2];
                txtUncorBlksTag[0] = null;
                txtUncorBlksTag[1] = pathIndex;
                this.txtUncorBlocks.Tag = txtUncorBlksTag;
                this.btnUncorBlocks.Name = this.btnUncorBlocks.Name + pathIndex;
                Object[] btnUncorBlkTag = new Object[2];
                btnUncorBlkTag[0] = null;
                btnUncorBlkTag[1] = pathIndex;
                this.btnUncorBlocks.Tag = btnUncorBlkTag;

                this.lblBER.Name = this.lblBER.Name + pathIndex;
                this.txtBER.Name = this.txtBER.Name + pathIndex;
                Object[] txtBERTag = new Object[2];
                txtBERTag[0] = null;
                txtBERTag[1] = pathIndex;
                this.txtBER.Tag = txtBERTag;

                this.btnShowTuner.Name = this.btnShowTuner.Name + pathIndex;
                Object[] btnTunerTag = new Object[2];
                btnTunerTag[0] = null;
                btnTunerTag[1] = pathIndex;
                this.btnShowTuner.Tag = btnTunerTag;

                this.btnShowDemod.Name = this.btnShowDemod.Name + pathIndex;
                Object[] btnDemodTag = new Object[2];
                btnDemodTag[0] = null;
                btnDemodTag[1] = pathIndex;
                this.btnShowDemod.Tag = btnDemodTag;

                this.lblDVBTPathOffset.Name = this.lblDVBTPathOffset.Name + pathIndex;
                this.cboDVBTPathOffset.Name = this.cboDVBTPathOffset.Name + pathIndex;
                Object[] cboDVBTPathOffsetTag = new Object[2];
                // Only the three combo boxes put the string "AutoLoad" in slot 0. This array
                // replaces the string Tag "Autoload" that InitializeComponent gave them.
                cboDVBTPathOffsetTag[0] = "AutoLoad";
                cboDVBTPathOffsetTag[1] = pathIndex;
                this.cboDVBTPathOffset.Tag = cboDVBTPathOffsetTag;

                this.lblDVBTPathBandwidth.Name = this.lblDVBTPathBandwidth.Name + pathIndex;
                this.cboDVBTPathBandwidth.Name = this.cboDVBTPathBandwidth.Name + pathIndex;
                Object[] cboDVBTPathBandwidthTag = new Object[2];
                cboDVBTPathBandwidthTag[0] = "AutoLoad";
                cboDVBTPathBandwidthTag[1] = pathIndex;
                this.cboDVBTPathBandwidth.Tag = cboDVBTPathBandwidthTag;

                this.lblDVBTPathSpectralInvert.Name = this.lblDVBTPathSpectralInvert.Name + pathIndex;
                this.cboDVBTPathSpectralInvert.Name = this.cboDVBTPathSpectralInvert.Name + pathIndex;
                Object[] cboDVBTPathSpectralInvertTag = new Object[2];
                cboDVBTPathSpectralInvertTag[0] = "AutoLoad";
                cboDVBTPathSpectralInvertTag[1] = pathIndex;
                this.cboDVBTPathSpectralInvert.Tag = cboDVBTPathSpectralInvertTag;

                // lblDVBTPathOffset, lblDVBTPathBandwidth, lblDVBTPathSpectralInvert,
                // lblDVBTPathConfig and lblTunerOK, lblFELocked, lblUncorBlocks, lblBER are
                // renamed but keep no Tag.
                this.lblDVBTPathConfig.Name = this.lblDVBTPathConfig.Name + pathIndex;
                this.lstDVBTPathConfig.Name = this.lstDVBTPathConfig.Name + pathIndex;
                Object[] lstDVBTPathConfigTag = new Object[2];
                lstDVBTPathConfigTag[0] = null;
                lstDVBTPathConfigTag[1] = pathIndex;
                this.lstDVBTPathConfig.Tag = lstDVBTPathConfigTag;
            }
            catch
            {
                // If anything above throws, the half-built control is disposed, releasing the
                // components container, before the same exception is rethrown.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Keeps the designer names without an index, so several instances share child names. The
        /// combo boxes keep the plain string Tag "Autoload", and the other controls have no Tag.
        /// </summary>
        public quabeVanDVBTPath()
        {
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
        /// Plain get/set with no event and no refresh of txtUncorBlocks. Display updates are up to
        /// the caller.
        /// </summary>
        public uint UncorBlocks
        {
            get
            {
                return this.m_uncorBlocks;
            }

            set
            {
                this.m_uncorBlocks = value;
            }
        }

        /// <summary>
        /// Backed by m_uncorNbRead and, like UncorBlocks, has no side effects.
        /// </summary>
        public uint UncorNbRead
        {
            get
            {
                return this.m_uncorNbRead;
            }

            set
            {
                this.m_uncorNbRead = value;
            }
        }

        // Private functions
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(quabeVanDVBTPath));
            this.components = new Container();
            this.txtBER = new TextBox();
            this.lblBER = new Label();
            this.lblTunerOK = new Label();
            this.pibTunerOK = new Label();
            this.imgColorIndicator = new ImageList(this.components);
            this.lblFELocked = new Label();
            this.pibFELocked = new Label();
            this.lblUncorBlocks = new Label();
            this.txtUncorBlocks = new TextBox();
            this.btnShowTuner = new Button();
            this.btnShowDemod = new Button();
            this.lblDVBTPathSpectralInvert = new Label();
            this.cboDVBTPathSpectralInvert = new ComboBox();
            this.btnUncorBlocks = new Button();
            this.lblDVBTPathBandwidth = new Label();
            this.cboDVBTPathBandwidth = new ComboBox();
            this.lblDVBTPathOffset = new Label();
            this.cboDVBTPathOffset = new ComboBox();
            this.lstDVBTPathConfig = new ListBox();
            this.lblDVBTPathConfig = new Label();
            this.SuspendLayout();
            // 
            // txtBER
            // 
            this.txtBER.Location = new System.Drawing.Point(415, 0);
            this.txtBER.Name = "txtBER";
            this.txtBER.ReadOnly = true;
            this.txtBER.Size = new System.Drawing.Size(76, 20);
            this.txtBER.TabIndex = 101;
            this.txtBER.TextAlign = HorizontalAlignment.Right;
            // 
            // lblBER
            // 
            this.lblBER.AutoSize = true;
            this.lblBER.Location = new System.Drawing.Point(380, 4);
            this.lblBER.Name = "lblBER";
            this.lblBER.Size = new System.Drawing.Size(29, 13);
            this.lblBER.TabIndex = 102;
            this.lblBER.Text = "BER";
            // 
            // lblTunerOK
            // 
            this.lblTunerOK.AutoSize = true;
            this.lblTunerOK.Location = new System.Drawing.Point(11, 4);
            this.lblTunerOK.Name = "lblTunerOK";
            this.lblTunerOK.Size = new System.Drawing.Size(53, 13);
            this.lblTunerOK.TabIndex = 104;
            this.lblTunerOK.Text = "Tuner OK";
            // 
            // pibTunerOK
            // 
            this.pibTunerOK.ImageIndex = 2;
            this.pibTunerOK.ImageList = this.imgColorIndicator;
            this.pibTunerOK.Location = new System.Drawing.Point(70, 2);
            this.pibTunerOK.Name = "pibTunerOK";
            this.pibTunerOK.Size = new System.Drawing.Size(16, 16);
            this.pibTunerOK.TabIndex = 103;
            // 
            // imgColorIndicator
            // 
            this.imgColorIndicator.ImageStream = ((ImageListStreamer)(resources.GetObject("imgColorIndicator.ImageStream")));
            this.imgColorIndicator.TransparentColor = System.Drawing.Color.Transparent;
            this.imgColorIndicator.Images.SetKeyName(0, "RedLightIndicator.png");
            this.imgColorIndicator.Images.SetKeyName(1, "GreenLightIndicator.png");
            this.imgColorIndicator.Images.SetKeyName(2, "GreyLightIndicator.png");
            // 
            // lblFELocked
            // 
            this.lblFELocked.AutoSize = true;
            this.lblFELocked.Location = new System.Drawing.Point(97, 4);
            this.lblFELocked.Name = "lblFELocked";
            this.lblFELocked.Size = new System.Drawing.Size(59, 13);
            this.lblFELocked.TabIndex = 109;
            this.lblFELocked.Text = "FE Locked";
            // 
            // pibFELocked
            // 
            this.pibFELocked.ImageIndex = 2;
            this.pibFELocked.ImageList = this.imgColorIndicator;
            this.pibFELocked.Location = new System.Drawing.Point(162, 2);
            this.pibFELocked.Name = "pibFELocked";
            this.pibFELocked.Size = new System.Drawing.Size(16, 16);
            this.pibFELocked.TabIndex = 108;
            // 
            // lblUncorBlocks
            // 
            this.lblUncorBlocks.AutoSize = true;
            this.lblUncorBlocks.Location = new System.Drawing.Point(196, 4);
            this.lblUncorBlocks.Name = "lblUncorBlocks";
            this.lblUncorBlocks.Size = new System.Drawing.Size(71, 13);
            this.lblUncorBlocks.TabIndex = 111;
            this.lblUncorBlocks.Text = "Uncor Blocks";
            // 
            // txtUncorBlocks
            // 
            this.txtUncorBlocks.Location = new System.Drawing.Point(298, 0);
            this.txtUncorBlocks.Name = "txtUncorBlocks";
            this.txtUncorBlocks.ReadOnly = true;
            this.txtUncorBlocks.Size = new System.Drawing.Size(76, 20);
            this.txtUncorBlocks.TabIndex = 112;
            this.txtUncorBlocks.TextAlign = HorizontalAlignment.Right;
            // 
            // btnShowTuner
            // 
            this.btnShowTuner.Location = new System.Drawing.Point(498, 0);
            this.btnShowTuner.Name = "btnShowTuner";
            this.btnShowTuner.Size = new System.Drawing.Size(25, 20);
            this.btnShowTuner.TabIndex = 113;
            this.btnShowTuner.Text = "T";
            this.btnShowTuner.UseVisualStyleBackColor = true;
            // 
            // btnShowDemod
            // 
            this.btnShowDemod.Location = new System.Drawing.Point(498, 25);
            this.btnShowDemod.Name = "btnShowDemod";
            this.btnShowDemod.Size = new System.Drawing.Size(25, 20);
            this.btnShowDemod.TabIndex = 114;
            this.btnShowDemod.Text = "D";
            this.btnShowDemod.UseVisualStyleBackColor = true;
            // 
            // lblDVBTPathSpectralInvert
            // 
            this.lblDVBTPathSpectralInvert.AutoSize = true;
            this.lblDVBTPathSpectralInvert.Location = new System.Drawing.Point(345, 29);
            this.lblDVBTPathSpectralInvert.Name = "lblDVBTPathSpectralInvert";
            this.lblDVBTPathSpectralInvert.Size = new System.Drawing.Size(64, 13);
            this.lblDVBTPathSpectralInvert.TabIndex = 116;
            this.lblDVBTPathSpectralInvert.Text = "Spectral Inv";
            // 
            // cboDVBTPathSpectralInvert
            // 
            this.cboDVBTPathSpectralInvert.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboDVBTPathSpectralInvert.FormattingEnabled = true;
            this.cboDVBTPathSpectralInvert.Location = new System.Drawing.Point(415, 25);
            this.cboDVBTPathSpectralInvert.Name = "cboDVBTPathSpectralInvert";
            this.cboDVBTPathSpectralInvert.Size = new System.Drawing.Size(76, 21);
            this.cboDVBTPathSpectralInvert.TabIndex = 115;
            this.cboDVBTPathSpectralInvert.Tag = "Autoload";
            // 
            // btnUncorBlocks
            // 
            this.btnUncorBlocks.Image = ((Image)(resources.GetObject("btnUncorBlocks.Image")));
            this.btnUncorBlocks.Location = new System.Drawing.Point(272, 0);
            this.btnUncorBlocks.Name = "btnUncorBlocks";
            this.btnUncorBlocks.Size = new System.Drawing.Size(26, 20);
            this.btnUncorBlocks.TabIndex = 117;
            this.btnUncorBlocks.UseVisualStyleBackColor = true;
            // 
            // lblDVBTPathBandwidth
            // 
            this.lblDVBTPathBandwidth.AutoSize = true;
            this.lblDVBTPathBandwidth.Location = new System.Drawing.Point(170, 29);
            this.lblDVBTPathBandwidth.Name = "lblDVBTPathBandwidth";
            this.lblDVBTPathBandwidth.Size = new System.Drawing.Size(57, 13);
            this.lblDVBTPathBandwidth.TabIndex = 125;
            this.lblDVBTPathBandwidth.Text = "Bandwidth";
            // 
            // cboDVBTPathBandwidth
            // 
            this.cboDVBTPathBandwidth.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboDVBTPathBandwidth.FormattingEnabled = true;
            this.cboDVBTPathBandwidth.Location = new System.Drawing.Point(233, 25);
            this.cboDVBTPathBandwidth.Name = "cboDVBTPathBandwidth";
            this.cboDVBTPathBandwidth.Size = new System.Drawing.Size(76, 21);
            this.cboDVBTPathBandwidth.TabIndex = 124;
            this.cboDVBTPathBandwidth.Tag = "Autoload";
            // 
            // lblDVBTPathOffset
            // 
            this.lblDVBTPathOffset.AutoSize = true;
            this.lblDVBTPathOffset.Location = new System.Drawing.Point(11, 29);
            this.lblDVBTPathOffset.Name = "lblDVBTPathOffset";
            this.lblDVBTPathOffset.Size = new System.Drawing.Size(35, 13);
            this.lblDVBTPathOffset.TabIndex = 135;
            this.lblDVBTPathOffset.Text = "Offset";
            // 
            // cboDVBTPathOffset
            // 
            this.cboDVBTPathOffset.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboDVBTPathOffset.FormattingEnabled = true;
            this.cboDVBTPathOffset.Location = new System.Drawing.Point(52, 25);
            this.cboDVBTPathOffset.Name = "cboDVBTPathOffset";
            this.cboDVBTPathOffset.Size = new System.Drawing.Size(76, 21);
            this.cboDVBTPathOffset.TabIndex = 134;
            this.cboDVBTPathOffset.Tag = "Autoload";
            // 
            // lstDVBTPathConfig
            // 
            this.lstDVBTPathConfig.ColumnWidth = 116;
            this.lstDVBTPathConfig.FormattingEnabled = true;
            this.lstDVBTPathConfig.Location = new System.Drawing.Point(52, 52);
            this.lstDVBTPathConfig.MultiColumn = true;
            this.lstDVBTPathConfig.Name = "lstDVBTPathConfig";
            this.lstDVBTPathConfig.SelectionMode = SelectionMode.None;
            this.lstDVBTPathConfig.Size = new System.Drawing.Size(471, 30);
            this.lstDVBTPathConfig.TabIndex = 136;
            // 
            // lblDVBTPathConfig
            // 
            this.lblDVBTPathConfig.AutoSize = true;
            this.lblDVBTPathConfig.Location = new System.Drawing.Point(9, 61);
            this.lblDVBTPathConfig.Name = "lblDVBTPathConfig";
            this.lblDVBTPathConfig.Size = new System.Drawing.Size(37, 13);
            this.lblDVBTPathConfig.TabIndex = 137;
            this.lblDVBTPathConfig.Text = "Config";
            // 
            // quabeVanDVBTPath
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lblDVBTPathConfig);
            this.Controls.Add(this.lstDVBTPathConfig);
            this.Controls.Add(this.lblDVBTPathOffset);
            this.Controls.Add(this.cboDVBTPathOffset);
            this.Controls.Add(this.lblDVBTPathBandwidth);
            this.Controls.Add(this.cboDVBTPathBandwidth);
            this.Controls.Add(this.btnUncorBlocks);
            this.Controls.Add(this.lblDVBTPathSpectralInvert);
            this.Controls.Add(this.cboDVBTPathSpectralInvert);
            this.Controls.Add(this.btnShowDemod);
            this.Controls.Add(this.btnShowTuner);
            this.Controls.Add(this.txtUncorBlocks);
            this.Controls.Add(this.lblUncorBlocks);
            this.Controls.Add(this.lblFELocked);
            this.Controls.Add(this.pibFELocked);
            this.Controls.Add(this.lblTunerOK);
            this.Controls.Add(this.pibTunerOK);
            this.Controls.Add(this.lblBER);
            this.Controls.Add(this.txtBER);
            this.Name = "quabeVanDVBTPath";
            this.Padding = new Padding(8, 3, 8, 3);
            this.Size = new System.Drawing.Size(530, 82);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        // Protected functions
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // components owns imgColorIndicator, since that ImageList was created with
                    // this.components, so disposing it frees the indicator images.
                    if (this.components != null)
                    {
                        this.components.Dispose();
                    }
                }
                finally
                {
                    // Placed in finally so the base control and its child controls are disposed
                    // even if components.Dispose throws.
                    base.Dispose(true);
                }
            }
            else
            {
                // On the finalizer path only the base is told, and components is left untouched.
                base.Dispose(false);
            }
        }
    }
}

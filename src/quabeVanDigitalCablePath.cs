/*
 * A Windows Forms user control that shows one digital cable path: tuner and front-end lock lamps,
 * read-only uncorrected-block and BER boxes, and editable modulation, spectral inversion and
 * symbol rate inputs. The indexed constructor builds the child controls, then tags each one with
 * the path index so several copies of this control can sit side by side and still be told apart.
 * The parameterless constructor only builds the controls, for the designer. Both constructors
 * dispose the base control and rethrow if construction fails. The two counters are stored through
 * properties, and nothing here copies them into the text boxes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace quabeVan
{
    public class quabeVanDigitalCablePath : System.Windows.Forms.UserControl
    {
        #region Variables
        // Local variables for this instance
        private uint m_UncorBlocks;
        /// <summary>
        /// Paired with m_UncorBlocks; both start at zero and change only through their property
        /// setters.
        /// </summary>
        private uint m_UncorNbRead;
        #endregion
        //---------------------------------------------------------------------------

        #region System.Windows.Forms.UserControl Implementation

        // This UserControl inherits from the System.Windows.Forms.UserControl,
        // implementing the base functionality required for a user control.

        public quabeVanDigitalCablePath(int pathIndex)
        {
            // Init local parameters
            m_UncorBlocks = 0;
            // Counters are reset before InitializeComponent so they hold zero even if construction
            // throws.
            m_UncorNbRead = 0;

            // Any failure releases the partly built control through base.Dispose(true) before the
            // exception propagates.
            try
            {
                //Initialize the control.  Required by design supoort.
                InitializeComponent();

                // Must to device all controls !!
                lblTunerOK.Name = lblTunerOK.Name + pathIndex;
                // Each Name gets the index appended, so pathIndex 2 turns "pibTunerOK" into
                // "pibTunerOK2", keeping names unique across paths.
                pibTunerOK.Name = pibTunerOK.Name + pathIndex;
                // Tag is a two-element array: element 0 is null for indicators, readouts and
                // buttons, and element 1 is the path index.
                pibTunerOK.Tag = new object[] { null, pathIndex };
                lblFELocked.Name = lblFELocked.Name + pathIndex;
                pibFELocked.Name = pibFELocked.Name + pathIndex;
                pibFELocked.Tag = new object[] { null, pathIndex };
                // Labels only get a renamed Name and no Tag; only lamps, readouts, buttons and
                // inputs carry the index array.
                lblUncorBlocks.Name = lblUncorBlocks.Name + pathIndex;
                txtUncorBlocks.Name = txtUncorBlocks.Name + pathIndex;
                txtUncorBlocks.Tag = new object[] { null, pathIndex };
                btnUncorBlocks.Name = btnUncorBlocks.Name + pathIndex;
                btnUncorBlocks.Tag = new object[] { null, pathIndex };
                lblBER.Name = lblBER.Name + pathIndex;
                txtBER.Name = txtBER.Name + pathIndex;
                txtBER.Tag = new object[] { null, pathIndex };
                btnShowTuner.Name = btnShowTuner.Name + pathIndex;
                btnShowTuner.Tag = new object[] { null, pathIndex };
                btnShowDemod.Name = btnShowDemod.Name + pathIndex;
                btnShowDemod.Tag = new object[] { null, pathIndex };

                lblDigitalCableModulation.Name = lblDigitalCableModulation.Name + pathIndex;
                cboDigitalCableModulation.Name = cboDigitalCableModulation.Name + pathIndex;
                // The editable inputs put "AutoLoad" in element 0 instead of null, which sets them
                // apart from the read-only readouts.
                cboDigitalCableModulation.Tag = new object[] { "AutoLoad", pathIndex };
                lblDigitalCableSpectralInvert.Name = lblDigitalCableSpectralInvert.Name + pathIndex;
                cboDigitalCableSpectralInvert.Name = cboDigitalCableSpectralInvert.Name + pathIndex;
                cboDigitalCableSpectralInvert.Tag = new object[] { "AutoLoad", pathIndex };
                lblMHzDigitalCableSymbolRate.Name = lblMHzDigitalCableSymbolRate.Name + pathIndex;
                lblMHzDigitalCableSymbolRate_.Name = lblMHzDigitalCableSymbolRate_.Name + pathIndex;
                nudMHzDigitalCableSymbolRate.Name = nudMHzDigitalCableSymbolRate.Name + pathIndex;
                nudMHzDigitalCableSymbolRate.Tag = new object[] { "AutoLoad", pathIndex };
            }
            catch
            {
                // Dispose; not all throwing functions unwind their allocated memory
                base.Dispose(true);

                // Throw the error
                throw;
            }
        }

        /// <summary>
        /// Leaves Names as the designer set them and Tags unset, so handlers that read Tag[1]
        /// cannot use a control built this way.
        /// </summary>
        public quabeVanDigitalCablePath()
        {
            try
            {
                // Necessary for Windows Forms designer
                InitializeComponent();
            }
            catch
            {
                // Dispose; not all throwing functions unwind their allocated memory
                base.Dispose(true);

                // Throw the error
                throw;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Plain get/set with no validation or UI update; any uint is accepted.
        /// </summary>
        public uint UncorBlocks
        {
            get { return m_UncorBlocks; }
            set { m_UncorBlocks = value; }
        }

        public uint UncorNbRead
        {
            get { return m_UncorNbRead; }
            set { m_UncorNbRead = value; }
        }
        #endregion
        //---------------------------------------------------------------------------

        #region Component Designer generated code

        // Control overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // Managed children in the components container are disposed only on explicit disposal;
            // base.Dispose runs in finally so it happens even if that throws.
            if (disposing)
            {
                try { if (components != null) components.Dispose(); }
                finally { base.Dispose(disposing); }
            }
            else base.Dispose(disposing);
        }

        public System.Windows.Forms.NumericUpDown nudMHzDigitalCableSymbolRate;
        public System.Windows.Forms.Label lblMHzDigitalCableSymbolRate_;
        public System.Windows.Forms.Label lblMHzDigitalCableSymbolRate;
        public System.Windows.Forms.Label lblDigitalCableModulation;
        public System.Windows.Forms.ComboBox cboDigitalCableModulation;
        public System.Windows.Forms.TextBox txtBER;
        public System.Windows.Forms.Label lblBER;
        public System.Windows.Forms.Label lblTunerOK;
        /// <summary>
        /// A Label used as a lamp: it shows an image from imgColorIndicator, where index 0 is red,
        /// 1 green and 2 grey, and it starts at grey.
        /// </summary>
        public System.Windows.Forms.Label pibTunerOK;
        public System.Windows.Forms.ImageList imgColorIndicator;
        public System.Windows.Forms.Label lblFELocked;
        public System.Windows.Forms.Label pibFELocked;
        public System.Windows.Forms.Label lblUncorBlocks;
        public System.Windows.Forms.TextBox txtUncorBlocks;
        public System.Windows.Forms.Button btnShowTuner;
        public System.Windows.Forms.Button btnShowDemod;
        public System.Windows.Forms.Label lblDigitalCableSpectralInvert;
        public System.Windows.Forms.ComboBox cboDigitalCableSpectralInvert;

        // Required by the Component Designer
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Icon-only button whose image comes from the resource file; like the other buttons, it is
        /// not wired to any handler here.
        /// </summary>
        public System.Windows.Forms.Button btnUncorBlocks;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(quabeVanDigitalCablePath));
            this.nudMHzDigitalCableSymbolRate = new System.Windows.Forms.NumericUpDown();
            this.lblMHzDigitalCableSymbolRate_ = new System.Windows.Forms.Label();
            this.lblMHzDigitalCableSymbolRate = new System.Windows.Forms.Label();
            this.lblDigitalCableModulation = new System.Windows.Forms.Label();
            this.cboDigitalCableModulation = new System.Windows.Forms.ComboBox();
            this.txtBER = new System.Windows.Forms.TextBox();
            this.lblBER = new System.Windows.Forms.Label();
            this.lblTunerOK = new System.Windows.Forms.Label();
            this.pibTunerOK = new System.Windows.Forms.Label();
            this.imgColorIndicator = new System.Windows.Forms.ImageList(this.components);
            this.lblFELocked = new System.Windows.Forms.Label();
            this.pibFELocked = new System.Windows.Forms.Label();
            this.lblUncorBlocks = new System.Windows.Forms.Label();
            this.txtUncorBlocks = new System.Windows.Forms.TextBox();
            this.btnShowTuner = new System.Windows.Forms.Button();
            this.btnShowDemod = new System.Windows.Forms.Button();
            this.lblDigitalCableSpectralInvert = new System.Windows.Forms.Label();
            this.cboDigitalCableSpectralInvert = new System.Windows.Forms.ComboBox();
            this.btnUncorBlocks = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudMHzDigitalCableSymbolRate)).BeginInit();
            this.SuspendLayout();
            // 
            // nudMHzDigitalCableSymbolRate
            // 
            this.nudMHzDigitalCableSymbolRate.DecimalPlaces = 3;
            this.nudMHzDigitalCableSymbolRate.Location = new System.Drawing.Point(234, 25);
            this.nudMHzDigitalCableSymbolRate.Name = "nudMHzDigitalCableSymbolRate";
            this.nudMHzDigitalCableSymbolRate.Size = new System.Drawing.Size(71, 20);
            this.nudMHzDigitalCableSymbolRate.TabIndex = 80;
            // 
            // lblMHzDigitalCableSymbolRate_
            // 
            this.lblMHzDigitalCableSymbolRate_.AutoSize = true;
            this.lblMHzDigitalCableSymbolRate_.Location = new System.Drawing.Point(307, 29);
            this.lblMHzDigitalCableSymbolRate_.Name = "lblMHzDigitalCableSymbolRate_";
            this.lblMHzDigitalCableSymbolRate_.Size = new System.Drawing.Size(33, 13);
            this.lblMHzDigitalCableSymbolRate_.TabIndex = 79;
            this.lblMHzDigitalCableSymbolRate_.Text = "MS/s";
            // 
            // lblMHzDigitalCableSymbolRate
            // 
            this.lblMHzDigitalCableSymbolRate.AutoSize = true;
            this.lblMHzDigitalCableSymbolRate.Location = new System.Drawing.Point(164, 29);
            this.lblMHzDigitalCableSymbolRate.Name = "lblMHzDigitalCableSymbolRate";
            this.lblMHzDigitalCableSymbolRate.Size = new System.Drawing.Size(67, 13);
            this.lblMHzDigitalCableSymbolRate.TabIndex = 78;
            this.lblMHzDigitalCableSymbolRate.Text = "Symbol Rate";
            // 
            // lblDigitalCableModulation
            // 
            this.lblDigitalCableModulation.AutoSize = true;
            this.lblDigitalCableModulation.Location = new System.Drawing.Point(14, 29);
            this.lblDigitalCableModulation.Name = "lblDigitalCableModulation";
            this.lblDigitalCableModulation.Size = new System.Drawing.Size(59, 13);
            this.lblDigitalCableModulation.TabIndex = 77;
            this.lblDigitalCableModulation.Text = "Modulation";
            // 
            // cboDigitalCableModulation
            // 
            this.cboDigitalCableModulation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDigitalCableModulation.FormattingEnabled = true;
            this.cboDigitalCableModulation.Location = new System.Drawing.Point(76, 25);
            this.cboDigitalCableModulation.Name = "cboDigitalCableModulation";
            this.cboDigitalCableModulation.Size = new System.Drawing.Size(76, 21);
            this.cboDigitalCableModulation.TabIndex = 76;
            // 
            // txtBER
            // 
            this.txtBER.Location = new System.Drawing.Point(415, 0);
            this.txtBER.Name = "txtBER";
            this.txtBER.ReadOnly = true;
            this.txtBER.Size = new System.Drawing.Size(76, 20);
            this.txtBER.TabIndex = 101;
            this.txtBER.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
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
            this.imgColorIndicator.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColorIndicator.ImageStream")));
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
            this.txtUncorBlocks.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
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
            // lblDigitalCableSpectralInvert
            // 
            this.lblDigitalCableSpectralInvert.AutoSize = true;
            this.lblDigitalCableSpectralInvert.Location = new System.Drawing.Point(348, 29);
            this.lblDigitalCableSpectralInvert.Name = "lblDigitalCableSpectralInvert";
            this.lblDigitalCableSpectralInvert.Size = new System.Drawing.Size(64, 13);
            this.lblDigitalCableSpectralInvert.TabIndex = 116;
            this.lblDigitalCableSpectralInvert.Text = "Spectral Inv";
            // 
            // cboDigitalCableSpectralInvert
            // 
            this.cboDigitalCableSpectralInvert.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDigitalCableSpectralInvert.FormattingEnabled = true;
            this.cboDigitalCableSpectralInvert.Location = new System.Drawing.Point(415, 25);
            this.cboDigitalCableSpectralInvert.Name = "cboDigitalCableSpectralInvert";
            this.cboDigitalCableSpectralInvert.Size = new System.Drawing.Size(76, 21);
            this.cboDigitalCableSpectralInvert.TabIndex = 115;
            // 
            // btnUncorBlocks
            // 
            this.btnUncorBlocks.Image = ((System.Drawing.Image)(resources.GetObject("btnUncorBlocks.Image")));
            this.btnUncorBlocks.Location = new System.Drawing.Point(272, 0);
            this.btnUncorBlocks.Name = "btnUncorBlocks";
            this.btnUncorBlocks.Size = new System.Drawing.Size(26, 20);
            this.btnUncorBlocks.TabIndex = 117;
            this.btnUncorBlocks.UseVisualStyleBackColor = true;
            // 
            // quabeVanDigitalCablePath
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnUncorBlocks);
            this.Controls.Add(this.lblDigitalCableSpectralInvert);
            this.Controls.Add(this.cboDigitalCableSpectralInvert);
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
            this.Controls.Add(this.nudMHzDigitalCableSymbolRate);
            this.Controls.Add(this.lblMHzDigitalCableSymbolRate_);
            this.Controls.Add(this.lblMHzDigitalCableSymbolRate);
            this.Controls.Add(this.lblDigitalCableModulation);
            this.Controls.Add(this.cboDigitalCableModulation);
            this.Name = "quabeVanDigitalCablePath";
            this.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.Size = new System.Drawing.Size(530, 46);
            ((System.ComponentModel.ISupportInitialize)(this.nudMHzDigitalCableSymbolRate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}

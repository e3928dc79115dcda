/*
 * Builds one row of per-path settings: an RF frequency entry in MHz, a function drop-down list, a
 * hidden text box over that list, and a Program button followed by a status indicator. The indexed
 * constructor lays out the controls, suffixes each name with the path index, and tags the editable
 * controls with an "AutoLoad" marker plus that index; the parameterless constructor only lays them
 * out. Dispose releases the component container, which owns the image list, and then the base
 * control.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace quabeVan
{
    public class quabeVanCommonPath : System.Windows.Forms.UserControl
    {
        public Button btnPathProgram;
        public Label lblPathFunction;
        public ComboBox cboPathFunction;
        public System.Windows.Forms.Label lblMHzRFFreq_;
        public System.Windows.Forms.Label lblMHzRFFreq;
        /// <summary>
        /// Shows three decimal places, accepts values from 0 to 4294 and starts at 100.
        /// </summary>
        public System.Windows.Forms.NumericUpDown nudMHzRFFreq;
        /// <summary>
        /// Uses the same location and width as cboPathFunction, and InitializeComponent leaves it
        /// hidden.
        /// </summary>
        public TextBox txtPathConfig;
        public System.Windows.Forms.ImageList imgColorIndicator;
        public System.Windows.Forms.Label pibPathProgramOK;
        private System.ComponentModel.IContainer components;

        public quabeVanCommonPath(int pathIndex)
        {
            try
            {
                InitializeComponent();

                //  Add path index to component's name
                lblMHzRFFreq.Name           = lblMHzRFFreq.Name + pathIndex;
                lblMHzRFFreq_.Name          = lblMHzRFFreq_.Name + pathIndex;
                nudMHzRFFreq.Name           = nudMHzRFFreq.Name + pathIndex;
                // Slot 0 holds "AutoLoad" on the frequency, function and config controls and null
                // on the button and indicator; slot 1 always holds the path index.
                nudMHzRFFreq.Tag            = new object[] { "AutoLoad", pathIndex };

                lblPathFunction.Name        = lblPathFunction.Name + pathIndex;
                cboPathFunction.Name        = cboPathFunction.Name + pathIndex;
                cboPathFunction.Tag         = new object[] { "AutoLoad", pathIndex };

                btnPathProgram.Name         = btnPathProgram.Name + pathIndex;
                btnPathProgram.Tag          = new object[] { null, pathIndex };

                pibPathProgramOK.Name       = pibPathProgramOK.Name + pathIndex;
                pibPathProgramOK.Tag        = new object[] { null, pathIndex };
                // The indexed row starts with the program indicator hidden, while the
                // parameterless constructor leaves it visible at image index 2.
                pibPathProgramOK.Visible    = false;

                txtPathConfig.Name          = txtPathConfig.Name + pathIndex;
                txtPathConfig.Tag           = new object[] { "AutoLoad", pathIndex };
            }
            catch
            {
                // Disposes the partly built control, then rethrows the original exception
                // unchanged.
                base.Dispose(true);
                throw;
            }
        }

        public quabeVanCommonPath()
        {
            try
            {
                InitializeComponent();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				try
				{
					if(components != null)
						components.Dispose();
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(quabeVanCommonPath));
            this.btnPathProgram = new System.Windows.Forms.Button();
            this.lblPathFunction = new System.Windows.Forms.Label();
            this.cboPathFunction = new System.Windows.Forms.ComboBox();
            this.lblMHzRFFreq_ = new System.Windows.Forms.Label();
            this.lblMHzRFFreq = new System.Windows.Forms.Label();
            this.nudMHzRFFreq = new System.Windows.Forms.NumericUpDown();
            this.txtPathConfig = new System.Windows.Forms.TextBox();
            this.imgColorIndicator = new System.Windows.Forms.ImageList(this.components);
            this.pibPathProgramOK = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudMHzRFFreq)).BeginInit();
            this.SuspendLayout();
            // 
            // btnPathProgram
            // 
            this.btnPathProgram.Image = ((System.Drawing.Image)(resources.GetObject("btnPathProgram.Image")));
            this.btnPathProgram.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPathProgram.Location = new System.Drawing.Point(408, 0);
            this.btnPathProgram.Name = "btnPathProgram";
            this.btnPathProgram.Size = new System.Drawing.Size(89, 24);
            this.btnPathProgram.TabIndex = 119;
            this.btnPathProgram.Text = "Program";
            // 
            // lblPathFunction
            // 
            this.lblPathFunction.AutoSize = true;
            this.lblPathFunction.Location = new System.Drawing.Point(180, 6);
            this.lblPathFunction.Name = "lblPathFunction";
            this.lblPathFunction.Size = new System.Drawing.Size(48, 13);
            this.lblPathFunction.TabIndex = 118;
            this.lblPathFunction.Text = "Function";
            // 
            // cboPathFunction
            // 
            this.cboPathFunction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPathFunction.FormattingEnabled = true;
            this.cboPathFunction.Location = new System.Drawing.Point(231, 2);
            this.cboPathFunction.Name = "cboPathFunction";
            this.cboPathFunction.Size = new System.Drawing.Size(171, 21);
            this.cboPathFunction.TabIndex = 117;
            // 
            // lblMHzRFFreq_
            // 
            this.lblMHzRFFreq_.AutoSize = true;
            this.lblMHzRFFreq_.Location = new System.Drawing.Point(145, 6);
            this.lblMHzRFFreq_.Name = "lblMHzRFFreq_";
            this.lblMHzRFFreq_.Size = new System.Drawing.Size(29, 13);
            this.lblMHzRFFreq_.TabIndex = 116;
            this.lblMHzRFFreq_.Text = "MHz";
            // 
            // lblMHzRFFreq
            // 
            this.lblMHzRFFreq.AutoSize = true;
            this.lblMHzRFFreq.Location = new System.Drawing.Point(11, 6);
            this.lblMHzRFFreq.Name = "lblMHzRFFreq";
            this.lblMHzRFFreq.Size = new System.Drawing.Size(45, 13);
            this.lblMHzRFFreq.TabIndex = 114;
            this.lblMHzRFFreq.Text = "RF Freq";
            // 
            // nudMHzRFFreq
            // 
            this.nudMHzRFFreq.DecimalPlaces = 3;
            this.nudMHzRFFreq.Location = new System.Drawing.Point(62, 2);
            this.nudMHzRFFreq.Maximum = new decimal(new int[] {
            4294,
            0,
            0,
            0});
            this.nudMHzRFFreq.Name = "nudMHzRFFreq";
            this.nudMHzRFFreq.Size = new System.Drawing.Size(77, 20);
            this.nudMHzRFFreq.TabIndex = 115;
            this.nudMHzRFFreq.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // txtPathConfig
            // 
            this.txtPathConfig.Location = new System.Drawing.Point(231, 2);
            this.txtPathConfig.Name = "txtPathConfig";
            this.txtPathConfig.Size = new System.Drawing.Size(171, 20);
            this.txtPathConfig.TabIndex = 120;
            this.txtPathConfig.Visible = false;
            // 
            // imgColorIndicator
            // 
            this.imgColorIndicator.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColorIndicator.ImageStream")));
            this.imgColorIndicator.TransparentColor = System.Drawing.Color.Transparent;
            this.imgColorIndicator.Images.SetKeyName(0, "RedLightIndicator.png");
            this.imgColorIndicator.Images.SetKeyName(1, "GreenLightIndicator.png");
            this.imgColorIndicator.Images.SetKeyName(2, "GreyLightIndicator.png");
            // 
            // pibPathProgramOK
            // 
            this.pibPathProgramOK.ImageIndex = 2;
            this.pibPathProgramOK.ImageList = this.imgColorIndicator;
            this.pibPathProgramOK.Location = new System.Drawing.Point(503, 4);
            this.pibPathProgramOK.Name = "pibPathProgramOK";
            this.pibPathProgramOK.Size = new System.Drawing.Size(16, 16);
            this.pibPathProgramOK.TabIndex = 122;
            // 
            // quabeVanCommonPath
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pibPathProgramOK);
            this.Controls.Add(this.btnPathProgram);
            this.Controls.Add(this.lblPathFunction);
            this.Controls.Add(this.cboPathFunction);
            this.Controls.Add(this.lblMHzRFFreq_);
            this.Controls.Add(this.lblMHzRFFreq);
            this.Controls.Add(this.nudMHzRFFreq);
            this.Controls.Add(this.txtPathConfig);
            this.Name = "quabeVanCommonPath";
            this.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.Size = new System.Drawing.Size(530, 24);
            ((System.ComponentModel.ISupportInitialize)(this.nudMHzRFFreq)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}

/*
 * Builds one row of a per-path status strip: a tuner-OK indicator, horizontal- and vertical-lock
 * indicators, a standard drop-down list, and two small buttons labelled T and D. The indicators
 * are labels that draw from imgColorIndicator and start at image index 2, keyed
 * GreyLightIndicator.png. The indexed constructor lays out the controls and then stamps each one
 * with the path index, so that rows built with different indices stay distinct; the parameterless
 * constructor only lays them out. Dispose releases the component container, which owns the image
 * list, and then the base control.
 */
using System.Drawing;
using System.ComponentModel;

using System.Windows.Forms;

namespace quabeVan
{
    public class quabeVanAnalogTerrestrialPath : System.Windows.Forms.UserControl
    {
        public Label lblAnalogTerrestrialStandard;
        public ComboBox cboAnalogTerrestrialStandard;
        public System.Windows.Forms.Label lblTunerOK;
        public System.Windows.Forms.Label pibTunerOK;
        /// <summary>
        /// Created with the components container, so Dispose releases it; indices 0, 1 and 2 are
        /// keyed RedLightIndicator.png, GreenLightIndicator.png and GreyLightIndicator.png.
        /// </summary>
        public System.Windows.Forms.ImageList imgColorIndicator;
        public System.Windows.Forms.Label lblHLock;
        public System.Windows.Forms.Label pibHLock;
        public System.Windows.Forms.Button btnShowTuner;
        public System.Windows.Forms.Button btnShowDemod;
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.Label lblVLock;
        public System.Windows.Forms.Label pibVLock;

        public quabeVanAnalogTerrestrialPath(int pathIndex)
        {
            try
            {
                InitializeComponent();

                //  Add path index to component's name
                lblTunerOK.Name                		= lblTunerOK.Name + pathIndex;
                pibTunerOK.Name               		= pibTunerOK.Name + pathIndex;
                // Each name gains the index as a suffix, so pibTunerOK becomes pibTunerOK2 for
                // path 2. Each Tag is a two-slot array holding a marker and then the path index;
                // only the standard combo box gets the "AutoLoad" marker, and the others hold
                // null.
                pibTunerOK.Tag                		= new object[] { null, pathIndex };

                lblHLock.Name               		= lblHLock.Name + pathIndex;
                pibHLock.Name               		= pibHLock.Name + pathIndex;
                pibHLock.Tag                		= new object[] { null, pathIndex };

                lblVLock.Name               		= lblVLock.Name + pathIndex;
                pibVLock.Name               		= pibVLock.Name + pathIndex;
                pibVLock.Tag                		= new object[] { null, pathIndex };

                btnShowTuner.Name               	= btnShowTuner.Name + pathIndex;
                btnShowTuner.Tag                	= new object[] { null, pathIndex };

                btnShowDemod.Name               	= btnShowDemod.Name + pathIndex;
                btnShowDemod.Tag                	= new object[] { null, pathIndex };

                lblAnalogTerrestrialStandard.Name   = lblAnalogTerrestrialStandard.Name + pathIndex;
                cboAnalogTerrestrialStandard.Name   = cboAnalogTerrestrialStandard.Name + pathIndex;
                cboAnalogTerrestrialStandard.Tag    = new object[] { "AutoLoad", pathIndex };
            }
            catch
            {
                // Disposes the partly built control, then rethrows the original exception
                // unchanged.
                base.Dispose(true);
                throw;
            }
        }

        public quabeVanAnalogTerrestrialPath()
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
		public void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(quabeVanAnalogTerrestrialPath));
            this.lblAnalogTerrestrialStandard = new System.Windows.Forms.Label();
            this.cboAnalogTerrestrialStandard = new System.Windows.Forms.ComboBox();
            this.lblTunerOK = new System.Windows.Forms.Label();
            this.pibTunerOK = new System.Windows.Forms.Label();
            this.imgColorIndicator = new System.Windows.Forms.ImageList(this.components);
            this.lblHLock = new System.Windows.Forms.Label();
            this.pibHLock = new System.Windows.Forms.Label();
            this.btnShowTuner = new System.Windows.Forms.Button();
            this.btnShowDemod = new System.Windows.Forms.Button();
            this.lblVLock = new System.Windows.Forms.Label();
            this.pibVLock = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblAnalogTerrestrialStandard
            // 
            this.lblAnalogTerrestrialStandard.AutoSize = true;
            this.lblAnalogTerrestrialStandard.Location = new System.Drawing.Point(237, 4);
            this.lblAnalogTerrestrialStandard.Name = "lblAnalogTerrestrialStandard";
            this.lblAnalogTerrestrialStandard.Size = new System.Drawing.Size(50, 13);
            this.lblAnalogTerrestrialStandard.TabIndex = 77;
            this.lblAnalogTerrestrialStandard.Text = "Standard";
            // 
            // cboAnalogTerrestrialStandard
            // 
            this.cboAnalogTerrestrialStandard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAnalogTerrestrialStandard.FormattingEnabled = true;
            this.cboAnalogTerrestrialStandard.Location = new System.Drawing.Point(293, 0);
            this.cboAnalogTerrestrialStandard.Name = "cboAnalogTerrestrialStandard";
            this.cboAnalogTerrestrialStandard.Size = new System.Drawing.Size(167, 21);
            this.cboAnalogTerrestrialStandard.TabIndex = 76;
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
            // lblHLock
            // 
            this.lblHLock.AutoSize = true;
            this.lblHLock.Location = new System.Drawing.Point(97, 4);
            this.lblHLock.Name = "lblHLock";
            this.lblHLock.Size = new System.Drawing.Size(42, 13);
            this.lblHLock.TabIndex = 109;
            this.lblHLock.Text = "H-Lock";
            // 
            // pibHLock
            // 
            this.pibHLock.ImageIndex = 2;
            this.pibHLock.ImageList = this.imgColorIndicator;
            this.pibHLock.Location = new System.Drawing.Point(145, 2);
            this.pibHLock.Name = "pibHLock";
            this.pibHLock.Size = new System.Drawing.Size(16, 16);
            this.pibHLock.TabIndex = 108;
            // 
            // btnShowTuner
            // 
            this.btnShowTuner.Location = new System.Drawing.Point(466, 0);
            this.btnShowTuner.Name = "btnShowTuner";
            this.btnShowTuner.Size = new System.Drawing.Size(25, 20);
            this.btnShowTuner.TabIndex = 113;
            this.btnShowTuner.Text = "T";
            this.btnShowTuner.UseVisualStyleBackColor = true;
            // 
            // btnShowDemod
            // 
            this.btnShowDemod.Location = new System.Drawing.Point(497, 0);
            this.btnShowDemod.Name = "btnShowDemod";
            this.btnShowDemod.Size = new System.Drawing.Size(25, 20);
            this.btnShowDemod.TabIndex = 114;
            this.btnShowDemod.Text = "D";
            this.btnShowDemod.UseVisualStyleBackColor = true;
            // 
            // lblVLock
            // 
            this.lblVLock.AutoSize = true;
            this.lblVLock.Location = new System.Drawing.Point(167, 4);
            this.lblVLock.Name = "lblVLock";
            this.lblVLock.Size = new System.Drawing.Size(41, 13);
            this.lblVLock.TabIndex = 116;
            this.lblVLock.Text = "V-Lock";
            // 
            // pibVLock
            // 
            this.pibVLock.ImageIndex = 2;
            this.pibVLock.ImageList = this.imgColorIndicator;
            this.pibVLock.Location = new System.Drawing.Point(215, 2);
            this.pibVLock.Name = "pibVLock";
            this.pibVLock.Size = new System.Drawing.Size(16, 16);
            this.pibVLock.TabIndex = 115;
            // 
            // quabeVanAnalogTerrestrialPath
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblVLock);
            this.Controls.Add(this.pibVLock);
            this.Controls.Add(this.btnShowDemod);
            this.Controls.Add(this.btnShowTuner);
            this.Controls.Add(this.lblHLock);
            this.Controls.Add(this.pibHLock);
            this.Controls.Add(this.lblTunerOK);
            this.Controls.Add(this.pibTunerOK);
            this.Controls.Add(this.lblAnalogTerrestrialStandard);
            this.Controls.Add(this.cboAnalogTerrestrialStandard);
            this.Name = "quabeVanAnalogTerrestrialPath";
            this.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.Size = new System.Drawing.Size(530, 21);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}

namespace quabeVan
{
    public class quabeVanToolbar : System.Windows.Forms.ToolBar
    {
        public System.Windows.Forms.ImageList imgColorIndicator;
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.ToolStrip toolStrip;

        public quabeVanToolbar(System.Int32 pathIndex)
        {
            try
            {
                this.InitializeComponent();

                this.Name = "ToolBar" + pathIndex;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }
        
        public quabeVanToolbar()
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


        private void DisposeComponents()
        {
            if ((this.components != null))
                this.components.Dispose();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = null;
            this.components = new System.ComponentModel.Container();
            resources = new System.ComponentModel.ComponentResourceManager(typeof(quabeVanToolbar));
            this.imgColorIndicator = new System.Windows.Forms.ImageList(this.components);
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // imgColorIndicator
            // 
            this.imgColorIndicator.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgColorIndicator.ImageStream")));
            this.imgColorIndicator.TransparentColor = System.Drawing.Color.Transparent;
            this.imgColorIndicator.Images.SetKeyName(0, "RedLightIndicator.png");
            this.imgColorIndicator.Images.SetKeyName(1, "GreenLightIndicator.png");
            this.imgColorIndicator.Images.SetKeyName(2, "GreyLightIndicator.png");
            // 
            // toolStrip
            // 
            this.toolStrip.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.toolStrip.Location = new System.Drawing.Point(8, 3);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(514, 25);
            this.toolStrip.TabIndex = 0;
            this.toolStrip.Text = "toolStrip";
            this.Controls.Add(this.toolStrip);
            this.Name = "quabeVanToolbar";
            this.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.Size = new System.Drawing.Size(530, 31);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public void AddButton(quabeVanToolButton toolButton, System.String name, System.Int32 pathIndex)
        {
            this.SuspendLayout();

            toolButton.Name = name + pathIndex;
            toolButton.Click += new System.EventHandler(toolButton.toolButton_Click);
            this.toolStrip.Items.Add(toolButton);

            this.ResumeLayout(false);
            this.PerformLayout();
        }


        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
                                         System.Boolean disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }
    }
}

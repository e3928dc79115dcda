/*
 * A tab page that lays out its content through an inner flow panel filling the page. Add puts
 * controls into that panel rather than on the page itself. Both panel and page grow and shrink to
 * fit what they hold.
 */
namespace quabeVan
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    [Browsable(true), Category("_NXPFE"), Designer("System.Windows.Forms.Design.ScrollableControlDesigner, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public class quabeVanTabPageUserControl : TabPage
    {
        private InheritableFlowLayoutPanel flpTabPage;
        private IContainer components;

        public quabeVanTabPageUserControl()
        {
            try
            {
                this.InitializeComponent();
            }
            catch
            {
                this.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Every added control gets TabIndex 0, so tab order among them falls back to their order
        /// in the panel's collection.
        /// </summary>
        [Browsable(false), Description("Adds a control to the groupbox")]
        public void Add(Control ctrl)
        {
            this.flpTabPage.Controls.Add(ctrl);
            ctrl.TabIndex = 0;
        }

        /// <summary>
        /// Disposes designer components, then the base in a finally so it runs even if that throws.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (this.components != null)
                    {
                        this.components.Dispose();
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

        /// <summary>
        /// Layout is suspended twice and resumed twice, keeping the calls paired. The page starts
        /// with Tag "0" and 8-pixel side padding.
        /// </summary>
        private void InitializeComponent()
        {
            this.flpTabPage = new InheritableFlowLayoutPanel();
            base.SuspendLayout();
            base.SuspendLayout();
            this.flpTabPage.AllowDrop = true;
            this.flpTabPage.AutoSize = true;
            this.flpTabPage.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flpTabPage.Dock = DockStyle.Fill;
            this.flpTabPage.Location = new Point(8, 16);
            this.flpTabPage.Margin = new Padding(0);
            this.flpTabPage.Name = "flpTabPage";
            this.flpTabPage.Size = new Size(0, 0);
            this.flpTabPage.TabIndex = 0;
            this.AllowDrop = false;
            base.AutoSize = true;
            base.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.flpTabPage);
            base.Dock = DockStyle.Fill;
            this.Location = new Point(0, 0);
            this.Margin = new Padding(0);
            this.Name = "quabeVanTabPageUserControl";
            this.Padding = new Padding(8, 3, 8, 3);
            this.Size = new Size(16, 19);
            this.TabIndex = 87;
            this.TabStop = false;
            this.Tag = "0";
            base.ResumeLayout(false);
            base.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }

    /// <summary>
    /// Adds no members; the attribute gives it the panel designer.
    /// </summary>
    [Category("_NXPFE"), Designer("System.Windows.Forms.Design.PanelDesigner, System.Design"), Browsable(true)]
    public class InheritableFlowLayoutPanel : FlowLayoutPanel
    {
    }
}

/*
 * Lets one tool tip caption cover a composite quabeVanUserControl. SetToolTip stores the caption
 * in the control's TipLabel, then registers it with each control listed in TipControls, so
 * TipControls must be assigned before the call.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace quabeVan
{
    /// <summary>
    /// The ToolTip for _NXPFE control
    /// </summary>
    [Browsable(true)]
    [Category("_NXPFE")]
    public class quabeVanToolTip : ToolTip
    {
        #region "CONSTRUCTOR"

        /// <exclude />
        public quabeVanToolTip(System.ComponentModel.IContainer cont)
            : base(cont)
        {
        }
        /// <exclude />
        public quabeVanToolTip()
            : base()
        {
        }

        #endregion

        #region "SETTOOLTIP WITH DEFAULT USER CONTROL"

        /// <summary>
        /// Sets the tool tip.
        /// </summary>
        /// <param name="control">A quabeVanUserControl to set the ToolTip for.</param> 
        /// <param name="caption">The caption.</param>
        [Browsable(false)]
        [Description("Associates ToolTip text with the specified control.")]
        public virtual void SetToolTip(quabeVanUserControl control, string caption)
        {
            int i;
            Control[] tipControl = null;
            Control ctrl = null;

            // The label is stored first, so it is kept even when the loop below is skipped because
            // TipControls is null.
            control.TipLabel = caption;
            if (control.TipControls != null)
            {
                tipControl = control.TipControls;
                for (i = 0; i < tipControl.Length; i++)
                {
                    ctrl = tipControl[i];
                    // Each listed part gets the same caption through the ordinary ToolTip
                    // registration; a part listed twice is simply registered again with the same
                    // text.
                    base.SetToolTip(ctrl, caption);
                }
            }
            else{
                MessageBox.Show("Error in SetToolTip for " + control.Name, "SetToopTip", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        #endregion
    }
}

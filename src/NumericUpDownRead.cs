/*
 * A read-only numeric display that shows a fixed error marker instead of its value until ReadError
 * is set false.
 */
namespace quabeVan
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    [Category("_NXPFE"), Browsable(true)]
    public class NumericUpDownRead : NumericUpDown
    {
        private bool m_errorEnable;
        private string m_errorMessage;

        public NumericUpDownRead()
        {
            this.ReadOnly = true;
            this.InterceptArrowKeys = false;
            // With arrow keys off and an increment of zero, the spin buttons cannot change the
            // value.
            base.Increment = 0;
            this.m_errorEnable = true;
            this.m_errorMessage = "???";
            this.UpdateEditText();
        }

        public bool ReadError
        {
            set
            {
                this.m_errorEnable = value;
                this.UpdateEditText();
            }
        }

        protected override void UpdateEditText()
        {
            // The value is rendered with Convert.ToString, so the decimal separator follows the
            // current culture.
            if (!this.m_errorEnable)
            {
                base.Text = Convert.ToString(this.Value);
            }
            else
            {
                base.Text = this.m_errorMessage;
            }
        }
    }
}

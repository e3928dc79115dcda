/*
 * A numeric up-down whose text comes from a composite format string applied to the value truncated
 * to int, hexadecimal by default.
 */
namespace quabeVan
{
    using System.ComponentModel;
    using System.Windows.Forms;

    [Category("_NXPFE"), Browsable(true)]
    public class NumericUpDownHex : NumericUpDown
    {
        private string m_hexFormat;

        public NumericUpDownHex()
        {
            base.Hexadecimal = true;
            // {0:X2} pads to at least two uppercase digits: 10 shows as 0A, 300 as 12C.
            this.m_hexFormat = "{0:X2}";
            this.UpdateEditText();
        }

        [Category("_NXPFE"), Description("Gets and sets the hexadecimal format of the numericupdown"), Browsable(true)]
        public string HexadecimalFormat
        {
            get
            {
                return this.m_hexFormat;
            }
            set
            {
                this.m_hexFormat = value;
                this.UpdateEditText();
            }
        }

        protected override void UpdateEditText()
        {
            // While the format is null the text is left unchanged, as before the constructor
            // assigns it or after the property is set to null.
            if (this.m_hexFormat != null)
            {
                base.Text = string.Format(this.m_hexFormat, (int)this.Value);
            }
        }
    }
}

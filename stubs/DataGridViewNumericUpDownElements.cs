// Stand-in for the outside "DataGridViewNumericUpDownElements" grid column and cell, which no
// package registry serves. A small working replacement with only the members the sources call:
// the cell is a text cell whose value is a DataGridViewNumericUpDownStorage of register bytes,
// shown in hex.
using System.Windows.Forms;

namespace DataGridViewNumericUpDownElements
{
    public class DataGridViewNumericUpDownStorage
    {
        public byte[] Byte_data { get; set; }
        public bool MsbFirst { get; set; }

        public DataGridViewNumericUpDownStorage(byte[] byteData, bool msbFirst)
        {
            Byte_data = byteData;
            MsbFirst = msbFirst;
        }

        public override string ToString()
        {
            System.Text.StringBuilder text = new System.Text.StringBuilder("0x");
            for (int i = 0; i < Byte_data.Length; i++)
                text.Append(Byte_data[MsbFirst ? i : Byte_data.Length - 1 - i].ToString("X2"));
            return text.ToString();
        }
    }

    public class DataGridViewNumericUpDownCell : DataGridViewTextBoxCell
    {
        public void NotifyValueChanged()
        {
            if (DataGridView != null && RowIndex >= 0) DataGridView.InvalidateCell(this);
        }
    }

    public class DataGridViewNumericUpDownColumn : DataGridViewColumn
    {
        public DataGridViewNumericUpDownColumn() : base(new DataGridViewNumericUpDownCell()) { }
    }
}

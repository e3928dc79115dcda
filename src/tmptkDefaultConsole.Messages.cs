using System;
using System.Text;
using System.Windows.Forms;

namespace quabeVan
{
	public partial class tmptkDefaultConsole
	{
		/// <summary>
		/// Queues one record, an 11-slot I2C log record or a 4-slot debug message, and shows it.
		/// It may be called from any thread.
		/// </summary>
		public void AddItemToConsole(object[] item)
		{
			lock (this.ItemList)
			{
				this.ItemList.Add(item);
			}
			this.WriteMsg();
		}

		/// <summary>
		/// Shows every queued record as one line, on the UI thread.
		/// </summary>
		public void WriteMsg()
		{
			object[][] items;

			if (this.InvokeRequired)
			{
				if (this.IsHandleCreated && !this.IsDisposed)
					this.BeginInvoke(new MethodInvoker(this.WriteMsg));
				return;
			}
			lock (this.ItemList)
			{
				items = this.ItemList.ToArray();
				this.ItemList.Clear();
			}
			foreach (object[] item in items)
			{
				this.AddStringItemToConsole(FormatItem(item));
			}
		}

		private string FormatItem(object[] item)
		{
			StringBuilder line = new StringBuilder();

			if (this.chkOptionsTimeStamps.Checked)
				line.Append(((DateTime)item[1]).ToString("HH:mm:ss.fff") + " ");

			if ((_tmConsoleItemType_t)(uint)item[0] == _tmConsoleItemType_t.tmConsoleItemTypeDbgMsg)
			{
				line.Append("(" + item[2] + ") " + item[3]);
				return line.ToString();
			}

			uint addrSize = (uint)item[7];
			uint dataSize = (uint)item[8];
			byte[] data = (byte[])item[9];
			bool write = (_tmI2CAction_t)(uint)item[4] == _tmI2CAction_t.tmI2CAction_Write;

			line.Append(item[2] + "-" + item[3] + " " + (write ? "I2CWrite" : "I2CRead") + " @0x" + ((uint)item[5]).ToString("X2") + " :");
			for (uint i = 0; i < addrSize + dataSize; i++)
			{
				if (i == addrSize)
					line.Append(" |");
				line.Append(" " + data[i].ToString("X2"));
			}
			line.Append(((int)item[10] == 0) ? " : OK" : " : error 0x" + ((int)item[10]).ToString("X"));
			return line.ToString();
		}
	}
}

/*
 * Adapts the register tool API base class to native driver calls. Each instance keeps an index
 * and, optionally, a unit. Register reads and writes are forwarded to the driver for that unit,
 * and disposal is chained to the base class.
 */
using System.Xml.Serialization;
using quabeVan;

namespace quabeVan
{
	public class RegisterVolcanoAPI : valvanorToolRegistersAPI
	{
		public RegisterVolcanoAPI(ushort index, int unit)
		{
			// Stays false if the body throws, and then the finally block disposes the base object
			// that the base constructor has already set up.
			bool done = false;
	
			try
			{
				this.index = index;
				this.unit = unit;
				done = true;
			}
			finally
			{
				if (done == false)
					base.Dispose(true);
			}
		}
	
		public RegisterVolcanoAPI(ushort index)
		{
			bool done = false;
	
			try
			{
				this.index = index;
				done = true;
			}
			finally
			{
				if (done == false)
					base.Dispose(true);
			}
		}
	
		/// <summary>
		/// Only index is set here; unit keeps its default value.
		/// </summary>
		public RegisterVolcanoAPI()
		{
			bool done = false;
	
			try
			{
				index = 0;
				done = true;
			}
			finally
			{
				if (done == false)
					base.Dispose(true);
			}
		}
	
		/// <summary>
		/// Register transfers go to this API's unit in the driver, which also logs them.
		/// </summary>
		public override unsafe uint I2CRead(int tUnit, uint AddrSize, byte* pAddr, uint ReadLen, byte* pData)
		{
			return NativeDriver.Volcano_Read(this.unit, AddrSize, pAddr, ReadLen, pData);
		}

		/// <summary>
		/// As with the read, tUnit is not used, and the stored unit picks the target.
		/// </summary>
		public override unsafe uint I2CWrite(int tUnit, uint AddrSize, byte* pAddr, uint WriteLen, byte* pData)
		{
			return NativeDriver.Volcano_Write(this.unit, AddrSize, pAddr, WriteLen, pData);
		}

		#region IDispose members
		private void internalDispose()
		{
		}
	
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					internalDispose();
				}
				finally
				{
					// Placed in a finally block so the base class is disposed even when
					// internalDispose throws.
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
		#endregion
	}
}

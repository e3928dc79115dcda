/*
 * Stores a capability value, a function value and a device count, and creates two arrays sized
 * from that count: one for device UI objects and one for integer device indexes. All five values
 * are exposed through plain get/set properties, and the public Dispose runs the shared disposal
 * step and suppresses finalization.
 */
using System;
using System.Runtime.InteropServices;

namespace quabeVan
{ 
	public class tmsysDefaultSystemPath : IDisposable
	{
		#region members
		private uint m_Capability; 
		private uint m_Function; 
		private quabeVanDeviceUI[] m_DevicesUIs;
		private int[] m_DeviceIdx;
		private uint m_DeviceNumber; 
		#endregion
		#region constructors
		public tmsysDefaultSystemPath(uint capability, uint function, uint deviceNumber) 
		{
			m_Capability   = capability;
			m_Function     = function;
			m_DeviceNumber = deviceNumber;
			// Both arrays get deviceNumber slots, so device position i has a UI entry and an index
			// entry; a count of 0 gives two empty arrays.
			m_DevicesUIs   = new quabeVanDeviceUI[deviceNumber];
			m_DeviceIdx  = new int[deviceNumber];

		}

		#endregion
		#region accessors

		public uint Capability
		{
			get
			{
				return m_Capability;
			}
			set 
			{
				m_Capability = value;
			}
		}

		public uint DeviceNumber
		{
			get
			{
				return m_DeviceNumber;
			}
			// Changing the count here does not resize the arrays built by the constructor, so they
			// keep their original length.
			set 
			{
				m_DeviceNumber = value;
			}
		}

		public int[] DeviceIndex 
		{
			get
			{
				return m_DeviceIdx;
			}
			set 
			{
				m_DeviceIdx= value;
			}
		}

		public uint Function
		{
			get
			{
				return m_Function;
			}
			set 
			{
				m_Function = value;
			}
		}

		public quabeVanDeviceUI[] DevicesUIs
		{
			get
			{
				return m_DevicesUIs;
			}
			set 
			{
				m_DevicesUIs = value;
			}
		}
		#endregion
		#region IDisposable
		private void ReleaseResources()
		{
			
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Here, only the public Dispose method passes true.
			if ( disposing )
			{
				ReleaseResources();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion
	};

}

/*
 * Holds a device index and unit number and offers virtual I2C read and write calls that take raw
 * pointers. In this base, both calls ignore every argument and return the fixed code 0x3e, so real
 * behaviour comes from overrides. Disposal follows the Dispose(bool) pattern, and its managed
 * release step is empty.
 */
namespace quabeVan
{
    using System;
    using System.Runtime.InteropServices;

    public class valvanorToolRegistersAPI : IDisposable
    {
        protected ushort index;
        protected int unit;

        public valvanorToolRegistersAPI(ushort index)
        {
            this.index = index;
        }

        /// <summary>
        /// Without an argument, the index defaults to 0.
        /// </summary>
        public valvanorToolRegistersAPI()
        {
            this.index = 0;
        }

        public int Index
        {
            get
            {
                int index = this.index;
                return index;
            }
        }

        public int tUnit
        {
            get
            {
                int unit = this.unit;
                return unit;
            }
        }

        private void ReleaseManaged()
        {
        }

        /// <summary>
        /// Neither pointer is read or written here, so callers get no data from this base.
        /// </summary>
        public virtual unsafe uint I2CRead(int tUnit, uint AddrSize, byte* pAddr, uint ReadLen, byte* pData)
        {
            uint num = 0x3e;
            return num;
        }

        public virtual unsafe uint I2CWrite(int tUnit, uint AddrSize, byte* pAddr, uint WriteLen, byte* pData)
        {
            return 0x3e;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseManaged();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Tells the runtime not to finalize this object, because cleanup has already run.
            GC.SuppressFinalize(this);
        }
    }
}

/*
 * Base class for a device API addressed by a 16-bit index: its virtual operations (scan, two
 * error-rate reads, I2C read and write) each return the fixed status 62 without reading or writing
 * through their pointer arguments, and derived classes may override them. Disposal follows the
 * standard pattern and runs an empty cleanup hook.
 */
using System;

namespace quabeVan
{
    public class quabeVanGenAPI : IDisposable
    {
        protected UInt16 index;

        public quabeVanGenAPI(UInt16 index)
        {
            this.index = index;
        }

        /// <summary>
        /// Parameterless construction uses index 0.
        /// </summary>
        public quabeVanGenAPI()
        {
            this.index = 0;
        }

        /// <summary>
        /// Widens the UInt16 field to int, so values range from 0 to 65535.
        /// </summary>
        public int Index
        {
           get { return this.index; }
        }

        private void ThisFinalize()
        {
        }

        public virtual unsafe UInt32 ScanXpress(Int32 tUnit, _valvanorConfigScanXpress_t* pScanXpress)
        {
            // Pointers are neither checked for null nor dereferenced here, so any argument yields
            // 62.
            UInt32 status = 62u;
            return (status);
        }

        public virtual unsafe UInt32 GetBER(Int32 tUnit, UInt32* puBER)
        {
            UInt32 status = 62u;
            return (status);
        }

        public virtual unsafe UInt32 GetCBER(Int32 tUnit, UInt32* puCBER)
        {
            UInt32 status = 62u;
            return (status);
        }

        public virtual unsafe UInt32 I2CRead(Int32 tUnit, UInt32 AddrSize, byte* pAddr, UInt32 ReadLen, byte* pData)
        {
            UInt32 status = 62u;
            return (status);
        }

        public virtual unsafe UInt32 I2CWrite(Int32 tUnit, UInt32 AddrSize, byte* pAddr, UInt32 WriteLen, byte* pData)
        {
            UInt32 status = 62u;
            return (status);
        }

        protected virtual void Dispose(bool bDisposing)
        {
            // The cleanup hook runs only when bDisposing is true, as passed by Dispose().
            if (bDisposing)
            {
                this.ThisFinalize();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

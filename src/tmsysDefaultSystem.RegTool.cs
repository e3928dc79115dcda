namespace quabeVan
{
    using System;

    public partial class tmsysDefaultSystem
    {
        /// <summary>
        /// Driver callback slots handed to the log wrappers; 0 while the driver gives none.
        /// </summary>
        protected UInt32 m_pDbgMsgCallBack;
        protected UInt32 m_pI2CLogCallBack;

        /// <summary>
        /// Read counterpart of RegTool_SetRegistry32: the panel is looked up by BoardName and the
        /// value comes back through Value. Returns 0, or 9 when nothing matches.
        /// </summary>
        public virtual unsafe int RegTool_GetRegistry32(string BoardName, string DeviceName, string PageName, string RegisterName, string BitFieldName, int* Value, string ReadMode)
        {
            quabeVanForm form = this.GetDeviceUI(BoardName, null);
            uint result = 9;

            if (form != null)
            {
                form.RemoteClient = true;
                result = form.GetRegistryForm(DeviceName, PageName, RegisterName, BitFieldName, (uint*)Value, ReadMode);
                form.RemoteClient = false;
            }
            return (int)result;
        }

        /// <summary>
        /// Returns the value itself, for callers that cannot pass a pointer.
        /// </summary>
        public virtual unsafe int RegTool_GetRegistry32_(string BoardName, string DeviceName, string PageName, string RegisterName, string BitFieldName, string ReadMode)
        {
            int value = 0;
            this.RegTool_GetRegistry32(BoardName, DeviceName, PageName, RegisterName, BitFieldName, &value, ReadMode);
            return value;
        }
    }
}

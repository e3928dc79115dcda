namespace quabeVan
{
    using System;

    /// <summary>
    /// Hands the driver's debug-message callback slot a delegate that forwards each message to
    /// statD. The delegate is kept in a field so it lives as long as the driver can call it.
    /// </summary>
    public unsafe class tmptkDefaultDbgMsgWrapper
    {
        public delegate UInt32 statusDelegate(UInt32 level, sbyte* str);

        public statusDelegate statD;
        private tmptkDefaultDbgMsgCallbackDelegate m_callback;

        public tmptkDefaultDbgMsgWrapper(UInt32 pCallBack)
        {
            m_callback = new tmptkDefaultDbgMsgCallbackDelegate(this.Forward);
            NativeDriver.tmsysVolcanoSetDbgMsgCallback(pCallBack, m_callback);
        }

        private UInt32 Forward(UInt32 level, sbyte* str)
        {
            statusDelegate handler = statD;
            return (handler != null) ? handler(level, str) : 0;
        }
    }

    /// <summary>
    /// Same as tmptkDefaultDbgMsgWrapper, for the driver's record of each bus transfer.
    /// </summary>
    public unsafe class tmptkDefaultI2CLogWrapper
    {
        public delegate UInt32 statusDelegate(Int32 tUnit, UInt32 uHwAddress, UInt32 addrSize, byte* pAddr, UInt32 dataSize, byte* pData, UInt32 err, _tmI2CAction_t i2cAction, UInt32 bHwAddrAsWriteAddr);

        public statusDelegate statD;
        private tmptkDefaultI2CLogCallbackDelegate m_callback;

        public tmptkDefaultI2CLogWrapper(UInt32 pCallBack)
        {
            m_callback = new tmptkDefaultI2CLogCallbackDelegate(this.Forward);
            NativeDriver.tmsysVolcanoSetI2CLogCallback(pCallBack, m_callback);
        }

        private UInt32 Forward(Int32 tUnit, UInt32 uHwAddress, UInt32 addrSize, byte* pAddr, UInt32 dataSize, byte* pData, UInt32 err, _tmI2CAction_t i2cAction, UInt32 bHwAddrAsWriteAddr)
        {
            statusDelegate handler = statD;
            return (handler != null) ? handler(tUnit, uHwAddress, addrSize, pAddr, dataSize, pData, err, i2cAction, bHwAddrAsWriteAddr) : 0;
        }
    }
}

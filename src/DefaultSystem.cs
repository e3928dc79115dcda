/*
 * Declares the shared types for driving devices by name. These are an enum of UI element kinds,
 * two cdecl callback delegates for native debug-message and I2C logging, and an interface that
 * reads and writes parameters and registers using string names for board, device, page and
 * control.
 */
namespace quabeVan
{
    using System.Runtime.InteropServices;
    using System;

    /// <summary>
    /// Each member has an explicit value, so adding a member doesn't renumber the existing ones.
    /// </summary>
    internal enum AutomationClassElementType : int
    {
        ComboBoxEnum = 0,
        Button = 1,
        ComboBox = 2,
        NumericUpDown = 3,
        CheckBox = 4,
        TextBox = 5,
        Any = 6
    }



    /// <summary>
    /// With cdecl, the caller cleans the stack. A delegate passed to native code must stay
    /// referenced for as long as native code may call it.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate UInt32 tmptkDefaultDbgMsgCallbackDelegate(UInt32 level, sbyte* str);

    // Delegate declaration
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public unsafe delegate UInt32 tmptkDefaultI2CLogCallbackDelegate(Int32 tUnit, UInt32 uHwAddress, UInt32 addrSize, byte* pAddr, UInt32 dataSize, byte* pData, UInt32 err, _tmI2CAction_t i2cAction, UInt32 bHwAddrAsWriteAddr);
    public interface ItmsysDefaultSystem
    {
        // Member functions
        [return: MarshalAs(UnmanagedType.U1)]
        bool SetParameter(string DeviceName, string DeviceIndex, string ControlName, string Value);
        [return: MarshalAs(UnmanagedType.U1)]
        bool SetParameterMode(string DeviceName, string DeviceIndex, string ControlName, int ParameterMode);
        int RegTool_GetRegistry32_(string BoardName, string DeviceName, string PageName, string RegisterName, string BitFieldName, string ReadMode);
        string GetParameter(string DeviceName, string DeviceIndex, string ControlName);
        string RegTool_GetParameter(string BoardName, string DeviceName, string PageName, string ControlName);
        int RegTool_SetParameter(string BoardName, string DeviceName, string PageName, string ControlName, string Value);
        int RegTool_SetRegistry32(string BoardName, string DeviceName, string PageName, string RegisterName, string BitFieldName, int Value);
        /// <summary>
        /// Pointer parameters require callers to pin the buffer or stack-allocate it for the call.
        /// </summary>
        unsafe int RegTool_SetRegistry8Array(string BoardName, string DeviceName, string PageName, string RegisterName, string BitFieldName, int BytesCount, byte* BytesArray);
        /// <summary>
        /// Unlike RegTool_GetRegistry32_, the value read is written through Value, so the int
        /// return is separate from it.
        /// </summary>
        unsafe int RegTool_GetRegistry32(string BoardName, string DeviceName, string PageName, string RegisterName, string BitFieldName, int* Value, string ReadMode);
        unsafe int RegTool_GetRegistry8Array(string BoardName, string DeviceName, string PageName, string RegisterName, string BitFieldName, int BytesCount, byte* BytesArray, string ReadMode);
    }
}

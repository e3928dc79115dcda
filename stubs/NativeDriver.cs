// Stand-in for the OM3999 board's native driver (the SPI bus adapter and the two Volcano chips).
// It is not the real driver and drives no hardware: it keeps each unit's state and register bytes
// in memory, answers the calls the program makes with TM_OK (0) or an error code, and calls the
// program's I2C-log and debug-message callbacks for every register transfer and driver message.
using System;
using System.Runtime.InteropServices;
using quabeVan;

public enum _tmI2CAction_t { tmI2CAction_Read = 0, tmI2CAction_Write = 1 }
public enum _Volcano_PowerStateMode_Item_t { PowerStateMode_Item_Off = 0, PowerStateMode_Item_On_Neg = 1, PowerStateMode_Item_On_Pos = 2 }
public enum _Volcano_ModeMS_Item_t { ModeMS_Item_Master = 0, ModeMS_Item_Slave = 1 }
public enum tmSpiCsPolarityDef { CS_POL_ACT_LOW = 0, CS_POL_ACT_HIGH = 1 }
public enum tmSpiModeDef { SPI_MODE_3_LINES = 3, SPI_MODE_4_LINES = 4 }

[StructLayout(LayoutKind.Sequential)]
public struct tmSWVersion { public int majorVersion; public int minorVersion; public int buildNumber; }

[StructLayout(LayoutKind.Sequential)]
public struct _valvanorConfigScanXpress_t { public uint reserved; }

public static unsafe class NativeDriver
{
    public const uint TM_OK = 0;
    public const uint TM_ERR_BAD_UNIT_NUMBER = 0x8001;
    public const uint TM_ERR_NOT_INITIALIZED = 0x8002;
    public const uint TM_ERR_BAD_PARAMETER = 0x8003;

    public const uint I2CLogSlot = 1, DbgMsgSlot = 2;
    public const uint HwAddress = 0xC0;

    // Register addresses of the Volcano map shipped with the program (Data\Volcano.xml).
    public const int REG_ID = 0x00, REG_MODE = 0x01, REG_RF = 0x02, REG_PA = 0x05, REG_VCO = 0x09, REG_THERMO = 0x0B, REG_FVCO = 0x0C;

    public class Unit
    {
        public bool Open, Initialised, RemoteMode, Blanking;
        public _Volcano_ModeMS_Item_t ModeMS;
        public _Volcano_PowerStateMode_Item_t PowerState;
        public int Synchro; // 0 none, 1 master, 2 slave
        public uint RFkHz;
        public byte[] Registers = new byte[256];
    }

    public static Unit[] Units = { new Unit(), new Unit() };
    public static bool BusOpen;
    public static int CsIndex = -1;
    public static uint CsAddress;
    public static tmSpiCsPolarityDef CsPolarity = tmSpiCsPolarityDef.CS_POL_ACT_HIGH;
    public static tmSpiModeDef SpiMode = tmSpiModeDef.SPI_MODE_4_LINES;
    public static uint BitrateKHz = 1000, Position, InterfaceType, HwAddrAsWriteAddr;
    public static bool IdentBySerialNumber;
    public static string SerialNumber = "", SimulatorPath = "";
    public static string[] AdapterSerialNumbers = { "OM3999-0001", "OM3999-0002" };
    public static int SequenceWrites;

    static tmptkDefaultI2CLogCallbackDelegate s_i2cLog;
    static tmptkDefaultDbgMsgCallbackDelegate s_dbgMsg;

    // ---- memory ----
    public static void* @new(uint size) { return (void*)Marshal.AllocHGlobal((int)size); }
    public static void @delete(void* p) { Marshal.FreeHGlobal((IntPtr)p); }

    // ---- bus and callbacks ----
    public static uint valvanorI2CInit(int index)
    {
        BusOpen = true;
        return I2CLogSlot;
    }

    public static uint valvanorI2CDeInit(int index)
    {
        BusOpen = false;
        s_i2cLog = null;
        return TM_OK;
    }

    public static uint tmsysVolcanoAllocDbgMsgUnManaged() { return DbgMsgSlot; }

    public static uint tmsysVolcanoDeAllocDbgMsgUnManaged()
    {
        s_dbgMsg = null;
        return TM_OK;
    }

    public static uint tmsysVolcanoSetI2CLogCallback(uint slot, tmptkDefaultI2CLogCallbackDelegate callback)
    {
        if (slot != I2CLogSlot) return TM_ERR_BAD_PARAMETER;
        s_i2cLog = callback;
        return TM_OK;
    }

    public static uint tmsysVolcanoSetDbgMsgCallback(uint slot, tmptkDefaultDbgMsgCallbackDelegate callback)
    {
        if (slot != DbgMsgSlot) return TM_ERR_BAD_PARAMETER;
        s_dbgMsg = callback;
        return TM_OK;
    }

    public static void DbgMsg(uint level, string message)
    {
        if (s_dbgMsg == null) return;
        byte[] text = System.Text.Encoding.ASCII.GetBytes(message + "\0");
        fixed (byte* p = text) s_dbgMsg(level, (sbyte*)p);
    }

    public static uint valvanorSpiSetConfig(int index, tmSpiCsPolarityDef csPolarity, tmSpiModeDef mode)
    {
        if (!BusOpen) return TM_ERR_NOT_INITIALIZED;
        CsPolarity = csPolarity;
        SpiMode = mode;
        DbgMsg(3, "SPI config: " + csPolarity + ", " + mode);
        return TM_OK;
    }

    public static uint tmsysVolcanoSPISetCS(int csIndex, UInt32 hwAddress)
    {
        if (!BusOpen) return TM_ERR_NOT_INITIALIZED;
        CsIndex = csIndex;
        CsAddress = hwAddress;
        return TM_OK;
    }

    // ---- units ----
    static uint Check(int tUnit, bool needOpen)
    {
        if (tUnit < 0 || tUnit >= Units.Length) return TM_ERR_BAD_UNIT_NUMBER;
        if (needOpen && !Units[tUnit].Open) return TM_ERR_NOT_INITIALIZED;
        return TM_OK;
    }

    public static uint Volcano_Open(int tUnit)
    {
        uint err = Check(tUnit, false);
        if (err == TM_OK)
        {
            Units[tUnit].Open = true;
            Units[tUnit].Registers[REG_ID] = 0x39;
            Units[tUnit].Registers[REG_THERMO] = 65; // 25 degrees
            DbgMsg(1, "Volcano unit " + tUnit + " open");
        }
        return err;
    }

    public static uint Volcano_Close(int tUnit)
    {
        uint err = Check(tUnit, false);
        if (err == TM_OK) Units[tUnit].Open = false;
        return err;
    }

    /// <summary>
    /// Each transfer is one SPI frame: the register address byte, then the data bytes at
    /// consecutive addresses. It is reported to the I2C log with the address byte leading the
    /// data on writes, as the bus carries it.
    /// </summary>
    public static uint Volcano_Read(int tUnit, uint addrSize, byte* pAddr, uint readLen, byte* pData)
    {
        uint err = Check(tUnit, true);
        if (err == TM_OK)
            for (uint i = 0; i < readLen; i++) pData[i] = Units[tUnit].Registers[(pAddr[addrSize - 1] + i) & 0xFF];
        Log(tUnit, addrSize, pAddr, readLen, pData, err, _tmI2CAction_t.tmI2CAction_Read);
        return err;
    }

    public static uint Volcano_Write(int tUnit, uint addrSize, byte* pAddr, uint writeLen, byte* pData)
    {
        uint err = Check(tUnit, true);
        if (err == TM_OK)
            for (uint i = 0; i < writeLen; i++) Units[tUnit].Registers[(pAddr[addrSize - 1] + i) & 0xFF] = pData[i];
        byte[] frame = new byte[writeLen + 1];
        frame[0] = pAddr[addrSize - 1];
        for (uint i = 0; i < writeLen; i++) frame[i + 1] = pData[i];
        fixed (byte* pFrame = frame) Log(tUnit, addrSize, pAddr, writeLen + 1, pFrame, err, _tmI2CAction_t.tmI2CAction_Write);
        return err;
    }

    static void Log(int tUnit, uint addrSize, byte* pAddr, uint dataSize, byte* pData, uint err, _tmI2CAction_t action)
    {
        if (s_i2cLog != null)
            s_i2cLog(tUnit, action == _tmI2CAction_t.tmI2CAction_Write ? HwAddress : HwAddress + 1, addrSize, pAddr, dataSize, pData, err, action, HwAddrAsWriteAddr);
    }

    static uint WriteRegister(int tUnit, int address, uint value, int size)
    {
        byte addr = (byte)address;
        byte* data = stackalloc byte[size];
        for (int i = 0; i < size; i++) data[i] = (byte)(value >> (8 * (size - 1 - i)));
        return Volcano_Write(tUnit, 1, &addr, (uint)size, data);
    }

    static uint UpdateMode(int tUnit)
    {
        Unit u = Units[tUnit];
        uint mode = (uint)u.PowerState | (u.Blanking ? 4u : 0u) | ((uint)u.Synchro << 4) | (u.RemoteMode ? 0x80u : 0u);
        return WriteRegister(tUnit, REG_MODE, mode, 1);
    }

    public static uint Volcano_HwInit(int tUnit, _Volcano_ModeMS_Item_t modeMS)
    {
        uint err = Check(tUnit, true);
        if (err != TM_OK) return err;
        Unit u = Units[tUnit];
        Array.Clear(u.Registers, 1, u.Registers.Length - 1);
        u.Registers[REG_THERMO] = 65;
        u.Initialised = true;
        u.ModeMS = modeMS;
        u.PowerState = _Volcano_PowerStateMode_Item_t.PowerStateMode_Item_Off;
        u.Synchro = 0; u.RFkHz = 0; u.Blanking = false; u.RemoteMode = false;
        DbgMsg(1, "Volcano unit " + tUnit + " initialised as " + modeMS);
        return UpdateMode(tUnit);
    }

    public static uint Volcano_SetRF(int tUnit, UInt32 freqKHz, uint blanking)
    {
        uint err = Check(tUnit, true);
        if (err != TM_OK) return err;
        Units[tUnit].RFkHz = freqKHz;
        Units[tUnit].Blanking = blanking != 0;
        err = WriteRegister(tUnit, REG_RF, freqKHz, 3);
        if (err == TM_OK) err = WriteRegister(tUnit, REG_VCO, VcoMHz(freqKHz), 2);
        return err == TM_OK ? UpdateMode(tUnit) : err;
    }

    public static uint Volcano_SetPowerStateMode(int tUnit, _Volcano_PowerStateMode_Item_t mode)
    {
        uint err = Check(tUnit, true);
        if (err != TM_OK) return err;
        Units[tUnit].PowerState = mode;
        return UpdateMode(tUnit);
    }

    static uint SetSynchro(int tUnit, int role)
    {
        uint err = Check(tUnit, true);
        if (err != TM_OK) return err;
        Units[tUnit].Synchro = role;
        return UpdateMode(tUnit);
    }

    public static uint Volcano_ResetSynchro(int tUnit) { return SetSynchro(tUnit, 0); }
    public static uint Volcano_SetSynchroMaster(int tUnit) { return SetSynchro(tUnit, 1); }
    public static uint Volcano_SetSynchroSlave(int tUnit) { return SetSynchro(tUnit, 2); }

    public static uint Volcano_Write_Remote_Mode(int tUnit, int value)
    {
        uint err = Check(tUnit, true);
        if (err != TM_OK) return err;
        Units[tUnit].RemoteMode = value != 0;
        return UpdateMode(tUnit);
    }

    public static uint OVC_BTM_PROG_Reset(int tUnit)
    {
        uint err = Check(tUnit, true);
        if (err != TM_OK) return err;
        DbgMsg(2, "Volcano unit " + tUnit + " BTM reset");
        return WriteRegister(tUnit, REG_PA, 0, 1);
    }

    /// <summary>
    /// Writes the register sequence of both chips: every register of the map from its current
    /// value, one frame per register.
    /// </summary>
    public static uint tmsysVolcanoSPIWriteSequence()
    {
        uint err = TM_OK;
        for (int unit = 0; unit < Units.Length && err == TM_OK; unit++)
            for (int address = REG_MODE; address <= REG_FVCO + 1 && err == TM_OK; address++)
                err = WriteRegister(unit, address, Units[unit].Registers[address], 1);
        if (err == TM_OK) SequenceWrites++;
        return err;
    }

    // ---- measurements and settings behind the Volcano window's callbacks ----
    public const int REG_PAGE = 0x08, REG_QCCO = 0x0E;

    static uint ReadRegister(int tUnit, int address, int size, out uint value)
    {
        byte addr = (byte)address;
        byte* data = stackalloc byte[size];
        uint err = Volcano_Read(tUnit, 1, &addr, (uint)size, data);
        value = 0;
        for (int i = 0; i < size; i++) value = (value << 8) | data[i];
        return err;
    }

    /// <summary>
    /// The VCO runs at RF times the smallest power of two that brings it to 7 GHz or above.
    /// </summary>
    public static uint Volcano_GetVCO(int tUnit, uint* pVcoMHz)
    {
        uint err = Check(tUnit, true);
        if (err == TM_OK) *pVcoMHz = VcoMHz(Units[tUnit].RFkHz);
        return err;
    }

    static uint VcoMHz(uint rfKHz)
    {
        uint vco = rfKHz / 1000;
        for (int k = 0; k < 7 && vco > 0 && vco < 7000; k++) vco *= 2;
        return vco;
    }

    public static uint Volcano_TuneQCCO(int tUnit)
    {
        uint err = Check(tUnit, true);
        return err == TM_OK ? WriteRegister(tUnit, REG_QCCO, (Units[tUnit].RFkHz / 1000) & 0x3F, 1) : err;
    }

    public static uint Volcano_GetTemperature(int tUnit, int* pDegrees)
    {
        uint value;
        uint err = ReadRegister(tUnit, REG_THERMO, 1, out value);
        *pDegrees = (int)value - 40;
        return err;
    }

    public static uint Volcano_GetFVCO(int tUnit, uint* pFvcoMHz)
    {
        uint value;
        uint err = ReadRegister(tUnit, REG_FVCO, 2, out value);
        *pFvcoMHz = value;
        return err;
    }

    /// <summary>
    /// Measures the highest VCO frequency: 14 GHz less a tenth of a MHz per degree.
    /// </summary>
    public static uint Volcano_LaunchFvcoMax(int tUnit)
    {
        int degrees;
        uint err = Volcano_GetTemperature(tUnit, &degrees);
        return err == TM_OK ? WriteRegister(tUnit, REG_FVCO, (uint)(14000 - degrees / 10), 2) : err;
    }

    static uint SetPAField(int tUnit, uint mask, int shift, int value)
    {
        uint pa;
        uint err = ReadRegister(tUnit, REG_PA, 1, out pa);
        return err == TM_OK ? WriteRegister(tUnit, REG_PA, (pa & ~mask) | (((uint)value << shift) & mask), 1) : err;
    }

    static uint GetPAField(int tUnit, uint mask, int shift, int* pValue)
    {
        uint pa;
        uint err = ReadRegister(tUnit, REG_PA, 1, out pa);
        *pValue = (int)((pa & mask) >> shift);
        return err;
    }

    public static uint Volcano_SetRFPAPower(int tUnit, int value) { return SetPAField(tUnit, 0x07, 0, value); }
    public static uint Volcano_GetRFPAPower(int tUnit, int* pValue) { return GetPAField(tUnit, 0x07, 0, pValue); }
    public static uint Volcano_SetDaisyOutSwing(int tUnit, int value) { return SetPAField(tUnit, 0x30, 4, value); }
    public static uint Volcano_GetDaisyOutSwing(int tUnit, int* pValue) { return GetPAField(tUnit, 0x30, 4, pValue); }

    public static uint Volcano_GetPowerStateMode(int tUnit, _Volcano_PowerStateMode_Item_t* pMode)
    {
        uint err = Check(tUnit, true);
        if (err == TM_OK) *pMode = Units[tUnit].PowerState;
        return err;
    }

    public static uint Volcano_SetPage(int tUnit, int page)
    {
        uint err = Check(tUnit, true);
        return err == TM_OK ? WriteRegister(tUnit, REG_PAGE, (uint)page, 1) : err;
    }

    /// <summary>
    /// Latches the programmed settings: the PLL takes the RF register's frequency again.
    /// </summary>
    public static uint Volcano_UpdateProg(int tUnit)
    {
        uint rf;
        uint err = ReadRegister(tUnit, REG_RF, 3, out rf);
        if (err == TM_OK) Units[tUnit].RFkHz = rf;
        return err;
    }
}

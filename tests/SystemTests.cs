/*
 * Drives the System form's own controls, through SetParameter and private handlers called by
 * Board.Call, and checks what reaches both entries of NativeDriver.Units and the two Volcano
 * windows.
 */
using System;
using System.Windows.Forms;
using quabeVan;
using Xunit;

namespace OM3999.Tests
{
    /// <summary>
    /// The System window's own controls, driving both chips.
    /// </summary>
    public class SystemTests
    {
        [Fact]
        public void ProgramSendsTheRfInKilohertzAndSynchroSetsMasterAndSlave()
        {
            using (OM3999_DUALSystem system = Board.Start())
            {
                // 2400500 reaches unit 0 as 2400500 kHz, and the master window's RF box shows the
                // same value divided by 1000, 2400.5.
                Assert.True(system.SetParameter("System", null, "nudMHzRFFreq0", "2400500"));
                Assert.Equal(2400500u, NativeDriver.Units[0].RFkHz);
                Assert.Equal(2400.5m, decimal.Parse(system.GetParameter("valvanorVolcanoUI", "0", "RF_FREQ_rf_numeric")));

                // With chkSynchro set, Program gives unit 0 synchro 1 and unit 1 synchro 2, and
                // the slave window's MODE_synchro_item shows 2.
                Assert.True(system.SetParameter("System", null, "chkSynchro", "1"));
                Board.Call(system, "btnPathProgram_Click", system, EventArgs.Empty);
                Assert.Equal(1, NativeDriver.Units[0].Synchro);
                Assert.Equal(2, NativeDriver.Units[1].Synchro);
                Assert.Equal("2", system.GetParameter("valvanorVolcanoUI", "1", "MODE_synchro_item"));
            }
        }

        [Fact]
        public void PathFunctionSetsBothPowerStatesAndOutOfRangeRfIsRefused()
        {
            using (OM3999_DUALSystem system = Board.Start())
            {
                // Path function 2 puts unit 0 in On_Neg and unit 1 in On_Pos; function 1 then
                // turns unit 1 Off.
                Assert.True(system.SetParameter("System", null, "cboPathFunction0", "2"));
                Assert.Equal(_Volcano_PowerStateMode_Item_t.PowerStateMode_Item_On_Neg, NativeDriver.Units[0].PowerState);
                Assert.Equal(_Volcano_PowerStateMode_Item_t.PowerStateMode_Item_On_Pos, NativeDriver.Units[1].PowerState);
                Assert.True(system.SetParameter("System", null, "cboPathFunction0", "1"));
                Assert.Equal(_Volcano_PowerStateMode_Item_t.PowerStateMode_Item_Off, NativeDriver.Units[1].PowerState);

                NumericUpDown rf = Board.Field<quabeVanCommonPath>(system, "cmpPath0").nudMHzRFFreq;
                // CheckLimits refuses 4000.001 for the RF box.
                Assert.False((bool)Board.Call(system, "CheckLimits", rf, 4000.001m));
            }
        }

        [Fact]
        public void InitBoardAndSetAddressReachTheDriver()
        {
            using (OM3999_DUALSystem system = Board.Start())
            {
                // Init Board initialises both units and leaves unit 1 in slave mode.
                Board.Call(system, "btnInitBoard_Click", system, EventArgs.Empty);
                Assert.True(NativeDriver.Units[0].Initialised && NativeDriver.Units[1].Initialised);
                Assert.Equal(_Volcano_ModeMS_Item_t.ModeMS_Item_Slave, NativeDriver.Units[1].ModeMS);

                quabeVanI2CPath path = Board.Field<quabeVanI2CPath>(system, "i2cPath0");
                // Index 1 and 0x40 reach the driver as chip-select index 1 and address 0x40; the
                // path's own button is passed as sender.
                path.cboI2CHwAddressPath.SelectedIndex = 1;
                path.nudI2CHwAddressPath.Value = 0x40;
                Board.Call(system, "btnI2CHwAddressSetPath_Click", path.btnI2CHwAddressSetPath, EventArgs.Empty);
                Assert.Equal(1, NativeDriver.CsIndex);
                Assert.Equal(0x40u, NativeDriver.CsAddress);
            }
        }

        [Fact]
        public void ToolButtonsOpenTheirWindows()
        {
            using (OM3999_DUALSystem system = Board.Start())
            {
                Board.Call(system, "btnConsole__Click", system, EventArgs.Empty);
                Assert.True(Board.Field<tmptkDefaultConsole>(system, "m_Console").Visible);
                // Each tool button must leave the window it opens visible.
                Board.Call(system, "btnI2CProperties__Click", system, EventArgs.Empty);
                Assert.True(Board.Field<valvanorI2CUI>(system, "m_I2CProp").Visible);
            }
        }
    }
}

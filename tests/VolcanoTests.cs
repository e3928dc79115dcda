/*
 * Exercises the Volcano device windows of a dual-unit system against the simulated NativeDriver,
 * whose per-unit register arrays and flags the tests set and then check. Each test starts a system
 * through Board, gets to a unit's window, and drives it three ways: through system.SetParameter
 * and GetParameter with a unit index string, by calling button and timer handlers through
 * Board.Call, or through the generated register map. The two helpers below reach the map and its
 * combo boxes through Board.Field. NativeDriver.Units and Volcano_Close/Volcano_Open are reached
 * through the type itself, so that driver state is shared rather than held by one system.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using quabeVan;
using Xunit;

namespace OM3999.Tests
{
    /// <summary>
    /// The Volcano device windows: register-map controls, commands and callbacks.
    /// </summary>
    public class VolcanoTests
    {
        /// <summary>
        /// Reads the window's GeneratedUI field, the register map that builds one control per named
        /// field.
        /// </summary>
        private static quabeVanGeneratedUI Map(valvanorVolcanoUI ui)
        {
            return Board.Field<quabeVanGeneratedUI>(ui, "GeneratedUI");
        }

        private static ComboBox Combo(valvanorVolcanoUI ui, string name)
        {
            // Looks up the named map control, takes its inner m_Control and casts its
            // DedicatedControl; the cast throws if the name is not a combo item.
            return (ComboBox)Board.Field<quabeVanUserControl>(Map(ui).GetCtrl(name), "m_Control").DedicatedControl;
        }

        [Fact]
        public void ItemControlWritesItsFieldOfThatUnitOnly()
        {
            using (OM3999_DUALSystem system = Board.Start())
            {
                // Both units are cleared first, so the zero checked for unit 0 shows that writing
                // to unit 1 did not touch it.
                NativeDriver.Units[0].Registers[NativeDriver.REG_PA] = 0;
                NativeDriver.Units[1].Registers[NativeDriver.REG_PA] = 0;
                Assert.True(system.SetParameter("valvanorVolcanoUI", "1", "PA_rf_pa_power_item", "2"));
                Assert.True(system.SetParameter("valvanorVolcanoUI", "1", "PA_daisy_out_swing_item", "3"));
                // Traced: swing 3 lands in the upper nibble and power 2 in the low bits, so 3 << 4
                // | 2 gives 0x32.
                Assert.Equal(0x32, NativeDriver.Units[1].Registers[NativeDriver.REG_PA]);
                Assert.Equal(0, NativeDriver.Units[0].Registers[NativeDriver.REG_PA]);
            }
        }

        [Fact]
        public void ReadBringsRegisterValuesBackThroughTheMapCoefficients()
        {
            using (OM3999_DUALSystem system = Board.Start())
            {
                valvanorVolcanoUI ui = Board.Volcano(system, 0);
                NativeDriver.Units[0].Registers[0x06] = 0xFD; // field is bits 0-2: 5
                NativeDriver.Units[0].Registers[NativeDriver.REG_THERMO] = 70;
                // The read handler is called directly, with the window as sender, as a button
                // click would do.
                Board.Call(ui, "ubtnRead_ButtonClick", ui, EventArgs.Empty);
                Assert.Equal(5m, decimal.Parse(system.GetParameter("valvanorVolcanoUI", "0", "ATRF_PHASE_SHIFTER_2_atrf_phase_selector_numeric")));
                Assert.Equal(30m, decimal.Parse(system.GetParameter("valvanorVolcanoUI", "0", "THERMO_thermo_numeric")));
                // The phase combo follows the numeric field read back, so the raw 5 selects index
                // 5.
                Assert.Equal(5, Combo(ui, "ATRF_phase_selector_deg_item").SelectedIndex);
            }
        }

        [Fact]
        public void InternalItemsShowOnlyInExpertModeAndInvalidFieldsAreSkipped()
        {
            using (OM3999_DUALSystem system = Board.Start())
            {
                valvanorVolcanoUI ui = Board.Volcano(system, 0);
                // Outside expert mode one internal power item is left out, so four of the five
                // show.
                Assert.Equal(4, Combo(ui, "PA_rf_pa_power_item").Items.Count);
                Map(ui).SetAppMode(quabeVanGeneratedUI._appMode.Expert);
                Assert.Equal(5, Combo(ui, "PA_rf_pa_power_item").Items.Count);
                // A field not built into the map has no control, and GetCtrl throws a plain
                // Exception, the exact type Assert.Throws requires.
                Assert.Throws<Exception>(() => Map(ui).GetCtrl("QCCO_unused_numeric"));
            }
        }

        [Fact]
        public void WhatTheChipHoldsComesBackAfterARestart()
        {
            using (OM3999_DUALSystem system = Board.Start())
            {
                // These unprefixed names differ from the PA_ map field names used elsewhere, yet
                // after the restart both spellings report the same value.
                system.SetParameter("valvanorVolcanoUI", "1", "daisy_out_swing_item", "3");
                system.SetParameter("valvanorVolcanoUI", "1", "rf_pa_power_item", "3");
            }
            // The units are replaced by new instances before the second system starts, so the
            // expected 0x33 and the values below have to arrive through that new system.
            NativeDriver.Units = new NativeDriver.Unit[] { new NativeDriver.Unit(), new NativeDriver.Unit() };
            using (OM3999_DUALSystem system = Board.NewSystem())
            {
                Assert.Equal(0x33, NativeDriver.Units[1].Registers[NativeDriver.REG_PA]);
                Assert.Equal("3", system.GetParameter("valvanorVolcanoUI", "1", "daisy_out_swing_item"));
                Assert.Equal("3", system.GetParameter("valvanorVolcanoUI", "1", "PA_daisy_out_swing_item"));
                Assert.Equal("3", system.GetParameter("valvanorVolcanoUI", "1", "PA_rf_pa_power_item"));
            }
        }

        [Fact]
        public void ResetPutsTheChipBackToItsStartValues()
        {
            using (OM3999_DUALSystem system = Board.Start())
            {
                valvanorVolcanoUI ui = Board.Volcano(system, 0);
                system.SetParameter("valvanorVolcanoUI", "0", "rf_pa_power_item", "3");
                Board.Field<ToolStripMenuItem>(ui, "btnSettingsResetSettings").PerformClick();
                // Masking with 7 keeps bits 0-2, the power field, so the swing bits in the same
                // register do not matter here.
                Assert.Equal(0, NativeDriver.Units[0].Registers[NativeDriver.REG_PA] & 7);
                Assert.Equal("0", system.GetParameter("valvanorVolcanoUI", "0", "rf_pa_power_item"));
                Assert.Equal("0", system.GetParameter("valvanorVolcanoUI", "0", "PA_rf_pa_power_item"));
            }
        }

        [Fact]
        public void InitReportsSuccessAndAClosedUnitFails()
        {
            using (OM3999_DUALSystem system = Board.Start())
            {
                valvanorVolcanoUI slave = Board.Volcano(system, 1);
                Board.Call(slave, "ubtnInit_ButtonClick", slave, EventArgs.Empty);
                Assert.True(NativeDriver.Units[1].Initialised);
                // Init on the second window's unit puts it in slave mode.
                Assert.Equal(_Volcano_ModeMS_Item_t.ModeMS_Item_Slave, NativeDriver.Units[1].ModeMS);
                Assert.Equal("Initialization succeeded", Board.Field<quabeVanButtonUserControl>(slave, "ubtnInit").Text);

                // The driver is closed underneath the window to check how it behaves when the unit
                // cannot be reached.
                NativeDriver.Volcano_Close(1);
                ComboBox degrees = Combo(slave, "ATRF_phase_selector_deg_item");
                Assert.Equal(0, degrees.SelectedIndex);
                // SetParameter still returns true on the closed unit, but the linked degree combo
                // stays at index 0.
                Assert.True(system.SetParameter("valvanorVolcanoUI", "1", "ATRF_PHASE_SHIFTER_2_atrf_phase_selector_numeric", "3"));
                Assert.Equal(0, degrees.SelectedIndex);

                Board.Call(slave, "ubtnInit_ButtonClick", slave, EventArgs.Empty);
                Assert.Equal("Initialization failed", Board.Field<quabeVanButtonUserControl>(slave, "ubtnInit").Text);
                // The failure shows both as the button text and as an error on that button.
                Assert.Equal("Initialization failed", slave.erpError.GetError(Board.Field<quabeVanButtonUserControl>(slave, "ubtnInit")));
                slave.UpdateControlsFromDriver();
                // A refresh from the driver leaves the I2C read error on the read button, naming
                // the unit.
                Assert.StartsWith("I2CRead Volcano-1", slave.erpError.GetError(Board.Field<quabeVanComboButtonUserControl>(slave, "ubtnRead")));
                // Unit 1 is opened again because NativeDriver's state is static and outlives this
                // system.
                NativeDriver.Volcano_Open(1);
            }
        }

        [Fact]
        public void MapControlsKeepTheirStateAndTheirColumnWidth()
        {
            using (OM3999_DUALSystem system = Board.Start())
            {
                quabeVanGeneratedUI map = Map(Board.Volcano(system, 0));
                bool readOnly;
                // A map control that was never made read-only reports false here.
                map.GetReadOnly("ATRF_phase_selector_deg_item", out readOnly);
                Assert.False(readOnly);

                quabeVanCheckBoxUserControl blanking = (quabeVanCheckBoxUserControl)Board.Field<quabeVanUserControl>(map.GetCtrl("MODE_blanking_bit"), "m_Control");
                map.SetReadOnly("MODE_blanking_bit", true);
                map.SetEnabled("MODE_blanking_bit", false);
                map.SetEnabled("MODE_blanking_bit", true);
                // After read-only and an off-and-on enable cycle, the picture image index still
                // matches Checked: 1 when checked, 0 when not.
                Assert.Equal(blanking.Checked ? 1 : 0, Board.Field<quabeVanPictureBoxUserControl>(blanking, "pibCheckBox").ImageIndex);

                Control registers = map.Controls.Single(tab => tab.Text == "Registers");
                // Every group in the Registers tab must have the same width, so exactly one
                // distinct width remains.
                Assert.Single(registers.Controls.Cast<Control>().Select(group => group.Width).Distinct());
            }
        }

        [Fact]
        public void EachWriteItemReachesItsDriverCall()
        {
            using (OM3999_DUALSystem system = Board.Start())
            {
                valvanorVolcanoUI ui = Board.Volcano(system, 0);
                quabeVanComboButtonUserControl write = Board.Field<quabeVanComboButtonUserControl>(ui, "ubtnWrite");

                // The write button acts on the label picked in its combo, so each label is
                // selected before the handler is called.
                write.SelectedLabel = "Remote Mode";
                Board.Call(ui, "ubtnWrite_ButtonClick", ui, EventArgs.Empty);
                Assert.True(NativeDriver.Units[0].RemoteMode);

                // A nonzero PA value is planted so that its clearing to 0 shows BtmRamProg was
                // carried out.
                NativeDriver.Units[0].Registers[NativeDriver.REG_PA] = 0x13;
                write.SelectedLabel = "BtmRamProg";
                Board.Call(ui, "ubtnWrite_ButtonClick", ui, EventArgs.Empty);
                Assert.Equal(0, NativeDriver.Units[0].Registers[NativeDriver.REG_PA]);

                write.SelectedLabel = "System";
                Board.Call(ui, "ubtnWrite_ButtonClick", ui, EventArgs.Empty);
                Assert.False(NativeDriver.Units[0].RemoteMode);
                // The System item turns remote mode back off and reports through the button's tip.
                Assert.Equal("All registers initialized", write.SelectedTip);
            }
        }

        [Fact]
        public void RepeatReadFollowsTheChipOnlyWithTheRepeatItem()
        {
            using (OM3999_DUALSystem system = Board.Start())
            {
                valvanorVolcanoUI ui = Board.Volcano(system, 0);
                quabeVanComboButtonUserControl read = Board.Field<quabeVanComboButtonUserControl>(ui, "ubtnRead");
                // The register is set to 6 while the field still reads 0, so a change can only
                // come from a tick that reads.
                NativeDriver.Units[0].Registers[0x07] = 6;
                Board.Call(ui, "otmrRepeatRead_Tick", ui, EventArgs.Empty);
                Assert.Equal(0m, decimal.Parse(system.GetParameter("valvanorVolcanoUI", "0", "RF_PHASE_SHIFTER_2_rf_phase_selector_numeric")));
                // Index 1 picks the read combo's repeat item; with index 0 the tick above left the
                // field at 0.
                read.SelectedIndex = 1;
                Board.Call(ui, "otmrRepeatRead_Tick", ui, EventArgs.Empty);
                Assert.Equal(6m, decimal.Parse(system.GetParameter("valvanorVolcanoUI", "0", "RF_PHASE_SHIFTER_2_rf_phase_selector_numeric")));
            }
        }

        [Fact]
        public void CallbacksTuneTheChipAndShowWhatItMeasures()
        {
            using (OM3999_DUALSystem system = Board.Start())
            {
                Assert.True(system.SetParameter("valvanorVolcanoUI", "1", "MODE_blanking_bit", "1"));
                // The RF entry is in MHz and reaches the driver in kHz: 2400 becomes 2400000.
                Assert.True(system.SetParameter("valvanorVolcanoUI", "1", "RF_numeric", "2400"));
                Assert.Equal(2400000u, NativeDriver.Units[1].RFkHz);
                Assert.True(NativeDriver.Units[1].Blanking);
                // The expected 9600 is four times the 2400 set; only the integer part before the
                // dot is compared.
                Assert.Equal("9600", system.GetParameter("valvanorVolcanoUI", "1", "VCO_numeric").Split('.')[0]);

                Assert.True(system.SetParameter("valvanorVolcanoUI", "1", "PowerState_item", "2"));
                Assert.Equal(_Volcano_PowerStateMode_Item_t.PowerStateMode_Item_On_Pos, NativeDriver.Units[1].PowerState);

                // Button parameters take an empty value; setting one runs its callback.
                Assert.True(system.SetParameter("valvanorVolcanoUI", "1", "Read_Thermo_btn", ""));
                Assert.Equal("25", system.GetParameter("valvanorVolcanoUI", "1", "Thermo_numeric").Split('.')[0]);

                Assert.True(system.SetParameter("valvanorVolcanoUI", "1", "SetSynchro_btn", ""));
                // After the synchro button, the unit's synchro value is expected to be 2.
                Assert.Equal(2, NativeDriver.Units[1].Synchro);

                // The register holds 5 while the combo is set to 2, so reading the ATRF field must
                // overwrite the 2 with the chip's 5.
                NativeDriver.Units[1].Registers[0x06] = 5;
                Assert.True(system.SetParameter("valvanorVolcanoUI", "1", "ATRF_phase_selector_deg_item", "2"));
                Assert.True(system.SetParameter("valvanorVolcanoUI", "1", "Read_ATRF_btn", ""));
                Assert.Equal("5", system.GetParameter("valvanorVolcanoUI", "1", "ATRF_phase_selector_deg_item"));
            }
        }
    }
}

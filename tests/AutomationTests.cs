/*
 * The tests start the dual-system window with Board.Start, change settings through its controls,
 * child windows and SetParameter, and check the results in NativeDriver's unit state, registers
 * and settings. Record starts recording with one KeyRecordMacro call, runs the actions, and then
 * sets RemoteData to the target file before the second call ends the recording. Play replays that
 * file by setting RemoteClient and RemoteData and calling the play-macro click handler through
 * Board.Call. Each test disposes its system in a using block.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using quabeVan;
using Xunit;

namespace OM3999.Tests
{
    /// <summary>
    /// Macros recorded in a window and played back, and the automation interface.
    /// </summary>
    public class AutomationTests
    {
        private static string Record(quabeVanForm form, Action actions)
        {
            // The path joins AppPath, the Config folder and the form's Name with "Macro.txt", so a
            // form named spi gives Config/spiMacro.txt under AppPath.
            string file = quabeVanForm.AppPath + "Config/" + form.Name + "Macro.txt";
            form.KeyRecordMacro(false, false);
            actions();
            // RemoteData is set only after the actions and just before the call that ends
            // recording. It is cleared right after, so the file name is in place only for that
            // call.
            form.RemoteData = file;
            form.KeyRecordMacro(false, false);
            form.RemoteData = null;
            return file;
        }

        private static void Play(quabeVanForm form, string file)
        {
            // RemoteData carries the macro file to the handler. RemoteClient and RemoteData are
            // reset afterwards, so later steps in the test run without them.
            form.RemoteClient = true;
            form.RemoteData = file;
            Board.Call(form, "btnAutomationPlayMacro_Click", form, EventArgs.Empty);
            form.RemoteClient = false;
            form.RemoteData = null;
        }

        [Fact]
        public void RecordedActionsPlayBack()
        {
            using (OM3999_DUALSystem system = Board.Start())
            {
                valvanorVolcanoUI slave = Board.Volcano(system, 1);
                string systemMacro = Record(system, () =>
                {
                    Board.Field<quabeVanCommonPath>(system, "cmpPath0").nudMHzRFFreq.Value = 2400.5m;
                    Board.Field<quabeVanCommonPath>(system, "cmpPath0").cboPathFunction.SelectedIndex = 2;
                });
                string slaveMacro = Record(slave, () => system.SetParameter("valvanorVolcanoUI", "1", "PA_rf_pa_power_item", "3"));
                // The recorded line addresses the system window as "System" with index "999". It
                // writes 2400.5 MHz as the kHz value 2400500.
                Assert.Contains("MyApplication.SetParameter\"System\", \"999\", \"nudMHzRFFreq0\", \"2400500", File.ReadAllText(systemMacro));

                // The settings are moved to other values before playback, so the assertions below
                // pass only if playing the macros restores them.
                system.SetParameter("System", null, "nudMHzRFFreq0", "1000000");
                system.SetParameter("System", null, "cboPathFunction0", "0");
                system.SetParameter("valvanorVolcanoUI", "1", "PA_rf_pa_power_item", "0");

                Play(system, systemMacro);
                Play(slave, slaveMacro);
                Assert.Equal(2400500u, NativeDriver.Units[0].RFkHz);
                Assert.Equal(_Volcano_PowerStateMode_Item_t.PowerStateMode_Item_On_Pos, NativeDriver.Units[1].PowerState);
                // Unit 1 keeps the PA power of 3 in the low three bits of its PA register.
                Assert.Equal(3, NativeDriver.Units[1].Registers[NativeDriver.REG_PA] & 7);
            }
        }

        [Fact]
        public void SpiWindowMacroPlaysBack()
        {
            using (OM3999_DUALSystem system = Board.Start())
            {
                Board.Call(system, "btnI2CProperties__Click", system, EventArgs.Empty);
                valvanorI2CUI spi = Board.Field<valvanorI2CUI>(system, "m_I2CProp");
                NumericUpDown bitrate = Board.Field<NumericUpDown>(spi, "nudI2CBitrate0");
                CheckBox hwAddress = Board.Field<CheckBox>(spi, "chkHwAddrAsWriteAddr0");
                Assert.Equal(system.ProductName + " I2CProperties | " + system.ProductVersion, spi.Text);
                string macro = Record(spi, () =>
                {
                    bitrate.Value = 2000;
                    hwAddress.Checked = false;
                });
                // The control values are set back before playback, so the checks on BitrateKHz and
                // the checkbox show what the macro replayed.
                bitrate.Value = 1000;
                hwAddress.Checked = true;

                Play(spi, macro);
                Assert.Equal(2000u, NativeDriver.BitrateKHz);
                // Unchecking chkHwAddrAsWriteAddr0 is expected to reach the driver as
                // HwAddrAsWriteAddr 0.
                Assert.Equal(0u, NativeDriver.HwAddrAsWriteAddr);
                Assert.False(hwAddress.Checked);
            }
        }

        [Fact]
        public void CopyPutsTheMacroOnTheClipboardAndCancelSavesNothing()
        {
            using (OM3999_DUALSystem system = Board.Start())
            {
                system.KeyRecordMacro(false, false);
                system.SetParameter("System", null, "cboPathFunction0", "2");
                // A true second argument is expected to end the recording and put the macro text
                // on the clipboard.
                system.KeyRecordMacro(false, true);
                Assert.StartsWith("MyApplication.SetParameter\"System\", \"999\", \"cboPathFunction0\", \"2\"", Clipboard.GetText());

                string file = quabeVanForm.AppPath + "Config/Cancelled.txt";
                // The file is deleted first, so the File.Exists check shows that a cancelled
                // recording (first argument true) saves nothing, even with RemoteData set.
                File.Delete(file);
                system.KeyRecordMacro(false, false);
                system.SetParameter("System", null, "cboPathFunction0", "1");
                system.RemoteData = file;
                system.KeyRecordMacro(true, false);
                Assert.False(File.Exists(file));
                Assert.False(Board.Field<bool>(system, "m_macroIsRecording"));
            }
        }

        [Fact]
        public void ParameterModeChangesHowItemsAreNamed()
        {
            using (OM3999_DUALSystem system = Board.Start())
            {
                // In mode 1 the combo takes and reports item text. After switching back to mode 0
                // it reports the index, so "Master On / Slave Off" reads back as "1". Selecting
                // that item is expected to put unit 0 into On_Neg.
                Assert.True(system.SetParameterMode("System", null, "cboPathFunction0", 1));
                Assert.True(system.SetParameter("System", null, "cboPathFunction0", "Master On / Slave Off"));
                Assert.Equal("Master On / Slave Off", system.GetParameter("System", null, "cboPathFunction0"));
                Assert.True(system.SetParameterMode("System", null, "cboPathFunction0", 0));
                Assert.Equal("1", system.GetParameter("System", null, "cboPathFunction0"));
                Assert.Equal(_Volcano_PowerStateMode_Item_t.PowerStateMode_Item_On_Neg, NativeDriver.Units[0].PowerState);
            }
        }

        [Fact]
        public void UnknownControlAnswersFalse()
        {
            using (OM3999_DUALSystem system = Board.Start())
            {
                // The calls run inside Board.ErrorBoxes. A control name that doesn't exist is
                // expected to give false from SetParameter and null from GetParameter.
                Board.ErrorBoxes(() =>
                {
                    Assert.False(system.SetParameter("System", null, "nudNothing", "1"));
                    Assert.Null(system.GetParameter("Console", null, "chkOptionsI2CLog"));
                });
            }
        }
    }
}

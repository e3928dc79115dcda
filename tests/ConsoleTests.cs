/*
 * Drives the console window of a started System form through reflection. OpenConsole clicks the
 * System's console button and fetches the private m_Console field, Lines pumps the message loop
 * before reading the list box, and Type fills the input box and runs its private handler. Each
 * test starts its own board with Board.Start and disposes the System form at the end, so console
 * contents and modes do not carry from one test to the next.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using quabeVan;
using Xunit;

namespace OM3999.Tests
{
    /// <summary>
    /// The console: bus log, driver messages, typed commands and its File menu.
    /// </summary>
    public class ConsoleTests
    {
        /// <summary>
        /// Goes through the System's own click handler, so the console checked is the one the
        /// System keeps in m_Console.
        /// </summary>
        private static tmptkDefaultConsole OpenConsole(OM3999_DUALSystem system)
        {
            Board.Call(system, "btnConsole__Click", system, EventArgs.Empty);
            return Board.Field<tmptkDefaultConsole>(system, "m_Console");
        }

        private static string[] Lines(tmptkDefaultConsole console)
        {
            // Pumps the message loop first so entries queued by earlier calls are in the list
            // before it is copied to strings.
            Board.Pump();
            return Board.Field<ListBox>(console, "lstConsole").Items.Cast<object>().Select(o => o.ToString()).ToArray();
        }

        private static string[] Type(tmptkDefaultConsole console, string command)
        {
            // The text is written with a leading '>', so the handler sees what a user would type
            // after the prompt; an empty command is sent as just '>'.
            Board.Field<TextBox>(console, "txtInput").Text = ">" + command;
            Board.Call(console, "ProcessInputBox");
            return Lines(console);
        }

        [Fact]
        public void EachBusTransferIsLoggedOnlyWhileTheLogIsOn()
        {
            using (OM3999_DUALSystem system = Board.Start())
            {
                tmptkDefaultConsole console = OpenConsole(system);
                // With the bus log unchecked a parameter write must leave the list empty; the
                // second write uses the new value 2, so the logged read shows the old byte 01 and
                // the write the new 02.
                console.chkOptionsI2CLog.Checked = false;
                system.SetParameter("valvanorVolcanoUI", "1", "PA_rf_pa_power_item", "1");
                Assert.Empty(Lines(console));

                console.chkOptionsI2CLog.Checked = true;
                system.SetParameter("valvanorVolcanoUI", "1", "PA_rf_pa_power_item", "2");
                string[] lines = Lines(console);
                Assert.Contains(lines, l => l.StartsWith("Volcano-1 I2CRead @0xC0 : 05 | 01 : OK"));
                Assert.Contains(lines, l => l.StartsWith("Volcano-1 I2CWrite @0xC0 : 05 | 02 : OK"));
            }
        }

        [Fact]
        public void DebugMessagesPassTheLevelFilter()
        {
            using (OM3999_DUALSystem system = Board.Start())
            {
                tmptkDefaultConsole console = OpenConsole(system);
                // At the error level the initialisation message marked (1) still passes while the
                // BTM reset message is dropped; after Disabled nothing about unit 1 appears.
                Board.Call(console, "chkOptionsDbgMsgErrorLevel_Click", console, EventArgs.Empty);
                NativeDriver.Volcano_HwInit(0, _Volcano_ModeMS_Item_t.ModeMS_Item_Master);
                NativeDriver.OVC_BTM_PROG_Reset(0);
                string[] lines = Lines(console);
                Assert.Contains("(1) Volcano unit 0 initialised as ModeMS_Item_Master", lines);
                Assert.DoesNotContain(lines, l => l.Contains("BTM reset"));

                Board.Call(console, "chkOptionsDbgMsgDisabled_Click", console, EventArgs.Empty);
                NativeDriver.Volcano_HwInit(1, _Volcano_ModeMS_Item_t.ModeMS_Item_Slave);
                Assert.DoesNotContain(Lines(console), l => l.Contains("unit 1"));
            }
        }

        [Fact]
        public void TypedCommandsAnswerAndSwitchDebugMode()
        {
            using (OM3999_DUALSystem system = Board.Start())
            {
                tmptkDefaultConsole console = OpenConsole(system);
                Assert.Contains("not recognized command", Type(console, "foo"));
                valvanorVolcanoUI slave = Board.Volcano(system, 1);
                // Three 'gimme' commands then 'debug' set bit 0x80 of AppMode; the test expects
                // the old slave window disposed, a slave window still present, and the SPI write
                // button placed on path panel cmpPath0.
                Type(console, "gimme"); Type(console, "gimme"); Type(console, "gimme");
                Type(console, "debug");
                Assert.NotEqual(0, system.AppMode & 0x80);
                Assert.True(slave.IsDisposed);
                Button spiWrite = Board.Field<Button>(system, "btnSpiWrite");
                Assert.Contains(spiWrite, Board.Field<quabeVanCommonPath>(system, "cmpPath0").Controls.Cast<Control>());
                Assert.NotNull(Board.Volcano(system, 1));

                // One click must count exactly one write in NativeDriver.SequenceWrites.
                Board.Call(system, "btnSpiWrite_Click", spiWrite, EventArgs.Empty);
                Assert.Equal(1, NativeDriver.SequenceWrites);

                console = OpenConsole(system);
                Assert.Equal(System.Drawing.Color.HotPink, console.BackColor);
                // The console reopened while bit 0x80 is set is HotPink; three empty commands
                // clear that bit again.
                Type(console, ""); Type(console, ""); Type(console, "");
                Assert.Equal(0, system.AppMode & 0x80);
            }
        }

        [Fact]
        public void FileMenuSavesClearsAndExits()
        {
            using (OM3999_DUALSystem system = Board.Start())
            {
                tmptkDefaultConsole console = OpenConsole(system);
                Type(console, "foo");
                string file = quabeVanForm.AppPath + "Config/ConsoleLog.txt";
                // With RemoteClient set, the save handler takes the file name from RemoteData;
                // RemoteClient is cleared right after so later clicks are not treated as remote.
                console.RemoteClient = true;
                console.RemoteData = file;
                Board.Call(console, "btnFileSaveContentAs_Click", console, EventArgs.Empty);
                console.RemoteClient = false;
                Assert.Equal(Lines(console), File.ReadAllLines(file));

                Board.Call(console, "mnuClearContent_Click", console, EventArgs.Empty);
                Assert.Empty(Lines(console));

                // The console is disposed only after pumping, and the System then holds null in
                // m_Console.
                Board.Call(console, "mnuExit_Click", console, EventArgs.Empty);
                Board.Pump();
                Assert.True(console.IsDisposed);
                Assert.Null(Board.Field<tmptkDefaultConsole>(system, "m_Console"));
            }
        }
    }
}

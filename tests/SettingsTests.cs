/*
 * Checks how the System form keeps its settings. A value set through SetParameter is written to
 * Config/System-Current.xml on close and read back by the next construction, the Settings menu
 * saves, loads and resets through a file named in RemoteData, and GetParameter returns each
 * control kind's value as text.
 */
using System.IO;
using System.Windows.Forms;
using quabeVan;
using Xunit;

namespace OM3999.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void RfBoxIsSavedOnCloseAndLoadedAtNextStart()
        {
            // Not in a using block because Close itself must dispose the form and write the
            // current file; Board.NewSystem then builds a second form without deleting that file
            // as Start would.
            OM3999_DUALSystem system = Board.Start();
            Assert.True(system.SetParameter("System", null, "nudMHzRFFreq0", "2450500"));
            system.Close();
            Assert.True(system.IsDisposed);
            Assert.True(File.Exists(quabeVanForm.AppPath + "Config/System-Current.xml"));

            OM3999_DUALSystem restarted = Board.NewSystem();
            using (restarted)
                Assert.Equal("2450500.0", restarted.GetParameter("System", null, "nudMHzRFFreq0"));
        }

        /// <summary>
        /// Clicks a Settings menu item as a remote client does, naming the file in RemoteData.
        /// </summary>
        private static void Menu(quabeVanForm form, string item, string file)
        {
            form.RemoteClient = true;
            form.RemoteData = file;
            Board.Field<ToolStripMenuItem>(form, item).PerformClick();
            // Both are cleared so later clicks on the same form do not reuse the file name.
            form.RemoteClient = false;
            form.RemoteData = null;
        }

        [Fact]
        public void SettingsMenuSavesLoadsAndResets()
        {
            using (OM3999_DUALSystem system = Board.Start())
            {
                string file = quabeVanForm.AppPath + "Config/Saved.xml";
                system.SetParameter("System", null, "nudMHzRFFreq0", "2450500");
                Menu(system, "btnSettingsSaveSettingsAs", file);

                system.SetParameter("System", null, "nudMHzRFFreq0", "3000000");
                Menu(system, "btnSettingsLoadSettingsFrom", file);
                Assert.Equal("2450500.0", system.GetParameter("System", null, "nudMHzRFFreq0"));
                // Loading sends the value on as well: unit 0's RFkHz becomes 2450500.
                Assert.Equal(2450500u, NativeDriver.Units[0].RFkHz);

                Menu(system, "btnSettingsResetSettings", null);
                // Reset gives 100000, with no decimal, and loading a file that does not exist
                // leaves that value in place.
                Assert.Equal("100000", system.GetParameter("System", null, "nudMHzRFFreq0"));

                Menu(system, "btnSettingsLoadSettingsFrom", quabeVanForm.AppPath + "Config/none.xml");
                Assert.Equal("100000", system.GetParameter("System", null, "nudMHzRFFreq0"));
            }
        }

        [Fact]
        public void EachControlKindMapsToItsText()
        {
            using (OM3999_DUALSystem system = Board.Start())
            {
                Assert.True(system.SetParameter("System", null, "chkBlanking", "1"));
                Assert.Equal("1", system.GetParameter("System", null, "chkBlanking"));
                // A comma decimal, '250,5', is accepted and read back with a dot.
                Assert.True(system.SetParameter("System", null, "nudStepRF", "250,5"));
                Assert.Equal("250.5", system.GetParameter("System", null, "nudStepRF"));
            }
        }
    }
}

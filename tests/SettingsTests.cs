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
            OM3999_DUALSystem system = Board.Start();
            Assert.True(system.SetParameter("System", null, "nudMHzRFFreq0", "2450500"));
            system.Close();
            Assert.True(system.IsDisposed);
            Assert.True(File.Exists(quabeVanForm.AppPath + "Config/System-Current.xml"));

            OM3999_DUALSystem restarted = Board.NewSystem();
            using (restarted)
                Assert.Equal("2450500.0", restarted.GetParameter("System", null, "nudMHzRFFreq0"));
        }

        [Fact]
        public void AutoLoadModeSavesOnlyTaggedControls()
        {
            using (OM3999_DUALSystem system = Board.Start())
            {
                string file = quabeVanForm.AppPath + "Config/autoload.xml";
                Board.Call(system, "SaveConfig", file, _tmConfigLoadMode_t.AUTOLOAD_CONTROL, false);
                quabeVanConfigFile saved = quabeVanConfigFile.FromFile(file);
                Assert.NotNull(saved.GetElementByKey("chkConsole"));
                Assert.NotNull(saved.GetElementByKey("nudMHzRFFreq0"));
                Assert.Null(saved.GetElementByKey("chkBlanking"));
            }
        }

        [Fact]
        public void EachControlKindMapsToItsText()
        {
            using (OM3999_DUALSystem system = Board.Start())
            {
                Assert.True(system.SetParameter("System", null, "chkBlanking", "1"));
                Assert.Equal("1", system.GetParameter("System", null, "chkBlanking"));
                Assert.True(system.SetParameter("System", null, "cboPathFunction0", "2"));
                Assert.Equal("2", system.GetParameter("System", null, "cboPathFunction0"));
                Assert.True(system.SetParameter("System", null, "nudStepRF", "250,5"));
                Assert.Equal("250.5", system.GetParameter("System", null, "nudStepRF"));
            }
        }

        [Fact]
        public void LoadingAMissingFileChangesNothing()
        {
            using (OM3999_DUALSystem system = Board.Start())
            {
                string before = system.GetParameter("System", null, "nudMHzRFFreq0");
                Board.Call(system, "LoadConfig", quabeVanForm.AppPath + "Config/none.xml", _tmConfigLoadMode_t.ALL_CONTROL, true);
                Assert.False(Board.Field<bool>(system, "m_configFileValid"));
                Assert.Equal(before, system.GetParameter("System", null, "nudMHzRFFreq0"));
            }
        }

        [Fact]
        public void ResetSettingsLoadsTheDefaultFile()
        {
            using (OM3999_DUALSystem system = Board.Start())
            {
                system.SetParameter("System", null, "nudMHzRFFreq0", "3000000");
                system.ResetSettings();
                Assert.Equal("100000", system.GetParameter("System", null, "nudMHzRFFreq0"));
            }
        }
    }
}

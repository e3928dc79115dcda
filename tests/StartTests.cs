/*
 * Checks one Board.Start: two distinct Volcano windows, both driver units open, the default
 * settings file written under Config, and the slave's power item at 0.
 */
using System.IO;
using quabeVan;
using Xunit;

namespace OM3999.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartOpensBothVolcanoWindowsAndWritesTheDefaultSettings()
        {
            using (OM3999_DUALSystem system = Board.Start())
            {
                valvanorVolcanoUI master = Board.Volcano(system, 0);
                valvanorVolcanoUI slave = Board.Volcano(system, 1);
                Assert.NotNull(master);
                Assert.NotNull(slave);
                Assert.NotSame(master, slave);
                Assert.True(NativeDriver.Units[0].Open && NativeDriver.Units[1].Open);
                Assert.True(File.Exists(quabeVanForm.AppPath + "Config/System-Default.xml"));
                Assert.Equal("0", system.GetParameter("valvanorVolcanoUI", "1", "PA_rf_pa_power_item"));
            }
        }
    }
}

/*
 * Drives the SPI properties window, opened through the System's button and read from its private
 * m_I2CProp field, and checks NativeDriver's static fields for what each setting sent. The
 * settings covered are chip-select polarity and line mode, bitrate, identification by adapter
 * serial number and the simulator folder. The last two tests close a first session and build a
 * second form with Board.NewSystem, which keeps the saved current settings, to show they are
 * applied again at start.
 */
using System;
using System.Windows.Forms;
using quabeVan;
using Xunit;

namespace OM3999.Tests
{
    /// <summary>
    /// The SPI properties window: each setting reaches the bus driver.
    /// </summary>
    public class SpiPropertiesTests
    {
        private static valvanorI2CUI Open(OM3999_DUALSystem system)
        {
            Board.Call(system, "btnI2CProperties__Click", system, EventArgs.Empty);
            return Board.Field<valvanorI2CUI>(system, "m_I2CProp");
        }

        [Fact]
        public void ApplySendsPolarityAndLineModeAndTheBitrateFollowsItsBox()
        {
            using (OM3999_DUALSystem system = Board.Start())
            {
                valvanorI2CUI spi = Open(system);
                // Both radio buttons are set first, so the one Apply call sends polarity and line
                // mode together.
                Board.Field<RadioButton>(spi, "rdbCsPolarityActiveLow").Checked = true;
                Board.Field<RadioButton>(spi, "rdbSpiMode3Lines").Checked = true;
                Board.Call(spi, "btnApplySpiSettings_Click", spi, EventArgs.Empty);
                Assert.Equal(tmSpiCsPolarityDef.CS_POL_ACT_LOW, NativeDriver.CsPolarity);
                Assert.Equal(tmSpiModeDef.SPI_MODE_3_LINES, NativeDriver.SpiMode);

                // The bitrate goes through SetParameter with no Apply click, and the test expects
                // it in NativeDriver at once.
                Assert.True(system.SetParameter("I2CProperties", null, "nudI2CBitrate0", "2000"));
                Assert.Equal(2000u, NativeDriver.BitrateKHz);
            }
        }

        [Fact]
        public void ScanListsTheAdaptersAndSetSelectsOne()
        {
            using (OM3999_DUALSystem system = Board.Start())
            {
                valvanorI2CUI spi = Open(system);
                Assert.True(system.SetParameter("I2CProperties", null, "rdbI2CIdentSerialNumber0", "1"));
                Assert.True(NativeDriver.IdentBySerialNumber);
                // Scan fills the combo box from NativeDriver.AdapterSerialNumbers in the same
                // order; choosing index 1 and Set sends 'OM3999-0002'.
                Board.Call(spi, "btnI2CIdentSerialNumberScanDevices0_Click", spi, EventArgs.Empty);
                ComboBox serialNumbers = Board.Field<ComboBox>(spi, "cboI2CIdentSerialNumber0");
                Assert.Equal(NativeDriver.AdapterSerialNumbers, new[] { serialNumbers.Items[0].ToString(), serialNumbers.Items[1].ToString() });
                serialNumbers.SelectedIndex = 1;
                Board.Call(spi, "btnI2CIdentSerialNumberSetDevices0_Click", spi, EventArgs.Empty);
                Assert.Equal("OM3999-0002", NativeDriver.SerialNumber);
            }
        }

        [Fact]
        public void SerialNumberIdentificationStartsAgainWithoutError()
        {
            using (OM3999_DUALSystem system = Board.Start())
            {
                valvanorI2CUI spi = Open(system);
                // The index here is '0' rather than null; the first session is disposed before the
                // next construction, and the restart expects the serial number and radio button
                // back.
                system.SetParameter("I2CProperties", "0", "rdbI2CIdentSerialNumber0", "1");
                Board.Call(spi, "btnI2CIdentSerialNumberScanDevices0_Click", spi, EventArgs.Empty);
                Board.Field<ComboBox>(spi, "cboI2CIdentSerialNumber0").SelectedIndex = 1;
                Board.Call(spi, "btnI2CIdentSerialNumberSetDevices0_Click", spi, EventArgs.Empty);
            }
            OM3999_DUALSystem restarted = null;
            // ErrorBoxes closes and counts every window whose title ends with '| Error' while the
            // constructor runs, so 0 means restoring serial-number identification raised none.
            Assert.Equal(0, Board.ErrorBoxes(() => restarted = Board.NewSystem()));
            using (restarted)
            {
                valvanorI2CUI spi = Board.Field<valvanorI2CUI>(restarted, "m_I2CProp");
                Assert.Equal("OM3999-0002", Board.Field<TextBox>(spi, "txbI2CIdentSerialNumber0").Text);
                Assert.True(Board.Field<RadioButton>(spi, "rdbI2CIdentSerialNumber0").Checked);
            }
        }

        [Fact]
        public void SimulatorFolderMustExist()
        {
            using (OM3999_DUALSystem system = Board.Start())
            {
                valvanorI2CUI spi = Open(system);
                TextBox path = Board.Field<TextBox>(spi, "txtI2CPathSimuSamba");
                path.Text = quabeVanForm.AppPath + "Config";
                // Enter ('\r') commits the path: an existing folder reaches
                // NativeDriver.SimulatorPath, while a missing one is not sent and erpError puts an
                // error text on the box.
                Board.Call(spi, "txtI2CPathSimuSamba_KeyPress", path, new KeyPressEventArgs('\r'));
                Assert.Equal(path.Text, NativeDriver.SimulatorPath);

                path.Text = quabeVanForm.AppPath + "missing";
                Board.Call(spi, "txtI2CPathSimuSamba_KeyPress", path, new KeyPressEventArgs('\r'));
                Assert.NotEqual(path.Text, NativeDriver.SimulatorPath);
                Assert.NotEqual("", spi.erpError.GetError(path));
            }
        }

        [Fact]
        public void SavedSettingsAreSentAgainAtTheNextStart()
        {
            using (OM3999_DUALSystem system = Board.Start())
            {
                system.SetParameter("I2CProperties", null, "nudI2CBitrate0", "1500");
                system.SetParameter("I2CProperties", null, "rdbCsPolarityActiveLow", "1");
                system.SetParameter("I2CProperties", null, "rdbSpiMode3Lines", "1");
            }
            // The driver fields are set to other values between sessions, so the asserts can only
            // pass if the new form sends the saved ones again.
            NativeDriver.BitrateKHz = 0;
            NativeDriver.CsPolarity = tmSpiCsPolarityDef.CS_POL_ACT_HIGH;
            NativeDriver.SpiMode = tmSpiModeDef.SPI_MODE_4_LINES;
            using (OM3999_DUALSystem system = Board.NewSystem())
            {
                Assert.Equal(1500u, NativeDriver.BitrateKHz);
                Assert.Equal(tmSpiCsPolarityDef.CS_POL_ACT_LOW, NativeDriver.CsPolarity);
                Assert.Equal(tmSpiModeDef.SPI_MODE_3_LINES, NativeDriver.SpiMode);
            }
        }
    }
}

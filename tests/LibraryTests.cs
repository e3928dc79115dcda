using System;
using System.Drawing;
using System.Windows.Forms;
using AdvancedDataGridView;
using DataGridViewNumericUpDownElements;
using quabeVan;
using Xunit;

namespace OM3999.Tests
{
    /// <summary>
    /// The library parts other programs build their windows from.
    /// </summary>
    public class LibraryTests
    {
        /// <summary>
        /// A caller's device window with one register page: register REG (one byte) with its
        /// bit field "field".
        /// </summary>
        private class CallerForm : quabeVanForm
        {
            public readonly quabeVanDeviceGridView Device = new quabeVanDeviceGridView("Dev", 0);
            public readonly quabeVanRegistryGridView Page = new quabeVanRegistryGridView(0, "page0", 0);

            public CallerForm()
            {
                Name = "Caller";
                Device.tabRegistryList.TabPages.Add(Device.ConstructRegisterList(Page, 0, "page0", 0, 0));
                TreeGridNode register = Page.tgvMap.Nodes.Add(null, "H00", "REG", "", 0, 8, "RW", new DataGridViewNumericUpDownStorage(new byte[1], true));
                register.Nodes.Add(null, "", "field", "", 0, 4, "RW", new DataGridViewNumericUpDownStorage(new byte[1], true));
                Controls.Add(Device);
            }

            public override quabeVanDeviceGridView GetDeviceGridView(string deviceName, bool paintEnable)
            {
                return (deviceName == Device.Text) ? Device : null;
            }
        }

        private class CallerSystem : tmsysDefaultSystem
        {
            public readonly CallerForm Form = new CallerForm();

            public CallerSystem() : base("1.2.3.0") { }

            protected override quabeVanForm GetDeviceUI(string DeviceName, string DeviceIndex)
            {
                return (DeviceName == Form.Name) ? Form : null;
            }
        }

        [Fact]
        public void RegToolCallsSetAndGetRegistersAndBitFields()
        {
            using (CallerSystem system = new CallerSystem())
            {
                Assert.Equal(0, system.RegTool_SetRegistry32("Caller", "Dev", "page0", "REG", "NULL", 0xA5));
                Assert.Equal(0xA5, system.RegTool_GetRegistry32_("Caller", "Dev", "page0", "REG", "NULL", ""));
                Assert.Equal(0, system.RegTool_SetRegistry32("Caller", "Dev", "page0", "REG", "field", 9));
                Assert.Equal(9, system.RegTool_GetRegistry32_("Caller", "Dev", "page0", "REG", "field", ""));
                Assert.Equal(9, system.RegTool_SetRegistry32("Nobody", "Dev", "page0", "REG", "NULL", 1));
            }
        }

        [Fact]
        public void TreeGridShowsChildRowsOnlyWhileExpanded()
        {
            using (CallerForm form = new CallerForm())
            {
                TreeGridView grid = form.Page.tgvMap;
                Assert.Equal(1, grid.Rows.Count);
                grid.Nodes[0].Expand();
                Assert.Equal(2, grid.Rows.Count);
                Assert.IsType<DataGridViewNumericUpDownCell>(grid.Rows[1].Cells[7]);
                grid.Nodes[0].Collapse();
                Assert.Equal(1, grid.Rows.Count);
            }
        }
            private class CountingButton : quabeVanToolButton
        {
            public int Clicks;
            public CountingButton() : base(3) { }
            public override void toolButton_Click(object sender, EventArgs e) { Clicks++; }
        }

        [Fact]
        public void PanelsToolbarDialogAndHexBoxWork()
        {
            using (Form host = new Form())
            {
                host.Controls.Add(new quabeVanAnalogTerrestrialPath(0));
                host.Controls.Add(new quabeVanDVBTPath(0));
                host.Controls.Add(new quabeVanDigitalCablePath(0));
                host.Controls.Add(new quabeVanCommonPath(1));
                host.Controls.Add(new quabeVanPictureBoxUserControl());
                TabControl tabs = new TabControl();
                tabs.TabPages.Add(new quabeVanTabPageUserControl());
                host.Controls.Add(tabs);

                quabeVanToolbar toolbar = new quabeVanToolbar(0);
                CountingButton button = new CountingButton();
                toolbar.AddButton(button, "tool", 0);
                host.Controls.Add(toolbar);
                button.PerformClick();
                Assert.Equal(1, button.Clicks);
                Assert.Equal("tool0", button.Name);

                NumericUpDownHex hex = new NumericUpDownHex();
                hex.Value = 10;
                Assert.Equal("0A", hex.Text);

                using (quabeVanTool tool = new quabeVanTool(0))
                using (quabeVanPromptDialog prompt = new quabeVanPromptDialog("Name", "Type a name"))
                {
                    Board.Field<TextBox>(prompt, "txbPrompt").Text = "typed";
                    Assert.Equal("typed", prompt.GetResult());
                }
            }
        }

        [Fact]
        public void GraphRejectsNanAxisAndDrawsAWindowInsideTheCurve()
        {
            using (quabeVanGraph graph = new quabeVanGraph(100, 10, 10, 1, Color.Black, 0))
            {
                graph.Size = new Size(300, 200);
                Assert.Equal(0, graph.SetAxis(0, 100, double.NaN, 0, 10, 1));
                Assert.Equal(1, graph.SetAxis(50, 100, 10, 0, 10, 1));
                quabeVanGraphPoint[] points = new quabeVanGraphPoint[100];
                for (int i = 0; i < points.Length; i++)
                    points[i] = new quabeVanGraphPoint { X = i, Y = i % 10 };
                graph.AddCurve(points, 0);
                graph.AddMarker(0, Color.Red, 4);
                using (Bitmap bitmap = new Bitmap(300, 200))
                using (Graphics g = Graphics.FromImage(bitmap))
                    Board.Call(graph, "OnPaint", new PaintEventArgs(g, new Rectangle(0, 0, 300, 200)));
            }
        }
    }
}

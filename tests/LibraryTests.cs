/*
 * Exercises the reusable quabeVan controls on their own, outside the OM3999 window. A minimal
 * device window and system route RegTool register calls to one register page, and the toolbar,
 * path panel, prompt dialog, numeric boxes, byte conversion and graph are each built alone. Graph
 * tests paint into a 300 by 200 bitmap by invoking the protected OnPaint through Board.Call and
 * then search small pixel areas for a colour with Has, so the rectangles they check depend on
 * graph.Size matching that bitmap.
 */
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
            /// <summary>
            /// GetDeviceGridView matches a device name against Device.Text, and the RegTool calls
            /// below pass 'Dev'; Page is the one register page placed in Device's tab list.
            /// </summary>
            public readonly quabeVanDeviceGridView Device = new quabeVanDeviceGridView("Dev", 0);
            public readonly quabeVanRegistryGridView Page = new quabeVanRegistryGridView(0, "page0", 0);

            public CallerForm()
            {
                Name = "Caller";
                Device.tabRegistryList.TabPages.Add(Device.ConstructRegisterList(Page, 0, "page0", 0, 0));
                // The row REG and its child row field each get their own one-byte storage, both
                // marked RW.
                TreeGridNode register = Page.tgvMap.Nodes.Add(null, "H00", "REG", "", 0, 8, "RW", new DataGridViewNumericUpDownStorage(new byte[1], true));
                register.Nodes.Add(null, "", "field", "", 0, 4, "RW", new DataGridViewNumericUpDownStorage(new byte[1], true));
                Controls.Add(Device);
            }

            public override quabeVanDeviceGridView GetDeviceGridView(string deviceName, bool paintEnable)
            {
                // Any other device name yields null, which is what makes a lookup fail.
                return (deviceName == Device.Text) ? Device : null;
            }
        }

        private class CallerSystem : tmsysDefaultSystem
        {
            public readonly CallerForm Form = new CallerForm();

            public CallerSystem() : base("1.2.3.0") { }

            protected override quabeVanForm GetDeviceUI(string DeviceName, string DeviceIndex)
            {
                // Only the name 'Caller' resolves to the form; the 'Nobody' call in the first test
                // relies on this null.
                return (DeviceName == Form.Name) ? Form : null;
            }
        }

        [Fact]
        public void RegToolCallsSetAndGetRegisters()
        {
            using (CallerSystem system = new CallerSystem())
            {
                // Field 'NULL' addresses the whole register: setting 0xA5 returns 0 and reading
                // gives 0xA5 back, while an unknown window name returns 9 instead of throwing.
                Assert.Equal(0, system.RegTool_SetRegistry32("Caller", "Dev", "page0", "REG", "NULL", 0xA5));
                Assert.Equal(0xA5, system.RegTool_GetRegistry32_("Caller", "Dev", "page0", "REG", "NULL", ""));
                Assert.Equal(9, system.RegTool_SetRegistry32("Nobody", "Dev", "page0", "REG", "NULL", 1));
            }
        }

        [Fact]
        public void RegisterGridKeepsItsBitFieldsAfterCollapseAndExpandAll()
        {
            using (CallerSystem system = new CallerSystem())
            {
                // Writing 9 before collapsing and 6 after expanding checks that the field row
                // still answers once the grid has rebuilt its rows: collapse leaves 1 visible row,
                // expand shows 2 again.
                Assert.Equal(0, system.RegTool_SetRegistry32("Caller", "Dev", "page0", "REG", "field", 9));
                system.Form.Page.btnCollapseNodes.PerformClick();
                Assert.Equal(1, system.Form.Page.tgvMap.Rows.Count);
                system.Form.Page.btnExpandNodes.PerformClick();
                Assert.Equal(2, system.Form.Page.tgvMap.Rows.Count);
                Assert.Equal(0, system.RegTool_SetRegistry32("Caller", "Dev", "page0", "REG", "field", 6));
                Assert.Equal(6, system.RegTool_GetRegistry32_("Caller", "Dev", "page0", "REG", "field", ""));
            }
        }

        /// <summary>
        /// Overriding toolButton_Click counts calls, showing that PerformClick on the button
        /// reaches this virtual handler.
        /// </summary>
        private class CountingButton : quabeVanToolButton
        {
            public int Clicks;
            public CountingButton() : base(3) { }
            public override void toolButton_Click(object sender, EventArgs e) { Clicks++; }
        }

        [Fact]
        public void ToolbarButtonRaisesItsClick()
        {
            using (quabeVanToolbar toolbar = new quabeVanToolbar(0))
            {
                CountingButton button = new CountingButton();
                toolbar.AddButton(button, "tool", 0);
                button.PerformClick();
                Assert.Equal(1, button.Clicks);
                // AddButton names the button from the prefix and index, 'tool' and 0 giving
                // 'tool0'.
                Assert.Equal("tool0", button.Name);
            }
        }

        [Fact]
        public void PathPanelProgramButtonReachesTheCallersHandler()
        {
            using (Form host = new Form())
            {
                // A panel built with index 1 suffixes its control names with it, so btnPathProgram
                // becomes btnPathProgram1 and Controls.Find on nudMHzRFFreq1 returns the same
                // object as the field.
                quabeVanCommonPath path = new quabeVanCommonPath(1);
                host.Controls.Add(path);
                // The host is shown because Button.PerformClick does nothing on a control that
                // cannot be selected, and a hidden one cannot.
                host.Show();
                string clicked = null;
                path.btnPathProgram.Click += (sender, e) => clicked = ((Control)sender).Name;
                path.btnPathProgram.PerformClick();
                Assert.Equal("btnPathProgram1", clicked);
                Assert.Same(path.nudMHzRFFreq, path.Controls.Find("nudMHzRFFreq1", true)[0]);
            }
        }

        [Fact]
        public void PromptDialogHandsBackTheTypedText()
        {
            using (quabeVanPromptDialog prompt = new quabeVanPromptDialog("Name", "Type a name"))
            {
                prompt.Show();
                Assert.Equal("Name", prompt.Text);
                Board.Field<TextBox>(prompt, "txbPrompt").Text = "typed";
                Board.Field<Button>(prompt, "btnPrompt").PerformClick();
                // The button hides the dialog rather than disposing it, so GetResult can still
                // read the typed text afterwards.
                Assert.False(prompt.Visible);
                Assert.Equal("typed", prompt.GetResult());
            }
        }

        [Fact]
        public void HexBoxShowsAndParsesHexWithinItsRange()
        {
            using (NumericUpDownHex hex = new NumericUpDownHex())
            {
                // With Maximum 0x40, 10 shows as two-digit '0A', '1F' parses to 31, and 'FF' (255)
                // is clamped to 0x40 and shown as '40'.
                hex.Maximum = 0x40;
                hex.Value = 10;
                Assert.Equal("0A", hex.Text);
                hex.Text = "1F";
                Assert.Equal(0x1F, hex.Value);
                hex.Text = "FF";
                Assert.Equal(0x40, hex.Value);
                Assert.Equal("40", hex.Text);
            }
        }

        [Fact]
        public void NumericBoxShowsANegativeValueInHex()
        {
            using (quabeVanNumericUpDownUserControl numeric = new quabeVanNumericUpDownUserControl())
            {
                // -3 in hex is shown as its 32-bit two's-complement text, FFFFFFFD.
                numeric.Minimum = -10;
                numeric.Value = -3;
                numeric.SetProperty("Hexadecimal", true);
                Assert.Equal("FFFFFFFD", Board.Field<TextBox>(numeric, "txtNumericUpDown").Text);
            }
        }

        [Fact]
        public void FormTurnsSignedNumbersIntoBytesAndBack()
        {
            using (quabeVanForm form = new quabeVanForm())
            {
                // Each value goes to bytes and back with the same bool in both calls, -1 with true
                // and -300 with false.
                Assert.Equal("S-1", form.DataToLongString(form.LongStringToData("S-1", true), true));
                Assert.Equal("S-300", form.DataToLongString(form.LongStringToData("S-300", false), false));
            }
        }

        [Fact]
        public void GraphRejectsNanAxisAndDrawsAWindowInsideTheCurve()
        {
            using (quabeVanGraph graph = new quabeVanGraph(100, 10, 10, 1, Color.Black, 0))
            {
                graph.Size = new Size(300, 200);
                // SetAxis answers 0 when an argument is NaN and 1 when the axis is accepted.
                Assert.Equal(0, graph.SetAxis(0, 100, double.NaN, 0, 10, 1));
                Assert.Equal(1, graph.SetAxis(50, 100, 10, 0, 10, 1));
                quabeVanGraphPoint[] points = new quabeVanGraphPoint[100];
                // X runs 0 to 99 and Y cycles 0 to 9; with the first range at 50..100 only part of
                // the curve lies in the window, and more than 100 blue pixels must still be drawn.
                for (int i = 0; i < points.Length; i++)
                    points[i] = new quabeVanGraphPoint { X = i, Y = i % 10 };
                graph.SetCurveColor((int)graph.AddCurve(points, 0), Color.Blue);
                graph.AddMarker(0, Color.Red, 4);
                using (Bitmap bitmap = Paint(graph))
                {
                    int curvePixels = 0;
                    for (int x = 0; x < bitmap.Width; x++)
                        for (int y = 0; y < bitmap.Height; y++)
                            if (bitmap.GetPixel(x, y).ToArgb() == Color.Blue.ToArgb())
                                curvePixels++;
                    Assert.True(curvePixels > 100);
                }
                // The replaced four-point curve must paint without throwing, and after moving the
                // range to 400..500 ChangePoint(20, 3, 0) still answers 1.
                graph.ChangeCurve(Points(10, 20, 200, 300), 0);
                Paint(graph).Dispose();
                Assert.Equal(1, graph.SetAxis(400, 500, 50, 0, 10, 1));
                Assert.Equal(1, graph.ChangePoint(20, 3, 0));
            }
        }

        [Fact]
        public void GraphPlacesLabelsCirclesAndLogCurvesFromTheAxisMinimum()
        {
            using (quabeVanGraph graph = new quabeVanGraph(100, 10, 10, 1, Color.Black, 1))
            {
                graph.Size = new Size(300, 200);
                // The first paint runs on a background thread joined for 10 seconds, so a paint
                // that never ends fails the test instead of hanging the run, and the thread cannot
                // keep the process alive.
                System.Threading.Thread paint = new System.Threading.Thread(() => Paint(graph).Dispose()) { IsBackground = true };
                paint.Start();
                Assert.True(paint.Join(10000), "a log axis from 0 paints");

                // With the first range at 50..100 the curve's first point, X = 50, must draw
                // within 20 pixels of x = 45.
                Assert.Equal(1, graph.SetAxis(50, 100, 10, 1, 10, 1));
                graph.SetCurveColor((int)graph.AddCurve(Points(50, 60, 70, 80, 90, 100), 0), Color.Blue);
                using (Bitmap bitmap = Paint(graph))
                    Assert.True(Has(bitmap, Color.Blue, new Rectangle(45, 0, 20, 200)), "log curve starts at the left edge");

                graph.SetAxisType(0);
                Assert.Equal(1, graph.SetAxis(50, 100, 10, 40, 50, 5));
                graph.SetCurveVisible(0, false);
                graph.AddCircles(Array.ConvertAll(new int[76], i => new quabeVanGraphCircle()));
                // X 75 is halfway along 50..100, giving 150 of 300 pixels, and Y 45 halfway along
                // 40..50, giving 100 of 200; the 3 by 3 box around (150, 100) must hold red.
                Assert.Equal(1, graph.SetCircle(75, 45, 5, Color.Red, true, true));
                using (Bitmap bitmap = Paint(graph))
                {
                    Assert.True(Has(bitmap, Color.Red, new Rectangle(149, 99, 3, 3)), "circle at (75, 45)");
                    Assert.True(Has(bitmap, Color.Black, new Rectangle(0, 40, 45, 20)), "label 50 beside its grid line");
                }
            }
        }

        [Fact]
        public void GraphKeepsPointsInOrderAndMarkersOnTheirPoints()
        {
            using (quabeVanGraph graph = new quabeVanGraph(100, 10, 10, 1, Color.Black, 0))
            {
                graph.Size = new Size(300, 200);
                // Starting from an empty curve, AddPointFT keeps points in X order, so X added as
                // 5, 20, 10, 1 is stored as 1, 5, 10, 20; the four-argument call gives (10, 3)
                // marker 0.
                graph.AddCurve(new quabeVanGraphPoint[0], 0);
                graph.AddMarker(0, Color.Red, 4);
                graph.AddPointFT(5, 5, 0);
                graph.AddPointFT(20, 7, 0);
                graph.AddPointFT(10, 3, 0, 0);
                graph.AddPointFT(1, 5, 0);
                quabeVanGraphPoint[] stored = null;
                graph.GetCurve(ref stored, 0);
                Assert.Equal(new double[] { 1, 5, 10, 20 }, Array.ConvertAll(stored, point => point.X));
                using (Bitmap bitmap = Paint(graph))
                    Assert.True(Has(bitmap, Color.Red, new Rectangle(67, 117, 3, 3)), "marker on (10, 3)");

                graph.SetAxisType(1);
                Assert.Equal(1, graph.SetAxis(0, 100, 10, 1, 10, 1));
                quabeVanGraphPoint[] marked = Points(10, 20, 30);
                // Only the point at X = 20 carries marker 0, so red near (88, 78) shows the marker
                // is drawn on that point after the axis change and the added point at X = 40.
                marked[1].MarkerIndex = 0;
                Assert.Equal(1, graph.ChangeCurve(marked, 0));
                Assert.Equal(1, graph.AddPointXY(40, 5, 0));
                using (Bitmap bitmap = Paint(graph))
                    Assert.True(Has(bitmap, Color.Red, new Rectangle(87, 77, 3, 3)), "marker on (20, 5)");
            }
        }

        private static quabeVanGraphPoint[] Points(params double[] xs)
        {
            // Every helper point has Y = 5, so these curves differ only along X.
            return Array.ConvertAll(xs, x => new quabeVanGraphPoint { X = x, Y = 5 });
        }

        private static Bitmap Paint(quabeVanGraph graph)
        {
            // The bitmap has the same 300 by 200 size the tests give graph.Size, so pixel
            // positions line up; OnPaint is protected, hence the call through Board.Call.
            Bitmap bitmap = new Bitmap(300, 200);
            using (Graphics g = Graphics.FromImage(bitmap))
                Board.Call(graph, "OnPaint", new PaintEventArgs(g, new Rectangle(0, 0, 300, 200)));
            return bitmap;
        }

        private static bool Has(Bitmap bitmap, Color color, Rectangle area)
        {
            for (int x = area.Left; x < area.Right; x++)
                for (int y = area.Top; y < area.Bottom; y++)
                {
                    Color pixel = bitmap.GetPixel(x, y);
                    // Alpha above 0 skips the new bitmap's untouched transparent pixels, and
                    // colours are compared by RGB alone.
                    if (pixel.A > 0 && pixel.R == color.R && pixel.G == color.G && pixel.B == color.B)
                        return true;
                }
            return false;
        }
    }
}

/*
 * Saves a configuration with two analyzers, writes four hours of logs for the first and opens
 * frmMain on it. The tests then drive the time range and navigation, the cursor, zoom, pan and
 * restore, the trend menu, template editing and instrument setup. Dialogs are handled by When
 * timers that act on matching forms through the message loop. Every message box's text is recorded
 * in _messages so tests can assert the order of errors, and controls are reached through private
 * fields by reflection. Dispose closes the window, deletes the configuration and the MAIN0*
 * folders, and fails the test if a dialog callback threw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using DraroNix;
using ZedGraph;
using Label = System.Windows.Forms.Label;
using Xunit;

namespace MelteVel.Tests
{
    /// <summary>The main window's own jobs on four hours of logs (StartTests' values) for one analyzer.</summary>
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// Both serials begin with MAIN0, the pattern that Dispose deletes from the instruments
        /// folder.
        /// </summary>
        private const string Serial = "MAIN01";
        private readonly string _config = Path.Combine(Application.StartupPath, "XGA.config");
        /// <summary>
        /// Today at the current hour with the minutes dropped, so 14:37 gives 14:00; the logs cover
        /// this hour and the three before it.
        /// </summary>
        private readonly DateTime _hour = DateTime.Today.AddHours(DateTime.Now.Hour);
        private readonly List<string> _messages = new List<string>();
        private readonly Timer _answer;
        private readonly frmMain _main;
        private XGA _xga;
        /// <summary>
        /// Set by When's callbacks when a dialog action throws; Dispose reads it and clears it.
        /// </summary>
        private static Exception _dialogError;

        public MainWindowTests()
        {
            _xga = new XGA { Name = "Boiler 2", SerialNumber = Serial, IPAddress = "127.0.0.1", Model = XGA.XGAModelType.MGA };
            // Leftover logs from an earlier run would change the point counts and statistics.
            if (Directory.Exists(_xga.Folder))
                Directory.Delete(_xga.Folder, true);
            for (int h = 0; h < 4; h++)
                StartTests.WriteHour(_xga.Folder, _hour.AddHours(-h));
            // The configuration is written to XGA.config in the startup folder and deleted in
            // Dispose.
            XGAConfiguration.configpath = _config;
            XGAConfiguration.XGAConfig = new XGAConfiguration();
            XGAConfiguration.XGAConfig.Instruments.Add(_xga);
            // The second analyzer has no logs, so its curves are expected to read zero.
            XGAConfiguration.XGAConfig.Instruments.Add(new XGA { Name = "Boiler 3", SerialNumber = "MAIN02", IPAddress = "127.0.0.1" });
            XGAConfiguration.SaveXGAConfig();
            // Every message box is noted and closed, or answered Yes where it asks.
            _answer = When(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                _messages.Add((string)Get(f, "msgbox_text"));
                ((Button[])Get(f, "buttons")).First(b => b != null).PerformClick();
            });
            _main = new frmMain();
            _main.Show();
            Application.DoEvents();
            // _xga is taken from the window's combo so that Assert.Same below compares against the
            // trend objects the window uses.
            _xga = (XGA)Combo.Items[0];
        }

        public void Dispose()
        {
            _main.Close();
            _answer.Dispose();
            File.Delete(_config);
            foreach (string d in Directory.GetDirectories(MelteVelModule.InstrumentsPath, "MAIN0*"))
                Directory.Delete(d, true);
            // Cleared before asserting so that one test's dialog error cannot fail the next test.
            Exception error = _dialogError;
            _dialogError = null;
            Assert.Null(error);
        }

        private static object Get(object o, string name)
        {
            // Walks up the base types until one of them declares the field; a name found nowhere
            // ends in a null type and throws.
            for (Type t = o.GetType(); ; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null)
                    return f.GetValue(o);
            }
        }

        private static void Set(object o, string name, object value)
        {
            object c = Get(o, name);
            // NumericUpDown takes a decimal Value, hence the 100m in callers; every other control
            // takes Text.
            c.GetType().GetProperty(c is NumericUpDown ? "Value" : "Text").SetValue(c, value);
        }

        private static void Mouse(Control c, string handler, int x, int y)
        {
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        private object Main(string name) { return Get(_main, name); }
        private ToolStripComboBox Combo { get { return (ToolStripComboBox)Main("cmbInstruments"); } }
        private DataGridView Grid { get { return (DataGridView)Main("gridVisibleTrends"); } }
        private GraphPane Pane { get { return ((BririRia.BrasaTecZed)Main("SSiZed1")).GraphControl.GraphPane; } }
        private DateTime Start { get { return (DateTime)Main("lastStart"); } }
        private DateTime End { get { return (DateTime)Main("lastEnd"); } }

        private static void Pump()
        {
            // Runs the message loop for 300 ms so that timers, posted calls and redraws complete.
            for (DateTime stop = DateTime.Now.AddMilliseconds(300); DateTime.Now < stop; )
                Application.DoEvents();
        }

        /// <summary>As a user would on a dialog: acts once on each open form that matches, after it shows.</summary>
        private static Timer When(Func<Form, bool> match, Action<Form> act)
        {
            // seen limits each form to one action, even though the 50 ms timer sees it on every
            // tick while it stays open.
            var seen = new HashSet<Form>();
            var t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                // Only visible forms match, so the action runs after the dialog shows. ToList
                // snapshots OpenForms, which the actions change by closing forms. BeginInvoke
                // posts each action to the message loop instead of running it inside the Tick
                // handler.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && match(f) && seen.Add(f)).ToList())
                    f.BeginInvoke(new Action(() =>
                    {
                        // A dialog's failure closes it and fails the test, where Mono's error box would wait.
                        try { act(f); } catch (Exception ex) { _dialogError = ex; f.Close(); }
                    }));
            };
            t.Start();
            return t;
        }

        private static Timer When<T>(Action<T> act) where T : Form
        {
            return When(f => f is T, f => act((T)f));
        }

        private XGATemplate Saved()
        {
            // Reads the template back from disk, so the assertions see what was saved rather than
            // what the window holds in memory.
            using (var s = File.OpenRead(Path.Combine(_xga.Folder, "Template.xml")))
                return (XGATemplate)new XmlSerializer(typeof(XGATemplate)).Deserialize(s);
        }

        private CurveItem Curve(XGATrend t)
        {
            // Curves are tagged with their trend, so null means the trend is not charted.
            return Pane.CurveList.SingleOrDefault(c => c.Tag == t);
        }

        [Fact]
        public void Navigation()
        {
            var range = (ComboBox)Main("cmbRange");
            // Range index 1 gives a 120-minute window ending now.
            range.SelectedIndex = 1;
            Assert.Equal(120, (End - Start).TotalMinutes, 3);
            Assert.InRange((DateTime.Now - End).TotalSeconds, 0, 5);
            Assert.Equal(Start.ToOADate(), Pane.XAxis.Scale.Min);
            Assert.Equal(End.ToOADate(), Pane.XAxis.Scale.Max);
            var enabled = _xga.Template.Trends.Where(t => t.Enabled).Select(t => t.Name);
            Assert.Equal(enabled, Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
            XGATrend stack = _xga.Template.Trends[1];
            // One point per minute with both ends included: 120 + 1 = 121.
            Assert.Equal(121, Curve(stack).NPts);
            Assert.Equal(StartTests.Logged(1, Start.AddMinutes(50)), Curve(stack).Points[50].Y);

            DateTime end = End;
            // Back moves the window 79 minutes earlier and Forward returns it. A second Forward
            // leaves the end between the old end and now.
            _main.btnBack_Click(null, null);
            Assert.Equal(end.AddMinutes(-79), End);
            _main.btnForward_Click(null, null);
            Assert.Equal(end, End);
            _main.btnForward_Click(null, null);
            Assert.InRange(End, end, DateTime.Now);
            Assert.Equal(120, (End - Start).TotalMinutes, 3);

            ((DateTimePicker)Main("DateTimePicker1")).Value = _hour.AddHours(-1);
            // Picking _hour - 1 places the 120-minute window from _hour - 3 to _hour - 1, so point
            // 60 falls at _hour - 2.
            Assert.Equal(_hour.AddHours(-3), Start);
            Assert.Equal(StartTests.Logged(1, _hour.AddHours(-2)), Curve(stack).Points[60].Y);

            range.SelectedIndex = 8;
            // Index 8 gives 10081 points: seven days of 1440 minutes, plus one.
            Assert.Equal(10081, Curve(stack).NPts);

            Combo.SelectedIndex = 1;
            Assert.Equal("Boiler 3", Pane.Title.Text);
            Assert.InRange((DateTime.Now - End).TotalSeconds, 0, 5);
            // Boiler 3 has no logs, so its curve's only distinct value is 0.
            Assert.Equal(new short[] { 0 }, ((PointPairList)Curve(((XGA)Combo.Items[1]).Template.Trends[1]).Points).Select(p => (short)p.Y).Distinct());
        }

        [Fact]
        public void CursorZoomPanRestore()
        {
            var chart = (BririRia.BrasaTecZed)Main("SSiZed1");
            var cursor = chart.Graph_Cursor;
            // The label reads the minute under the line; that minute is returned.
            Func<DateTime> labelReadsLine = () =>
            {
                double x, y;
                // Converts the line's pixel x to an axis value, an OLE date, and the label must
                // show that minute.
                Pane.ReverseTransform(new System.Drawing.PointF(cursor.Left, 0), out x, out y);
                DateTime under = DateTime.FromOADate(x);
                Assert.Equal(under.ToShortDateString() + " " + under.ToShortTimeString(), ((Label)Main("lblCursorDate")).Text);
                return under;
            };
            // The line lies inside the plot as laid out, in whole pixels as it is placed, at its full height.
            Action lineInPlot = () =>
            {
                Pump();
                chart.GraphControl.AxisChange();
                System.Drawing.RectangleF plot = Pane.Chart.Rect;
                // Cursor coordinates are in the chart's space, so the plot rectangle is offset by
                // the graph control's position.
                Assert.InRange(cursor.Left, chart.GraphControl.Left + (int)plot.Left, chart.GraphControl.Left + (int)plot.Right);
                Assert.Equal(chart.GraphControl.Top + (int)plot.Top, cursor.Top);
                Assert.Equal((int)plot.Height, cursor.Height);
                labelReadsLine();
            };
            // After a redraw, and after the session list shows above the chart and hides again.
            ((ComboBox)Main("cmbRange")).SelectedIndex = 1;
            lineInPlot();
            int height = chart.Height;
            // Showing the session list shrinks the chart, so the line must be placed again.
            _main.lblShowSessions_Click(null, null);
            Assert.NotEqual(height, chart.Height);
            lineInPlot();
            _main.lblHideSessions_Click(null, null);
            lineInPlot();

            Mouse(cursor, "OnMouseDown", 0, 5);
            // Pressing at 0 and moving by target minus Left drags the line to the middle of the
            // plot.
            Mouse(cursor, "OnMouseMove", (int)(Pane.Chart.Rect.Left + Pane.Chart.Rect.Width / 2) - cursor.Left, 5);
            Pump();
            DateTime at = labelReadsLine();
            // Either the minute under the line or the one before is accepted. Row 1 shows trend 1
            // in °F; row 2 shows trend 2 divided by 100, with two decimals and %.
            Assert.Contains(Grid.Rows[1].Cells[1].Value, new[] { 0, -1 }.Select(d => StartTests.Logged(1, at.AddMinutes(d)) + " °F"));
            Assert.Contains(Grid.Rows[2].Cells[1].Value, new[] { 0, -1 }.Select(d => (StartTests.Logged(2, at.AddMinutes(d)) / 100.0).ToString("0.00") + " %"));

            Grid.CurrentCell = Grid.Rows[2].Cells[0];
            // Selecting row 2 leaves only that trend's Y axis visible.
            Assert.Same(_xga.Template.Trends[2], Pane.YAxisList.Single(a => a.IsVisible).Tag);

            System.Drawing.RectangleF r = Pane.Chart.Rect;
            ((CheckBox)Main("chkZoom")).Checked = true;
            _main.chkZoom_Click(null, null);
            // The zoom box runs from 10 pixels inside the plot's left edge to its middle, so the
            // new span is at most 60% of the old one.
            Mouse(chart.GraphControl, "OnMouseDown", (int)r.Left + 10, (int)r.Top + 10);
            Mouse(chart.GraphControl, "OnMouseMove", (int)(r.Left + r.Width / 2), (int)r.Bottom - 10);
            Mouse(chart.GraphControl, "OnMouseUp", (int)(r.Left + r.Width / 2), (int)r.Bottom - 10);
            Assert.InRange(Pane.XAxis.Scale.Max - Pane.XAxis.Scale.Min, 0, (End - Start).TotalDays * 0.6);
            // After the zoom, cursor mode is back on and ZedGraph's own zoom buttons are off.
            Assert.True(((CheckBox)Main("chkCursor")).Checked);
            Assert.Equal(MouseButtons.None, chart.GraphControl.ZoomButtons);

            ((CheckBox)Main("chkPan")).Checked = true;
            _main.chkPan_Click(null, null);
            double min = Pane.XAxis.Scale.Min;
            // A 100-pixel drag to the right brings earlier time into view, lowering the axis
            // minimum, and pan mode stays on.
            Mouse(chart.GraphControl, "OnMouseDown", (int)r.Left + 100, (int)r.Top + 10);
            Mouse(chart.GraphControl, "OnMouseMove", (int)r.Left + 200, (int)r.Top + 10);
            Mouse(chart.GraphControl, "OnMouseUp", (int)r.Left + 200, (int)r.Top + 10);
            Assert.True(Pane.XAxis.Scale.Min < min);
            Assert.True(((CheckBox)Main("chkPan")).Checked);

            // Restore returns the axis to the window's own start and end, with cursor mode on.
            _main.btnRestore_Click(null, null);
            Assert.Equal(Start.ToOADate(), Pane.XAxis.Scale.Min);
            Assert.Equal(End.ToOADate(), Pane.XAxis.Scale.Max);
            Assert.True(((CheckBox)Main("chkCursor")).Checked);
        }

        [Fact]
        public void TrendMenu()
        {
            ((DateTimePicker)Main("DateTimePicker1")).Value = _hour;
            XGATrend stack = _xga.Template.Trends[1];
            string[] stats = null;
            using (When<frmAnalysis>(f => { stats = ((Label[])Get(f, "_values")).Select(l => l.Text).ToArray(); f.Close(); }))
                _main.GetTrendMenu(stack).Items[0].PerformClick();
            // The window ends at _hour, so the analysis covers the minutes from _hour - 60 to
            // _hour: 61 values.
            var values = Enumerable.Range(0, 61).Select(m => (double)StartTests.Logged(1, _hour.AddMinutes(m - 60))).ToList();
            // Population standard deviation, dividing by the count, in the #0.000 format the
            // labels use.
            double avg = values.Average(), sd = Math.Sqrt(values.Average(v => (v - avg) * (v - avg)));
            Assert.Equal(new[] { "61", "100", "159", avg.ToString("#0.000"), sd.ToString("#0.000") }, stats);

            // Each OK meets one error in turn: an empty name, min 100 above max 10, an unbalanced
            // parenthesis, then 205 listed twice. _messages records the errors in that order.
            using (When<frmEditXGATrend>(f =>
            {
                Set(f, "txtName", "");
                f.btnOK_Click(null, null);
                Set(f, "txtName", "Stack");
                Set(f, "numMin", 100m);
                Set(f, "numMax", 10m);
                f.btnOK_Click(null, null);
                Set(f, "numMax", 500m);
                Set(f, "txtExpression", "x * (2");
                f.btnOK_Click(null, null);
                Set(f, "txtExpression", "x * 2 + 5");
                var special = (DataGridView)Get(f, "gridSpecial");
                special.Rows.Add("205", "START");
                special.Rows.Add("205", "END");
                f.btnOK_Click(null, null);
                // Count - 2 is the END row, the last row being the grid's blank entry row, which
                // leaves 205 as START.
                special.Rows.RemoveAt(special.Rows.Count - 2);
                f.btnOK_Click(null, null);
            }))
                _main.GetTrendMenu(stack).Items[3].PerformClick();
            Assert.Equal(new[] { "ERROR_PLEASE_PROVIDE_NAME", "ERROR_MIN_LESS_MAX", "ERROR_INVALID_EXPRESSION", "ERROR_INVALID_SPECIAL_VALUES" }.Select(k => Language.Phrase("EDIT_TEMPLATE", k)), _messages);
            XGATrend saved = Saved().Trends[1];
            Assert.Equal(new object[] { "Stack", 100.0, 500.0, "x * 2 + 5", "START" }, new object[] { saved.Name, saved.ChartMin, saved.ChartMax, saved.strExpression, saved.SpecialValues[205] });
            // Point 0 evaluates to 205, the special value's key, and point 59 to 2 × 159 + 5 =
            // 323.
            Assert.Equal(205, Curve(stack).Points[0].Y);
            Assert.Equal(2 * 159 + 5, Curve(stack).Points[59].Y);
            // The line dragged to the span's start, where the special value lies.
            var cursor = ((BririRia.BrasaTecZed)Main("SSiZed1")).Graph_Cursor;
            Mouse(cursor, "OnMouseDown", 0, 5);
            // Moving by -Left drags the line toward pixel 0. The line stays inside the plot and
            // lands on the span's start, where the grid reads START.
            Mouse(cursor, "OnMouseMove", -cursor.Left, 5);
            Pump();
            Assert.Equal(new object[] { "Stack", "START" }, new[] { Grid.Rows[1].Cells[0].Value, Grid.Rows[1].Cells[1].Value });

            // Items[1] hides the trend from the chart and saves that change, while its grid row
            // stays.
            _main.GetTrendMenu(stack).Items[1].PerformClick();
            Assert.Null(Curve(stack));
            Assert.False(Saved().Trends[1].VisibleOnGraph);
            Assert.Equal("Stack", Grid.Rows[1].Cells[0].Value);
        }

        [Fact]
        public void EditTemplate()
        {
            string path = Path.Combine(_xga.Folder, "Template.xml");
            List<string> names = _xga.Template.Trends.Select(t => t.Name).ToList();
            // The template dialog adds a trend, which the trend dialog names Added. It then
            // removes the first trend and saves.
            using (When<frmEditXGATrend>(f => { Set(f, "txtName", "Added"); ((CheckBox)Get(f, "chkEnabled")).Checked = true; f.btnOK_Click(null, null); }))
            using (When<frmEditXGATemplate>(f =>
            {
                f.btnAdd_Click(null, null);
                f.btnProperties_Click(null, null);
                ((ListView)Get(f, "listTrends")).Items[0].Selected = true;
                f.btnRemove_Click(null, null);
                f.btnOK_Click(null, null);
            }))
                _main.EditTemplateToolStripMenuItem_Click(null, null);
            // Expected result: the first name gone and Added at the end.
            names.RemoveAt(0);
            names.Add("Added");
            Assert.Equal(names, Saved().Trends.Select(t => t.Name));
            Assert.Equal("Added", Grid.Rows[Grid.Rows.Count - 1].Cells[0].Value);
            Assert.Equal(names[0], Grid.Rows[0].Cells[0].Value);

            byte[] before = File.ReadAllBytes(path);
            using (When<frmEditXGATemplate>(f =>
            {
                ((ListView)Get(f, "listTrends")).Items[0].Selected = true;
                f.btnRemove_Click(null, null);
                // Removing a trend and then cancelling must leave Template.xml byte for byte as it
                // was.
                f.btnCancel_Click(null, null);
            }))
                _main.EditTemplateToolStripMenuItem_Click(null, null);
            Assert.Equal(before, File.ReadAllBytes(path));

            // Reset restores the default trends for the MGA model set in the constructor.
            using (When<frmEditXGATemplate>(f => { f.lnkReset_LinkClicked(null, null); f.btnOK_Click(null, null); }))
                _main.EditTemplateToolStripMenuItem_Click(null, null);
            Assert.Equal(TemplateModule.GetDefaultMGATemplate().Trends.Select(t => t.Name), Saved().Trends.Select(t => t.Name));
            Assert.Equal(_xga.Template.Trends[0].Name, Grid.Rows[0].Cells[0].Value);
        }

        [Fact]
        public void InstrumentsSetup()
        {
            using (When<frmAddAnalyzer>(f =>
            {
                Set(f, "txtName", "Boiler 4");
                Set(f, "txtIP", "127.0.0.1");
                // The first OK lacks a serial and must raise the serial-number error, the only
                // message this dialog should produce.
                f.btnOK_Click(null, null);
                Set(f, "txtSerialNumber", "MAIN04");
                f.btnOK_Click(null, null);
            }))
            using (When<frmAnalyzerProperties>(f => { Set(f, "txtName", "Boiler 2 west"); f.btnOK_Click(null, null); }))
            using (When<frmConfigureInstruments>(f =>
            {
                var list = (ListView)Get(f, "listInstruments");
                f.btnAdd_Click(null, null);
                list.Items[0].Selected = true;
                // Double-clicking the first analyzer opens its properties, where it is renamed;
                // the second, Boiler 3, is then removed.
                f.listInstruments_MouseDoubleClick(null, null);
                list.Items[0].Selected = false;
                list.Items[1].Selected = true;
                f.btnRemove_Click(null, null);
                f.btnOK_Click(null, null);
            }))
                _main.InstrumentSetupToolStripMenuItem_Click(null, null);
            var names = new[] { "Boiler 2 west", "Boiler 4" };
            Assert.Equal(names, XGAConfiguration.GetConfig().Instruments.Select(x => x.Name));
            Assert.Equal(names, Combo.Items.Cast<XGA>().Select(x => x.Name));
            Assert.Equal(new[] { Language.Phrase("CONFIGURE_ANALYZERS", "ERROR_PLEASE_ENTER_SERIAL_NUMBER") }, _messages);

            byte[] before = File.ReadAllBytes(_config);
            using (When<frmConfigureInstruments>(f =>
            {
                var list = (ListView)Get(f, "listInstruments");
                while (list.Items.Count > 0)
                {
                    list.Items[0].Selected = true;
                    f.btnRemove_Click(null, null);
                }
                // OK with no analyzers is refused with a message, and Cancel discards the
                // removals, so the file stays unchanged.
                f.btnOK_Click(null, null);
                f.btnCancel_Click(null, null);
            }))
                _main.InstrumentSetupToolStripMenuItem_Click(null, null);
            Assert.Equal(before, File.ReadAllBytes(_config));
            Assert.Equal(Language.Phrase("CONFIGURE_ANALYZERS", "CANNOT_SAVE_WITHOUT_INSTRUMENT"), _messages[1]);
            Assert.Equal(names, Combo.Items.Cast<XGA>().Select(x => x.Name));

            // A corrupt file reads as an empty configuration and a save over it still works.
            File.WriteAllText(_config, "<XGAConfiguration>");
            Assert.Empty(XGAConfiguration.GetConfig().Instruments);
            Assert.True(XGAConfiguration.SaveXGAConfig());
        }
    }
}

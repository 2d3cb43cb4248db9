/*
 * Checks that the main window starts from a saved configuration or, when there is none, takes the
 * user through adding an analyzer. The first test writes two hourly datalogs and saves a
 * configuration naming that serial. It then clears the in-memory configuration and checks the
 * instrument list and the charted values. The second test deletes the configuration and fills the
 * configure and add dialogs from handlers while the window loads. Dispose removes the
 * configuration file and the instrument folder after each test.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using XgaCSharp.SSIData;
using Xunit;

namespace MelteVel.Tests
{
    public class StartTests : IDisposable
    {
        private const string Serial = "START01";
        private readonly string _config = Path.Combine(Application.StartupPath, "XGA.config");
        private readonly string _folder = Path.Combine(Application.StartupPath, "Instruments", Serial);

        /// <summary>
        /// The value stored for a parameter slot at a minute, so every read can be checked against
        /// it: slot 3 at minute 45 gives 345, and the largest slot, 79, at minute 59 gives 7959,
        /// which fits in a short.
        /// </summary>
        internal static short Logged(int slot, DateTime t)
        {
            return (short)(slot * 100 + t.Minute);
        }

        // An hourly datalog as the analyzer writes it, with one channel: a header (channel map at 0,
        // at 256 the record number of minute 0 and the channel count), then a record of 80 words
        // per minute. The name is the analyzer's, in the lower case that downloads keep.
        internal static void WriteHour(string folder, DateTime hour)
        {
            // The file holds 62 records of 160 bytes: two header records, then one per minute. The
            // loop puts minute 0 at byte 320, the start of the third record, which matches the 3
            // stored at 256.
            byte[] data = new byte[160 * 62];
            data[0] = 1;
            data[256] = 3;
            data[258] = 1;
            for (int m = 0; m < 60; m++)
                for (int s = 0; s < 80; s++)
                    BitConverter.GetBytes(Logged(s, hour.AddMinutes(m))).CopyTo(data, 320 + m * 160 + s * 2);
            string dir = Path.Combine(folder, "log" + hour.Year);
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, HourlyFile.Filename(hour, hour.Hour).ToLower()), data);
        }

        public void Dispose()
        {
            File.Delete(_config);
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void MainWindowListsConfiguredAnalyzerAndChartsItsLogs()
        {
            DateTime now = DateTime.Now;
            // Truncates to the start of the current hour; with files for this hour and the one
            // before, a span ending now that reaches back past the hour boundary finds data on
            // both sides.
            DateTime hour = now.Date.AddHours(now.Hour);
            WriteHour(_folder, hour);
            WriteHour(_folder, hour.AddHours(-1));
            XGAConfiguration.configpath = _config;
            XGAConfiguration.XGAConfig = new XGAConfiguration();
            XGAConfiguration.XGAConfig.Instruments.Add(new XGA { Name = "Boiler 1", SerialNumber = Serial, IPAddress = "127.0.0.1", Model = XGA.XGAModelType.MGA });
            Assert.True(XGAConfiguration.SaveXGAConfig());
            // Clearing the in-memory configuration makes the window load the one just saved to
            // disk.
            XGAConfiguration.XGAConfig = null;

            using (frmMain main = new frmMain())
            {
                main.Show();
                Application.DoEvents();
                // Reads the private toolbar list by reflection; it must hold exactly the one saved
                // analyzer.
                var combo = (ToolStripComboBox)typeof(frmMain).GetField("cmbInstruments", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
                Assert.Equal("Boiler 1", Assert.Single(combo.Items).ToString());
                var grid = (DataGridView)typeof(frmMain).GetField("gridVisibleTrends", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
                Assert.NotEqual(0, grid.Rows.Count);

                XGATrend trend = ((XGA)combo.Items[0]).Template.Trends[0];
                short[] values = DataRepository.Channel1Data[(short)trend.Slot];
                // Expects about an hour of minutes. The first loaded minute is used to trace
                // values: for slot 5 starting at minute 12, values[0] must be 512.
                Assert.InRange(DataRepository.DataCount, 59, 61);
                DateTime first = DataRepository._startTime;
                Assert.Equal(Logged(trend.Slot, first), values[0]);
                Assert.Equal(Logged(trend.Slot, first.AddMinutes(30)), values[30]);
                main.Close();
            }
        }

        [Fact]
        public void FirstRunOpensConfigureInstrumentsAndShowsTheAnalyzerAddedThere()
        {
            File.Delete(_config);
            bool hung = false;
            frmMain main = new frmMain();
            try
            {
                // The first handler types the analyzer's fields into the add dialog and presses
                // OK. The second presses Add and then OK on the configure dialog.
                using (AnalyzerTests.AutoClose(f => f is frmAddAnalyzer && f.Visible, f =>
                {
                    Action<string, string> type = (box, text) => ((Control)AnalyzerTests.Get(f, box)).Text = text;
                    type("txtName", "Boiler 1");
                    type("txtSerialNumber", Serial);
                    type("txtIP", "127.0.0.1");
                    ((ComboBox)AnalyzerTests.Get(f, "lstModel")).SelectedIndex = (int)XGA.XGAModelType.MGA;
                    ((frmAddAnalyzer)f).btnOK_Click(null, null);
                }))
                using (AnalyzerTests.AutoClose(f => f is frmConfigureInstruments && f.Visible, f =>
                {
                    ((frmConfigureInstruments)f).btnAdd_Click(null, null);
                    ((frmConfigureInstruments)f).btnOK_Click(null, null);
                }))
                // A hang in Load (Mono waiting for the window to map) runs no form timer: a pool timer ends the wait.
                using (new System.Threading.Timer(t => main.BeginInvoke((Action)(() =>
                {
                    // Set only if the pool timer fires, which happens first 20 seconds after the
                    // timer is created and then every second until Show returns and the using
                    // disposes it; the posted call runs on the UI thread.
                    hung = true;
                    ((System.Collections.Hashtable)typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("messageHold", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
                })), null, 20000, 1000))
                    main.Show();
                Assert.False(hung, "the main window hung in Load");
                Assert.True(main.Visible);
                Assert.Equal("Boiler 1", Assert.Single(((ToolStripComboBox)AnalyzerTests.Get(main, "cmbInstruments")).Items).ToString());
            }
            finally
            {
                main.Close();
            }
            // Reads the configuration back from disk, so the analyzer added in the dialogs must
            // have been saved and not only listed.
            XGA saved = Assert.Single(XGAConfiguration.GetConfig().Instruments);
            Assert.Equal(new object[] { "Boiler 1", Serial, "127.0.0.1", XGA.XGAModelType.MGA }, new object[] { saved.Name, saved.SerialNumber, saved.IPAddress, saved.Model });
        }
    }
}

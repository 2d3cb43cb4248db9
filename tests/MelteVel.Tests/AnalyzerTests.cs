/*
 * Drives the program's WinForms screens (scan, download, main window, BELLATIX setup) end to end
 * against local services that the StandIns fixture starts once for the whole collection. Tests
 * call click handlers directly, read private fields by reflection through Get, and keep the
 * message loop running with Pump so BackgroundWorkers, timers and modal dialogs can progress on
 * the test thread. AutoClose closes the dialogs that a click opens. State is shared across tests:
 * the fixture's folder, the static XGAConfiguration and the application settings. Tests therefore
 * rely on xUnit running the members of one collection one after another.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MelteVel.Download;
using Xunit;

namespace MelteVel.Tests
{
    /// <summary>
    /// Starts stubs/standins.sh (analyzer FTP on 127.0.0.1:21, UDP responder on 9999) over a fresh
    /// folder and puts stubs/ (xcopy) on PATH; tests that use the stand-ins join this collection.
    /// </summary>
    public sealed class StandIns : IDisposable
    {
        /// <summary>
        /// Static, so the stubs folder is searched for once, on first use of StandIns, and both the
        /// fixture and the tests read the same path.
        /// </summary>
        public static readonly string Stubs = FindStubs();
        public static readonly string Dir = Path.Combine(Path.GetTempPath(), "meltevel-test-standins");

        public StandIns()
        {
            // Removing Dir first gives every run an empty folder; both variables are set before
            // the script runs so bash and whatever it launches inherit them, and the ':' separator
            // assumes a Unix-like PATH.
            if (Directory.Exists(Dir))
                Directory.Delete(Dir, true);
            Environment.SetEnvironmentVariable("STANDINS_DIR", Dir);
            Environment.SetEnvironmentVariable("PATH", Stubs + ":" + Environment.GetEnvironmentVariable("PATH"));
            Script("start");
            // Runs once per collection, before any test creates a form.
            MelteVelModule.LoadLanguageFile();
        }

        public void Dispose()
        {
            Script("stop");
        }

        private static void Script(string verb)
        {
            // WaitForExit makes the constructor and Dispose block until the bash script itself has
            // returned; UseShellExecute false starts bash directly with this process's
            // environment.
            Process.Start(new ProcessStartInfo("bash", "\"" + Path.Combine(Stubs, "standins.sh") + "\" " + verb) { UseShellExecute = false }).WaitForExit();
        }

        /// <summary>
        /// Climbs one parent at a time from the test binaries' folder until one holds
        /// stubs/standins.sh; TrimEnd('/') keeps GetDirectoryName from returning the same folder
        /// for a path ending in a slash.
        /// </summary>
        private static string FindStubs()
        {
            string d = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(d, "stubs", "standins.sh")))
                d = Path.GetDirectoryName(d.TrimEnd('/'));
            return Path.Combine(d, "stubs");
        }
    }

    /// <summary>
    /// xUnit builds one StandIns for all classes marked [Collection("StandIns")], runs those tests
    /// one at a time and disposes the fixture after the last one.
    /// </summary>
    [CollectionDefinition("StandIns")]
    public class StandInsCollection : ICollectionFixture<StandIns> { }

    [Collection("StandIns")]
    public class AnalyzerTests
    {
        /// <summary>
        /// Looks for a field first and falls back to a property, public or not; a name that is
        /// neither makes GetProperty return null, so the call throws NullReferenceException.
        /// </summary>
        internal static object Get(object o, string name)
        {
            var t = o.GetType();
            var f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            return f != null ? f.GetValue(o) : t.GetProperty(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Calls Application.DoEvents in a tight loop so form events, worker completions and timer
        /// ticks on this thread are handled while waiting; at the deadline the loop just stops and
        /// the final Assert fails with "timed out".
        /// </summary>
        internal static void Pump(Func<bool> done, int seconds = 60)
        {
            var stop = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < stop)
                Application.DoEvents();
            Assert.True(done(), "timed out");
        }

        /// <summary>
        /// Deleting the analyzer's folder first means each test starts without files from an
        /// earlier download; serial 10001 is the one the scan test picks from the list.
        /// </summary>
        internal static XGA Analyzer(string ip = "127.0.0.1")
        {
            var x = new XGA { Name = "BELLATIX", SerialNumber = "10001", IPAddress = ip, Model = XGA.XGAModelType.BELLATIX };
            if (Directory.Exists(x.Folder))
                Directory.Delete(x.Folder, true);
            return x;
        }

        /// <summary>
        /// Waits for the form's download worker to stop, then pumps once more so updates queued by
        /// the finished work appear before the log is read.
        /// </summary>
        private static frmDownload Download(XGA x)
        {
            var f = new frmDownload(x);
            f.Show();
            Pump(() => !f.downloader.DataDownloadWorker.IsBusy);
            Application.DoEvents();
            return f;
        }

        /// <summary>
        /// Returns the text of each log row whose ImageKey equals image; the tests pass "OK" and
        /// "ERROR".
        /// </summary>
        private static string[] Log(frmDownload f, string image)
        {
            return ((ListView)Get(f, "listLog")).Items.Cast<ListViewItem>().Where(i => i.ImageKey == image).Select(i => i.Text).ToArray();
        }

        /// <summary>Closes (or answers) the modal dialogs a click opens once they are done.</summary>
        internal static Timer AutoClose(Func<Form, bool> done, Action<Form> answer = null)
        {
            // Every 100 ms the handler acts on each open form that matches done; ToList copies the
            // matches first because closing a form changes Application.OpenForms while it is being
            // read. Ticks only arrive while a message loop runs, such as a modal dialog's own loop
            // or Pump, and disposing the timer through the caller's using stops it.
            var t = new Timer { Interval = 100 };
            t.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(done).ToList()) (answer ?? (x => x.Close()))(f); };
            t.Start();
            return t;
        }

        /// <summary>frmMain on a configuration holding the stand-in analyzer, after its Load.</summary>
        internal static frmMain MainWindow(XGA x)
        {
            // The configuration holding only x is saved to XGA.config in the startup folder before
            // frmMain is created and shown; the DoEvents lets messages queued by showing it run.
            XGAConfiguration.XGAConfig = new XGAConfiguration();
            XGAConfiguration.XGAConfig.Instruments.Add(x);
            XGAConfiguration.configpath = Path.Combine(Application.StartupPath, "XGA.config");
            XGAConfiguration.SaveXGAConfig();
            var m = new frmMain();
            m.Show();
            Application.DoEvents();
            return m;
        }

        internal static ApplicationSettingsBase Settings
        {
            // Gets My.Settings.Default from the program assembly by reflection; a value set
            // through it stays set for later tests unless the test resets it.
            get { return (ApplicationSettingsBase)typeof(frmMain).Assembly.GetType("My.Settings").GetProperty("Default").GetValue(null); }
        }

        [Fact]
        public void ScanFindsTheStandInAnalyzer()
        {
            // Single fails the test when the scan found no entry with serial 10001, or more than
            // one.
            using (var f = new frmScan())
            {
                f.Show();
                f.btnScan_Click(null, null);
                var list = (ListBox)Get(f, "deviceListBox");
                list.SelectedItem = list.Items.OfType<Rabbit>().Single(r => r.SerialNumber == "10001");
                f.btnOK_Click(null, null);
                Assert.Equal("127.0.0.1", f.scnResult.IPAddress);
                Assert.Equal(XGA.XGAModelType.BELLATIX, f.scnResult.Model);
                Assert.False(f.scnResult.Legacy);
            }
        }

        [Fact]
        public void ScanMarksAnOldAnalyzerLegacyInACommaCulture()
        {
            // No scan here: the Rabbit is added by hand. Under de-DE the decimal separator is a
            // comma, and the test expects version "2.1" to be marked Legacy all the same. The
            // finally restores the thread's culture for the tests that follow.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                using (var f = new frmScan())
                {
                    var list = (ListBox)Get(f, "deviceListBox");
                    list.Items.Add(new Rabbit { Model = "BELLATIX", Version = "2.1", SerialNumber = "10002", IPAddress = "127.0.0.1", fullTextResponse = "BELLATIX Ver2.1 SN10002" });
                    list.SelectedIndex = 0;
                    f.btnOK_Click(null, null);
                    Assert.True(f.scnResult.Legacy);
                }
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void DownloadFetchesTheFilesThenOnlyWhatChanged()
        {
            XGA x = Analyzer();
            frmDownload first = Download(x);
            Assert.True(first.DownloadFinished);
            Assert.Empty(Log(first, "ERROR"));
            // Nine OK rows matches the three text files checked below plus the six datalog files
            // in the folder named "log" followed by the current year.
            string[] fetched = Log(first, "OK");
            foreach (string name in new[] { "survey.txt", "template.txt", "options.txt" })
                Assert.True(File.Exists(Path.Combine(x.Folder, name)), name);
            Assert.Equal(6, Directory.GetFiles(Path.Combine(x.Folder, "log" + DateTime.Now.Year), "datalog*").Length);
            Assert.Equal(9, fetched.Length);

            DataRepository.SetInstrument(x);
            // The data read back covers from 30 minutes ago to 1 minute ago, and every channel 1
            // value of parameter 1 in it must lie between 300 and 400.
            DataRepository.PopulateData(x.Template.GetDataRequirements(), DateTime.Now.AddMinutes(-30), DateTime.Now.AddMinutes(-1));
            Assert.All(DataRepository.Channel1Data[1], v => Assert.InRange(v, 300, 400));

            frmDownload second = Download(x);
            Assert.True(second.DownloadFinished);
            // From 0 to 2 OK rows are allowed, so files unchanged since the first download must
            // not be fetched again.
            Assert.InRange(Log(second, "OK").Length, 0, 2);
        }

        [Fact]
        public void DownloadWithNoServerReportsAndEnds()
        {
            // Nothing listens on port 2, so the connection fails; Download still returns once the
            // worker stops, and the log must carry an "Unable to connect" row.
            frmDownload f = Download(Analyzer("127.0.0.1:2"));
            Assert.Contains(Log(f, "ERROR"), t => t.Contains("Unable to connect"));
            Assert.False(File.Exists(Path.Combine(Analyzer().Folder, "survey.txt")));
        }
    
        /// <summary>Download from the main window; the progress form is closed once it is done.</summary>
        internal static void MainDownload(frmMain m)
        {
            // The match requires a stopped worker and at least one log row, so the timer does not
            // close the form before its download has started; the using disposes the timer once
            // the click handler returns.
            using (AutoClose(f => f is frmDownload d && !d.downloader.DataDownloadWorker.IsBusy && ((ListView)Get(d, "listLog")).Items.Count > 0))
                m.btnDownload_Click(null, null);
        }

        [Fact]
        public void SessionsFromSurveyAreListedAndChartedWithNotes()
        {
            // ShowNotes is set before the window is built and is not reset afterwards.
            Settings["ShowNotes"] = true;
            frmMain m = MainWindow(Analyzer());
            MainDownload(m);
            var grid = (DataGridView)Get(m, "gridSurveys");
            Assert.Equal(3, grid.Rows.Count);
            var chart = ((BririRia.BrasaTecZed)Get(m, "SSiZed1")).GraphControl.GraphPane;
            Assert.Contains(chart.CurveList, c => c.Points.Count > 0);
            var session = (BELLATIXSurveyRecord)grid.Rows[0].Tag;
            // Column 0, row 0, with a left button and a click count of 2, as a double-click on the
            // first session.
            m.gridSurveys_CellMouseDoubleClick(grid, new DataGridViewCellMouseEventArgs(0, 0, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)));
            // The X axis holds OLE Automation dates in days; a precision of 6 decimal places is
            // 1e-6 day, about 0.09 s.
            Assert.Equal(session.SurveyStart.ToOADate(), chart.XAxis.Scale.Min, 6);
            Assert.Equal(session.SurveyEnd.ToOADate(), chart.XAxis.Scale.Max, 6);
            var notes = chart.GraphObjList.OfType<ZedGraph.TextObj>().Select(t => t.Text).ToList();
            Assert.Equal(4, notes.Count);
            Assert.Contains(session.Notes[0].Note, notes);
            m.Close();
        }

        [Fact]
        public void RealTimeDownloadsAndTheChartFollows()
        {
            XGA x = Analyzer();
            frmMain m = MainWindow(x);
            var button = (ToolStripButton)Get(m, "btnRealTme");
            // The button is checked by hand before the handler runs, as a real click on a checking
            // button would do.
            button.Checked = true;
            m.btnRealTme_Click(button, EventArgs.Empty);
            DateTime shown = (DateTime)Get(m, "lastEnd");
            // Moving the private lastupdate one minute back, then waiting for lastEnd to pass its
            // earlier value, checks that a real-time refresh ran and moved lastEnd on.
            typeof(frmMain).GetField("lastupdate", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(m, DateTime.Now.AddMinutes(-1));
            Pump(() => (DateTime)Get(m, "lastEnd") > shown);
            Assert.True(File.Exists(Path.Combine(x.Folder, "survey.txt")));
            button.Checked = false;
            m.btnRealTme_Click(button, EventArgs.Empty);
            m.Close();
        }

        [Fact]
        public void AutomaticBackupCopiesTheInstrumentsAfterADownload()
        {
            // The backup target sits under StandIns.Dir, so the fixture clears it on the next run.
            string target = Path.Combine(StandIns.Dir, "backup");
            Directory.CreateDirectory(target);
            Settings["AutomaticBackup"] = true;
            Settings["AutomaticBackupPath"] = target;
            frmMain m = MainWindow(Analyzer());
            MainDownload(m);
            // Switched off right after the download so later tests in this collection do not back
            // up; the copy is then awaited for up to 20 s under a folder named by the serial.
            Settings["AutomaticBackup"] = false;
            Pump(() => File.Exists(Path.Combine(target, "10001", "options.txt")), 20);
            m.Close();
        }

        [Fact]
        public void BellatixSetupSavesAndUploadsOptions()
        {
            XGA x = Analyzer();
            // A download first brings the analyzer's files, including options.txt, into the local
            // folder that the setup form works on.
            Download(x).Close();
            // The timer closes every message box that the save opens, so the click handlers return
            // without waiting for a user.
            using (AutoClose(f => f.GetType().Name == "MessageBoxForm"))
            using (var setup = new frmBELLATIXSetup(x))
            {
                setup.Show();
                ((TextBox)Get(setup, "txtAddSiteName")).Text = "Plant East";
                setup.btnAddSiteName_Click(null, null);
                setup.btnSave_Click(null, null);
                Application.DoEvents();
                Assert.False(setup.Visible);
            }
            // Reads the options file as the local FTP service stored it under STANDINS_DIR. It
            // must be 2560 characters long, with the new site name in the 25 characters from
            // offset 50, padded with NUL characters.
            string uploaded = File.ReadAllText(Path.Combine(StandIns.Dir, "analyzer", "A", "options.txt"));
            Assert.Equal(2560, uploaded.Length);
            Assert.Equal("Plant East", uploaded.Substring(50, 25).TrimEnd('\0'));
            using (var again = new frmBELLATIXSetup(x))
            {
                again.Show();
                // Reopening the setup must list three site names, counting the one just added.
                Assert.Equal(3, ((ListView)Get(again, "lstSiteNames")).Items.Count);
            }
        }
    }
}

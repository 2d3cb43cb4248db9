/*
 * Drives frmMain's menu commands end to end under Mono WinForms: printing and previewing the chart
 * and the data grid, saving a chart image, and exporting the grid to CSV. It also covers backup
 * settings, the language menu, the update check and Exit. Dialogs are answered by callbacks given
 * to AutoClose, one of the AnalyzerTests helpers imported statically. Print jobs are seen through
 * the file the printer queue writes, and the Printer fixture starts that queue once for the class
 * and stops it afterwards.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DraroNix;
using Xunit;
using static MelteVel.Tests.AnalyzerTests;

namespace MelteVel.Tests
{
    /// <summary>Starts stubs/printer.sh (cupsd with the default queue FilePrinter writing to Out) and stops it.</summary>
    public sealed class Printer : IDisposable
    {
        /// <summary>
        /// The queue's output file, passed to the script as PRINTER_OUT; the tests read it to see
        /// each job and delete it between jobs.
        /// </summary>
        public static readonly string Out = Path.Combine(Path.GetTempPath(), "meltevel-test-print", "print.out");

        public Printer() { Script("start"); }

        public void Dispose() { Script("stop"); }

        private static void Script(string verb)
        {
            // The script path is quoted so a folder name with spaces still works, and WaitForExit
            // makes start and stop finish before the caller goes on.
            var p = new ProcessStartInfo("bash", "\"" + Path.Combine(StandIns.Stubs, "printer.sh") + "\" " + verb) { UseShellExecute = false };
            p.EnvironmentVariables["PRINTER_OUT"] = Out;
            Process.Start(p).WaitForExit();
        }

        /// <summary>The PostScript of the next job the file printer writes.</summary>
        public static string NextJob(Action print)
        {
            // Deleting first means any file that appears belongs to this job. The wait ends only
            // once the PostScript end marker %%EOF is present, so a half-written job is not read.
            File.Delete(Out);
            print();
            Pump(() => File.Exists(Out) && File.ReadAllText(Out).Contains("%%EOF"), 30);
            return File.ReadAllText(Out);
        }

        /// <summary>True when the printer writes nothing within five seconds of the action.</summary>
        public static bool NoJob(Action act)
        {
            File.Delete(Out);
            act();
            // Keeps the message loop running for five seconds so that any print the action starts
            // has time to reach the file.
            for (DateTime stop = DateTime.Now.AddSeconds(5); DateTime.Now < stop; )
                Application.DoEvents();
            return !File.Exists(Out);
        }
    }

    [Collection("StandIns")]
    public class MainMenuTests : IClassFixture<Printer>
    {
        /// <summary>Answers Mono's open common dialog with its default button, after typing a file name and choosing a file type.</summary>
        private static Timer Accept(string fileName = null, int fileType = 0)
        {
            // Both the file dialogs and the print dialog are matched here by the type name
            // DialogForm. The DropDown combo is the editable name box and the DropDownList combo
            // is the type list, so fileType 0 keeps the default type.
            return AutoClose(f => f.GetType().Name == "DialogForm", f =>
            {
                if (fileName != null)
                    f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                if (fileType > 0)
                    f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDownList).SelectedIndex = fileType;
                ((Button)f.AcceptButton).PerformClick();
            });
        }

        /// <summary>Opens a print preview and, once it shows its pages (ten seconds at most), acts on it and closes it; true when it showed them.</summary>
        private static bool Previewed(Action open, Action<Form> act = null)
        {
            // seen limits handling to the first preview, and pages records whether that preview
            // ever showed pages.
            bool seen = false, pages = false;
            using (AutoClose(f => f is MyPrintPreviewDialog && !seen, f =>
            {
                seen = true;
                // Polls Mono's private page_infos array for up to ten seconds while pumping
                // messages. Before any pages exist the array is null, and null?.Length > 0 is
                // false, so polling continues.
                for (DateTime stop = DateTime.Now.AddSeconds(10); !(pages = ((Array)Get(f.Controls.OfType<PrintPreviewControl>().Single(), "page_infos"))?.Length > 0) && DateTime.Now < stop; )
                    Application.DoEvents();
                if (pages && act != null)
                    act(f);
                // The preview is closed whether or not pages appeared, so a failed preview does
                // not stay open.
                f.Close();
            }))
                open();
            return pages;
        }

        private static frmMain Charted()
        {
            // Gives an analyzer's window with its data downloaded, so the chart and grid have
            // something to print.
            frmMain m = MainWindow(Analyzer());
            MainDownload(m);
            return m;
        }

        [Fact]
        public void ChartPrintsAPagePreviewsAndStaysAsBefore()
        {
            frmMain m = Charted();
            var pane = ((BririRia.BrasaTecZed)Get(m, "SSiZed1")).GraphControl.GraphPane;
            // Fingerprints the chart layout: the Y axis titles joined by |, followed by the curve
            // count.
            Func<string> axes = () => string.Join("|", pane.YAxisList.Select(a => a.Title.Text)) + pane.CurveList.Count;
            string before = axes();
            string job;
            using (Accept())
                job = Printer.NextJob(() => m.PrintChartToolStripMenuItem1_Click(null, null));
            // %!PS is the PostScript header, showing that a real document reached the queue.
            Assert.StartsWith("%!PS", job);
            Assert.Equal(before, axes());
            // A preview after a print shows the print layout and prints nothing; a print after it prints.
            string previewed = null;
            // previewed is read while the preview is open and must differ from the screen
            // fingerprint; once the preview closes, the screen fingerprint must be back.
            Assert.True(Printer.NoJob(() => Assert.True(Previewed(() => m.PrintPreviewChartToolStripMenuItem1_Click(null, null), f => previewed = axes()))));
            Assert.NotEqual(before, previewed);
            Assert.Equal(before, axes());
            using (Accept())
                Assert.StartsWith("%!PS", Printer.NextJob(() => m.PrintChartToolStripMenuItem1_Click(null, null)));
            m.Close();
        }

        [Fact]
        public void GraphImageIsSavedAsPng()
        {
            frmMain m = Charted();
            string png = Path.Combine(StandIns.Dir, "chart.png");
            // Type index 1 is the second entry in the save dialog's type list, and the check below
            // requires it to produce PNG.
            using (Accept(png, 1))
                m.SaveGraphImageAsToolStripMenuItem_Click(null, null);
            // RawFormat comes from the decoded file, so a file with a PNG name but another format
            // would fail.
            using (var image = Image.FromFile(png))
                Assert.Equal(ImageFormat.Png, image.RawFormat);
            m.Close();
        }

        [Fact]
        public void GridDataListsEveryMinuteExportsPreviewsAndPrints()
        {
            frmMain m = Charted();
            // Takes the first enabled trend of the selected analyzer; its Slot picks the channel
            // array.
            XGATrend trend = ((XGA)((ToolStripComboBox)Get(m, "cmbInstruments")).SelectedItem).Template.Trends.First(t => t.Enabled);
            int last = DataRepository.DataCount;
            // Two different raw values in the last two samples make the last two rows
            // distinguishable. Index last equals DataCount, so the grid shows last + 1 rows.
            DataRepository.Channel1Data[(short)trend.Slot][last - 1] = 1000;
            DataRepository.Channel1Data[(short)trend.Slot][last] = 2000;
            m.btnGrid_Click(null, null);
            var grid = Application.OpenForms.OfType<frmViewData>().Single();
            var rows = (DataGridView)Get(grid, "dgData");
            Assert.Equal("Date & Time", rows.Columns[0].HeaderText);
            Assert.Equal(last + 1, rows.Rows.Count);
            // Row i is _startTime plus i minutes, shown as the short date, a space and the short
            // time; with DataCount 240, the last row is four hours after the start.
            DateTime end = DataRepository._startTime.AddMinutes(last);
            Assert.Equal(end.ToShortDateString() + " " + end.ToShortTimeString(), rows.Rows[last].Cells[0].Value);
            Assert.NotEqual(rows.Rows[last - 1].Cells[1].Value, rows.Rows[last].Cells[1].Value);

            string csv = Path.Combine(StandIns.Dir, "grid.csv");
            using (Accept(csv))
                grid.DataToCSVToolStripMenuItem_Click(null, null);
            string[] lines = File.ReadAllLines(csv);
            Assert.Equal("Date & Time," + string.Join(",", rows.Columns.Cast<DataGridViewColumn>().Skip(1).Select(c => c.HeaderText)), lines[0]);
            Assert.StartsWith(rows.Rows[last].Cells[0].Value + "," + rows.Rows[last].Cells[1].Value, lines[last + 1]);

            // A print, a preview after it that prints nothing, a second preview, a print after a preview, and a
            // preview printed by its own Print button (Mono's ToolBar) through the print dialog.
            using (Accept())
                Assert.StartsWith("%!PS", Printer.NextJob(() => grid.btnPrint_Click(null, null)));
            Assert.True(Printer.NoJob(() => Assert.True(Previewed(() => grid.btnPrintPreview_Click(null, null)))));
            Assert.True(Previewed(() => grid.btnPrintPreview_Click(null, null)));
            using (Accept())
                Assert.StartsWith("%!PS", Printer.NextJob(() => grid.btnPrint_Click(null, null)));
            // Accept answers the print dialog that the preview's Print button opens, and NextJob
            // waits for the resulting job.
            using (Accept())
                Assert.StartsWith("%!PS", Printer.NextJob(() => Assert.True(Previewed(() => grid.btnPrintPreview_Click(null, null), f =>
                {
                    // Mono's preview carries a ToolBar whose OnButtonClick is protected, so it is
                    // invoked by reflection with the first button, Print.
                    ToolBar bar = f.Controls.OfType<ToolBar>().Single();
                    typeof(ToolBar).GetMethod("OnButtonClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(bar, new object[] { new ToolBarButtonClickEventArgs(bar.Buttons[0]) });
                }))));
            grid.Close();
            m.Close();
        }

        [Fact]
        public void BackupNowCopiesInstrumentsAndOnlyOkSavesTheChoice()
        {
            // target is preset as the last manual backup path, which the accepted dialog uses for
            // the backup; B1 holds one file to copy.
            string target = Path.Combine(StandIns.Dir, "manual");
            Directory.CreateDirectory(target);
            Directory.CreateDirectory(Path.Combine(MelteVelModule.InstrumentsPath, "B1"));
            File.WriteAllText(Path.Combine(MelteVelModule.InstrumentsPath, "B1", "survey.txt"), "x");
            Settings["LastManualBackupPath"] = target;
            using (var f = new frmDataBackup())
            {
                f.Show();
                using (Accept())
                    f.btnBackup_Click(null, null);
                // Waits for the copied file, since the copy may finish after the click returns.
                Pump(() => File.Exists(Path.Combine(target, "B1", "survey.txt")), 20);
                ((CheckBox)Get(f, "chkAutomaticBackup")).Checked = true;
                ((TextBox)Get(f, "txtAutomaticBackupLocation")).Text = target;
                // Cancel, after ticking automatic backup, must leave AutomaticBackup unsaved, as
                // Reload shows when it rereads the store.
                f.btnCancel_Click(null, null);
            }
            Settings.Reload();
            Assert.False((bool)Settings["AutomaticBackup"]);
            using (var f = new frmDataBackup())
            {
                f.Show();
                ((TextBox)Get(f, "txtAutomaticBackupLocation")).Text = target;
                // Done saves the typed location, which is read back below and then cleared for
                // later tests.
                f.btnDone_Click(null, null);
            }
            Settings.Reload();
            Assert.Equal(target, Settings["AutomaticBackupPath"]);
            Settings["AutomaticBackupPath"] = "";
            Settings.Save();
        }

        [Fact]
        public void LanguageMenuSwitchesAndIsSavedAboutInEnglishOnly()
        {
            var flag = new MemoryStream();
            new Bitmap(4, 3).Save(flag, ImageFormat.Bmp);
            // The file's languages are those of its last phrase.
            string lang = File.ReadAllText(Path.Combine(Application.StartupPath, "XGA.lang"));
            // Adds a German item after the English value of each named phrase; Exit supplies the
            // menu text checked below.
            foreach (string en in new[] { "Exit", "New Trend" })
                lang = lang.Replace("<value>" + en + "</value></item>", "<value>" + en + "</value></item><item><key>de</key><value>DE " + en + "</value></item>");
            // Swaps the empty Flags element for a German flag built from the 4x3 bitmap.
            Language.LoadLanguageFileFromString(lang.Replace("<Flags />", "<Flags><Flag><LanguageCode>de</LanguageCode><ByteImage>" + Convert.ToBase64String(flag.ToArray()) + "</ByteImage></Flag></Flags>"));
            Language.LanguageString = "en";
            try
            {
                frmMain m = MainWindow(Analyzer());
                var about = (ToolStripMenuItem)Get(m, "AboutToolStripMenuItem");
                // About is available in English and must be hidden after the switch to German
                // below.
                Assert.True(about.Available);
                bool shown = false;
                using (AutoClose(f => f is frmAbout, f => { shown = true; f.Close(); }))
                    m.AboutToolStripMenuItem_Click(null, null);
                Assert.True(shown);

                // Entering the menu fills it with one item per language, in the file's order.
                m.LANGUAGEToolStripMenuItem_MouseEnter(null, null);
                var items = ((ToolStripMenuItem)Get(m, "LANGUAGEToolStripMenuItem")).DropDownItems;
                Assert.Equal(new[] { "en", "de" }, items.Cast<ToolStripItem>().Select(i => i.Text));
                // The private hover handler, called with the German item, shows that language's
                // flag; width 4 is the bitmap's width.
                typeof(frmMain).GetMethod("HandleLanguageMouseEnter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(m, new object[] { items[1], EventArgs.Empty });
                Assert.Equal(4, ((PictureBox)Get(m, "pictureBox1")).Image.Width);
                items[1].PerformClick();
                Assert.Equal("DE Exit", ((ToolStripMenuItem)Get(m, "ExitToolStripMenuItem")).Text);
                Assert.False(about.Available);
                m.Close();
                Settings.Reload();
                // Closing the window saved the chosen language.
                Assert.Equal("de", Settings["LanguageCode"]);
            }
            finally
            {
                // Runs even after a failed assertion, so the setting, the language and the shipped
                // file are back in place for later tests.
                Settings["LanguageCode"] = "";
                Settings.Save();
                Language.LanguageString = "en";
                Language.LoadLanguageFile(Path.Combine(Application.StartupPath, "XGA.lang"));
            }
        }

        [Fact]
        public void UpdateCheckWithNoServerSaysNoUpdate()
        {
            frmMain m = MainWindow(Analyzer());
            string said = null;
            // MessageBoxForm is Mono's message box, and its private msgbox_text holds the text
            // shown. With no server reachable, that text must be the no-update phrase.
            using (AutoClose(f => f.GetType().Name == "MessageBoxForm", f => { said = (string)Get(f, "msgbox_text"); f.Close(); }))
                m.CheckForSoftwareUpdatesToolStripMenuItem_Click(null, null);
            Assert.Equal(Language.Phrase("MAIN", "UPDATE_NOT_AVAILABLE"), said);
            m.Close();
        }

        [Fact]
        public void ExitClosesAndSavesSettings()
        {
            frmMain m = MainWindow(Analyzer());
            ((CheckBox)Get(m, "chkShowNotes")).Checked = false;
            // Exit disposes the window and saves ShowNotes; the setting is then set back to true
            // for later tests.
            m.ExitToolStripMenuItem_Click(null, null);
            Assert.True(m.IsDisposed);
            Settings.Reload();
            Assert.False((bool)Settings["ShowNotes"]);
            Settings["ShowNotes"] = true;
            Settings.Save();
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MelteVel.Download;
using MelteVel.TouchScreenBELLATIXSetup;
using MelteVel.TouchScreenBELLATIXSetup.EquipmentNames;
using MelteVel.TouchScreenBELLATIXSetup.EquipmentTypeNames;
using XgaCSharp.BELLATIXClasses;
using XgaCSharp.TouchScreenScanning;
using Xunit;

namespace MelteVel.Tests
{
    /// <summary>The jobs of the stand-in touchscreen (serial 20001 under \Storage Card\SDS) that standins.sh starts.</summary>
    [Collection("StandIns")]
    public class TouchscreenTests
    {
        private const string Serial = "20001";
        private static readonly string Device = Path.Combine(StandIns.Dir, "touchscreen");
        private static readonly string DeviceDatabase = Path.Combine(Device, "Storage Card", "SDS", "bellatix3510.sdf");

        public TouchscreenTests()
        {
            Environment.SetEnvironmentVariable("TOUCHSCREEN_DEVICE_DIR", Device);
        }

        private static object Call(object o, string name, params object[] args)
        {
            MethodInfo m = o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            // With no arguments, the event-handler pair null and EventArgs.Empty is passed, so a
            // button's click handler can be called by name.
            return m.Invoke(o, args.Length > 0 ? args : new object[] { null, EventArgs.Empty });
        }

        private static T Field<T>(object o, string name)
        {
            // An unknown name makes GetField return null and the GetValue call throw.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        private static void Pump(Func<bool> done, int seconds = 60)
        {
            DateTime stop = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < stop)
                Application.DoEvents();
            // The condition is checked once more after the loop, so one that turns true on the
            // last pass still passes; otherwise the assertion reports the timeout.
            Assert.True(done(), "timed out");
        }

        private static XGA Touchscreen(bool connected)
        {
            XGA x = new XGA { Name = "TS", SerialNumber = Serial, IPAddress = "127.0.0.1", Model = XGA.XGAModelType.BELLATIX, IsTouchscreen = true, RpcConnected = connected, BaseDirectory = @"\Storage Card\SDS" };
            // Deletes the instrument's local folder so the download starts into an empty one.
            Directory.Delete(x.Folder, true);
            return x;
        }

        private static frmTouchScreenDownload Download(XGA x)
        {
            frmTouchScreenDownload f = new frmTouchScreenDownload(x);
            f.Show();
            // && binds tighter than ||, so this waits for the download to finish or, when the
            // device is marked disconnected, for the first log entry.
            Pump(() => f.DownloadFinished || Field<ListView>(f, "listLog").Items.Count > 0 && !x.RpcConnected);
            // One more pass handles messages posted as the download ended.
            Application.DoEvents();
            return f;
        }

        private static string[] Log(frmTouchScreenDownload f, string image)
        {
            // ImageKey marks each log line's outcome, such as OK or ERROR.
            return Field<ListView>(f, "listLog").Items.Cast<ListViewItem>().Where(i => i.ImageKey == image).Select(i => i.Text).ToArray();
        }

        [Fact]
        public void ScanFindsTheTouchscreenAndItIsSavedWithItsBasePath()
        {
            using (frmScan f = new frmScan())
            {
                f.Show();
                f.btnScan_Click(null, null);
                ListBox list = Field<ListBox>(f, "deviceListBox");
                List<TouchscreenInfo> found = list.Items.OfType<TouchscreenInfo>().Where(t => t.SerialNumber == Serial).ToList();
                // The device must be found twice, once as an ActiveSync device and once over the
                // network; the network entry is the one chosen.
                Assert.Equal(new[] { false, true }, found.Select(t => t.IsActiveSync).OrderBy(a => a));
                list.SelectedItem = found.Single(t => !t.IsActiveSync);
                f.btnOK_Click(null, null);
                Assert.True(f.scnResult.IsTouchscreen);
                // Saving and reading the configuration back checks that the base path and address
                // survive the file; the file is deleted before the assertions.
                XGAConfiguration.XGAConfig = new XGAConfiguration();
                XGAConfiguration.XGAConfig.Instruments.Add(f.scnResult);
                XGAConfiguration.configpath = Path.Combine(Application.StartupPath, "XGA.config");
                XGAConfiguration.SaveXGAConfig();
                XGA saved = XGAConfiguration.GetConfig().Instruments.Single();
                File.Delete(XGAConfiguration.configpath);
                Assert.Equal(@"\Storage Card\SDS", saved.BaseDirectory);
                Assert.Equal("127.0.0.1", saved.IPAddress);
            }
        }

        [Fact]
        public void DownloadCopiesLogsAndDatabaseAndTheChartAndSessionsUseThem()
        {
            XGA x = Touchscreen(true);
            frmTouchScreenDownload f = Download(x);
            Assert.Empty(Log(f, "ERROR"));
            Assert.True(File.Exists(Path.Combine(x.Folder, "bellatix3510.sdf")));
            string[] logs = Directory.GetFiles(Path.Combine(x.Folder, "log" + DateTime.Now.Year), "datalog*");
            Assert.InRange(logs.Length, 5, 6);
            // Expects one OK log line per hourly log copied, plus one more.
            Assert.Equal(logs.Length + 1, Log(f, "OK").Length);

            DataRepository.SetInstrument(x);
            DataRepository.PopulateData(x.Template.GetDataRequirements(), DateTime.Now.AddMinutes(-30), DateTime.Now.AddMinutes(-1));
            Assert.All(DataRepository.Channel1Data[2], v => Assert.InRange(v, 250, 350));
            Assert.True(new BELLATIXSurveyParser().ParseAndSaveNewSurveys(x));
            // Splitting on the start tag gives one more piece than there are tags, so 4 pieces
            // mean 3 saved surveys.
            Assert.Equal(3, File.ReadAllText(Path.Combine(x.Folder, "surveys.xml")).Split(new[] { "<SurveyStart>" }, StringSplitOptions.None).Length - 1);

            x.RpcConnected = false;
            // A second download with the device marked disconnected must log at least one error.
            Assert.NotEmpty(Log(Download(x), "ERROR"));
        }

        /// <summary>Answers the modal dialogs a click opens: fills a name dialog and presses OK, closes message boxes.</summary>
        private static Timer Answer(string name, bool active, string type = null)
        {
            Timer t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                // Iterates a snapshot because closing a dialog changes OpenForms. Tagging a dialog
                // with a non-null name keeps later ticks from answering it again.
                foreach (Form d in Application.OpenForms.Cast<Form>().Where(d => d.Modal && d.Tag == null).ToList())
                {
                    d.Tag = name;
                    // OK is posted with BeginInvoke, so it runs after this tick handler returns,
                    // from the dialog's modal loop.
                    if (d is FrmUpdateNameActive n) { n.ObjectName = name; n.Active = active; d.BeginInvoke((MethodInvoker)(() => n.okButton_Click(null, null))); }
                    else if (d is FrmUpdateEquipment q) { q.EquipmentName = name; q.Active = active; if (type != null) Field<ComboBox>(q, "TypeComboBox").SelectedItem = type; d.BeginInvoke((MethodInvoker)(() => q.okButton_Click(null, null))); }
                    else d.Close();
                }
            };
            t.Start();
            return t;
        }

        private static void Click(FrmTouchScreenBellatixSetup f, string button, string name, bool active, string type = null)
        {
            // The click blocks in its modal dialog, so the timer must already be running.
            // Disposing it afterwards stops it from answering dialogs opened by later clicks.
            using (Answer(name, active, type))
                Call(f, button);
        }

        private static void Select(ListView list, string name)
        {
            ((TabControl)list.Parent.Parent).SelectedTab = (TabPage)list.Parent;
            // The list's tab page is shown first, then only the item with the given name is
            // selected; a name no item has leaves nothing selected.
            foreach (ListViewItem i in list.Items)
                i.Selected = i.Text == name;
        }

        [Fact]
        public void SetupScreenEditsTheDatabaseAndUploadsIt()
        {
            XGA x = Touchscreen(true);
            // The scanned device info is attached before the download and the setup loader use the
            // instrument.
            x.TouchScreenInfo = new TSScan().ScanDevices().Single(t => t.SerialNumber == Serial);
            Download(x);
            // The loader is created by reflection from its type name and is then called to fill
            // the setup form.
            object loader = Activator.CreateInstance(typeof(XGA).Assembly.GetType("MelteVel.TouchScreenBELLATIXSetup.WindowViewLoader"), BindingFlags.Public | BindingFlags.Instance, null, new object[] { x }, null);
            FrmTouchScreenBellatixSetup f = new FrmTouchScreenBellatixSetup();
            Call(loader, "LoadObjectViews", f);
            f.Show();
            ListView types = Field<ListView>(f, "lstEquipmentTypes"), equipment = Field<ListView>(f, "lstEquipmentNames"), operators = Field<ListView>(f, "lstOperators");
            Assert.Contains("Furnace", equipment.Items.Cast<ListViewItem>().Select(i => i.Text));

            // The adds and renames are checked after saving: Kiln becomes the inactive Big Kiln,
            // Oven 7 of that type becomes the inactive Oven 8, and Ann becomes the inactive Anna.
            Click(f, "AddTypeButton_Click", "Kiln", true);
            Select(types, "Kiln");
            Click(f, "UpdateTypeButton_Click", "Big Kiln", false);
            Click(f, "AddEquipmentButton_Click", "Oven 7", true, "Big Kiln");
            Select(equipment, "Oven 7");
            Click(f, "UpdateEquipmentButton_Click", "Oven 8", false);
            Click(f, "btnAddOperator_Click", "Ann", true);
            Select(operators, "Ann");
            Click(f, "btnUpdateOperator_Click", "Anna", false);
            // Removes the default operator, equipment and Salt Furnace type, so the saved device
            // holds only the items added here.
            Select(operators, "Operator 1");
            Click(f, "btnRemoveOperator_Click", null, false);
            Select(equipment, "Furnace");
            Click(f, "RemoveEquipmentButton_Click", null, false);
            Select(types, "Salt Furnace");
            Click(f, "RemoveTypeButton_Click", null, false);
            // If no item is named none, nothing is selected for the remove and update clicks that
            // follow.
            Select(types, "none");
            Click(f, "RemoveTypeButton_Click", null, false);
            Click(f, "UpdateTypeButton_Click", "Nothing", true);
            Assert.Equal(13, types.Items.Count);

            Click(f, "btnSave_Click", null, false);
            f.Close();
            // Opens the device's own database, so the assertions see what Save uploaded rather
            // than the local copy.
            PGADAL device = new PGADAL("DataSource=" + DeviceDatabase);
            Equipment oven = device.Equipment.Values.Single();
            Assert.Equal("Oven 8", oven.Name);
            Assert.False(oven.Active);
            Assert.Equal("Big Kiln", device.EquipmentTypes[oven.Type].Description);
            Assert.False(device.EquipmentTypes[oven.Type].Active);
            Assert.False(device.EquipmentTypeExists("Salt Furnace"));
            Assert.Equal("Anna", device.Operators.Values.Single().strUserName);
            Assert.False(device.Operators.Values.Single().bActive);
        }
        [Fact]
        public void MainWindowMarksItConnectedAndRealTimeFollowsIt()
        {
            XGAConfiguration.XGAConfig = new XGAConfiguration();
            // Saved as disconnected; Pump then waits for the main window to mark it connected.
            XGAConfiguration.XGAConfig.Instruments.Add(Touchscreen(false));
            XGAConfiguration.configpath = Path.Combine(Application.StartupPath, "XGA.config");
            XGAConfiguration.SaveXGAConfig();
            frmMain m = new frmMain();
            m.Show();
            XGA x = (XGA)Field<ToolStripComboBox>(m, "cmbInstruments").Items[0];
            Pump(() => x.RpcConnected);
            ToolStripButton button = Field<ToolStripButton>(m, "btnRealTme");
            button.Checked = true;
            // The button is checked before its handler is called, as a click would leave it.
            m.btnRealTme_Click(button, EventArgs.Empty);
            DateTime shown = Field<DateTime>(m, "lastEnd");
            // Backdating the last update by a minute makes a refresh due, and the test then waits
            // until lastEnd moves past the end shown so far.
            typeof(frmMain).GetField("lastupdate", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(m, DateTime.Now.AddMinutes(-1));
            Pump(() => Field<DateTime>(m, "lastEnd") > shown);
            // At least one chart curve must hold a point above zero.
            Assert.Contains(Field<BririRia.BrasaTecZed>(m, "SSiZed1").GraphControl.GraphPane.CurveList, c => Enumerable.Range(0, c.Points.Count).Any(i => c.Points[i].Y > 0));
            button.Checked = false;
            m.btnRealTme_Click(button, EventArgs.Empty);
            m.Close();
            File.Delete(XGAConfiguration.configpath);
        }
    }
}

/*
 * Lets the user scan for BELLATIX and MGA instruments and pick one, turning the choice into an XGA
 * description. A scan runs three searches in a row, Rabbit discovery, a touchscreen scan and an
 * ActiveSync scan, and each adds its matching devices to one owner-drawn list box. Double-clicking
 * an entry or pressing OK passes the single selected item to SetScanResult, which builds scnResult
 * according to the item's type, then sets Result to OK and closes the form. Cancel closes the form
 * without touching Result or scnResult.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using XgaCSharp.TouchScreenScanning;
using System.Net;
using System.Drawing;
using System.Globalization;
using DraroNix;

namespace MelteVel
{
    public partial class frmScan
    {
        /// <summary>
        /// Stays null until a Rabbit or TouchscreenInfo entry is chosen; each choice replaces it
        /// with a new XGA instead of updating the old one.
        /// </summary>
        public XGA scnResult;

        public frmScan()
        {
            InitializeComponent();
        }

        //------------------------------------------------------------------------------
        //------------
        //------------ Handle form loading
        //------------
        //------------------------------------------------------------------------------
        public void frmScan_Load(object sender, EventArgs e)
        {
            // Applies translated text to the controls that the designer registered with phrase
            // keys such as SCAN and CANCEL, then shows the form and handles pending messages so it
            // appears at once. No scan starts here, so the list stays empty until SCAN is pressed.
            this.LanlaRo1.PerformTranslations();
            this.Show();
            Application.DoEvents();
        }

        public void btnScan_Click(object sender, EventArgs e)
        {
            this.Scan();
        }

        private void Scan()
        {
            //disable for each scanning process to make sure one parallel scan only!
            this.Enabled = false;

            // Disabling the whole form also blocks OK, Cancel and the list while a scan runs; the
            // finally block turns it back on even when a search throws, so the form is not left
            // locked.
            try
            {
                //The order is important here! Try to scan for rabbits first,
                //becuase if a touchscreen is not in the network this will take forever
                ScanForRabbits();
                // ScanForRabbits is the only step that clears the list, so it has to stay first;
                // the two later scans only append, and a clear placed after them would wipe out
                // their results.
                ScanForTouchScreens();
                ScanForActivesync();
            }
            finally
            {
                // This restores the wait cursor that ScanForRabbits sets, also when a scan fails.
                this.Cursor = Cursors.Arrow;
                this.Enabled = true;
            }
        }

        private void ScanForActivesync()
        {
            var asScan = new ActiveSyncScan();
            List<TouchscreenInfo> devices = asScan.ScanDevices();
            foreach (var device in devices)
            {
                // Unlike the Rabbit filter, this match is exact and case-sensitive, so a model
                // reported as "mga" or "MGA-2" is left out.
                if (device.Model == "BELLATIX" || device.Model == "MGA")
                {
                    deviceListBox.Items.Add(device);
                }
            }
        }

        private void ScanForRabbits()
        {
            var elmer = new Elmer();

            // Clearing here means that the results of an earlier SCAN do not pile up in the list.
            deviceListBox.Items.Clear();

            this.Cursor = Cursors.WaitCursor;

            elmer.quitSearchingAfterOne = false;
            elmer.getRabbits();

            foreach (Rabbit rabbit in elmer.Rabbits)
            {
                // The test looks for a substring anywhere in the whole response, ignoring case, so
                // "mga" inside any longer word also lets the device through.
                string currentText = rabbit.fullTextResponse.ToLower();

                //this is to display BELLATIX & MGA only
                if (currentText.Contains("bellatix") || currentText.Contains("mga"))
                {
                    deviceListBox.Items.Add(rabbit);      
                }
            }
        }

        private void ScanForTouchScreens()
        {
            TSScan scan = new TSScan();
            List<NetworkToScan> networks = scan.GetNetworksToScan();
            // Only the first network returned is scanned; devices on any further networks are not
            // searched.
            NetworkToScan network = networks[0];

            List<TouchscreenInfo> devices = scan.ScanDevices(network);
            foreach (var device in devices)
            {
                if (device.Model == "BELLATIX" || device.Model == "MGA")
                {
                    deviceListBox.Items.Add(device);
                }
            }
        }

        public void RabbitListBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Finish();
        }

        public void btnOK_Click(object sender, EventArgs e)
        {
            Finish();
        }

        private void Finish()
        {
            // With zero or several selected items this does nothing, so OK with nothing selected
            // leaves the form open and Result unchanged.
            if (deviceListBox.SelectedItems.Count != 1)
                return;

            object resultDevice = deviceListBox.SelectedItems[0];
            SetScanResult(resultDevice);

            Result = DialogResult.OK;
            this.Close();
        }

        private void SetScanResult(object resultDevice)
        {
            // The list mixes Rabbit objects from discovery with TouchscreenInfo objects from both
            // the touchscreen and the ActiveSync scans, so the runtime type decides which fill
            // method runs.
            if (resultDevice is Rabbit)
            {
                Rabbit device = (Rabbit)resultDevice;
                this.FillTextResultRabbit(device);
                return;
            }

            if (resultDevice is TouchscreenInfo)
            {
                TouchscreenInfo device = (TouchscreenInfo)resultDevice;
                this.FillTextResultTouchScreen(device);
                return;
            }
        }

        private void FillTextResultTouchScreen(TouchscreenInfo resultTouchScreen)
        {
            scnResult = new XGA();

            scnResult.TouchScreenInfo = resultTouchScreen;
            scnResult.IPAddress = resultTouchScreen.IPAddress;
            scnResult.Legacy = false;
            scnResult.IsTouchscreen = true;
            // ActiveSync entries are TouchscreenInfo objects too and also end up here; only this
            // copied value marks them.
            scnResult.IsActiveSync = resultTouchScreen.IsActiveSync;

            if (resultTouchScreen.Model == "MGA")
            {
                scnResult.Model = XGA.XGAModelType.MGA;
            }
            else
            {
                // Any model other than "MGA" maps to BELLATIX. The scans only list BELLATIX and MGA.
                scnResult.Model = XGA.XGAModelType.BELLATIX;
            }

            scnResult.SerialNumber = resultTouchScreen.SerialNumber;
            scnResult.BaseDirectory = resultTouchScreen.BasePath;
        }

        private void FillTextResultRabbit(Rabbit resultRabbit)
        {
            scnResult = new XGA();

            scnResult.Legacy = false;
            scnResult.IsTouchscreen = false;
            scnResult.IPAddress = resultRabbit.IPAddress;
            scnResult.SerialNumber = resultRabbit.SerialNumber;
            // Name takes the reported Model string, while the Model enum below is decided from the
            // full response text.
            scnResult.Name = resultRabbit.Model;

            // Figure out whether we scanned up an MGA or a BELLATIX.
            if (resultRabbit.fullTextResponse.ToUpper().Contains("MGA"))
            {
                scnResult.Model = XGA.XGAModelType.MGA;
                // An MGA returns here, so only a BELLATIX ever gets the version check and MGA results
                // always keep Legacy false.
                return;
            }
            else
            {
                scnResult.Model = XGA.XGAModelType.BELLATIX;
            }

            // Determine if the version number is < 2.2.
            double dVersion;
            // The single & evaluates every operand, but dVersion is 0 when parsing fails, so the >
            // 0.0 test still rejects it. For example "2.1" sets Legacy to true, while "2.2", "0"
            // or unparsable text leave it false; parsing uses the invariant culture, so "2,1"
            // counts as unparsable.
            if (double.TryParse(resultRabbit.Version, NumberStyles.Float, CultureInfo.InvariantCulture, out dVersion) & (dVersion < 2.2) & dVersion > 0.0)
            {
                scnResult.Legacy = true;
            }
        }

        /// <summary>
        /// Result is not set here, so it keeps its earlier value, which is DialogResult.None if
        /// nothing has set it. The button's DialogResult.Cancel from the designer sets the form's
        /// DialogResult property, not this field.
        /// </summary>
        public void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        public void RabbitListBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            ListBox listBox = (ListBox)sender;

            // WinForms can raise DrawItem with index -1, for example for an empty list that has
            // focus; such calls draw nothing.
            if (e.Index < 0 || e.Index >= listBox.Items.Count)
            {
                return;
            }

            object item = listBox.Items[e.Index];

            e.DrawBackground();

            System.Drawing.Graphics g = e.Graphics;

            Brush brush = null;

            // Rabbit rows keep the normal or selection background, while TouchscreenInfo rows turn
            // light green unless they are selected, so the discovery sources can be told apart in
            // the list.
            if (item is Rabbit)
            {
                brush = new SolidBrush(e.BackColor);
            }
            if (item is TouchscreenInfo)
            {
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    brush = new SolidBrush(e.BackColor);
                }
                else //hightlight not selected items
                {
                    brush = new SolidBrush(Color.LightGreen);
                }
            }

            g.FillRectangle(brush, e.Bounds);
            brush.Dispose();

            // The row text comes from each object's ToString, so how a device reads in the list
            // depends on its type.
            string drawItemText = item.ToString();
            using (Brush textBrush = new SolidBrush(e.ForeColor))
                g.DrawString(drawItemText, e.Font, textBrush, e.Bounds.X, e.Bounds.Y);
            e.DrawFocusRectangle();
        }
    }
}

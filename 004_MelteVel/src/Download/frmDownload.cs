/*
 * Runs one download in the XgaDownloader's BackgroundWorker and turns its coded progress reports
 * into log rows, a progress bar and a status label. The constructor builds the downloader, and
 * Load translates the form and calls StartDownload. Each report goes through
 * DownloadProgressChanged to AddLog, and DownloadCompleted marks success unless a stop was
 * reported. Closing the form asks the worker to cancel. The list and the label are touched only
 * once the window exists, so the same object can drive a download with no window shown.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace MelteVel.Download {
    /// <summary>
    /// Shows the progress of an XgaDownloader download from a network analyzer. In real time
    /// frmMain calls StartDownload without showing the form.
    /// </summary>
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class frmDownload : System.Windows.Forms.Form, DownloadForm {

        private System.ComponentModel.IContainer components;

        internal DraroNix.LanlaRo LanlaRo1;
        internal System.Windows.Forms.Label lblStatus;
        internal System.Windows.Forms.ProgressBar ProgressBar1;
        internal System.Windows.Forms.ListView listLog;
        internal System.Windows.Forms.ImageList ImageList1;
        internal System.Windows.Forms.ColumnHeader colEvent;
        internal System.Windows.Forms.Button btnDone;

        public XgaDownloader downloader;
        private bool downloadFinished;
        private bool stopped;
        /// <summary>
        /// The row of the file now being fetched (code 2); codes 3 and 99 later set its icon.
        /// </summary>
        private System.Windows.Forms.ListViewItem lastdownloaditem;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.LanlaRo1 = new DraroNix.LanlaRo();
            this.btnDone = new System.Windows.Forms.Button();
            this.btnDone.Click += new System.EventHandler(Cancel_Click);
            this.lblStatus = new System.Windows.Forms.Label();
            this.ProgressBar1 = new System.Windows.Forms.ProgressBar();
            this.listLog = new System.Windows.Forms.ListView();
            this.colEvent = new System.Windows.Forms.ColumnHeader();
            this.ImageList1 = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            //
            //btnDone
            //
            this.btnDone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.LanlaRo1.SetLanguagePhrase(this.btnDone, "CANCEL");
            this.btnDone.Location = new System.Drawing.Point(539, 352);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(120, 24);
            this.btnDone.TabIndex = 3;
            this.btnDone.Text = "CANCEL";
            this.btnDone.UseVisualStyleBackColor = true;
            //
            //lblStatus
            //
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new System.Drawing.Point(12, 9);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(17, 16);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.Text = "...";
            //
            //ProgressBar1
            //
            this.ProgressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ProgressBar1.Location = new System.Drawing.Point(12, 53);
            this.ProgressBar1.Name = "ProgressBar1";
            this.ProgressBar1.Size = new System.Drawing.Size(648, 20);
            this.ProgressBar1.TabIndex = 1;
            //
            //listLog
            //
            this.listLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colEvent });
            this.listLog.Location = new System.Drawing.Point(15, 79);
            this.listLog.Name = "listLog";
            this.listLog.Size = new System.Drawing.Size(645, 266);
            this.listLog.SmallImageList = this.ImageList1;
            this.listLog.TabIndex = 2;
            this.listLog.UseCompatibleStateImageBehavior = false;
            this.listLog.View = System.Windows.Forms.View.Details;
            //
            //colEvent
            //
            this.colEvent.Text = "Event";
            this.colEvent.Width = 640;
            //
            //ImageList1 (blank placeholder images, one per key)
            //
            foreach (string key in new string[] { "ERROR", "INFO", "DOWNLOAD", "OK" }) {
                this.ImageList1.Images.Add(key, new System.Drawing.Bitmap(16, 16));
            }
            this.ImageList1.TransparentColor = System.Drawing.Color.Fuchsia;
            //
            //frmDownload
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(672, 383);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.listLog);
            this.Controls.Add(this.ProgressBar1);
            this.Controls.Add(this.lblStatus);
            this.LanlaRo1.SetLanguageCategory(this, "DOWNLOAD_DATA_STATUS");
            this.LanlaRo1.SetLanguagePhrase(this, "DOWNLOADING_DATA");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(200, 244);
            this.Name = "frmDownload";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DOWNLOADING_DATA";
            this.Load += new System.EventHandler(frmDownload_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmDownload_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region' Public Methods '

        /// <summary>
        /// True once the worker has completed without a stop (code 9).
        /// </summary>
        public bool DownloadFinished {
            get { return downloadFinished; }
        }

        public frmDownload(XGA Instrument) {
            this.InitializeComponent();
            // The downloader is built here, but nothing runs until StartDownload.
            downloader = new XgaDownloader(Instrument);
        }

        public void frmDownload_Load(object sender, System.EventArgs e) {
            LanlaRo1.PerformTranslations();
            colEvent.Text = DraroNix.Language.Phrase("DOWNLOAD_DATA_STATUS", "EVENT");
            StartDownload();
        }

        /// <summary>
        /// Wires the worker's events and starts it.
        /// </summary>
        public void StartDownload() {
            // StartDownload must run only once per form: a second call would add each handler
            // again, and RunWorkerAsync throws InvalidOperationException while the worker is busy.
            downloader.DataDownloadWorker.ProgressChanged += new ProgressChangedEventHandler(DownloadProgressChanged);
            downloader.DataDownloadWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(DownloadCompleted);
            downloader.DataDownloadWorker.RunWorkerAsync();
        }

        #endregion

        #region' Private Methods '

        /// <summary>
        /// XgaDownloader's codes: 0 status text, 1 percent, 2 file being fetched, 3 that file's
        /// result, 9 stopped, 99 error.
        /// </summary>
        private void DownloadProgressChanged(object sender, ProgressChangedEventArgs e) {
            // ProgressPercentage carries a message code, not a percent; for code 1 the percent
            // itself arrives in UserState.
            switch (e.ProgressPercentage) {
                case 0:
                    AddLog(MessageType.Info, (string)e.UserState);
                    break;
                case 1:
                    // The value is clamped because ProgressBar.Value throws above Maximum (100
                    // unless changed); for example, 104 shows as 100.
                    ProgressBar1.Value = System.Math.Min((int)e.UserState, ProgressBar1.Maximum);
                    break;
                case 2:
                    AddLog(MessageType.Download, (string)e.UserState);
                    break;
                case 3:
                    // A row already marked ERROR by code 99 stays ERROR, even if a true result
                    // follows.
                    if (lastdownloaditem != null && lastdownloaditem.ImageKey != "ERROR") {
                        lastdownloaditem.ImageKey = (bool)e.UserState ? "OK" : "ERROR";
                    }
                    break;
                case 9:
                    // This code is reported before the worker completes, so DownloadCompleted sees
                    // the flag and leaves DownloadFinished false.
                    stopped = true;
                    AddLog(MessageType.ErrorMessage, (string)e.UserState);
                    break;
                case 99:
                    if (lastdownloaditem != null) {
                        lastdownloaditem.ImageKey = "ERROR";
                    }
                    AddLog(MessageType.ErrorMessage, (string)e.UserState);
                    break;
            }
        }

        private void DownloadCompleted(object sender, RunWorkerCompletedEventArgs e) {
            // After a stop, the button keeps its cancel text.
            if (stopped) {
                return;
            }
            downloadFinished = true;
            // With no window created, only the flag is set.
            if (this.Created) {
                this.btnDone.Text = DraroNix.Language.Phrase("DOWNLOAD_DATA_STATUS", "OPERATION_COMPLETE");
            }
        }

        private enum MessageType {
            Info,
            Download,
            ErrorMessage
        }

        /// <summary>
        /// Progress events arrive on the thread that started the worker. Before the form is created
        /// (real time) the entry is dropped; lastdownloaditem is still updated.
        /// </summary>
        private void AddLog(MessageType messageType, string text) {
            System.Windows.Forms.ListViewItem logItem = new System.Windows.Forms.ListViewItem();
            logItem.Text = text;
            if (messageType == MessageType.Info) {
                logItem.ImageKey = "INFO";
            } else if (messageType == MessageType.Download) {
                logItem.ImageKey = "DOWNLOAD";
                lastdownloaditem = logItem;
            } else {
                logItem.ImageKey = "ERROR";
            }
            // The status label follows the latest logged text, errors included.
            if (this.Created) {
                this.listLog.Items.Add(logItem);
                logItem.EnsureVisible();
                this.lblStatus.Text = text;
            }
        }

        public void Cancel_Click(object sender, System.EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Asks the worker to stop once the window goes away; it stops after the current file.
        /// </summary>
        private void frmDownload_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
            // CancelAsync only sets CancellationPending for the worker to check; the form closes
            // at once without waiting for the worker to finish.
            if (downloader.DataDownloadWorker.IsBusy) {
                downloader.DataDownloadWorker.CancelAsync();
            }
        }
        #endregion
    }

}

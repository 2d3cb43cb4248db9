/*
 * Copies an instrument's log directory into a local log folder and shows progress and an event log
 * while it runs. On load the form translates its text, then picks one of two transfer classes from
 * the instrument's preferred link and its current connection state. It subscribes its handlers to
 * that transfer's events and starts a sort-by-date directory download. Transfer events add list
 * entries and move the progress bar, and AddLog routes its list and status-label updates through
 * Invoke. lastdownloaditem ties each file's "starting" entry to its later OK or ERROR mark.
 * Closing the form cancels any transfer and saves application settings.
 */
using System.IO;
using System.Windows.Forms;

namespace MelteVel.Download {
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class frmTouchScreenDownload : System.Windows.Forms.Form, DownloadForm {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The same subfolder name is used on the instrument side (under BaseDirectory) and on the
        /// local side (under Folder).
        /// </summary>
        private const string LOG_FOLDER = "log";

        /// <summary>
        /// Local destination of the download, fixed in the constructor from the instrument's
        /// Folder.
        /// </summary>
        private string logFolder;

        internal DraroNix.LanlaRo LanlaRo1;
        internal System.Windows.Forms.Label lblStatus;
        internal System.Windows.Forms.ProgressBar ProgressBar1;
        internal System.Windows.Forms.ListView listLog;
        internal System.Windows.Forms.ImageList ImageList1;
        internal System.Windows.Forms.ColumnHeader colEvent;

        internal System.Windows.Forms.Button btnDone;
        /// <summary>
        /// TryDownload assigns this on every path, even when nothing is connected, so it is
        /// non-null after Load; handlers are attached only when a download actually starts.
        /// </summary>
        public XgaCSharp.DataTransfers.DataTransfer _dataTransfer;
        private XGA _instrument;
        /// <summary>
        /// Set only by TransferFinished; stays false if the form closes first or if no connection
        /// was found.
        /// </summary>
        private bool downloadFinished;
        /// <summary>
        /// Most recent Download-type log entry. Progress and failure handlers change its icon and
        /// text, and it is null until the first "Starting" progress event.
        /// </summary>
        private System.Windows.Forms.ListViewItem lastdownloaditem;

        //Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTouchScreenDownload));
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
            //ImageList1
            //
            this.ImageList1.Images.AddStrip((System.Drawing.Image)(resources.GetObject("ImageList1.ImageStrip")));
            this.ImageList1.Images.SetKeyName(0, "ERROR");
            this.ImageList1.Images.SetKeyName(1, global::My.Resources.Resources.frmTouchScreenDownload_AddLog_INFO);
            this.ImageList1.Images.SetKeyName(2, "DOWNLOAD");
            this.ImageList1.Images.SetKeyName(3, "OK");
            this.ImageList1.TransparentColor = System.Drawing.Color.Fuchsia;
            //
            //frmTouchScreenDownload
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(672, 383);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.listLog);
            this.Controls.Add(this.ProgressBar1);
            this.Controls.Add(this.lblStatus);
            this.Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
            this.LanlaRo1.SetLanguageCategory(this, "DOWNLOAD_DATA_STATUS");
            this.LanlaRo1.SetLanguagePhrase(this, "DOWNLOADING_DATA");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(200, 244);
            this.Name = "frmTouchScreenDownload";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DOWNLOADING_DATA";
            this.Load += new System.EventHandler(frmTouchScreenDownload_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmTouchScreenDownload_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #region' Public Methods '

        /// <summary>
        /// Lets the caller check, after the form closes, whether a transfer reported completion.
        /// </summary>
        public bool DownloadFinished {
            get { return downloadFinished; }
        }

        /// <summary>
        /// Instrument must be non-null because its Folder is read here.
        /// </summary>
        public frmTouchScreenDownload(XGA Instrument) {
            this.InitializeComponent();
            _instrument = Instrument;
            logFolder = Path.Combine(_instrument.Folder, LOG_FOLDER);
        }

        /// <summary>
        /// Translations run before the download starts, so the column header is already translated
        /// when the first log entries appear.
        /// </summary>
        public void frmTouchScreenDownload_Load(object sender, System.EventArgs e) {
            Globalization();
            TryDownload();
        }

        /// <summary>
        /// IsActiveSync decides which link is tried first and which is the fallback. Example:
        /// IsActiveSync true, ActiveSync not connected, RPC connected gives an RPC transfer. If
        /// neither link is connected, an error is logged and an RPC transfer object is still
        /// created, with no events attached and no download, so FormClosing finds a non-null
        /// object.
        /// </summary>
        public void TryDownload() {
            if (_instrument.IsActiveSync) {
                if (_instrument.ActiveSyncConnected) {
                    this.AddLog(MessageType.Info, Phrases.Instance.Downloading_with_ActiveSync);
                    _dataTransfer = new XgaCSharp.DataTransfers.RapiDataTransfer();
                    StartFirstDownload();
                } else if (_instrument.RpcConnected) {
                    this.AddLog(MessageType.Info, Phrases.Instance.Downloading_with_RPC);
                    _dataTransfer = new XgaCSharp.DataTransfers.RpcDataTransfer(_instrument.IPAddress);
                    StartFirstDownload();
                } else {
                    this.AddLog(MessageType.ErrorMessage, Phrases.Instance.Must_be_connected_via_RPC_or_ActiveSync_before_download_);
                    _dataTransfer = new XgaCSharp.DataTransfers.RpcDataTransfer(_instrument.IPAddress);
                }
            } else {
                if (_instrument.RpcConnected) {
                    this.AddLog(MessageType.Info, Phrases.Instance.Downloading_with_RPC);
                    _dataTransfer = new XgaCSharp.DataTransfers.RpcDataTransfer(_instrument.IPAddress);
                    StartFirstDownload();
                } else if (_instrument.ActiveSyncConnected) {
                    this.AddLog(MessageType.Info, Phrases.Instance.Downloading_with_ActiveSync);
                    _dataTransfer = new XgaCSharp.DataTransfers.RapiDataTransfer();
                    StartFirstDownload();
                } else {
                    this.AddLog(MessageType.ErrorMessage, Phrases.Instance.Must_be_connected_via_RPC_or_ActiveSync_before_download_);
                    _dataTransfer = new XgaCSharp.DataTransfers.RpcDataTransfer(_instrument.IPAddress);
                }
            }
        }

        /// <summary>
        /// PerformTranslations handles the controls registered in InitializeComponent; the column
        /// header is looked up separately here.
        /// </summary>
        private void Globalization() {
            LanlaRo1.PerformTranslations();
            colEvent.Text = DraroNix.Language.Phrase("DOWNLOAD_DATA_STATUS", "EVENT");
        }

        #endregion

        #region' Private Methods '

        /// <summary>
        /// Handlers are attached before the download begins so that events raised by it reach this
        /// form.
        /// </summary>
        private void StartFirstDownload() {
            SetEvents();
            StartDownload();
        }

        private void StartDownload() {
            // Source is the instrument's BaseDirectory plus the log subfolder; destination is the
            // local logFolder.
            _dataTransfer.DownloadFromDirectory_SortByDate(Path.Combine(_instrument.BaseDirectory, LOG_FOLDER), logFolder, true);
        }

        /// <summary>
        /// Called once for each new transfer object, from StartFirstDownload.
        /// </summary>
        private void SetEvents() {
            _dataTransfer.ConnectionTriedEvent += new XgaCSharp.DataTransfers.ConnectionTriedEventHandler(ConnectionTried);
            _dataTransfer.DeviceNotFoundEvent += new XgaCSharp.DataTransfers.DeviceNotFoundEventHandler(DeviceNotFound);
            _dataTransfer.DirectoryNotFoundEvent += new XgaCSharp.DataTransfers.DirectoryNotFoundEventHandler(DirectoryNotFound);
            _dataTransfer.DisconnectedEvent += new XgaCSharp.DataTransfers.DisconnectedEventHandler(Disconnected);
            _dataTransfer.CheckedFileExistsEvent += new XgaCSharp.DataTransfers.CheckedFileExistsEventHandler(FileNotFound);
            _dataTransfer.TransferFinishedEvent += new XgaCSharp.DataTransfers.TransferFinishedEventHandler(TransferFinished);
            _dataTransfer.TransferProgressChangedEvent += new XgaCSharp.DataTransfers.TransferProgressChangedEventHandler(TransferProgressChanged);
            _dataTransfer.UnsuccessfulTransactionEvent += new XgaCSharp.DataTransfers.UnsuccessfulTransactionEventHandler(UnsuccessfulTransaction);
            _dataTransfer.GettingFileDescriptionsEvent += new XgaCSharp.DataTransfers.GettingFileDescriptionsEventHandler(GettingFileDescriptions);
        }

        public void GettingFileDescriptions(object sender, System.EventArgs e) {
            this.AddLog(MessageType.Info, Phrases.Instance.Getting_file_descriptions);
        }

        /// <summary>
        /// A working connection is logged as Info, a failed one as an error.
        /// </summary>
        public void ConnectionTried(object sender, XgaCSharp.DataTransfers.ConnectionTriedEventArgs e) {
            if (e.connectionWorked) {
                this.AddLog(MessageType.Info, DraroNix.Language.Phrase("DOWNLOAD_DATA_STATUS", "CONNECTED"));
            } else {
                this.AddLog(MessageType.ErrorMessage, DraroNix.Language.Phrase("DOWNLOAD_DATA_STATUS", "COULD_NOT_CONNECT"));
            }
        }

        public void DeviceNotFound(object sender, System.EventArgs e) {
            this.AddLog(MessageType.ErrorMessage, Phrases.Instance.Device_not_found);
        }

        public void DirectoryNotFound(object sender, XgaCSharp.DataTransfers.DirectoryNotFoundEventArgs e) {
            AddLog(MessageType.ErrorMessage, Phrases.Instance.could_not_find_directory__ + e.missingDirectory);
        }

        /// <summary>
        /// Logs the loss and cancels the current transfer.
        /// </summary>
        public void Disconnected(object sender, System.EventArgs e) {
            this.AddLog(MessageType.ErrorMessage, Phrases.Instance.The_Device_is_Disconnected);
            if ((_dataTransfer != null)) {
                _dataTransfer.CancelTransfer();
            }
        }

        /// <summary>
        /// Handles both outcomes of the file-exists check: a found file is logged as Info, a
        /// missing one as an error.
        /// </summary>
        public void FileNotFound(object sender, XgaCSharp.DataTransfers.CheckedFileExistsEventArgs e) {
            if (e.exists) {
                AddLog(MessageType.Info, Phrases.Instance.found_file__ + e.file);
            } else {
                AddLog(MessageType.ErrorMessage, Phrases.Instance.could_not_find_file__ + e.file);
            }
        }

        /// <summary>
        /// The flag is set before the button changes. Invoke runs the caption change on the UI
        /// thread, and the button still closes the form through Cancel_Click.
        /// </summary>
        public void TransferFinished(object sender, System.EventArgs e) {
            AddLog(MessageType.Info, Phrases.Instance.DownloadFinished);
            downloadFinished = true;
            if (this.Created) {
                Invoke(new MethodInvoker(delegate() { this.btnDone.Text = DraroNix.Language.Phrase("DOWNLOAD_DATA_STATUS", "OPERATION_COMPLETE"); }));
            }
        }

        /// <summary>
        /// The bar's range is the size of the file list and its value is the count already
        /// transferred; for example, 3 of 10 files gives Maximum 10 and Value 3. A "Starting" event
        /// logs a Download entry, which becomes lastdownloaditem, and any other state marks that
        /// entry OK.
        /// </summary>
        public void TransferProgressChanged(object sender, XgaCSharp.DataTransfers.TransferProgressChangedEventArgs e) {
            ProgressBar1.Maximum = e.filesToTransfer.Count;
            ProgressBar1.Value = e.numFilesTransfered;
            if (e.startingOrFinished == XgaCSharp.DataTransfers.TransferStartingOrFinished.Starting) {
                AddLog(MessageType.Download, e.currentFile);
            } else {
                lastdownloaditem.ImageKey = "OK";
            }
        }

        /// <summary>
        /// Transfer events are posted to the UI thread; a call from any other thread is re-run on
        /// the UI thread and this call returns.
        /// </summary>
        public void UnsuccessfulTransaction(object sender, XgaCSharp.DataTransfers.UnsuccessfulTransactionEventArgs e) {
            if (this.InvokeRequired) {
                UnsuccessfulTransactionDelegate d = new UnsuccessfulTransactionDelegate(UnsuccessfulTransaction);
                this.Invoke(d, sender, e);
                return;
            }
            // Marks the latest downloading entry as failed and replaces its text with the failure
            // phrase plus the failed file name.
            lastdownloaditem.ImageKey = "ERROR";
            lastdownloaditem.Text = Phrases.Instance.Transaction_Unsuccessful__ + e.UnsuccessfulFile;
        }

        /// <summary>
        /// Matches UnsuccessfulTransaction's signature so the handler can re-invoke itself on the
        /// UI thread.
        /// </summary>
        private delegate void UnsuccessfulTransactionDelegate(object sender, XgaCSharp.DataTransfers.UnsuccessfulTransactionEventArgs e);

        /// <summary>
        /// AddLog maps each value to an ImageList key: Info to INFO, Download to DOWNLOAD,
        /// ErrorMessage to ERROR.
        /// </summary>
        private enum MessageType {
            Info,
            Download,
            ErrorMessage
        }

        /// <summary>
        /// The item is built before Created is checked, so a Download item becomes lastdownloaditem
        /// even when it is never added. If the form's handle does not exist yet, the message
        /// reaches neither the list nor the status label. Otherwise three separate Invoke calls add
        /// the item, scroll to it and set the status text, each one waiting for the UI thread.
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
            if (this.Created) {
                this.Invoke(new MethodInvoker(delegate() {
                    this.listLog.Items.Add(logItem);
                }));
                this.Invoke(new MethodInvoker(delegate() {
                    this.EnsureLogItemVisible(logItem);
                }));
                this.Invoke(new MethodInvoker(delegate() {
                    this.lblStatus.Text = text;
                }));
            }
        }

        /// <summary>
        /// Scrolls the list so that the newest entry is visible.
        /// </summary>
        private void EnsureLogItemVisible(System.Windows.Forms.ListViewItem logItem) {
            logItem.EnsureVisible();
        }

        /// <summary>
        /// Both the CANCEL caption and the later completion caption simply close the form;
        /// FormClosing then cancels any running transfer.
        /// </summary>
        public void Cancel_Click(object sender, System.EventArgs e) {
            this.Close();
        }
        #endregion

        /// <summary>
        /// Cancels the transfer object if one exists, including the idle one created when no link
        /// was connected, then saves application settings.
        /// </summary>
        private void frmTouchScreenDownload_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
            if ((_dataTransfer != null)) {
                _dataTransfer.CancelTransfer();
            }
            global::My.Settings.Default.Save();
        }
    }

}

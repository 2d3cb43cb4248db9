/*
 * Runs file transfers between a local folder and a remote device on a background thread, leaving
 * the actual protocol to subclasses through the abstract methods. A public Download or Upload call
 * records paths and options in instance fields, then Work starts an STA thread running
 * bgTransfer_DoWork, which checks the connection, transfers each file in turn and always ends with
 * Disconnect and a TransferFinished report. Every notification goes through ReportProgress as an
 * Events code plus an argument object, and bgTransfer_ProgressChanged turns that code back into
 * the matching public event. Apart from UploadFileReturnBool, the public transfer calls return
 * before any file moves, so callers learn of results only through these events.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.ComponentModel;
using XgaCSharp.BELLATIXClasses;

namespace XgaCSharp.DataTransfers
{
    /// <summary>
    /// Derived classes implement the abstract members below, while this base class owns the
    /// threading, the order of checks and the event dispatch.
    /// </summary>
    public abstract class DataTransfer
    {
        #region Declarations

        /// <summary>
        /// Result of one DownloadFile or UploadFile call; TransferSuccessful alone decides whether
        /// the per-file Finished report or an UnsuccessfulTransaction report is sent.
        /// </summary>
        protected struct TransferInfo
        {
            public bool TransferSuccessful;
            public TransferInfo(bool transferSuccessful)
            {
                TransferSuccessful = transferSuccessful;
            }
        }

        /// <summary>
        /// Returned by GetNumBytesInRemoteFile: FilePresent decides whether BytesInFile is added to
        /// _bytesToTransfer and whether CheckedFileExists reports true.
        /// </summary>
        protected struct FileByteInfo
        {
            public bool FilePresent;
            public Int64 BytesInFile;

            public FileByteInfo(bool filePresent, Int64 bytesInFile)
            {
                FilePresent = filePresent;
                BytesInFile = bytesInFile;
            }
        }

        /// <summary>
        /// Same shape as a BackgroundWorker progress handler, so a ProgressChangedEventArgs can
        /// carry an Events code and its argument object.
        /// </summary>
        public delegate void WorkerReportsProgressEventHandler(object sender, ProgressChangedEventArgs e);
        /// <summary>
        /// The filesToMove List will hold the file names with full paths (TransferDirection is Upload)
        /// or full device paths i.e. /Storage Card/log/logs.db00 (TransferDirection is Download)
        /// </summary>
        private List<String> _filesToMove;
        /// <summary>
        /// Local destination folder for downloads, remote destination folder for uploads; set by
        /// InitializeTransfer before the worker starts.
        /// </summary>
        private string _fileDestination = "";
        
        /// <summary>
        /// Remote directory given to DownloadFromDirectory; the download's file list itself comes
        /// from downloadPaths.
        /// </summary>
        private string _sourceDirectory = "";

        //64-bit, allows us to handle larger file sizes
        private Int64 _bytesToTransfer = new Int64();
        /// <summary>
        /// Passed unchanged to every DownloadFile or UploadFile call of the current transfer.
        /// </summary>
        private Boolean _overwrite;
        /// <summary>
        /// Chooses between StartDownload and StartUpload in bgTransfer_DoWork; each public Download
        /// or Upload sets it before Work runs.
        /// </summary>
        private TransferDirection _transferDirection = TransferDirection.Download;
        /// <summary>
        /// Read by StartDownload and StartUpload before each file; Work resets it to false at the
        /// start of every transfer, so a cancel issued before a transfer begins has no effect on
        /// it.
        /// </summary>
        private Boolean _cancelMe = false;

        /// <summary>
        /// Holds the operation that ReportProgress posts every notification through; created once
        /// with the instance and reused by all its transfers.
        /// </summary>
        private AsyncStateData asyncData = new AsyncStateData("");
        /// <summary>
        /// Built by the Download methods and read on the worker thread; the Upload methods leave it
        /// as it was.
        /// </summary>
        private DownloadPaths downloadPaths;

        #endregion Declarations

        #region Events
        /// <summary>
        /// Event indicated connection method tried and whether it was successful.
        /// Contains ConnectionTriedEventArgs.ConnectionSuccessful (the result of the connection), but nothing more
        /// </summary>
        public event ConnectionTriedEventHandler ConnectionTriedEvent;

        /// <summary>
        /// Event indicated that the Disconnect method was called
        /// </summary>
        public event DisconnectedEventHandler DisconnectedEvent;

        /// <summary>
        /// Event indicated that a method that transfers a single file was called and failed
        /// </summary>
        public event UnsuccessfulTransactionEventHandler UnsuccessfulTransactionEvent;

        /// <summary>
        /// Event indicated that a Check for file existence was made and whether it exists or not
        /// </summary>
        public event CheckedFileExistsEventHandler CheckedFileExistsEvent;

        /// <summary>
        /// Event indicated that the directory to hold downloaded files was not found
        /// </summary>
        public event DirectoryNotFoundEventHandler DirectoryNotFoundEvent;

        /// <summary>
        /// Event indicated that the transfer is finished
        /// </summary>
        public event TransferFinishedEventHandler TransferFinishedEvent;

        /// <summary>
        /// Event indicated that the device was not found so we could not connect to it
        /// </summary>
        public event DeviceNotFoundEventHandler DeviceNotFoundEvent;

        /// <summary>
        /// Event indicates progress of file transfer
        /// </summary>
        public event TransferProgressChangedEventHandler TransferProgressChangedEvent;

        /// <summary>
        /// Event indicates that the file descriptions of the files to transfer are being retrieved
        /// </summary>
        public event GettingFileDescriptionsEventHandler GettingFileDescriptionsEvent;

        /// <summary>
        /// Each member's integer value travels as ProgressChangedEventArgs.ProgressPercentage
        /// (ConnectionTried is 0, GettingFileDescriptionsEvent is 8) and is cast back in
        /// bgTransfer_ProgressChanged, so both sides must use this same enum.
        /// </summary>
        private enum Events
        {
            ConnectionTried,
            Disconnected,
            UnsuccessfulTransaction,
            CheckedFileExists,
            DirectoryNotFound,
            TransferFinished,
            DeviceNotFound,
            TransferProgressChanged,
            GettingFileDescriptionsEvent
        }
        /// <summary>
        /// An event used to indicate progress reporting, contains ConnectionTriedEventArgs,
        /// DisConnectedEventArgs, UnsuccessfulTransactionEventArgs, CheckedFileExistsEventArgs,
        /// DirectoryNotFoundEventArgs, TransferFinishedEventArgs, or DeviceNotFoundEventArgs
        /// as defined in the DataTransfers namespace.
        /// </summary>
        private event WorkerReportsProgressEventHandler WorkerReportsProgressEvent;
        //This delegate defines the type for DoWork, can be used as a progress reporting delegate
        private delegate void WorkDelegate(object sender, DoWorkEventArgs e);

        //A delegate is an object that stores a list of methods, an Invoke method is built-in,
        //when invoke is called it runs all of the methods stored in the delegate object
        //Note that SendOrPostCallback is a built-in type
        private SendOrPostCallback workerCompletedDelegate;
        /// <summary>
        /// The callback ReportProgress posts; it raises WorkerReportsProgressEvent with the posted
        /// ProgressChangedEventArgs.
        /// </summary>
        private SendOrPostCallback workerReportProgressDelegate;

        #endregion Events

        #region Constructor
        /// <summary>
        /// Subscribing bgTransfer_ProgressChanged here completes the chain from ReportProgress
        /// through workerReportProgressDelegate and WorkerReportsProgressEvent to the public
        /// events.
        /// </summary>
        public DataTransfer()
        {
            // Casts the posted object to EventArgs and raises TransferFinishedEvent only when it
            // has subscribers.
            workerCompletedDelegate = delegate(object evt) { if (TransferFinishedEvent != null) TransferFinishedEvent(this, (EventArgs)evt); };
            WorkerReportsProgressEvent += bgTransfer_ProgressChanged;
            workerReportProgressDelegate = delegate(object evt) { if (WorkerReportsProgressEvent != null) WorkerReportsProgressEvent(this, (ProgressChangedEventArgs)evt); };
        }
        #endregion Constructor

        #region Public Methods for Downloads

        /// <summary>
        /// Overloads without an overwrite argument pass false, so DownloadFile is called with
        /// overwrite off.
        /// </summary>
        public void Download(List<string> remoteSourceFileList, string localDestinationFolder)
        {
            Download(remoteSourceFileList, localDestinationFolder, false);
        }

        public void Download(List<string> remoteSourceFileList, string localDestinationFolder, bool overwrite)
        {
            // The paths are captured in a DownloadPaths object; the worker later asks it for a map
            // from local folder to remote files.
            downloadPaths = new DownloadPaths(remoteSourceFileList, localDestinationFolder);
            _transferDirection = TransferDirection.Download;
            _overwrite = overwrite;
            InitializeTransfer(remoteSourceFileList, localDestinationFolder);
        }
        public void Download(string remoteSourceFile, string localDestinationFolder)
        {
            Download(remoteSourceFile, localDestinationFolder, false);
        }

        /// <summary>
        /// Wraps the single remote path in a one-element list so it follows the same route as a
        /// list download.
        /// </summary>
        public void Download(string remoteSourceFile, string localDestinationFolder, bool overwrite)
        {
            List<string> singleFileList = new List<string>();
            singleFileList.Add(remoteSourceFile);
            Download(singleFileList, localDestinationFolder, overwrite);
        }
        
        public void DownloadFromDirectory(string sourceDirectory, string localDestinationFolder)
        {
            DownloadFromDirectory(sourceDirectory, localDestinationFolder, false);
        }

        public void DownloadFromDirectory(string sourceDirectory, string localDestinationFolder, bool overwrite)
        {
            // Unlike the list overload, DownloadPaths also receives this instance with the source
            // directory; the file list is only built when the worker calls GetDownloadDictionary.
            downloadPaths = new DownloadPaths(this, sourceDirectory, localDestinationFolder);
            _transferDirection = TransferDirection.Download;
            _overwrite = overwrite;
            InitializeTransfer(sourceDirectory, localDestinationFolder);
        }

        public void DownloadFromDirectory_SortByDate(string sourceDirectory, string localDestinationFolder)
        {
            DownloadFromDirectory_SortByDate(sourceDirectory, localDestinationFolder, false);
        }

        public void DownloadFromDirectory_SortByDate(string sourceDirectory, string localDestinationFolder, bool overwrite)
        {
            // Same as DownloadFromDirectory except that DownloadPaths receives true as its extra
            // argument.
            downloadPaths = new DownloadPaths(this, sourceDirectory, localDestinationFolder, true);
            _transferDirection = TransferDirection.Download;
            _overwrite = overwrite;
            InitializeTransfer(sourceDirectory, localDestinationFolder);
        }

        #endregion Public Methods for Downloads

        #region Public Method for Uploads

        /// <summary>
        /// Without an overwrite argument an upload never overwrites.
        /// </summary>
        public void Upload(string RemoteDestinationFolder, List<string> LocalSourceFileList)
        {
            _transferDirection = TransferDirection.Upload;
            _overwrite = false;
            InitializeTransfer(LocalSourceFileList, RemoteDestinationFolder);
        }

        public void Upload(string RemoteDestinationFolder, List<string> LocalSourceFileList, bool overwrite)
        {
            _transferDirection = TransferDirection.Upload;
            _overwrite = overwrite;
            InitializeTransfer(LocalSourceFileList, RemoteDestinationFolder);
        }

        /// <summary>
        /// Runs on the caller's thread and raises no events: it checks TryConnection, then uploads
        /// one file with overwrite forced to true. remoteFolder goes to UploadFile as given,
        /// whereas StartUpload first appends the file name.
        /// </summary>
        public Boolean UploadFileReturnBool(string localFile, string remoteFolder)
        {
            if (TryConnection() == false)
                return false;
            return UploadFile(localFile, remoteFolder, true).TransferSuccessful;
        }
        #endregion Public Method for Uploads 

        #region Other Public Methods

        public void CancelTransfer()
        {
            // Checked only between files, so the file in progress still finishes; the next transfer
            // clears it.
            _cancelMe = true;
        }

        /// <summary>
        /// Calls GetListFileDescription directly on the caller's thread, outside any transfer.
        /// </summary>
        public List<FileName> GetFileDescriptions(string remoteDirectory)
        {
            return GetListFileDescription(remoteDirectory);
        }


        #endregion Other Public Methods

        #region Abstract Methods

        /// <summary>
        /// The worker thread calls CheckDevicePresent and then TryConnection before any file,
        /// DownloadFile or UploadFile once per file, TryConnection again after each failed file,
        /// and Disconnect once at the end.
        /// </summary>
        protected abstract List<FileName> GetListFileDescription(string remoteDirectory);
        protected abstract FileByteInfo GetNumBytesInRemoteFile(string file);
        protected abstract void Disconnect();
        protected abstract Boolean CheckUploadDirectoryExists(string destinationFolder);
        protected abstract Boolean TryConnection();
        protected abstract Boolean CheckDevicePresent();
        protected abstract TransferInfo DownloadFile(string localDestination, string remoteFile, bool overwrite);
        protected abstract TransferInfo UploadFile(string localFile, string remoteFolder, bool overwrite);

        #endregion Abstract Methods

        #region Private Methods

        /// <summary>
        /// Used for list downloads and for uploads; sets _filesToMove and the destination, then
        /// starts the worker.
        /// </summary>
        private void InitializeTransfer(List<string> fileList, string directory)
        {
            _filesToMove = fileList;
            _fileDestination = directory;
            Work();
        }

         /// <summary>
         /// Used for directory downloads; _filesToMove is left as it was, since StartDownload reads
         /// downloadPaths instead.
         /// </summary>
         private void InitializeTransfer(String sourceDirectory, string destinationDirectory)
        {
            _sourceDirectory = sourceDirectory;
            _fileDestination = destinationDirectory;
            Work();
        }

        /// <summary>
        /// Starts a new thread for each transfer and returns at once. The worker reads the fields
        /// set just before, so an instance runs one transfer at a time; starting another before
        /// TransferFinishedEvent changes fields the running thread still reads.
        /// </summary>
        private void Work()
        {
            _cancelMe = false;
            ThreadStart ts1Start = new ThreadStart(bgTransfer_DoWork);
            Thread thread1 = new Thread(ts1Start);
            // SetApartmentState has to be called before Start, so the worker runs in a
            // single-threaded apartment from its first instruction.
            thread1.SetApartmentState(ApartmentState.STA);
            //Start new thread, executing the background transfer method in a separate thread.
            thread1.Start();
        }

        /// <summary>
        /// Packs the Events code into ProgressPercentage and args into UserState, and posts them
        /// rather than raising the public events directly on the worker thread.
        /// </summary>
        private void ReportProgress(Events eventType, object args)
        {
            asyncData.asyncOperation.Post(workerReportProgressDelegate, new ProgressChangedEventArgs((int)eventType, args));
        }

        /// <summary>
        /// Stops at the first failed step: an absent device reports DeviceNotFound without a
        /// connection attempt, a failed TryConnection reports ConnectionTried(false), and only when
        /// both pass does it report ConnectionTried(true) and return true.
        /// </summary>
        private Boolean CheckConnection()
        {
            // CheckInputsValid returns true unconditionally, so this branch always continues.
            if(CheckInputsValid())
             {
                if (CheckDevicePresent())
                {
                     if (TryConnection())
                    {
                        ReportProgress(Events.ConnectionTried, new ConnectionTriedEventArgs(true));
                    }
                     else
                    {
                        ReportProgress(Events.ConnectionTried, new ConnectionTriedEventArgs(false));
                        return false;
                    }
                     return true;
                }
                else
                {
                    ReportProgress(Events.DeviceNotFound, new EventArgs());
                    return false;
                 }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Requires _fileDestination to exist and _filesToMove to be non-null. Empty entries are
        /// skipped, every other entry gets one CheckedFileExists report, and only present files add
        /// to the total; entries of 100 and 250 bytes plus one missing file give _bytesToTransfer =
        /// 350. Returns true whenever it doesn't throw.
        /// </summary>
        private Boolean CheckDownloadFilesPresent()
        {
            if (Directory.Exists(_fileDestination))
            {
                // Reset so the total is computed afresh on each call.
                _bytesToTransfer = 0;
                foreach (string s in _filesToMove)
                {
                    if (s.Equals("") == false)
                    {
                        FileByteInfo info = GetNumBytesInRemoteFile(s);
                        if (info.FilePresent)
                        {
                            _bytesToTransfer += info.BytesInFile;
                            ReportProgress(Events.CheckedFileExists, new CheckedFileExistsEventArgs(true, s));
                        }
                        else
                        {
                            ReportProgress(Events.CheckedFileExists, new CheckedFileExistsEventArgs(false, s));
                        }
                    }
                }
            }
            else
            {
                // A missing destination folder is raised as an exception, not returned as false.
                throw new Exception(_fileDestination + " directory does not exist");
            }
            return true;
        }

        /// <summary>
        /// Throws at the first local file that doesn't exist, before asking the device anything;
        /// otherwise adds each file's length to _bytesToTransfer, then returns false with a
        /// DirectoryNotFound report when the remote folder is missing.
        /// </summary>
        private Boolean CheckUploadFilesPresent()
        {
            //Check to make sure files exist in the filesToMove list
            foreach (String localFile in _filesToMove)
            {
                if (File.Exists(localFile) == false)
                {
                    throw new Exception(localFile + "file does not exist");
                }
                FileInfo fileInfo = new FileInfo(localFile);
                _bytesToTransfer += fileInfo.Length;
            }
            //Check to see if device has the remote directory in which to store these files
            if (CheckUploadDirectoryExists(_fileDestination) == false)
            {
                ReportProgress(Events.DirectoryNotFound, new DirectoryNotFoundEventArgs(_fileDestination));
                return false;
            }
            else
            {
                return true;
            }
        }

        private Boolean CheckInputsValid()
        {
            return true;
        }

        #endregion Private Methods

        #region Event Handlers/ Thread Execution methods
        /// <summary>
        /// CoreTransferMethod
        /// </summary>
        private void bgTransfer_DoWork()
        {
            // The Disconnect and finished report below happen whether or not the connection
            // succeeded, and after an exception in the transfer too.
            try
            {
                // When CheckConnection returns false no file is transferred and execution goes
                // straight to the completion step.
                if (CheckConnection())
                {
                    if (_transferDirection == TransferDirection.Download)
                    {
                        // Reported before GetDownloadDictionary builds the folder-to-files map on
                        // this thread.
                        ReportProgress(Events.GettingFileDescriptionsEvent, new EventArgs());
                         Dictionary<string, List<string>> downloadDictionary= downloadPaths.GetDownloadDictionary();
                        StartDownload(downloadDictionary);
                    }
                    else
                        StartUpload();
                }
            }
            catch (Exception ex)
            {
                // An exception ends the transfer and is only written to the console; listeners get
                // no failure event, only the TransferFinished report that follows.
                Console.WriteLine(ex);
            }
            bgTransfer_RunWorkerCompleted();
        }

        /// <summary>
        /// Replaces _filesToMove with the FullPath of every entry GetFileDescriptions returns for
        /// _sourceDirectory, reporting GettingFileDescriptionsEvent first.
        /// </summary>
        private void SetFilesToMoveFromSourceDirectory()
        {
            ReportProgress(Events.GettingFileDescriptionsEvent, new EventArgs());
            this._filesToMove = new List<string>();
            List<FileName> fileDescriptionList = this.GetFileDescriptions(_sourceDirectory);
            foreach (FileName fileDescription in fileDescriptionList)
            {
                _filesToMove.Add(fileDescription.FullPath);
            }
        }
        
        private void bgTransfer_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Recovers the Events code from ProgressPercentage; each case casts UserState to the
            // args type its sender used, so a mismatched type throws InvalidCastException here.
            Events eventType = (Events)e.ProgressPercentage;
            //Call appropriate event based upon event message passed in dataserialization object
            switch (eventType)
            {
                case Events.ConnectionTried:
                    // Each case raises its event only when it has subscribers; otherwise the
                    // notification is dropped.
                    if (ConnectionTriedEvent != null)
                        ConnectionTriedEvent(this, (ConnectionTriedEventArgs)e.UserState);
                        break;
                case Events.DeviceNotFound:
                    if (DeviceNotFoundEvent != null)
                        DeviceNotFoundEvent(this, (EventArgs)e.UserState);
                        break;
                    case Events.DirectoryNotFound:
                    if (DirectoryNotFoundEvent != null)
                        DirectoryNotFoundEvent(this, (DirectoryNotFoundEventArgs)e.UserState);
                        break;
                    case Events.Disconnected:
                    if (DisconnectedEvent != null)
                        DisconnectedEvent(this, (EventArgs)e.UserState);
                        break;
                case Events.CheckedFileExists:
                    if (CheckedFileExistsEvent != null)
                        CheckedFileExistsEvent(this, (CheckedFileExistsEventArgs)e.UserState);
                        break;
                case Events.TransferFinished:
                    if (TransferFinishedEvent != null)
                        TransferFinishedEvent(this, (EventArgs)e.UserState);
                        break;
                case Events.TransferProgressChanged:
                    if (TransferProgressChangedEvent != null)
                        TransferProgressChangedEvent(this, (TransferProgressChangedEventArgs)e.UserState);
                        break;
                case Events.UnsuccessfulTransaction:
                    if (UnsuccessfulTransactionEvent != null)
                         UnsuccessfulTransactionEvent(this, (UnsuccessfulTransactionEventArgs)e.UserState);
                    break;
                case Events.GettingFileDescriptionsEvent:
                    // This case passes the ProgressChangedEventArgs itself rather than its
                    // UserState.
                    if (GettingFileDescriptionsEvent != null)
                        GettingFileDescriptionsEvent(this, e);
                        break;
            }
        }

        /// <summary>
        /// Method that is called after core transfer is finished
        /// </summary>
        private void bgTransfer_RunWorkerCompleted()
        {
            // Disconnect runs before TransferFinished is reported, so listeners see the finish
            // only after the subclass has disconnected.
            Disconnect();
            ReportProgress(Events.TransferFinished, new EventArgs());
        }

        /// <summary>
        /// Takes the map from local folder to remote files, may add one entry for an extra file,
        /// then downloads folder by folder.
        /// </summary>
        private void StartDownload(Dictionary<string, List<string>> downloadDictionary)
        {
            List<string> cacheFileList = new List<string>();
            string localDestinationKey = "";
            string cachePath="";
            int index = 0;
            if(downloadDictionary.Count > 0)
            { 
                foreach (string key in downloadDictionary.Keys)
                {
                    // The first destination key ending in a separator and "log" marks where the extra
                    // database file is placed, in that folder's parent.
                    index = key.LastIndexOf(Path.DirectorySeparatorChar + "log");
                    if (index > 0)
                    {
                        cachePath = key;
                        localDestinationKey = key.Substring(0, index);
                        break;
                    }
                }
                if(cachePath.Length > 0)
                {
                    // With remote files listed, the extra file is placed beside the first remote
                    // file's log folder: \Storage Card\log\logs.db00 is cut at 13, giving \Storage
                    // Card\bellatix3510.sdf, and the list stays empty if no separator-plus-log is
                    // found after position 0. With an empty list the fixed \Storage Card\AutoRun
                    // folder is used.
                    if (downloadDictionary[cachePath].Count > 0)
                    {
                        index = downloadDictionary[cachePath][0].LastIndexOf(Path.DirectorySeparatorChar + "log");
                        if(index > 0)
                            cacheFileList.Add(Path.Combine(downloadDictionary[cachePath][0].Substring(0, index), "bellatix3510.sdf"));
                    }
                    else
                        cacheFileList.Add(Path.Combine(@"\Storage Card\AutoRun", "bellatix3510.sdf"));
                    // Dictionary.Add throws ArgumentException if the parent folder is already a
                    // key; bgTransfer_DoWork then catches it and nothing is downloaded. The add
                    // comes after the key loop has exited, so the dictionary isn't changed while
                    // it is being enumerated.
                    downloadDictionary.Add(localDestinationKey, cacheFileList);                
                }
            }            

            foreach (string localDirectory in downloadDictionary.Keys)
            {
                // i counts successful downloads within this folder's list only and restarts at 0
                // for the next folder.
                int i = 0;
                List<string> fileList = downloadDictionary[localDirectory];
                foreach (string RemoteFileName in fileList)
                {
                    // Cancel is checked before each file; once set, the loops keep iterating but
                    // skip every remaining file.
                    if (_cancelMe == false)
                    {
                        // Entries containing neither a backslash nor a slash are skipped with no
                        // report.
                        if (RemoteFileName.Contains("\\") || RemoteFileName.Contains("/"))
                        {
                            string localDestination = Path.Combine(localDirectory, Path.GetFileName(RemoteFileName));
                            string sourceFile = RemoteFileName;
                            ReportProgress(Events.TransferProgressChanged, new TransferProgressChangedEventArgs(sourceFile, _transferDirection, fileList, i, TransferStartingOrFinished.Starting));
                            TransferInfo transferInfo = DownloadFile(localDestination, RemoteFileName, _overwrite);
                            if (transferInfo.TransferSuccessful)
                            {
                                // Finished carries the count including this file, while Starting
                                // carried the count before it.
                                i += 1;
                                ReportProgress(Events.TransferProgressChanged, new TransferProgressChangedEventArgs(sourceFile, _transferDirection, fileList, i, TransferStartingOrFinished.Finished));
                            }
                            else
                            {
                                ReportProgress(Events.UnsuccessfulTransaction, new UnsuccessfulTransactionEventArgs(RemoteFileName));
                                // A failed file doesn't stop the loop: TryConnection probes the
                                // link, Disconnected is reported if it fails, and later files are
                                // still attempted.
                                if (TryConnection() == false)
                                    ReportProgress(Events.Disconnected, new EventArgs());
                            }
                        }
                    }
                }//End of local directory foreach
            }
        }

        private void StartUpload()
        {
            // A running total of the files uploaded so far.
            int copiedCount = 0;
            // Iterates _filesToMove as set by Upload; a file is attempted only while _cancelMe is
            // false and its path contains DirectorySeparatorChar, otherwise it is skipped
            // silently.
            foreach (string localFile in _filesToMove)
            {
                if ((_cancelMe == false) && localFile.Contains(Path.DirectorySeparatorChar.ToString()))
                {
                    // remoteFolder holds the destination folder joined with the local file name:
                    // C:\in\a.txt sent to \Storage Card gives \Storage Card\a.txt.
                    string remoteFolder = Path.Combine(_fileDestination, localFile.Substring(localFile.LastIndexOf(Path.DirectorySeparatorChar) + 1));
                    string sourceFile = localFile;
                    ReportProgress(Events.TransferProgressChanged, new TransferProgressChangedEventArgs(sourceFile, _transferDirection, _filesToMove, copiedCount, TransferStartingOrFinished.Starting));
                    TransferInfo transferInfo = UploadFile(localFile, remoteFolder, _overwrite);
                    if (transferInfo.TransferSuccessful)
                    {
                        copiedCount += 1;
                        ReportProgress(Events.TransferProgressChanged, new TransferProgressChangedEventArgs(sourceFile, _transferDirection, _filesToMove, copiedCount, TransferStartingOrFinished.Finished));
                    }
                    else
                    {
                        // As in StartDownload, the failure is reported, the connection is probed,
                        // and the loop moves on to the next file.
                        ReportProgress(Events.UnsuccessfulTransaction, new UnsuccessfulTransactionEventArgs(localFile));
                        if (TryConnection() == false)
                            ReportProgress(Events.Disconnected, new EventArgs());
                    }
                }
            }
        }

        #endregion Event Handlers / Thread Execution methods
    }
}

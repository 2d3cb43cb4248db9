/*
 * Copies selected files from an instrument's FTP server into the instrument's local folder,
 * running on the public DataDownloadWorker once a caller starts it. DoWork first tests the
 * connection, retrying with empty credentials on a "Not logged in" error. It then lists the flash
 * directory, each log directory inside it and, on a BELLATIX, the A drive, into one dictionary.
 * GetFilesToDownload reads that dictionary and picks survey.txt, template.txt, options.txt and
 * datalog files whose local copy FileIsNeeded judges stale; after each download the remote
 * modified time is stamped on the local file. Progress codes are 0 status text, 1 percent, 2
 * current file, 3 timestamp result, 9 stop and 99 error.
 */
using System;
using System.Collections.Generic;
using FTP;
using System.IO;
using System.ComponentModel;
using DraroNix;
namespace MelteVel.Download
{
    public class XgaDownloader
    {
        /// <summary>
        /// Supplies the IP address, Legacy flag, Model and the local Folder that every download
        /// target is built under.
        /// </summary>
        private XGA _instrument;

        public string UserName = "FTP_USER";
        public string PassWord = "FTP_PASSWORD";

        /// <summary>
        /// Also serves as the dictionary key for the flash listing, so GetFilesToDownload must look
        /// it up with this same value.
        /// </summary>
        public string FlashDirectory = "/E/";   //NEW VERSIONS HAVE /, 
        /// <summary>
        /// Used as a dictionary key only when the A drive was listed; GetFilesToDownload tests for
        /// that key.
        /// </summary>
        public string ADriveDirectory = "/A/";
        public string CurrentPath = "";

        /// <summary>
        /// One client shared by listing, downloading and UploadFile, so credentials cleared in
        /// DoWork stay cleared for later calls.
        /// </summary>
        private FTPclient ftp;

        public BackgroundWorker DataDownloadWorker;

        public XgaDownloader(XGA Instrument)
        {
            DataDownloadWorker = new BackgroundWorker();
            DataDownloadWorker.WorkerReportsProgress = true;
            DataDownloadWorker.WorkerSupportsCancellation = true;

            _instrument = Instrument;
            // Legacy instruments get a client built from the address alone; all others are given a
            // user name and password.
            if (_instrument.Legacy)
                ftp = new FTPclient(_instrument.IPAddress);
            else
                ftp = new FTPclient(_instrument.IPAddress, "FTP_USER", "FTP_PASSWORD");

            DataDownloadWorker.DoWork += new DoWorkEventHandler(DataDownloadWorker_DoWork);
        }

        /// <summary>
        /// Returns true when the local file is missing, is a datalog file under 500 bytes, or has a
        /// write time whose string form differs from the remote time; for example a 320-byte
        /// datalog1.txt is fetched again even when its time matches.
        /// </summary>
        private bool FileIsNeeded(string filepath, DateTime modified)
        {
            if (!File.Exists(filepath))
                return true;

            FileInfo fi = new FileInfo(filepath);

            if (fi.Name.ToLower().StartsWith("datalog") && fi.Length < 500)
                return true;

            DateTime fimod = fi.LastWriteTime;

            // Comparing string forms ignores differences below the precision the default format
            // prints, such as fractions of a second.
            if (fimod.ToString() != modified.ToString())
                return true;

            return false;
        }

        /// <summary>
        /// Lists one remote directory, directories first and then files; a path such as "/E" is
        /// given a trailing slash to become "/E/".
        /// </summary>
        private List<DirectoryEnumResult> GetDirectoryContents(string remotePath)
        {
            if (!remotePath.EndsWith("/"))
                remotePath += "/";

            List<DirectoryEnumResult> results = new List<DirectoryEnumResult>();

            FTPdirectory directory = ftp.ListDirectoryDetail(remotePath);

            foreach (FTPfileInfo fi in directory.GetDirectories())
            {
                DirectoryEnumResult d = new DirectoryEnumResult();
                d.filename = fi.Filename;
                d.IsDirectory = true;
                d.modified = fi.FileDateTime;
                d.remotepath = fi.FullName;

                // Names of four characters or fewer, including "." and "..", are dropped, as are
                // entries with no name.
                if (d.filename != null)
                    if (d.filename.Length > 4)
                        results.Add(d);

            }
            foreach (FTPfileInfo fi in directory.GetFiles(""))
            {
                DirectoryEnumResult f = new DirectoryEnumResult();
                f.filename = fi.Filename;
                f.IsDirectory = false;
                f.modified = fi.FileDateTime;
                f.remotepath = fi.FullName;

                if (f.filename != null)
                    if (f.filename.Length > 4)
                        results.Add(f);

            }
            return results;


        }
        /// <summary>
        /// An outer catch turns any uncaught exception into a code-99 report, so the worker ends
        /// normally instead of passing the error to its completion event.
        /// </summary>
        private void DataDownloadWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {

                //Find Files
                DataDownloadWorker.ReportProgress(0, Language.Phrase("DOWNLOAD_DATA_STATUS", "CONNECTING_FTP"));
                int cnt;
                try
                {
                    // A root listing with at least one entry is the connection test.
                    cnt = ftp.ListDirectory("").Count;
                }
                catch (Exception ex)
                {
                    // Only a "Not logged in" failure gets the retry with empty credentials; any
                    // other exception goes to the outer catch.
                    if (ex.Message.Contains("Not logged in"))
                    {
                        //Try setting anonymous username / password
                        ftp.Username = "";
                        ftp.Password = "";
                        cnt = ftp.ListDirectory("").Count;
                    }
                    else
                        throw ex;
                }

                // Zero entries is treated as a failed connection and ends the run with code 9.
                if (cnt <= 0)
                {
                    DataDownloadWorker.ReportProgress(9, Language.Phrase("DOWNLOAD_DATA_STATUS", "COULD_NOT_CONNECT"));
                    return;
                }

                DataDownloadWorker.ReportProgress(0, Language.Phrase("DOWNLOAD_DATA_STATUS", "CONNECTED"));


                // Cancellation is checked once here before listing, then again after each
                // download.
                if (DataDownloadWorker.CancellationPending)
                {
                    DataDownloadWorker.ReportProgress(9, Language.Phrase("DOWNLOAD_DATA_STATUS", "OPERATION_ABORTED"));
                    return;
                }
                DataDownloadWorker.ReportProgress(0, Language.Phrase("DOWNLOAD_DATA_STATUS", "ENUM_FILES"));

                // Keys are FlashDirectory, each log directory's bare name, and ADriveDirectory
                // when listed.
                Dictionary<string, List<DirectoryEnumResult>> FTPContents = new Dictionary<string, List<DirectoryEnumResult>>();

                List<DirectoryEnumResult> flashDir = GetDirectoryContents(FlashDirectory);
                if (flashDir == null)
                {
                    DataDownloadWorker.ReportProgress(0, Language.Phrase("DOWNLOAD_DATA_STATUS", "ERROR_ENUM_FILES"));
                    return;
                }
                FTPContents.Add(FlashDirectory, flashDir);

                foreach (DirectoryEnumResult d in FTPContents[FlashDirectory])
                {

                    // A log directory is one whose name starts with "log" and is exactly 7
                    // characters long; GetFilesToDownload applies the same test to dictionary
                    // keys. A repeated name would make Add throw and end the run through the outer
                    // catch.
                    if (d.IsDirectory && d.filename.StartsWith("log") && d.filename.Length == 7)
                    {
                        //this is a log directory, open it and save the path and modifed datetime
                        List<DirectoryEnumResult> logdir = GetDirectoryContents(d.remotepath);

                        FTPContents.Add(d.filename, logdir);
                    }
                }

                // Only a BELLATIX has its A drive listed; options.txt is fetched only when that
                // listing exists.
                if (_instrument.Model == XGA.XGAModelType.BELLATIX)
                {
                    List<DirectoryEnumResult> aDriveContents = GetDirectoryContents(ADriveDirectory);
                    FTPContents.Add(ADriveDirectory, aDriveContents);
                }

                //NOW FIND WHAT WE NEED TO DOWNLOAD
                List<FileToDownload> toDownload = GetFilesToDownload(FTPContents);

                if (toDownload.Count > 0)
                    DataDownloadWorker.ReportProgress(0, Language.Phrase("DOWNLOAD_DATA_STATUS", "NUM_FILES_TO_DOWNLOAD").Replace("%1", toDownload.Count.ToString()));
                else
                    DataDownloadWorker.ReportProgress(0, Language.Phrase("DOWNLOAD_DATA_STATUS", "NO_FILES_TO_DOWNLOAD"));


                //Now Download them
                int cmpFiles = 0;

                // A failed download is reported and the loop moves on, so one bad file does not
                // stop the rest.
                foreach (FileToDownload f in toDownload)
                {
                    DataDownloadWorker.ReportProgress(2, Language.Phrase("DOWNLOAD_DATA_STATUS", "DOWNLOADING_FILE").Replace("%1", f.enumResult.remotepath).Replace("%2", f.localPath));

                    //Download File
                    bool downloaded = false;
                    try
                    {
                        ftp.Download(f.enumResult.remotepath, f.localPath, true);
                        downloaded = true;
                    }
                    catch (System.Net.WebException ex)
                    {
                        // A WebException whose message contains "550" is reported as file not
                        // found; other WebExceptions are reported with full detail, and any other
                        // exception type ends the whole run.
                        if (ex.Message.Contains("550"))
                            DataDownloadWorker.ReportProgress(99, "File Not Found Error: " + f.enumResult.remotepath);
                        else
                            DataDownloadWorker.ReportProgress(99, "Error Downloading: " + f.enumResult.remotepath + " | " + ex.ToString());
                    }
                    //Set Modified Date, only on a file that was fetched
                    if (downloaded)
                    {
                        try
                        {
                            // Copying the remote time onto the local file lets FileIsNeeded skip this
                            // file next run; a file that failed keeps its own time and is fetched again.
                            File.SetLastWriteTime(f.localPath, f.enumResult.modified);
                            // Code 3 carries true when the timestamp was set and false when
                            // setting it failed.
                            DataDownloadWorker.ReportProgress(3, true);
                        }
                        catch (Exception)
                        {
                            DataDownloadWorker.ReportProgress(3, false);
                        }
                    }

                    cmpFiles += 1;
                    // Failed files count too; with 8 files, after the third this reports 300 / 8 =
                    // 37 through integer division.
                    DataDownloadWorker.ReportProgress(1, (cmpFiles * 100) / toDownload.Count);

                    // Cancellation is only seen between files, so a file already in progress
                    // always finishes first.
                    if (DataDownloadWorker.CancellationPending)
                    {
                        DataDownloadWorker.ReportProgress(9, Language.Phrase("DOWNLOAD_DATA_STATUS", "OPERATION_ABORTED"));
                        return;
                    }
                }
                DataDownloadWorker.ReportProgress(0, Language.Phrase("DOWNLOAD_DATA_STATUS", "OPERATION_COMPLETE"));
            }
            catch (Exception ex)
            {
                DataDownloadWorker.ReportProgress(99, ex.ToString());

            }
        }

        /// <summary>
        /// Builds the download list from the listings; the flash key must exist, which DoWork
        /// ensures before calling. Names are matched in lower case and saved under lower-case local
        /// names.
        /// </summary>
        private List<FileToDownload> GetFilesToDownload(Dictionary<string, List<DirectoryEnumResult>> FTPContents)
        {
            List<FileToDownload> toDownload = new List<FileToDownload>();

            List<DirectoryEnumResult> flashContents = FTPContents[FlashDirectory];

            foreach (DirectoryEnumResult flashFile in flashContents)
            {

                if (flashFile.filename.ToLower() == "survey.txt" || flashFile.filename.ToLower() == "template.txt")
                {
                    //handle survey.txt & template.txt
                    string localpath = Path.Combine(_instrument.Folder, flashFile.filename.ToLower());

                    if (FileIsNeeded(localpath, flashFile.modified))
                        toDownload.Add(new FileToDownload(flashFile, localpath));

                }

            }

            // The key is present only for a BELLATIX, since DoWork lists the A drive only for that
            // model.
            if (FTPContents.ContainsKey(ADriveDirectory))
            {
                List<DirectoryEnumResult> aDriveContents = FTPContents[ADriveDirectory];
                foreach (DirectoryEnumResult aDriveFile in aDriveContents)
                {
                    if (aDriveFile.filename.ToLower() == "options.txt")
                    {
                        string localpath = Path.Combine(_instrument.Folder, aDriveFile.filename.ToLower());
                        if (FileIsNeeded(localpath, aDriveFile.modified))
                            toDownload.Add(new FileToDownload(aDriveFile, localpath));
                    }
                }

            }

            foreach (string key in FTPContents.Keys)
            {
                // FlashDirectory and ADriveDirectory start with "/", so only log directory names
                // pass this test.
                if (key.StartsWith("log") && key.Length == 7)
                {
                    string logpath = Path.Combine(_instrument.Folder, key.ToLower());
                    // A log directory name that would resolve outside the instrument folder is
                    // skipped rather than created.
                    if (!IsInsideFolder(_instrument.Folder, logpath))
                        continue;
                    // Created before any datalog in it is downloaded; CreateDirectory does nothing
                    // when the folder already exists.
                    Directory.CreateDirectory(logpath);

                    foreach (DirectoryEnumResult logFile in FTPContents[key])
                    {
                        // Only entries that are files and whose names start with "datalog" are
                        // taken; subdirectories are ignored.
                        if (logFile.filename.ToLower().StartsWith("datalog") && !logFile.IsDirectory)
                        {
                            //ONLY DOWNLOAD THE DATALOG AND NOT DIRECTORIES
                            string localpath = Path.Combine(logpath, logFile.filename.ToLower());

                            if (!IsInsideFolder(logpath, localpath))
                                continue;

                            if (FileIsNeeded(localpath, logFile.modified))
                                toDownload.Add(new FileToDownload(logFile, localpath));
                        }
                    }
                }
            }


            return toDownload;
        }

        /// <summary>
        /// The root is made absolute and given exactly one trailing separator, so a base of C:\data
        /// accepts C:\data\log0001 but rejects C:\data2\x. An empty base means the current
        /// directory, matching ignores case, and a path equal to the root also passes.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase)
                || string.Equals(full.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar, root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The argument order is swapped for the client call, which takes the local path first; the
        /// client's success flag is returned.
        /// </summary>
        public bool UploadFile(string remotepath, string localpath)
        {
            return ftp.Upload(localpath, remotepath);
            
        }

        /// <summary>
        /// Pairs a listing entry with the local path it will be written to.
        /// </summary>
        public class FileToDownload
        {
            public DirectoryEnumResult enumResult;
            public string localPath;

            public FileToDownload(DirectoryEnumResult eresult, string path)
            {
                enumResult = eresult;
                localPath = path;
            }
        }

        /// <summary>
        /// One listing entry; remotepath is the server's full name, used both to download the file
        /// and to list a log directory.
        /// </summary>
        public class DirectoryEnumResult
        {
            public string filename;
            public DateTime modified;
            public bool IsDirectory;
            public string remotepath;
        }
    }

}

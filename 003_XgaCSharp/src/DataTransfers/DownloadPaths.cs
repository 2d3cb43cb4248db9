/*
 * Builds a map from each local destination folder to the remote file paths to fetch into it, then
 * creates those folders before returning the map. The constructor picks the mode. In list mode, a
 * caller-supplied list goes unchanged to one folder. In directory mode, a DataTransfer listing of
 * the source directory is filtered to names not yet present locally. In per-year mode, that
 * listing is split into folders by a year decoded from each file name, after first requeueing the
 * newest file of the latest local logYYYY folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using XgaCSharp.SSIData;

namespace XgaCSharp.DataTransfers
{
    /// <summary>
    /// Class used to generate a dictionary of files to download.
    /// Key = download path, Value = list of file paths.
    /// </summary>
    class DownloadPaths
    {
        private List<string> filesToDownload;
        private string sourceDirectory;
        private string destinationFolder;
        private DownloadStyle downloadStyle;
        /// <summary>
        /// Null in list mode, so the directory modes need the constructors that take a
        /// DataTransfer.
        /// </summary>
        private DataTransfer dataTransfer;
        private enum DownloadStyle { DownloadByList, DownloadByDirectory, DownloadByDirectory_SortByDate };

        /// <summary>
        /// List mode: no listing is made and the paths are not filtered.
        /// </summary>
        public DownloadPaths(List<string> filesToDownload, string destinationFolder)
        {
            this.downloadStyle = DownloadStyle.DownloadByList;
            this.filesToDownload = filesToDownload;
            this.destinationFolder = destinationFolder;
        }

        public DownloadPaths(DataTransfer dataTransfer, string sourceDirectory, string destinationFolder)
        {
            this.dataTransfer = dataTransfer;
            this.downloadStyle = DownloadStyle.DownloadByDirectory;
            this.sourceDirectory = sourceDirectory;
            this.destinationFolder = destinationFolder;
        }

        public DownloadPaths(DataTransfer dataTransfer, string sourceDirectory, string destinationFolder, bool sortFilesByDate)
        {
            this.dataTransfer = dataTransfer;
            if (sortFilesByDate)
            {
                this.downloadStyle = DownloadStyle.DownloadByDirectory_SortByDate;
            }
            else
            {
                this.downloadStyle = DownloadStyle.DownloadByDirectory;
            }
            this.sourceDirectory = sourceDirectory;
            this.destinationFolder = destinationFolder;
        }

        /// <summary>
        /// Runs the builder for the current mode, then creates a directory for every key, including
        /// keys with empty lists. Callers can therefore write each file straight into its key
        /// folder; Directory.CreateDirectory does nothing for folders that exist.
        /// </summary>
        public Dictionary<string, List<string>> GetDownloadDictionary()
        {
            Dictionary<string, List<string>> downloadDictionary = null;

            switch(downloadStyle)
            {
                case DownloadStyle.DownloadByList:
                    {
                        downloadDictionary = GetFilesToDownload();
                        break;
                    }
                case DownloadStyle.DownloadByDirectory:
                    {
                        downloadDictionary = GetFilesToDownloadFromDirectory();
                        break;
                    }
                case DownloadStyle.DownloadByDirectory_SortByDate:
                    {
                        downloadDictionary = GetFilesToDownloadFromDirectory_SortByDate();
                        break;
                    }
                default:
                    break;
            }
            //Create local folders
            CreateLocalFolders(downloadDictionary);

            return downloadDictionary;
        }

        private void CreateLocalFolders(Dictionary<string, List<string>> downloadDictionary)
        {
            foreach (string localDirectory in downloadDictionary.Keys)
            {
                Directory.CreateDirectory(localDirectory);
            }
        }

        /// <summary>
        /// The value is the caller's own list object, so later changes to either list show in both.
        /// </summary>
        private Dictionary<string, List<string>> GetFilesToDownload()
        {
            Dictionary<string, List<string>> downloadDictionary = new Dictionary<string, List<string>>();
            downloadDictionary.Add(destinationFolder, filesToDownload);
            return downloadDictionary;
        }

        /// <summary>
        /// Keeps only files with no same-named file in destinationFolder. The key is added inside
        /// the loop, so an empty listing returns an empty dictionary and no folder is created.
        /// </summary>
        private Dictionary<string, List<string>> GetFilesToDownloadFromDirectory()
        {
            Dictionary<string, List<string>> downloadDictionary = new Dictionary<string, List<string>>();

            List<FileName> activeFileNames = dataTransfer.GetFileDescriptions(sourceDirectory);

            foreach (FileName file in activeFileNames)
            {
                if (!downloadDictionary.ContainsKey(destinationFolder))
                {
                    downloadDictionary.Add(destinationFolder, new List<string>());
                }

                if (FileIsNeeded(file, destinationFolder))
                {
                    downloadDictionary[destinationFolder].Add(file.FullPath);
                }
            }

            return downloadDictionary;
        }

        /// <summary>
        /// Groups files under destinationFolder with the year appended directly, with no separator:
        /// folder "D:\logs\log" and a file dated 2021 give key "D:\logs\log2021". A null listing
        /// yields an empty dictionary.
        /// </summary>
        private Dictionary<string, List<string>> GetFilesToDownloadFromDirectory_SortByDate()
        {
            Dictionary<string, List<string>> downloadDictionary = new Dictionary<string, List<string>>();

            List<FileName> activeFileNames = dataTransfer.GetFileDescriptions(sourceDirectory);
            
            if (activeFileNames != null)
            {
                // Runs while the dictionary is still empty, so its Add cannot collide with a key
                // the loop makes.
                AddMostRecentFileToDownloadDictionary(downloadDictionary, activeFileNames);

                foreach (FileName file in activeFileNames)
                {
                    string downloadPath = destinationFolder + GetYearOfLogFile(file.Name);
                    if (!downloadDictionary.ContainsKey(downloadPath))
                    {
                        downloadDictionary.Add(downloadPath, new List<string>());
                    }

                    // The Contains check keeps a path from being listed twice under one key, such
                    // as the newest file already added above.
                    if (FileIsNeeded(file, downloadPath) && !downloadDictionary[downloadPath].Contains(file.FullPath))
                    {
                        downloadDictionary[downloadPath].Add(file.FullPath);
                    }
                }
            }

            return downloadDictionary;
        }

        /// <summary>
        /// Finds the highest-year logYYYY folder inside the directory Path.GetDirectoryName gives
        /// for destinationFolder. It then picks that folder's newest file by the date DatalogFile
        /// reads from its name. That file is queued again when the source listing has the same
        /// name, even though FileIsNeeded would skip it as present. If there is no such folder,
        /// nothing is added.
        /// </summary>
        private void AddMostRecentFileToDownloadDictionary(Dictionary<string, List<string>> downloadDictionary, List<FileName> fileNames)
        {
            string currentDirectory = Path.GetDirectoryName(destinationFolder); 
            DirectoryInfo directoryInfo = new DirectoryInfo(currentDirectory);
            DirectoryInfo[] childDirectories = directoryInfo.GetDirectories();
            int mostRecentLogDirectoryYear = 0;
            foreach (DirectoryInfo childDirectory in childDirectories)
            {
                string childDirectoryName = childDirectory.Name;
                // Only seven-character names count, with "log" in them and an integer in the last
                // four characters, e.g. "log2023" yields 2023; the largest year is kept.
                if (childDirectoryName.Length == 7)
                {
                    string yearSuffix = childDirectoryName.Substring(3, 4);
                    int yearNumber;
                    if (childDirectoryName.Contains("log") && int.TryParse(yearSuffix, out yearNumber))
                    {
                        mostRecentLogDirectoryYear = Math.Max(mostRecentLogDirectoryYear, yearNumber);
                    }
                }
            }
            if (mostRecentLogDirectoryYear > 0)
            {
                string mostRecentYearDirectory = Path.Combine(currentDirectory, "log" + mostRecentLogDirectoryYear);
                DirectoryInfo mostRecentYearInfo = new DirectoryInfo(mostRecentYearDirectory);
                FileInfo[] allFilesOnHandheld = mostRecentYearInfo.GetFiles();
                // Baseline of 1900-01-01, so any later parsed date replaces it; because the test
                // is strictly greater-than, the first of several equally dated files wins.
                DatalogFile mostRecentFileOnHandheld = new DatalogFile(DateTime.Parse("1/1/1900"));
                foreach (FileInfo individualFile in allFilesOnHandheld)
                {
                    DatalogFile currentlyWalkedFile = new DatalogFile(individualFile.Name, mostRecentLogDirectoryYear.ToString());
                    if (currentlyWalkedFile.logDateTime > mostRecentFileOnHandheld.logDateTime)
                    {
                        mostRecentFileOnHandheld = currentlyWalkedFile;
                    }
                }
                if (ExistsOnDevice(mostRecentFileOnHandheld.fileName, fileNames))
                {
                    downloadDictionary.Add(mostRecentYearDirectory, new List<string>());
                    downloadDictionary[mostRecentYearDirectory].Add(Path.Combine(sourceDirectory, mostRecentFileOnHandheld.fileName));
                }
            }
            
        }

        /// <summary>
        /// Case-insensitive linear scan of the listing's Name values; returns on the first match.
        /// </summary>
        private Boolean ExistsOnDevice(string fileName, List<FileName> fileNames)
        {
            foreach (FileName name in fileNames)
            {
                if (name.Name.ToLower().Equals(fileName.ToLower()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A name Filedate cannot place yields 1978 and lands in that year's folder.
        /// </summary>
        private int GetYearOfLogFile(string fileName)
        {
            return Filedate(fileName).Year;
        }
        /// <summary>
        /// Both names are split on '.'. Today's DailyFile name supplies a prefix number, read after
        /// skipping its first six characters, and the file supplies its suffix number. A file
        /// suffix above today's uses prefix minus one. Example: prefix 20 and file suffix 050
        /// (today's suffix 100) give 20*1000+50-1 = 20049 days after 1978-01-01. With no dot in
        /// either name, or with days of 21185 or more, 1978-01-01 is returned. Non-numeric parts
        /// make Convert.ToInt32 throw FormatException.
        /// </summary>
        public static DateTime Filedate(string filename)
        {
            DateTime nulldate = new DateTime(1978, 1, 1);
            string now = XgaCSharp.SSIData.DailyFile.Filename(DateTime.Now);
            char[] delim = { '.' };
            string[] nowpart = now.Split(delim);
            string[] filepart = filename.Split(delim);
            if (nowpart.Length > 1 && filepart.Length > 1)
            {
                int days;
                if (Convert.ToInt32(nowpart[1]) >= Convert.ToInt32(filepart[1]))
                    days = Convert.ToInt32(nowpart[0].Remove(0, 6)) * 1000 + Convert.ToInt32(filepart[1]) - 1;
                else
                    days = (Convert.ToInt32(nowpart[0].Remove(0, 6)) - 1) * 1000 + Convert.ToInt32(filepart[1]) - 1;
                if (days < 21185)
                    nulldate = nulldate.AddDays(days);  // daily
            }
            return nulldate;
        }
        
        /// <summary>
        /// Only a same-named local file is checked; a local copy that differs in size or timestamp
        /// still counts as present.
        /// </summary>
        private Boolean FileIsNeeded(FileName file, string destinationDirectory)
        {
            string localFilePath = Path.Combine(destinationDirectory, file.Name);
            FileInfo localFile = new FileInfo(localFilePath);
            //File does not exist locally
            if (!localFile.Exists)
            {
                return true;
            }
            else
            {
                return false;
            }
        }        
    }
}

// Stand-in for the third-party FTP client classes of namespace FTP (FTPclient, FTPdirectory,
// FTPfileInfo): the members the project calls, over System.Net.FtpWebRequest.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;

namespace FTP
{
    public class FTPclient
    {
        private string hostname;

        public FTPclient(string hostname)
        {
            this.hostname = hostname;
        }

        public FTPclient(string hostname, string username, string password) : this(hostname)
        {
            Username = username;
            Password = password;
        }

        public string Hostname { get { return hostname; } }
        public string Username { get; set; }
        public string Password { get; set; }

        /// <summary>Names in a remote folder (NLST).</summary>
        public List<string> ListDirectory(string directory)
        {
            List<string> result = new List<string>();
            foreach (string line in ReadLines(directory, WebRequestMethods.Ftp.ListDirectory))
                result.Add(line);
            return result;
        }

        /// <summary>Entries of a remote folder with their details (LIST).</summary>
        public FTPdirectory ListDirectoryDetail(string directory)
        {
            return new FTPdirectory(ReadLines(directory, WebRequestMethods.Ftp.ListDirectoryDetails), directory);
        }

        public bool Download(string sourceFilename, string targetFilename, bool permitOverwrite)
        {
            if (File.Exists(targetFilename) && !permitOverwrite)
                throw new ApplicationException("Target file already exists");
            FtpWebRequest request = Request(sourceFilename, WebRequestMethods.Ftp.DownloadFile);
            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            using (Stream input = response.GetResponseStream())
            using (FileStream output = new FileStream(targetFilename, FileMode.Create))
            {
                input.CopyTo(output);
            }
            return true;
        }

        public bool Upload(string localFilename, string targetFilename)
        {
            if (!File.Exists(localFilename))
                throw new ApplicationException("File " + localFilename + " not found");
            FtpWebRequest request = Request(targetFilename, WebRequestMethods.Ftp.UploadFile);
            using (FileStream input = File.OpenRead(localFilename))
            using (Stream output = request.GetRequestStream())
            {
                input.CopyTo(output);
            }
            using (request.GetResponse())
            {
            }
            return true;
        }

        /// <summary>Size from the file's own listing line (some servers refuse SIZE in ASCII mode).</summary>
        public long GetFileSize(string filename)
        {
            foreach (FTPfileInfo fi in ListDirectoryDetail(filename))
                if (fi.FileType == FTPfileInfo.DirectoryEntryTypes.File)
                    return fi.Size;
            return 0;
        }

        /// <summary>True when the remote path is a file or a folder that the server lists.</summary>
        public bool FtpFileExists(string filename)
        {
            try
            {
                ReadLines(filename, WebRequestMethods.Ftp.ListDirectoryDetails);
                return true;
            }
            catch (WebException)
            {
                return false;
            }
        }

        private List<string> ReadLines(string path, string method)
        {
            List<string> lines = new List<string>();
            FtpWebRequest request = Request(path, method);
            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                    if (line.Length > 0)
                        lines.Add(line);
            }
            return lines;
        }

        private FtpWebRequest Request(string path, string method)
        {
            string host = hostname.StartsWith("ftp://", StringComparison.OrdinalIgnoreCase) ? hostname : "ftp://" + hostname;
            if (!path.StartsWith("/"))
                path = "/" + path;
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(host.TrimEnd('/') + path);
            request.Method = method;
            request.UsePassive = true;
            request.KeepAlive = false;
            if (!string.IsNullOrEmpty(Username))
                request.Credentials = new NetworkCredential(Username, Password);
            return request;
        }
    }

    public class FTPdirectory : List<FTPfileInfo>
    {
        public FTPdirectory()
        {
        }

        internal FTPdirectory(List<string> lines, string path)
        {
            foreach (string line in lines)
            {
                FTPfileInfo info = FTPfileInfo.Parse(line, path);
                if (info != null)
                    Add(info);
            }
        }

        /// <summary>Files whose extension matches ext ("" for all).</summary>
        public FTPdirectory GetFiles(string ext)
        {
            FTPdirectory result = new FTPdirectory();
            foreach (FTPfileInfo fi in this)
                if (fi.FileType == FTPfileInfo.DirectoryEntryTypes.File && (ext == "" || fi.Extension.Equals(ext, StringComparison.OrdinalIgnoreCase)))
                    result.Add(fi);
            return result;
        }

        public FTPdirectory GetDirectories()
        {
            FTPdirectory result = new FTPdirectory();
            foreach (FTPfileInfo fi in this)
                if (fi.FileType == FTPfileInfo.DirectoryEntryTypes.Directory)
                    result.Add(fi);
            return result;
        }
    }

    public class FTPfileInfo
    {
        public enum DirectoryEntryTypes { File, Directory }

        // Unix form: "drwxr-xr-x 1 owner group 4096 Jan 02 12:34 name" (or "Jan 02  2023").
        private static readonly Regex UnixLine = new Regex(@"^(?<dir>[\-dl])\S{9}\s+\S+\s+\S+\s+\S+\s+(?<size>\d+)\s+(?<mon>\w{3})\s+(?<day>\d{1,2})\s+(?<time>\d{1,2}:\d{2}|\d{4})\s+(?<name>.+)$");
        // DOS form: "01-02-23  12:34PM  <DIR>  name" or "01-02-23  12:34PM  1234 name".
        private static readonly Regex DosLine = new Regex(@"^(?<date>\d{2}-\d{2}-\d{2,4})\s+(?<time>\d{1,2}:\d{2}[AP]M)\s+(?<size><DIR>|\d+)\s+(?<name>.+)$");

        public string Filename { get; private set; }
        public string Path { get; private set; }
        public DirectoryEntryTypes FileType { get; private set; }
        public long Size { get; private set; }
        public DateTime FileDateTime { get; private set; }

        public string FullName
        {
            get { return Path + Filename; }
        }

        public string Extension
        {
            get { return System.IO.Path.GetExtension(Filename).TrimStart('.'); }
        }

        internal static FTPfileInfo Parse(string line, string path)
        {
            FTPfileInfo fi = new FTPfileInfo();
            fi.Path = path.EndsWith("/") ? path : path + "/";
            Match m = UnixLine.Match(line);
            if (m.Success)
            {
                fi.Filename = m.Groups["name"].Value;
                fi.FileType = m.Groups["dir"].Value == "d" ? DirectoryEntryTypes.Directory : DirectoryEntryTypes.File;
                fi.Size = long.Parse(m.Groups["size"].Value);
                string time = m.Groups["time"].Value;
                string when = m.Groups["mon"].Value + " " + m.Groups["day"].Value.PadLeft(2, '0') + " ";
                if (time.Contains(":"))
                {
                    DateTime d = DateTime.ParseExact(when + DateTime.Now.Year + " " + time.PadLeft(5, '0'), "MMM dd yyyy HH:mm", CultureInfo.InvariantCulture);
                    // A listing without a year means within the last six months.
                    fi.FileDateTime = d > DateTime.Now.AddDays(1) ? d.AddYears(-1) : d;
                }
                else
                    fi.FileDateTime = DateTime.ParseExact(when + time, "MMM dd yyyy", CultureInfo.InvariantCulture);
                return fi;
            }
            m = DosLine.Match(line);
            if (m.Success)
            {
                fi.Filename = m.Groups["name"].Value;
                fi.FileType = m.Groups["size"].Value == "<DIR>" ? DirectoryEntryTypes.Directory : DirectoryEntryTypes.File;
                fi.Size = fi.FileType == DirectoryEntryTypes.File ? long.Parse(m.Groups["size"].Value) : 0;
                string[] formats = { "MM-dd-yy hh:mmtt", "MM-dd-yyyy hh:mmtt" };
                fi.FileDateTime = DateTime.ParseExact(m.Groups["date"].Value + " " + m.Groups["time"].Value.PadLeft(7, '0'), formats, CultureInfo.InvariantCulture, DateTimeStyles.None);
                return fi;
            }
            return null;
        }
    }
}

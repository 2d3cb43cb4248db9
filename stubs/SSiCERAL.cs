// Stand-in for the maker's touchscreen device libraries SSiCERAL, SSiCERAL.ActiveSync (RAPI over
// ActiveSync/Mobile Device Center) and SSiCERAL.RPC (remote calls to the touchscreen): the members
// the project calls. The local folder named by the environment variable TOUCHSCREEN_DEVICE_DIR
// stands for the touchscreen's file system root; a device path "\Storage Card\SDS\log\x" maps to
// "$TOUCHSCREEN_DEVICE_DIR/Storage Card/SDS/log/x". No folder means no device attached.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace SSiCERAL
{
    /// <summary>The device's file system: the folder named by TOUCHSCREEN_DEVICE_DIR.</summary>
    internal static class DeviceFolder
    {
        public static string Root
        {
            get { return Environment.GetEnvironmentVariable("TOUCHSCREEN_DEVICE_DIR"); }
        }

        public static bool Present
        {
            get { return !string.IsNullOrEmpty(Root) && Directory.Exists(Root); }
        }

        /// <summary>Maps a device path (either separator, rooted or not) into the folder.</summary>
        public static string Map(string devicePath)
        {
            if (!Present)
                throw new IOException("No device is connected");
            string relative = devicePath.Replace('\\', '/').Trim('/');
            return Path.Combine(Root, relative);
        }
    }

    /// <summary>One file on the device, as the remote file listing returns it.</summary>
    [Serializable]
    public class FileDescription
    {
        public string FilePath { get; set; }
    }
}

namespace SSiCERAL.ActiveSync
{
    public class FileInformation
    {
        public string FileName { get; internal set; }
    }

    public class FileList : IEnumerable
    {
        private List<FileInformation> files = new List<FileInformation>();

        internal void Add(FileInformation file) { files.Add(file); }
        public int Count { get { return files.Count; } }
        public IEnumerator GetEnumerator() { return files.GetEnumerator(); }
    }

    /// <summary>A connection to the device attached over ActiveSync.</summary>
    public class RAPI
    {
        public bool DevicePresent
        {
            get { return DeviceFolder.Present; }
        }

        public bool Connected { get; private set; }

        /// <summary>Connects when a device is attached; the wait is not needed for a folder.</summary>
        public void Connect(bool waitForInit, int timeoutSeconds)
        {
            Connected = DeviceFolder.Present;
        }

        public void Disconnect()
        {
            Connected = false;
        }

        public bool DeviceFileExists(string remoteFileName)
        {
            string path = DeviceFolder.Map(remoteFileName);
            return File.Exists(path) || Directory.Exists(path);
        }

        public long GetDeviceFileSize(string remoteFileName)
        {
            return new FileInfo(DeviceFolder.Map(remoteFileName)).Length;
        }

        public void CreateDeviceDirectory(string remoteDirectory)
        {
            Directory.CreateDirectory(DeviceFolder.Map(remoteDirectory));
        }

        public void CopyFileFromDevice(string localFile, string remoteFile, bool overwrite)
        {
            CheckConnected();
            File.Copy(DeviceFolder.Map(remoteFile), localFile, overwrite);
        }

        public void CopyFileToDevice(string localFile, string remoteFile, bool overwrite)
        {
            CheckConnected();
            File.Copy(localFile, DeviceFolder.Map(remoteFile), overwrite);
        }

        /// <summary>Files and folders matching a device path whose last part is a wildcard pattern.</summary>
        public FileList EnumFiles(string fileName)
        {
            CheckConnected();
            string mapped = DeviceFolder.Map(fileName);
            FileList list = new FileList();
            string folder = Path.GetDirectoryName(mapped);
            if (Directory.Exists(folder))
                foreach (string entry in Directory.GetFileSystemEntries(folder, Path.GetFileName(mapped)))
                    list.Add(new FileInformation { FileName = Path.GetFileName(entry) });
            return list;
        }

        private void CheckConnected()
        {
            if (!Connected)
                throw new InvalidOperationException("Not connected to a device");
        }
    }
}

namespace SSiCERAL.RPC
{
    /// <summary>Remote calls to the touchscreen at an address; here the device folder answers them.</summary>
    public class RPCClient
    {
        private string address;
        private int readTimeout = 10000;

        public RPCClient(string address)
        {
            this.address = address;
        }

        public bool IsConnected { get; private set; }

        public void Connect()
        {
            IsConnected = DeviceFolder.Present;
        }

        public void Close()
        {
            IsConnected = false;
        }

        public void SetReadTimeout(int milliseconds)
        {
            readTimeout = milliseconds;
        }

        /// <summary>Calls the named remote method and returns its result as returnType.</summary>
        public object RPC(Type returnType, string method, params object[] args)
        {
            if (!DeviceFolder.Present)
                throw new IOException("No answer from the device at " + address);
            string devicePath = (string)args[0];
            string mapped = DeviceFolder.Map(devicePath);
            object result;
            switch (method)
            {
                case "GetSubFolderFileNames":
                    List<string> names = new List<string>();
                    foreach (string file in Directory.GetFiles(mapped))
                        names.Add(Path.Combine(devicePath, Path.GetFileName(file)));
                    result = names.ToArray();
                    break;
                case "GetSubFolderFileList":
                    List<FileDescription> list = new List<FileDescription>();
                    foreach (string file in Directory.GetFiles(mapped))
                        list.Add(new FileDescription { FilePath = Path.Combine(devicePath, Path.GetFileName(file)) });
                    result = list;
                    break;
                case "GetNumBytes":
                    result = File.Exists(mapped) ? new FileInfo(mapped).Length : 0L;
                    break;
                case "CheckDirectoryExists":
                    result = Directory.Exists(mapped);
                    break;
                default:
                    throw new InvalidOperationException("Unknown remote method " + method);
            }
            if (!returnType.IsInstanceOfType(result))
                throw new InvalidCastException(method + " does not return " + returnType.Name);
            return result;
        }

        public bool StreamDownload(string remoteFile, string localFile)
        {
            try
            {
                File.Copy(DeviceFolder.Map(remoteFile), localFile, true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Sends a file to a device path, or into it when the path is a folder.</summary>
        public bool StreamUpload(string localFile, string remotePath)
        {
            try
            {
                string target = DeviceFolder.Map(remotePath);
                if (Directory.Exists(target))
                    target = Path.Combine(target, Path.GetFileName(localFile));
                File.Copy(localFile, target, true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}

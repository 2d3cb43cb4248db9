using System.IO;
using System.Collections.Generic;
using SSiCERAL;
using SSiCERAL.ActiveSync;
using XgaCSharp.BELLATIXClasses;

namespace XgaCSharp.TouchScreenScanning
{
    /// <summary>
    /// Reads the device-info file from an attached touchscreen device over mobile device sync.
    /// </summary>
    public class ActiveSyncScan
    {
        private const string DeviceInfoLocation = "Storage Card\\RCMdeviceInfo.txt";

        private RAPI rapi;

        public ActiveSyncScan()
        {
            rapi = StaticRapi.GetInstance();
        }

        public List<TouchscreenInfo> ScanDevices()
        {
            List<TouchscreenInfo> result = new List<TouchscreenInfo>();
            // A fresh temp file receives the device copy and is deleted when the scan ends. When the
            // device had no info file to copy, the empty file fails to parse and no device is found.
            string localFile = Path.GetTempFileName();

            try
            {
                if (rapi.DevicePresent)
                {
                    // Connects with an unlimited wait. The device is disconnected again before
                    // parsing starts, also when the copy fails, so the scan leaves no open connection.
                    rapi.Connect(true, -1);

                    try
                    {
                        if (rapi.DeviceFileExists(DeviceInfoLocation))
                        {
                            rapi.CopyFileFromDevice(localFile, DeviceInfoLocation, true);
                        }
                    }
                    finally
                    {
                        rapi.Disconnect();
                    }
                }
                else
                {
                    return result;
                }

                // At most one device is scanned, so the result holds either zero or one entry.
                TouchscreenInfo scanResults = ReadFile(localFile);

                result.Add(scanResults);
            }
            catch
            {
                return result; // device not present, or no readable info file on it
            }
            finally
            {
                File.Delete(localFile);
            }

            return result;
        }

        private TouchscreenInfo ReadFile(string localFileName)
        {
            string fileContents = SerializationHelper.ReadAllText(localFileName);
            return (TouchscreenInfo)SerializationHelper.DeSerialize(typeof(TouchscreenInfo), fileContents);
        }
    }
}

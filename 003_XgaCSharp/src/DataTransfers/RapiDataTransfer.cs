/*
 * Implements the DataTransfer operations over an ActiveSync RAPI connection to a USB-attached
 * device. Every operation uses the one RAPI instance handed out by StaticRapi, so Disconnect here
 * also closes the connection seen by other users of that instance. Download, upload and listing
 * each connect on demand when not already connected. When the connection still cannot be made,
 * they report failure instead of acting.
 */
using System.IO;
using System.Collections.Generic;
using XgaCSharp.TouchScreenScanning;
using SSiCERAL.ActiveSync;
using SSiCERAL;


namespace XgaCSharp.DataTransfers
{
    public class RapiDataTransfer : DataTransfer
    {
        private RAPI rapi;

        public RapiDataTransfer()
        {
            // StaticRapi's static constructor rethrows when RAPI cannot start, so constructing
            // this class can fail with a TypeInitializationException.
            rapi = StaticRapi.GetInstance();
        }

        protected override void Disconnect()
        {
            if(rapi != null && rapi.Connected)
            {
                rapi.Disconnect();
            }
        }

        protected override FileByteInfo GetNumBytesInRemoteFile(string file)
        {
            FileByteInfo result = new FileByteInfo();
            // When the path does not exist on the device, FilePresent stays false and BytesInFile
            // is not set.
            if (rapi.DeviceFileExists(file))
            {
                result.FilePresent = true;
                result.BytesInFile = rapi.GetDeviceFileSize(file);
            }
            else
            {
                result.FilePresent = false;
            }
            return result;
        }

        protected override bool CheckUploadDirectoryExists(string fileDestination)
        {
            // DeviceFileExists also serves as the directory check. A missing folder is created and
            // then checked again, and a create that throws counts as missing.
            if (!rapi.DeviceFileExists(fileDestination))
            {
                try
                {
                    rapi.CreateDeviceDirectory(fileDestination);
                }
                catch
                {
                    return false;
                }

                if (!rapi.DeviceFileExists(fileDestination))
                {
                    return false;
                }
            }
            return true;
        }

        protected override bool CheckDevicePresent()
        {
            if (rapi.DevicePresent)
            {
                return true;
            }
            return false;
        }

        protected override bool TryConnection()
        {
            if ( rapi.Connected == false )
                rapi.Connect(true, -1);

            return rapi.Connected;
        }

        protected override TransferInfo DownloadFile(string localDestination, string remoteFile, bool overwrite)
        {
            if (rapi.Connected == false)
            {
                rapi.Connect(true, -1);
            }

            TransferInfo result;
            
            if (rapi.Connected)
            {
                // Copy errors become an unsuccessful TransferInfo rather than an exception.
                try
                {
                    rapi.CopyFileFromDevice(localDestination, remoteFile, overwrite);
                    result = new TransferInfo(true);
                }
                catch
                {
                    result = new TransferInfo(false);
                }
            }
            else
            {
                return new TransferInfo(false);
            }
            return result;
        }

        protected override TransferInfo UploadFile(string localFile, string remoteFolder, bool overwrite)
        {
            if (rapi.Connected == false)
            {
                rapi.Connect(true, -1);
            }

            if(rapi.Connected)
            {
                // Unlike in DownloadFile, an exception from this copy is not caught and reaches
                // the caller.
                rapi.CopyFileToDevice(localFile, remoteFolder, overwrite);

                return new TransferInfo(true);
            }

            return new TransferInfo(false);
        }

        protected override List<FileName> GetListFileDescription(string remoteDirectory)
        {
            // The "*" pattern lists every entry, and each name is joined back onto the directory
            // so the results are full device paths. An unreachable device gives an empty list.
            string fullPath = Path.Combine(remoteDirectory, "*");
            List<FileName> files = new List<FileName>();
            if (rapi.Connected == false)
            {
                rapi.Connect(true, -1);
            }
            if (rapi.Connected)
            {
                FileList list = rapi.EnumFiles(fullPath);
                foreach (FileInformation fileInfo in list)
                {
                    files.Add(new FileName(Path.Combine(remoteDirectory, fileInfo.FileName)));
                }
            }
            return files;
        }
    }
}

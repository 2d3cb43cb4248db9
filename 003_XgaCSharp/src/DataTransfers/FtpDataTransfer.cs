/*
 * Implements the DataTransfer operations over FTP through one FTPclient created in the constructor
 * from an address and optional credentials. Listing, size checks, downloads and uploads are handed
 * to that client, while device presence, connection and disconnect are fixed stubs, so
 * ConnectionTried always reports true and a failed file never leads to a Disconnected report.
 */
using System;
using System.Collections.Generic;
using FTP;
using XgaCSharp.BELLATIXClasses;

namespace XgaCSharp.DataTransfers
{
    public class FtpDataTransfer : DataTransfer
    {
        FTPclient ftp;
        public FtpDataTransfer(string ipAddress)
        {
            ftp = new FTPclient(ipAddress);
        }

        public FtpDataTransfer(string ipAddress, string userName, string password)
        {
            ftp = new FTPclient(ipAddress, userName, password);
        }
        #region Public Methods  
        protected override List<FileName> GetListFileDescription(string remoteDirectory)
        {
            List<FileName> fileList = new List<FileName>();
            FTPdirectory directory = ftp.ListDirectoryDetail(remoteDirectory);
            // GetFiles with an empty argument plus a FindAll predicate that always returns true
            // keep every file entry, each turned into a FileName from its FullName.
            FTPdirectory fileinfo = directory.GetFiles("");
            List<FTPfileInfo> ftpList = fileinfo.FindAll(FTPfileExists);
            foreach (FTPfileInfo ftpFileInfo in ftpList)
            {
                fileList.Add(new FileName(ftpFileInfo.FullName));
            }
            return fileList;
        }

        static bool FTPfileExists(FTPfileInfo file)
        {
            return true;
        }

        protected override FileByteInfo GetNumBytesInRemoteFile(string file)
        {
            // A size of 0 counts as absent, so an empty remote file is reported as missing and
            // adds nothing to the byte total.
            FileByteInfo fileInfo = new FileByteInfo();
            fileInfo.BytesInFile = ftp.GetFileSize(file);
            if (fileInfo.BytesInFile == 0)
                fileInfo.FilePresent = false;
            else
                fileInfo.FilePresent = true;
            return fileInfo;
        }

        protected override void Disconnect()
        {
            return;
        }

        protected override bool CheckUploadDirectoryExists(string destinationFolder)
        {
            return ftp.FtpFileExists(destinationFolder);
        }

        protected override bool TryConnection()
        {
            return true; 
        }

        protected override bool CheckDevicePresent() 
        {
            return true;
        }

        protected override TransferInfo DownloadFile(string localDestination, string remoteFile, bool overwrite)
        {
            TransferInfo transferInfo = new TransferInfo();
            try
            {
                // Any exception from the client becomes a false result, so StartDownload reports
                // UnsuccessfulTransaction and continues with the next file.
                Boolean transferSuccess = ftp.Download(remoteFile, localDestination, overwrite);
                if (transferSuccess)
                    transferInfo.TransferSuccessful = true;
                else
                    transferInfo.TransferSuccessful = false;
            }
            catch
            {
                transferInfo.TransferSuccessful = false;
            }
            return transferInfo;

        }

        protected override TransferInfo UploadFile(string localFile, string remoteFolder, bool overwrite)
        {
            TransferInfo transferInfo = new TransferInfo();
            // overwrite is not passed to the client, and there is no try/catch, so an exception
            // from ftp.Upload leaves StartUpload and ends the transfer in bgTransfer_DoWork.
            if (ftp.Upload(localFile, remoteFolder))
                transferInfo.TransferSuccessful = true;
            else
                transferInfo.TransferSuccessful = false;
            return transferInfo;
        }
        #endregion
    }
}

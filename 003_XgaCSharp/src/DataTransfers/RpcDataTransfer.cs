/*
 * Implements the DataTransfer operations by remote procedure calls to a networked device at a
 * given IP address, with streamed file uploads and downloads. There is no device check and no
 * disconnect here: CheckDevicePresent always reports true and Disconnect does nothing. Instead,
 * UploadFile closes the client after every upload. Calls other than listing go straight to the
 * client without first calling TryConnection.
 */
using System;
using System.Collections.Generic;
using SSiCERAL;
using SSiCERAL.RPC;


namespace XgaCSharp.DataTransfers
{
    public class RpcDataTransfer : DataTransfer
    {
        private RPCClient rpc;

        public RpcDataTransfer(string ipAddress)
        {
            rpc = new RPCClient(ipAddress);
        }

        protected override List<FileName> GetListFileDescription(string remoteDirectory)
        {
            List<FileName> files = new List<FileName>();
            string[] names = null;

            // The connection result is ignored; a call that then fails is caught below and treated
            // as giving no result.
            TryConnection();

            try
            {

                // The name list is tried first. When this call throws or returns null, names stays
                // null and the fallback listing below is used; a thrown error is also written to
                // the console.
                names = (string[])rpc.RPC(typeof(string[]), "GetSubFolderFileNames", remoteDirectory);

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }

            if(names == null)
            {
                TryConnection();
                // The full listing can be slow, so the read timeout is raised for this one call
                // and then set back to 10 seconds, even when the call throws.
                rpc.SetReadTimeout(60000);  // 1 minute
                List<FileDescription> list;
                try
                {
                    list = (List<FileDescription>)rpc.RPC(typeof(List<FileDescription>), "GetSubFolderFileList", remoteDirectory);
                }
                finally
                {
                    rpc.SetReadTimeout(10000);  // 10 seconds
                }
                // An exception from the fallback call is not caught here, so it reaches the caller
                // once the timeout has been restored.
                foreach (FileDescription file in list)
                {
                    files.Add(new FileName(file.FilePath));
                }
            }
            else
            {
                foreach (string name in names)
                    files.Add(new FileName(name));
                return files;
            }
            return files;
        }

        protected override FileByteInfo GetNumBytesInRemoteFile(string file)
        {
            FileByteInfo result = new FileByteInfo();

            long numBytes = (long)(rpc.RPC(typeof(long), "GetNumBytes", file));

            // A byte count of zero is read as absent, so an existing empty file reports
            // FilePresent as false.
            if (numBytes != 0)
            {
                result.FilePresent = true;
                result.BytesInFile = numBytes;
            }
            else
            {
                result.FilePresent = false;
            }
            return result;
        }

        protected override void Disconnect()
        {
            // Do nothing.... no physical connection to disconnect...
        }

        protected override bool CheckUploadDirectoryExists(string destinationFolder)
        {
            return (bool)rpc.RPC(typeof(bool), "CheckDirectoryExists", destinationFolder);
        }

        protected override bool TryConnection()
        {
            if(!rpc.IsConnected)
                rpc.Connect();

            return rpc.IsConnected;
        }

        protected override bool CheckDevicePresent()
        {
            return true;
        }

        protected override TransferInfo DownloadFile(string localDestination, string remoteFile, bool overwrite)
        {
            TransferInfo result = new TransferInfo();

            // The overwrite flag is not passed to StreamDownload.
            bool success = rpc.StreamDownload(remoteFile, localDestination);

            if (success)
                result.TransferSuccessful = true;
            else
                result.TransferSuccessful = false;

            return result;
        }

        protected override TransferInfo UploadFile(string localFile, string remoteFolder, bool overwrite)
        {
            TransferInfo result = new TransferInfo();


            // As in DownloadFile, overwrite is not passed on, and the client is closed after the
            // upload whatever its result.
            bool success = rpc.StreamUpload(localFile, remoteFolder);

            if(success)
                result.TransferSuccessful = true;
            else
                result.TransferSuccessful = false;

            rpc.Close();


            return result;
        }
    }
}

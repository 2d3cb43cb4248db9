/*
 * Event argument types that report transfer outcomes: a failed transaction's file, a
 * file-existence check, a missing directory, and transfer progress. Each one only holds public
 * fields set by its constructor and has no logic of its own.
 */
using System;
using System.Collections.Generic;

namespace XgaCSharp.DataTransfers
{

    /// <summary>
    /// Unlike the other argument types here, this one does not derive from EventArgs, so it cannot
    /// be passed where an EventArgs is required.
    /// </summary>
    public class UnsuccessfulTransactionEventArgs
    {
        /// <summary>
        /// This is the file that was successfully transfered BEFORE the .last file was uploaded. 
        /// </summary>
        public string UnsuccessfulFile;
        public UnsuccessfulTransactionEventArgs(string unsuccessfulFile)
        {
            this.UnsuccessfulFile = unsuccessfulFile;
        }
    }

    public class CheckedFileExistsEventArgs : EventArgs
    {
        public bool exists;
        public string file;
        public CheckedFileExistsEventArgs(bool exists, string file)
        {
            this.file = file;
            this.exists = exists;
        }
    }

    public class DirectoryNotFoundEventArgs : EventArgs
    {
        public string missingDirectory;
        public DirectoryNotFoundEventArgs(string missingDirectory)
        {
            this.missingDirectory = missingDirectory;
        }
    }
    
    public class TransferProgressChangedEventArgs : EventArgs
    {
        public string currentFile;
        public TransferDirection transferDirection;

        /// <summary>
        /// Holds the caller's list itself rather than a copy, so later changes to that list show
        /// through this argument.
        /// </summary>
        public List<string> filesToTransfer;

        public int numFilesTransfered;

        public TransferStartingOrFinished startingOrFinished;
       
        public TransferProgressChangedEventArgs(string currentFile, TransferDirection direction, List<string> filesToTransfer, int numFilesTransfered, TransferStartingOrFinished startingOrFinished)
        {
            this.currentFile = currentFile;
            this.transferDirection = direction;
            this.filesToTransfer = filesToTransfer;
            this.numFilesTransfered = numFilesTransfered;
            this.startingOrFinished = startingOrFinished;
        }
    }
}

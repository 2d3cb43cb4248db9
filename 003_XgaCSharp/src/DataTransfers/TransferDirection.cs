namespace XgaCSharp.DataTransfers
{

    //When we start the filetransfer thread we can pass it an enum that
    //specifies which method to run to process the file transfer (i.e upload or download)
    public enum TransferDirection
    {
        /// <summary>
        /// Chooses which operation the transfer thread runs.
        /// </summary>
        Upload,
        Download
    }
}

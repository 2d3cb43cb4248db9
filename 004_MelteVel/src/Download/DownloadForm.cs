namespace MelteVel.Download
{
    interface DownloadForm
    {
        /// <summary>
        /// True once the download has completed.
        /// </summary>
        bool DownloadFinished { get; }
    }
}

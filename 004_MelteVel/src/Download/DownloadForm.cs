/*
 * Contract for a modal download dialog that reports whether downloading finished.
 */
namespace MelteVel.Download
{
    interface DownloadForm
    {
        bool DownloadFinished { get; }

        System.Windows.Forms.DialogResult ShowDialog();
    }
}

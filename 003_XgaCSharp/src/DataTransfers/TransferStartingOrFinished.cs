/*
 * Two states marking whether a transfer is starting or has finished.
 */
namespace XgaCSharp.DataTransfers
{
    public enum TransferStartingOrFinished
    {
        Starting,
        Finished
    }
}

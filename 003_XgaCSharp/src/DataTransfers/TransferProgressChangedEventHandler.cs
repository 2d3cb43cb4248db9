/*
 * Handler signature taking a sender and TransferProgressChangedEventArgs for its event.
 */
namespace XgaCSharp.DataTransfers
{
    public delegate void TransferProgressChangedEventHandler(object sender, TransferProgressChangedEventArgs e);
}

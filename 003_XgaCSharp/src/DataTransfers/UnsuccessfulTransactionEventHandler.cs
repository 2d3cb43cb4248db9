/*
 * Handler signature taking a sender and UnsuccessfulTransactionEventArgs for its event.
 */
namespace XgaCSharp.DataTransfers
{
    public delegate void UnsuccessfulTransactionEventHandler(object sender, UnsuccessfulTransactionEventArgs e);
}

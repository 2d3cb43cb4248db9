/*
 * Handler signature taking a sender and ConnectionTriedEventArgs for its event.
 */
namespace XgaCSharp.DataTransfers
{
    public delegate void ConnectionTriedEventHandler(object sender, ConnectionTriedEventArgs e);
}

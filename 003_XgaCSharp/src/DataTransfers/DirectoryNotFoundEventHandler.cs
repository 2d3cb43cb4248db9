/*
 * Handler signature taking a sender and DirectoryNotFoundEventArgs for its event.
 */
namespace XgaCSharp.DataTransfers
{
    public delegate void DirectoryNotFoundEventHandler(object sender, DirectoryNotFoundEventArgs e);
}

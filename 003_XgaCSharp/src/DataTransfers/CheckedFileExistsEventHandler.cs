/*
 * Handler signature taking a sender and CheckedFileExistsEventArgs for its event.
 */
namespace XgaCSharp.DataTransfers
{
    public delegate void CheckedFileExistsEventHandler(object sender, CheckedFileExistsEventArgs e);
}

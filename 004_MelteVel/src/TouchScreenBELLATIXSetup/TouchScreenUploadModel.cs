/*
 * Uploads the touch-screen database file from the instrument's local folder to the touch-screen
 * base path on the instrument, picking a transfer method from the instrument's connection flags
 * and reporting each outcome in a message box.
 */
using System.IO;
using XgaCSharp.DataTransfers;
using System.Windows.Forms;

namespace MelteVel.TouchScreenBELLATIXSetup
{
    class TouchScreenUploadModel : TouchScreenSetup.ITouchScreenSetupModel
    {
        /// <summary>
        /// The same file name is used for both the local source and the remote target.
        /// </summary>
        const string DataBaseFileName = "bellatix3510.sdf";
        XGA xga;

        public TouchScreenUploadModel(XGA currentInstrument)
        {
            xga = currentInstrument;
        }

        public void UploadDatabase()
        {
            DataTransfer dataTransfer;

            // ActiveSync instruments try RAPI first and fall back to RPC over the IP address;
            // others try RPC first and fall back to RAPI. With neither connected, a message is
            // shown and nothing is uploaded.
            if (xga.IsActiveSync)
            {
                if (xga.ActiveSyncConnected)
                {
                    dataTransfer = new RapiDataTransfer();
                }
                else if (xga.RpcConnected)
                {
                    dataTransfer = new RpcDataTransfer(xga.IPAddress);
                }
                else
                {
                    MessageBox.Show("could not connect to activeSync");
                    return;
                }
            }
            else
            {
                if (xga.RpcConnected)
                {
                    dataTransfer = new RpcDataTransfer(xga.IPAddress);
                }
                else if (xga.ActiveSyncConnected)
                {
                    dataTransfer = new RapiDataTransfer();
                }
                else
                {
                    MessageBox.Show("could not connect to " + xga.IPAddress);
                    return;
                }
            }

            string remoteFilePath = Path.Combine(xga.TouchScreenInfo.BasePath, DataBaseFileName);
            string localFilePath = Path.Combine(xga.Folder, DataBaseFileName);
            // A failed upload is reported to the user instead of being thrown to the caller.
            if (dataTransfer.UploadFileReturnBool(localFilePath, remoteFilePath))
            {
                MessageBox.Show("Database uploaded successfully");
            }
            else
            {
                MessageBox.Show("Unable to Upload Database");
            }
        }
    }
}

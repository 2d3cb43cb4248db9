/*
 * Pairs a display label with the address string that TSScan.ScanDevices parses and sends its
 * broadcast to; both are unchecked get/set properties.
 */
namespace XgaCSharp.TouchScreenScanning
{
    public class NetworkToScan
    {
        #region Declarations
        private string _DisplayText;
        private string _IPAddress;
        #endregion Declarations

        #region Properties
        public string DisplayText
        {
            get { return _DisplayText; }
            set { _DisplayText = value; }
        }
        public string IPAddress
        {
            get { return _IPAddress; }
            set { _IPAddress = value; }
        }
        #endregion Properties
    }
}

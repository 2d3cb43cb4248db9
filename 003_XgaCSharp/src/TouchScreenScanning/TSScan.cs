using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Management;
using System.Windows.Forms;
using XgaCSharp.BELLATIXClasses;

namespace XgaCSharp.TouchScreenScanning
{
    /// <summary>
    /// This class is used to generically scan for touchscreen devices based
    /// network scanning and SendTo and RecieveFrom network commands
    /// </summary>
    public class TSScan
    {
        #region Declarations
        /// <summary>
        /// The same value bounds the total listening window in ScanDevices and each single receive
        /// and send on the socket.
        /// </summary>
        private const int _scanTimeoutMilliseconds = 2000;
        private List<NetworkToScan> networksToScan = new List<NetworkToScan>();
        #endregion Declarations

        #region Constructor Methods
        /// <summary>
        /// Public constructor for TSScan objects
        /// </summary>
        public TSScan()
        {
            // The list is filled once here, so adapters added later are not seen until a new
            // TSScan is made.
            InitiateNetworksToScan();
        }
        /// <summary>
        /// Private Method which initiates the networksToScan list
        /// </summary>
        private void InitiateNetworksToScan()
        {
            // DEFAULT is added first so that index 0, which the parameterless ScanDevices uses, is
            // always the default network (the BroadcastAddress setting, else the limited broadcast).
            InitializeDefaultNetwork();
            InitializeNetworkAdapterNetworks();
        }
        /// <summary>
        /// Private method to initialize the default network
        /// </summary>
        private void InitializeDefaultNetwork()
        {
            NetworkToScan newNetworkToScan = new NetworkToScan();
            newNetworkToScan.DisplayText = "DEFAULT";
            // The program's .config may point the scan elsewhere (BroadcastAddress); else the limited broadcast.
            newNetworkToScan.IPAddress = System.Configuration.ConfigurationManager.AppSettings["BroadcastAddress"] ?? "255.255.255.255";
            networksToScan.Add(newNetworkToScan);
        }
        /// <summary>
        /// Private method to initialize the networks that are
        /// based off the network adapters
        /// </summary>
        private void InitializeNetworkAdapterNetworks()
        {
            try
            {
                // Any failure in the WMI query is swallowed by the catch below, leaving only
                // DEFAULT in the list.
                ManagementClass manClass = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection manCollection = manClass.GetInstances();
                List<string> ipAddresses = new List<string>();
                //Populate list with enabled IP V4 addresses for the network adapters
                foreach (ManagementObject manObject in manCollection)
                {
                    // Only the first address of each enabled adapter is taken.
                    if ((bool)manObject["IPEnabled"])
                    {
                        string[] addresses = (string[])manObject["IPAddress"];
                        ipAddresses.Add(addresses[0]);
                    }
                }
                //Populate Networks to scan
                // - don't populate if only one network found (to avoid duplication of DEFAULT)
                if (ipAddresses.Count > 1)
                {
                    foreach (string ipAddress in ipAddresses)
                    {
                        byte[] bytes = IPAddress.Parse(ipAddress).GetAddressBytes();
                        // Forcing the last octet to 255 gives the broadcast address only for a /24
                        // mask; the adapter's real subnet mask is not consulted.
                        bytes[3] = 255;
                        IPAddress newAddress = new IPAddress(bytes);
                        NetworkToScan newNetworkToScan = new NetworkToScan();
                        string networkAddress = newAddress.ToString();
                        int i = networkAddress.LastIndexOf(".");
                        newNetworkToScan.IPAddress = networkAddress.Substring(0, i + 1) + "255";
                        newNetworkToScan.DisplayText = networkAddress.Substring(0, i + 1) + "???";
                        networksToScan.Add(newNetworkToScan);
                    }
                }
            }
            catch { }
        }
        #endregion Constructor Methods

        #region Public Methods
        /// <summary>
        /// Scans a network based on the first NetworkToScan in the 
        /// networksToScan list
        /// </summary>
        /// <returns>List of BELLATIX Touchscreens</returns>
        public List<TouchscreenInfo> ScanDevices()
        {
            // Index 0 is always present because the default network is added in the constructor
            // before any adapter query.
            return ScanDevices(networksToScan[0]);
        }
        /// <summary>
        /// Scans the passed network for touchscreens
        /// </summary>
        /// <param name="network">The network in which to scan</param>
        public List<TouchscreenInfo> ScanDevices(NetworkToScan network)
        {
            List<TouchscreenInfo> docks = new List<TouchscreenInfo>();
            int timeout = _scanTimeoutMilliseconds;
            // The socket is disposed when this method ends, also when a send fails.
            using Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
            s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, timeout);
            s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, timeout);
            IPAddress broadcast = IPAddress.Parse(network.IPAddress);
            byte[] sendbuf = Encoding.ASCII.GetBytes("\0Request RCM ID from");
            // SendTo and the ReceiveFrom calls below share ep, so ReceiveFrom overwrites it with
            // each responder's address.
            EndPoint ep = new IPEndPoint(broadcast, 9999);
            s.SendTo(sendbuf, ep);
            // DateTime ticks are 100 ns each, so the loop bound of timeout * 10000 equals the
            // timeout in milliseconds; 2000 ms is 20,000,000 ticks.
            long stime = DateTime.Now.Ticks;
            int recv = 0;
            string str = "";
            char[] unwantedChars = new char[1];
            // This is the character '0', not the null character.
            unwantedChars[0] = Convert.ToChar("0");
            long checktime = DateTime.Now.Ticks - stime;
            // Each ReceiveFrom may block up to the receive timeout, so the loop can run past the
            // window by up to one timeout.
            while (checktime < timeout * 10000)
            {
                // A fresh buffer each pass keeps bytes from an earlier, longer reply out of the
                // next one.
                byte[] recvbuf = new byte[254];
                try
                {
                    // On a receive timeout recv keeps the value from the previous pass.
                    recv = s.ReceiveFrom(recvbuf, ref ep);
                }
                catch (Exception e)
                {
                    // Receive timeouts, and a receive cut off as the program ends, are recognised by
                    // their exception, so they are ignored while other socket errors are shown to the user.
                    SocketException se = e as SocketException;
                    if (!(e is System.Threading.ThreadAbortException) && !(se != null && (se.SocketErrorCode == SocketError.TimedOut || se.SocketErrorCode == SocketError.Interrupted)))
                        MessageBox.Show(e.Message);
                }
                if (recv > 0)
                {
                    // The whole 254-byte buffer is decoded, not only the recv bytes received, so
                    // trailing nulls are left for TouchscreenInfo to trim.
                    str = Encoding.ASCII.GetString(recvbuf, 0, recvbuf.Length).TrimStart(unwantedChars);
                    try
                    {
                        // Replies that do not start with "TS+" are dropped.
                        if (str.StartsWith("TS+"))
                            docks.Add(new TouchscreenInfo(str));
                    }
                    catch 
                    {
                        // When a reply cannot be parsed, a default entry is added in its place.
                        docks.Add(new TouchscreenInfo());
                    }
                }
                checktime = DateTime.Now.Ticks - stime;
            }
            return docks;
        }
        /// <summary>
        /// Returns the networkToScan list
        /// </summary>
        public List<NetworkToScan> GetNetworksToScan()
        {
            return networksToScan;
        }
        #endregion Public Methods
    }
}

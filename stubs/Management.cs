// Stand-in for System.Management (WMI, a Windows service; Mono's throws NotImplementedException):
// the class "Win32_NetworkAdapterConfiguration" with the properties the project reads ("IPEnabled",
// "IPAddress"), answered from System.Net.NetworkInformation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace System.Management
{
    /// <summary>
    /// Only the class "Win32_NetworkAdapterConfiguration" is answered in this stub; any other path
    /// throws ManagementException when GetInstances runs, whereas WMI answers for every class it
    /// defines.
    /// </summary>
    public class ManagementClass
    {
        private string path;

        public ManagementClass(string path)
        {
            this.path = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            if (path != "Win32_NetworkAdapterConfiguration")
                throw new ManagementException("Invalid class " + path);
            List<ManagementObject> adapters = new List<ManagementObject>();
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                // Windows lists no loopback adapter in this class.
                if (nic.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                    continue;
                List<string> addresses = new List<string>();
                // Only IPv4 addresses go into IPAddress in this stub, while the WMI property also
                // lists an adapter's IPv6 addresses.
                foreach (UnicastIPAddressInformation a in nic.GetIPProperties().UnicastAddresses)
                    if (a.Address.AddressFamily == AddressFamily.InterNetwork)
                        addresses.Add(a.Address.ToString());
                bool enabled = nic.OperationalStatus == OperationalStatus.Up && addresses.Count > 0;
                Dictionary<string, object> properties = new Dictionary<string, object>();
                properties["Description"] = nic.Description;
                properties["IPEnabled"] = enabled;
                properties["IPAddress"] = enabled ? addresses.ToArray() : null;
                adapters.Add(new ManagementObject(properties));
            }
            return new ManagementObjectCollection(adapters);
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private List<ManagementObject> items;

        internal ManagementObjectCollection(List<ManagementObject> items)
        {
            this.items = items;
        }

        public int Count { get { return items.Count; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        /// <summary>
        /// Disposing does nothing in this stub; the System.Management collection releases the WMI
        /// objects it holds.
        /// </summary>
        public void Dispose() { }
    }

    public class ManagementObject
    {
        private Dictionary<string, object> properties;

        internal ManagementObject(Dictionary<string, object> properties)
        {
            this.properties = properties;
        }

        public object this[string propertyName]
        {
            get
            {
                if (!properties.ContainsKey(propertyName))
                    throw new ManagementException("Not found");
                return properties[propertyName];
            }
        }
    }

    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message) { }
    }
}

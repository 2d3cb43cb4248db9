/*
 * Broadcasts a UDP query on port 9999 to find devices on the local networks and turns each reply
 * into a Rabbit. getRabbits works out a broadcast address for each IP-enabled adapter through WMI,
 * then sends one query and reads replies for each of them. Every reply goes through addRabbit,
 * which filters and parses it into the Rabbits collection. The status field is huntingRabbits
 * while a search runs, so waitForSearchCompletion can block until getRabbits sets it back to
 * waiting. finishedSearching fires once all adapters are done.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
using System.Net.NetworkInformation;
using System.Management;

namespace MelteVel {
    public class Rabbit
    {

        public string Model;

        public string IPAddress;

        public string Version;

        public string fullTextResponse;

        public string SerialNumber;

        public string macAddress;

        public override string ToString()
        {
            return "[" + IPAddress + "] " + Model + " SN " + SerialNumber;
        }
    }

    public class Elmer
    {

        /// <summary>
        /// Cleared at the start of each getRabbits call and filled by addRabbit.
        /// </summary>
        public Collection Rabbits = new Collection();

        /// <summary>
        /// In seconds: times 1000 gives the socket send and receive timeouts, and it is also the
        /// limit on total seconds of reading since the search began.
        /// </summary>
        public int timeout = 5;

        /// <summary>
        /// Matched case-insensitively as a substring of the reply text; the empty default matches
        /// every reply.
        /// </summary>
        public string filter = "";

        /// <summary>
        /// Compared exactly with the reply's address without its port; empty turns the check off.
        /// </summary>
        public string ipfilter = "";

        /// <summary>
        /// Ends reading for the current adapter after the first accepted reply; the remaining
        /// adapters are still queried.
        /// </summary>
        public bool quitSearchingAfterOne;

        private finishedSearchingEventHandler finishedSearchingEvent;

        public event finishedSearchingEventHandler finishedSearching {
            add {
                finishedSearchingEvent = (finishedSearchingEventHandler)System.Delegate.Combine(finishedSearchingEvent, value);
            }
            remove {
                finishedSearchingEvent = (finishedSearchingEventHandler)System.Delegate.Remove(finishedSearchingEvent, value);
            }
        }

        public delegate void finishedSearchingEventHandler();

        public enum elmerStatus
        {
            waiting,
            huntingRabbits
        }

        public elmerStatus status;

        /// <summary>
        /// Pumps the Windows message loop until getRabbits sets status back to waiting, so the UI
        /// stays responsive while the caller blocks.
        /// </summary>
        public void waitForSearchCompletion()
        {
            while (status != elmerStatus.waiting)
                Application.DoEvents();
        }

        public void getRabbits()
        {
            clearRabbits();
            status = elmerStatus.huntingRabbits;
            byte[] bqry = System.Text.Encoding.ASCII.GetBytes(" Is anybody there?");
            // Replacing the leading space makes the datagram start with a zero byte followed by
            // the text.
            bqry[0] = 0;
            byte[] rBuff = new byte[255];
            int Port = 9999;
            // Falls back to the limited broadcast address when the config key is absent.
            string BroadcastIP = System.Configuration.ConfigurationManager.AppSettings["BroadcastAddress"] ?? "255.255.255.255";
            Socket socket = null;
            IPEndPoint EP;
            IPEndPoint rabbitEP;
            bool rDone;
            int retstat;
            DateTime recStop;
            DateTime startTime = DateAndTime.Now;
            int totalTime = timeout * 1000;
            EP = new IPEndPoint(IPAddress.Parse(BroadcastIP), Port);
            rabbitEP = EP;
            Collection localAddresses = new Collection();
            try
            {
                ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    if (Convert.ToBoolean(mo["IPEnabled"]))
                    {
                        string[] IPAddresses = (string[])mo["IPAddress"];
                        string ip = IPAddresses[0];
                        int lastSpot = ip.LastIndexOf(".");
                        string broadcastIP = ip.Substring(0, lastSpot + 1) + "255";
                        localAddresses.Add(broadcastIP);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
            foreach (string adapterBroadcastIP in localAddresses)
            {
                BroadcastIP = adapterBroadcastIP;
                try
                {
                    socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                    socket.SetSocketOption(SocketOptionLevel.Socket,
                        SocketOptionName.Broadcast, 1);
                    socket.SetSocketOption(SocketOptionLevel.Socket,
                        SocketOptionName.ReceiveTimeout, totalTime);
                    socket.SetSocketOption(SocketOptionLevel.Socket,
                        SocketOptionName.SendTimeout, totalTime);
                    // The query is sent to EP, which still holds the address set before the loop.
                    retstat = socket.SendTo(bqry, 0, bqry.Length, SocketFlags.None, EP);
                    if ((retstat > 0))
                    {
                        recStop = DateTime.Now.AddMilliseconds(totalTime);
                        // Busy-waits for the first datagram or until totalTime has passed.
                        while ((socket.Available == 0) && (DateTime.Now < recStop))
                        {
                        }

                        if (socket.Available != 0)
                        {
                            // startTime is taken once before all adapters, so this one window of
                            // seconds is shared by the whole search.
                            while (DateAndTime.DateDiff(DateInterval.Second, startTime, DateAndTime.Now) < this.timeout)
                            {
                                rBuff = new byte[255];
                                try
                                {
                                    EndPoint remoteEP = EP;
                                    retstat = socket.ReceiveFrom(rBuff, ref remoteEP);
                                    // rabbitEP holds the replying device's address; EP keeps the broadcast address.
                                    rabbitEP = (IPEndPoint)remoteEP;
                                }
                                catch (Exception)
                                {
                                    if ((DateAndTime.DateDiff(DateInterval.Second, startTime, DateAndTime.Now) >= this.timeout))
                                        break;
                                }
                                rDone = addRabbit(rBuff, rabbitEP, retstat);
                                if (quitSearchingAfterOne && rDone)
                                    break;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("UDP Broadcast failed...");
                        return;
                    }
                }
                catch (Exception e)
                {
                    // Errors whose message contains this text are ignored; any other error is
                    // shown, and the next adapter is still tried.
                    if (e.Message.IndexOf("failed to respond") < 0)
                        MessageBox.Show(e.ToString());
                }
                finally
                {
                    // Runs even on the early return above, so each adapter's socket is closed.
                    socket.Close();
                }
            }

            // Handlers run before status returns to waiting, so they still see huntingRabbits.
            if (finishedSearchingEvent != null)
                finishedSearchingEvent();
            status = elmerStatus.waiting;
        }

        private bool addRabbit(byte[] rBuff, IPEndPoint rabbitIP, int retstat)
        {
            int i;
            //retstat is bytecount
            bool foundRabbit = false;
            string str = "";
            string Model = "";
            string Version = "";
            string SerialNumber = "";

            string ipAddr = rabbitIP.ToString();
            // IPEndPoint.ToString gives "address:port"; cutting five characters removes a
            // four-digit port such as ":9999".
            ipAddr = ipAddr.Substring(0, ipAddr.Length - 5);
            if (ipfilter != "")
            {
                if (ipAddr != ipfilter)
                {
                    return false;
                }
            }
            //get text from buffer
            for (i = 20; i <= retstat - 1; i++)
            {
                if (rBuff[i] > 19 && rBuff[i] < 128)
                    str = str + Strings.Chr(rBuff[i]);
            }

            str = str.Trim();
            int FindVer = str.IndexOf("Ver");
            // Requires "Ver" after position 0, so a reply without a model before it is not parsed.
            if ((FindVer > 0))
            {
                Model = str.Substring(0, FindVer);
                int FindSerialNumber = str.IndexOf(" SN");
                if ((FindSerialNumber > 0))
                {
                    foundRabbit = true;
                    // The version is the text between "Ver" and " SN"; in "BELLATIX Ver1.2 SN123", that
                    // is "1.2".
                    Version = str.Substring(Model.Length + 3, FindSerialNumber - (Model.Length + 3));
                    if ((FindSerialNumber + 3) < str.Length)
                    {
                        // The serial number is everything after " SN", e.g. "123" in "... SN123";
                        // if the text ends at " SN" it stays empty.
                        SerialNumber = str.Substring(FindSerialNumber + 3, str.Length - (FindSerialNumber + 3));
                    }
                    else
                    {
                        SerialNumber = "";
                    }
                }
            }
            // Bytes 6 to 11 of the reply; Conversion.Hex does not pad, so 0x0A shows as "A".
            string macAddr = Conversion.Hex(rBuff[6]) + ":" +
            Conversion.Hex(rBuff[7]) + ":" +
            Conversion.Hex(rBuff[8]) + ":" +
            Conversion.Hex(rBuff[9]) + ":" +
            Conversion.Hex(rBuff[10]) + ":" +
            Conversion.Hex(rBuff[11]);
            // A reply counts only when both "Ver" and " SN" were found and the filter matches.
            if (foundRabbit && str.ToUpper().IndexOf(this.filter.ToUpper()) >= 0)
            {
                Rabbit anotherRabbit = new Rabbit();
                anotherRabbit.fullTextResponse = str;
                anotherRabbit.Model = Model.Trim();
                anotherRabbit.Version = Version.Trim();
                anotherRabbit.SerialNumber = SerialNumber.Trim();
                anotherRabbit.IPAddress = ipAddr;
                anotherRabbit.macAddress = macAddr;
                if (anotherRabbit.Model != "")
                    Rabbits.Add(anotherRabbit);
                return true;
            }
            return false;
        }

        private void clearRabbits()
        {
            Rabbits.Clear();
        }
    }

}

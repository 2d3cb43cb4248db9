/*
 * Describes one touchscreen found by a network scan, either parsed from a '+'-separated reply or
 * left at its defaults. Fields the reply doesn't supply keep their initial values, and ToString
 * joins the IP address or an ActiveSync tag with the model and serial number for display.
 */
using System;
using System.Text;
using XgaCSharp.BELLATIXClasses;

namespace XgaCSharp.TouchScreenScanning
{
    public class TouchscreenInfo
    {
        #region Declarations
        private string revision = "0";
        private string serialNumber = "Unknown";
        private string macAddress = "";
        private string ipAddress = "";
        private string pgarevision = "0.00";
        private string model = "BELLATIX";
        /// <summary>
        /// The default constructor leaves this true, so an unparsed instance displays as
        /// [ActiveSync]; the parsing constructor sets it false.
        /// </summary>
        private Boolean isActiveSync = true;
        private string basePath = "";
        #endregion Declarations

        #region Constructors
        /// <summary>
        /// Generic Constructor
        /// </summary>
        public TouchscreenInfo()
        {
        }
        /// <summary>
        /// Constructor based on RCM information
        /// </summary>
        public TouchscreenInfo(string RCMInfo)
        {
            // pieces[0] is the leading tag and is never read; each later field is set only if its
            // index exists, since GetUpperBound(0) > k means at least k+2 pieces. For
            // TS+r1+addr+mac only BELLATIXRevision, IPAddress and MACAddress are set and the rest
            // keep their defaults.
            string[] pieces = RCMInfo.Split(new char[] { '+' });
            // TS + bellatixRev + ip + MAC + Model + revision + SN + basePath
            if (pieces.GetUpperBound(0) > 0)
                BELLATIXRevision = pieces[1].TrimEnd(new char[] { '\0' });
            if (pieces.GetUpperBound(0) > 1)
                IPAddress = pieces[2].TrimEnd(new char[] { '\0' });
            if (pieces.GetUpperBound(0) > 2)
                MACAddress = pieces[3].TrimEnd(new char[] { '\0' });
            if (pieces.GetUpperBound(0) > 3)
                Model = pieces[4].TrimEnd(new char[] { '\0' });
            if (pieces.GetUpperBound(0) > 4)
                Revision = pieces[5].TrimEnd(new char[] { '\0' });
            if (pieces.GetUpperBound(0) > 5)
                SerialNumber = pieces[6].TrimEnd(new char[] { '\0' });
            // TrimEnd strips trailing '\0' characters, which matters most on the last field
            // present because TSScan decodes its whole 254-byte receive buffer.
            if (pieces.GetUpperBound(0) > 6)
                BasePath = pieces[7].TrimEnd(new char[] { '\0' });
            // Set false for every parsed reply, so ToString shows the IP address instead of
            // [ActiveSync].
            IsActiveSync = false;
        }
        #endregion Constructors

        #region Properties
        public string Revision
        {
            get { return revision; }
            set { revision = value; }
        }
        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }
        public string MACAddress
        {
            get { return macAddress; }
            set { macAddress = value; }
        }
        public string IPAddress
        {
            get { return ipAddress; }
            set { ipAddress = value; }
        }
        public string BELLATIXRevision
        {
            // BELLATIXRevision is stored in the pgarevision field with the default "0.00".
            get { return pgarevision; }
            set { pgarevision = value; }
        }
        public string Model
        {
            get { return model; }
            set { model = value; }
        }
        public string BasePath
        {
            get { return basePath; }
            set { basePath = value; }
        }
        public bool IsActiveSync
        {
            get { return isActiveSync; }
            set { isActiveSync = value; }
        }
        #endregion Properties

        #region Overrides
        /// <summary>
        /// Override for ToString method
        /// </summary>
        public override string ToString()
        {
            // With defaults this yields [ActiveSync] BELLATIX SN Unknown, and a parsed device
            // gives its IP address in brackets followed by Model SN SerialNumber.
            StringBuilder output = new StringBuilder();
            if (IsActiveSync)
                output.Append("[ActiveSync] ");
            else
                output.Append("[" + IPAddress + "] ");
            output.Append(DeviceDisplay());
            return output.ToString();
        }
        #endregion Overrides

        #region Private Methods
        /// <summary>
        /// Start of builder for device stuff
        /// </summary>
        private string DeviceDisplay()
        {
            return Model + " SN " + SerialNumber;
        }
        #endregion Private Methods
    }
}

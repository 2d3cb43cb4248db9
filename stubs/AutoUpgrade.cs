// Stand-in for devX.AutoUpgrade, a third-party updater that asks the maker's update server.
// Create(url) names the update manifest, an XML file whose <version> element holds the newest
// version and whose optional <installer> element names the setup program (relative to the
// manifest). IsUpgradeAvailable compares that version with the program's; a server that cannot
// be reached, or a manifest that cannot be read, means no update. With install true it fetches
// the installer to the temporary folder and starts it.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Xml;

namespace devX
{
    public class AutoUpgrade
    {
        private const int TimeoutMilliseconds = 10000;
        private readonly Uri _manifest;

        private AutoUpgrade(Uri manifest)
        {
            _manifest = manifest;
        }

        public static AutoUpgrade Create(string url)
        {
            return new AutoUpgrade(new Uri(url));
        }

        public bool IsUpgradeAvailable(bool install)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                WebRequest request = WebRequest.Create(_manifest);
                request.Timeout = TimeoutMilliseconds;
                using (WebResponse response = request.GetResponse())
                using (Stream s = response.GetResponseStream())
                {
                    doc.Load(s);
                }
            }
            catch (Exception)
            {
                return false;
            }
            XmlNode version = doc.SelectSingleNode("//version");
            Version newest;
            if (version == null || !Version.TryParse(version.InnerText.Trim(), out newest))
            {
                return false;
            }
            Assembly program = Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly();
            if (newest <= program.GetName().Version)
            {
                return false;
            }
            XmlNode installer = doc.SelectSingleNode("//installer");
            if (install && installer != null)
            {
                Uri from = new Uri(_manifest, installer.InnerText.Trim());
                string to = Path.Combine(Path.GetTempPath(), Path.GetFileName(from.LocalPath));
                try
                {
                    using (WebClient client = new WebClient())
                    {
                        client.DownloadFile(from, to);
                    }
                    Process.Start(to);
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return true;
        }
    }
}

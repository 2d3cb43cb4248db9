/*
 * Holds the list of configured instruments and loads or saves it as XML in XGA.config beside the
 * application. GetConfig sets the static configpath and returns the file's contents, or a new
 * empty configuration when the file is missing or cannot be read; it does not assign XGAConfig.
 * SaveXGAConfig writes the static XGAConfig to configpath, so GetConfig must have run first to set
 * that path, and then raises XGAConfigUpdated.
 */
using System;
using System.Collections.Generic;

using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace MelteVel
{
    [Serializable()]
    [XmlInclude(typeof(XGATemplate))]
    public class XGAConfiguration
    {
        public delegate void XGAConfigUpdatedEventHandler();
        private static XGAConfigUpdatedEventHandler XGAConfigUpdatedEvent;
        public static event XGAConfigUpdatedEventHandler XGAConfigUpdated
        {
            // Handlers are combined into one static delegate and stay referenced until they are
            // removed.
            add { XGAConfigUpdatedEvent = (XGAConfigUpdatedEventHandler)System.Delegate.Combine(XGAConfigUpdatedEvent, value); }
            remove { XGAConfigUpdatedEvent = (XGAConfigUpdatedEventHandler)System.Delegate.Remove(XGAConfigUpdatedEvent, value); }
        }

        public static string configpath;

        public static XGAConfiguration XGAConfig;

        public static XGAConfiguration GetConfig()
        {
            // Read the configuration from XML file 
            // create an XmlSerializer for the ApplicationSettings type
            configpath = Path.Combine(Application.StartupPath, "XGA.config");
            XGAConfiguration deserializedSettings;
            if (File.Exists(configpath))
            {
                try
                {
                    XmlSerializer ser = new XmlSerializer(typeof(XGAConfiguration));
                    using (FileStream fs = new FileStream(configpath, FileMode.Open))
                    {
                        deserializedSettings = (XGAConfiguration)ser.Deserialize(fs);
                    }
                    return deserializedSettings;
                }
                catch (Exception)
                {
                    // After the error is shown, control falls through to return the default
                    // configuration.
                    MessageBox.Show("COULD NOT OPEN CONFIG FILE", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return GetDefaultXGAConfiguration();
        }

        public static XGAConfiguration GetDefaultXGAConfiguration()
        {
            return new XGAConfiguration();
        }

        public static bool SaveXGAConfig()
        {
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(XGAConfiguration));
                // FileMode.Create replaces any existing file, so the earlier contents are lost
                // once the stream opens.
                FileStream fs = new FileStream(configpath, FileMode.Create);
                ser.Serialize(fs, XGAConfig);
                fs.Close();

                // The event is raised only after a successful write; a handler that throws lands
                // in the catch, so the method shows the save error and returns false.
                if (XGAConfigUpdatedEvent != null)
                    XGAConfigUpdatedEvent();
                

                return true;
            }
            catch (Exception)
            {
                MessageBox.Show(DraroNix.Language.Phrase("ERROR", "COULD_NOT_SAVE_CONFIG_FILE"), DraroNix.Language.Phrase("","ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        private List<XGA> _instruments;
        public List<XGA> Instruments
        {
            get { return _instruments; }
            set { _instruments = value; }
        }

        public XGAConfiguration()
        {
            // A new configuration starts with an empty list, never null; deserialization may
            // replace it through the setter.
            _instruments = new List<XGA>();
        }
    }

    
}

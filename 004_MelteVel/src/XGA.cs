/*
 * Describes one instrument that is stored as XML and keeps its files in a folder named after its
 * serial number under MelteVelModule.InstrumentsPath. That folder holds the database file that
 * GetPgadal opens and the Template.xml file that TemplateFromDisk and SaveTemplate read and write.
 * Template loads lazily: the first read goes to disk and falls back to the model's default
 * template, and the result is cached. Members marked XmlIgnore hold runtime state that is not
 * serialized.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using System.Data.SqlServerCe;
using XgaCSharp;
using DraroNix;
using XgaCSharp.TouchScreenScanning;
using XgaCSharp.BELLATIXClasses;
using MelteVel.TouchScreenBELLATIXSetup;

namespace MelteVel {
    [Serializable]
    public class XGA
    {
        private const string DATABASE_FILE_NAME = "bellatix3510.sdf";

        private TouchscreenInfo touchScreenInfo;
        [XmlIgnore]
        public TouchscreenInfo TouchScreenInfo {
            get { return touchScreenInfo; }
            // Setting the touchscreen info also overwrites BaseDirectory with its BasePath.
            set {
                touchScreenInfo = value;
                _baseDir = touchScreenInfo.BasePath;
            }
        }

        public bool DatabaseAvailable()
        {
            // Reading Folder creates the directory if needed, so this check can create an empty
            // folder.
            string filePath = System.IO.Path.Combine(Folder, DATABASE_FILE_NAME);
            return System.IO.File.Exists(filePath);
        }

        public PGADAL GetPgadal()
        {
            string pathToDatabase = System.IO.Path.Combine(Folder, DATABASE_FILE_NAME);
            // Makes a new PGADAL on every call; the caller owns the instance that is returned.
            return new PGADAL("DataSource=" + pathToDatabase);
        }

        public enum XGAModelType
        {
            BELLATIX,
            MGA
        }

        private XGAModelType _model;

        public XGAModelType Model
        {
            get { return _model; }
            set { _model = value; }
        }

        private string _name;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _serialnumber;

        public string SerialNumber
        {
            get { return _serialnumber; }
            set { _serialnumber = value; }
        }

        private string _ipaddress;

        public string IPAddress
        {
            get { return _ipaddress; }
            set { _ipaddress = value; }
        }

        private bool _legacy;

        public bool Legacy
        {
            get { return _legacy; }
            set { _legacy = value; }
        }

        private bool _isTouchscreen;

        public bool IsTouchscreen
        {
            get { return _isTouchscreen; }
            set { _isTouchscreen = value; }
        }

        private bool _isActiveSync;

        public bool IsActiveSync
        {
            get { return _isActiveSync; }
            set { _isActiveSync = value; }
        }

        /// <summary>
        /// The folder is named after SerialNumber under MelteVelModule.InstrumentsPath and is
        /// created on first read.
        /// </summary>
        public string Folder
        {
            get
            {
                // Path.Combine throws when SerialNumber is null, so the serial must be set before
                // any file member is used.
                string folderName = System.IO.Path.Combine(MelteVelModule.InstrumentsPath, SerialNumber);
                if (!System.IO.Directory.Exists(folderName))
                    System.IO.Directory.CreateDirectory(folderName);
                return folderName;
            }
        }

        private bool activeSyncConnected;
        [XmlIgnore]
        public bool ActiveSyncConnected
        {
            get { return activeSyncConnected; }
            set { activeSyncConnected = value; }
        }

        private bool rpcConnected;
        [XmlIgnore]
        public bool RpcConnected
        {
            get { return rpcConnected; }
            set { rpcConnected = value; }
        }

        public override string ToString()
        {
            return Name;
        }

        private XGATemplate _template;
        [XmlIgnore]
        public XGATemplate Template
        {
            get
            {
                if (_template != null)
                    return _template;
                // Nothing is cached yet, so this reads from disk, or uses the default, and caches
                // the result.
                return TemplateFromDisk();
            }
            set { _template = value; }
        }

        private string _baseDir;

        public string BaseDirectory {
            get {
                // Returns "" rather than null when nothing has been set.
                if (_baseDir != null)
                    return _baseDir;
                return "";
            }
            set { _baseDir = value; }
        }

        public XGATemplate TemplateFromDisk()
        {
            XGATemplate result = null;
            string path = System.IO.Path.Combine(Folder, "Template.xml");
            if (File.Exists(path))
            {
                XmlSerializer xs = new XmlSerializer(typeof(XGATemplate));
                FileStream fs = new FileStream(path, FileMode.Open);
                try
                {
                    result = (XGATemplate)xs.Deserialize(fs);
                }
                catch (Exception)
                {
                    // A file that cannot be deserialized is treated like a missing one and
                    // replaced by the default below.
                    result = null;
                }
                finally
                {
                    fs.Close();
                }
            }
            if (result == null)
                result = TemplateModule.GetDefaultTemplate(this.Model);
            _template = result;
            return result;
        }

        public void SaveTemplate()
        {
            if (Template == null)
                MessageBox.Show(Language.Phrase("ERROR", "TEMPLATE_IS_NULL"), Language.Phrase("", "ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            string path = System.IO.Path.Combine(this.Folder, "Template.xml");
            XmlSerializer xs = new XmlSerializer(typeof(XGATemplate));
            // FileMode.Create replaces any existing Template.xml.
            FileStream fs = new FileStream(path, FileMode.Create);
            try {
                xs.Serialize(fs, this.Template);
            } catch (Exception e) {
                MessageBox.Show(Language.Phrase("ERROR", "ERROR_SAVING") + Environment.NewLine + Environment.NewLine + e.ToString(), Language.Phrase("", "ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            } finally {
                fs.Close();
            }
        }
    }
}

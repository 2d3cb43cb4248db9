/*
 * Provides paths relative to the program's startup folder and loads the language text. The
 * Instruments folder is found, and created if missing, when the class's static fields are set up.
 * LoadLanguageFile does nothing if DraroNix.Language already has text loaded. Otherwise it reads
 * an XGA.lang file next to the program if one exists, or an embedded resource if not, passes the
 * text to DraroNix.Language and then applies the saved language code.
 */
using System.IO;
using System.Windows.Forms;
using System.Reflection;

namespace MelteVel
{
    public sealed class MelteVelModule
    {


        public static string ApplicationPath =  Application.StartupPath;

        /// <summary>
        /// Runs before the class is first used, so the folder exists by the time any code reads
        /// this path.
        /// </summary>
        public static string InstrumentsPath = MelteVelModule.GetInstrumentsPath();

        private  static string   GetInstrumentsPath()
        {
            string path = Path.Combine(Application.StartupPath, "Instruments");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }


        public static void LoadLanguageFile()
        {
            if (DraroNix.Language.LanguageIsLoaded())
            {
                return;
            }

            Assembly objAssembly = Assembly.GetEntryAssembly();
            string sFullText = "";
            if (File.Exists(Path.Combine(Application.StartupPath, "XGA.lang")))
            {
                // First, attempt to see if it exists as an external file
                FileStream fs = new FileStream(Path.Combine(Application.StartupPath, "XGA.lang"), FileMode.Open, FileAccess.Read);
                StreamReader sr = new StreamReader(fs);
                sFullText = sr.ReadToEnd();
                sr.Close();
                fs.Close();
            }
            else
            {
                // The stream is null if no resource has this name, and then the text stays empty.
                Stream stream = objAssembly.GetManifestResourceStream("MelteVel.Resources.XGA.lang");
                if (stream != null)
                {
                    StreamReader sr = new StreamReader(stream);
                    sFullText = sr.ReadToEnd();
                    sr.Close();
                    stream.Close();
                }
            }

            // An empty file and a missing resource both end up here, and the language code below
            // is still applied.
            if (sFullText == "")
            {
                MessageBox.Show("ERROR!!! No language file?  Invalid language file?  This is very bad.");
            }
            else
            {
                DraroNix.Language.LoadLanguageFileFromString(sFullText);
            }

            DraroNix.Language.LanguageString = global::My.Settings.Default.LanguageCode;


        }

    }

}

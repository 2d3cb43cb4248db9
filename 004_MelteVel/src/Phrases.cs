/*
 * Holds translated interface strings as readonly fields of one shared instance, each looked up
 * through Language.Phrase while that instance is being built. Because the field initializers run
 * when an instance is constructed, every phrase is looked up once per instance. ResetPhrases
 * builds a new instance so that the lookups run again.
 */
using DraroNix;

namespace MelteVel
{
    internal class Phrases
    {
        /// <summary>
        /// Created when the type is initialized, so the first access to Instance runs every lookup
        /// below.
        /// </summary>
        private static Phrases _instance = new Phrases();
        private Phrases() { }
        public static Phrases Instance { get { return _instance; } }
        /// <summary>
        /// Callers still holding the previous instance keep its strings, while Instance returns the
        /// newly looked-up ones.
        /// </summary>
        public static void ResetPhrases()
        {
            _instance = new Phrases();
        }

        #region "Strings"

        /// <summary>
        /// Every field passes the same category argument, with its English text as the phrase
        /// handed to Language.Phrase.
        /// </summary>
        public readonly string Downloading_with_ActiveSync = Phrase("", "Downloading with ActiveSync.");
        public readonly string Downloading_with_RPC = Phrase("", "Downloading with RPC.");
        public readonly string Must_be_connected_via_RPC_or_ActiveSync_before_download_ = Phrase("", "Must be connected via RPC or ActiveSync before download.");
        public readonly string Getting_file_descriptions = Phrase("", "Getting file descriptions");
        public readonly string Device_not_found = Phrase("", "Device not found");
        public readonly string could_not_find_directory__ = Phrase("", "could not find directory: ");
        public readonly string The_Device_is_Disconnected = Phrase("", "The Device is Disconnected");
        public readonly string found_file__ = Phrase("", "found file: ");
        public readonly string could_not_find_file__ = Phrase("", "could not find file: ");
        public readonly string DownloadFinished = Phrase("", "Download Finished");
        public readonly string Transaction_Unsuccessful__ = Phrase("", "Transaction Unsuccessful: ");
        public readonly string LanguageString = Phrase("", "Language");

        public readonly string Add = Phrase("", "Add");
        public readonly string Remove = Phrase("", "Remove");
        public readonly string Update = Phrase("", "Update");
        public readonly string Upload_Database = Phrase("", "Upload Database");
        
        #endregion //Strings

        /// <summary>
        /// Loads the language file first if none is loaded yet, so the field initializers work even
        /// before any other code has loaded a language.
        /// </summary>
        private static string Phrase(string Category, string Phrase)
        {
            if (!Language.LanguageIsLoaded())
                MelteVelModule.LoadLanguageFile();
            return Language.Phrase(Category, Phrase);
        }

    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace DraroNix
{
    #region Language Class
    /// <summary>
    /// Global translation state: one loaded file and one active language shared by all callers.
    /// </summary>
    public static class Language
    {
        /// <summary>
        /// Holds the currently active language string, default is to geht the language from the system.
        /// </summary>
        private static string _languagestring = GetLanguageString();
        /// <summary>
        /// Holds the contents of the language defintion file for the translation lookup table
        /// </summary>
        private static LanguageDefinitionFile _LangDefFile;

        /// <summary>
        /// Returns a list of the languages that are supported by _LangDefFile
        /// </summary>
        public static System.Collections.Generic.List<string> LanguageList
        {
            // Throws until a file has been loaded, as do Flags and Phrase.
            get
            {
                return _LangDefFile.GetListOfLanguages();
            }
        }

        /// <summary>
        /// Gets or sets the language that is used to translate strings.
        /// </summary>
        public static string LanguageString
        {
            get { return _languagestring; }
            // Set a two-letter code matching the language keys in the file, such as "de". Phrases
            // lacking that code fall back to "en".
            set { _languagestring = value; }
        }

        /// <summary>
        /// Returns false on any read or parse failure. The previously loaded definitions then stay
        /// in place, because the field is only assigned after deserialization succeeds.
        /// </summary>
        public static bool LoadLanguageFile(string FilePath)
        {
            try
            {
                XmlSerializer s = new XmlSerializer(typeof(LanguageDefinitionFile));

                using (TextReader r = new StreamReader(FilePath))
                {
                    _LangDefFile = (LanguageDefinitionFile)s.Deserialize(CreateSafeReader(r));
                    r.Close();
                }
            }
            catch (Exception) { return false; }

            return true;
        }


        /// <summary>
        /// Returns a list of Flag objects for use in a language menu
        /// </summary>
        public static System.Collections.Generic.List<Flag> Flags
        {
            get
            {
                return _LangDefFile.Flags;
            }
        }


        public static bool LoadLanguageFileFromString(string Contents)
        {
            try
            {
                XmlSerializer s = new XmlSerializer(typeof(LanguageDefinitionFile));

                TextReader r = new StringReader(Contents);
                _LangDefFile = (LanguageDefinitionFile)s.Deserialize(CreateSafeReader(r));
                r.Close();
            }
            catch (Exception) { return false; }

            return true;
        }

        public static bool LanguageIsLoaded()
        {
            if (_LangDefFile == null) { return false; }
            return true;
        }

        /// <summary>
        /// Returns the translated phrase for the given category and phrase key
        /// </summary>
        public static string Phrase(string Category, string _Phrase)
        {
            // Lookup errors come back as text rather than exceptions, so they appear in the
            // translated control.
            if (!_LangDefFile.Definitions.ContainsKey(Category))
            { 
                return "LANGUAGERROR: Category [" + Category + "] is not defined in the language file"; 
            }

            if (!_LangDefFile.Definitions[Category].ContainsKey(_Phrase))
            {
                return "LANGUAGERROR: Phrase [" + _Phrase + "] is not defined in the language file";
            }

            return GetFinalPhraseValue(_LangDefFile.Definitions[Category][_Phrase]);
        }

        #region Private Methods

        /// <summary>
        /// Creates an XML reader that does not process DTDs or resolve external entities.
        /// </summary>
        private static XmlReader CreateSafeReader(TextReader textReader)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            // Prohibit makes a document with a DOCTYPE throw, so the load returns false. The null
            // resolver stops external resources from being fetched.
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            return XmlReader.Create(textReader, settings);
        }

        /// <summary>
        /// Returns the final phrase value from the translation dictionary.
        /// </summary>
        /// <param name="PhraseContents">Dictionary holding the translation phrase values</param>
        /// <returns>Phrase string for the current language being used</returns>
        private static string GetFinalPhraseValue(SerializableDictionary<string, string> PhraseContents)
        {

            // The order is active language, then "en", then an error text. With "fr" active and
            // only "en" and "de" present, the English text is returned.
            if (PhraseContents.ContainsKey(_languagestring))
            {
                return PhraseContents[_languagestring];

            }
            if (PhraseContents.ContainsKey("en")) //defaults to english when phrase was not translated into current language.  
            {
                return PhraseContents["en"];


            }


            return "LANGUAGERROR: language " + _languagestring + " is not supported, AND There is no english definition either.";
        }

        /// <summary>
        /// Returns the string of the language that is being used by the system.
        /// </summary>
        /// <returns>String representing system language.</returns>
        private static string GetLanguageString()
        {
            // Clearing the cache makes the culture reflect current system settings. A culture of
            // "de-DE" gives "de", which is the form the file's language keys must use.
            System.Globalization.CultureInfo.CurrentCulture.ClearCachedData();
            return System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
        }
        #endregion

    }
    #endregion
}

/*
 * Holds the translation table that XmlSerializer reads, nested as category, then phrase key, then
 * language code, then translated text, together with a list of flags for a language menu.
 * GetListOfLanguages does not scan the whole table. It returns the language keys of one entry: the
 * phrase enumerated last within the category enumerated last.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace DraroNix
{
    /// <summary>
    /// Language translation definitions file class.
    /// </summary>
    [Serializable]
    public class LanguageDefinitionFile
    {
        /// <summary>
        /// Not initialised, so it stays null unless it is set or filled during deserialization.
        /// </summary>
        private System.Collections.Generic.List<Flag> flags;

        private SerializableDictionary<string, SerializableDictionary<string, SerializableDictionary<string, string>>> definitions = new SerializableDictionary<string, SerializableDictionary<string, SerializableDictionary<string, string>>>();

        #region Public Accessors


        public SerializableDictionary<string, SerializableDictionary<string, SerializableDictionary<string, string>>> Definitions
        {
            get { return definitions; }
            set { definitions = value; }
        }

        public System.Collections.Generic.List<Flag> Flags
        {
            get { return flags; }
            set { flags = value; }
        }
        #endregion

        public System.Collections.Generic.List<string> GetListOfLanguages()
        {
            System.Collections.Generic.List<string> languages = new System.Collections.Generic.List<string>();

            // Example: if enumeration ends at category Buttons, and that category's last phrase
            // Cancel has keys en and de, the result is [en, de]. A language that is missing from
            // that one phrase is not listed.
            foreach (string AvailableLanguages in this.definitions[this.GetLastCatagoryKey()][this.GetLastWordKey()].Keys)
	        {
                languages.Add(AvailableLanguages);
	        } 

            return languages;
        }

        private string GetLastCatagoryKey()
        {
            string ret = "";

            foreach (string Catagory in this.definitions.Keys)
	        {
		        ret = Catagory;
	        }
            return ret;
        }

        private string GetLastWordKey()
        {
            string ret = "";
            foreach (string Catagory in this.definitions.Keys)
            {
                ret = Catagory;
            }
            foreach (string Word in this.definitions[this.GetLastCatagoryKey()].Keys)
            {
                ret = Word;
            }

            return ret;
        }
    }

}

using System.Drawing;

namespace DraroNix
{
    /// <summary>
    /// The flags of the loaded language file, looked up by language code.
    /// </summary>
    public class FlagList
    {
        public static readonly FlagList Instance = new FlagList();

        /// <summary>
        /// The flag image of the language, or null where the file has none or no file is loaded.
        /// </summary>
        public Bitmap getFlagImage(string languageCode)
        {
            if (!Language.LanguageIsLoaded() || Language.Flags == null)
                return null;

            foreach (Flag flag in Language.Flags)
            {
                if (flag.LanguageCode == languageCode)
                    return flag.FlagImage;
            }
            return null;
        }
    }
}

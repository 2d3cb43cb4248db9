/*
 * Serves the program's embedded images and one string through a single ResourceManager that is
 * created on first use. Each property looks up the entry with its own name. Image properties cast
 * GetObject's result to Bitmap, and the string property calls GetString. A missing entry gives
 * null, and an entry that is not a Bitmap makes the cast throw InvalidCastException.
 */
namespace My.Resources
{
    /// <summary>
    /// The program's images and strings, read as My.Resources.Resources from Resources.resx beside
    /// this file. Each image property returns a new Bitmap.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Null until ResourceManager is first read; after that, every property shares it.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    // typeof(Resources) sets the base name to the type's full name,
                    // My.Resources.Resources, in this type's assembly; the resources for the
                    // current UI culture are tried before the neutral ones.
                    resourceMan = new global::System.Resources.ResourceManager(typeof(Resources));
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Lookup names are matched case-sensitively and must equal the resx keys exactly, for
        /// example "performance" and "cab".
        /// </summary>
        internal static global::System.Drawing.Bitmap Edit_UndoHS
        {
            // No culture is passed, so CurrentUICulture picks the resource set and falls back to
            // the neutral one.
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Edit_UndoHS"))); }
        }

        internal static global::System.Drawing.Bitmap ZoomHS
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ZoomHS"))); }
        }

        internal static global::System.Drawing.Bitmap PointerHS
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("PointerHS"))); }
        }

        internal static global::System.Drawing.Bitmap DataContainer_MoveLastHS
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("DataContainer_MoveLastHS"))); }
        }

        internal static global::System.Drawing.Bitmap DataContainer_MoveNextHS
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("DataContainer_MoveNextHS"))); }
        }

        internal static global::System.Drawing.Bitmap DataContainer_MovePreviousHS
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("DataContainer_MovePreviousHS"))); }
        }

        internal static global::System.Drawing.Bitmap SaveAsWebPageHS
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("SaveAsWebPageHS"))); }
        }

        internal static global::System.Drawing.Bitmap Web
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Web"))); }
        }

        internal static global::System.Drawing.Bitmap performance
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("performance"))); }
        }

        internal static global::System.Drawing.Bitmap PrintPreviewHS
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("PrintPreviewHS"))); }
        }

        internal static global::System.Drawing.Bitmap cab
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("cab"))); }
        }

        internal static global::System.Drawing.Bitmap activesync_small
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("activesync_small"))); }
        }

        internal static global::System.Drawing.Bitmap arrow_down
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("arrow_down"))); }
        }

        internal static global::System.Drawing.Bitmap NewDocumentHS
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("NewDocumentHS"))); }
        }

        internal static string frmTouchScreenDownload_AddLog_INFO
        {
            // GetString also uses CurrentUICulture, so a satellite resource set for that culture,
            // where one exists, supplies the text.
            get { return ResourceManager.GetString("frmTouchScreenDownload_AddLog_INFO"); }
        }
    }
}

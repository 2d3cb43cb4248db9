using System.IO;

namespace XgaCSharp.DataTransfers
{
    /// <summary>
    /// Struct with Path/File/local name names 
    /// </summary>
    public struct FileName
    {
        /// <summary>
        /// Holds a remote or local path as given; no normalisation is applied.
        /// </summary>
        string fullPath;

        public FileName(string fullPath)
        {
            this.fullPath = fullPath;
        }

        public string FullPath
        {
            get { return this.fullPath;  }
        }

        /// <summary>
        /// Warning: this is only the local file name... does not reference the full path.  
        /// </summary>
        public string Name
        {
            get { return Path.GetFileName(fullPath); }
        }

        /// <summary>
        /// Returns the file name only, so displayed lists hide the folder.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}

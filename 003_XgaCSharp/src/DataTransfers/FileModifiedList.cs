/*
 * Holds file names and numeric dates in two public arrays, stored as passed without copying them.
 */
namespace XgaCSharp.DataTransfers
{
    public class FileModifiedList
    {

        public string[] Files;
        public double[] Dates;

        public FileModifiedList()
	    {
	    }

        public FileModifiedList(string[] files, double[] dates)
        {
            Files = files;
            Dates = dates;
        }
    }
}

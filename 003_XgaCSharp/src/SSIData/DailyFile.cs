/*
 * Converts between a calendar day and a COMPDT file name, which splits a day count that starts at
 * 1 on 1 January 1978 into thousands and remainder.
 */
using System;

namespace XgaCSharp.SSIData
{
    public class DailyFile
    {
        /// <summary>
        /// Declare Variables
        /// </summary>
        static string daily_file;

        /// <summary>
        /// Constructors
        /// </summary>
        public DailyFile()
        {
        }

        /// <summary>
        /// Login the SSI Format.
        /// sets the local SSI filename for d.toy/DayOfRecord
        /// </summary>
        public static string Filename(DateTime dt)
        {
            DateTime dtBase = new DateTime(1978, 1, 1);
            DateTime dtFd = new DateTime(dt.Year, dt.Month, dt.Day);
            // Adding one day makes 1 January 1978 count as 1, giving COMPDT00.001. A count of
            // 12345 gives COMPDT12.345.
            System.TimeSpan diffTotalDays = dtFd.AddDays(1).Subtract(dtBase);
            double toy = diffTotalDays.TotalDays;

            daily_file = "COMPDT" + Math.Floor(toy / 1000).ToString("00") + "." + (toy % 1000).ToString("000");
            return daily_file;
        }

        public static DateTime Filedate(string filename)
        {
            DateTime dtBase = new DateTime(1978, 1, 1);
            if (filename.IndexOf("COMPDT") != -1)
            {
                string toy = filename.Substring(6, 6);
                // Reverses Filename: "12.345" times 1000 is 12345, and minus one gives 12344 days
                // after the base. Convert.ToInt32 rounds to the nearest integer, which absorbs
                // floating-point error.
                int days = Convert.ToInt32(Convert.ToDouble(toy, System.Globalization.CultureInfo.InvariantCulture) * 1000) - 1;
                if (days < 21185)
                {
                    dtBase = dtBase.AddDays(days);
                }
            }
            return dtBase;
        }
    }
}

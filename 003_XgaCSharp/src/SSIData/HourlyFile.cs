/*
 * Builds and parses hourly log file names made of "DATALOG", an hour letter, a dot, and the three
 * characters after the first dot in DailyFile's name for that date. The parsers read the hour
 * letter at index 7 and the three-digit number at index 9.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace XgaCSharp.SSIData
{
	/// <summary>
	/// Represents the structure of an hourly file (extention)
	/// </summary>
	public class HourlyFile
    {
        private string hourly_file;

        public HourlyFile()
        {
        }

        public string Filename(DateTime dt)
        {
            string daily_file;
            daily_file = DailyFile.Filename(dt);
            // Also stores the result in hourly_file; for example, hour 5 and daily characters
            // "123" give "DATALOGF.123".
            hourly_file = ("DATALOG" + HourLetter(dt.Hour) + "." + daily_file.Substring(daily_file.IndexOf(".") + 1, 3));
            return hourly_file;
        }

        public static string Filename(DateTime dt, int hr)
        {
            string daily_file;
            daily_file = DailyFile.Filename(dt);
            return ("DATALOG" + HourLetter(hr) + "." + daily_file.Substring(daily_file.IndexOf(".") + 1, 3));
        }

        /// <summary>
        /// Counts days from 1 January of the current year, taking DailyFile's number for that date
        /// as the start. A smaller file number is treated as wrapped past 999: start 990 and file
        /// 005 give 15 days. The hour letter, lower-cased and compared with 'a', adds that many
        /// hours.
        /// </summary>
        public static DateTime FileDateWithTime(string filename)
        {
            DateTime date = new DateTime(DateTime.Now.Year, 1, 1);
            int file_day = Int32.Parse(filename.Substring(9, 3));
            int year_start = Int32.Parse(DailyFile.Filename(date).Substring(9, 3));
            if (file_day < year_start)
                file_day += 1000;
            DateTime returnVal = date.AddDays(file_day - year_start);
            returnVal = returnVal.AddHours(Convert.ToChar(filename.Substring(7, 1).ToLower()) - 'a');
            return returnVal;
        }

        public static DateTime Filedate(string filename)
        {
            DateTime nulldate = new DateTime(1978, 1, 1);
            string now = DailyFile.Filename(DateTime.Now);
            char[] delim = { '.' };
            string[] nowpart = now.Split(delim);
            string[] filepart = filename.Split(delim);
            if (nowpart.Length > 1 && filepart.Length > 1)
            {
                int days;
                if (Convert.ToInt32(nowpart[1]) >= Convert.ToInt32(filepart[1]))
                    days = Convert.ToInt32(nowpart[0].Remove(0, 6)) * 1000 + Convert.ToInt32(filepart[1]) - 1;
                else
                    days = (Convert.ToInt32(nowpart[0].Remove(0, 6)) - 1) * 1000 + Convert.ToInt32(filepart[1]) - 1;
                if (days < 21185)
                    nulldate = nulldate.AddDays(days);  // daily
            }
            return nulldate;
        }

        /// <summary>
        /// Adds the hour to the ASCII code of 'A', so hours 0 to 23 give A to X; Convert.ToByte
        /// throws OverflowException below 0 or above 255.
        /// </summary>
        public static string HourLetter(int hour)
        {
            Encoding ascii = Encoding.ASCII;
            byte[] a = ascii.GetBytes("A");
            a[0] += Convert.ToByte(hour);
            return ascii.GetString(a, 0, 1);
        }

    }
}

/*
 * Maps an hourly datalog between its timestamp and the file name that encodes it, and builds that
 * file's paths on two kinds of remote device and on the PC. A name is "datalog", then a letter for
 * the hour, a dot, and a three-digit day number counted from 1 January 1978 modulo 1000. Because
 * that number wraps every 1000 days, decoding a name needs a year to anchor it. Instances sort by
 * their log time.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic; 

namespace XgaCSharp.DataTransfers
{
    public class DatalogFile : IComparable
    {
        public string SDS_SN = "";

        public string FLASH_DRIVE = "E";

        /// <summary>
        /// Represents the datetime of this file, and by definition, the first record in the datalog
        /// </summary>
        private DateTime i_dateTime;
        /// <summary>
        /// Represents the local path of this file.
        /// </summary>
        private string i_fileName;

        public DateTime logDateTime
        {
            get { return i_dateTime; }
            set { i_dateTime = value; }
        }
        public string RabbitRemotePath
        {
            get { return @"/" + FLASH_DRIVE + "/log" + logDateTime.Year + "/" + i_fileName; }
        }

        public string ColorRemotePath
        {
            get { return @"Storage Card\SDS\log" + logDateTime.Year + @"\" + i_fileName; }
        }

        public string localPath
        {
            // An empty SDS_SN only shows a message box; the path is still returned, with an empty
            // serial folder in it.
            get
            {
                // Need to get unique path for this device
                if (string.IsNullOrEmpty(SDS_SN))
                {
                    MsgBox("Error:  SDS_SN not set...");
                }

                return System.Windows.Forms.Application.StartupPath + @"\SDS\" + SDS_SN + @"\log" + logDateTime.Year + @"\" + i_fileName;
            }
        }

        public void MsgBox(string message)
        {
            System.Windows.Forms.MessageBox.Show(message);
        }

        public string fileName
        {
            get { return i_fileName; }
            set { i_fileName = value;  }
        }

        public DatalogFile(DateTime logDT)
        {
            // Drops the minutes and seconds so the stored time is the start of the hour: 14:37:22
            // becomes 14:00:00. Any fraction of a second stays.
            i_dateTime = logDT.AddMinutes(logDT.Minute * -1);
            i_dateTime = i_dateTime.AddSeconds(logDT.Second * -1);
            // The name is built from the untrimmed time, but only its hour and day are used, so it
            // still matches the trimmed time.
            i_fileName = getFilenameFromDate(logDT);
        }

        public DatalogFile(string filename, string currentYear)
        {
            i_fileName = filename;
            i_dateTime = getDateFromFilename(filename, currentYear);
        }

        private string dateToDateNum(DateTime thedate)
        {
            DateTime baseDate;
            baseDate = default(DateTime);
            int intDatenum = 0;
            string strDatenum = null;
            

            baseDate = DateTime.Parse("1/1/1978");

            //My machine doesnt need PublicDateToDateNumFunction, though some machines in the 
            //      field do so I'm going to have to blindly do an extra operation here (the modulo 1000)
            intDatenum = (int)(DateAndTime.DateDiff(DateInterval.Day, baseDate, thedate, FirstDayOfWeek.System, FirstWeekOfYear.System) % 1000) + 1;
            // A remainder of 999 plus one gives 1000, which wraps to 0 so the number always fits
            // in three digits. For example, 1 January 1978 gives "001" and the day 999 days after
            // it gives "000".
            if ( intDatenum == 1000 )
            {
                intDatenum = 0;
            }

            strDatenum = intDatenum.ToString();
            if ( Strings.Len(strDatenum) == 1)
            {
                strDatenum = "00" + strDatenum;
            }
            if ( Strings.Len(strDatenum) == 2)
            {
                strDatenum = "0" + strDatenum;
            }

            return strDatenum;
        }

        private string getFilenameFromDate(DateTime thedate)
        {
            string datalogFilename = "datalog";

            // Hour 0 maps to 'a' and hour 23 to 'x', since the character code is the hour plus 97.
            datalogFilename = datalogFilename + Strings.Chr(thedate.Hour + 97) + ".";
            datalogFilename += dateToDateNum(thedate);

            return datalogFilename;
        }

        private DateTime getDateFromFilename(string filename, string logYear)
        {
            DateTime thedate;
            thedate = default(DateTime);

            DateTime basedate = DateTime.Parse("1/1/1978");

            DateTime logyearDate = DateTime.Parse("1/1/" + logYear);

            // The last three characters must be digits, or int.Parse throws.
            int filenameDate = int.Parse(filename.Substring(filename.Length - 3, 3));
            int logyearDateValue =  (int)(DateAndTime.DateDiff(DateInterval.Day, basedate, logyearDate, FirstDayOfWeek.System, FirstWeekOfYear.System) % 1000) + 1;
            
            // A file number below the year's number means the count wrapped past 999 after 1
            // January. For example, a year number of 950 and a file number of 020 become 1020,
            // which is 70 days after 1 January.
            if (filenameDate < logyearDateValue)
            {
                filenameDate = filenameDate + 1000;
            }

            thedate = DateAndTime.DateAdd(DateInterval.Day, filenameDate - logyearDateValue, logyearDate);
            // Index 7 is the hour letter that follows "datalog".
            int hour = Strings.Asc(filename.Substring(7, 1)) - 97;
            thedate = DateAndTime.DateAdd(DateInterval.Hour, hour, thedate);

            return thedate;
        }

        /// <summary>
        /// Compares two DatalogFile objects (considers only the log date and time
        /// when determining order)
        /// </summary>
        public int CompareTo(object obj)
        {
            // Throws InvalidCastException for anything but a DatalogFile. Only the log time is
            // compared, so two files with the same time compare equal whatever their names.
            DatalogFile rhs = (DatalogFile)obj;

            return i_dateTime.CompareTo(rhs.logDateTime);
        }
    }
}

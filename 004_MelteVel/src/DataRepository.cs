using System;
using System.Collections.Generic;

using XgaCSharp.BRASATECData;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.ApplicationServices;

namespace MelteVel
{
    /// <summary>
    /// The DataRepository is responsible keeping track of the BELLATIX's data for 
    /// the viewer. This class is a singleton and, thus, cannot be inherited 
    /// from. Once an XGA is created, call the DataRepository.SetInstrument 
    /// function and pass in the XGA's Sub Folder to the instrument's log. Once 
    /// the instrument's log is set, the DataRepository's PopulateData function 
    /// should be called with the requested slot list, along with the requested 
    /// start time and end time. After calling the DataRepository's 
    /// PopulateData function, data for a slot can be accessed by using the 
    /// Dictionary object, Channel1Data, that is located inside this class. In 
    /// addition to containing the values for the BELLATIX's data logs for the 
    /// requested slot, the Channel1Data dictionary also contains the BELLATIX's 
    /// time log.
    /// </summary>
    public sealed class DataRepository
    {
        /// <summary>
        /// This dictionary object is the datastore for the viewer, containing 
        /// both the time log and the requested data logs. The slot number for 
        /// each data log is the key to its associated value.
        /// </summary>
        public static Dictionary<short, short[]> Channel1Data = new Dictionary<short, short[]>();

        /// <summary>
        /// This datalog object is used to fetch the BELLATIX's data from the file 
        /// system, based on the dates passed in to the PopulateData function.
        /// </summary>
        private static Datalog _fetcher = new Datalog();
        
        /// <summary>
        /// Set by PopulateData to its StartTime, so index 0 of each slot array is the reading at
        /// this time and index j is j minutes later.
        /// </summary>
        public static DateTime _startTime;
        /// <summary>
        /// Whole minutes between start and end from the last PopulateData call; each slot array
        /// holds DataCount + 1 readings, one per minute, inclusive of both ends.
        /// </summary>
        public static int DataCount;

        /// <summary>
        /// This structure is used to hold the information regarding a 
        /// requested data log, its channel and slot.
        /// </summary>
        public struct DataRequirement
        {
            /// <summary>
            /// The channel instance of the data log (0 or 1)
            /// </summary>
            public short Channel;
            
            /// <summary>
            /// The slot of the data log (1 - 44)
            /// </summary>
            public short Slot;
        }

        /// <summary>
        /// This is the XGA object containing the log that the viewer wishes to 
        /// view. Since DataRepository is a singleton, the XGA object only needs 
        /// to be set once.
        /// </summary>
        private static XGA _instrument;

        /// <summary>
        /// This function is responsible for setting the XGA variable of the 
        /// DataRepository. That is, the object containing the log that the 
        /// viewer application needs to view.
        /// </summary>
        /// <param name="Instrument">Object containing the data logs and the 
        /// information about the BELLATIX instrument</param>
        public static void SetInstrument(XGA Instrument)
        {
            // Must be called before PopulateData, which reads Folder and IsTouchscreen from this
            // object.
            _instrument = Instrument;
        }

        /// <summary>
        /// Public function used to request the BELLATIX's data. An array of 
        /// DataRequirement structures must be passed in, along with a start and 
        /// end date to fetch the requested BELLATIX data. This function will 
        /// populate all the values in the Channel1Data dictionary.
        /// </summary>
        /// <param name="DataRequirements">Array of DataRequirement structures 
        /// containing the channels and slots of the data to be requested from 
        /// the BELLATIX logs.</param>
        /// <param name="StartTime">The time to start fetching data from the 
        /// BELLATIX logs.</param>
        /// <param name="EndTime">The time to stop fetching data from the BELLATIX 
        /// logs.</param>
        public static void PopulateData(List<DataRequirement> DataRequirements, 
            DateTime StartTime, DateTime EndTime)
        {
            // An empty request leaves Channel1Data, _startTime and DataCount as the previous call
            // left them.
            if (DataRequirements.Count == 0)
            {
                return;
            }
            // One element longer than the request, so the last entry stays zero after the loop
            // fills the rest.
            short[] slotList = new short[(DataRequirements.Count + 1)];

            // Cleared before fetching, so slots from an earlier request never linger beside the
            // new ones.
            Channel1Data.Clear();

            _startTime = StartTime;

            //Create a slot list from the DataRequirements Array to pass into the data fetching functions
            int slotListCounter = 0;

            foreach (DataRequirement DataItem in DataRequirements)
            {
                // Packs channel into the high byte and slot into the low byte, e.g. channel 1,
                // slot 5 gives 1 * 256 + 5 = 261.
                slotList[slotListCounter] = (short)(DataItem.Channel * 256 + DataItem.Slot);
                slotListCounter++;
            }

            // Minute count between the two times, e.g. 10:00 to 11:30 gives 90, so 91 rows are
            // fetched.
            int dataCount = System.Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Minute, StartTime, EndTime, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1));
            DataCount = dataCount;
            // One row per minute, start and end inclusive, and one column per requirement in
            // request order.
            short[,] dataArray = new short[dataCount + 1, DataRequirements.Count];
            // Total cells in dataArray, e.g. 3 requirements over 90 minutes gives 3 * 91 = 273.
            int dataLength = DataRequirements.Count * (dataCount + 1);
        
            // Both paths are the instrument folder plus "log" and the start year, so a span that
            // crosses into a new year still reads from the start year's folder.
            string logPath = System.IO.Path.Combine(_instrument.Folder, "log" + StartTime.Year.ToString()) + System.IO.Path.DirectorySeparatorChar;
            string compressedPath = System.IO.Path.Combine(_instrument.Folder , "log" + StartTime.Year.ToString()) + System.IO.Path.DirectorySeparatorChar;

            WindowsFormsApplicationBase appBase = new WindowsFormsApplicationBase();

            System.Globalization.CultureInfo oldCulture = appBase.Culture;
            // The fetch runs under en-US, and the previous culture is put back afterwards, also
            // when the fetch throws.
            appBase.ChangeCulture("en-US");
            try
            {
                _fetcher.compressPath = compressedPath;
                _fetcher.logPath = logPath;

                // Touchscreen instruments are read with getUDPdata, all others with getdata; both take
                // the same arguments.
                if (_instrument.IsTouchscreen)
                {
                    _fetcher.getUDPdata(StartTime, EndTime, ref slotList, ref dataArray, dataLength, 1, 0);
                }
                else
                {
                    _fetcher.getdata(StartTime, EndTime, ref slotList, ref dataArray, dataLength, 1, 0);
                }
            }
            finally
            {
                appBase.ChangeCulture(oldCulture.Name);
            }

            for (int i = 0; i <= DataRequirements.Count - 1; i++)
            {
                // The dictionary is keyed by slot alone, so two requirements with the same slot on
                // different channels share one array and the later column overwrites the earlier.
                short currentSlot = DataRequirements[i].Slot;
                if(!Channel1Data.ContainsKey(currentSlot))
                {
                    short[] currentSlotData = new short[dataCount + 1];
                    Channel1Data.Add(currentSlot, currentSlotData);
                }

                // Copies column i of the fetched grid into the slot's array, one reading per
                // minute.
                for (int j = 0; j <= dataArray.GetLength(0) - 1; j++)
                {
                    Channel1Data[currentSlot][j] = dataArray[j, i];
                }
            }
        }
    }
}

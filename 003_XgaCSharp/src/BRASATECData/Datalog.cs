/*
 * Reads one-minute logged values for a time range, taking each day from a compressed daily file if
 * present, else from hourly files. Each slot map entry holds a channel number in its high byte and
 * a parameter index in its low byte; the first entry with a zero high byte ends the map. getdata
 * and getUDPdata walk days and hours, have get_cdata or get_hdata fill a one-hour buffer in which
 * 0x8080 marks missing values, then copy requested minutes into logdata. getbits keeps its bit
 * position in fields, so it is reset with mode 0 before each hour's stream.
 */
namespace XgaCSharp.BRASATECData
{
    using System;
    using System.IO;
    using XgaCSharp.SSIData;

    /// <summary>
    /// Instances come from GetDataFetcher, which hands back one shared object, so the path fields
    /// and the bit reader state are shared by all callers.
    /// </summary>
    public class Datalog
    {
        /// <summary>
        /// Byte position in a compressed daily file of the mos count byte, which get_cdata reads
        /// just before the 16-byte channel bitmap.
        /// </summary>
        private const long PARMOFFSET = 73L;
        public short[,] poll_parms = new short[(MAXCHANS + 1), NPARMS];
        /// <summary>
        /// Bytes in one channel's record of an hourly file: 80 two-byte values, so 160.
        /// </summary>
        private int NBYTES = (NPARMS * 2);
        /// <summary>
        /// Folder of the compressed daily files; GetDataFetcher sets it to the same folder as
        /// logPath.
        /// </summary>
        public string compressPath = "";
        public string logPath = "";
        private const int NPARMS = 80;
        private static Datalog _fetcher;
        //For getbits
        private short gb_bit;
        /// <summary>
        /// gb_val is the byte getbits is reading and gb_bit the index, 7 down to 0, of its next
        /// bit; -1 means a new byte must be loaded first.
        /// </summary>
        private byte gb_val;

        /// <summary>
        /// Marker for a missing value: every hour buffer is filled with it before reading, and the
        /// copy loops test for it.
        /// </summary>
        private const short X8080 = unchecked((short)0x8080);
        private const int MAXCHANS = 128;
        /// <summary>
        /// Upper bound on slot map entries searched: 80 parameters times 128 channels, 10240.
        /// </summary>
        private const int MAXSLOTS = (NPARMS * MAXCHANS);

        /// <summary>
        /// Returns one shared instance, creating it on first use, and points both of its paths at
        /// logPath; a later call with another folder changes the paths for every holder of the
        /// instance.
        /// </summary>
        public static Datalog GetDataFetcher(string logPath)
        {
            if ((_fetcher == null))
            {
                _fetcher = new Datalog();
            }
            _fetcher.logPath = logPath;
            _fetcher.compressPath = logPath;
            return _fetcher;
        }

        //********************************************************************************************************
        public int getdata(System.DateTime start, System.DateTime end, ref short[] slotmap, ref short[,] logdata, int size, short option, short data_val)
        {
            // Fills logdata with one row per minute from start to end inclusive, column n holding
            // the value of slot map entry n; returns 0 when start is after end or the slot map is
            // empty, else 1. rowsPerMinute and minuteStep fixed at 1 make parmCol equal parmout
            // and rowOffset 0.
            short rowsPerMinute = 1;
            short minuteStep = 1;
            int currminute, cnt, minout, parmout;
            short currparm;
            int hdcnt;
            int rowOffset, parmCol;
            short[] hourdata;
            DateTime dt;
            FileStream cfile;
            FileStream hfile;
            string filename;
            bool open_cfile = false;
            MemoryStream ms = null;

            //start time after end time - invalid.
            if (start > end)
            {
                return 0;
            }

            dt = start;
            AmericanDate(dt);
            AmericanTime(dt);
            dt = end;
            AmericanDate(dt);
            AmericanTime(dt);

            currminute = -1;    //Don't start recording yet
            hdcnt = 0;          //Count of names we found
            cnt = 0;            //Maximum number of channels but at least one

            // Counts entries up to the first whose high byte is zero, so slotmap must hold such an
            // entry or at least MAXSLOTS entries. The shift is on a signed short, so a channel
            // byte of 128 or more gives a negative but still nonzero result.
            for (hdcnt = 0; hdcnt < MAXSLOTS; hdcnt++)
            {
                if ((slotmap[hdcnt] >> 8) == 0)
                {
                    break;
                }
            }
            if (hdcnt < 1)
            {
                return 0;   //nothing to return, no names are defined
            }
            cnt = hdcnt;
            if (cnt < 1)
            {
                return 0;
            }
            int out_ = 0;
            int minrec = 0;
            // One hour of values: minute m, slot s sits at m * cnt + s, e.g. with 3 slots minute 2
            // slot 1 is at index 7.
            hourdata = new short[cnt * 60];
            // Runs over every integer between the numbers sd_date makes of the start and end daily
            // file names.
            for (int day = sd_date(DailyFile.Filename(start)); day <= sd_date(DailyFile.Filename(end)); day++)
            {
                string cdate;

                // Cleared per day so the day's compressed file is loaded on its first hour that is
                // read.
                open_cfile = false;
                // E.g. day 12345 gives compdt12.345 inside compressPath.
                cdate = Path.Combine(compressPath, sd_file(Convert.ToInt16(day)).ToLower());
                for (int h = 0; h < 24; h++)
                {
                    //Mark every value of the hour as missing
                    for (int i = 0; i < hourdata.Length; i++)
                    {
                        hourdata[i] = X8080;
                    }
                    //Which hour to start with
                    if (day == sd_date(DailyFile.Filename(start)) && h == 0)
                    {
                        // On the first day the hour counter jumps to start.Hour on the first pass;
                        // on later days it runs from 0.
                        h = start.Hour;
                    }
                    if (day == sd_date(DailyFile.Filename(end)) && h > end.Hour)
                    {
                        // On the last day, hours after end.Hour are not read.
                        break;
                    }
                    if (!(System.IO.File.Exists(cdate)))
                    {
                        // Without a compressed file the hour comes from DATALOG, the letter for
                        // hour h, a dot and the day number modulo 1000 in three digits,
                        // lowercased; e.g. day 12345 gives extension 345. If that file is absent
                        // too, the hour stays all missing.
                        filename = Path.Combine(logPath, ("DATALOG" + HourlyFile.HourLetter(h) + "." + ((day % 1000).ToString("000"))).ToLower());
                        //{ If the file doesn't exist, fill in the data added so far and go to the next day}
                        if (System.IO.File.Exists(filename))
                        {
                            hfile = File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                            if (hfile != null)
                            {
                                get_hdata(ref hfile, ref hourdata, slotmap);
                                hfile.Close();
                            }
                        }
                    }
                    else
                    {
                        if (!(open_cfile))
                        {
                            if ((System.IO.File.Exists(cdate)))
                            {
                                // The compressed file is read whole into a MemoryStream once per
                                // day and then decoded hour by hour from memory.
                                cfile = File.Open(cdate, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

                                //free prev mem in the memory stream
                                if (ms != null)
                                {
                                    ms.Close();
                                }
                                try
                                {
                                    ms = new System.IO.MemoryStream((int)cfile.Length);
                                    byte[] cfileB = new byte[cfile.Length];
                                    cfile.Read(cfileB, 0, (int)cfile.Length);
                                    ms.Write(cfileB, 0, cfileB.Length);
                                    // If reading throws, the exception is dropped and open_cfile
                                    // stays false, so the next hour tries to load the file again.
                                    open_cfile = true;
                                }
                                catch 
                                {
                                }

                                if (cfile != null)
                                {
                                    cfile.Close();
                                }

                            }
                        }
                        // The hour h lets get_cdata find this hour's block inside the day's
                        // stream.
                        get_cdata(ref ms, ref hourdata, slotmap, Convert.ToInt16(h));
                    }
                    // currminute stays -1, matching no minute, until the start minute is reached;
                    // from then on it moves up by one with each copied minute, so every later
                    // minute matches, wrapping 59 to 0 for the next hour.
                    for (minout = 0; minout < 60; minout++)
                    {
                        //Which minute to start with
                        if (day == sd_date(DailyFile.Filename(start)) && h == start.Hour && minout == start.Minute)
                        {
                            currminute = start.Minute;
                        }
                        if (day == sd_date(DailyFile.Filename(end)) && h == end.Hour && minout > end.Minute)
                        {
                            // On the end day and hour, minutes after end.Minute are left out, so
                            // the end minute itself is included.
                            break;
                        }
                        if (minout == currminute)
                        {
                            // out_ counts values written across all rows; once it reaches size,
                            // rows get no more values, though minrec still advances.
                            for (parmout = 0; ((parmout < cnt) && (out_ < size)); out_++, parmout++)
                            {
                                currparm = hourdata[minout * cnt + parmout];
                                // option 1: a missing value becomes data_val.
                                if ((option == 1) && (currparm == X8080))
                                {
                                    currparm = data_val;
                                }
                                parmCol = parmout / rowsPerMinute;
                                rowOffset = parmout % rowsPerMinute;
                                //{Code added to fill in missing data values, where apparopriate}
                                if ((option == 0) && (currparm == X8080) && (minrec > 0))
                                {
                                    // option 0: a missing value repeats the previous row's value
                                    // in the same column, or data_val if that was also missing.
                                    // The first row has no previous row, so a missing value there
                                    // stays 0x8080 and a missing value in the second row then
                                    // becomes data_val. Any other option leaves 0x8080 in place.
                                    currparm = logdata[minrec - rowsPerMinute + rowOffset, parmCol];
                                    if (currparm == X8080)
                                    {
                                        currparm = data_val;
                                    }
                                }
                                logdata[minrec + rowOffset, parmCol] = currparm;
                            }
                            minrec += rowsPerMinute;
                            currminute = (currminute + minuteStep) % 60;
                        } //End of 1 minute data
                    }
                } //End of hour loop
            } //End of the day loop

            if (ms != null)
            {
                ms.Close();
            }

            return 1;
        }

        //*******************************************
        public int getdataalt(System.DateTime start, System.DateTime end, short timeint, ref short slotmap, ref short logdata, int size, short option, short data_val, string alternate_data)
        {
            DateTime dt;

            dt = start;
            AmericanDate(dt);
            AmericanTime(dt);
            dt = end;
            AmericanDate(dt);
            AmericanTime(dt);
            //timeint not used yet
            return 0;
        }


        //**************************************
        private int get_hdata(ref FileStream hfile, ref short[] data, short[] slmap)
        {
            // Reads one hourly file into data at minute * slotcnt + slot index, as getdata lays it
            // out, leaving the 0x8080 fill wherever a channel or parameter is not found; returns 0
            // when the header counts are out of range, else 1.
            short i;
            short j;
            short cnt;
            short hdcnt;
            short slotcnt;
            short bpos;
            short BPERSLOT;
            short lastbyte;
            short lastbit;
            short idx;
            short bmpn;
            short bmpi;
            short count;
            short hr;
            // BitMap marks channels with data in the file and ChanMap channels the slot map asks
            // for, both as bit (channel - 1) % 8 of entry (channel - 1) / 8.
            char[] BitMap = new char[16];
            byte[] buffer1 = new byte[255];
            char[] ChanMap = new char[16];
            int ChanMapCnt = 0;
            int ChanMapBit = 0;

            hdcnt = 0;
            i = 0;
            cnt = 0;
            hfile.Position = 0;


            //Set up the present channel map
            for (i = 0; i < MAXSLOTS; i++)
            {
                // An unsigned shift here, so channel bytes up to 255 stay positive; hdcnt ends as
                // the highest requested channel and slotcnt as the number of entries.
                if ((cnt = (short)((ushort)(slmap[i]) >> 8)) == 0)
                {
                    break;
                }
                idx = (short)(cnt - 1);
                if (cnt > hdcnt)
                {
                    hdcnt = cnt;
                }
                //{Set this bit in the channel map}
                {
                    // E.g. channel 10 sets bit 1 of entry 1.
                    ChanMapCnt = idx / 8;
                    ChanMapBit = idx % 8;
                    ChanMap[ChanMapCnt] = (char)(ChanMap[ChanMapCnt] | (1 << ChanMapBit));
                }
            }
            slotcnt = i;


            //Start read stuff
            lastbyte = (short)((hdcnt - 1) / 8);
            lastbit = (short)((hdcnt - 1) % 8);

            //Read the bit map
            for (i = 0; i <= lastbyte; i++)
            {
                // The file starts with one two-byte word per channel, nonzero meaning logged;
                // words are read for whole groups of eight up to the group holding hdcnt, e.g.
                // hdcnt 10 reads 16 words, 32 bytes.
                BitMap[i] = (char)0;
                for (j = 0; j < 8; j++)
                {
                    hfile.Read(buffer1, 0, 2);

                    if (makeword(buffer1[0], buffer1[1]) > 0)
                    {
                        BitMap[i] = (char)(BitMap[i] | (1 << j));
                    }
                }
            }
            // At byte 256 the header holds hr in one byte, a skipped byte, then the little-endian
            // count of channel records per minute.
            hfile.Position = 256;

            hr = (short)hfile.ReadByte();
            hfile.Position++;
            hfile.Read(buffer1, 0, 2);
            cnt = makeword(buffer1[0], buffer1[1]);
            // Rejected: a count below 1, a count whose record size would pass the short range, or
            // hr below 1.
            if (cnt < 1 || cnt > short.MaxValue / NBYTES || hr < 1)
            {
                return 0;
            }
            // Size of one minute's record, e.g. 3 channels give 480 bytes.
            BPERSLOT = (short)(cnt * NBYTES);
            int blanks = 0;
            //Read data
            for (j = 0; j < 60; j++)   //per minute
            {
                // Each minute starts with an absolute seek to record hr + j - 1, e.g. hr 2 with
                // 480-byte records puts minute 0 at 480 and minute 1 at 960, so logged channels
                // left unskipped at the end of a minute need no seek.
                hfile.Position = ((long)BPERSLOT * (hr + j - 1));
                for (i = 0; i < hdcnt; i++)   //per channel in hourly datalog
                {
                    bmpn = (short)(i / 8);
                    bmpi = (short)(i % 8);
                    if ((ChanMap[bmpn] & (1 << bmpi)) != 0)
                    {
                        // Unrequested channels are passed over by adding 160 bytes for each logged
                        // one skipped since the last requested channel.
                        hfile.Position = hfile.Position + NBYTES*blanks;
                        blanks = 0;
                        // 16 lies outside every group and bit number, so when the search below
                        // finds no entry for this channel its record is skipped rather than read.
                        lastbyte = 16;
                        lastbit = 16;
                        for (count = 0; count < MAXSLOTS; count++)  //per channel in the slotmap
                        {
                            if ((cnt = (short)((ushort)(slmap[count]) >> 8)) == 0)
                            {
                                break;
                            }
                            //{Is the channel # of this channel = the current one?}
                            if (cnt == (i + 1))
                            { //Found the correct location in the slotmap
                                lastbyte = (short)((cnt - 1) / 8);
                                lastbit = (short)((cnt - 1) % 8);
                                break;
                            }
                        }

                        if (((1 << bmpi) & BitMap[bmpn]) != 0)
                        { //Data for this channel exists
                            if ((bmpn != lastbyte) || (bmpi != lastbit))
                            {
                                hfile.Position = hfile.Position + NBYTES;
                            }
                            if ((bmpn == lastbyte) && (bmpi == lastbit)) //Which is where we need to be.
                            {
                                // All 80 values are read to keep the position in step, but only
                                // those whose channel * 256 + parameter appears in the slot map
                                // are stored, e.g. channel 2 parameter 5 is 517.
                                for (bpos = 0; bpos < NPARMS; bpos++)    //per channel, 80 parms
                                {
                                    idx = -1;
                                    cnt = (short)(((i + 1)) * 256 + bpos);
                                    for (count = 0; count < MAXSLOTS; count++)
                                    {
                                        if (slmap[count] == 0)
                                        {
                                            break;
                                        }
                                        if (cnt == slmap[count])
                                        {
                                            idx = count;
                                            break;
                                        }
                                    }
                                    hfile.Read(buffer1, 0, 2);
                                    // Unmatched parameters (idx -1) and indexes past the end of
                                    // data are dropped.
                                    if (((data.GetUpperBound(0) >= ((j * slotcnt + idx)))) && (idx >= 0))
                                    {
                                        data[(j * slotcnt + idx)] = makeword(buffer1[0],buffer1[1]);
                                    }
                                }  //for channel
                            }
                        }
                    }  //End of channel bitmap checking loop, done
                    else if (((1 << bmpi) & BitMap[bmpn]) != 0)
                    {
                        // Counts logged channels the caller did not ask for, so the next requested
                        // channel can pass their 160-byte records in one seek.
                        blanks = blanks + 1;
                    }
                }  //End of current minute's data, the next loop through will move our file cursor to the next min
            }  //End of file data collection, hourly stuff
            return 1;

        }  //End of hourly

        /// <summary>
        /// Decodes hour hr of an in-memory compressed daily file into data at minute * slotcnt +
        /// slot index; returns 0 when the hour's first minute is after its last or mos is out of
        /// range, else 1. The stream and getbits move through one bit stream, so each channel
        /// before a requested one must be read or skipped bit for bit.
        /// </summary>
        private int get_cdata(ref System.IO.MemoryStream cfile, ref short[] data, short[] slmap, short hr)
        {
            byte[] buffer1 = new byte[256];
            short firstmin;
            short min;
            short hdcnt;
            short lastmin;
            short cnt = 0;
            short slotcnt;
            short i;
            short j;
            short k;
            short minuteCount;
            short lastbyte;
            short lastbit;
            short mos;
            short mode;
            short count;
            short cnt2;
            short cnt3;
            short cnt4;
            short tmp;
            short slotIndex;
            short absdiff;
            short firstValue;
            short n;
            bool is_set;
            short absfirst;
            byte[] ChanBitmap = new byte[16];
            // BitMap holds, per channel, the number of minutes each decoded value covers; valcnt
            // holds the bit width, less one, of each parameter's first value, 0 meaning the
            // parameter has no data.
            byte[] BitMap = new byte[(MAXCHANS + 1)];
            byte[,] valcnt = new byte[(MAXCHANS + 1), 81];

            int offset = 0;

            //Offset address table start
            cfile.Position = ((3 * hr + 1));
            cfile.Read(buffer1, 0, 3);
            offset = HourOffsetToInt(buffer1,0);

            //Hourly offset start(3 bytes)
            cfile.Position = offset;
            //First minute
            firstmin = (short)cfile.ReadByte();
            //Last minute in file
            lastmin = (short)cfile.ReadByte();
            // An hour with no minutes leaves the buffer all missing.
            if (firstmin > lastmin)
            {
                return 0;
            }
            // The number of minutes in the hour. For example, firstmin 0 and lastmin 59 give
            // 60.
            minuteCount = (short)(lastmin - firstmin + 1);
            hdcnt = 0;
            tmp = 0;
            // Finds the highest requested channel; no channel above it is decoded.
            for (i = 0; i < MAXSLOTS; i++)
            {
                if ((tmp = (short)((ushort)(slmap[i]) >> 8)) == 0)
                {
                    break;
                }
                if (tmp > hdcnt)
                {
                    hdcnt = tmp;
                }
            }
            slotcnt = i;
            lastbyte = (short)((hdcnt - 1) / 8);
            lastbit = (short)((hdcnt - 1) % 8);

            cfile.Position = PARMOFFSET;  // Position to start of mos
            mos = (short)cfile.ReadByte();   // mos
            // mos is the parameter count per channel; values above 80 would run past valcnt.
            if (mos < 0 || mos > valcnt.GetLength(1) - 1)
            {
                return 0;
            }
            // For each archived channel the header then gives one byte of minutes per value and
            // one byte per two parameters, high nibble for the even one; e.g. byte 0x3A gives
            // nibbles 3 and 10, meaning first values of 4 and 11 bits.
            cfile.Read(ChanBitmap, 0, 16);   // bitmap of archivable items (128 bits)
            for (i = 0; i < MAXCHANS; i++)
            {
                j = (short)(i / 8);
                is_set = ((1 << (i % 8) & ChanBitmap[j]) != 0);
                if (is_set)
                {
                    BitMap[i] = (byte)cfile.ReadByte();   // # of parms for this slot
                    for (k = 0; k < mos; k += 2)                    // 2 MOS per byte
                    {
                        tmp = (short)cfile.ReadByte();
                        valcnt[i, k] = (byte)(tmp >> 4 & 15);
                        valcnt[i, (k + 1)] = (byte)(tmp & 15);
                    }
                }
                else
                {
                    BitMap[i] = 0;   // # of parms for this slot
                    for (k = 0; k < mos; k += 2)                    // 2 MOS per byte
                    {
                        valcnt[i, k] = 0;
                    }
                }
            }

            // The hour's bit stream begins right after its first and last minute bytes, and the
            // reset makes getbits load a fresh byte.
            cfile.Position = (offset + 2);
            getbits(0, ref cfile, 0);   // reset current value of getbit
            for (i = 0; i < hdcnt; i++)     //Loop through each active channel
            {
                cnt2 = (short)(i / 8);
                cnt3 = (short)(i % 8);
                // As in get_hdata, 16 never matches a channel's group or bit, so a channel absent
                // from the slot map takes the skipping path below.
                lastbyte = 16;
                lastbit = 16;
                for (count = 0; count < MAXSLOTS; count++)  //per channel in the slotmap
                {
                    if ((cnt = (short)((ushort)(slmap[count]) >> 8)) == 0)
                    {
                        break;
                    }
                    //{Is the channel # of this channel = the current one?}
                    if (cnt == (i + 1))
                    { //Found the correct location in the slotmap
                        lastbyte = (short)((cnt - 1) / 8);
                        lastbit = (short)((cnt - 1) % 8);
                        break;
                    }
                }
                if ((1 << cnt3) == 0 || ((ChanBitmap[cnt2]) == 0))
                {
                    continue;
                }
                //Data for this channel exists
                if (cnt2 != lastbyte || cnt3 != lastbit)  //Jump through the unwanted channels
                {
                    // Skipping consumes exactly the bits decoding would: the first value and 2-bit
                    // mode, then for mode 0 a minute and each 16-bit value with its 6-bit gap
                    // until the minute passes lastmin, else a 4-bit width and StepCount values of
                    // that width.
                    for (k = 0; k < mos; k++) //for each parameter
                    {
                        cnt4 = valcnt[i, k];
                        if (cnt4 == 0)
                        {
                            continue;
                        }
                        cnt4++;
                        firstValue = getbits(cnt4, ref cfile, 1);
                        mode = getbits(2, ref cfile, 2);
                        if (mode == 0)
                        {
                            tmp = getbits(6, ref cfile, 2);
                            for (; tmp <= lastmin; tmp += getbits(6, ref cfile, 2))
                            {
                                cnt = getbits(16, ref cfile, 1);
                            }
                            continue;
                        }
                        else
                        {
                            j = getbits(4, ref cfile, 2);
                            // A width field of 0 stands for 16 bits.
                            j = ((j == 0) ? (short)16 : j);
                            getbits((short)(StepCount(minuteCount, BitMap[i]) * j), ref cfile, 3);
                        }
                    }
                    continue;
                }

                for (k = 0; k < mos; k++)     //MOS (128 for a standard xga)
                {
                    slotIndex = -1;
                    // slotIndex stays -1 when the caller did not ask for this parameter; its bits
                    // are then read but not stored.
                    cnt = (short)(((i + 1)) * 256 + k);
                    for (count = 0; count < MAXSLOTS; count++)
                    {
                        if (slmap[count] == 0)
                        {
                            break;
                        }
                        //{Only fill in the requested data}
                        if (cnt == slmap[count])
                        {
                            slotIndex = count;
                            break;
                        }
                    }
                    min = firstmin; //Start at the first minute in file
                    cnt = valcnt[i, k];
                    if (cnt != 0)
                    {
                        cnt++;
                        firstValue = getbits(cnt, ref cfile, 1);
                        // The first value covers the first BitMap[i] minutes from firstmin, e.g.
                        // firstmin 0 with 5 minutes per value fills minutes 0 to 4.
                        n = (short)(min + BitMap[i]);
                        if (slotIndex >= 0)
                        {
                            for (; (min < n); min++)
                            {
                                SetValue(data, min * slotcnt + slotIndex, firstValue);
                            }
                        }
                        // The 2-bit mode picks the encoding of the rest of the hour: 0 runs of
                        // equal values, 1 running deltas, 2 offsets from the first value, 3 values
                        // as they are.
                        switch ((getbits(2, ref cfile, 2)))
                        {
                            case 0: //Getting the number of same values in a row from channel file
                                // Mode 0: a 6-bit minute ends the first run, then each 16-bit
                                // value lasts until the minute after the next 6-bit gap, until the
                                // minute passes lastmin; e.g. first value 5, minute 10, value 7,
                                // gap 50 fill minutes 0 to 9 with 5 and 10 to 59 with 7.
                                tmp = getbits(6, ref cfile, 2);
                                if (slotIndex >= 0)
                                {
                                    for (; (min < tmp); min++)
                                    {
                                        SetValue(data, min * slotcnt + slotIndex, firstValue);
                                    }
                                }
                                else
                                {
                                    min = tmp;
                                }
                                while ((tmp <= lastmin))
                                {
                                    cnt = getbits(16, ref cfile, 1);
                                    tmp = (short)(tmp + getbits(6, ref cfile, 2));
                                    if (slotIndex >= 0)
                                    {
                                        for (; (min < tmp); min++)
                                        {
                                            SetValue(data, min * slotcnt + slotIndex, cnt);
                                        }
                                    }
                                    else
                                    {
                                        min = tmp;
                                    }
                                }
                                // continue inside the switch moves on to the next parameter.
                                continue;

                            case 1:
                                // Mode 1: StepCount signed deltas of width j, each added to the
                                // running value, which then fills the next BitMap[i] minutes.
                                j = getbits(4, ref cfile, 2);
                                j = (short)((j == 0) ? 16 : j);
                                tmp = 0;
                                cnt = firstValue;
                                for (; (tmp < StepCount(minuteCount, BitMap[i])); tmp++)
                                {
                                    cnt += getbits(j, ref cfile, 1);
                                    if (slotIndex >= 0)
                                    {
                                        //this will fill in the correct bits of data
                                        n = (short)(min + BitMap[i]);
                                        for (; (min < n); min++)
                                        {
                                            SetValue(data, min * slotcnt + slotIndex, cnt);
                                        }
                                    }
                                }
                                continue;

                            case 2:
                                // Mode 2: each value is the first value plus a signed offset of
                                // width j.
                                j = getbits(4, ref cfile, 2);
                                j = (short)((j == 0) ? 16 : j);
                                tmp = 0;
                                for (; (tmp < StepCount(minuteCount, BitMap[i])); tmp++)
                                {
                                    cnt = (short)(firstValue + getbits(j, ref cfile, 1));
                                    // With a 16-bit first reading this test decides whether
                                    // readings are absolute instead: the first condition holds
                                    // whenever |firstValue| is at least 10, and when both hold
                                    // firstValue drops to 0. E.g. firstValue 100, reading 95:
                                    // absdiff 95, 95 < 105 and 95 > 91, so the minutes get 95 and
                                    // later readings are stored raw.
                                    if ((tmp == 0 && j == 16))
                                    {
                                        absdiff = (short)(Math.Abs((cnt - firstValue)));
                                        absfirst = Math.Abs(firstValue);
                                        if (absdiff < absdiff + 10 * absfirst / 100 && absdiff > absfirst - 10 * absdiff / 100)
                                        {
                                            cnt = (short)(cnt - firstValue);
                                            firstValue = 0;
                                        }
                                    }
                                    if (slotIndex >= 0)
                                    {
                                        n = (short)(min + BitMap[i]);
                                        for (; (min < n); min++)
                                        {
                                            SetValue(data, min * slotcnt + slotIndex, cnt);
                                        }
                                    }
                                }
                                continue;
                        }
                        // Mode 3: StepCount signed values of width j stored as they are.
                        j = getbits(4, ref cfile, 2);
                        j = (short)((j == 0) ? 16 : j);
                        tmp = 0;
                        for (; (tmp < StepCount(minuteCount, BitMap[i])); tmp++)
                        {
                            cnt = getbits(j, ref cfile, 1);
                            if (slotIndex >= 0)
                            {
                                n = (short)(min + BitMap[i]);
                                for (; (min < n); min++)
                                {
                                    SetValue(data, min * slotcnt + slotIndex, cnt);
                                }
                            }
                        }
                    }
                }
            }
            return 1;
        }

        //***************************************************
        public int getUDPdata(DateTime Start, DateTime End, ref short[] slotmap, ref short[,] logdata, int size, short option, short data_val)
        {
            // Works as getdata except that start and end not already of UTC kind first pass
            // through SDDateTime.ToSystem, so with its UTC flag set, day, hour and minute matching
            // uses universal time.
            short rowsPerMinute = 1;
            short minuteStep = 1;
            int currminute;
            short currparm;
            int cnt;
            int minout;
            int parmout;
            int hdcnt;
            int minrec;
            int out_;
            int rowOffset, parmCol;
            short[] hourdata;
            DateTime dt;
            FileStream cfile;
            FileStream hfile;
            string filename;
            bool open_cfile = false;
            MemoryStream ms = null;

            DateTime start;
            if (Start.Kind == DateTimeKind.Utc)
            {
                start = Start;
            }
            else
            {
                start = SDDateTime.ToSystem(Start);
            }
            DateTime end;
            if (End.Kind == DateTimeKind.Utc)
            {
                end = End;
            }
            else
            {
                end = SDDateTime.ToSystem(End);
            }

            //start time after end time - invalid.
            if (start > end)
            {
                return 0;
            }

            dt = start;
            AmericanDate(dt);
            AmericanTime(dt);
            dt = end;
            AmericanDate(dt);
            AmericanTime(dt);

            currminute = -1;    //Don't start recording yet
            hdcnt = 0;          //Count of names we found

            for (hdcnt = 0; hdcnt < MAXSLOTS; hdcnt++)
            {
                if ((slotmap[hdcnt] >> 8) == 0)
                {
                    break;
                }
            }
            if (hdcnt < 1)
            {
                return 0;   //nothing to return, no names are defined
            }
            cnt = hdcnt;
            if (cnt < 1)
            {
                return 0;
            }
            out_ = 0;
            minrec = 0;
            hourdata = new short[cnt * 60];

            for (int day = sd_date(DailyFile.Filename(start)); day <= sd_date(DailyFile.Filename(end)); day++)
            {
                string cdate;

                open_cfile = false;
                cdate = Path.Combine(compressPath, sd_file(Convert.ToInt16(day)).ToLower());
                for (int h = 0; h < 24; h++)
                {
                    //Mark every value of the hour as missing
                    for (int i = 0; i < hourdata.Length; i++)
                    {
                        hourdata[i] = X8080;
                    }
                    //Which hour to start with
                    if (day == sd_date(DailyFile.Filename(start)) && h == 0)
                    {
                        h = start.Hour;
                    }
                    if (day == sd_date(DailyFile.Filename(end)) && h > end.Hour)
                    {
                        break;
                    }
                    if (!(System.IO.File.Exists(cdate)))
                    {
                        filename = Path.Combine(logPath, ("DATALOG" + HourlyFile.HourLetter(h) + "." + ((day % 1000).ToString("000"))).ToLower());
                        //{ If the file doesn't exist, fill in the data added so far and go to the next day}
                        if (System.IO.File.Exists(filename))
                        {
                            hfile = File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                            if (hfile != null)
                            {
                                get_hdata(ref hfile, ref hourdata, slotmap);
                                hfile.Close();
                            }
                        }
                    }
                    else
                    {
                        if (!(open_cfile))
                        {
                            if ((System.IO.File.Exists(cdate)))
                            {
                                cfile = File.Open(cdate, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

                                //free prev mem in the memory stream
                                if (ms != null)
                                {
                                    ms.Close();
                                }
                                try
                                {
                                    ms = new System.IO.MemoryStream((int)cfile.Length);
                                    byte[] cfileB = new byte[cfile.Length];
                                    cfile.Read(cfileB, 0, (int)cfile.Length);
                                    ms.Write(cfileB, 0, cfileB.Length);

                                    open_cfile = true;
                                }
                                catch
                                { }

                                if (cfile != null)
                                {
                                    cfile.Close();
                                }
                            }
                        }
                        get_cdata(ref ms, ref hourdata, slotmap, Convert.ToInt16(h));
                    }
                    for (minout = 0; minout < 60; minout++)
                    {
                        //Which minute to start with
                        if (day == sd_date(DailyFile.Filename(start)) && h == start.Hour && minout == start.Minute)
                        {
                            currminute = start.Minute;
                        }
                        if (day == sd_date(DailyFile.Filename(end)) && h == end.Hour && minout > end.Minute)
                        {
                            break;
                        }
                        if (minout == currminute)
                        {
                            for (parmout = 0; ((parmout < cnt) && (out_ < size)); out_++, parmout++)
                            {
                                currparm = hourdata[minout * cnt + parmout];
                                if ((option == 1) && (currparm == X8080))
                                {
                                    currparm = data_val;
                                }
                                parmCol = parmout / rowsPerMinute;
                                rowOffset = parmout % rowsPerMinute;
                                //{Code added to fill in missing data values, where apparopriate}
                                if ((option == 0) && (currparm == X8080) && (minrec > 0))
                                {
                                    currparm = logdata[minrec - rowsPerMinute + rowOffset, parmCol];
                                    if (currparm == X8080)
                                    {
                                        currparm = data_val;
                                    }
                                }
                                logdata[minrec + rowOffset, parmCol] = currparm;
                            }
                            minrec += rowsPerMinute;
                            currminute = (currminute + minuteStep) % 60;
                        } //End of 1 minute data
                    }
                } //End of hour loop
            } //End of the day loop

            if (ms != null)
            {
                ms.Close();
            }

            return 1;

        }

        /// <summary>
        /// Writes val as three big-endian bytes into data[0..2], the reverse of HourOffsetToInt;
        /// bits above 24 are masked off, e.g. 66051 becomes 1, 2, 3.
        /// </summary>
        private void HourOffsetToByte(int val, ref byte[] data)
        {
            data[2] = Convert.ToByte(val & 255);
            data[1] = Convert.ToByte((val >> 8) & 255);
            data[0] = Convert.ToByte((val >> 16) & 255);
        }

        /// <summary>
        /// E.g. bytes 1, 2, 3 give 65536 + 512 + 3 = 66051.
        /// </summary>
        private int HourOffsetToInt(byte[] data, int offset)
        {
            return (Convert.ToInt32(data[offset]) * 65536) + (Convert.ToInt32(data[offset + 1]) * 256) + (Convert.ToInt32(data[offset + 2]));
        }

        /// <summary>
        /// b1 is the low byte, e.g. 0x34 and 0x12 give 0x1234; results of 0x8000 and up wrap to
        /// negative shorts.
        /// </summary>
        private short makeword(byte b1, byte b2)
        {
            return (short)(b1 + b2 * 256);
        }

        /// <summary>
        /// Ignores indexes outside data, such as minutes past 59 from a long run.
        /// </summary>
        private static void SetValue(short[] data, int index, short value)
        {
            if (index >= 0 && index < data.Length)
            {
                data[index] = value;
            }
        }

        /// <summary>
        /// Number of values after the first in an hour of minuteCount minutes at minutesPerValue
        /// each; e.g. 60 minutes at 5 per value gives 59 / 5 = 11, so 12 values cover the hour.
        /// Returns 0 when minutesPerValue is 0.
        /// </summary>
        private static int StepCount(short minuteCount, byte minutesPerValue)
        {
            return (minutesPerValue == 0) ? 0 : (minuteCount - 1) / minutesPerValue;
        }

        /// <summary>
        /// Reads cnt bits, most significant first, from the shared gb_val and gb_bit position; mode
        /// 0 resets, mode 1 returns a signed two's-complement value, mode 2 unsigned, mode 3 skips
        /// cnt bits.
        /// </summary>
        private short getbits(short cnt, ref FileStream inf, int mode)
        {
            short i;
            short val;

            // resets gb_bit, which remembers what bit this function is on
            if (mode == 0)
            {
                gb_bit = -1;
                return 0;
            }
            if (mode == 3)   // skip over data
            {
                for (i = 0; i < cnt; )
                {
                    if (gb_bit < cnt - i)   // have to read more
                    {
                        // The bits left in the current byte are counted as consumed and the next
                        // byte becomes the current one.
                        i += (short)(gb_bit + 1);
                        gb_val = (byte)inf.ReadByte();
                        gb_bit = 7;
                    }
                    else   // won't have to read more
                    {
                        gb_bit -= (short)(cnt - i);
                        i = cnt;
                    }
                }
                return cnt;
            }   // end mode 3

            i = 1; //Holds the current place in the byte being outputted
            val = 0;

            //So this will read cnt bits
            for (; (i <= cnt); i++)
            {
                if (gb_bit < 0) //Determines if we need to read another byte in the input stream
                {
                    gb_val = (byte)inf.ReadByte();
                    gb_bit = 7;
                }
                if ((gb_val & 1 << gb_bit) != 0)   // is current value (from current bit) == 1?
                {
                    val += (short)(1 << (cnt - i));
                }
                gb_bit--;
            }

            if ((mode == 1 && ((val & 1 << (cnt - 1)) != 0))) //mode == 1 {Get signed out}
            {
                val -= (short)(2 * (1 << (cnt - 1)));
            }
            return (val);
        }

        /// <summary>
        /// Same bit reader over a MemoryStream, the form get_cdata uses; both overloads share
        /// gb_val and gb_bit.
        /// </summary>
        private short getbits(short cnt, ref MemoryStream inf, int mode)
        {
            short i;
            short val;

            // resets gb_bit, which remembers what bit this function is on
            if (mode == 0)
            {
                gb_bit = -1;
                return 0;
            }
            if (mode == 3)   // skip over data
            {
                for (i = 0; i < cnt; )
                {
                    // E.g. with 3 bits left (gb_bit 2) and cnt 10: those 3 are counted, a byte is
                    // loaded, 7 more are taken and gb_bit ends at 0 with one bit left.
                    if (gb_bit < cnt - i)   // have to read more
                    {
                        i += (short)(gb_bit + 1);
                        gb_val = (byte)inf.ReadByte();
                        gb_bit = 7;
                    }
                    else   // won't have to read more
                    {
                        gb_bit -= (short)(cnt - i);
                        i = cnt;
                    }
                }
                return cnt;
            }   // end mode 3

            i = 1; //Holds the current place in the byte being outputted
            val = 0;

            //So this will read cnt bits
            for (; (i <= cnt); i++)
            {
                if (gb_bit < 0) //Determines if we need to read another byte in the input stream
                {
                    gb_val = (byte)inf.ReadByte();
                    gb_bit = 7;
                }
                if ((gb_val & (1 << gb_bit)) != 0)   // is current value (from current bit) == 1?
                {
                    val += (short)(1 << (cnt - i));
                }
                gb_bit--;
            }

            // E.g. 4 bits 1110 give 14, top bit set, so 14 - 16 = -2. For cnt 16 the short sum has
            // already wrapped to the signed value and the subtracted term casts to 0, so modes 1
            // and 2 then agree.
            if ((mode == 1 && ((val & 1 << (cnt - 1)) != 0))) //mode == 1 {Get signed out}
            {
                val -= (short)(2 * (1 << (cnt - 1)));
            }
            return (val);
        }

        /// <summary>
        /// Turns a daily file name into a day number: drops the first six characters and the
        /// character at index 2 of the rest, e.g. COMPDT12.345 gives 12345; sd_file does the
        /// reverse.
        /// </summary>
        private short sd_date(string compdt)
        {
            string str = compdt.Remove(0, 6);
            str = str.Remove(2, 1);
            return Convert.ToInt16(str);
        }

        /// <summary>
        /// Puts a dot after the first two digits, e.g. 12345 gives COMPDT12.345.
        /// </summary>
        private string sd_file(short brasatec_date)
        {
            return ("COMPDT" + ((brasatec_date).ToString().Insert(2, ".")));
        }

        /// <summary>
        /// Month/day/year with no zero padding.
        /// </summary>
        private string AmericanDate(DateTime dt)
        {
            return (dt.Month.ToString() + "/" + dt.Day.ToString() + "/" + dt.Year.ToString());
        }

        /// <summary>
        /// Hour and minute in two digits each, 24-hour clock.
        /// </summary>
        private string AmericanTime(DateTime dt)
        {
            return ((dt.Hour).ToString("00") + ":" + (dt.Minute).ToString("00"));
        }


        /// <summary>
        /// UTC is static, so one setting applies to every conversion in the process.
        /// </summary>
        public static class SDDateTime
        {
            public static bool UTC = true;


            /// <summary>
            /// With UTC set, returns universal time; a DateTime of Unspecified kind is treated as
            /// local by ToUniversalTime.
            /// </summary>
            public static DateTime ToSystem(DateTime UserDateTime)
            {
                if (UTC)
                {
                    return UserDateTime.ToUniversalTime();
                }
                else
                {
                    return UserDateTime;
                }
            }

            /// <summary>
            /// With UTC set, converts to local time; otherwise returns the value unchanged.
            /// </summary>
            public static DateTime ToUser(DateTime SystemDateTime)
            {
                if (UTC)
                {
                    return SystemDateTime.ToLocalTime();
                }
                else
                {
                    return SystemDateTime;
                }

            }
        }
    }

}

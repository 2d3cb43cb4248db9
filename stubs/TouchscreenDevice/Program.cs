// Stand-in touchscreen device: writes the folder that stands for a touchscreen's file system
// ($TOUCHSCREEN_DEVICE_DIR, see stubs/SSiCERAL): hourly log files for the recent hours computed from
// a signal, the setup database bellatix3510.sdf beside the log folder, and \Storage Card\RCMdeviceInfo.txt.
// Usage: mono TouchscreenDevice.exe <device folder> <serial> <base path> [--follow]
// --follow keeps running and rewrites the current hour's log file every minute, as a logging device does.
using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Threading;
using XgaCSharp.BELLATIXClasses;
using XgaCSharp.SSIData;
using XgaCSharp.TouchScreenScanning;

namespace TouchscreenDevice
{
    class Program
    {
        const int Hours = 4;
        const int Parameters = 80;
        const short Missing = -32640;   // 0x8080, the readers' mark for a value not logged

        static void Main(string[] args)
        {
            string root = args[0];
            string baseDir = Path.Combine(root, args[2].Replace('\\', '/').Trim('/'));
            string logDir = Path.Combine(baseDir, "log");
            Directory.CreateDirectory(logDir);
            DateTime now = DateTime.UtcNow;
            for (int h = Hours; h >= 0; h--)
                WriteHour(logDir, now.AddHours(-h), now);
            WriteDatabase(baseDir, now);
            WriteInfo(Path.Combine(root, "Storage Card", "RCMdeviceInfo.txt"), args[1], args[2]);
            while (args.Length > 3 && args[3] == "--follow")
            {
                Thread.Sleep(60000 - DateTime.UtcNow.Second * 1000);
                WriteHour(logDir, DateTime.UtcNow, DateTime.UtcNow);
            }
        }

        /// <summary>
        /// One hourly file as Datalog reads it: a word per channel (non-zero when logged) from byte 0,
        /// the header record count at byte 256 and the channel count at 258, then from record
        /// hr - 1 one record per minute holding 80 words for each channel. Only channel 1 is logged.
        /// The file holds the whole hour: the minutes after now hold the missing-value mark 0x8080 in
        /// every word, as stubs/analyzer_gen.py writes them. Times and names are in UTC.
        /// </summary>
        static void WriteHour(string logDir, DateTime hour, DateTime now)
        {
            DateTime start = new DateTime(hour.Year, hour.Month, hour.Day, hour.Hour, 0, 0, DateTimeKind.Utc);
            int record = Parameters * 2;
            int headerRecords = 1 + (260 + record - 1) / record;
            int minutes = Math.Min(60, (int)(now - start).TotalMinutes + 1);
            byte[] file = new byte[record * (headerRecords - 1 + 60)];
            file[0] = 1;
            file[256] = (byte)headerRecords;
            file[258] = 1;
            for (int m = 0; m < 60; m++)
            {
                for (int p = 0; p < Parameters; p++)
                {
                    short value = m < minutes ? Signal(p, start.AddMinutes(m)) : Missing;
                    int at = record * (headerRecords - 1 + m) + p * 2;
                    file[at] = (byte)(value & 255);
                    file[at + 1] = (byte)((value >> 8) & 255);
                }
            }
            File.WriteAllBytes(Path.Combine(logDir, HourlyFile.Filename(start, start.Hour).ToLower()), file);
        }

        /// <summary>Parameter p swings around (p + 1) * 100 with a period of one hour.</summary>
        static short Signal(int p, DateTime t)
        {
            double minutes = (t - new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMinutes;
            return (short)Math.Round((p + 1) * 100 + 50 * Math.Sin(2 * Math.PI * minutes / 60 + p));
        }

        /// <summary>
        /// The database as the library creates it, with one operator and a finished test in each of
        /// the recent hours; made aside and then moved into place.
        /// </summary>
        static void WriteDatabase(string baseDir, DateTime now)
        {
            string path = Path.Combine(baseDir, "bellatix3510.sdf");
            string newDir = Path.Combine(baseDir, "new");
            if (Directory.Exists(newDir))
                Directory.Delete(newDir, true);
            PGADAL db = new PGADAL("");
            db.CreateDatabase(newDir);
            db.SetDefaultDatabaseEquipment();
            PGADAL.Operator op = new PGADAL.Operator();
            op.strUserName = "Operator 1";
            db.AddOperator(op);
            int operatorId = db.GetOperatorFromOperatorName(op.strUserName).id;
            int equipmentId = db.GetEquipmentFromEquipmentName("Furnace").ID;
            SqlCeConnection conn = new SqlCeConnection(db.ConnectionString);
            conn.Open();
            for (int i = 1; i <= Hours - 1; i++)
            {
                SqlCeCommand cmd = new SqlCeCommand("INSERT INTO TTests (id, dStart, dEnd, iOperator, iEquipment, iLogInterval, bActive) VALUES (@id, @dStart, @dEnd, @iOperator, @iEquipment, @iLogInterval, 0)", conn);
                DateTime testStart = now.AddHours(-Hours + i).AddMinutes(-now.Minute);
                cmd.Parameters.AddWithValue("@id", i);
                cmd.Parameters.AddWithValue("@dStart", testStart);
                cmd.Parameters.AddWithValue("@dEnd", testStart.AddMinutes(40));
                cmd.Parameters.AddWithValue("@iOperator", operatorId);
                cmd.Parameters.AddWithValue("@iEquipment", equipmentId);
                cmd.Parameters.AddWithValue("@iLogInterval", 60);
                cmd.ExecuteNonQuery();
            }
            conn.Close();
            File.Delete(path);
            File.Move(Path.Combine(newDir, "BELLATIX3510.sdf"), path);
            Directory.Delete(newDir);
        }

        /// <summary>The TouchscreenInfo XML that ActiveSyncScan reads.</summary>
        static void WriteInfo(string file, string serial, string basePath)
        {
            TouchscreenInfo info = new TouchscreenInfo();
            info.SerialNumber = serial;
            info.BasePath = basePath;
            info.Revision = "1.0";
            info.BELLATIXRevision = "1.00";
            SerializationHelper.WriteAllText(file, SerializationHelper.GetSerializedXML(info));
        }
    }
}

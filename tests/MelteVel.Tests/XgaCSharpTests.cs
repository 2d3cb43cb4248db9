/*
 * Tests the data library without forms: reading hourly and compressed daily datalogs, editing the
 * touchscreen database, listing and sorting tests, scanning for a touchscreen over UDP, and
 * copying files through the RPC transfer. Each test works in fresh folders under the temp path
 * from NewDir, and the database tests start from a new database with default equipment. The
 * transfer tests point TOUCHSCREEN_DEVICE_DIR at a temp folder that stands for the device root and
 * restore the old value afterwards. Run subscribes to a transfer's finished event and pumps the
 * message loop until it arrives.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using XgaCSharp.BELLATIXClasses;
using XgaCSharp.BRASATECData;
using XgaCSharp.DataTransfers;
using XgaCSharp.SSIData;
using XgaCSharp.TouchScreenScanning;
using Xunit;

namespace MelteVel.Tests
{
    public class XgaCSharpTests
    {
        private static string NewDir()
        {
            // The N format gives 32 hex digits with no dashes, so each call gets a new folder.
            string dir = Path.Combine(Path.GetTempPath(), "xga-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        private static PGADAL NewDatabase()
        {
            // Created with an empty connection string. CreateDatabase then makes the database in
            // the new folder, and SetDefaultDatabaseEquipment adds the defaults that the tests
            // count on.
            PGADAL dal = new PGADAL("");
            Assert.True(dal.CreateDatabase(NewDir()));
            dal.SetDefaultDatabaseEquipment();
            return dal;
        }

        [Fact]
        public void DatalogReadsHourlyAndCompressedDailyFiles()
        {
            string dir = NewDir();
            // Hourly file: channel 1 present, minute m at record 2+m of 160 bytes, parameters 0 and 1.
            DateTime hourly = new DateTime(2024, 3, 5, 10, 0, 0);
            byte[] h = new byte[62 * 160];
            h[0] = 1;
            h[256] = 3;
            h[258] = 1;
            for (int m = 0; m < 60; m++)
            {
                // Minute m goes to record 2 + m, so minute 5 starts at byte 1120 with 105 and
                // holds -5 two bytes later.
                BitConverter.GetBytes((short)(100 + m)).CopyTo(h, (2 + m) * 160);
                BitConverter.GetBytes((short)-m).CopyTo(h, (2 + m) * 160 + 2);
            }
            File.WriteAllBytes(Path.Combine(dir, HourlyFile.Filename(hourly, 10).ToLower()), h);
            // Reuses the same buffer with only the channel flags changed, so hour 12's channel 2
            // holds the values that hour 10 gave channel 1.
            h[0] = 0; h[2] = 1;                                  // hour 12: only channel 2 logged
            File.WriteAllBytes(Path.Combine(dir, HourlyFile.Filename(hourly, 12).ToLower()), h);

            // Compressed daily file, UTC hour 7, minutes 0..59: channel 1 parameter 0 plain 16-bit values 200+m,
            // parameter 1 2-bit deltas from -10.
            DateTime utc = new DateTime(2024, 3, 6, 7, 0, 0, DateTimeKind.Utc);
            List<bool> bits = new List<bool>();
            // Appends the low n bits of v, highest first. A negative v writes its two's complement
            // bits, so put(-10, 8) adds 11110110.
            Action<int, int> put = (v, n) => { for (int b = n - 1; b >= 0; b--) bits.Add(((v >> b) & 1) != 0); };
            put(0, 8); put(59, 8);
            put(200, 16); put(3, 2); put(0, 4);
            for (int m = 1; m < 60; m++) put(200 + m, 16);
            put(-10, 8); put(1, 2); put(2, 4);
            // Each delta of 1 adds one to the previous value, so minute m holds -10 + m, which is
            // 0 at minute 10.
            for (int m = 1; m < 60; m++) put(1, 2);
            // Hour 8, minutes 30..59: channel 1 parameter 0 run-length 500 then 501 from minute 40, parameter 1
            // deltas as above; channel 2 parameter 0 plain 16-bit values 300+m.
            int hour8 = 98 + (bits.Count + 7) / 8;
            // Pads to a byte boundary (6 bits here), so hour 8 starts on a whole byte.
            bits.AddRange(new bool[(8 - bits.Count % 8) % 8]);
            put(30, 8); put(59, 8);
            put(500, 16); put(0, 2); put(40, 6); put(501, 16); put(20, 6);
            put(-10, 8); put(1, 2); put(2, 4);
            for (int m = 31; m < 60; m++) put(1, 2);
            put(330, 16); put(3, 2); put(0, 4);
            for (int m = 31; m < 60; m++) put(300 + m, 16);
            // 98 header bytes, then the packed bits rounded up to whole bytes.
            byte[] c = new byte[98 + (bits.Count + 7) / 8];
            c[3 * 7 + 3] = 98; c[3 * 8 + 3] = (byte)hour8;       // where hours 7 and 8 start
            c[73] = 2; c[74] = 3;                                // 2 parameters, channels 1 and 2
            c[90] = 1; c[91] = 0xF7; c[92] = 1; c[93] = 0xF0;    // 1 minute a value; widths 16 and 8, 16 and none
            // Bit i goes to byte 98 + i/8, most significant bit first, so bit 9 sets 0x40 in byte
            // 99.
            for (int i = 0; i < bits.Count; i++)
                if (bits[i]) c[98 + i / 8] |= (byte)(0x80 >> (i % 8));
            File.WriteAllBytes(Path.Combine(dir, DailyFile.Filename(utc).ToLower()), c);

            Datalog log = Datalog.GetDataFetcher(dir);
            // As the results show, 0x100 and 0x101 read parameters 0 and 1 of channel 1, and 0x200
            // reads parameter 0 of channel 2; a 0 ends the list.
            short[] slotmap = { 0x100, 0x101, 0 };
            short[,] data = new short[3, 2];
            // Minutes 5 to 7 inclusive give 3 rows of 2 slots, the 6 values passed. The output
            // runs minute by minute, slot within minute.
            Assert.Equal(1, log.getdata(hourly.AddMinutes(5), hourly.AddMinutes(7), ref slotmap, ref data, 6, 1, -1));
            Assert.Equal(new short[] { 105, -5, 106, -6, 107, -7 }, data.Cast<short>());
            data = new short[3, 2];
            Assert.Equal(1, log.getUDPdata(utc.AddMinutes(10).ToLocalTime(), utc.AddMinutes(12).ToLocalTime(), ref slotmap, ref data, 6, 1, -1));
            // Minute 10 of UTC hour 7 gives 200 + 10 and -10 + 10.
            Assert.Equal(new short[] { 210, 0, 211, 1, 212, 2 }, data.Cast<short>());
            short[] channel2 = { 0x200, 0 };
            data = new short[3, 1];
            // UTC 8:30 to 8:32 is the start of the hour 8 block, where channel 2 begins at 330 and
            // counts up.
            Assert.Equal(1, log.getUDPdata(utc.AddMinutes(90), utc.AddMinutes(92), ref channel2, ref data, 3, 1, -1));
            Assert.Equal(new short[] { 330, 331, 332 }, data.Cast<short>());
            Assert.Equal(1, log.getdata(hourly.AddHours(2).AddMinutes(5), hourly.AddHours(2).AddMinutes(7), ref channel2, ref data, 3, 1, -1));
            // Hour 12's file carries the hour 10 values on channel 2.
            Assert.Equal(new short[] { 105, 106, 107 }, data.Cast<short>());

            // Option 0 fills a missing minute (hour 11 has no file) from the minute before.
            data = new short[3, 2];
            Assert.Equal(1, log.getdata(hourly.AddMinutes(58), hourly.AddMinutes(60), ref slotmap, ref data, 6, 0, -1));
            // 10:58 and 10:59 come from the file; 11:00 has no file and repeats 10:59.
            Assert.Equal(new short[] { 158, -58, 159, -59, 159, -59 }, data.Cast<short>());
            data = new short[3, 2];
            DateTime hourlyUtc = DateTime.SpecifyKind(hourly, DateTimeKind.Utc);
            Assert.Equal(1, log.getUDPdata(hourlyUtc.AddMinutes(58), hourlyUtc.AddMinutes(60), ref slotmap, ref data, 6, 0, -1));
            Assert.Equal(new short[] { 158, -58, 159, -59, 159, -59 }, data.Cast<short>());

            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // Under a culture with other date conventions, a daily file name must still parse back
            // to its date.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(utc.Date, DailyFile.Filedate(DailyFile.Filename(utc)));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void TouchscreenDatabaseEditsEquipmentTypesAndOperators()
        {
            PGADAL dal = NewDatabase();
            // These counts and names are the defaults from SetDefaultDatabaseEquipment.
            Assert.Equal(13, dal.EquipmentTypes.Count);
            Assert.True(dal.EquipmentTypeExists("Endothermic Generator"));
            Assert.Equal("Furnace", dal.Equipment.Values.Single().Name);

            Assert.True(dal.AddEquipment(new Equipment("Pit 2", 4)));
            Equipment pit = dal.GetEquipmentFromEquipmentName("Pit 2");
            pit.Type = 5;
            Assert.True(dal.UpdateEquipment(pit));
            // Each change is checked through a new PGADAL on the same connection string, so it
            // must have reached the database and not only this object's collections.
            Assert.Equal(5, new PGADAL(dal.ConnectionString).Equipment[pit.ID].Type);
            Assert.True(dal.DeleteEquipment(pit.ID));
            Assert.False(new PGADAL(dal.ConnectionString).EquipmentExists("Pit 2"));

            Assert.True(dal.AddEquipmentType(new EquipmentType("Vacuum Furnace")));
            EquipmentType vacuum = dal.GetEquipmentTypeFromTypeName("Vacuum Furnace");
            vacuum.Description = "Vacuum";
            Assert.True(dal.UpdateEquipmentType(vacuum));
            Assert.True(new PGADAL(dal.ConnectionString).EquipmentTypeExists("Vacuum"));
            Assert.True(dal.DeleteEquipmentType(vacuum.ID));
            // Back to the 13 defaults once the added type is deleted.
            Assert.Equal(13, new PGADAL(dal.ConnectionString).EquipmentTypes.Count);

            Assert.True(dal.AddOperator(new PGADAL.Operator { strUserName = "Ann" }));
            PGADAL.Operator ann = dal.GetOperatorFromOperatorName("Ann");
            ann.iPrivileges = 2;
            Assert.True(dal.UpdateOperator(ann));
            Assert.Equal(2, new PGADAL(dal.ConnectionString).Operators[ann.id].iPrivileges);
            Assert.True(dal.DeleteOperator(ann.id));
            Assert.False(new PGADAL(dal.ConnectionString).OperatorExists("Ann"));
        }

        [Fact]
        public void GetTestsSortsAsAsked()
        {
            PGADAL dal = NewDatabase();
            dal.AddEquipment(new Equipment("Alpha", 2));
            dal.AddOperator(new PGADAL.Operator { strUserName = "Ann" });
            int furnace = dal.GetEquipmentFromEquipmentName("Furnace").ID, alpha = dal.GetEquipmentFromEquipmentName("Alpha").ID;
            // Three tests, on Furnace, Alpha and Furnace again, 20 ms apart so their start times
            // differ; the assertions take their IDs as 1 to 3.
            foreach (int equipment in new[] { furnace, alpha, furnace })
            {
                Assert.True(dal.AddTest(1, equipment, 5));
                Thread.Sleep(20);
            }
            DateTime from = DateTime.Now.AddHours(-1), to = DateTime.Now.AddHours(1);
            List<Test> byStart = dal.GetTests(from, to);
            // The default order is newest start first.
            Assert.Equal(new[] { 3, 2, 1 }, byStart.Select(t => t.ID));
            Assert.Equal("Ann", byStart[0].Operator);
            // Alpha's test 2 sorts before Furnace's 1 and 3. Descending puts Furnace first, with
            // its two tests still in the order 1, 3.
            Assert.Equal(new[] { 2, 1, 3 }, dal.GetTests(from, to, TestSort.EquipmentName).Select(t => t.ID));
            Assert.Equal(new[] { 1, 3, 2 }, dal.GetTests(from, to, TestSort.EquipmentNameDescending).Select(t => t.ID));
            // A test whose equipment's type is gone is still listed; a range may be set in either order.
            Assert.True(dal.DeleteEquipmentType(2));
            Assert.Equal("Alpha", dal.GetTests(from, to).Single(t => t.ID == 2).EquipmentName);
            // End is set before Start, and later Start before End, each time to a value past the
            // other; both values must stay as given.
            Test range = new Test { End = from, Start = from.AddHours(-1) };
            Assert.Equal(from, range.End);
            range.Start = to;
            range.End = to.AddHours(1);
            Assert.Equal(to, range.Start);
        }

        [Fact]
        public void TouchscreenScanReadsReplyFromLoopback()
        {
            // The setting points the default network at this machine; the reply comes from 127.0.0.2,
            // so the stand-in responder that may hold 127.0.0.1:9999 stays out of the way.
            TSScan scan = new TSScan();
            // The first network to scan comes from the setting and must be the loopback address.
            Assert.Equal("127.0.0.1", scan.GetNetworksToScan()[0].IPAddress);
            // The reply's fields are separated by +, and among them are the address, serial and
            // base path that the assertions read; two NULs end it.
            byte[] reply = Encoding.ASCII.GetBytes("TS+3.1+127.0.0.2+00:50:C2:00:00:01+BELLATIX+1.0+TS0042+\\Storage Card\\SDS\0\0");
            using (UdpClient responder = new UdpClient(new IPEndPoint(IPAddress.Parse("127.0.0.2"), 9999)))
            {
                Task.Run(() =>
                {
                    IPEndPoint from = null;
                    // Answers once, and only a scan request, to the sender's endpoint.
                    if (Encoding.ASCII.GetString(responder.Receive(ref from)).Contains("Request RCM ID from"))
                        responder.Send(reply, reply.Length, from);
                });
                TouchscreenInfo found = Assert.Single(scan.ScanDevices(new NetworkToScan { IPAddress = "127.0.0.2" }));
                Assert.Equal("TS0042", found.SerialNumber);
                Assert.Equal("127.0.0.2", found.IPAddress);
                Assert.Equal(@"\Storage Card\SDS", found.BasePath);
            }
        }

        [Fact]
        public void RpcDownloadCopiesDeviceLogsAndDatabase()
        {
            string device = NewDir(), instrument = NewDir();
            string log = Path.Combine(device, "Storage Card", "SDS", "log");
            Directory.CreateDirectory(log);
            // A file named for hour 3 of today in UTC; the download must file it under log plus
            // the year parsed from that name.
            string name = HourlyFile.Filename(DateTime.UtcNow, 3);
            File.WriteAllText(Path.Combine(log, name), "hour");
            File.WriteAllText(Path.Combine(device, "Storage Card", "SDS", "bellatix3510.sdf"), "db");
            string before = Environment.GetEnvironmentVariable("TOUCHSCREEN_DEVICE_DIR");
            Environment.SetEnvironmentVariable("TOUCHSCREEN_DEVICE_DIR", device);
            try
            {
                // The device holds no info file, so the ActiveSync scan finds no device on it.
                Assert.Empty(new ActiveSyncScan().ScanDevices());
                RpcDataTransfer transfer = new RpcDataTransfer("127.0.0.1");
                ManualResetEvent finished = new ManualResetEvent(false);
                transfer.TransferFinishedEvent += (s, e) => finished.Set();
                // Downloads the device's log folder into the instrument, where it is filed into
                // per-year folders.
                transfer.DownloadFromDirectory_SortByDate(Path.Combine(@"\Storage Card\SDS", "log"), Path.Combine(instrument, "log"), true);
                Assert.True(finished.WaitOne(10000));
                string year = HourlyFile.Filedate(name).Year.ToString();
                Assert.Equal("hour", File.ReadAllText(Path.Combine(instrument, "log" + year, name)));
                // The database is copied to the instrument folder's root even though only the log
                // folder was named.
                Assert.Equal("db", File.ReadAllText(Path.Combine(instrument, "bellatix3510.sdf")));
            }
            finally
            {
                Environment.SetEnvironmentVariable("TOUCHSCREEN_DEVICE_DIR", before);
            }
        }

        /// <summary>Runs one transfer and pumps the posted events until it reports finished.</summary>
        private static void Run(DataTransfer transfer, Action start)
        {
            bool finished = false;
            // Kept in a variable so that the same handler can be removed after the run.
            TransferFinishedEventHandler done = (s, e) => finished = true;
            transfer.TransferFinishedEvent += done;
            start();
            DateTime stop = DateTime.Now.AddSeconds(10);
            // Pumps messages because the finished event is posted to the UI context and runs only
            // as messages are processed; the loop gives up after 10 seconds and the assertion then
            // fails.
            while (!finished && DateTime.Now < stop)
                System.Windows.Forms.Application.DoEvents();
            transfer.TransferFinishedEvent -= done;
            Assert.True(finished);
        }

        [Fact]
        public void TransferRunsAgainAfterCancelUploadAndFailures()
        {
            string device = NewDir(), local = NewDir(), back = NewDir();
            Directory.CreateDirectory(Path.Combine(device, "SDS"));
            string file = Path.Combine(local, "a.txt"), remote = Path.Combine(device, "SDS", "a.txt");
            File.WriteAllText(file, "one");
            string before = Environment.GetEnvironmentVariable("TOUCHSCREEN_DEVICE_DIR");
            Environment.SetEnvironmentVariable("TOUCHSCREEN_DEVICE_DIR", device);
            try
            {
                // A form installs the UI context the transfers post their events to.
                new System.Windows.Forms.Form().Dispose();
                RpcDataTransfer rpc = new RpcDataTransfer("127.0.0.1");
                List<string> failed = new List<string>();
                // Each failure records the file together with the thread it was reported on.
                rpc.UnsuccessfulTransactionEvent += (s, e) => failed.Add(e.UnsuccessfulFile + Thread.CurrentThread.ManagedThreadId);
                // Cancelling while idle must not stop the next transfer from running.
                rpc.CancelTransfer();
                Run(rpc, () => rpc.Upload(@"\SDS", new List<string> { file }));
                Assert.Equal("one", File.ReadAllText(remote));
                // The missing file fails, and the existing one is still copied.
                Run(rpc, () => rpc.Download(new List<string> { Path.Combine(@"\SDS", "none.txt"), Path.Combine(@"\SDS", "a.txt") }, back));
                Assert.Equal("one", File.ReadAllText(Path.Combine(back, "a.txt")));
                // Exactly one failure, for none.txt, reported on the test's own thread, which is
                // where the posted events run.
                Assert.Equal(new[] { Path.Combine(@"\SDS", "none.txt") + Thread.CurrentThread.ManagedThreadId }, failed);
                // A download from a folder the device does not have must still report finished.
                Run(rpc, () => rpc.DownloadFromDirectory(@"\NONE", back));
            }
            finally
            {
                Environment.SetEnvironmentVariable("TOUCHSCREEN_DEVICE_DIR", before);
            }
        }
    }
}

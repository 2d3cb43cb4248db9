using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;
using XgaCSharp.BELLATIXClasses;

namespace MelteVel
{
    /// <summary>
    /// Reads the sessions of a downloaded instrument into BELLATIXSurveyRecords and merges them into
    /// &lt;Folder&gt;/surveys.xml, which frmMain.LoadSessions reads. A network analyzer's sessions
    /// come from survey.txt, one tab-separated line per session (start, end, site, equipment type,
    /// equipment name, test number, operator; an open session has an empty end) followed by a line
    /// per note (NOTE, time, text). A touchscreen's sessions are the tests in bellatix3510.sdf.
    /// </summary>
    public class BELLATIXSurveyParser
    {
        /// <summary>
        /// Returns false when the sessions could not be read or saved. Nothing to parse is success.
        /// </summary>
        public bool ParseAndSaveNewSurveys(XGA Instrument)
        {
            try
            {
                List<BELLATIXSurveyRecord> found;
                if (Instrument.IsTouchscreen)
                {
                    if (!Instrument.DatabaseAvailable())
                        return true;
                    found = ReadTests(Instrument.GetPgadal());
                }
                else
                {
                    string surveyPath = Path.Combine(Instrument.Folder, "survey.txt");
                    if (!File.Exists(surveyPath))
                        return true;
                    found = ReadSurveyFile(surveyPath);
                }
                if (found.Count == 0)
                    return true;

                string xmlPath = Path.Combine(Instrument.Folder, "surveys.xml");
                XmlSerializer serializer = new XmlSerializer(typeof(List<BELLATIXSurveyRecord>));
                List<BELLATIXSurveyRecord> sessions = new List<BELLATIXSurveyRecord>();
                if (File.Exists(xmlPath))
                {
                    using (FileStream f = new FileStream(xmlPath, FileMode.Open))
                        sessions = (List<BELLATIXSurveyRecord>)serializer.Deserialize(f);
                }
                // A session already there (same start and test number) takes the newer reading,
                // so a session that was open at the last download gets its end.
                foreach (BELLATIXSurveyRecord r in found)
                {
                    int i = sessions.FindIndex(s => s.SurveyStart == r.SurveyStart && s.TestNumber == r.TestNumber);
                    if (i >= 0)
                        sessions[i] = r;
                    else
                        sessions.Add(r);
                }
                using (FileStream f = new FileStream(xmlPath, FileMode.Create))
                    serializer.Serialize(f, sessions);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static List<BELLATIXSurveyRecord> ReadSurveyFile(string path)
        {
            List<BELLATIXSurveyRecord> records = new List<BELLATIXSurveyRecord>();
            BELLATIXSurveyRecord current = null;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] fields = line.Split('\t');
                if (line.Trim().Length == 0)
                    continue;
                if (fields[0] == "NOTE")
                {
                    BELLATIXSurveyRecord.BELLATIXSurveyRecordNote note = new BELLATIXSurveyRecord.BELLATIXSurveyRecordNote();
                    note.NoteDate = ParseTime(fields[1]);
                    note.Note = fields[2];
                    current.Notes.Add(note);
                    continue;
                }
                current = new BELLATIXSurveyRecord();
                current.SurveyStart = ParseTime(fields[0]);
                current.SurveyEnd = ParseTime(fields[1]);
                current.SiteName = fields[2];
                current.EquipmentType = fields[3];
                current.EquipmentName = fields[4];
                current.TestNumber = fields[5];
                current.strOperator = fields[6];
                records.Add(current);
            }
            return records;
        }

        private static DateTime ParseTime(string text)
        {
            if (text.Trim().Length == 0)
                return DateTime.MinValue;
            return DateTime.ParseExact(text.Trim(), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// An open test ends at Test.DefaultEndTime, which LoadSessions shows as no end.
        /// </summary>
        private static List<BELLATIXSurveyRecord> ReadTests(PGADAL database)
        {
            List<BELLATIXSurveyRecord> records = new List<BELLATIXSurveyRecord>();
            foreach (Test t in database.GetTests(DateTime.MinValue, DateTime.MaxValue, TestSort.StartTimeAscending))
            {
                BELLATIXSurveyRecord r = new BELLATIXSurveyRecord();
                r.SurveyStart = t.Start;
                r.SurveyEnd = t.End;
                r.SiteName = "";
                r.EquipmentType = t.EquipmentType;
                r.EquipmentName = t.EquipmentName;
                r.TestNumber = t.ID.ToString();
                r.strOperator = t.Operator;
                records.Add(r);
            }
            return records;
        }
    }
}

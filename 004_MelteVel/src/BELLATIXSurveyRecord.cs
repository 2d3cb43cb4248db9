using System;
using System.Collections.Generic;

namespace MelteVel
{
    /// <summary>
    /// One test session as surveys.xml stores it (XmlSerializer, List of BELLATIXSurveyRecord).
    /// </summary>
    [Serializable]
    public class BELLATIXSurveyRecord
    {
        public DateTime SurveyStart;
        public DateTime SurveyEnd;
        public string SiteName;
        public string EquipmentType;
        public string EquipmentName;
        public string TestNumber;
        public string strOperator;
        public List<BELLATIXSurveyRecordNote> Notes = new List<BELLATIXSurveyRecordNote>();

        /// <summary>
        /// A note taken during the session, at NoteDate.
        /// </summary>
        [Serializable]
        public class BELLATIXSurveyRecordNote
        {
            public string Note;
            public DateTime NoteDate;
        }
    }
}

/*
 * Holds the settings for one trend: the data slot and channel, source scaling, an optional
 * expression, display format, chart range, colour and labels for special values, all as
 * serializable properties. GetDataRequirements reports which channel and slot the trend needs.
 * GetChartDataList and GetValue read that slot's raw samples from DataRepository's static data,
 * which must already be loaded, and scale and transform them in the same way. GetValue also turns
 * one sample into display text, and GetBlankTrend builds a new trend with default settings.
 */
using System;
using System.Collections.Generic;
using DraroNix;
using BririRia;
using Microsoft.Win32;
using System.Xml.Serialization;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace MelteVel
{
    [Serializable]
    public class XGATrend
    {
        private string _name;
        public string Name
        {

            get { return _name; }
            set { _name = value; }
        }

        private string _description;
        public string Description
        {

            get { return _description; }
            set { _description = value; }
        }

        private int _channel = 1;
        public int Channel
        {

            get { return _channel; }
            set { _channel = value; }
        }

        private int _slot;
        public int Slot
        {

            get { return _slot; }
            set { _slot = value; }
        }

        /// <summary>
        /// Keys are compared with exact double equality against the value after scaling and the
        /// expression, so a label only replaces a reading that lands exactly on its key.
        /// </summary>
        private SerializableDictionary<double, String> _SpecialValues =
            new SerializableDictionary<double, String>();

        public SerializableDictionary<double, String> SpecialValues
        {
            get { return _SpecialValues; }
            set { _SpecialValues = value; }
        }

        private string _units;
        public string Units
        {

            get { return _units; }
            set { _units = value; }
        }

        private bool _enabled;
        public bool Enabled
        {

            get { return _enabled; }
            set { _enabled = value; }
        }

        private bool _visibleOnGraph;
        public bool VisibleOnGraph
        {

            get { return _visibleOnGraph; }
            set { _visibleOnGraph = value; }
        }

        private int _decimalPlacesDisplay;
        public int DecimalPlacesDisplay
        {

            get { return _decimalPlacesDisplay; }
            set { _decimalPlacesDisplay = value; }
        }

        private int _decimalPlacesSource;
        public int DecimalPlacesSource
        {

            get { return _decimalPlacesSource; }
            set { _decimalPlacesSource = value; }
        }

        private double _chartMin;
        public double ChartMin
        {

            get { return _chartMin; }
            set { _chartMin = value; }
        }

        private double _chartMax = 2000;
        public double ChartMax
        {

            get { return _chartMax; }
            set { _chartMax = value; }
        }

        private string _expression;
        public string strExpression
        {
            get { return _expression; }
            set { _expression = value; }
        }

        private int _colorINT;
        public int ColorINT
        {
            get { return _colorINT; }
            set { _colorINT = value; }
        }

        private bool _IsGraphable;
        public bool IsGraphable
        {
            get { return _IsGraphable; }
            set { _IsGraphable = value; }
        }

        /// <summary>
        /// Always returns a list with exactly one requirement, for this trend's channel and slot.
        /// </summary>
        public List<DataRepository.DataRequirement> GetDataRequirements()
        {
            List<DataRepository.DataRequirement> outList =
                new List<DataRepository.DataRequirement>();
            DataRepository.DataRequirement Req;
            // Channel and Slot are stored as int but narrowed to short here for the requirement's
            // fields.
            Req.Channel = (short)_channel;
            Req.Slot = (short)_slot;
            outList.Add(Req);
            return outList;
        }

        public ZedGraph.PointPairList GetChartDataList()
        {
            ZedGraph.PointPairList OutList = new ZedGraph.PointPairList();
            double yValue;
            // Produces one chart point per sample in this slot's array of
            // DataRepository.Channel1Data.
            for (int i = 0; i < (DataRepository.Channel1Data[(short)Slot].Length); i++)
            {
                yValue = Convert.ToDouble(DataRepository.Channel1Data[(short)Slot][i]);
                if (DecimalPlacesSource > 0)
                {
                    // Shifts the decimal point of the raw integer reading, e.g. raw 1234 with
                    // DecimalPlacesSource 2 becomes 12.34.
                    yValue = yValue / Math.Pow(10, DecimalPlacesSource);
                }
                if (strExpression != "")
                {
                    // The expression receives the already scaled value.
                    yValue = Expression.Evaluate(strExpression, yValue);
                }
                // X is the repository start time plus i minutes, as an OLE Automation date (days
                // as a double); sample 90 is plotted 1.5 hours after the start.
                OutList.Add(DataRepository._startTime.AddMinutes(i).ToOADate(), yValue);
            }
            return OutList;
        }

        public string GetValue(int dataIndex)
        {
            // The index is clamped into 0..DataCount, the readings DataRepository holds, e.g. 500
            // with DataCount 100 reads sample 100.
            if (dataIndex > DataRepository.DataCount)
            {
                dataIndex = DataRepository.DataCount;
            }
            if (dataIndex < 0)
            {
                dataIndex = 0;
            }
            // Applies the same scaling and expression as GetChartDataList, so the text agrees with
            // the plotted point.
            double value = Convert.ToDouble(DataRepository.Channel1Data[(short)Slot][dataIndex]);
            if (DecimalPlacesSource > 0)
            {
                value = value / Math.Pow(10, DecimalPlacesSource);
            }
            if (strExpression != "")
            {
                value = Expression.Evaluate(strExpression, value);
            }
            if (SpecialValues.ContainsKey(value))
            {
                // A matching label replaces the number entirely, and no units are added to it.
                return SpecialValues[value];
            }
            // Rounds to _decimalPlacesDisplay digits, keeps a leading zero, shows negatives with a
            // minus sign rather than parentheses and does not group digits, e.g. 1234.567 with 2
            // places gives "1234.57".
            string outString = Microsoft.VisualBasic.Strings.FormatNumber(value, _decimalPlacesDisplay,
                Microsoft.VisualBasic.TriState.True,
                Microsoft.VisualBasic.TriState.False,
                Microsoft.VisualBasic.TriState.False);
            string unitsString = "";
            // Units are appended after a single space only when set, e.g. "1234.57 mm".
            if (Units != "")
	        {
		        unitsString = " " + Units; 
	        }
            return outString + unitsString;
        }

        public static XGATrend GetBlankTrend()
        {
            XGATrend outTrend = new XGATrend();
            outTrend.Channel = 1;
            outTrend.Slot = 0;
            outTrend.Name = DraroNix.Language.Phrase("TREND", "DEFAULT_NEW_TREND_NAME");
            outTrend.Description = DraroNix.Language.Phrase("TREND", "DEFAULT_NEW_TREND_DESCRIPTION");
            outTrend.ColorINT = Color.Black.ToArgb();
            outTrend.ChartMax = 2000;
            
            SerializableDictionary<double, String> sps = new SerializableDictionary<double, string>();
            // A reading that works out to exactly 0 is shown as dashes instead of a number.
            sps.Add(0, "-----");
            outTrend.SpecialValues = sps;

            return outTrend;
        }

    }
}

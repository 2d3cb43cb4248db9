using System;

namespace XgaCSharp.BELLATIXClasses
{
    
    public class Test
    {

        #region Fields

        /// <summary>
        /// Default end of a test's time range; a new Test covers from its creation time up to this
        /// date.
        /// </summary>
        public static readonly DateTime DefaultEndTime = new DateTime(2037, 12, 31);

        private int _id = 0;

        /// <summary>
        /// Start and End keep Start at or before End: setting one past the other moves the other along.
        /// </summary>
        private DateTime _start = DateTime.Now;
        private DateTime _end = DefaultEndTime;
        private string _operator = "Analyzer User";
        private string _equipmentName = "F1";
        private string _equipmentType = "Furnace";

        private int _logInterval = 0;

        #endregion Fields

        #region Properties

        public DateTime Start
        {
            get
            {
                return _start;
            }
            set
            {
                // A Start past End moves End along, so Start and End can be set in either order
                _start = value;
                if ( value > _end )
                {
                    _end = value;
                }
            }
        }

        public DateTime End
        {
            get
            {
                return _end;
            }
            set
            {
                // An End before Start moves Start along, so Start and End can be set in either order
                _end = value;
                if ( value < _start )
                {
                    _start = value;
                }
            }
        }

        public string Operator
        {
            get
            {
                return _operator;
            }
            set
            {
                _operator = value;
            }
        }

        public string EquipmentName
        {
            get
            {
                return _equipmentName;
            }
            set
            {
                _equipmentName = value;
            }
        }

        public string EquipmentType
        {
            get
            {
                return _equipmentType;
            }
            set
            {
                _equipmentType = value;
            }
        }

        public int LogInterval
        {
            get
            {
                return _logInterval;
            }
            set
            {
                _logInterval = value;
            }
        }

        public int ID
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
       #endregion Properties
    }
}

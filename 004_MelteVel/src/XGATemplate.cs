/*
 * Holds a template's trends and merges the data requirements of its enabled trends into one list
 * in which no two entries share both Channel and Slot; the first one seen is kept.
 */
using System;
using System.Collections.Generic;
using static MelteVel.DataRepository;

namespace MelteVel
{
    [Serializable()]
    public class XGATemplate
    {
        [NonSerialized()]
        public DateTime LastChange;

        private List<XGATrend> _Trends;

        public XGATemplate()
        {
            LastChange = DateTime.Now;
        }

        public List<XGATrend> Trends
        {
            get { return _Trends; }
            set { _Trends = value; }
        }

        public List<DataRequirement> GetDataRequirements()
        {
            List<DataRequirement> reqlist = new List<DataRequirement>();

            // Trends is null until it is set, since the constructor leaves it unassigned, so this
            // loop needs it set first.
            foreach (XGATrend trend in Trends)
            {
                if (trend.Enabled)
                {
                    foreach (DataRequirement req in trend.GetDataRequirements())
                    {
                        if (!DataReqContains(reqlist,req))
                        {
                            reqlist.Add(req);
                        }
                        
                    }
                }
            }

            return reqlist;
        }

        /// <summary>
        /// A linear scan that treats requirements as equal only when Channel and Slot both match;
        /// channel 3 in slot 1 and channel 3 in slot 2 are both kept.
        /// </summary>
        private bool DataReqContains(List<DataRequirement> reqlist, DataRequirement req)
        {
            foreach (DataRequirement existing in reqlist)
            {
                if (existing.Channel == req.Channel) 
                {
                    if (existing.Slot == req.Slot)
                    {
                        return true; 
                    }
                }
            }
            return false;
        }
    }
}

/*
 * Builds the default list of trend definitions that make up an XGATemplate for each model type.
 * GetDefaultTemplate picks one of the two builders. Each builder creates a fresh list, fills it
 * with one AddTrend call per slot in ascending slot order, attaches extra special-value labels to
 * some trends right after adding them, and then sets the list on a new template. AddTrend fills
 * every per-trend setting from its arguments and looks up the display name and description through
 * Language.Phrase. No state is kept between calls, so every call returns new objects.
 */
using System.Collections.Generic;
using static MelteVel.XGA;
using DraroNix;

namespace MelteVel
{
    /// <summary>
    /// Holds no fields; every member is static and both builders share only the private AddTrend
    /// helper.
    /// </summary>
    public sealed class TemplateModule
    {
        /// <summary>
        /// Gets the default template
        /// </summary>
        /// <param name="modelType"></param>
        /// <returns></returns>
        public static XGATemplate GetDefaultTemplate(XGAModelType modelType)
        {
            // Any model type other than MGA, including future values, gets the BELLATIX template.
            return (modelType == XGAModelType.MGA ? GetDefaultMGATemplate() : GetDefaultBELLATIXTemplate());
        }

        /// <summary>
        /// Returns the default mga template
        /// </summary>
        /// <returns></returns>
        public static XGATemplate GetDefaultMGATemplate()
        {
            // A new template and list are made on every call, so a change a caller makes to one
            // returned template does not reach later calls.
            XGATemplate template = new XGATemplate();
            // Slots 15 to 17 are skipped, so past slot 14 a trend's list index is not its slot
            // number: slot 18 sits at index 15 here. Look trends up by Slot rather than by
            // position.
            List<XGATrend> allTrends = new List<XGATrend>();

            //chline
            AddTrend(allTrends, 0, "%", 2, 2, true, true, 0, 2, System.Drawing.Color.Black.ToArgb(), true);
            //exh
            AddTrend(allTrends, 1, "°F", 0, 0, true, true, 0, 2000, System.Drawing.Color.Orange.ToArgb(), true);
            //o2
            AddTrend(allTrends, 2, "%", 2, 2, true, true, 0, 25, System.Drawing.Color.Blue.ToArgb(), true);
            //co
            AddTrend(allTrends, 3, "%", 4, 3, true, true, 0, 2, System.Drawing.Color.Green.ToArgb(), true);

            //cO2
            AddTrend(allTrends, 4, "%", 2, 2, true, true, 0, 25, System.Drawing.Color.Violet.ToArgb(), true);

            //efficiency
            AddTrend(allTrends, 5, "%", 2, 2, true, true, 0, 2, System.Drawing.Color.DarkKhaki.ToArgb(), true);
            //exhawt
            AddTrend(allTrends, 6, "°F", 0, 0, true, true, 0, 2000, System.Drawing.Color.Red.ToArgb(), true);
            //flamesignal
            AddTrend(allTrends, 7, "mV", 0, 0, true, true, 0, 1300, System.Drawing.Color.Teal.ToArgb(), true);
            //burnerloadspm
            AddTrend(allTrends, 8, "", 0, 0, true, true, 0, 300, System.Drawing.Color.Navy.ToArgb(), true);
            //burnerload
            AddTrend(allTrends, 9, "", 0, 0, true, true, 0, 300, System.Drawing.Color.Tomato.ToArgb(), true);
            //excessair
            AddTrend(allTrends, 10, "%", 1, 1, true, true, 0, 25, System.Drawing.Color.DarkOliveGreen.ToArgb(), true);

            //temperature
            AddTrend(allTrends, 11, "SCFH", 0, 0, false, false, 0, 1, System.Drawing.Color.Black.ToArgb(), true);
            //temperature
            AddTrend(allTrends, 12, "", 0, 0, false, false, 0, 1, System.Drawing.Color.Black.ToArgb(), true);
            //temperature
            AddTrend(allTrends, 13, "", 0, 0, false, false, 0, 1, System.Drawing.Color.Black.ToArgb(), true);

            //combustion air setpoint
            AddTrend(allTrends, 14, "%", 2, 2, false, true, 0, 50, System.Drawing.Color.DarkGray.ToArgb(), true);

            //outlet pressure
            AddTrend(allTrends, 18, "kPA", 2, 2, false, false, 0, 1, System.Drawing.Color.Black.ToArgb(), true);
            //combOute
            AddTrend(allTrends, 19, "", 0, 0, false, true, 0, 300, System.Drawing.Color.HotPink.ToArgb(), true);
            //combref
            AddTrend(allTrends, 20, "", 0, 0, false, true, 0, 300, System.Drawing.Color.Brown.ToArgb(), true);
            //gaspvaluealaram
            AddTrend(allTrends, 21, "", 0, 0, false, false, 0, 1, System.Drawing.Color.Black.ToArgb(), true);
            //pvOutAlarm
            AddTrend(allTrends, 22, "", 0, 0, false, false, 0, 1, System.Drawing.Color.Black.ToArgb(), false);
            // Count - 1 picks the trend AddTrend just appended, because AddTrend always adds at
            // the end. This trend was made with adddashes false, so key 0 carries the OFF label
            // instead of the dash placeholder.
            allTrends[allTrends.Count - 1].SpecialValues.Add(0, "OFF");
            allTrends[allTrends.Count - 1].SpecialValues.Add(1, "ON");
            //proofClosure
            AddTrend(allTrends, 23, "", 0, 0, false, false, 0, 1, System.Drawing.Color.Black.ToArgb(), false);
            // Same pattern for the proof closure trend: three labelled values, 0, 1 and 2, with no
            // dash entry under key 0.
            allTrends[allTrends.Count - 1].SpecialValues.Add(0, "Monitor");
            allTrends[allTrends.Count - 1].SpecialValues.Add(1, "CO Adjust on %C");
            allTrends[allTrends.Count - 1].SpecialValues.Add(2, "CO Adjust on %CO");

            template.Trends = allTrends;
            return template;
        }

        /// <summary>
        /// This is the default template for BELLATIX models. It is a superset of the MGA set: it adds
        /// slot 15 and slots 24 to 31. Slots 16, 17, 27 and 28 are left undefined.
        /// </summary>
        public static XGATemplate GetDefaultBELLATIXTemplate()
        { 
            // Built separately rather than by extending the MGA list, so a change to a shared slot
            // such as 0 to 14 or 18 to 23 must be made in both methods to keep them matching.
            XGATemplate template = new XGATemplate();
            // With slot 15 present, slot 18 lands at list index 16 here against 15 in the MGA
            // list. The finished list holds 28 trends, against 21 for MGA.
            List<XGATrend> allTrends = new List<XGATrend>();

            //firing rate percent
            AddTrend(allTrends, 0, "%", 2, 2, true, true, 0, 2, System.Drawing.Color.Black.ToArgb(), true);
            //stack temperature
            AddTrend(allTrends, 1, "°F", 0, 0, true, true, 0, 2000, System.Drawing.Color.Orange.ToArgb(), true);
            //o2
            AddTrend(allTrends, 2, "%", 2, 2, true, true, 0, 25, System.Drawing.Color.Blue.ToArgb(), true);
            //co
            AddTrend(allTrends, 3, "%", 4, 3, true, true, 0, 2, System.Drawing.Color.Green.ToArgb(), true);
            //cO2
            AddTrend(allTrends, 4, "%", 2, 2, true, true, 0, 25, System.Drawing.Color.Violet.ToArgb(), true);

            //efficiency
            AddTrend(allTrends, 5, "%", 2, 2, true, true, 0, 2, System.Drawing.Color.DarkKhaki.ToArgb(), true);
            //exhawt
            AddTrend(allTrends, 6, "°F", 0, 0, true, true, 0, 2000, System.Drawing.Color.Red.ToArgb(), true);
            //flamesignal
            AddTrend(allTrends, 7, "mV", 0, 0, true, true, 0, 1300, System.Drawing.Color.Teal.ToArgb(), true);
            //burnerloadspm
            AddTrend(allTrends, 8, "", 0, 0, true, true, 0, 300, System.Drawing.Color.Navy.ToArgb(), true);
            //burnerload
            AddTrend(allTrends, 9, "", 0, 0, true, true, 0, 300, System.Drawing.Color.Tomato.ToArgb(), true);
            //excessair
            AddTrend(allTrends, 10, "%", 1, 1, true, true, 0, 25, System.Drawing.Color.DarkOliveGreen.ToArgb(), true);
            //kw wasted per hour
            AddTrend(allTrends, 11, "SCFH", 0, 0, false, false, 0, 1, System.Drawing.Color.Black.ToArgb(), true);
            //temperature
            AddTrend(allTrends, 12, "", 0, 0, false, false, 0, 1, System.Drawing.Color.Black.ToArgb(), true);
            //temperature
            AddTrend(allTrends, 13, "", 0, 0, false, false, 0, 1, System.Drawing.Color.Black.ToArgb(), true);

            //combustion air setpoint
            AddTrend(allTrends, 14, "%", 2, 2, false, true, 0, 50, System.Drawing.Color.DarkGray.ToArgb(), true);
            //pt3
            AddTrend(allTrends, 15, "", 0, 0, false, true, 0, 100, System.Drawing.Color.MediumVioletRed.ToArgb(), true);
            //outlet pressure
            AddTrend(allTrends, 18, "kPA", 2, 2, false, false, 0, 1, System.Drawing.Color.Black.ToArgb(), true);
            //combOute
            AddTrend(allTrends, 19, "", 0, 0, false, true, 0, 300, System.Drawing.Color.HotPink.ToArgb(), true);
            //combref
            AddTrend(allTrends, 20, "", 0, 0, false, true, 0, 300, System.Drawing.Color.Brown.ToArgb(), true);
            //gaspvaluealaram
            AddTrend(allTrends, 21, "", 0, 0, false, false, 0, 1, System.Drawing.Color.Black.ToArgb(), true);
            //pvOutAlarm
            AddTrend(allTrends, 22, "", 0, 0, false, false, 0, 1, System.Drawing.Color.Black.ToArgb(), false);
            // Labels go on the trend just added, as in the MGA builder. Key 0 is free because the
            // trend was made without dashes.
            allTrends[allTrends.Count - 1].SpecialValues.Add(0, "OFF");
            allTrends[allTrends.Count - 1].SpecialValues.Add(1, "ON");
            //proofClosure
            AddTrend(allTrends, 23, "", 0, 0, false, false, 0, 1, System.Drawing.Color.Black.ToArgb(), false);
            allTrends[allTrends.Count - 1].SpecialValues.Add(0, "Monitor");
            allTrends[allTrends.Count - 1].SpecialValues.Add(1, "CO Adjust on %C");
            allTrends[allTrends.Count - 1].SpecialValues.Add(2, "CO Adjust on %CO");

            //4-20 out
            AddTrend(allTrends, 24, "V DC", 2, 2, false, false, 0, 1, System.Drawing.Color.Black.ToArgb(), true);
            //4-20 out
            AddTrend(allTrends, 25, "V DC", 2, 2, false, false, 0, 1, System.Drawing.Color.Black.ToArgb(), true);
            //4-20 out
            AddTrend(allTrends, 26, "V DC", 2, 2, false, false, 0, 1, System.Drawing.Color.Black.ToArgb(), true);

            //minimum firing rate
            AddTrend(allTrends, 29, "%", 2, 2, false, true, 0, 20, System.Drawing.Color.DarkOrchid.ToArgb(), true);
            //trim
            AddTrend(allTrends, 30, "°F", 0, 0, false, true, 0, 80, System.Drawing.Color.DarkViolet.ToArgb(), true);
            //fire-no-fire
            AddTrend(allTrends, 31, "", 0, 0, false, false, 0, 1, System.Drawing.Color.Black.ToArgb(), false);
            // The fire-no-fire trend maps both 0 and 1 to MANUAL and only 2 to AUTO, so raw values
            // 0 and 1 show the same label.
            allTrends[allTrends.Count - 1].SpecialValues.Add(0, "MANUAL");
            allTrends[allTrends.Count - 1].SpecialValues.Add(1, "MANUAL");
            allTrends[allTrends.Count - 1].SpecialValues.Add(2, "AUTO");

            template.Trends = allTrends;
            return template;
        }

        /// <summary>
        /// Adds the trend
        /// </summary>
        /// <param name="trendlist"></param>
        /// <param name="slot"></param>
        /// <param name="units"></param>
        /// <param name="sourcedec"></param>
        /// <param name="displaydec"></param>
        /// <param name="enabled"></param>
        /// <param name="graphed"></param>
        /// <param name="chartmin"></param>
        /// <param name="chartmax"></param>
        /// <param name="colint"></param>
        /// <param name="adddashes"></param>
        private static void AddTrend(List<XGATrend> trendlist, int slot, string units, int sourcedec, int displaydec, bool enabled, bool graphed, 
            double chartmin, double chartmax, int colint, bool adddashes)
        {

            // Every setting comes from an argument except Channel. The two decimal counts are
            // equal for every slot except slot 3, where the calls pass 4 for source and 3 for
            // display.
            XGATrend newTrend = new XGATrend();

            // Channel is 1 for every trend built here; only Slot tells trends apart.
            newTrend.Channel = 1;
            newTrend.Slot = slot;
            // The resource key is built from the slot number, for example slot 14 gives
            // "PGADL_SLOT14_NAME". Both the MGA and the BELLATIX templates read from the "BELLATIX_SETUP"
            // section, so one slot has the same name in either model.
            newTrend.Name = Language.Phrase("BELLATIX_SETUP", "PGADL_SLOT" + slot.ToString() + "_NAME");
            // The description uses the same slot-based key with a _DESC suffix; slot 14 gives
            // "PGADL_SLOT14_DESC".
            newTrend.Description = Language.Phrase("BELLATIX_SETUP", "PGADL_SLOT" + slot.ToString() + "_DESC");
            newTrend.DecimalPlacesSource = sourcedec;
            newTrend.DecimalPlacesDisplay = displaydec;
            // Enabled and graphed are independent. Slots such as 14, 19 and 20 pass enabled false
            // with graphed true, so a trend can be graphable while disabled.
            newTrend.Enabled = enabled;
            // One argument drives both IsGraphable and VisibleOnGraph, so each graphable trend
            // starts visible on the graph and each other trend starts hidden.
            newTrend.IsGraphable = graphed;
            newTrend.VisibleOnGraph = graphed;
            newTrend.Units = units;
            // ChartMin is 0 in every call in these templates, so ChartMax alone sets the scale:
            // 2000 for the °F slots 1 and 6, and 1 for the slots that are not graphed.
            newTrend.ChartMin = chartmin;
            newTrend.ChartMax = chartmax;
            // colint is a packed 32-bit ARGB value produced by Color.ToArgb at the call sites, so
            // colors travel as plain ints.
            newTrend.ColorINT = colint;

            // When adddashes is true, the dash string takes key 0. That is why the builders pass
            // false for slots 22, 23 and 31, which attach their own label for 0 afterwards.
            if (adddashes)
            {
                newTrend.SpecialValues.Add(0, "-----");
            }

            // Appending at the end is what lets the builders reach this trend as the last element
            // of the list.
            trendlist.Add(newTrend);
        }
    }
}

/*
 * Wraps a ZedGraph chart in a user control that has a date-based X axis, one Y axis per data
 * series and a cursor control laid over the chart. The constructor hooks Load before
 * InitializeComponent creates the chart. The Load handler then adds the cursor, fixes the X scale
 * and attaches the tick label formatter. Zoom events from the chart and move events from the
 * cursor are passed on through this control's GraphZoomPan and CursorMoved events. Callers add
 * series with AddCurveAndYAxis, which binds each curve to its own Y axis by index, and can reset
 * the axes with ClearYAxis.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using ZedGraph;

namespace BririRia {
    public partial class BrasaTecZed : UserControl {
        public delegate void CursorMovedEventHandler();
        public delegate void GraphZoomPanEventHandler(ZoomState oldState, ZoomState newState);

        public BrasaTecZed()
        {
            // Load fires only after the constructor has run, so by then InitializeComponent has
            // assigned ZedGraphControl1 and the handler can use it.
            Load += BrasaTecZed_Load;
            InitializeComponent();
        }

        private CachingZed _ZedGraphControl1;

        internal virtual CachingZed ZedGraphControl1
        {
            [DebuggerNonUserCode()]
            get { return _ZedGraphControl1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                // A fresh delegate still unsubscribes correctly, because delegates with the same
                // target and method compare equal. The ZoomEvent subscription moves from the old
                // chart to the new one, so a reassigned chart never leaves two sources feeding
                // GraphZoomPan.
                ZedGraphControl.ZoomEventHandler handler = new ZedGraphControl.ZoomEventHandler(ZedGraphControl1_ZoomEvent);
                if (_ZedGraphControl1 != null)
                {
                    _ZedGraphControl1.ZoomEvent -= handler;
                }

                _ZedGraphControl1 = value;
                if (_ZedGraphControl1 != null)
                {
                    _ZedGraphControl1.ZoomEvent += handler;
                }

            }
        }
        private CursorMovedEventHandler CursorMovedEvent;
        public event CursorMovedEventHandler CursorMoved
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            add { CursorMovedEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            remove { CursorMovedEvent -= value; }
        }
        private GraphZoomPanEventHandler GraphZoomPanEvent;
        public event GraphZoomPanEventHandler GraphZoomPan
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            add { GraphZoomPanEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            remove { GraphZoomPanEvent -= value; }
        }
        private GraphCursor _graphCursor;
        private GraphCursor graphCursor
        {
            [DebuggerNonUserCode()]
            get { return _graphCursor; }
            [DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // As with the chart property, the CursorMoved subscription follows whichever
                // cursor is assigned, and the old cursor is unhooked first.
                GraphCursor.CursorMovedEventHandler handler = new GraphCursor.CursorMovedEventHandler(graphCursor_CursorMoved);
                if (_graphCursor != null)
                {
                    _graphCursor.CursorMoved -= handler;
                }

                _graphCursor = value;
                if (_graphCursor != null)
                {
                    _graphCursor.CursorMoved += handler;
                }

            }
        }
        /// <summary>
        /// Holds the OLE date of the tick that last showed a date. The -1 start value is never
        /// compared, because tick index 0 always overwrites it.
        /// </summary>
        private double _last_x_val = -1;
        /// <summary>
        /// Leaves exactly one hidden 0–100 axis at index 0, so the list is never empty after this
        /// call and later axes from AddYAxis take the indexes after it.
        /// </summary>
        public void ClearYAxis()
        {
            ZedGraphControl1.GraphPane.YAxisList.Clear();
            YAxis a = new YAxis("");
            a.IsVisible = false;
            a.Scale.Min = 0;
            a.Scale.Max = 100;
            ZedGraphControl1.GraphPane.YAxisList.Add(a);
        }
        public void AddCurveAndYAxis(string name, Color col, double min, double max, object tag)
        {
            LineItem curve;
            int axisnum;

            axisnum = AddYAxis(name, col, min, max, tag);

            double[] dates = new double[0];
            double[] temps = new double[0];
            // The curve starts with no points. YAxisIndex ties it to the axis just created, and
            // the same tag is set on both the curve and the axis so callers can match them.
            curve = ZedGraphControl1.GraphPane.AddCurve(name, dates, temps, col, SymbolType.Default);

            curve.YAxisIndex = axisnum;
            curve.Tag = tag;
        }
        /// <summary>
        /// The axis is hidden unless vis is true. Its scale, tics and titles use the curve colour
        /// so that visible axes can be told apart.
        /// </summary>
        public int AddYAxis(string name, Color col, double min, double max, object tag, bool vis = false)
        {
            int idx;
            YAxis y;

            idx = ZedGraphControl1.GraphPane.AddYAxis(name);

            y = ZedGraphControl1.GraphPane.YAxisList[idx];
            y.Type = AxisType.Linear;

            y.Scale.MagAuto = false;            // disable auto-SI units scaling to always show value unscaled
            y.Scale.Mag = 0;                    // nor the SI units
            y.IsVisible = vis;
            y.MinSpace = 0;
            y.Scale.Min = min;
            y.Scale.Max = max;
            y.Color = col;
            y.MajorTic.Color = col;
            y.MinorTic.Color = col;
            y.IsAxisSegmentVisible = true;
            y.Scale.FontSpec.FontColor = col;
            y.Scale.FontSpec.Size = 6.0F;
            y.Title.FontSpec.FontColor = col;
            y.Title.FontSpec.Size = 7.0F;
            y.Tag = tag;

            return idx;
        }
        /// <summary>
        /// Returns the first axis whose bounds match exactly, using double equality, or null if
        /// none matches. With bounds 0 and 100, the hidden axis made by ClearYAxis can match.
        /// </summary>
        public object GetYAxisWithMinMax(double min, double max)
        {
            foreach (YAxis a in GraphControl.GraphPane.YAxisList)
            {
                if (a.Scale.Min == min && a.Scale.Max == max)
                {
                    return a;
                }
            }

            return null;
        }
        public ZedGraphControl GraphControl
        {
            get { return ZedGraphControl1; }
        }
        public GraphCursor Graph_Cursor
        {
            get { return graphCursor; }
        }
        private void BrasaTecZed_Load(object sender, EventArgs e)
        {
            // The cursor is added to this control and brought in front of the chart, which is
            // docked to fill it, so it draws on top of the chart.
            graphCursor = new GraphCursor(ZedGraphControl1);
            Controls.Add(graphCursor);
            graphCursor.BringToFront();

            // With auto range turned off, the X axis shows only the Min and Max that callers set.
            ZedGraphControl1.GraphPane.XAxis.Scale.MaxAuto = false;
            ZedGraphControl1.GraphPane.XAxis.Scale.MinAuto = false;

            // intialize graph

            ZedGraphControl1.GraphPane.Legend.FontSpec.Size = 10.0F;
            // On a Date axis the values are OLE Automation dates, which is why the formatter
            // converts them with FromOADate.
            ZedGraphControl1.GraphPane.XAxis.Type = AxisType.Date;
            ZedGraphControl1.GraphPane.Border.IsVisible = false;
            ZedGraphControl1.GraphPane.XAxis.Scale.FontSpec.Size = 7.0F;
            ZedGraphControl1.GraphPane.XAxis.Title.FontSpec.Size = 7.0F;

            ZedGraphControl1.GraphPane.XAxis.ScaleFormatEvent += this.XAxis_ScaleFormatEvent;
        }
        private string XAxis_ScaleFormatEvent(GraphPane pane, Axis axis, double val, int index)
        {
            DateTime d = DateTime.FromOADate(val);
            // Only the day of the month is compared. The first tick of each paint, and the first tick
            // whose day differs from the remembered one, show the date and become the new reference;
            // the rest show the time. With 22:00 as the reference, ticks at 00:00 and 02:00 the next
            // day give the date, then the time.
            if (index == 0 || DateTime.FromOADate(_last_x_val).Day != d.Day)
            {
                _last_x_val = val;
                return d.ToShortDateString();
            }

            return d.ToShortTimeString();
        }
        private void graphCursor_CursorMoved()
        {
            if (CursorMovedEvent != null)
            {
                CursorMovedEvent();
            }
        }

        /// <summary>
        /// GraphZoomPan is raised only when it has subscribers; with none, the zoom is silently
        /// ignored.
        /// </summary>
        private void ZedGraphControl1_ZoomEvent(ZedGraphControl sender, ZoomState oldState, ZoomState newState)
        {
            if (GraphZoomPanEvent != null)
            {
                GraphZoomPanEvent(oldState, newState);
            }
        }
    }
}

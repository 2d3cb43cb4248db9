/*
 * Hosts the chart in a shown form with one curve over x 1 to 2. It then checks that a cursor
 * placed out of range is clamped into the plot, and that a simulated drag moves the cursor and
 * raises CursorMoved once.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using BririRia;
using ZedGraph;
using Xunit;

namespace MelteVel.Tests
{
    public class ChartTests
    {
        /// <summary>
        /// Invokes Control's protected mouse handler by reflection with a left-button event at x
        /// and y 5, in c's own coordinates, so no real pointer is needed.
        /// </summary>
        private static void Mouse(Control c, string handler, int x)
        {
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, 5, 0) });
        }

        [Fact]
        public void CursorStaysInsideChartAndReportsDrag()
        {
            using (var form = new Form { Size = new Size(600, 400) })
            {
                var chart = new BrasaTecZed { Dock = DockStyle.Fill };
                form.Controls.Add(chart);
                form.Show();
                chart.ClearYAxis();
                chart.AddCurveAndYAxis("T1", Color.Blue, 0, 100, null);
                chart.GraphControl.GraphPane.CurveList[0].Points = new PointPairList(new double[] { 1, 2 }, new double[] { 10, 90 });
                chart.GraphControl.GraphPane.XAxis.Scale.Min = 1;
                chart.GraphControl.GraphPane.XAxis.Scale.Max = 2;
                chart.GraphControl.AxisChange();
                // Lets the form process pending layout and paint messages before the plot
                // rectangle is read below.
                Application.DoEvents();

                GraphCursor cursor = chart.Graph_Cursor;
                RectangleF r = chart.GraphControl.GraphPane.Chart.Rect;
                // 5000 lies far past the 600-pixel form, so CheckBounds must clamp the cursor: its
                // right edge lands inside the plot and its top sits on the plot's top.
                cursor.Left = 5000;
                cursor.CheckBounds();
                Assert.InRange(cursor.Right, r.Left + 100, r.Right);
                Assert.Equal((int)r.Top, cursor.Top);

                int moved = 0;
                chart.CursorMoved += () => moved++;
                int left = cursor.Left;
                // Pressing at x 1 and moving to x -49 is a 50-pixel drag to the left, so Left
                // drops by 50 and exactly one move is reported.
                Mouse(cursor, "OnMouseDown", 1);
                Mouse(cursor, "OnMouseMove", -49);
                Assert.Equal(1, moved);
                Assert.Equal(left - 50, cursor.Left);
            }
        }
    }
}

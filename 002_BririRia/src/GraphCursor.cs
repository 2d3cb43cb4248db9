using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace BririRia
{
    /// <summary>
    /// The chart's vertical cursor: a thin line over the chart, in the chart's pixel coordinates,
    /// dragged sideways with the left button.
    /// </summary>
    public class GraphCursor : Control
    {
        public delegate void CursorMovedEventHandler();
        public event CursorMovedEventHandler CursorMoved;

        private readonly ZedGraphControl _zed;
        private int _grabX;

        public GraphCursor(ZedGraphControl zed)
        {
            _zed = zed;
            Width = 2;
            BackColor = Color.Red;
            Cursor = Cursors.SizeWE;
            CheckBounds();
            _zed.Resize += this.Zed_Resize;
        }

        /// <summary>
        /// The plot moves when the chart changes size: the line is fitted again, and its users
        /// told, since the minute under it changes too.
        /// </summary>
        private void Zed_Resize(object sender, System.EventArgs e)
        {
            CheckBounds();
            if (CursorMoved != null)
                CursorMoved();
        }

        /// <summary>
        /// Fits the cursor to the height of the chart rectangle and keeps it inside its width,
        /// after laying the pane out again for the axes now shown.
        /// </summary>
        public void CheckBounds()
        {
            if (_zed.IsHandleCreated)
                _zed.AxisChange();
            RectangleF r = _zed.GraphPane.Chart.Rect;
            Top = _zed.Top + (int)r.Top;
            Height = System.Math.Max(1, (int)r.Height);
            Left = Clamp(Left);
        }

        private int Clamp(int x)
        {
            RectangleF r = _zed.GraphPane.Chart.Rect;
            int min = _zed.Left + (int)r.Left;
            int max = _zed.Left + (int)r.Right - Width;
            return System.Math.Max(min, System.Math.Min(x, max));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _grabX = e.X;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button != MouseButtons.Left)
                return;
            Left = Clamp(Left + e.X - _grabX);
            if (CursorMoved != null)
                CursorMoved();
        }
    }
}

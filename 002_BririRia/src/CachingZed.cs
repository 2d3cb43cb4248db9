using System;
using System.Windows.Forms;
using ZedGraph;

namespace BririRia
{
    /// <summary>
    /// The ZedGraphControl that the chart control holds.
    /// </summary>
    public class CachingZed : ZedGraphControl
    {
        // ZedGraph draws the zoom rectangle while dragging with gdi32, which Mono lacks; the zoom
        // itself is taken on mouse up, so the drag goes on without the rectangle.
        protected override void OnMouseMove(MouseEventArgs e)
        {
            try { base.OnMouseMove(e); } catch (EntryPointNotFoundException) { }
        }
    }
}

// Stand-in for ListViewEx, a third-party ListView with row reordering: a ListView whose rows the
// user can drag with the mouse to a new place when AllowRowReorder is set.
using System.Drawing;
using System.Windows.Forms;

namespace MelteVel
{
    public class ListViewEx : ListView
    {
        private bool _allowRowReorder;

        /// <summary>
        /// When true, a row dragged with the mouse moves to the row it is dropped on.
        /// </summary>
        public bool AllowRowReorder
        {
            get { return _allowRowReorder; }
            set
            {
                _allowRowReorder = value;
                AllowDrop = value;
            }
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            if (_allowRowReorder && e.Item is ListViewItem)
            {
                DoDragDrop(e.Item, DragDropEffects.Move);
            }
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            if (_allowRowReorder && e.Data.GetDataPresent(typeof(ListViewItem)))
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            if (!_allowRowReorder || !e.Data.GetDataPresent(typeof(ListViewItem)))
            {
                return;
            }
            ListViewItem dragged = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
            if (dragged.ListView != this)
            {
                return;
            }
            Point p = PointToClient(new Point(e.X, e.Y));
            ListViewItem target = GetItemAt(p.X, p.Y);
            // Dropped below the last row: the row goes to the end.
            int index = target == null ? Items.Count - 1 : target.Index;
            if (index == dragged.Index)
            {
                return;
            }
            Items.Remove(dragged);
            Items.Insert(index, dragged);
            dragged.Selected = true;
        }
    }
}

using System.Drawing;
using System.Windows.Forms;

namespace Lannoza.TemplateGenerator
{
    /// <summary>
    /// A ListView whose items the user reorders by dragging one onto another. The item order is
    /// read back as the list values' positions.
    /// </summary>
    public class ListViewReorderable : ListView
    {
        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            DoDragDrop(e.Item, DragDropEffects.Move);
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            base.OnDragEnter(e);
            e.Effect = e.Data.GetDataPresent(typeof(ListViewItem)) ? DragDropEffects.Move : DragDropEffects.None;
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            e.Effect = e.Data.GetDataPresent(typeof(ListViewItem)) ? DragDropEffects.Move : DragDropEffects.None;
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            ListViewItem dragged = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
            Point point = PointToClient(new Point(e.X, e.Y));
            ListViewItem target = GetItemAt(point.X, point.Y);
            if (dragged == null || dragged.ListView != this || target == dragged)
            {
                return;
            }

            // Dropped below the last item, the dragged item goes to the end.
            int index = target == null ? Items.Count - 1 : target.Index;
            Items.Remove(dragged);
            Items.Insert(index, dragged);
            dragged.Selected = true;
        }
    }
}

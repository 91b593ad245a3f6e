/*
 * Tab control whose tabs the user reorders by pressing the left mouse button on a tab and dragging
 * it across the others.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lannoza.TemplateGenerator
{
    public class DraggableTabControl : TabControl
    {
        /// <summary>
        /// The tab grabbed on the last mouse down, or null if the press missed every tab.
        /// </summary>
        private TabPage m_DraggedTab;
        public DraggableTabControl() : base()
        {
            this.MouseDown += new MouseEventHandler(OnMouseDown);
            this.MouseMove += new MouseEventHandler(OnMouseMove);
        }
        void OnMouseDown(object sender, MouseEventArgs e)
        {
            m_DraggedTab = TabAt(e.Location);
        }
        void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || m_DraggedTab == null)
                return;
            TabPage tab = TabAt(e.Location);
            // After a swap the dragged tab sits under the pointer, so further moves stop here
            // until the pointer reaches another tab.
            if (tab == null || tab == m_DraggedTab)
                return;
            Swap(m_DraggedTab, tab);
            // Keeps the dragged tab selected after the swap.
            SelectedTab = m_DraggedTab;
        }
        TabPage TabAt(Point position)
        {
            for (int i = TabCount, j = 0; j < i; j++)
                if (GetTabRect(j).Contains(position))
                    return TabPages[j];
            return null;
        }
        void Swap(TabPage a, TabPage b)
        {
            int aIndex = TabPages.IndexOf(a);
            int bIndex = TabPages.IndexOf(b);
            TabPages[aIndex] = b;
            TabPages[bIndex] = a;
        }
    }
}

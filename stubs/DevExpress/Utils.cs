// Stand-in for DevExpress (commercial UI controls), written for Lannoza on plain Windows Forms.
// It declares only what the program uses; this file: DevExpress.Utils and the painting helpers
// the other stand-in controls share.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True = 0 }

    public class AppearanceObject
    {
        internal AppearanceObject() { Options = new AppearanceOptions(); }
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public Color ForeColor { get; set; }
        public AppearanceOptions Options { get; private set; }
    }

    public class AppearanceOptions
    {
        internal AppearanceOptions() { }
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseForeColor { get; set; }
    }
}

namespace DevExpress.Utils.Animation
{
    public enum WaitingAnimatorType { Bar = 1, Ring = 2 }
}

namespace DevExpress.StandIn
{
    // Colours and drawing shared by the ribbon, the status bar and the MDI tab strip.
    internal static class Skin
    {
        internal static readonly Color Accent = Color.FromArgb(43, 87, 154);
        internal static readonly Color Body = Color.FromArgb(245, 246, 247);
        internal static readonly Color Line = Color.FromArgb(212, 214, 218);
        internal static readonly Color Hot = Color.FromArgb(205, 228, 247);
        internal static readonly Color Pressed = Color.FromArgb(164, 204, 238);
        internal static readonly Color Muted = Color.FromArgb(110, 110, 110);

        internal static Size Measure(string text, Font font)
        {
            return string.IsNullOrEmpty(text) ? Size.Empty : TextRenderer.MeasureText(text, font);
        }

        internal static void Text(Graphics g, string text, Font font, Rectangle r, Color color, TextFormatFlags flags)
        {
            if (string.IsNullOrEmpty(text)) return;
            TextRenderer.DrawText(g, text, font, r, color, flags | TextFormatFlags.NoPrefix);
        }

        // Draws an image scaled into r, washed out to grey when disabled.
        internal static void Image(Graphics g, Image img, Rectangle r, bool enabled)
        {
            if (img == null) return;
            if (enabled) { g.DrawImage(img, r); return; }
            var m = new ColorMatrix(new[]
            {
                new[] { .3f, .3f, .3f, 0, 0 }, new[] { .59f, .59f, .59f, 0, 0 }, new[] { .11f, .11f, .11f, 0, 0 },
                new[] { 0f, 0, 0, .45f, 0 }, new[] { .2f, .2f, .2f, 0, 1 }
            });
            using (var a = new ImageAttributes())
            {
                a.SetColorMatrix(m);
                g.DrawImage(img, r, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, a);
            }
        }

        internal static void Back(Graphics g, Rectangle r, bool hot, bool pressed)
        {
            if (!hot && !pressed) return;
            using (var b = new SolidBrush(pressed ? Pressed : Hot)) g.FillRectangle(b, r);
        }
    }

    // Rectangles of clickable things in an owner-drawn control, with hover and press tracking.
    internal sealed class HitMap
    {
        internal readonly List<KeyValuePair<Rectangle, object>> Items = new List<KeyValuePair<Rectangle, object>>();
        internal object Hot, Pressed;

        // Follows the hovered target of the owner, which is repainted when it changes.
        internal HitMap(Control owner)
        {
            owner.MouseMove += (s, e) => { if (Move(e.Location)) owner.Invalidate(); };
            owner.MouseLeave += (s, e) => { Hot = null; owner.Invalidate(); };
        }

        internal void Add(Rectangle r, object o) { Items.Add(new KeyValuePair<Rectangle, object>(r, o)); }

        internal object At(Point p)
        {
            foreach (var kv in Items) if (kv.Key.Contains(p)) return kv.Value;
            return null;
        }

        // Ends a press: gives the pressed target when the mouse is released over it, else null.
        internal object Release(Point p)
        {
            var o = Pressed;
            Pressed = null;
            return o != null && Equals(o, At(p)) ? o : null;
        }

        // Returns true when the hover target changed.
        private bool Move(Point p)
        {
            var o = At(p);
            if (Equals(o, Hot)) return false;
            Hot = o;
            return true;
        }
    }
}

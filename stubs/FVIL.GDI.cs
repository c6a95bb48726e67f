/*
 * STAND-IN for the image library's display and figure types (namespace FVIL.GDI), which cannot be
 * had here. Only the members that src/ calls: overlays of figures drawn in image coordinates, and
 * the display state of an image view (magnification, grid, overlays, window-to-image mapping).
 * Image pixel (x, y) covers the square from (x − 0.5, y − 0.5) to (x + 0.5, y + 0.5).
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using FVIL.Data;
using fvalgcli;

namespace FVIL.GDI
{
    public enum ScalingMode
    {
        Round,
    }

    public enum FigureStyle
    {
        POINT,
    }

    public abstract class CFviGdiFigure
    {
        public Pen Pen { get; } = new Pen(Color.White);

        internal abstract void Draw(Graphics g, CFviDisplay display, Size imageSize);
    }

    /// <summary>The line a·x + b·y + c = 0, drawn across the image.</summary>
    public class CFviGdiLine : CFviGdiFigure
    {
        private readonly double a, b, c;

        public CFviGdiLine(double a, double b, double c) { this.a = a; this.b = b; this.c = c; }

        internal override void Draw(Graphics g, CFviDisplay display, Size imageSize)
        {
            double lo = -0.5, hiX = imageSize.Width - 0.5, hiY = imageSize.Height - 0.5;
            if (Math.Abs(b) >= Math.Abs(a) && b != 0)
                g.DrawLine(Pen, display.IPtoDP(lo, -(a * lo + c) / b), display.IPtoDP(hiX, -(a * hiX + c) / b));
            else if (a != 0)
                g.DrawLine(Pen, display.IPtoDP(-(b * lo + c) / a, lo), display.IPtoDP(-(b * hiY + c) / a, hiY));
        }
    }

    /// <summary>The pixels from (x1, y1) to (x2, y2), both corners included.</summary>
    public class CFviGdiRectangle : CFviGdiFigure
    {
        private readonly double x1, y1, x2, y2;

        public Color FillColor { get; set; } = Color.Transparent;
        public int FillAlpha { get; set; }

        public CFviGdiRectangle(double x1, double y1, double x2, double y2)
        {
            this.x1 = Math.Min(x1, x2); this.y1 = Math.Min(y1, y2);
            this.x2 = Math.Max(x1, x2); this.y2 = Math.Max(y1, y2);
        }

        internal override void Draw(Graphics g, CFviDisplay display, Size imageSize)
        {
            PointF p1 = display.IPtoDP(x1 - 0.5, y1 - 0.5), p2 = display.IPtoDP(x2 + 0.5, y2 + 0.5);
            var r = new RectangleF(p1.X, p1.Y, p2.X - p1.X, p2.Y - p1.Y);
            using (var brush = new SolidBrush(Color.FromArgb(FillAlpha, FillColor)))
                g.FillRectangle(brush, r);
            g.DrawRectangle(Pen, r.X, r.Y, r.Width, r.Height);
        }
    }

    /// <summary>Edge points, each a filled width×height mark in window pixels.</summary>
    public class CFviGdiPoints : CFviGdiFigure
    {
        private readonly F_DEDGE[] points;
        private readonly int width, height;

        public CFviGdiPoints(IEnumerable<F_DEDGE> points, Color color, FigureStyle style, int width, int height)
        {
            this.points = points.ToArray();
            this.width = width;
            this.height = height;
            Pen.Color = color;
        }

        internal override void Draw(Graphics g, CFviDisplay display, Size imageSize)
        {
            using (var brush = new SolidBrush(Pen.Color))
                foreach (F_DEDGE p in points)
                {
                    PointF c = display.IPtoDP(p.x, p.y);
                    g.FillRectangle(brush, c.X - width / 2f, c.Y - height / 2f, width, height);
                }
        }
    }

    /// <summary>A list that tells its owner of each item added, or taken out by Remove or Clear.</summary>
    public class CFviList<T> : Collection<T>
    {
        private readonly Action<T> added, removed;

        internal CFviList(Action<T> added, Action<T> removed) { this.added = added; this.removed = removed; }

        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); added(item); }

        protected override void RemoveItem(int index) { T item = this[index]; base.RemoveItem(index); removed(item); }

        protected override void ClearItems() { List<T> items = this.ToList(); base.ClearItems(); items.ForEach(removed); }
    }

    /// <summary>Figures drawn together; a change of them or of Enable raises Changed.</summary>
    public class CFviOverlay
    {
        private bool enable = true;

        internal event EventHandler Changed;

        public CFviOverlay() { Figures = new CFviList<CFviGdiFigure>(f => OnChanged(), f => OnChanged()); }

        public CFviList<CFviGdiFigure> Figures { get; }

        public bool Enable
        {
            get { return enable; }
            set { if (enable != value) { enable = value; OnChanged(); } }
        }

        private void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class CFviOverlayGrid
    {
        public bool Enable { get; set; }
        public bool Active { get; set; }
    }

    /// <summary>
    /// What an image view shows and how. Serialized, it keeps the magnification only; the rest
    /// starts anew, as the designer's resource needs no more.
    /// </summary>
    [Serializable]
    public class CFviDisplay : ISerializable
    {
        /// <summary>Raised when an overlay is added or removed, or one of them changes; the view repaints.</summary>
        internal event EventHandler Changed;

        public CFviList<CFviOverlay> Overlays { get; }
        public double Magnification { get; set; } = 1.0;
        public CFviOverlayGrid OverlayGrid { get; } = new CFviOverlayGrid();
        public CFviPoint ControlPoint { get; set; }

        /// <summary>The window pixel of image point (−0.5, −0.5) is −Origin; the view keeps it.</summary>
        internal Point Origin;

        public CFviDisplay()
        {
            Overlays = new CFviList<CFviOverlay>(
                o => { o.Changed += OnOverlayChanged; OnOverlayChanged(o, EventArgs.Empty); },
                o => { o.Changed -= OnOverlayChanged; OnOverlayChanged(o, EventArgs.Empty); });
        }

        protected CFviDisplay(SerializationInfo info, StreamingContext context) : this()
        {
            Magnification = info.GetDouble("Magnification");
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Magnification", Magnification);
        }

        private void OnOverlayChanged(object sender, EventArgs e) { Changed?.Invoke(this, e); }

        /// <summary>Window pixel to image pixel, rounded to the nearest.</summary>
        public CFviPoint DPtoIP(Point point, ScalingMode mode)
        {
            return new CFviPoint
            {
                X = Math.Floor((point.X + Origin.X) / Magnification),
                Y = Math.Floor((point.Y + Origin.Y) / Magnification),
            };
        }

        internal PointF IPtoDP(double x, double y)
        {
            return new PointF((float)((x + 0.5) * Magnification - Origin.X), (float)((y + 0.5) * Magnification - Origin.Y));
        }
    }
}

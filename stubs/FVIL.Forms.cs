/*
 * STAND-IN for the image library's image view control (namespace FVIL.Forms), which cannot be had
 * here. Only the members that src/ and the host call: it paints Image at Display.Magnification
 * with scroll bars, then every enabled overlay of Display, then the pixel grid when it is on, and
 * repaints by itself when an overlay of Display changes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FVIL.Data;
using FVIL.GDI;

namespace FVIL.Forms
{
    public class CFviImageView : UserControl
    {
        private CFviImage image;
        private Bitmap bitmap;
        private CFviDisplay display;

        /// <summary>What the view shows; it repaints whenever an overlay of it changes.</summary>
        public CFviDisplay Display
        {
            get { return display; }
            set
            {
                if (null != display)
                    display.Changed -= DisplayChanged;
                display = value;
                display.Changed += DisplayChanged;
                Invalidate();
            }
        }

        public CFviImageView()
        {
            Display = new CFviDisplay();
            DoubleBuffered = true;
            AutoScroll = true;
            BackColor = Color.DimGray;
        }

        public CFviImage Image
        {
            get { return image; }
            set
            {
                image = value;
                bitmap = null == value || value.HorzSize < 1 || value.VertSize < 1 ? null : ToBitmap(value);
                Refresh();
            }
        }

        /// <summary>Chooses the magnification at which the whole image fits the view.</summary>
        public void FitImageSize()
        {
            if (null == image || image.HorzSize < 1 || image.VertSize < 1)
                return;
            Display.Magnification = Math.Min((double)ClientSize.Width / image.HorzSize, (double)ClientSize.Height / image.VertSize);
            AutoScrollMinSize = Size.Empty;
            AutoScrollPosition = Point.Empty;
            Refresh();
        }

        public override void Refresh()
        {
            if (null != image)
                AutoScrollMinSize = new Size((int)Math.Ceiling(image.HorzSize * Display.Magnification),
                                             (int)Math.Ceiling(image.VertSize * Display.Magnification));
            KeepOrigin();
            base.Refresh();
        }

        private void DisplayChanged(object sender, EventArgs e) { Invalidate(); }

        /// <summary>Tells the display where the view has scrolled to, for DPtoIP and drawing.</summary>
        private void KeepOrigin()
        {
            Display.Origin = new Point(-AutoScrollPosition.X, -AutoScrollPosition.Y);
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            KeepOrigin();
            base.OnScroll(se);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (null == bitmap)
                return;
            KeepOrigin();
            Graphics g = e.Graphics;
            g.InterpolationMode = InterpolationMode.NearestNeighbor;
            g.PixelOffsetMode = PixelOffsetMode.Half;
            PointF topLeft = Display.IPtoDP(-0.5, -0.5);
            g.DrawImage(bitmap, topLeft.X, topLeft.Y, (float)(image.HorzSize * Display.Magnification), (float)(image.VertSize * Display.Magnification));
            g.PixelOffsetMode = PixelOffsetMode.Default;

            var size = new Size(image.HorzSize, image.VertSize);
            foreach (CFviOverlay overlay in Display.Overlays)
                if (overlay.Enable)
                    foreach (CFviGdiFigure figure in overlay.Figures)
                        figure.Draw(g, Display, size);

            if (Display.OverlayGrid.Enable && Display.OverlayGrid.Active)
            {
                // One line per pixel, or per few pixels where lines would crowd closer than 8 window pixels.
                int step = Math.Max(1, (int)Math.Ceiling(8 / Display.Magnification));
                PointF end = Display.IPtoDP(image.HorzSize - 0.5, image.VertSize - 0.5);
                for (int x = 0; x <= image.HorzSize; x += step)
                {
                    float dx = Display.IPtoDP(x - 0.5, 0).X;
                    g.DrawLine(Pens.Gray, dx, topLeft.Y, dx, end.Y);
                }
                for (int y = 0; y <= image.VertSize; y += step)
                {
                    float dy = Display.IPtoDP(0, y - 0.5).Y;
                    g.DrawLine(Pens.Gray, topLeft.X, dy, end.X, dy);
                }
            }
        }

        /// <summary>The image's channel 0 as grey, clipped to 0..255.</summary>
        private static Bitmap ToBitmap(CFviImage im)
        {
            var bmp = new Bitmap(im.HorzSize, im.VertSize, PixelFormat.Format32bppArgb);
            var argb = new int[im.HorzSize * im.VertSize];
            for (int y = 0; y < im.VertSize; y++)
                for (int x = 0; x < im.HorzSize; x++)
                {
                    int v = (int)Math.Max(0, Math.Min(255, im.GetPixel(x, y)));
                    argb[y * im.HorzSize + x] = unchecked((int)0xFF000000) | (v << 16) | (v << 8) | v;
                }
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, im.HorzSize, im.VertSize), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            for (int y = 0; y < im.VertSize; y++)
                Marshal.Copy(argb, y * im.HorzSize, data.Scan0 + y * data.Stride, im.HorzSize);
            bmp.UnlockBits(data);
            return bmp;
        }
    }
}

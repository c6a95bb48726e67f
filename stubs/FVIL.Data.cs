/*
 * STAND-IN for the image library's data types (namespace FVIL.Data), which cannot be had here.
 * Only the members that src/ and the host call: an image with real pixel storage, its working
 * window, the handles the fvalgcli stand-in works on, and a point. Load fills an image from a
 * picture file as grey, which is how the example program hands a picture to the node.
 */
using System;
using System.Drawing;
using fvalgcli;

namespace FVIL.Data
{
    public enum ImageType
    {
        UC8,
        S16,
        US16,
        D64,
        S32,
    }

    [Serializable]
    public struct CFviPoint
    {
        public double X { get; set; }
        public double Y { get; set; }

        public DPNT_T ToDPNT_T() { return new DPNT_T { x = X, y = Y }; }
    }

    public class CFviImage
    {
        private Array pixels = new byte[0];

        public int HorzSize { get; private set; }
        public int VertSize { get; private set; }
        public int Channel { get; private set; } = 1;
        public ImageType ImageType { get; private set; } = ImageType.UC8;

        /// <summary>The region the algorithm works on; the whole image unless set.</summary>
        public Rectangle Window { get; set; }

        public CFviImage() { }

        /// <param name="alignment">Row alignment in the library; this stand-in packs rows.</param>
        public CFviImage(int horz, int vert, ImageType type, int channel, int alignment)
        {
            Allocate(horz, vert, type, channel);
        }

        private void Allocate(int horz, int vert, ImageType type, int channel)
        {
            HorzSize = horz; VertSize = vert; ImageType = type; Channel = channel;
            Window = new Rectangle(0, 0, horz, vert);
            int n = horz * vert * channel;
            switch (type)
            {
                case ImageType.UC8: pixels = new byte[n]; break;
                case ImageType.S16: pixels = new short[n]; break;
                case ImageType.US16: pixels = new ushort[n]; break;
                case ImageType.D64: pixels = new double[n]; break;
                default: pixels = new int[n]; break;
            }
        }

        /// <summary>Makes this a one-channel UC8 image holding the grey levels of a picture file.</summary>
        public void Load(string filename)
        {
            using (var bmp = new Bitmap(filename))
            {
                Allocate(bmp.Width, bmp.Height, ImageType.UC8, 1);
                for (int y = 0; y < bmp.Height; y++)
                    for (int x = 0; x < bmp.Width; x++)
                    {
                        Color c = bmp.GetPixel(x, y);
                        SetPixel(x, y, 0.299 * c.R + 0.587 * c.G + 0.114 * c.B);
                    }
            }
        }

        /// <summary>The window, clipped to the image.</summary>
        public IMAGE_HANDLE GetFIEChild()
        {
            Rectangle r = Rectangle.Intersect(Window, new Rectangle(0, 0, HorzSize, VertSize));
            return new IMAGE_HANDLE(this, r.X, r.Y, r.Width, r.Height);
        }

        /// <summary>The whole image.</summary>
        public IMAGE_HANDLE GetFIERoot()
        {
            return new IMAGE_HANDLE(this, 0, 0, HorzSize, VertSize);
        }

        internal double GetPixel(int x, int y)
        {
            return Convert.ToDouble(pixels.GetValue((y * HorzSize + x) * Channel));
        }

        /// <summary>Stores a value into channel 0, rounded and clipped to the pixel type.</summary>
        internal void SetPixel(int x, int y, double value)
        {
            int i = (y * HorzSize + x) * Channel;
            switch (ImageType)
            {
                case ImageType.UC8: pixels.SetValue((byte)Clip(value, 0, 255), i); break;
                case ImageType.S16: pixels.SetValue((short)Clip(value, short.MinValue, short.MaxValue), i); break;
                case ImageType.US16: pixels.SetValue((ushort)Clip(value, 0, ushort.MaxValue), i); break;
                case ImageType.D64: pixels.SetValue(value, i); break;
                default: pixels.SetValue((int)Clip(value, int.MinValue, int.MaxValue), i); break;
            }
        }

        private static double Clip(double v, double lo, double hi)
        {
            return Math.Max(lo, Math.Min(hi, Math.Round(v)));
        }
    }
}

/*
 * STAND-IN for the image library's algorithm API (namespace fvalgcli), which cannot be had here.
 * It holds only the members that src/ calls, written from those callers, and computes real
 * results from the image: correlation of local profiles with a tanh step model, non-maximum
 * suppression with sub-pixel refinement, and line projections for the dialog's profile charts.
 */
using System;
using System.Collections.Generic;

namespace fvalgcli
{
    /// <summary>Return codes; 0 is success.</summary>
    public enum f_err
    {
        F_ERR_NONE = 0,
        F_ERR_INVALID_IMAGE = 1,
        F_ERR_INVALID_PARAM = 2,
    }

    /// <summary>What the edge points carry besides their position; combinable with |.</summary>
    [Flags]
    public enum f_edge_feature_mode
    {
        FEATURE_NONE = 0,
        FEATURE_DIRECT = 1,
        FEATURE_MAG_SQRT = 2,
        FEATURE_MAG_SUM = 4,
    }

    /// <summary>How pixels outside the image are treated.</summary>
    public enum f_border_mode
    {
        ADD_BORDER_NONE = 0,
        ADD_BORDER_CONTINUOUS = 1,
    }

    public struct DPNT_T
    {
        public double x;
        public double y;
    }

    public struct DSGMT_T
    {
        public DPNT_T st;
        public DPNT_T ed;
    }

    public struct F_ARRAY_INDEX
    {
        public int index;
        public int size;
    }

    public struct F_EDGE_CORR_PARAMS
    {
        public int width;
        public int height;
        public double sigmoid_k;
        public double var_threshold;
        public int mag_threshold;
        public int nms_length;
    }

    /// <summary>One edge point: position, direction in degrees and strength.</summary>
    public struct F_DEDGE
    {
        public double x;
        public double y;
        public double q;
        public double mag;
    }

    /// <summary>The edge points that fnFIE_edge_corr_subpix hands back.</summary>
    public class F_DEDGE_PTR : IDisposable
    {
        internal F_DEDGE[] items = new F_DEDGE[0];

        public F_DEDGE this[int i] { get { return items[i]; } }

        public void Dispose() { items = new F_DEDGE[0]; }
    }

    /// <summary>A buffer of doubles; Zero holds none.</summary>
    public struct DOUBLE_PTR : IDisposable
    {
        private double[] items;

        public static readonly DOUBLE_PTR Zero = new DOUBLE_PTR();

        public static DOUBLE_PTR alloc(int n) { return new DOUBLE_PTR { items = new double[n] }; }

        internal int Length { get { return null == items ? 0 : items.Length; } }

        public double this[int i] { get { return items[i]; } set { items[i] = value; } }

        public void Dispose() { items = null; }
    }

    public class FvException : Exception
    {
        public f_err ErrorCode { get; private set; }

        public FvException(f_err error) : base("fvalgcli error " + error) { ErrorCode = error; }

        public FvException(int error) : this((f_err)error) { }
    }

    /// <summary>
    /// A rectangle of one image's pixels (channel 0) that the API reads and writes, given by
    /// CFviImage.GetFIEChild and GetFIERoot. Coordinates are relative to its top-left corner.
    /// </summary>
    public sealed class IMAGE_HANDLE
    {
        private readonly FVIL.Data.CFviImage image;
        private readonly int left, top;
        internal readonly int Width, Height;

        internal IMAGE_HANDLE(FVIL.Data.CFviImage image, int left, int top, int width, int height)
        {
            this.image = image; this.left = left; this.top = top; Width = width; Height = height;
        }

        internal double this[int x, int y]
        {
            get { return image.GetPixel(left + x, top + y); }
            set { image.SetPixel(left + x, top + y, value); }
        }
    }

    public static class api
    {
        /// <summary>
        /// Correlates the width×height block around every pixel, along X and along Y, with the
        /// step model tanh(0.5·k·d), writes the strength sqrt(gx²+gy²) into dst and returns the
        /// points that pass mag_threshold and non-maximum suppression, refined to sub-pixel. Each
        /// point's mag is the strength for MAG_SQRT, |gx|+|gy| for MAG_SUM and 0 for neither.
        /// </summary>
        public static int fnFIE_edge_corr_subpix(IMAGE_HANDLE src, IMAGE_HANDLE dst, ref F_EDGE_CORR_PARAMS p,
            f_edge_feature_mode mode, f_border_mode border, DPNT_T offset, ref F_DEDGE_PTR edges, ref int count)
        {
            if (null == src || null == dst || src.Width < 1 || src.Height < 1 ||
                dst.Width != src.Width || dst.Height != src.Height)
                return (int)f_err.F_ERR_INVALID_IMAGE;
            if (p.width < 3 || p.width % 2 == 0 || p.height % 2 == 0 || p.height < 1 || p.height > p.width ||
                p.sigmoid_k <= 0 || p.var_threshold <= 0 || p.nms_length < 1 ||
                (border != f_border_mode.ADD_BORDER_NONE && border != f_border_mode.ADD_BORDER_CONTINUOUS))
                return (int)f_err.F_ERR_INVALID_PARAM;

            int w = src.Width, h = src.Height;
            double[,] gx = new double[w, h], gy = new double[w, h], mag = new double[w, h];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    gx[x, y] = Response(src, x, y, 1, 0, ref p, border);
                    gy[x, y] = Response(src, x, y, 0, 1, ref p, border);
                    mag[x, y] = Math.Sqrt(gx[x, y] * gx[x, y] + gy[x, y] * gy[x, y]);
                    dst[x, y] = Math.Min(65535.0, Math.Round(mag[x, y]));
                }

            var found = new List<F_DEDGE>();
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    double s = mag[x, y];
                    if (s <= 0 || s < p.mag_threshold)
                        continue;
                    bool alongX = Math.Abs(gx[x, y]) >= Math.Abs(gy[x, y]);
                    int ux = alongX ? 1 : 0, uy = alongX ? 0 : 1;
                    // A plateau of equal strengths keeps only its first pixel: the ones before
                    // must be lower, the ones after no higher.
                    bool isMax = true;
                    for (int j = 1; j <= p.nms_length && isMax; j++)
                        isMax = s > At(mag, x - j * ux, y - j * uy) && s >= At(mag, x + j * ux, y + j * uy);
                    if (!isMax)
                        continue;
                    double sm = At(mag, x - ux, y - uy), sp = At(mag, x + ux, y + uy);
                    double den = sm - 2 * s + sp;
                    double delta = den < 0 ? Math.Max(-0.5, Math.Min(0.5, 0.5 * (sm - sp) / den)) : 0.0;
                    found.Add(new F_DEDGE
                    {
                        x = x + delta * ux + offset.x,
                        y = y + delta * uy + offset.y,
                        q = (mode & f_edge_feature_mode.FEATURE_DIRECT) != 0 ? Math.Atan2(gy[x, y], gx[x, y]) * 180.0 / Math.PI : 0.0,
                        mag = (mode & f_edge_feature_mode.FEATURE_MAG_SQRT) != 0 ? s :
                              (mode & f_edge_feature_mode.FEATURE_MAG_SUM) != 0 ? Math.Abs(gx[x, y]) + Math.Abs(gy[x, y]) : 0.0,
                    });
                }

            if (null == edges)
                edges = new F_DEDGE_PTR();
            edges.items = found.ToArray();
            count = found.Count;
            return 0;
        }

        private static double At(double[,] a, int x, int y)
        {
            return x < 0 || y < 0 || x >= a.GetLength(0) || y >= a.GetLength(1) ? 0.0 : a[x, y];
        }

        /// <summary>
        /// Signed correlation (−255..255) of the profile along (ux, uy) with the step model, or 0
        /// when the block has too little variance or, with border NONE, does not fit.
        /// </summary>
        private static double Response(IMAGE_HANDLE im, int x, int y, int ux, int uy, ref F_EDGE_CORR_PARAMS p, f_border_mode border)
        {
            int hw = p.width / 2, hh = p.height / 2;
            int reachX = ux * hw + uy * hh, reachY = uy * hw + ux * hh;
            if (border == f_border_mode.ADD_BORDER_NONE &&
                (x - reachX < 0 || y - reachY < 0 || x + reachX >= im.Width || y + reachY >= im.Height))
                return 0.0;

            double[] profile = new double[p.width];
            double mean = 0, modelMean = 0;
            for (int d = -hw; d <= hw; d++)
            {
                double sum = 0;
                for (int e = -hh; e <= hh; e++)
                {
                    int px = Math.Max(0, Math.Min(im.Width - 1, x + d * ux + e * uy));
                    int py = Math.Max(0, Math.Min(im.Height - 1, y + d * uy + e * ux));
                    sum += im[px, py];
                }
                profile[d + hw] = sum / p.height;
                mean += profile[d + hw];
                modelMean += Model(d, p.sigmoid_k);
            }
            mean /= p.width;
            modelMean /= p.width;

            double cov = 0, var = 0, modelVar = 0;
            for (int d = -hw; d <= hw; d++)
            {
                double a = profile[d + hw] - mean, b = Model(d, p.sigmoid_k) - modelMean;
                cov += a * b;
                var += a * a;
                modelVar += b * b;
            }
            if (var / p.width < p.var_threshold)
                return 0.0;
            return 255.0 * cov / Math.Sqrt(var * modelVar);
        }

        private static double Model(int d, double k) { return Math.Tanh(0.5 * k * d); }

        /// <summary>Number of unit-step samples from st to ed, both ends included.</summary>
        public static int fnFIE_edge1d_calc_projection_line_length(DSGMT_T segment, ref int len)
        {
            len = fnFIE_d4i5(Distance(segment)) + 1;
            return 0;
        }

        /// <summary>Rounds half away from zero.</summary>
        public static int fnFIE_d4i5(double value)
        {
            return (int)Math.Round(value, MidpointRounding.AwayFromZero);
        }

        private static double Distance(DSGMT_T s)
        {
            double dx = s.ed.x - s.st.x, dy = s.ed.y - s.st.y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// Samples the image at unit steps from st to ed, each sample the mean of the pixels
        /// within ±halfWidth across the line; range tells the first sample inside the image and
        /// how many follow it inside.
        /// </summary>
        public static int fnFIE_edge1d_projection_line(IMAGE_HANDLE image, DSGMT_T segment, int halfWidth,
            DOUBLE_PTR buffer, int length, ref F_ARRAY_INDEX range)
        {
            int needed = 0;
            fnFIE_edge1d_calc_projection_line_length(segment, ref needed);
            if (null == image)
                return (int)f_err.F_ERR_INVALID_IMAGE;
            if (halfWidth < 0 || length < needed || buffer.Length < needed)
                return (int)f_err.F_ERR_INVALID_PARAM;

            double dist = Distance(segment);
            double ux = dist > 0 ? (segment.ed.x - segment.st.x) / dist : 1.0;
            double uy = dist > 0 ? (segment.ed.y - segment.st.y) / dist : 0.0;
            range.index = 0;
            range.size = 0;
            for (int i = 0; i < needed; i++)
            {
                double sum = 0;
                int n = 0;
                for (int j = -halfWidth; j <= halfWidth; j++)
                {
                    int px = fnFIE_d4i5(segment.st.x + i * ux - j * uy);
                    int py = fnFIE_d4i5(segment.st.y + i * uy + j * ux);
                    if (px < 0 || py < 0 || px >= image.Width || py >= image.Height)
                        continue;
                    sum += image[px, py];
                    n++;
                }
                buffer[i] = n > 0 ? sum / n : 0.0;
                if (n > 0 && range.size == 0)
                    range.index = i;
                if (n > 0)
                    range.size = i - range.index + 1;
            }
            return 0;
        }
    }
}

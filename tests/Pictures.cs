using System;
using System.Drawing;
using System.IO;
using FVIL.Data;

namespace CorrelationEdgeSupportTool.Tests
{
    /// <summary>Builds test images the way the host does: from a picture file.</summary>
    static class Pictures
    {
        /// <summary>Grey level lo left of column stepX and hi from it on.</summary>
        public static CFviImage Step(int width, int height, int stepX, int lo = 50, int hi = 200)
        {
            return Draw("step" + width + "x" + height + "_" + stepX, width, height, (x, y) => x < stepX ? lo : hi);
        }

        /// <summary>Grey level grey(x, y) at each pixel, saved under name and loaded back.</summary>
        public static CFviImage Draw(string name, int width, int height, Func<int, int, int> grey)
        {
            string path = Path.Combine(Path.GetTempPath(), name + ".png");
            using (var bmp = new Bitmap(width, height))
            {
                for (int y = 0; y < height; y++)
                    for (int x = 0; x < width; x++)
                    {
                        int v = grey(x, y);
                        bmp.SetPixel(x, y, Color.FromArgb(v, v, v));
                    }
                bmp.Save(path);
            }
            var image = new CFviImage();
            image.Load(path);
            return image;
        }
    }
}

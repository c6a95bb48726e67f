/*
 * Does the flow editor's part, which cannot be had here: loads a picture into a UC8 image, hands
 * it to a new ParserNodeCorrEdgeSupport, runs it, prints the edge points and opens its dialog.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CorrelationEdgeSupportTool;
using FVIL.Data;
using FVIL.Forms;
using fvalgcli;

static class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        if (args.Length < 1 || !File.Exists(args[0]))
        {
            Console.Error.WriteLine("usage: Example.exe PICTURE (no such picture: " + (args.Length > 0 ? args[0] : "none given") + ")");
            return 1;
        }
        var image = new CFviImage();
        image.Load(args[0]);

        var node = new ParserNodeCorrEdgeSupport();
        node.DataIn[0].Data = image;
        var view = new CFviImageView { Image = image };
        node.SetupOverlay(view);
        try
        {
            node.Execute(null, EventArgs.Empty);
            var edges = ((System.Collections.Generic.IEnumerable<F_DEDGE>)node.DataOut[1].Data).ToList();
            Console.WriteLine(edges.Count + " edge points");
            foreach (F_DEDGE e in edges.Take(5))
                Console.WriteLine("x={0:F2} y={1:F2} q={2:F1} mag={3:F1}", e.x, e.y, e.q, e.mag);
        }
        catch (Exception e)
        {
            Console.WriteLine("error: " + e.Message);
        }
        Application.Run(node.Create(view));
        return 0;
    }
}

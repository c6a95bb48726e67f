/*
 * Tests the correlation edge node without its dialog: defaults, setter validation, detection on
 * generated pictures, strength and border modes, a serialization round trip, parameter copying and
 * failure handling. A detection test puts an image in DataIn[0], calls Execute or Update, then
 * reads DataOut[0] as the strength image and DataOut[1] as the F_DEDGE list through Edges.
 * Pictures builds the inputs from grey levels, so each expected edge position follows from where
 * the level changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using FVIL.Data;
using fvalgcli;
using NUnit.Framework;

namespace CorrelationEdgeSupportTool.Tests
{
    public class NodeTests
    {
        static ParserNodeCorrEdgeSupport NodeOn(CFviImage image)
        {
            var node = new ParserNodeCorrEdgeSupport();
            node.DataIn[0].Data = image;
            return node;
        }

        static List<F_DEDGE> Edges(ParserNodeCorrEdgeSupport node)
        {
            // The output is read afresh on each call; call again after every Execute to see that
            // run's points.
            return ((IEnumerable<F_DEDGE>)node.DataOut[1].Data).ToList();
        }

        [Test]
        public void NewNodeHasDefaultsAndOneInputTwoOutputs()
        {
            var node = new ParserNodeCorrEdgeSupport();
            Assert.AreEqual(1, node.DataIn.Count);
            Assert.AreEqual(2, node.DataOut.Count);
            Assert.AreEqual(new object[] { 13, 3, 0.5, 25.0, 160, 1 },
                new object[] { node.CorrWidth, node.CorrHeight, node.CorrSigmoidK, node.CorrVarThre, node.CorrMagThre, node.CorrNMSLen });
            Assert.AreEqual(f_edge_feature_mode.FEATURE_MAG_SQRT, node.FeatureMode);
            Assert.AreEqual(f_border_mode.ADD_BORDER_CONTINUOUS, node.BorderMode);
        }

        [Test]
        public void SettersKeepTheOldValueOnInvalidInput()
        {
            var node = new ParserNodeCorrEdgeSupport();
            // Each of 4, 255 and 1 is refused, so the default 13 remains.
            node.CorrWidth = 4; node.CorrWidth = 255; node.CorrWidth = 1;
            Assert.AreEqual(13, node.CorrWidth);
            node.CorrHeight = 4; node.CorrHeight = 15;
            Assert.AreEqual(3, node.CorrHeight);
            // Height 13 is accepted, then width 11 is refused because it is below the height.
            node.CorrHeight = 13; node.CorrWidth = 11;
            Assert.AreEqual(13, node.CorrWidth, "width may not drop below height");
            // Zero K, a variance threshold of 0 or 16384.5, magnitude thresholds 256 and -1, and
            // NMS length 0 are each refused.
            node.CorrSigmoidK = 0; node.CorrVarThre = 0; node.CorrVarThre = 16384.5;
            node.CorrMagThre = 256; node.CorrMagThre = -1; node.CorrNMSLen = 0;
            Assert.AreEqual(new object[] { 0.5, 25.0, 160, 1 },
                new object[] { node.CorrSigmoidK, node.CorrVarThre, node.CorrMagThre, node.CorrNMSLen });
            node.FeatureMode = f_edge_feature_mode.FEATURE_DIRECT;
            Assert.AreEqual(f_edge_feature_mode.FEATURE_MAG_SQRT, node.FeatureMode);
            // An undefined enum value is refused, while a defined one (NONE) is accepted.
            node.BorderMode = (f_border_mode)7;
            Assert.AreEqual(f_border_mode.ADD_BORDER_CONTINUOUS, node.BorderMode);
            node.BorderMode = f_border_mode.ADD_BORDER_NONE;
            Assert.AreEqual(f_border_mode.ADD_BORDER_NONE, node.BorderMode);
            // The colour keeps its RGB parts, but alpha 10 becomes 255.
            node.OverlayColor = Color.FromArgb(10, 1, 2, 3);
            Assert.AreEqual(new[] { 1, 2, 3 }, new[] { node.OverlayColorR, node.OverlayColorG, node.OverlayColorB });
            Assert.AreEqual(255, node.OverlayColor.A);
        }

        [Test]
        public void ExecuteFindsTheStepWritesStrengthAndOverlay()
        {
            var node = NodeOn(Pictures.Step(40, 30, 20));
            node.Execute(null, EventArgs.Empty);

            var strength = (CFviImage)node.DataOut[0].Data;
            Assert.AreEqual(ImageType.US16, strength.ImageType);
            Assert.AreEqual(new[] { 40, 30 }, new[] { strength.HorzSize, strength.VertSize });
            var edges = Edges(node);
            // The step lies between columns 19 and 20; NMS keeps one point of the equal pair, so
            // 30 rows give 30 points within 0.5 of 19.5.
            Assert.AreEqual(30, edges.Count, "one point per row: NMS keeps one of the equal pair");
            // The gradient runs along x, so the angle q is near 0 and every magnitude reaches the
            // default threshold 160.
            Assert.That(edges.All(e => Math.Abs(e.x - 19.5) < 0.5 && e.mag >= 160 && Math.Abs(e.q) < 1));
            Assert.AreEqual(1, node.OverlayOut.Figures.Count);

            // With stepX 0 no pixel has x < 0, so the whole picture is grey 200.
            node.DataIn[0].Data = Pictures.Step(40, 30, 0);
            // Update also reruns detection on the new input.
            node.Update(null, EventArgs.Empty);
            Assert.IsEmpty(Edges(node), "a flat picture has no edges");
        }

        [Test]
        public void StrengthModesKeepThePointsAndWriteTheirOwnMag()
        {
            // Grey 50 where x + y < 35, else 200: a diagonal edge with gradient along both axes.
            var node = NodeOn(Pictures.Draw("diagonal40x30", 40, 30, (x, y) => x + y < 35 ? 50 : 200));
            var runs = new List<List<F_DEDGE>>();
            foreach (var mode in new[] { f_edge_feature_mode.FEATURE_MAG_SQRT, f_edge_feature_mode.FEATURE_MAG_SUM, f_edge_feature_mode.FEATURE_NONE })
            {
                node.FeatureMode = mode;
                node.Execute(null, EventArgs.Empty);
                runs.Add(Edges(node));
            }
            List<F_DEDGE> sqrt = runs[0], sum = runs[1], none = runs[2];
            Assert.IsNotEmpty(sqrt);
            // Projects points without mag, so only positions and angles are compared between
            // modes.
            Func<List<F_DEDGE>, object> where = list => list.Select(e => new { e.x, e.y, e.q }).ToList();
            Assert.AreEqual(where(sqrt), where(sum), "MAG_SUM finds the same points");
            Assert.AreEqual(where(sqrt), where(none), "NONE finds the same points");
            for (int i = 0; i < sqrt.Count; i++)
            {
                // q is in degrees; gx and gy are rebuilt from the SQRT magnitude and angle to
                // check MAG_SUM as their absolute sum.
                double q = sqrt[i].q * Math.PI / 180, gx = sqrt[i].mag * Math.Cos(q), gy = sqrt[i].mag * Math.Sin(q);
                Assert.AreEqual(Math.Abs(gx) + Math.Abs(gy), sum[i].mag, 1e-9, "MAG_SUM is |gx|+|gy|");
                Assert.Greater(sum[i].mag, sqrt[i].mag, "both axes respond on the diagonal");
                Assert.AreEqual(0.0, none[i].mag, "NONE keeps no strength");
            }
        }

        [Test]
        public void BorderNoneSkipsTheMarginWhereContinuousFindsTheStep()
        {
            // The step lies between columns 2 and 3, at 2.5, close to the left border.
            var node = NodeOn(Pictures.Step(40, 20, 3));
            node.Execute(null, EventArgs.Empty);
            Assert.AreEqual(20, Edges(node).Count(e => Math.Abs(e.x - 2.5) < 0.5));
            node.BorderMode = f_border_mode.ADD_BORDER_NONE;
            node.Execute(null, EventArgs.Empty);
            // Half of the default width 13 is 6 columns in integer division, so with NONE the
            // first usable centre is x = 6.
            Assert.That(Edges(node).All(e => e.x >= 6), "no block reaching past the image is used");
        }

        [Test]
        public void SavedNodeLoadsWithItsParametersAndExecutes()
        {
            var node = NodeOn(null);
            node.CorrWidth = 21; node.CorrHeight = 9; node.CorrMagThre = 150; node.CorrSigmoidK = 1.5;
            node.BorderMode = f_border_mode.ADD_BORDER_NONE; node.Offset = new CFviPoint { X = 1, Y = 2 };
            var stream = new MemoryStream();
            // The round trip requires the node and its fields to be serializable; the input image
            // is null, so no image is stored.
            new BinaryFormatter().Serialize(stream, node);
            stream.Position = 0;
            var loaded = (ParserNodeCorrEdgeSupport)new BinaryFormatter().Deserialize(stream);

            Assert.AreEqual(new object[] { 21, 9, 150, 1.5, f_border_mode.ADD_BORDER_NONE, 1.0, node.Name },
                new object[] { loaded.CorrWidth, loaded.CorrHeight, loaded.CorrMagThre, loaded.CorrSigmoidK, loaded.BorderMode, loaded.Offset.X, loaded.Name });
            Assert.AreEqual(new[] { 1, 2 }, new[] { loaded.DataIn.Count, loaded.DataOut.Count });
            loaded.DataIn[0].Data = Pictures.Step(60, 30, 30);
            loaded.Execute(null, EventArgs.Empty);
            Assert.IsNotEmpty(Edges(loaded));
            // Step(60, 30, 30) puts the edge at 29.5, plus offset X 1 gives 30.5.
            Assert.That(Edges(loaded).All(e => Math.Abs(e.x - 30.5) < 0.5), "step at 29.5, offset X 1 added");
            // Half of height 9 is 4 rows skipped at the top, plus offset Y 2 gives 6.
            Assert.AreEqual(4 + 2, Edges(loaded).Min(e => e.y), "height 9 with border NONE skips 4 rows, offset Y 2 added");
        }

        [Test]
        public void CopyFromCopiesParameters()
        {
            var src = new ParserNodeCorrEdgeSupport { CorrNMSLen = 4, CorrVarThre = 90, OverlayColor = Color.Red };
            var dst = new ParserNodeCorrEdgeSupport();
            // CopyFrom returns the target itself, so calls can be chained.
            Assert.AreSame(dst, dst.CopyFrom(src));
            // Color equality also compares the known-colour name, so expecting FromArgb(255, 0, 0)
            // rather than Color.Red means the copy holds a colour rebuilt from its components.
            Assert.AreEqual(new object[] { 4, 90.0, Color.FromArgb(255, 0, 0) }, new object[] { dst.CorrNMSLen, dst.CorrVarThre, dst.OverlayColor });
        }

        [Test]
        public void BadInputsThrowAndKeepTheOldOutputs()
        {
            var node = NodeOn(Pictures.Step(40, 30, 20));
            node.Execute(null, EventArgs.Empty);
            object strength = node.DataOut[0].Data, edges = node.DataOut[1].Data;

            foreach (CFviImage bad in new[] { null, new CFviImage(40, 30, ImageType.UC8, 2, 1), new CFviImage(40, 30, ImageType.S32, 1, 1) })
            {
                node.DataIn[0].Data = bad;
                // NUnit's Throws matches the exact type, so these inputs must raise a plain
                // Exception, not a subclass.
                Assert.Throws<Exception>(() => node.Execute(null, EventArgs.Empty));
            }
            var empty = Pictures.Step(40, 30, 20);
            // An empty window reaches the library call and fails there with a non-zero error code.
            empty.Window = Rectangle.Empty;
            node.DataIn[0].Data = empty;
            var fex = Assert.Throws<FvException>(() => node.Execute(null, EventArgs.Empty));
            Assert.AreNotEqual(f_err.F_ERR_NONE, fex.ErrorCode);
            // After each failure, both outputs are still the objects written by the first good
            // run.
            Assert.AreSame(strength, node.DataOut[0].Data);
            Assert.AreSame(edges, node.DataOut[1].Data);
        }
    }
}

/*
 * Drives the node's settings dialog through its private controls and view, checking that each edit
 * writes the node's parameter and reruns detection. SetUp gives a fresh node a 40x30 step picture
 * (grey 50 left of column 20, 200 from it on), creates the dialog on a new image view, shows it
 * and pumps messages; TearDown closes and disposes it. Field reads the dialog's private instance
 * fields by reflection, and Raise calls the view's protected Control event methods, so mouse input
 * reaches the handlers without a real pointer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using FVIL.Data;
using FVIL.Forms;
using FVIL.GDI;
using fvalgcli;
using NUnit.Framework;

namespace CorrelationEdgeSupportTool.Tests
{
    /// <summary>Opens the node's dialog as the editor does, under Xvfb, and works its controls.</summary>
    [Apartment(ApartmentState.STA)]
    public class DialogTests
    {
        ParserNodeCorrEdgeSupport node;
        Form dialog;

        [SetUp]
        public void Open()
        {
            node = new ParserNodeCorrEdgeSupport();
            // Set before Create so the dialog opens on this image; the first test checks that the
            // view holds the same object.
            node.DataIn[0].Data = Pictures.Step(40, 30, 20);
            dialog = node.Create(new CFviImageView());
            dialog.Show();
            // Pumps pending messages so the dialog's load work, including the first detection run,
            // finishes before any test looks at it.
            Application.DoEvents();
        }

        [TearDown]
        public void Close() { dialog.Close(); dialog.Dispose(); }

        T Field<T>(string name)
        {
            // GetField returns null for an unknown name, which then fails with a
            // NullReferenceException, so these strings must match the dialog's field names
            // exactly.
            return (T)dialog.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
        }

        CFviImageView View { get { return Field<CFviImageView>("cFviImageViewMain"); } }

        void Raise(string method, EventArgs e)
        {
            // Invokes the protected On* method on the view with the given args, so handlers
            // attached to the view run synchronously inside this call.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(View, new object[] { e });
        }

        void MoveTo(int x, int y) { Raise("OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, x, y, 0)); }

        /// <summary>
        /// Copies the node's second output to a list; read it again after each change to see the
        /// latest run.
        /// </summary>
        List<F_DEDGE> Edges { get { return ((IEnumerable<F_DEDGE>)node.DataOut[1].Data).ToList(); } }

        [Test]
        public void OpensOnTheNodesImageAndAParameterChangeWritesTheNodeAndReruns()
        {
            Assert.AreSame(node.DataIn[0].Data, View.Image);
            // 30 edges means one per row of the 30-row picture under the node's default
            // parameters.
            Assert.AreEqual(30, Edges.Count, "Load ran detection with the node's parameters");
            // Setting Value raises ValueChanged synchronously, so the node already holds 21 on the
            // next line.
            Field<NumericUpDown>("numericUpDownW").Value = 21;
            Assert.AreEqual(21, node.CorrWidth);
            // Fixes the point at (25, 12) first, so the repaint checked below happens with a
            // frozen point.
            Raise("OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 25, 12, 0));
            Application.DoEvents();
            int paints = 0;
            // Subscribed only now, so only repaints caused by the threshold change are counted.
            View.Paint += (s, e) => paints++;
            // At 255 no point passes the magnitude threshold, so the rerun leaves an empty edge
            // list; the numeric box is expected to follow the trackbar.
            Field<TrackBar>("trackBarMagThre").Value = 255;
            Assert.AreEqual(255, node.CorrMagThre);
            Assert.AreEqual(255, Field<NumericUpDown>("numericUpDownMagThre").Value);
            Assert.IsEmpty(Edges, "detection reran with the higher threshold");
            Application.DoEvents();
            Assert.Greater(paints, 0, "the view redraws the new points with the point fixed");
            // Steps K from the default 0.5 to 0.6, and the trackbar follows at K x 100 = 60.
            Field<Button>("buttonSigmoidK_midUp").PerformClick();
            Assert.AreEqual(0.6, node.CorrSigmoidK, 1e-9);
            Assert.AreEqual(60, Field<TrackBar>("trackBarSigmoidK").Value);
            var k = Field<TextBox>("textBoxSigmoidK");
            // Partial texts such as "1." and a trailing zero must not be rewritten by the handler
            // while the user types.
            k.Text = "1.";
            k.Text = "1.50";
            Assert.AreEqual("1.50", k.Text, "typing goes on after the point and a trailing zero");
            // 1.234 sets the trackbar to 123, and that trackbar change must not round K back to
            // 1.23.
            k.Text = "1.234";
            Assert.AreEqual(1.234, node.CorrSigmoidK, "the trackbar at 123 keeps K");
            // 12 x 100 would be 1200, but the trackbar is expected at 1000 while K is still 12.
            k.Text = "12";
            Assert.AreEqual(new object[] { 12.0, 1000 }, new object[] { node.CorrSigmoidK, Field<TrackBar>("trackBarSigmoidK").Value });
        }

        [Test]
        public void ZoomButtonsAndGridChangeTheView()
        {
            var strip = Field<ToolStrip>("toolStripControl");
            // Looks items up by caption; First throws if no item has that text.
            Func<string, ToolStripItem> button = text => strip.Items.Cast<ToolStripItem>().First(i => i.Text == text);
            button("+").PerformClick();
            Assert.AreEqual(1.414, View.Display.Magnification, 1e-9);
            button("-").PerformClick();
            // From 1.0, "+" gives 1.414 and "-" then multiplies by 0.7071.
            Assert.AreEqual(1.414 * 0.7071, View.Display.Magnification, 1e-9);
            button("1:1").PerformClick();
            Assert.AreEqual(1.0, View.Display.Magnification);
            button("Grid").PerformClick();
            // One click switches Enable and Active on together, and a second click switches both
            // off.
            Assert.IsTrue(View.Display.OverlayGrid.Enable && View.Display.OverlayGrid.Active);
            button("Grid").PerformClick();
            Assert.IsFalse(View.Display.OverlayGrid.Enable || View.Display.OverlayGrid.Active);
        }

        [Test]
        public void MouseMoveDrawsCrossAndBoxesAndProfilesAndAClickFreezesThem()
        {
            Raise("OnMouseEnter", EventArgs.Empty);
            MoveTo(25, 12);
            // The mouse position equals the raw control coordinates here because the view opens at
            // magnification 1.
            Assert.AreEqual(new[] { 25.0, 12.0 }, new[] { Field<CFviPoint>("m_mousePosition").X, Field<CFviPoint>("m_mousePosition").Y });
            Assert.AreEqual(2, Field<CFviOverlay>("m_crossLineOverlay").Figures.Count);
            Assert.IsTrue(Field<CFviOverlay>("m_crossLineOverlay").Enable);
            Assert.AreEqual(2, Field<CFviOverlay>("m_filterSizeOverlay").Figures.Count);
            var row = Field<Series>("m_ascopeSeriesX").Points;
            Assert.AreEqual(40, row.Count);
            // Column 19 is still the dark side (50) and column 20 the bright side (200) of the
            // step on row 12.
            Assert.AreEqual(new[] { 50.0, 200.0 }, new[] { row[19].YValue, row[20].YValue });
            Assert.AreEqual(30, Field<Series>("m_ascopeSeriesY").Points.Count);
            // 13 matches the node's default CorrWidth.
            Assert.AreEqual(13, Field<Series>("m_sigmoidSeriesX").Points.Count);

            Raise("OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 25, 12, 0));
            // After the click, moving elsewhere must leave both the stored point and the view's
            // control point at x 25.
            MoveTo(5, 5);
            Assert.AreEqual(25.0, Field<CFviPoint>("m_mousePosition").X, "a click freezes the point");
            Assert.AreEqual(25.0, View.Display.ControlPoint.X);
        }

        [Test]
        public void SupportButtonsSetWidthHeightAndVarianceThreshold()
        {
            Field<NumericUpDown>("numericUpDownWSupport_LineWidth").Value = 8;
            Field<Button>("buttonWSupport_LineWidth").PerformClick();
            // 8 x 2 + 1 = 17.
            Assert.AreEqual(17, node.CorrWidth, "W = 2 x line width + 1");
            Field<Button>("buttonHSupport").PerformClick();
            // 17 / 3 = 5 in integer division, which is already odd.
            Assert.AreEqual(5, node.CorrHeight, "H = W / 3, made odd");
            Field<NumericUpDown>("numericUpDownVarThreSupport_diff").Value = 7;
            Field<Button>("buttonVarThreSupport").PerformClick();
            // 7 x 7 / 4 = 12.25, yet exactly 12.0 is expected, so the fraction is dropped.
            Assert.AreEqual(12.0, node.CorrVarThre, "var = diff^2 / 4");
        }
    }
}

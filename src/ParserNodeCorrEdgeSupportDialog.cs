/*
 * Lets a user tune a correlation edge detector against a live view of its input image, writing
 * each parameter change into a ParserNodeCorrEdgeSupport and calling its execute so the results
 * redraw in an overlay. On Load the form takes the image from the node's first input and adds
 * three overlays: a cursor cross, a filter box and the result. It builds two charts, each with a
 * profile series and a kernel-curve series, then copies the node's parameters into the controls.
 * Mouse movement, zoom and scroll recompute the image-space cursor point, redraw the overlays,
 * sample the row and column profiles through it and replot the kernel curve centred on it; a click
 * freezes or releases that point. All parameter controls go through _corrParamChanged, and setting
 * one control there can fire another control's change event, so one user action may run several
 * branches.
 */
using FVIL.Data;
using FVIL.GDI;
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using fvalgcli;
using System.Linq;

namespace CorrelationEdgeSupportTool
{
  /// <summary>
  /// Designer-built dialog whose handlers share the cursor position, the overlays and the chart
  /// series held in the fields below.
  /// </summary>
  public class ParserNodeCorrEdgeSupportDialog : Form
  {
    /// <summary>
    /// Source of the image and sink of every edited parameter; cleared on FormClosing.
    /// </summary>
    private ParserNodeCorrEdgeSupport m_parserNode;
    /// <summary>
    /// Holds the two cursor lines; enabled only while the mouse is inside the image view.
    /// </summary>
    private CFviOverlay m_crossLineOverlay;
    /// <summary>
    /// Holds up to two translucent rectangles showing the W×H window and its transposed H×W window.
    /// </summary>
    private CFviOverlay m_filterSizeOverlay;
    /// <summary>
    /// Passed to the node's execute so detection results are drawn here; shown or hidden by
    /// checkBoxResultOverlay.
    /// </summary>
    private CFviOverlay m_resultOverlay;
    /// <summary>
    /// Set by MouseEnter and MouseLeave, read on MouseMove to show or hide the cross.
    /// </summary>
    private bool m_isMouseInImageView;
    /// <summary>
    /// Toggled by each click; while true, MouseMove keeps the last position so the profiles and
    /// kernel stay on the clicked point.
    /// </summary>
    private bool m_isMousePosiFixed;
    /// <summary>
    /// Cursor position in image coordinates, shared by the overlays, both profiles and the kernel
    /// curve.
    /// </summary>
    private CFviPoint m_mousePosition;
    /// <summary>
    /// Intensity along the cursor row, plotted with image X on the horizontal axis.
    /// </summary>
    private Series m_ascopeSeriesX;
    /// <summary>
    /// Intensity along the cursor column, plotted with intensity horizontal and image Y vertical.
    /// </summary>
    private Series m_ascopeSeriesY;
    /// <summary>
    /// Kernel curve drawn over the row profile, centred on the cursor X.
    /// </summary>
    private Series m_sigmoidSeriesX;
    /// <summary>
    /// Kernel curve drawn over the column profile, centred on the cursor Y.
    /// </summary>
    private Series m_sigmoidSeriesY;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.SplitContainer splitContainerViewOrParam;
    private System.Windows.Forms.SplitContainer splitContainerViewGraphUL;
    private System.Windows.Forms.SplitContainer splitContainerViewOrGraphLR;
    private System.Windows.Forms.SplitContainer splitContainerGraphOrCtrlLR;
    private FVIL.Forms.CFviImageView cFviImageViewMain;
    private System.Windows.Forms.ToolStrip toolStripControl;
    private System.Windows.Forms.ToolStripButton toolStripButtonFit;
    private System.Windows.Forms.ToolStripButton toolStripButtonCloseUp;
    private System.Windows.Forms.ToolStripButton toolStripButtonOneByOne;
    private System.Windows.Forms.ToolStripButton toolStripButtonLongShot;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripButton toolStripButtonGrid;
    private System.Windows.Forms.DataVisualization.Charting.Chart chartAScopeY;
    private System.Windows.Forms.DataVisualization.Charting.Chart chartAScopeX;
    private System.Windows.Forms.GroupBox groupBoxOverlay;
    private System.Windows.Forms.CheckBox checkBoxFIlterSizeY;
    private System.Windows.Forms.CheckBox checkBoxFIlterSizeX;
    private System.Windows.Forms.GroupBox groupBoxFilterSize;
    private System.Windows.Forms.Button buttonHSupport;
    private System.Windows.Forms.Label labelHSupport;
    private System.Windows.Forms.NumericUpDown numericUpDownH;
    private System.Windows.Forms.Label labelH;
    private System.Windows.Forms.Button buttonWSupport_LineWidth;
    private System.Windows.Forms.NumericUpDown numericUpDownWSupport_LineWidth;
    private System.Windows.Forms.NumericUpDown numericUpDownW;
    private System.Windows.Forms.Label labelWSupport_LineWidth;
    private System.Windows.Forms.Label labelWSupport1;
    private System.Windows.Forms.Label labelW;
    private System.Windows.Forms.GroupBox groupBoxStep1;
    private System.Windows.Forms.Label labelStep1;
    private System.Windows.Forms.GroupBox groupBoxSigmoidK;
    private System.Windows.Forms.Button buttonSigmoidK_largeUp;
    private System.Windows.Forms.Button buttonSigmoidK_largeDown;
    private System.Windows.Forms.Button buttonSigmoidK_midUp;
    private System.Windows.Forms.Button buttonSigmoidK_midDown;
    private System.Windows.Forms.Button buttonSigmoidK_smallUp;
    private System.Windows.Forms.Button buttonSigmoidK_smallDown;
    private System.Windows.Forms.TextBox textBoxSigmoidK;
    private System.Windows.Forms.TrackBar trackBarSigmoidK;
    private System.Windows.Forms.Label labelSigmoidK_upper;
    private System.Windows.Forms.Label labelSigmoidK_lower;
    private System.Windows.Forms.GroupBox groupBoxThreshold;
    private System.Windows.Forms.TrackBar trackBarMagThre;
    private System.Windows.Forms.NumericUpDown numericUpDownMagThre;
    private System.Windows.Forms.Label labelMagThre;
    private System.Windows.Forms.Button buttonVarThreSupport;
    private System.Windows.Forms.NumericUpDown numericUpDownVarThreSupport_diff;
    private System.Windows.Forms.NumericUpDown numericUpDownVarThre;
    private System.Windows.Forms.Label labelVarThreSupport_diff;
    private System.Windows.Forms.Label labelVarThreSupport;
    private System.Windows.Forms.Label label1VarThre;
    private System.Windows.Forms.GroupBox groupBoxSigmoidGraphView;
    private System.Windows.Forms.NumericUpDown numericUpDownSigmoidGraphUpper;
    private System.Windows.Forms.NumericUpDown numericUpDownSigmoidGraphLower;
    private System.Windows.Forms.Label label1SigmoidGraphRange;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.CheckBox checkBoxSigmoidReverse;
    private System.Windows.Forms.Label labelSigmoidRange;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.CheckBox checkBoxResultOverlay;

    /// <summary>
    /// Same object the image view displays; every profile is sampled from it.
    /// </summary>
    private CFviImage m_targetImage { get; set; } = new CFviImage();

    public ParserNodeCorrEdgeSupportDialog() : base()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Stores the node only; Load reads the image and the parameters from it later.
    /// </summary>
    public ParserNodeCorrEdgeSupportDialog(ParserNodeCorrEdgeSupport parserNode) : this()
    {
      m_parserNode = parserNode;
    }

    private void EdgeParamViewer_Load(object sender, EventArgs e)
    {
      // 描画処理の準備
      cFviImageViewMain.Image = m_targetImage = m_parserNode.DataIn[0].Data as CFviImage;
      // The overlays and series are created before _initParam, because setting controls there
      // fires _corrParamChanged, which draws into the filter overlay, the sigmoid series and the
      // result overlay.
      m_crossLineOverlay = new CFviOverlay();
      m_filterSizeOverlay = new CFviOverlay();
      m_resultOverlay = new CFviOverlay();
      cFviImageViewMain.Display.Overlays.Add(m_crossLineOverlay);
      cFviImageViewMain.Display.Overlays.Add(m_filterSizeOverlay);
      cFviImageViewMain.Display.Overlays.Add(m_resultOverlay);

      // X方向のグラフ描画
      m_ascopeSeriesX = new Series();
      m_sigmoidSeriesX = new Series();
      _initGraph(chartAScopeX, m_ascopeSeriesX, m_sigmoidSeriesX);
      // Profile values go on the vertical axis, fixed to the 0–255 range; the horizontal axis is
      // rescaled to the visible image span on every redraw.
      chartAScopeX.ChartAreas[0].AxisY.Minimum = 0;
      chartAScopeX.ChartAreas[0].AxisY.Maximum = 255;
      chartAScopeX.ChartAreas[0].AxisX.LabelStyle.Enabled = false;

      // Y方向のグラフ描画
      m_ascopeSeriesY = new Series();
      m_sigmoidSeriesY = new Series();
      _initGraph(chartAScopeY, m_ascopeSeriesY, m_sigmoidSeriesY);
      // The column chart is rotated: intensity runs horizontally over 0–255, and the Y axis is
      // reversed so image row 0 sits at the top, lining the chart up with the image beside it.
      chartAScopeY.ChartAreas[0].AxisX.Minimum = 0;
      chartAScopeY.ChartAreas[0].AxisX.Maximum = 255;
      chartAScopeY.ChartAreas[0].AxisY.LabelStyle.Enabled = false;
      chartAScopeY.ChartAreas[0].AxisY.IsReversed = true;

      // パラメータをフォームに反映
      _initParam();
    }

    /// <summary>
    /// 指定のグラフに対して、グラフエリア、凡例、系列を追加する
    /// </summary>
    /// <param name="targetChart">初期化するグラフ</param>
    /// <param name="projectionSeries">射影データの系列</param>
    /// <param name="sigmoidSeries">カーネルデータの系列</param>
    private void _initGraph(Chart targetChart, Series projectionSeries, Series sigmoidSeries)
    {
      // グラフの初期化
      targetChart.ChartAreas.Clear();
      // Replaces the designer's default area, legend and series, so only the two series passed in
      // remain, in the one new area.
      targetChart.Series.Clear();
      targetChart.Legends.Clear();

      // チャートエリアの作成
      targetChart.ChartAreas.Add(new ChartArea());

      // ASｺｰﾌﾟﾃﾞｰﾀの系列の設定
      projectionSeries.ChartType = SeriesChartType.Line;
      projectionSeries.LegendText = "AScope";
      projectionSeries.IsVisibleInLegend = false;
      projectionSeries.MarkerColor = Color.Blue;
      projectionSeries.MarkerSize = 10;
      targetChart.Series.Add(projectionSeries);

      // シグモイド関数の系列の設定
      sigmoidSeries.ChartType = SeriesChartType.Line;
      sigmoidSeries.LegendText = "Sigmoid";
      sigmoidSeries.IsVisibleInLegend = false;
      sigmoidSeries.MarkerColor = Color.Orange;
      sigmoidSeries.MarkerSize = 10;
      targetChart.Series.Add(sigmoidSeries);
    }

    /// <summary>
    /// エッジ検出パラメータをフォームに反映する
    /// </summary>
    private void _initParam()
    {
      // Each assignment below that changes a value fires its control's change event, so the value
      // is written back to the node and execute runs once per changed control.
      if (m_parserNode == null)
      {
        return;
      }

      numericUpDownW.Value = m_parserNode.CorrWidth;
      numericUpDownH.Value = m_parserNode.CorrHeight;
      textBoxSigmoidK.Text = m_parserNode.CorrSigmoidK.ToString();
      numericUpDownVarThre.Value = (decimal)m_parserNode.CorrVarThre;
      numericUpDownMagThre.Value = m_parserNode.CorrMagThre;
    }

    private void EdgeParamViewer_FormClosing(object sender, FormClosingEventArgs e)
    {
      // 画像の参照を開放
      m_targetImage = null;
      m_parserNode = null;
    }

    /// <summary>
    /// One handler serves all toolbar buttons; the zoom buttons also redraw both charts because the
    /// visible image span, and so the profile range, has changed.
    /// </summary>
    private void toolStripButtonControl_Click(object sender, EventArgs e)
    {
      if (sender.Equals(toolStripButtonFit) ||
          sender.Equals(toolStripButtonCloseUp) ||
          sender.Equals(toolStripButtonLongShot) ||
          sender.Equals(toolStripButtonOneByOne))
      {
        // FITと描画倍率の変更
        if (sender.Equals(toolStripButtonFit))
        {
          cFviImageViewMain.FitImageSize();
        }
        else
        {
          double magnification = cFviImageViewMain.Display.Magnification;
          if (sender.Equals(toolStripButtonCloseUp))
          {
            // 1.4142...(=√2)倍にズームインする
            magnification *= 1.414;
          }
          else if (sender.Equals(toolStripButtonLongShot))
          {
            // 0.7071...(=1/√2)倍にズームアウトする。CloseUpと直列に実行すると元に戻る
            magnification *= 0.7071;
          }
          else if (sender.Equals(toolStripButtonOneByOne))
          {
            magnification = 1;
          }
          cFviImageViewMain.Display.Magnification = magnification;
        }

        // 描画要求
        cFviImageViewMain.Refresh();

        // フォームのマウス位置からエディット窓のマウス位置を計算して、AScopeグラフを描画
        _drawAScopeGraphs();

        // シグモイドグラフを描画
        _drawSigmoidGraphs();
      }
      else if (sender.Equals(toolStripButtonGrid))
      {
        // Enable and Active are both set to the flipped value, so the grid is switched on or off
        // as a whole.
        bool isEnabled = !cFviImageViewMain.Display.OverlayGrid.Enable;
        cFviImageViewMain.Display.OverlayGrid.Enable = isEnabled;
        cFviImageViewMain.Display.OverlayGrid.Active = isEnabled;
        cFviImageViewMain.Refresh();
      }
    }

    private void cFviImageViewMain_MouseEnter(object sender, EventArgs e)
    {
      m_isMouseInImageView = true;
    }

    private void cFviImageViewMain_MouseLeave(object sender, EventArgs e)
    {
      m_isMouseInImageView = false;
    }

    private void cFviImageViewMain_MouseMove(object sender, MouseEventArgs e)
    {
      // オーバーレイの有効無効化
      m_crossLineOverlay.Enable = m_isMouseInImageView;

      // While the point is frozen, the cross overlay still follows enter and leave, but the
      // position, box and charts are left unchanged.
      if (m_isMousePosiFixed)
      {
        return;
      }

      // マウス位置の算出
      Point mousePos = e.Location;
      // Converts the view pixel to an image pixel, rounded, so every overlay and profile uses
      // whole image coordinates.
      m_mousePosition = cFviImageViewMain.Display.DPtoIP(mousePos, ScalingMode.Round);

      // オーバーレイの準備
      //画面更新を一時停止
      cFviImageViewMain.SuspendLayout();

      // オーバーレイのクリア
      m_crossLineOverlay.Figures.Clear();

      //垂直線と水平線
      var horzLine = new CFviGdiLine(0, -1, m_mousePosition.Y);
      var vertLine = new CFviGdiLine(-1, 0, m_mousePosition.X);

      foreach (CFviGdiLine line in new CFviGdiLine[] { horzLine, vertLine })
      {
        //色設定
        line.Pen.Color = Color.Lime;

        m_crossLineOverlay.Figures.Add(line);
      }

      // フィルタサイズ描画
      _drawFilterSizeRectangle(false);

      //一時停止した画面更新を再開
      cFviImageViewMain.ResumeLayout();

      //描画
      cFviImageViewMain.Refresh();

      // フォームのマウス位置からエディット窓のマウス位置を計算して、AScopeグラフを描画
      _drawAScopeGraphs();

      // シグモイドグラフを描画
      _drawSigmoidGraphs();
    }

    private void cFviImageViewMain_MouseClick(object sender, MouseEventArgs e)
    {
      // Each click alternates between freezing and releasing; the control point is set only when
      // freezing.
      m_isMousePosiFixed = !m_isMousePosiFixed;

      if (m_isMousePosiFixed)
      {
        cFviImageViewMain.Display.ControlPoint = m_mousePosition;
      }
    }

    /// <summary>
    /// Scrolling changes which part of the image is visible, so the profiles are resampled over the
    /// new span.
    /// </summary>
    private void cFviImageViewMain_Scroll(object sender, ScrollEventArgs e)
    {
      // フォームのマウス位置からエディット窓のマウス位置を計算して、AScopeグラフを描画
      _drawAScopeGraphs();

      // シグモイドグラフを描画
      _drawSigmoidGraphs();
    }

    /// <summary>
    /// フィルタサイズのオーバーレイ描画
    /// </summary>
    private void _drawFilterSizeRectangle(bool callRefresh = true)
    {
      //画面更新を一時停止
      cFviImageViewMain.SuspendLayout();

      //フィルタサイズの矩形
      m_filterSizeOverlay.Figures.Clear();
      // Integer halves, so an odd size gives a box centred on the cursor: W=13 and H=5 give
      // halfW=6 and halfH=2, a box from X−6..X+6 by Y−2..Y+2.
      int halfW = (int)numericUpDownW.Value / 2;
      int halfH = (int)numericUpDownH.Value / 2;
      var rectX = checkBoxFIlterSizeX.Checked ? new CFviGdiRectangle(m_mousePosition.X - halfW, m_mousePosition.Y - halfH, m_mousePosition.X + halfW, m_mousePosition.Y + halfH) : null;
      // Same box with the half sizes swapped, for the vertical direction: X±2 by Y±6 in the
      // example above.
      var rectY = checkBoxFIlterSizeY.Checked ? new CFviGdiRectangle(m_mousePosition.X - halfH, m_mousePosition.Y - halfW, m_mousePosition.X + halfH, m_mousePosition.Y + halfW) : null;

      // Unchecked directions leave a null entry, which is skipped, so zero, one or two rectangles
      // are added.
      foreach (CFviGdiRectangle rect in new CFviGdiRectangle[] { rectX, rectY })
      {
        if (null == rect)
        {
          continue;
        }

        //色設定
        rect.Pen.Color = Color.Orange;
        rect.FillColor = Color.Orange;
        // Alpha 0x40 of 0xFF keeps the filled box about one quarter opaque, so the image stays
        // visible under it.
        rect.FillAlpha = 0x40;

        m_filterSizeOverlay.Figures.Add(rect);
      }

      //一時停止した画面更新を再開
      cFviImageViewMain.ResumeLayout();

      //描画
      if (callRefresh)
      {
        cFviImageViewMain.Refresh();
      }
    }

    /// <summary>
    /// ASｺｰﾌﾟﾃﾞｰﾀのグラフを描画
    /// </summary>
    private void _drawAScopeGraphs()
    {
      // グラフ描画の用意
      Point ptSt = new Point(0, 0);
      Point ptEd = new Point
      {
        X = cFviImageViewMain.Width,
        Y = cFviImageViewMain.Height
      };
      // Maps the view's top-left and bottom-right pixels into the image, then clamps both ends to
      // the image bounds, so each profile covers only the visible part that lies inside the image.
      CFviPoint editPosiSt = cFviImageViewMain.Display.DPtoIP(ptSt, ScalingMode.Round);
      CFviPoint editPosiEd = cFviImageViewMain.Display.DPtoIP(ptEd, ScalingMode.Round);
      if (editPosiSt.X < 0)
      {
        editPosiSt.X = 0;
      }
      if (editPosiSt.Y < 0)
      {
        editPosiSt.Y = 0;
      }
      if (m_targetImage.HorzSize <= editPosiEd.X)
      {
        editPosiEd.X = m_targetImage.HorzSize - 1;
      }
      if (m_targetImage.VertSize <= editPosiEd.Y)
      {
        editPosiEd.Y = m_targetImage.VertSize - 1;
      }

      // X方向
      chartAScopeX.SuspendLayout();
      // The row profile runs from the visible left to the visible right at the cursor row; the
      // column profile below runs from the visible top to the visible bottom at the cursor column.
      _drawAScope(m_ascopeSeriesX, editPosiSt.X, m_mousePosition.Y, editPosiEd.X, m_mousePosition.Y);
      chartAScopeX.ResumeLayout();

      // Y方向
      chartAScopeY.SuspendLayout();
      _drawAScope(m_ascopeSeriesY, m_mousePosition.X, editPosiSt.Y, m_mousePosition.X, editPosiEd.Y);
      chartAScopeY.ResumeLayout();

    }

    /// <summary>
    /// AScopeを取得して描画する
    /// </summary>
    private void _drawAScope(Series ascopeSeries, double stX, double stY, double edX, double edY)
    {
      // 初期化
      int returnCode = 0;
      // Starts as Zero so the finally block has a value to dispose even if the code fails before
      // allocating.
      DOUBLE_PTR asc = DOUBLE_PTR.Zero;

      // 引数チェック
      if (null == m_targetImage)
      {
        return;
      }

      try
      {
        // データの準備
        int filterHalfWidth = (int)numericUpDownH.Value / 2;
        int length = 0;
        int requestedLength = 0;
        DSGMT_T range = new DSGMT_T();
        F_ARRAY_INDEX rangeInAsc = new F_ARRAY_INDEX();

        range.st.x = stX;
        range.st.y = stY;
        range.ed.x = edX;
        range.ed.y = edY;

        // 始点位置の確認
        returnCode = api.fnFIE_edge1d_calc_projection_line_length(range, ref requestedLength);
        if (returnCode != 0)
        {
          throw new FvException(returnCode);
        }

        // 射影データとASｺｰﾌﾟﾃﾞｰﾀを格納するバッファの用意
        length = api.fnFIE_d4i5(requestedLength);
        asc = DOUBLE_PTR.alloc(length);

        // 射影データを取得
        returnCode = api.fnFIE_edge1d_projection_line(m_targetImage.GetFIERoot(), range, filterHalfWidth, asc, length, ref rangeInAsc);
        if (returnCode != 0)
        {
          throw new FvException(returnCode);
        }

        // nullチェック
        if (null == ascopeSeries)
        {
          return;
        }

        // X系のグラフの描画
        if (ascopeSeries.Equals(m_ascopeSeriesX))
        {
          ascopeSeries.Points.Clear();
          // Sample index i is plotted at image X = stX + i, so the curve lines up with the
          // horizontal axis set to stX..edX below.
          foreach (int index in Enumerable.Range(rangeInAsc.index, rangeInAsc.size))
          {
            ascopeSeries.Points.AddXY(stX + index, asc[index]);
          }
          chartAScopeX.ChartAreas[0].AxisX.Minimum = stX;
          chartAScopeX.ChartAreas[0].AxisX.Maximum = edX;
        }
        // Y系のグラフの描画
        else if (ascopeSeries.Equals(m_ascopeSeriesY))
        {
          ascopeSeries.Points.Clear();
          foreach (int index in Enumerable.Range(rangeInAsc.index, rangeInAsc.size))
          {
            // Values and positions are swapped here so the curve runs down the rotated column
            // chart at image Y = stY + i.
            ascopeSeries.Points.AddXY(asc[index], stY + index);
          }
          chartAScopeY.ChartAreas[0].AxisY.Minimum = stY;
          chartAScopeY.ChartAreas[0].AxisY.Maximum = edY;
        }
      }
      catch (FvException fex)
      {
        Console.WriteLine("fExc:" + fex.ErrorCode);
        return;
      }
      catch (Exception ex)
      {
        Console.WriteLine("ExcMsg:" + ex.Message);
        return;
      }
      finally
      {
        asc.Dispose();
      }
    }

    /// <summary>
    /// シグモイドグラフを描画
    /// </summary>
    private void _drawSigmoidGraphs()
    {
      // 準備
      int filterHalfWidth = (int)numericUpDownW.Value / 2;
      double corrSigmoidK = 0.0;

      // 数値チェック
      if (!double.TryParse(textBoxSigmoidK.Text, out corrSigmoidK))
      {
        return;
      }

      // シグモイド関数
      Func<int, double> func = _d => Math.Tanh(0.5 * corrSigmoidK * _d);

      // 反転の場合、+を-とする
      bool isReverse = checkBoxSigmoidReverse.Checked;
      Func<double, int, double> operate = null;
      // Reverse mirrors the curve about the cursor by placing sample i at position −i, so the
      // curve falls instead of rising.
      if (isReverse)
      {
        operate = (a, b) => a - b;
      }
      else
      {
        operate = (a, b) => a + b;
      }

      // 初期化
      chartAScopeX.SuspendLayout();
      chartAScopeY.SuspendLayout();
      m_sigmoidSeriesX.Points.Clear();
      m_sigmoidSeriesY.Points.Clear();

      // 描画値
      double lower = 0.0;
      double slope = 0.0;

      // 描画範囲
      lower = (double)numericUpDownSigmoidGraphLower.Value;
      // Rescales the curve so its ends at −half and +half land on the chosen lower and upper
      // values. With K=1, W=13 (half 6), lower 0 and upper 255: tanh(3)≈0.995,
      // slope≈255/1.990≈128.1, and the centre point gives (0+0.995)·128.1≈127.5.
      slope = ((double)numericUpDownSigmoidGraphUpper.Value - lower) / (func(+filterHalfWidth) - func(-filterHalfWidth));

      // 値の描画
      for (int i = -filterHalfWidth; i <= filterHalfWidth; i++)
      {
        double y = (func(i) - func(-filterHalfWidth)) * slope + lower;
        // The curve is plotted in image coordinates around the cursor, sharing the axes of the
        // matching profile.
        m_sigmoidSeriesX.Points.AddXY(operate(m_mousePosition.X, i), y);
        m_sigmoidSeriesY.Points.AddXY(y, operate(m_mousePosition.Y, i));
      }

      chartAScopeX.ResumeLayout();
      chartAScopeY.ResumeLayout();
    }

    /// <summary>
    /// オーバーレイの有効無効変更
    /// </summary>
    private void _overlayEnableChanged(object sender, EventArgs e)
    {
      // The filter boxes redraw with their own Refresh; the result overlay is only enabled or
      // disabled and then refreshed.
      if (sender == null)
      {
        return;
      }

      // フィルタサイズのオーバーレイ描画
      if (sender.Equals(checkBoxFIlterSizeX) ||
          sender.Equals(checkBoxFIlterSizeY))
      {
        _drawFilterSizeRectangle();
      }
      // エッジ検出結果
      else if (sender.Equals(checkBoxResultOverlay))
      {
        m_resultOverlay.Enable = checkBoxResultOverlay.Checked;
        cFviImageViewMain.Refresh();
      }
    }

    /// <summary>
    /// エッジ検出ﾊﾟﾗﾒｰﾀ変更（逐次実行）
    /// </summary>
    private void _corrParamChanged(object sender, EventArgs e)
    {
      // Every branch that changes a node parameter writes the value, then reads the node's value
      // back into the control, so the control shows what the node holds.
      if (sender == null)
      {
        return;
      }

      if (sender.Equals(numericUpDownW))
      {
        m_parserNode.CorrWidth = (int)numericUpDownW.Value;
        numericUpDownW.Value = m_parserNode.CorrWidth;
        //Wが変更された場合はフィルタサイズの描画を更新する
        _drawFilterSizeRectangle();
        //Wが変更された場合はシグモイドグラフを更新する
        _drawSigmoidGraphs();
      }
      else if (sender.Equals(numericUpDownH))
      {
        m_parserNode.CorrHeight = (int)numericUpDownH.Value;
        numericUpDownH.Value = m_parserNode.CorrHeight;
        //Hが変更された場合はフィルタサイズの描画を更新する
        _drawFilterSizeRectangle();
        //Hが変更された場合はシグモイドグラフを更新する
        _drawSigmoidGraphs();
      }
      else if (sender.Equals(trackBarSigmoidK))
      {
        // Trackbar steps are hundredths: a value of 250 gives "2.5". Setting Text fires
        // TextChanged, which reenters this handler through the textBoxSigmoidK branch and stores
        // the value.
        textBoxSigmoidK.Text = (0.01 * trackBarSigmoidK.Value).ToString();
      }
      else if (sender.Equals(textBoxSigmoidK))
      {
        double value = 0.0;
        if (!double.TryParse(textBoxSigmoidK.Text, out value))
        {
          return;
        }
        m_parserNode.CorrSigmoidK = value;
        // The text is rewritten only when the node refused the value, so "1." or "1.50" can be
        // typed on.
        if (value != m_parserNode.CorrSigmoidK)
        {
          value = m_parserNode.CorrSigmoidK;
          textBoxSigmoidK.Text = value.ToString();
        }
        // Moves the trackbar to 100·K truncated, e.g. K=1.234 gives 123, and caps it at Maximum
        // (1000, meaning K=10) for larger K. The trackbar's branch is unhooked meanwhile, so
        // that position does not overwrite K.
        trackBarSigmoidK.ValueChanged -= _corrParamChanged;
        if (trackBarSigmoidK.Maximum <= 100.0 * value)
        {
          trackBarSigmoidK.Value = trackBarSigmoidK.Maximum;
        }
        else
        {
          trackBarSigmoidK.Value = (int)(100 * value);
        }
        trackBarSigmoidK.ValueChanged += _corrParamChanged;
        //シグモイド関数Kが変更された場合はグラフを更新する
        _drawSigmoidGraphs();
      }
      else if (sender.Equals(buttonSigmoidK_smallDown) ||
               sender.Equals(buttonSigmoidK_smallUp) ||
               sender.Equals(buttonSigmoidK_midDown) ||
               sender.Equals(buttonSigmoidK_midUp) ||
               sender.Equals(buttonSigmoidK_largeDown) ||
               sender.Equals(buttonSigmoidK_largeUp))
      {
        // Only one of the checks below matches the sender, giving steps of ±0.01, ±0.1 or ±1.0.
        double diff = 0.0;
        if (sender.Equals(buttonSigmoidK_smallDown))
        {
          diff = -0.01;
        }
        if (sender.Equals(buttonSigmoidK_smallUp))
        {
          diff = 0.01;
        }
        if (sender.Equals(buttonSigmoidK_midDown))
        {
          diff = -0.1;
        }
        if (sender.Equals(buttonSigmoidK_midUp))
        {
          diff = 0.1;
        }
        if (sender.Equals(buttonSigmoidK_largeDown))
        {
          diff = -1.0;
        }
        if (sender.Equals(buttonSigmoidK_largeUp))
        {
          diff = 1.0;
        }
        m_parserNode.CorrSigmoidK += diff;
        // Setting Text fires TextChanged, so the textBoxSigmoidK branch also runs, syncing the
        // trackbar and redrawing the curve.
        textBoxSigmoidK.Text = m_parserNode.CorrSigmoidK.ToString();
      }
      else if (sender.Equals(numericUpDownSigmoidGraphLower) ||
               sender.Equals(numericUpDownSigmoidGraphUpper) ||
               sender.Equals(checkBoxSigmoidReverse))
      {
        // These controls only change how the curve is drawn; execute still runs below.
        _drawSigmoidGraphs();
      }
      else if (sender.Equals(numericUpDownVarThre))
      {
        int varThre = (int)numericUpDownVarThre.Value;
        m_parserNode.CorrVarThre = varThre;
        numericUpDownVarThre.Value = (decimal)m_parserNode.CorrVarThre;
      }
      else if (sender.Equals(trackBarMagThre))
      {
        // Setting the numeric box fires its ValueChanged, and that branch writes the threshold to
        // the node.
        numericUpDownMagThre.Value = trackBarMagThre.Value;
      }
      else if (sender.Equals(numericUpDownMagThre))
      {
        int magThre = (int)numericUpDownMagThre.Value;
        m_parserNode.CorrMagThre = magThre;
        trackBarMagThre.Value = m_parserNode.CorrMagThre;
      }
      else
      {
        // Unrecognised senders return without calling execute.
        return;
      }

      // Parserに値が更新したので実行
      m_parserNode.execute(m_resultOverlay);
    }

    private void buttonWSupport_LineWidth_Click(object sender, EventArgs e)
    {
      int lineWidth = (int)numericUpDownWSupport_LineWidth.Value;

      // Gives an odd W of 2·lineWidth+1, e.g. a line width of 6 gives 13. Setting the value fires
      // _corrParamChanged, which stores it and reruns detection.
      numericUpDownW.Value = lineWidth * 2 + 1;
    }

    private void buttonHSupport_Click(object sender, EventArgs e)
    {
      // A third of the node's W, bumped to odd: W=13 gives 4, then 5; W=9 gives 3; W=2 gives 0,
      // then 1, which matches the control's Minimum.
      int height = m_parserNode.CorrWidth / 3;
      if (height % 2 == 0)
      {
        height++;
      }
      numericUpDownH.Value = height;
    }

    private void buttonVarThreSupport_Click(object sender, EventArgs e)
    {
      int diff = (int)numericUpDownVarThreSupport_diff.Value;
      // Integer division of diff²/4: a diff of 7 gives 49/4 = 12. At the control's largest diff of
      // 255 the result is 16256, which is within numericUpDownVarThre's Maximum.
      numericUpDownVarThre.Value = diff * diff / 4;
    }

    /// <summary>
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージド リソースを破棄する場合は true</param>
    protected override void Dispose(bool disposing)
    {
      // components owns only the tooltip here; the controls are disposed by the base class as
      // children of the form.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout and wires the events. W and H step by 2 from 13 and 5, the sigmoid
    /// trackbar runs from 0 to 1000 in hundredths of K, and all three overlay checkboxes start
    /// checked.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParserNodeCorrEdgeSupportDialog));
      System.Windows.Forms.DataVisualization.Charting.ChartArea chartAreaY = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
      System.Windows.Forms.DataVisualization.Charting.Legend legendY = new System.Windows.Forms.DataVisualization.Charting.Legend();
      System.Windows.Forms.DataVisualization.Charting.Series seriesY = new System.Windows.Forms.DataVisualization.Charting.Series();
      System.Windows.Forms.DataVisualization.Charting.ChartArea chartAreaX = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
      System.Windows.Forms.DataVisualization.Charting.Legend legendX = new System.Windows.Forms.DataVisualization.Charting.Legend();
      System.Windows.Forms.DataVisualization.Charting.Series seriesX = new System.Windows.Forms.DataVisualization.Charting.Series();
      this.splitContainerViewOrParam = new System.Windows.Forms.SplitContainer();
      this.splitContainerViewGraphUL = new System.Windows.Forms.SplitContainer();
      this.splitContainerViewOrGraphLR = new System.Windows.Forms.SplitContainer();
      this.cFviImageViewMain = new FVIL.Forms.CFviImageView();
      this.toolStripControl = new System.Windows.Forms.ToolStrip();
      this.toolStripButtonFit = new System.Windows.Forms.ToolStripButton();
      this.toolStripButtonCloseUp = new System.Windows.Forms.ToolStripButton();
      this.toolStripButtonOneByOne = new System.Windows.Forms.ToolStripButton();
      this.toolStripButtonLongShot = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.toolStripButtonGrid = new System.Windows.Forms.ToolStripButton();
      this.chartAScopeY = new System.Windows.Forms.DataVisualization.Charting.Chart();
      this.splitContainerGraphOrCtrlLR = new System.Windows.Forms.SplitContainer();
      this.chartAScopeX = new System.Windows.Forms.DataVisualization.Charting.Chart();
      this.groupBoxOverlay = new System.Windows.Forms.GroupBox();
      this.checkBoxFIlterSizeY = new System.Windows.Forms.CheckBox();
      this.checkBoxFIlterSizeX = new System.Windows.Forms.CheckBox();
      this.groupBoxThreshold = new System.Windows.Forms.GroupBox();
      this.trackBarMagThre = new System.Windows.Forms.TrackBar();
      this.numericUpDownMagThre = new System.Windows.Forms.NumericUpDown();
      this.labelMagThre = new System.Windows.Forms.Label();
      this.buttonVarThreSupport = new System.Windows.Forms.Button();
      this.numericUpDownVarThreSupport_diff = new System.Windows.Forms.NumericUpDown();
      this.numericUpDownVarThre = new System.Windows.Forms.NumericUpDown();
      this.labelVarThreSupport_diff = new System.Windows.Forms.Label();
      this.labelVarThreSupport = new System.Windows.Forms.Label();
      this.label1VarThre = new System.Windows.Forms.Label();
      this.groupBoxSigmoidK = new System.Windows.Forms.GroupBox();
      this.groupBoxSigmoidGraphView = new System.Windows.Forms.GroupBox();
      this.checkBoxSigmoidReverse = new System.Windows.Forms.CheckBox();
      this.labelSigmoidRange = new System.Windows.Forms.Label();
      this.numericUpDownSigmoidGraphUpper = new System.Windows.Forms.NumericUpDown();
      this.numericUpDownSigmoidGraphLower = new System.Windows.Forms.NumericUpDown();
      this.label1SigmoidGraphRange = new System.Windows.Forms.Label();
      this.buttonSigmoidK_largeUp = new System.Windows.Forms.Button();
      this.buttonSigmoidK_largeDown = new System.Windows.Forms.Button();
      this.buttonSigmoidK_midUp = new System.Windows.Forms.Button();
      this.buttonSigmoidK_midDown = new System.Windows.Forms.Button();
      this.buttonSigmoidK_smallUp = new System.Windows.Forms.Button();
      this.buttonSigmoidK_smallDown = new System.Windows.Forms.Button();
      this.textBoxSigmoidK = new System.Windows.Forms.TextBox();
      this.trackBarSigmoidK = new System.Windows.Forms.TrackBar();
      this.labelSigmoidK_upper = new System.Windows.Forms.Label();
      this.labelSigmoidK_lower = new System.Windows.Forms.Label();
      this.groupBoxFilterSize = new System.Windows.Forms.GroupBox();
      this.buttonHSupport = new System.Windows.Forms.Button();
      this.labelHSupport = new System.Windows.Forms.Label();
      this.numericUpDownH = new System.Windows.Forms.NumericUpDown();
      this.labelH = new System.Windows.Forms.Label();
      this.buttonWSupport_LineWidth = new System.Windows.Forms.Button();
      this.numericUpDownWSupport_LineWidth = new System.Windows.Forms.NumericUpDown();
      this.numericUpDownW = new System.Windows.Forms.NumericUpDown();
      this.labelWSupport_LineWidth = new System.Windows.Forms.Label();
      this.labelWSupport1 = new System.Windows.Forms.Label();
      this.labelW = new System.Windows.Forms.Label();
      this.groupBoxStep1 = new System.Windows.Forms.GroupBox();
      this.label8 = new System.Windows.Forms.Label();
      this.labelStep1 = new System.Windows.Forms.Label();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.checkBoxResultOverlay = new System.Windows.Forms.CheckBox();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerViewOrParam)).BeginInit();
      this.splitContainerViewOrParam.Panel1.SuspendLayout();
      this.splitContainerViewOrParam.Panel2.SuspendLayout();
      this.splitContainerViewOrParam.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerViewGraphUL)).BeginInit();
      this.splitContainerViewGraphUL.Panel1.SuspendLayout();
      this.splitContainerViewGraphUL.Panel2.SuspendLayout();
      this.splitContainerViewGraphUL.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerViewOrGraphLR)).BeginInit();
      this.splitContainerViewOrGraphLR.Panel1.SuspendLayout();
      this.splitContainerViewOrGraphLR.Panel2.SuspendLayout();
      this.splitContainerViewOrGraphLR.SuspendLayout();
      this.toolStripControl.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chartAScopeY)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerGraphOrCtrlLR)).BeginInit();
      this.splitContainerGraphOrCtrlLR.Panel1.SuspendLayout();
      this.splitContainerGraphOrCtrlLR.Panel2.SuspendLayout();
      this.splitContainerGraphOrCtrlLR.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chartAScopeX)).BeginInit();
      this.groupBoxOverlay.SuspendLayout();
      this.groupBoxThreshold.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.trackBarMagThre)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMagThre)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVarThreSupport_diff)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVarThre)).BeginInit();
      this.groupBoxSigmoidK.SuspendLayout();
      this.groupBoxSigmoidGraphView.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSigmoidGraphUpper)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSigmoidGraphLower)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.trackBarSigmoidK)).BeginInit();
      this.groupBoxFilterSize.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownH)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWSupport_LineWidth)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownW)).BeginInit();
      this.groupBoxStep1.SuspendLayout();
      this.SuspendLayout();
      // 
      // splitContainerViewOrParam
      // 
      this.splitContainerViewOrParam.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainerViewOrParam.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
      this.splitContainerViewOrParam.IsSplitterFixed = true;
      this.splitContainerViewOrParam.Location = new System.Drawing.Point(0, 0);
      this.splitContainerViewOrParam.Name = "splitContainerViewOrParam";
      this.splitContainerViewOrParam.Panel1.Controls.Add(this.splitContainerViewGraphUL);
      this.splitContainerViewOrParam.Panel2.AutoScroll = true;
      this.splitContainerViewOrParam.Panel2.Controls.Add(this.groupBoxThreshold);
      this.splitContainerViewOrParam.Panel2.Controls.Add(this.groupBoxSigmoidK);
      this.splitContainerViewOrParam.Panel2.Controls.Add(this.groupBoxFilterSize);
      this.splitContainerViewOrParam.Panel2.Controls.Add(this.groupBoxStep1);
      this.splitContainerViewOrParam.Panel2.Font = new System.Drawing.Font("MS UI Gothic", 12F);
      this.splitContainerViewOrParam.Size = new System.Drawing.Size(1184, 761);
      this.splitContainerViewOrParam.SplitterDistance = 761;
      this.splitContainerViewOrParam.TabIndex = 0;
      // 
      // splitContainerViewGraphUL
      // 
      this.splitContainerViewGraphUL.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainerViewGraphUL.Location = new System.Drawing.Point(0, 0);
      this.splitContainerViewGraphUL.Name = "splitContainerViewGraphUL";
      this.splitContainerViewGraphUL.Orientation = System.Windows.Forms.Orientation.Horizontal;
      this.splitContainerViewGraphUL.Panel1.Controls.Add(this.splitContainerViewOrGraphLR);
      this.splitContainerViewGraphUL.Panel2.Controls.Add(this.splitContainerGraphOrCtrlLR);
      this.splitContainerViewGraphUL.Size = new System.Drawing.Size(761, 761);
      this.splitContainerViewGraphUL.SplitterDistance = 580;
      this.splitContainerViewGraphUL.TabIndex = 0;
      // 
      // splitContainerViewOrGraphLR
      // 
      this.splitContainerViewOrGraphLR.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainerViewOrGraphLR.Location = new System.Drawing.Point(0, 0);
      this.splitContainerViewOrGraphLR.Name = "splitContainerViewOrGraphLR";
      this.splitContainerViewOrGraphLR.Panel1.Controls.Add(this.cFviImageViewMain);
      this.splitContainerViewOrGraphLR.Panel1.Controls.Add(this.toolStripControl);
      this.splitContainerViewOrGraphLR.Panel2.Controls.Add(this.chartAScopeY);
      this.splitContainerViewOrGraphLR.Size = new System.Drawing.Size(761, 580);
      this.splitContainerViewOrGraphLR.SplitterDistance = 580;
      this.splitContainerViewOrGraphLR.TabIndex = 0;
      // 
      // cFviImageViewMain
      // 
      this.cFviImageViewMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.cFviImageViewMain.Display = ((FVIL.GDI.CFviDisplay)(resources.GetObject("cFviImageViewMain.Display")));
      this.cFviImageViewMain.Location = new System.Drawing.Point(0, 28);
      this.cFviImageViewMain.Margin = new System.Windows.Forms.Padding(15, 11, 15, 11);
      this.cFviImageViewMain.Name = "cFviImageViewMain";
      this.cFviImageViewMain.Size = new System.Drawing.Size(580, 552);
      this.cFviImageViewMain.TabIndex = 75;
      this.cFviImageViewMain.Scroll += new System.Windows.Forms.ScrollEventHandler(this.cFviImageViewMain_Scroll);
      this.cFviImageViewMain.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cFviImageViewMain_MouseClick);
      this.cFviImageViewMain.MouseEnter += new System.EventHandler(this.cFviImageViewMain_MouseEnter);
      this.cFviImageViewMain.MouseLeave += new System.EventHandler(this.cFviImageViewMain_MouseLeave);
      this.cFviImageViewMain.MouseMove += new System.Windows.Forms.MouseEventHandler(this.cFviImageViewMain_MouseMove);
      // 
      // toolStripControl
      // 
      this.toolStripControl.BackColor = System.Drawing.SystemColors.ControlDarkDark;
      this.toolStripControl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonFit,
            this.toolStripButtonCloseUp,
            this.toolStripButtonOneByOne,
            this.toolStripButtonLongShot,
            this.toolStripSeparator1,
            this.toolStripButtonGrid});
      this.toolStripControl.Location = new System.Drawing.Point(0, 0);
      this.toolStripControl.Name = "toolStripControl";
      this.toolStripControl.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
      this.toolStripControl.Size = new System.Drawing.Size(580, 28);
      this.toolStripControl.TabIndex = 76;
      this.toolStripControl.Text = "toolStripControl";
      // 
      // toolStripButtonFit
      // 
      this.toolStripButtonFit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.toolStripButtonFit.Font = new System.Drawing.Font("Yu Gothic UI", 12F);
      this.toolStripButtonFit.ForeColor = System.Drawing.SystemColors.ControlLightLight;
      this.toolStripButtonFit.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonFit.Name = "toolStripButtonFit";
      this.toolStripButtonFit.Size = new System.Drawing.Size(34, 25);
      this.toolStripButtonFit.Text = "FIT";
      this.toolStripButtonFit.Click += new System.EventHandler(this.toolStripButtonControl_Click);
      // 
      // toolStripButtonCloseUp
      // 
      this.toolStripButtonCloseUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.toolStripButtonCloseUp.Font = new System.Drawing.Font("Yu Gothic UI", 12F);
      this.toolStripButtonCloseUp.ForeColor = System.Drawing.SystemColors.ControlLightLight;
      this.toolStripButtonCloseUp.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonCloseUp.Name = "toolStripButtonCloseUp";
      this.toolStripButtonCloseUp.Size = new System.Drawing.Size(25, 25);
      this.toolStripButtonCloseUp.Text = "+";
      this.toolStripButtonCloseUp.Click += new System.EventHandler(this.toolStripButtonControl_Click);
      // 
      // toolStripButtonOneByOne
      // 
      this.toolStripButtonOneByOne.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.toolStripButtonOneByOne.Font = new System.Drawing.Font("Yu Gothic UI", 12F);
      this.toolStripButtonOneByOne.ForeColor = System.Drawing.SystemColors.ControlLightLight;
      this.toolStripButtonOneByOne.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonOneByOne.Name = "toolStripButtonOneByOne";
      this.toolStripButtonOneByOne.Size = new System.Drawing.Size(35, 25);
      this.toolStripButtonOneByOne.Text = "1:1";
      this.toolStripButtonOneByOne.Click += new System.EventHandler(this.toolStripButtonControl_Click);
      // 
      // toolStripButtonLongShot
      // 
      this.toolStripButtonLongShot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.toolStripButtonLongShot.Font = new System.Drawing.Font("Yu Gothic UI", 12F);
      this.toolStripButtonLongShot.ForeColor = System.Drawing.SystemColors.ControlLightLight;
      this.toolStripButtonLongShot.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonLongShot.Name = "toolStripButtonLongShot";
      this.toolStripButtonLongShot.Size = new System.Drawing.Size(23, 25);
      this.toolStripButtonLongShot.Text = "-";
      this.toolStripButtonLongShot.Click += new System.EventHandler(this.toolStripButtonControl_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(6, 28);
      // 
      // toolStripButtonGrid
      // 
      this.toolStripButtonGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.toolStripButtonGrid.Font = new System.Drawing.Font("Yu Gothic UI", 12F);
      this.toolStripButtonGrid.ForeColor = System.Drawing.SystemColors.ControlLightLight;
      this.toolStripButtonGrid.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButtonGrid.Name = "toolStripButtonGrid";
      this.toolStripButtonGrid.Size = new System.Drawing.Size(44, 25);
      this.toolStripButtonGrid.Text = "Grid";
      this.toolStripButtonGrid.Click += new System.EventHandler(this.toolStripButtonControl_Click);
      // 
      // chartAScopeY
      // 
      chartAreaY.Name = "ChartArea1";
      this.chartAScopeY.ChartAreas.Add(chartAreaY);
      this.chartAScopeY.Dock = System.Windows.Forms.DockStyle.Fill;
      legendY.Name = "Legend1";
      this.chartAScopeY.Legends.Add(legendY);
      this.chartAScopeY.Location = new System.Drawing.Point(0, 0);
      this.chartAScopeY.Name = "chartAScopeY";
      seriesY.ChartArea = "ChartArea1";
      seriesY.Legend = "Legend1";
      seriesY.Name = "Series1";
      this.chartAScopeY.Series.Add(seriesY);
      this.chartAScopeY.Size = new System.Drawing.Size(177, 580);
      this.chartAScopeY.TabIndex = 0;
      // 
      // splitContainerGraphOrCtrlLR
      // 
      this.splitContainerGraphOrCtrlLR.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainerGraphOrCtrlLR.Location = new System.Drawing.Point(0, 0);
      this.splitContainerGraphOrCtrlLR.Name = "splitContainerGraphOrCtrlLR";
      this.splitContainerGraphOrCtrlLR.Panel1.Controls.Add(this.chartAScopeX);
      this.splitContainerGraphOrCtrlLR.Panel2.Controls.Add(this.groupBoxOverlay);
      this.splitContainerGraphOrCtrlLR.Size = new System.Drawing.Size(761, 177);
      this.splitContainerGraphOrCtrlLR.SplitterDistance = 580;
      this.splitContainerGraphOrCtrlLR.TabIndex = 1;
      // 
      // chartAScopeX
      // 
      chartAreaX.Name = "ChartArea1";
      this.chartAScopeX.ChartAreas.Add(chartAreaX);
      this.chartAScopeX.Dock = System.Windows.Forms.DockStyle.Fill;
      legendX.Name = "Legend1";
      this.chartAScopeX.Legends.Add(legendX);
      this.chartAScopeX.Location = new System.Drawing.Point(0, 0);
      this.chartAScopeX.Name = "chartAScopeX";
      seriesX.ChartArea = "ChartArea1";
      seriesX.Legend = "Legend1";
      seriesX.Name = "Series1";
      this.chartAScopeX.Series.Add(seriesX);
      this.chartAScopeX.Size = new System.Drawing.Size(580, 177);
      this.chartAScopeX.TabIndex = 0;
      this.chartAScopeX.Text = "chart1";
      // 
      // groupBoxOverlay
      // 
      this.groupBoxOverlay.Controls.Add(this.checkBoxResultOverlay);
      this.groupBoxOverlay.Controls.Add(this.checkBoxFIlterSizeY);
      this.groupBoxOverlay.Controls.Add(this.checkBoxFIlterSizeX);
      this.groupBoxOverlay.Font = new System.Drawing.Font("MS UI Gothic", 12F);
      this.groupBoxOverlay.Location = new System.Drawing.Point(3, 3);
      this.groupBoxOverlay.Name = "groupBoxOverlay";
      this.groupBoxOverlay.Size = new System.Drawing.Size(171, 125);
      this.groupBoxOverlay.TabIndex = 0;
      this.groupBoxOverlay.TabStop = false;
      this.groupBoxOverlay.Text = "オーバーレイ描画";
      // 
      // checkBoxFIlterSizeY
      // 
      this.checkBoxFIlterSizeY.AutoSize = true;
      this.checkBoxFIlterSizeY.Checked = true;
      this.checkBoxFIlterSizeY.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxFIlterSizeY.Location = new System.Drawing.Point(26, 61);
      this.checkBoxFIlterSizeY.Name = "checkBoxFIlterSizeY";
      this.checkBoxFIlterSizeY.Size = new System.Drawing.Size(133, 20);
      this.checkBoxFIlterSizeY.TabIndex = 1;
      this.checkBoxFIlterSizeY.Text = "フィルタサイズ（Y）";
      this.checkBoxFIlterSizeY.UseVisualStyleBackColor = true;
      this.checkBoxFIlterSizeY.CheckedChanged += new System.EventHandler(this._overlayEnableChanged);
      // 
      // checkBoxFIlterSizeX
      // 
      this.checkBoxFIlterSizeX.AutoSize = true;
      this.checkBoxFIlterSizeX.Checked = true;
      this.checkBoxFIlterSizeX.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxFIlterSizeX.Location = new System.Drawing.Point(26, 33);
      this.checkBoxFIlterSizeX.Name = "checkBoxFIlterSizeX";
      this.checkBoxFIlterSizeX.Size = new System.Drawing.Size(134, 20);
      this.checkBoxFIlterSizeX.TabIndex = 0;
      this.checkBoxFIlterSizeX.Text = "フィルタサイズ（X）";
      this.checkBoxFIlterSizeX.UseVisualStyleBackColor = true;
      this.checkBoxFIlterSizeX.CheckedChanged += new System.EventHandler(this._overlayEnableChanged);
      // 
      // groupBoxThreshold
      // 
      this.groupBoxThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBoxThreshold.Controls.Add(this.trackBarMagThre);
      this.groupBoxThreshold.Controls.Add(this.numericUpDownMagThre);
      this.groupBoxThreshold.Controls.Add(this.labelMagThre);
      this.groupBoxThreshold.Controls.Add(this.buttonVarThreSupport);
      this.groupBoxThreshold.Controls.Add(this.numericUpDownVarThreSupport_diff);
      this.groupBoxThreshold.Controls.Add(this.numericUpDownVarThre);
      this.groupBoxThreshold.Controls.Add(this.labelVarThreSupport_diff);
      this.groupBoxThreshold.Controls.Add(this.labelVarThreSupport);
      this.groupBoxThreshold.Controls.Add(this.label1VarThre);
      this.groupBoxThreshold.Location = new System.Drawing.Point(2, 480);
      this.groupBoxThreshold.Name = "groupBoxThreshold";
      this.groupBoxThreshold.Size = new System.Drawing.Size(413, 154);
      this.groupBoxThreshold.TabIndex = 10;
      this.groupBoxThreshold.TabStop = false;
      this.groupBoxThreshold.Text = "検出閾値";
      // 
      // trackBarMagThre
      // 
      this.trackBarMagThre.Location = new System.Drawing.Point(162, 98);
      this.trackBarMagThre.Maximum = 255;
      this.trackBarMagThre.Name = "trackBarMagThre";
      this.trackBarMagThre.Size = new System.Drawing.Size(170, 45);
      this.trackBarMagThre.TabIndex = 20;
      this.trackBarMagThre.TickStyle = System.Windows.Forms.TickStyle.None;
      this.trackBarMagThre.ValueChanged += new System.EventHandler(this._corrParamChanged);
      // 
      // numericUpDownMagThre
      // 
      this.numericUpDownMagThre.Location = new System.Drawing.Point(338, 98);
      this.numericUpDownMagThre.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
      this.numericUpDownMagThre.Name = "numericUpDownMagThre";
      this.numericUpDownMagThre.Size = new System.Drawing.Size(66, 23);
      this.numericUpDownMagThre.TabIndex = 7;
      this.numericUpDownMagThre.ValueChanged += new System.EventHandler(this._corrParamChanged);
      // 
      // labelMagThre
      // 
      this.labelMagThre.AutoSize = true;
      this.labelMagThre.Location = new System.Drawing.Point(21, 102);
      this.labelMagThre.Name = "labelMagThre";
      this.labelMagThre.Size = new System.Drawing.Size(135, 16);
      this.labelMagThre.TabIndex = 6;
      this.labelMagThre.Text = "強度閾値（相関値）";
      this.toolTip1.SetToolTip(this.labelMagThre, "推奨値：160。0～255で相関値の割合");
      // 
      // buttonVarThreSupport
      // 
      this.buttonVarThreSupport.Location = new System.Drawing.Point(352, 64);
      this.buttonVarThreSupport.Name = "buttonVarThreSupport";
      this.buttonVarThreSupport.Size = new System.Drawing.Size(52, 23);
      this.buttonVarThreSupport.TabIndex = 5;
      this.buttonVarThreSupport.Text = "計算";
      this.buttonVarThreSupport.UseVisualStyleBackColor = true;
      this.buttonVarThreSupport.Click += new System.EventHandler(this.buttonVarThreSupport_Click);
      // 
      // numericUpDownVarThreSupport_diff
      // 
      this.numericUpDownVarThreSupport_diff.Location = new System.Drawing.Point(280, 65);
      this.numericUpDownVarThreSupport_diff.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
      this.numericUpDownVarThreSupport_diff.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numericUpDownVarThreSupport_diff.Name = "numericUpDownVarThreSupport_diff";
      this.numericUpDownVarThreSupport_diff.Size = new System.Drawing.Size(66, 23);
      this.numericUpDownVarThreSupport_diff.TabIndex = 4;
      this.numericUpDownVarThreSupport_diff.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // numericUpDownVarThre
      // 
      this.numericUpDownVarThre.Location = new System.Drawing.Point(136, 32);
      this.numericUpDownVarThre.Maximum = new decimal(new int[] {
            16385,
            0,
            0,
            0});
      this.numericUpDownVarThre.Name = "numericUpDownVarThre";
      this.numericUpDownVarThre.Size = new System.Drawing.Size(100, 23);
      this.numericUpDownVarThre.TabIndex = 3;
      this.numericUpDownVarThre.ValueChanged += new System.EventHandler(this._corrParamChanged);
      // 
      // labelVarThreSupport_diff
      // 
      this.labelVarThreSupport_diff.AutoSize = true;
      this.labelVarThreSupport_diff.Location = new System.Drawing.Point(209, 67);
      this.labelVarThreSupport_diff.Name = "labelVarThreSupport_diff";
      this.labelVarThreSupport_diff.Size = new System.Drawing.Size(71, 16);
      this.labelVarThreSupport_diff.TabIndex = 2;
      this.labelVarThreSupport_diff.Text = "濃度差＝";
      // 
      // labelVarThreSupport
      // 
      this.labelVarThreSupport.AutoSize = true;
      this.labelVarThreSupport.Location = new System.Drawing.Point(54, 67);
      this.labelVarThreSupport.Name = "labelVarThreSupport";
      this.labelVarThreSupport.Size = new System.Drawing.Size(145, 16);
      this.labelVarThreSupport.TabIndex = 1;
      this.labelVarThreSupport.Text = "前景と背景から計算：";
      this.toolTip1.SetToolTip(this.labelVarThreSupport, "前景と背景の濃度差から目安を計算することができます");
      // 
      // label1VarThre
      // 
      this.label1VarThre.AutoSize = true;
      this.label1VarThre.Location = new System.Drawing.Point(21, 34);
      this.label1VarThre.Name = "label1VarThre";
      this.label1VarThre.Size = new System.Drawing.Size(103, 16);
      this.label1VarThre.TabIndex = 0;
      this.label1VarThre.Text = "濃度分散閾値";
      this.toolTip1.SetToolTip(this.label1VarThre, "推奨値：13。薄いエッジを検出したいときには小さく、ノイズを抑えたいときには大きくします");
      // 
      // groupBoxSigmoidK
      // 
      this.groupBoxSigmoidK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBoxSigmoidK.Controls.Add(this.groupBoxSigmoidGraphView);
      this.groupBoxSigmoidK.Controls.Add(this.buttonSigmoidK_largeUp);
      this.groupBoxSigmoidK.Controls.Add(this.buttonSigmoidK_largeDown);
      this.groupBoxSigmoidK.Controls.Add(this.buttonSigmoidK_midUp);
      this.groupBoxSigmoidK.Controls.Add(this.buttonSigmoidK_midDown);
      this.groupBoxSigmoidK.Controls.Add(this.buttonSigmoidK_smallUp);
      this.groupBoxSigmoidK.Controls.Add(this.buttonSigmoidK_smallDown);
      this.groupBoxSigmoidK.Controls.Add(this.textBoxSigmoidK);
      this.groupBoxSigmoidK.Controls.Add(this.trackBarSigmoidK);
      this.groupBoxSigmoidK.Controls.Add(this.labelSigmoidK_upper);
      this.groupBoxSigmoidK.Controls.Add(this.labelSigmoidK_lower);
      this.groupBoxSigmoidK.Location = new System.Drawing.Point(3, 282);
      this.groupBoxSigmoidK.Name = "groupBoxSigmoidK";
      this.groupBoxSigmoidK.Size = new System.Drawing.Size(413, 192);
      this.groupBoxSigmoidK.TabIndex = 2;
      this.groupBoxSigmoidK.TabStop = false;
      this.groupBoxSigmoidK.Text = "シグモイド係数";
      // 
      // groupBoxSigmoidGraphView
      // 
      this.groupBoxSigmoidGraphView.Controls.Add(this.checkBoxSigmoidReverse);
      this.groupBoxSigmoidGraphView.Controls.Add(this.labelSigmoidRange);
      this.groupBoxSigmoidGraphView.Controls.Add(this.numericUpDownSigmoidGraphUpper);
      this.groupBoxSigmoidGraphView.Controls.Add(this.numericUpDownSigmoidGraphLower);
      this.groupBoxSigmoidGraphView.Controls.Add(this.label1SigmoidGraphRange);
      this.groupBoxSigmoidGraphView.Location = new System.Drawing.Point(6, 117);
      this.groupBoxSigmoidGraphView.Name = "groupBoxSigmoidGraphView";
      this.groupBoxSigmoidGraphView.Size = new System.Drawing.Size(397, 69);
      this.groupBoxSigmoidGraphView.TabIndex = 19;
      this.groupBoxSigmoidGraphView.TabStop = false;
      this.groupBoxSigmoidGraphView.Text = "グラフ描画";
      // 
      // checkBoxSigmoidReverse
      // 
      this.checkBoxSigmoidReverse.AutoSize = true;
      this.checkBoxSigmoidReverse.Location = new System.Drawing.Point(248, 29);
      this.checkBoxSigmoidReverse.Name = "checkBoxSigmoidReverse";
      this.checkBoxSigmoidReverse.Size = new System.Drawing.Size(58, 20);
      this.checkBoxSigmoidReverse.TabIndex = 2;
      this.checkBoxSigmoidReverse.Text = "反転";
      this.checkBoxSigmoidReverse.UseVisualStyleBackColor = true;
      this.checkBoxSigmoidReverse.CheckedChanged += new System.EventHandler(this._corrParamChanged);
      // 
      // labelSigmoidRange
      // 
      this.labelSigmoidRange.AutoSize = true;
      this.labelSigmoidRange.Location = new System.Drawing.Point(15, 30);
      this.labelSigmoidRange.Name = "labelSigmoidRange";
      this.labelSigmoidRange.Size = new System.Drawing.Size(39, 16);
      this.labelSigmoidRange.TabIndex = 20;
      this.labelSigmoidRange.Text = "範囲";
      // 
      // numericUpDownSigmoidGraphUpper
      // 
      this.numericUpDownSigmoidGraphUpper.Location = new System.Drawing.Point(161, 28);
      this.numericUpDownSigmoidGraphUpper.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
      this.numericUpDownSigmoidGraphUpper.Name = "numericUpDownSigmoidGraphUpper";
      this.numericUpDownSigmoidGraphUpper.Size = new System.Drawing.Size(66, 23);
      this.numericUpDownSigmoidGraphUpper.TabIndex = 12;
      this.numericUpDownSigmoidGraphUpper.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
      this.numericUpDownSigmoidGraphUpper.ValueChanged += new System.EventHandler(this._corrParamChanged);
      // 
      // numericUpDownSigmoidGraphLower
      // 
      this.numericUpDownSigmoidGraphLower.Location = new System.Drawing.Point(60, 28);
      this.numericUpDownSigmoidGraphLower.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
      this.numericUpDownSigmoidGraphLower.Name = "numericUpDownSigmoidGraphLower";
      this.numericUpDownSigmoidGraphLower.Size = new System.Drawing.Size(66, 23);
      this.numericUpDownSigmoidGraphLower.TabIndex = 11;
      this.numericUpDownSigmoidGraphLower.ValueChanged += new System.EventHandler(this._corrParamChanged);
      // 
      // label1SigmoidGraphRange
      // 
      this.label1SigmoidGraphRange.AutoSize = true;
      this.label1SigmoidGraphRange.Location = new System.Drawing.Point(132, 30);
      this.label1SigmoidGraphRange.Name = "label1SigmoidGraphRange";
      this.label1SigmoidGraphRange.Size = new System.Drawing.Size(23, 16);
      this.label1SigmoidGraphRange.TabIndex = 10;
      this.label1SigmoidGraphRange.Text = "～";
      // 
      // buttonSigmoidK_largeUp
      // 
      this.buttonSigmoidK_largeUp.Font = new System.Drawing.Font("MS UI Gothic", 12F);
      this.buttonSigmoidK_largeUp.Location = new System.Drawing.Point(327, 76);
      this.buttonSigmoidK_largeUp.Name = "buttonSigmoidK_largeUp";
      this.buttonSigmoidK_largeUp.Size = new System.Drawing.Size(23, 23);
      this.buttonSigmoidK_largeUp.TabIndex = 18;
      this.buttonSigmoidK_largeUp.Text = "＋";
      this.buttonSigmoidK_largeUp.UseVisualStyleBackColor = true;
      this.buttonSigmoidK_largeUp.Click += new System.EventHandler(this._corrParamChanged);
      // 
      // buttonSigmoidK_largeDown
      // 
      this.buttonSigmoidK_largeDown.Font = new System.Drawing.Font("MS UI Gothic", 12F);
      this.buttonSigmoidK_largeDown.Location = new System.Drawing.Point(76, 76);
      this.buttonSigmoidK_largeDown.Name = "buttonSigmoidK_largeDown";
      this.buttonSigmoidK_largeDown.Size = new System.Drawing.Size(23, 23);
      this.buttonSigmoidK_largeDown.TabIndex = 17;
      this.buttonSigmoidK_largeDown.Text = "ー";
      this.buttonSigmoidK_largeDown.UseVisualStyleBackColor = true;
      this.buttonSigmoidK_largeDown.Click += new System.EventHandler(this._corrParamChanged);
      // 
      // buttonSigmoidK_midUp
      // 
      this.buttonSigmoidK_midUp.Font = new System.Drawing.Font("MS UI Gothic", 9F);
      this.buttonSigmoidK_midUp.Location = new System.Drawing.Point(298, 76);
      this.buttonSigmoidK_midUp.Name = "buttonSigmoidK_midUp";
      this.buttonSigmoidK_midUp.Size = new System.Drawing.Size(23, 23);
      this.buttonSigmoidK_midUp.TabIndex = 16;
      this.buttonSigmoidK_midUp.Text = "＋";
      this.buttonSigmoidK_midUp.UseVisualStyleBackColor = true;
      this.buttonSigmoidK_midUp.Click += new System.EventHandler(this._corrParamChanged);
      // 
      // buttonSigmoidK_midDown
      // 
      this.buttonSigmoidK_midDown.Font = new System.Drawing.Font("MS UI Gothic", 9F);
      this.buttonSigmoidK_midDown.Location = new System.Drawing.Point(105, 76);
      this.buttonSigmoidK_midDown.Name = "buttonSigmoidK_midDown";
      this.buttonSigmoidK_midDown.Size = new System.Drawing.Size(23, 23);
      this.buttonSigmoidK_midDown.TabIndex = 15;
      this.buttonSigmoidK_midDown.Text = "ー";
      this.buttonSigmoidK_midDown.UseVisualStyleBackColor = true;
      this.buttonSigmoidK_midDown.Click += new System.EventHandler(this._corrParamChanged);
      // 
      // buttonSigmoidK_smallUp
      // 
      this.buttonSigmoidK_smallUp.Font = new System.Drawing.Font("MS UI Gothic", 6F);
      this.buttonSigmoidK_smallUp.Location = new System.Drawing.Point(269, 76);
      this.buttonSigmoidK_smallUp.Name = "buttonSigmoidK_smallUp";
      this.buttonSigmoidK_smallUp.Size = new System.Drawing.Size(23, 23);
      this.buttonSigmoidK_smallUp.TabIndex = 14;
      this.buttonSigmoidK_smallUp.Text = "＋";
      this.buttonSigmoidK_smallUp.UseVisualStyleBackColor = true;
      this.buttonSigmoidK_smallUp.Click += new System.EventHandler(this._corrParamChanged);
      // 
      // buttonSigmoidK_smallDown
      // 
      this.buttonSigmoidK_smallDown.Font = new System.Drawing.Font("MS UI Gothic", 6F);
      this.buttonSigmoidK_smallDown.Location = new System.Drawing.Point(134, 76);
      this.buttonSigmoidK_smallDown.Name = "buttonSigmoidK_smallDown";
      this.buttonSigmoidK_smallDown.Size = new System.Drawing.Size(23, 23);
      this.buttonSigmoidK_smallDown.TabIndex = 10;
      this.buttonSigmoidK_smallDown.Text = "ー";
      this.buttonSigmoidK_smallDown.UseVisualStyleBackColor = true;
      this.buttonSigmoidK_smallDown.Click += new System.EventHandler(this._corrParamChanged);
      // 
      // textBoxSigmoidK
      // 
      this.textBoxSigmoidK.Location = new System.Drawing.Point(163, 76);
      this.textBoxSigmoidK.Name = "textBoxSigmoidK";
      this.textBoxSigmoidK.Size = new System.Drawing.Size(100, 23);
      this.textBoxSigmoidK.TabIndex = 13;
      this.toolTip1.SetToolTip(this.textBoxSigmoidK, "範囲：0<。初期値：1.0。エッジが二値化されたようにくっきりしている場合には10.0なども有効");
      this.textBoxSigmoidK.TextChanged += new System.EventHandler(this._corrParamChanged);
      // 
      // trackBarSigmoidK
      // 
      this.trackBarSigmoidK.Location = new System.Drawing.Point(87, 36);
      this.trackBarSigmoidK.Maximum = 1000;
      this.trackBarSigmoidK.Name = "trackBarSigmoidK";
      this.trackBarSigmoidK.Size = new System.Drawing.Size(246, 45);
      this.trackBarSigmoidK.TabIndex = 12;
      this.trackBarSigmoidK.TickStyle = System.Windows.Forms.TickStyle.None;
      this.trackBarSigmoidK.Value = 1;
      this.trackBarSigmoidK.ValueChanged += new System.EventHandler(this._corrParamChanged);
      // 
      // labelSigmoidK_upper
      // 
      this.labelSigmoidK_upper.AutoSize = true;
      this.labelSigmoidK_upper.Location = new System.Drawing.Point(339, 36);
      this.labelSigmoidK_upper.Name = "labelSigmoidK_upper";
      this.labelSigmoidK_upper.Size = new System.Drawing.Size(39, 16);
      this.labelSigmoidK_upper.TabIndex = 11;
      this.labelSigmoidK_upper.Text = "急峻";
      // 
      // labelSigmoidK_lower
      // 
      this.labelSigmoidK_lower.AutoSize = true;
      this.labelSigmoidK_lower.Location = new System.Drawing.Point(18, 36);
      this.labelSigmoidK_lower.Name = "labelSigmoidK_lower";
      this.labelSigmoidK_lower.Size = new System.Drawing.Size(58, 16);
      this.labelSigmoidK_lower.TabIndex = 10;
      this.labelSigmoidK_lower.Text = "なだらか";
      // 
      // groupBoxFilterSize
      // 
      this.groupBoxFilterSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBoxFilterSize.Controls.Add(this.buttonHSupport);
      this.groupBoxFilterSize.Controls.Add(this.labelHSupport);
      this.groupBoxFilterSize.Controls.Add(this.numericUpDownH);
      this.groupBoxFilterSize.Controls.Add(this.labelH);
      this.groupBoxFilterSize.Controls.Add(this.buttonWSupport_LineWidth);
      this.groupBoxFilterSize.Controls.Add(this.numericUpDownWSupport_LineWidth);
      this.groupBoxFilterSize.Controls.Add(this.numericUpDownW);
      this.groupBoxFilterSize.Controls.Add(this.labelWSupport_LineWidth);
      this.groupBoxFilterSize.Controls.Add(this.labelWSupport1);
      this.groupBoxFilterSize.Controls.Add(this.labelW);
      this.groupBoxFilterSize.Location = new System.Drawing.Point(3, 103);
      this.groupBoxFilterSize.Name = "groupBoxFilterSize";
      this.groupBoxFilterSize.Size = new System.Drawing.Size(413, 173);
      this.groupBoxFilterSize.TabIndex = 1;
      this.groupBoxFilterSize.TabStop = false;
      this.groupBoxFilterSize.Text = "フィルタサイズ";
      // 
      // buttonHSupport
      // 
      this.buttonHSupport.Location = new System.Drawing.Point(166, 133);
      this.buttonHSupport.Name = "buttonHSupport";
      this.buttonHSupport.Size = new System.Drawing.Size(52, 23);
      this.buttonHSupport.TabIndex = 9;
      this.buttonHSupport.Text = "計算";
      this.buttonHSupport.UseVisualStyleBackColor = true;
      this.buttonHSupport.Click += new System.EventHandler(this.buttonHSupport_Click);
      // 
      // labelHSupport
      // 
      this.labelHSupport.AutoSize = true;
      this.labelHSupport.Location = new System.Drawing.Point(54, 136);
      this.labelHSupport.Name = "labelHSupport";
      this.labelHSupport.Size = new System.Drawing.Size(98, 16);
      this.labelHSupport.TabIndex = 8;
      this.labelHSupport.Text = "長さから計算：";
      this.toolTip1.SetToolTip(this.labelHSupport, "長さ（W）から目安を計算することができます");
      // 
      // numericUpDownH
      // 
      this.numericUpDownH.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
      this.numericUpDownH.Location = new System.Drawing.Point(200, 100);
      this.numericUpDownH.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numericUpDownH.Name = "numericUpDownH";
      this.numericUpDownH.Size = new System.Drawing.Size(66, 23);
      this.numericUpDownH.TabIndex = 7;
      this.numericUpDownH.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
      this.numericUpDownH.ValueChanged += new System.EventHandler(this._corrParamChanged);
      // 
      // labelH
      // 
      this.labelH.AutoSize = true;
      this.labelH.Location = new System.Drawing.Point(21, 102);
      this.labelH.Name = "labelH";
      this.labelH.Size = new System.Drawing.Size(160, 16);
      this.labelH.TabIndex = 6;
      this.labelH.Text = "エッジ検出方向の幅（H）";
      this.toolTip1.SetToolTip(this.labelH, "推奨値：5。大きくするとノイズ抑制の効果があるが傾いたエッジの検出には不利になります");
      // 
      // buttonWSupport_LineWidth
      // 
      this.buttonWSupport_LineWidth.Location = new System.Drawing.Point(286, 65);
      this.buttonWSupport_LineWidth.Name = "buttonWSupport_LineWidth";
      this.buttonWSupport_LineWidth.Size = new System.Drawing.Size(52, 23);
      this.buttonWSupport_LineWidth.TabIndex = 5;
      this.buttonWSupport_LineWidth.Text = "計算";
      this.buttonWSupport_LineWidth.UseVisualStyleBackColor = true;
      this.buttonWSupport_LineWidth.Click += new System.EventHandler(this.buttonWSupport_LineWidth_Click);
      // 
      // numericUpDownWSupport_LineWidth
      // 
      this.numericUpDownWSupport_LineWidth.Location = new System.Drawing.Point(214, 65);
      this.numericUpDownWSupport_LineWidth.Maximum = new decimal(new int[] {
            49,
            0,
            0,
            0});
      this.numericUpDownWSupport_LineWidth.Name = "numericUpDownWSupport_LineWidth";
      this.numericUpDownWSupport_LineWidth.Size = new System.Drawing.Size(66, 23);
      this.numericUpDownWSupport_LineWidth.TabIndex = 4;
      // 
      // numericUpDownW
      // 
      this.numericUpDownW.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
      this.numericUpDownW.Location = new System.Drawing.Point(200, 32);
      this.numericUpDownW.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
      this.numericUpDownW.Name = "numericUpDownW";
      this.numericUpDownW.Size = new System.Drawing.Size(66, 23);
      this.numericUpDownW.TabIndex = 3;
      this.numericUpDownW.Value = new decimal(new int[] {
            13,
            0,
            0,
            0});
      this.numericUpDownW.ValueChanged += new System.EventHandler(this._corrParamChanged);
      // 
      // labelWSupport_LineWidth
      // 
      this.labelWSupport_LineWidth.AutoSize = true;
      this.labelWSupport_LineWidth.Location = new System.Drawing.Point(163, 67);
      this.labelWSupport_LineWidth.Name = "labelWSupport_LineWidth";
      this.labelWSupport_LineWidth.Size = new System.Drawing.Size(55, 16);
      this.labelWSupport_LineWidth.TabIndex = 2;
      this.labelWSupport_LineWidth.Text = "線幅＝";
      // 
      // labelWSupport1
      // 
      this.labelWSupport1.AutoSize = true;
      this.labelWSupport1.Location = new System.Drawing.Point(54, 67);
      this.labelWSupport1.Name = "labelWSupport1";
      this.labelWSupport1.Size = new System.Drawing.Size(103, 16);
      this.labelWSupport1.TabIndex = 1;
      this.labelWSupport1.Text = "線幅から計算：";
      this.toolTip1.SetToolTip(this.labelWSupport1, "エッジ検出したい線の幅が狭いときには、線幅を基準に目安を計算することができます");
      // 
      // labelW
      // 
      this.labelW.AutoSize = true;
      this.labelW.Location = new System.Drawing.Point(21, 34);
      this.labelW.Name = "labelW";
      this.labelW.Size = new System.Drawing.Size(173, 16);
      this.labelW.TabIndex = 0;
      this.labelW.Text = "エッジ検出方向の長さ（W）";
      this.toolTip1.SetToolTip(this.labelW, "推奨値：13");
      // 
      // groupBoxStep1
      // 
      this.groupBoxStep1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBoxStep1.Controls.Add(this.label8);
      this.groupBoxStep1.Controls.Add(this.labelStep1);
      this.groupBoxStep1.Location = new System.Drawing.Point(3, 3);
      this.groupBoxStep1.Name = "groupBoxStep1";
      this.groupBoxStep1.Size = new System.Drawing.Size(413, 94);
      this.groupBoxStep1.TabIndex = 0;
      this.groupBoxStep1.TabStop = false;
      this.groupBoxStep1.Text = "はじめに";
      // 
      // label8
      // 
      this.label8.AutoSize = true;
      this.label8.Location = new System.Drawing.Point(21, 62);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(208, 16);
      this.label8.TabIndex = 1;
      this.label8.Text = "描画倍率は1:1以上が推奨です";
      // 
      // labelStep1
      // 
      this.labelStep1.AutoSize = true;
      this.labelStep1.Location = new System.Drawing.Point(21, 34);
      this.labelStep1.Name = "labelStep1";
      this.labelStep1.Size = new System.Drawing.Size(245, 16);
      this.labelStep1.TabIndex = 0;
      this.labelStep1.Text = "エッジを検出したい位置をクリックします";
      // 
      // checkBoxResultOverlay
      // 
      this.checkBoxResultOverlay.AutoSize = true;
      this.checkBoxResultOverlay.Checked = true;
      this.checkBoxResultOverlay.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBoxResultOverlay.Location = new System.Drawing.Point(26, 89);
      this.checkBoxResultOverlay.Name = "checkBoxResultOverlay";
      this.checkBoxResultOverlay.Size = new System.Drawing.Size(124, 20);
      this.checkBoxResultOverlay.TabIndex = 2;
      this.checkBoxResultOverlay.Text = "エッジ検出結果";
      this.checkBoxResultOverlay.UseVisualStyleBackColor = true;
      this.checkBoxResultOverlay.CheckedChanged += new System.EventHandler(this._overlayEnableChanged);
      // 
      // ParserNodeCorrEdgeSupportDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1184, 761);
      this.Controls.Add(this.splitContainerViewOrParam);
      this.HelpButton = true;
      this.Name = "ParserNodeCorrEdgeSupportDialog";
      this.Text = "EdgeParamViewer";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EdgeParamViewer_FormClosing);
      this.Load += new System.EventHandler(this.EdgeParamViewer_Load);
      this.splitContainerViewOrParam.Panel1.ResumeLayout(false);
      this.splitContainerViewOrParam.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerViewOrParam)).EndInit();
      this.splitContainerViewOrParam.ResumeLayout(false);
      this.splitContainerViewGraphUL.Panel1.ResumeLayout(false);
      this.splitContainerViewGraphUL.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerViewGraphUL)).EndInit();
      this.splitContainerViewGraphUL.ResumeLayout(false);
      this.splitContainerViewOrGraphLR.Panel1.ResumeLayout(false);
      this.splitContainerViewOrGraphLR.Panel1.PerformLayout();
      this.splitContainerViewOrGraphLR.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerViewOrGraphLR)).EndInit();
      this.splitContainerViewOrGraphLR.ResumeLayout(false);
      this.toolStripControl.ResumeLayout(false);
      this.toolStripControl.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chartAScopeY)).EndInit();
      this.splitContainerGraphOrCtrlLR.Panel1.ResumeLayout(false);
      this.splitContainerGraphOrCtrlLR.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerGraphOrCtrlLR)).EndInit();
      this.splitContainerGraphOrCtrlLR.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.chartAScopeX)).EndInit();
      this.groupBoxOverlay.ResumeLayout(false);
      this.groupBoxOverlay.PerformLayout();
      this.groupBoxThreshold.ResumeLayout(false);
      this.groupBoxThreshold.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.trackBarMagThre)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMagThre)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVarThreSupport_diff)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVarThre)).EndInit();
      this.groupBoxSigmoidK.ResumeLayout(false);
      this.groupBoxSigmoidK.PerformLayout();
      this.groupBoxSigmoidGraphView.ResumeLayout(false);
      this.groupBoxSigmoidGraphView.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSigmoidGraphUpper)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSigmoidGraphLower)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.trackBarSigmoidK)).EndInit();
      this.groupBoxFilterSize.ResumeLayout(false);
      this.groupBoxFilterSize.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownH)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWSupport_LineWidth)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownW)).EndInit();
      this.groupBoxStep1.ResumeLayout(false);
      this.groupBoxStep1.PerformLayout();
      this.ResumeLayout(false);
    }
  }
}

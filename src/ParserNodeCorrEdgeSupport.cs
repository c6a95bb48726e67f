/*
 * Wraps the library's correlation-based sub-pixel edge detection as a parser node with one
 * single-channel input image and two outputs: an edge-strength image and a list of edge points.
 * The filter, sensitivity and mode settings are properties whose setters keep the old value when
 * given an invalid one. Execute, and Update after a settings change, both run execute. It checks
 * the input, copies the properties into an F_EDGE_CORR_PARAMS and calls fnFIE_edge_corr_subpix
 * into a new US16 image. It then copies the returned points into a managed list, replaces the
 * overlay figures with them and publishes both outputs. Create opens the settings dialog bound to
 * this node, and GetObjectData stores this class's own properties by reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

using FVIL;
using FVIL.Data;
using FVIL.Forms;
using FVIL.Parser;
using FVIL.GDI;

using fvalgcli;

namespace CorrelationEdgeSupportTool
{
    /// <summary>
    /// 相関エッジサポートツールのパーサノードのロジックを提供します.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ParserNodeCorrEdgeSupport : ParserNodeUnit, IParserNodePropertyDialog
    {
        /// <summary>
        /// The defaults already meet the setters' cross rule: width 13 and height 3 are both odd,
        /// and height is no greater than width.
        /// </summary>
        private int _corrWidth = 13;
        private int _corrHeight = 3;
        private double _corrVarThre = 25.0;
        private double _corrSigmoidK = 0.5;
        private int _corrMagThre = 160;
        private int _corrNMSLen = 1;

        /// <summary>
        /// MAG_SQRT is the default strength mode; the FeatureMode setter refuses only
        /// FEATURE_DIRECT, so this and the other modes stay selectable.
        /// </summary>
        private f_edge_feature_mode _featureMode = f_edge_feature_mode.FEATURE_MAG_SQRT;
        private f_border_mode _borderMode = f_border_mode.ADD_BORDER_CONTINUOUS;

        [Category("シグモイド関数フィルタ")]
        [DisplayName("幅")]
        [Description("F_EDGE_CORR_PARAMS.width\r\n局所領域の長さ。ある程度の幅がある場合は推奨値の 13 を、対象物の輪郭線が細い場合にはその幅の 2 倍程度")]
        public int CorrWidth
        {
            get { return _corrWidth; }
            set
            {
                // A value is accepted only if it is odd, from 3 to 253, and not below the current
                // height. With height 3: 4 is rejected (even), 13 is accepted, and 255 is
                // rejected. Because width and height check each other, shrinking both to 3 from 13
                // and 5 needs height set first.
                if(value % 2 != 0 && 3 <= value && 255 > value && _corrHeight <= value)
                    _corrWidth = value;
            }
        }

        [Category("シグモイド関数フィルタ")]
        [DisplayName("高さ")]
        [Description("F_EDGE_CORR_PARAMS.height\r\n局所領域の高さ。推奨値は 5 だが、ノイズ低減を期待する場合には大きくする（大きくしすぎると曲線のエッジ抽出感度が下がる）")]
        public int CorrHeight
        {
            get { return _corrHeight; }
            set
            {
                // A value is accepted only if it is odd, from 1 to 253, and not above the current
                // width. With width 13: 5 is accepted and 15 is rejected. Raising the height past
                // the width therefore needs the width raised first.
                if(value % 2 != 0 && 1 <= value && 255 > value && _corrWidth >= value)
                    _corrHeight = value;
            }
        }

        [Category("シグモイド関数フィルタ")]
        [DisplayName("シグモイド係数")]
        [Description("F_EDGE_CORR_PARAMS.sigmoid_k\r\nシグモイド関数の形状を決める係数。小さいとなだらか（ボケた画像に相当）、大きいと急峻（2値的な画像に相当）")]
        public double CorrSigmoidK
        {
            get { return _corrSigmoidK; }
            set
            {
                // Zero and negative coefficients are rejected, so the stored value stays strictly
                // positive.
                if(0.0 < value)
                    _corrSigmoidK = value;
            }
        }

        [Category("検出感度")]
        [DisplayName("分散閾値")]
        [Description("F_EDGE_CORR_PARAMS.var_threshold\r\n対象物と背景の濃度差に対して、濃度差の2乗/4 程度を目安にその少し小さめが推奨")]
        public double CorrVarThre
        {
            get { return _corrVarThre; }
            set
            {
                // A value is accepted only in the range (0, 16384]. Following the description's
                // hint, a density difference of 10 gives 10*10/4 = 25, which is the default.
                if(0.0 < value && 16384.0 >= value)
                    _corrVarThre = value;
            }
        }

        [Category("検出感度")]
        [DisplayName("強度閾値")]
        [Description("F_EDGE_CORR_PARAMS.mag_threshold\r\nシグモイド関数との類似度。通常は 160 が推奨値だが、局所領域内に対象のエッジ以外が含まれるときに調整")]
        public int CorrMagThre
        {
            get { return _corrMagThre; }
            set
            {
                // The similarity threshold is limited to 0 through 255. Any value outside that
                // range leaves the previous threshold in place.
                if(0 <= value && 255 >= value)
                    _corrMagThre = value;
            }
        }

        [Category("検出感度")]
        [DisplayName("非極大抑制のフィルタ片幅")]
        [Description("F_EDGE_CORR_PARAMS.nms_lenght\r\n重複するエッジの抑制。推奨値はフィルタ長さの半分程度")]
        public int CorrNMSLen
        {
            get { return _corrNMSLen; }
            set
            {
                // Only values of 1 or more are stored, so the suppression half-width never drops
                // below 1.
                if(1 <= value)
                    _corrNMSLen = value;
            }
        }

        [Category("動作モード")]
        [DisplayName("エッジ強度の出力モード")]
        [Description("エッジ点構造体に出力するエッジ強度を指定するモードです。" +
                     "NONE:保持しない、MAG_SUM: X方向とY方向の絶対値の和、MAG_SQRT: X方向とY方向のユークリッド距離 " +
                     "※DIRECTの選択は無効です")]
        public f_edge_feature_mode FeatureMode
        {
            get { return _featureMode; }
            set
            {
                // execute always ORs FEATURE_DIRECT into the mode it passes on. This setter
                // therefore accepts every other mode but never FEATURE_DIRECT on its own.
                if(f_edge_feature_mode.FEATURE_DIRECT != value)
                    _featureMode = value;
            }
        }

        [Category("動作モード")]
        [DisplayName("ボーダー拡張処理")]
        [Description("画像の端部分の処理のモードです。" +
                     "NONE: 拡張無し、CONTINUOUS: 端延長モード のいずれかが選択可能")]
        public f_border_mode BorderMode
        {
            get { return _borderMode; }
            set
            {
                // Only the two listed border modes are stored; any other enum value is ignored.
                if(f_border_mode.ADD_BORDER_NONE == value ||
                   f_border_mode.ADD_BORDER_CONTINUOUS == value)
                    _borderMode = value;
            }
        }

        [Category("動作モード")]
        [DisplayName("オフセット量")]
        [Description("検出したエッジの座標に対するオフセット量です。")]
        public CFviPoint Offset { get; set; }

        /// <summary>
        /// 描画色 (Red)
        /// </summary>
        [Browsable(false)]
        public int OverlayColorR { get; set; } = 128;
        /// <summary>
        /// 描画色 (Green)
        /// </summary>
        [Browsable(false)]
        public int OverlayColorG { get; set; } = 128;
        /// <summary>
        /// 描画色 (Blue)
        /// </summary>
        [Browsable(false)]
        public int OverlayColorB { get; set; } = 255;
        [Category("オーバーレイ描画")]
        [DisplayName("描画色")]
        [Description("検出したエッジ点を描画する色")]
        public Color OverlayColor
        {
            // The colour is rebuilt from the three stored components and is always fully opaque.
            // Any alpha given to the setter is dropped, since only R, G and B are kept.
            get { return Color.FromArgb(OverlayColorR, OverlayColorG, OverlayColorB); }
            set
            {
                OverlayColorR = value.R;
                OverlayColorG = value.G;
                OverlayColorB = value.B;
            }
        }

        [Category("オーバーレイ描画")]
        [DisplayName("描画点形状")]
        [Description("検出したエッジ点を描画する形状")]
        public FigureStyle FigureStyle { get; set; } = FigureStyle.POINT;

        private int _overlayPointSize = 3;
        [Category("オーバーレイ描画")]
        [DisplayName("描画サイズ")]
        [Description("検出したエッジ点を描画するサイズ")]
        public int OverlayPointSize
        {
            get { return _overlayPointSize; }
            set
            {
                // Zero is accepted, and negative sizes are ignored. The same value is used for
                // both the width and the height of each drawn point.
                if(0 <= value)
                {
                    _overlayPointSize = value;
                }
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ParserNodeCorrEdgeSupport()
            : base()
        {
            Name = "相関エッジ検出（設定画面付き）";
            ImageKey = "";
            // Setup creates the input and output slots, so a new node starts with one input and
            // two outputs.
            Setup();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        protected ParserNodeCorrEdgeSupport(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// 指定された <see cref="T:System.Runtime.Serialization.SerializationInfo"/> を利用して、
        /// オブジェクトをシリアル化するために必要なデータを設定します。
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            System.Reflection.PropertyInfo[] paramInfos =
                GetType().GetProperties();
            foreach(var paramInfo in paramInfos)
            {
                // Properties inherited from base classes are skipped here, because
                // base.GetObjectData has already written the base state. Only this class's own
                // public properties, including the overlay colour components, are added by name.
                if(GetType() != paramInfo.DeclaringType)
                    continue;

                info.AddValue(paramInfo.Name,
                    paramInfo.GetValue(this, null));
            }
        }

        /// <summary>
        /// 指定オブジェクトからこのオブジェクトにパラメータ値を複写します.
        /// </summary>
        /// <param name="src">複写するオブジェクト</param>
        /// <returns>複写したオブジェクトを返します。通常は(this)。</returns>
        public override object CopyFrom(object src)
        {
            return base.CopyFrom(src);
        }

        /// <summary>
        /// 入力画像、出力画像の数などのセットアップを行います.
        /// </summary>
        public override void Setup()
        {
            base.Setup();

            // The slots are rebuilt only when their count differs. When that happens, every slot
            // is replaced with a fresh ParserProperty that has no data.
            if(1 != DataIn.Count)
            {
                Resize(DataIn, 1);
                DataIn[0] = new ParserProperty("入力画像", null, typeof(CFviImage), false);
            }

            if(2 != DataOut.Count)
            {
                Resize(DataOut, 2);
                DataOut[0] = new ParserProperty("エッジ強度画像", null, typeof(CFviImage), false);
                DataOut[1] = new ParserProperty("検出したエッジ", null, typeof(IEnumerable<F_DEDGE>), false);
            }
        }

        /// <summary>
        /// このオブジェクトで予約しているメモリ空間を開放する処理を行います.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
        }

        /// <summary>
        /// オーバーレイの準備処理を行います.
        /// </summary>
        /// <param name="view"></param>
        public override void SetupOverlay(CFviImageView view)
        {
            base.SetupOverlay(view);
        }

        /// <summary>
        /// オーバーレイで準備した処理を解放します.
        /// </summary>
        /// <param name="view"></param>
        public override void DisposeOverlay(CFviImageView view)
        {
            base.DisposeOverlay(view);
        }

        /// <summary>
        /// Runs one detection and puts the result both into targetOverlay and into the outputs. Any
        /// failure is raised as an exception, and pDEdges is always disposed in finally.
        /// </summary>
        internal void execute(CFviOverlay targetOverlay)
        {
            int ret = 0;

            F_DEDGE_PTR pDEdges = new F_DEDGE_PTR();

            try
            {
                CFviImage im = DataIn[0].Data as CFviImage;
                // The input must be present, single-channel, and of type UC8, S16, US16 or D64.
                // Otherwise a message is thrown before any parameters or images are built.
                if(null == im)                   throw new Exception("入力画像がありません");
                if(1 != im.Channel)              throw new Exception("入力画像のチャネル数が 1 ではありません");
                if(ImageType.UC8 != im.ImageType &&
                   ImageType.S16 != im.ImageType &&
                   ImageType.US16 != im.ImageType &&
                   ImageType.D64 != im.ImageType) throw new Exception("入力画像の型が UC8, S16, US16, D64 のいずれでもありません");

                // エッジ検出に必要なパラメータを設定する
                F_EDGE_CORR_PARAMS corrParams = new F_EDGE_CORR_PARAMS();
                corrParams.width = CorrWidth;
                corrParams.height = CorrHeight;
                corrParams.sigmoid_k = CorrSigmoidK;
                corrParams.var_threshold = CorrVarThre;
                corrParams.mag_threshold = CorrMagThre;
                corrParams.nms_length = CorrNMSLen;

                // The direct flag is always combined with the user's chosen strength mode before
                // the call.
                f_edge_feature_mode paramMode = f_edge_feature_mode.FEATURE_DIRECT | FeatureMode;

                // The edge-strength image has the input's size and channel count but is always
                // US16. It takes the input's Window, so the call works on the same region.
                CFviImage im2 = new CFviImage(im.HorzSize, im.VertSize, ImageType.US16, im.Channel, 1);
                im2.Window = im.Window;

                int edgeCount = 0;
                ret = api.fnFIE_edge_corr_subpix(
                    im.GetFIEChild(), im2.GetFIEChild(),
                    ref corrParams, paramMode, BorderMode, Offset.ToDPNT_T(),
                    ref pDEdges, ref edgeCount);
                // A nonzero return code becomes an FvException. In that case neither the overlay
                // nor the outputs are changed, and the previous results stay in place.
                if(0 != ret) throw new FvException((f_err)ret);

                List<F_DEDGE> edges = new List<F_DEDGE>();
                // Each of the edgeCount returned points is copied field by field into a new F_DEDGE.
                // The list handed to the overlay and output therefore does not refer to entries of
                // pDEdges, which is disposed in finally.
                for(int i = 0; i < edgeCount; ++i)
                {
                    F_DEDGE e = pDEdges[i];
                    F_DEDGE edge = new F_DEDGE();
                    edge.x = e.x;
                    edge.y = e.y;
                    edge.q = e.q;
                    edge.mag = e.mag;
                    edges.Add(edge);
                }

                // Old figures are removed first, so the overlay shows only this run's points. It
                // holds a single CFviGdiPoints built from the current colour, shape and size.
                targetOverlay.Figures.Clear();
                targetOverlay.Figures.Add(
                    new CFviGdiPoints(edges, OverlayColor, FigureStyle, OverlayPointSize, OverlayPointSize));
                
                DataOut[0].Data = im2;
                DataOut[1].Data = edges;
            }
            catch(Exception e)
            {
                throw e;
            }
            finally
            {
                pDEdges.Dispose();
            }
        }

        /// <summary>
        /// オーバーレイデータを利用した実処理を行います
        /// </summary>
        public override void Execute(object sender, EventArgs e)
        {
            // Detection draws into the node's own OverlayOut.
            execute(OverlayOut);
        }

        /// <summary>
        /// プロパティの更新を通知したときの処理を行います.
        /// </summary>
        public override void Update(object sender, EventArgs e)
        {
            base.Update(sender, e);

            // パラメータ設定画面から呼ばれるので、
            // オーバーレイ出力対象に描画を行う
            Execute(sender, e);
        }

        /// <summary>
        /// 実行前の事前処理を行います.
        /// </summary>
        public override void Prepare(object sender, EventArgs e)
        {
            base.Prepare(sender, e);
        }

        /// <summary>
        /// 実行後の事後処理を行います.
        /// </summary>
        public override void Restore(object sender, EventArgs e)
        {
            base.Restore(sender, e);
        }

        /// <summary>
        /// 前回実行結果のリセットを指示されたときの処理を行います.
        /// </summary>
        public override void Reset(object sender, EventArgs e)
        {
            base.Reset(sender, e);
        }

        /// <summary>
        /// 画像に対して実行結果のオーバーレイ描画を行います.
        /// </summary>
        public override void Draw(CFviImageView view)
        {
            // Drawing here only clears the view through Clear. The edge points reach the display
            // through the figures that execute puts into the overlay.
            Clear(view);
        }

        /// <summary>
        /// 実行結果のオーバーレイ描画をビューから消去します.
        /// </summary>
        public override void Clear(CFviImageView view)
        {
            base.Clear(view);
        }

        /// <summary>
        /// 表示レベルが変更された際の処理を行います.
        /// </summary>
        public override void ChangeVisibleLevel(VisibleLevel level)
        {
            base.ChangeVisibleLevel(level);
        }

        /// <summary>
        /// プロパティダイアログの生成を行います.
        /// </summary>
        /// <returns>成功：設定画面のフォームインスタンス、失敗：null</returns>
        public Form Create(CFviImageView view, params object[] options)
        {
            // The view and options arguments are not used. The dialog is given this node, so edits
            // made in it apply to this instance.
            return new ParserNodeCorrEdgeSupportDialog(this);
        }
    }
}

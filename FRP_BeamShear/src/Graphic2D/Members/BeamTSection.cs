/*
 * Assembles the cross-section view of a T-beam with its steel and FRP. Most sizes are multiplied
 * by Scale when they are set. DefineMember builds the outline and, when it is valid, places a
 * steel block at depth d and an FRP pattern at the middle of the web's bottom edge. Drawing, Dim
 * and Text then render these, adding dimensions for width, depths and FRP extent, plus a title and
 * a layer note. Dim and Text read outline points, so DefineMember must have run first.
 */
using System.Windows;
using System.Windows.Media;
using Graphic2D;
using Graphic2D.GraphicClassBase;
using FRP_BeamShear.Graphic2D.Elements;

namespace FRP_BeamShear.Graphic2D.Members
{
    public class BeamTSection : GraphicBaseMember
    {
        #region =============== Properties ================
        private BeamTSectionBoundary _BeamBoundary; public BeamTSectionBoundary BeamBoundary { get => _BeamBoundary; private set => _BeamBoundary = value; }
        private SteelPattern _SteelPattern; public SteelPattern SteelPattern { get => _SteelPattern; private set => _SteelPattern = value; }
        private FRPSectionPattern _FRPPattern; internal FRPSectionPattern FRPPattern { get => _FRPPattern; private set => _FRPPattern = value; }
        private double _nf; /*layers*/ public double nf { get => _nf; set { _nf = value; OnPropertyChanged("nf"); } }
        /// <summary>
        /// h, hf, b, d and df are stored already multiplied by Scale, so Scale must be set before
        /// them, and a later change of Scale does not rescale the stored values. beff and tf are
        /// stored as given.
        /// </summary>
        private double _h; /*mm*/ public double h { get => _h; set { _h = value * Scale; OnPropertyChanged("h"); } }
        private double _hf; /*mm*/ public double hf { get => _hf; set { _hf = value * Scale; OnPropertyChanged("hf"); } }
        private double _b; /*mm*/ public double b { get => _b; set { _b = value * Scale; OnPropertyChanged("b"); } }
        private double _beff; /*mm*/ public double beff { get => _beff; set { _beff = value; OnPropertyChanged("beff"); } }
        private double _d; /*mm*/ public double d { get => _d; set { _d = value * Scale; OnPropertyChanged("d"); } }
        private bool? _CheckConfiguration; public bool? CheckConfiguration { get => _CheckConfiguration; set { _CheckConfiguration = value; OnPropertyChanged("CheckConfiguration"); } }
        private double _df; /*mm*/ public double df { get => _df; set { _df = value * Scale; OnPropertyChanged("df"); } }
        private double _tf; /*mm*/ public double tf { get => _tf; set { _tf = value; OnPropertyChanged("tf"); } }
        private string _FRPConfiguration; public string FRPConfiguration { get => _FRPConfiguration; set { _FRPConfiguration = value; OnPropertyChanged("FRPConfiguration"); } }

        #endregion
        public BeamTSection(DrawingContext DrawingContext, Point BasePoint) : base(DrawingContext, BasePoint)
        {
        }
        protected override void NotifyPropertyChanging(string newName)
        {
            base.NotifyPropertyChanging(newName);
            if (newName == "h" || newName == "hf" || newName == "b" || newName == "d" || newName == "beff" || newName == "tf" || newName == "df")
            {
                // Validity uses h, hf, b and d only. beff, tf and df trigger the check, but a zero
                // in any of them does not clear the flag.
                if (h * hf * b * d != 0) checkVariable = true;
                else checkVariable = false;
            }
        }
        protected override void DefineMember()
        {
            Dimension.ExtLineOffset = 0.020;
            Dimension.TextOffset = 0.02;
            Dimension.TextSize = 0.07;
            Dimension.TextFont = FontText.TextFont;
            // The dimension scale is Scale / 1000, while Scale itself is already folded into the
            // stored sizes.
            Dimension.Scale = Scale / 1000;

            Point[] Point = new Point[3];
            Point[0] = BasePoint;
            BeamBoundary = new BeamTSectionBoundary(DrawingContext, Point[0]) { h = h, hf = hf, b = b, beff = beff };

            if (BeamBoundary.checkVariable == true)
            {
                // The steel reference point is the midpoint of outline points 1 and 2, on the web
                // at the top edge, offset by d.
                Point[1] = GraphicUtilities.PointOffsetFrom2Point(BeamBoundary.PointElement[1], BeamBoundary.PointElement[2], 0.5, d);
                // The steel block is 80% of the web width and 4% of the depth, so b = 300 and h =
                // 600 give 240 by 24.
                SteelPattern = new SteelPattern(DrawingContext, Point[1]) { bs = b * 0.80, hs = h * 0.04, d = d };

                // The FRP pattern is anchored at the midpoint of the web's bottom edge, between
                // points 6 and 7.
                Point[2] = GraphicUtilities.PointOffsetFrom2Point(BeamBoundary.PointElement[6], BeamBoundary.PointElement[7], 0.5, 0.0);
                FRPPattern = new FRPSectionPattern(DrawingContext, Point[2]) { b = b, tf = tf, df = df, CheckConfiguration = CheckConfiguration };
            }
        }
        protected override void Drawing()
        {
            BeamBoundary.AddElement(Pens.PenBoundary, Brushes.BrushConcrete, Pens.PenWhite);
            if (SteelPattern != null) SteelPattern.AddElement(Pens.PenSteel, Brushes.BrushSteel);
            if (FRPPattern != null) FRPPattern.AddElement(Pens.PenFRP, Brushes.BrushFRP);
        }
        protected override void Dim()
        {
            // FRPPattern is created along with a valid outline in DefineMember, so it is read here
            // only under the same check.
            if (BeamBoundary.checkVariable == true)
            {
                Dim_Width();
                Dim_Height();
                if (FRPPattern.checkVariable == true) Dim_FRP();
            }
        }
        protected override void Text()
        {
            if (BeamBoundary.checkVariable == true)
            {
                // The title and note are both skipped while the outline is invalid. The note also
                // needs a configuration name, tf above zero and nf above zero.
                DrawingContext.DrawString("SECTION OF BEAM", FontText.TextFont, 0.090, Pens.PenTextBold.Brush,
                    GraphicUtilities.PointCopy(BasePoint, 0.55, -90), DrawingContextExtensions.VertAlignment.Top, TextAlignment.Center);
                if (FRPConfiguration != null && tf > 0 && nf > 0)
                {
                    // tf is in mm, shown as the drawings show it; "layer" is used for nf of 1 or
                    // less. Example: nf = 2, tf = 0.167 reads "02 layers x Thick. = 0.167".
                    string TextNote = $"{(nf <= 1 ? nf.ToString("00") + " layer" : nf.ToString("00") + " layers")} x Thick. = {tf}\n{FRPConfiguration}";
                    DrawingContext.DrawString(TextNote, FontText.TextFont, 0.075, Pens.PenNote.Brush,
                    GraphicUtilities.PointCopy(BasePoint, 0.7, 90), DrawingContextExtensions.VertAlignment.Top, TextAlignment.Center);
                }
            }
        }
        private void Dim_Width()
        {
            // Points 6 and 7 span the web's bottom edge, so this dimension reads b.
            DrawingContext.DrawDimensionAlign(Pens.PenDim, BeamBoundary.PointElement[6], BeamBoundary.PointElement[7], FillRule.EvenOdd, Dimension, -0.150, "");
        }
        private void Dim_Height()
        {
            // Three dimensions run along the left flange end: points 0 to 9 give hf, point 9 to
            // the bottom line gives h - hf, and the outer tier at 0.300 spans both for h. With h =
            // 600 and hf = 100 they read 100, 500 and 600.
            DrawingContext.DrawDimensionAlign(Pens.PenDim, BeamBoundary.PointElement[0], BeamBoundary.PointElement[9], FillRule.EvenOdd, Dimension, 0.150, "");
            DrawingContext.DrawDimensionAlign(Pens.PenDim, BeamBoundary.PointElement[9],
                GraphicUtilities.PointCopy(BeamBoundary.PointElement[9], -(h - hf), -90), FillRule.EvenOdd, Dimension, 0.150, "");
            DrawingContext.DrawDimensionAlign(Pens.PenDim, BeamBoundary.PointElement[0],
                GraphicUtilities.PointCopy(BeamBoundary.PointElement[9], -(h - hf), -90), FillRule.EvenOdd, Dimension, 0.300, "");
            // Two chained dimensions run along the web side, shifted out by 6% of b (18 for b =
            // 300). The first goes from the top edge to depth d, and the second from there to
            // corner 7, which is h - d.
            DrawingContext.DrawDimensionAlign(Pens.PenDim,
                GraphicUtilities.PointCopy(BeamBoundary.PointElement[1], -b * 0.06, 0.0),
                GraphicUtilities.PointCopy(GraphicUtilities.PointCopy(BeamBoundary.PointElement[1], -d, -90), -b * 0.06, 0.0),
                FillRule.EvenOdd, Dimension, 0.150, "");
            DrawingContext.DrawDimensionAlign(Pens.PenDim,
                GraphicUtilities.PointCopy(GraphicUtilities.PointCopy(BeamBoundary.PointElement[1], -d, -90), -b * 0.06, 0.0),
                GraphicUtilities.PointCopy(BeamBoundary.PointElement[7], -b * 0.06, 0.0),
                FillRule.EvenOdd, Dimension, 0.150, "");
        }
        private void Dim_FRP()
        {
            // On the right, 6% of b outside corner 6, measured from the bottom edge: one span from
            // df down to h - d, then one from h - d to the bottom, and an outer tier giving df in
            // total. For h = 600, d = 550 and df = 400 they read 350, 50 and 400.
            DrawingContext.DrawDimensionAlign(Pens.PenDim,
                GraphicUtilities.PointCopy(GraphicUtilities.PointCopy(BeamBoundary.PointElement[6], df, -90), b * 0.06, 0),
                GraphicUtilities.PointCopy(GraphicUtilities.PointCopy(BeamBoundary.PointElement[6], (h - d), -90), b * 0.06, 0),
                FillRule.EvenOdd, Dimension, -0.150, "");
            DrawingContext.DrawDimensionAlign(Pens.PenDim,
                GraphicUtilities.PointCopy(GraphicUtilities.PointCopy(BeamBoundary.PointElement[6], (h - d), -90), b * 0.06, 0),
                GraphicUtilities.PointCopy(BeamBoundary.PointElement[6], b * 0.06, 0),
                FillRule.EvenOdd, Dimension, -0.150, "");
            DrawingContext.DrawDimensionAlign(Pens.PenDim,
                GraphicUtilities.PointCopy(GraphicUtilities.PointCopy(BeamBoundary.PointElement[6], df, -90), b * 0.06, 0),
                GraphicUtilities.PointCopy(BeamBoundary.PointElement[6], b * 0.06, 0),
                FillRule.EvenOdd, Dimension, -0.300, "");
        }
    }
}

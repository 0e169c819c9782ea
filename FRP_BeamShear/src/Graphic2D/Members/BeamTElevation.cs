/*
 * Assembles the elevation view of a T-beam strengthened with inclined FRP strips. DefineMember
 * sets the dimension style and builds the beam outline. It then counts how many strips fit along
 * lf and creates one FRPElevationPattern per strip, starting at Dist0 and spaced sf apart.
 * Drawing, Dim and Text then render the outline, the strips, their width and spacing dimensions,
 * and the notes. Strips are built only when the outline is valid and nf is above zero, and the
 * later steps skip them while FRPPattern is null.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Graphic2D;
using Graphic2D.GraphicClassBase;
using FRP_BeamShear.Graphic2D.Elements;

namespace FRP_BeamShear.Graphic2D.Members
{
    public class BeamTElevation : GraphicBaseMember
    {
        #region =============== Properties ================
        private BeamTElevationBoundary _BeamBoundary; public BeamTElevationBoundary BeamBoundary { get => _BeamBoundary; private set => _BeamBoundary = value; }
        private FRPElevationPattern[] _FRPPattern; public FRPElevationPattern[] FRPPattern { get => _FRPPattern; private set => _FRPPattern = value; }

        private double _h; /*mm*/ public double h { get => _h; set { _h = value; OnPropertyChanged("h"); } }
        private double _hf; /*mm*/ public double hf { get => _hf; set { _hf = value; OnPropertyChanged("hf"); } }
        private double _lf; /*mm*/ public double lf { get => _lf; set { _lf = value; OnPropertyChanged("lf"); } }

        private double _df; /*mm*/ public double df { get => _df; set { _df = value; OnPropertyChanged("df"); } }
        private double _wf; /*mm*/ public double wf { get => _wf; set { _wf = value; OnPropertyChanged("wf"); } }
        private double _alpha; /*degree*/ public double alpha { get => _alpha; set { _alpha = value; OnPropertyChanged("alpha"); } }
        private double _sf; /*mm*/ public double sf { get => _sf; set { _sf = value; OnPropertyChanged("sf"); } }
        private string _FRPType; public string FRPType { get => _FRPType; set { _FRPType = value; OnPropertyChanged("FRPType"); } }
        private int _nf; /*layers*/ public int nf { get => _nf; set { _nf = value; OnPropertyChanged("nf"); } }
        private double _Dist0; /*mm*/ public double Dist0 { get => _Dist0; set { _Dist0 = value; OnPropertyChanged("Dist0"); } }
        #endregion
        public BeamTElevation(DrawingContext DrawingContext, Point BasePoint) : base(DrawingContext, BasePoint)
        {
        }
        protected override void NotifyPropertyChanging(string newName)
        {
            base.NotifyPropertyChanging(newName);
            if (newName == "h" || newName == "hf" || newName == "lf" || newName == "df" || newName == "wf" || newName == "sf" || newName == "alpha" || newName == "nf" || newName == "Dist0")
            {
                // Only the beam sizes decide validity; the strip settings trigger the check but do
                // not enter the product.
                if (h * hf * lf > 0) checkVariable = true;
                else checkVariable = false;
            }
        }
        protected override void DefineMember()
        {
            // The dimension style is set again on every define, with its scale at Scale / 1000.
            Dimension.ExtLineOffset = 0.020;
            Dimension.TextOffset = 0.02;
            Dimension.TextSize = 0.07;
            Dimension.TextFont = FontText.TextFont;
            Dimension.Scale = Scale / 1000;

            BeamBoundary = new BeamTElevationBoundary(DrawingContext, BasePoint) { h = h, hf = hf, lf = lf };

            if (BeamBoundary.checkVariable == true)
            {
                if (nf > 0)
                {
                    int np = 1;
                    // Horizontal width taken by one strip, the same wf / |sin alpha| as
                    // FRPElevationPattern.a.
                    double FRPM = wf / System.Math.Abs(System.Math.Sin(alpha * Math.PI / 180.0));
                    // np grows until strip np would end past lf, then steps back by one, so np
                    // counts the strips whose far end fits. With lf = 2000, Dist0 = 100, sf = 300
                    // and a strip width of 50, strip 7 ends at 1950 and strip 8 at 2250, giving np
                    // = 7. If even the first strip does not fit, np is 0 and the array is empty
                    // rather than null.
                    while (true)
                    {
                        if ((Dist0 + (np - 1) * sf + FRPM) > lf)
                        {
                            np = np - 1;
                            break;
                        }
                        np++;
                    }
                    double Dist = 0.0;
                    FRPPattern = new FRPElevationPattern[np];
                    Point[] PointFRP = new Point[np];

                    for (int i = 0; i < np; i++)
                    {
                        if (i == 0) Dist = Dist0; else Dist += sf;
                        // Each strip is placed Dist from outline point 4. Dist is also passed to
                        // the strip, so a strip that starts closer than its horizontal run is cut
                        // at the vertical line through that corner.
                        PointFRP[i] = GraphicUtilities.PointCopy(BeamBoundary.PointElement[4], Dist, 0.0);
                        FRPPattern[i] = new FRPElevationPattern(DrawingContext, PointFRP[i])
                        { n = i, Dist = Dist, df = df, wf = wf, alpha = 180.0 - alpha };
                    }
                }
            }
        }
        protected override void Drawing()
        {
            BeamBoundary.AddElement(Pens.PenBoundary, Brushes.BrushConcrete, Pens.PenWhite);
            if (FRPPattern != null)
            {
                for (int i = 0; i <= FRPPattern.GetUpperBound(0); i++) FRPPattern[i].AddElement(Pens.PenFRP, Brushes.BrushFRP);
            }
        }
        protected override void Dim()
        {
            if (FRPPattern != null) Dim_FRP();
        }
        protected override void Text()
        {
            DrawingContext.DrawString("ELEVATION OF BEAM", FontText.TextFont, 0.090, Pens.PenTextBold.Brush,
                GraphicUtilities.PointCopy(BasePoint, 0.55, -90), DrawingContextExtensions.VertAlignment.Top, TextAlignment.Center);
            // The note needs both a type name and at least one strip. nf prints with two digits,
            // so 3 shows as 03.
            if (FRPType != null && nf > 0)
                DrawingContext.DrawString($"Number of FRP strips: {nf.ToString("00")}\n{FRPType}",
                FontText.TextFont, 0.075, Pens.PenNote.Brush,
                GraphicUtilities.PointCopy(BasePoint, 0.7, 90), DrawingContextExtensions.VertAlignment.Top, TextAlignment.Center);
        }
        private void Dim_FRP()
        {
            for (int i = 0; i <= FRPPattern.GetUpperBound(0); i++)
            {
                if (FRPPattern[i].checkVariable == true)
                {
                    // The width dimension starts at corner 0 of the strip and runs wf along alpha
                    // - 90, across the strip.
                    DrawingContext.DrawDimensionAlign(Pens.PenDim, FRPPattern[i].PointElement[0],
                    GraphicUtilities.PointCopy(FRPPattern[i].PointElement[0], wf, alpha - 90), FillRule.EvenOdd, Dimension, -0.100, "");
                    // Spacing dimensions join the midpoints of the edges between corners 0 and 3
                    // of neighbouring strips. All strips share the same a, so this distance is sf.
                    // The last strip has no neighbour, so it gets no spacing dimension.
                    if (i < FRPPattern.GetUpperBound(0))
                        DrawingContext.DrawDimensionAlign(Pens.PenDim,
                    GraphicUtilities.PointOffsetFrom2Point(FRPPattern[i].PointElement[0], FRPPattern[i].PointElement[3], 0.5, 0.0),
                    GraphicUtilities.PointOffsetFrom2Point(FRPPattern[i + 1].PointElement[0], FRPPattern[i + 1].PointElement[3], 0.5, 0.0),
                    FillRule.EvenOdd, Dimension, 0.150, "");
                }
            }
        }
    }
}

/*
 * Draws one inclined FRP strip of width wf in elevation as a closed four-sided outline, hatched at
 * alpha degrees. The strip starts at the base point and rises to the left by df, and the setters
 * of dfv, h and d keep df equal to dfv + (h - d). The computed a and b give the strip's horizontal
 * width and horizontal run. When Dist is less than b, a vertical edge at Dist to the left of the
 * base cuts the strip off short of its full height.
 */
using ExportDrawingDxf.DrawingClassBase;
using netDxf;
using netDxf.Entities;
using System;
using System.Collections.Generic;
using static ExportDrawingDxf.DrawingUtilities;

namespace FRP_BeamShear.ExportDrawing.Elements
{
    public class FRPLaminateElevationPattern : DrawingBaseElement
    {
        private double _n;
        private double _dfv;
        private double _df;
        private double _h;
        private double _d;
        private double _wf;
        private double _alpha;
        private double _Dist;
        private double _a;
        private double _b;



        public FRPLaminateElevationPattern(DxfDocument DxfDrawing, Point BasePoint) : base(DxfDrawing, BasePoint)
        {}

        protected override void DefinePoint()
        {
            // Worked case with alpha = 45, wf = 0.1 and df = 0.5: a = 0.141 and b = 0.5. Dist =
            // 0.3 then gives the points (X, Y), (X-0.3, Y+0.3), (X-0.3, Y+0.441) and (X+0.141, Y),
            // and the top edge is parallel to the bottom one.
            double[,] points = new double[2,4];
            //define point
            if (Dist < b)
            {
                // wfv is the vertical width of the inclined strip, wf / |cos alpha|. It puts the
                // upper corner of the vertical cut directly above the lower one.
                double wfv = wf / Math.Abs(Math.Cos(alpha * Math.PI / 180));
                points[0, 0] = BasePoint.Position.X;
                points[1, 0] = BasePoint.Position.Y;
                points[0, 1] = BasePoint.Position.X - Dist;
                points[1, 1] = BasePoint.Position.Y + Dist * Math.Abs(Math.Tan(alpha * Math.PI / 180));
                points[0, 2] = BasePoint.Position.X - Dist;
                points[1, 2] = BasePoint.Position.Y + Dist * Math.Abs(Math.Tan(alpha * Math.PI / 180)) + wfv;
                points[0, 3] = BasePoint.Position.X + a;
                points[1, 3] = BasePoint.Position.Y;
            }
            else
            {
                // For the full-length strip the outline is a parallelogram: its lower edge climbs
                // from the base to height df over the run b, and its other two corners sit a
                // further a to the right.
                points[0, 0] = BasePoint.Position.X;
                points[1, 0] = BasePoint.Position.Y;
                points[0, 1] = BasePoint.Position.X - b;
                points[1, 1] = BasePoint.Position.Y + df;
                points[0, 2] = BasePoint.Position.X - b + a;
                points[1, 2] = BasePoint.Position.Y + df;
                points[0, 3] = BasePoint.Position.X + a;
                points[1, 3] = BasePoint.Position.Y;
            }
            //output
            PointElement = SetUpPoint(points);
        }
        protected override void Drawing()
        {
            //Drawing Polyline
            EntityElement = new LwPolyline[1];
            EntityElement[0] = new LwPolyline();
            EntityElement[0] = LwPolylineDrawing(PointElement, true);
            EntityElement[0].Layer = ElementLayer;
            DxfDrawing.AddEntity(EntityElement[0]);
        }
        protected override void Hatch()
        {
            List<HatchBoundaryPath> Hatchspline = new List<HatchBoundaryPath>();
            // Each outline polyline becomes its own boundary path of a single hatch entity.
            for (int i = 0; i <= EntityElement.GetUpperBound(0); i++)
                Hatchspline.Add(new HatchBoundaryPath(new List<EntityObject> { EntityElement[i] }));
            Hatch StirrupHspline = new Hatch(HatchType, Hatchspline, true)
            {
                Layer = HatchLayer
            };
            // The pattern angle uses alpha as given, while the geometry uses the absolute values
            // of its sine, cosine and tangent.
            StirrupHspline.Pattern.Angle = alpha;
            DxfDrawing.AddEntity(StirrupHspline);
        }

        #region Drawing Boundary
        #region Variable
        #region 入力関連
        public double n
        {
            get { return _n; }
            set
            {
                _n = value;
                OnPropertyChanged("n");
            }
        }

        public double dfv
        {
            get { return _dfv; }
            set
            {
                _dfv = value;
                // Each of dfv, h and d recomputes df when set, so df is current after any order of
                // assignment.
                dfCalculation();
                OnPropertyChanged("dfv");
            }
        }

        public double df
        {
            get { return _df; }
            private set
            {
                _df = value;
                OnPropertyChanged("df");
            }
        }

        public double h
        {
            get { return _h; }
            set
            {
                _h = value;
                dfCalculation();
                OnPropertyChanged("h");
            }
        }
        public double d
        {
            get { return _d; }
            set
            {
                _d = value;
                dfCalculation();
                OnPropertyChanged("d");
            }
        }
        public double wf
        {
            get { return _wf; }
            set
            {
                _wf = value;
                OnPropertyChanged("wf");
            }
        }
        public double alpha
        {
            get { return _alpha; }
            set
            {
                _alpha = value;
                OnPropertyChanged("alpha");
            }
        }
        public double Dist
        {
            get { return _Dist; }
            set
            {
                _Dist = value;
            }
        }
        #endregion
        #region 計算関連
        public double a
        {
            get {
                // alpha is in degrees, and a = wf / |sin alpha| is the horizontal width of the
                // strip, recomputed on every read.
                return _a = wf / Math.Abs(Math.Sin(alpha * Math.PI / 180));
            }
        }
        public double b
        {
            get
            {
                // b = df / |tan alpha| is the horizontal run needed to climb df. With df = 0.5 and
                // alpha = 60 it is 0.289.
                return _b = df / Math.Abs(Math.Tan(alpha * Math.PI / 180));
            }
        }
        #endregion
        protected override bool CheckVariable()
        {
            // Including alpha in the product rejects alpha = 0, where a and b would divide by sin
            // 0 and tan 0.
            if (df * wf * alpha != 0)
                return true;
            else
                return false;
        }
        #endregion
        #region Function 
        private void dfCalculation()
        {
            // For example, dfv = 0.4, h = 0.6 and d = 0.55 give df = 0.45.
            df = dfv + (h - d);
        }
        #endregion
        #endregion
    }
}

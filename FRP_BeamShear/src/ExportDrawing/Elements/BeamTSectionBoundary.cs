/*
 * Builds the outline of a T-beam cross-section around a base point at the bottom centre of the
 * web: a web b wide and a flange beff wide and hf thick on top, with a total height of h. Setting
 * b also sets beff to b + 0.8, so the flange overhangs the web by 0.4 on each side. DefinePoint
 * lays out ten points, and Drawing splits them into two open polylines plus a break line at each
 * flange tip.
 */
using ExportDrawingDxf.DrawingClassBase;
using netDxf;
using netDxf.Entities;
using static ExportDrawingDxf.DrawingUtilities;

namespace FRP_BeamShear.ExportDrawing.Elements
{
    public class BeamTSectionBoundary : DrawingBaseElement
    {
        private double _h;
        private double _b;
        private double _hf;

        private double _beff;





        public BeamTSectionBoundary(DxfDocument DxfDrawing, Point BasePoint) : base(DxfDrawing, BasePoint)
        {}

        protected override void DefinePoint()
        {          
            // hw is the web height below the flange, which is the Y level of the flange underside.
            // For example, h = 0.6 and hf = 0.12 give hw = 0.48.
            double hw = h - hf;
            // Points run clockwise from the flange's top-left tip: 0 to 3 along the top edge, 4
            // and 5 under the right overhang, 6 and 7 at the web bottom, and 8 and 9 under the
            // left overhang.
            double[,] points = new double[2,10];
            //A
            points[0, 0] = BasePoint.Position.X - beff / 2;
            points[1, 0] = BasePoint.Position.Y + h;
            //B
            points[0, 1] = BasePoint.Position.X - b / 2;
            points[1, 1] = BasePoint.Position.Y + h;
            points[0, 2] = BasePoint.Position.X + b / 2;
            points[1, 2] = BasePoint.Position.Y + h;
            //C
            points[0, 3] = BasePoint.Position.X + beff / 2;
            points[1, 3] = BasePoint.Position.Y + h;
            points[0, 4] = BasePoint.Position.X + beff / 2;
            points[1, 4] = BasePoint.Position.Y + hw;
            points[0, 5] = BasePoint.Position.X + b / 2;
            points[1, 5] = BasePoint.Position.Y + hw;
            points[0, 6] = BasePoint.Position.X + b / 2;
            points[1, 6] = BasePoint.Position.Y + 0;
            //D
            points[0, 7] = BasePoint.Position.X - b / 2;
            points[1, 7] = BasePoint.Position.Y + 0;
            points[0, 8] = BasePoint.Position.X - b / 2;
            points[1, 8] = BasePoint.Position.Y + hw;
            //E
            points[0, 9] = BasePoint.Position.X - beff / 2;
            points[1, 9] = BasePoint.Position.Y + hw;
            //output
            PointElement = SetUpPoint(points);
        }
        protected override void Drawing()
        {
            Point[][] vertices;
            EntityElement = new LwPolyline[4];

            //A,B part
            vertices = new Point[2][];
            // The outline is split at the flange tips. This polyline covers the top edge, the next
            // one runs from 4 to 9, and the gaps 3 to 4 and 9 to 0 are filled by break lines
            // instead of plain edges.
            vertices[0] = new Point[] { PointElement[0], PointElement[1], PointElement[2], PointElement[3] };
            EntityElement[0] = new LwPolyline();
            EntityElement[0] = LwPolylineDrawing(vertices[0], false);
            EntityElement[0].Layer = ElementLayer;
            DxfDrawing.AddEntity(EntityElement[0]);
            //other part
            vertices[1] = new Point[] { PointElement[4], PointElement[5], PointElement[6], PointElement[7], PointElement[8], PointElement[9] };
            EntityElement[1] = new LwPolyline();
            EntityElement[1] = LwPolylineDrawing(vertices[1], false);
            EntityElement[1].Layer = ElementLayer;
            DxfDrawing.AddEntity(EntityElement[1]);

            // Break-line sizes follow the flange thickness, so hf = 0.12 gives the arguments 0.06
            // and 0.012.
            EntityElement[2] = BreakLine(PointElement[0], PointElement[9], hf / 2, hf / 10);
            EntityElement[2].Layer = ElementLayerSub;
            DxfDrawing.AddEntity(EntityElement[2]);
            EntityElement[3] = BreakLine(PointElement[3], PointElement[4], hf / 2, hf / 10);
            EntityElement[3].Layer = ElementLayerSub;
            DxfDrawing.AddEntity(EntityElement[3]);
        }
        /// <summary>
        /// Overridden to do nothing, so no hatch is produced for this outline.
        /// </summary>
        protected override void Hatch()
        { }

        #region Drawing Boundary
        #region Variable
        #region 入力関連
        public double h
        {
            get { return _h; }
            set
            {
                _h = value;
                OnPropertyChanged("h");
            }
        }

        public double b
        {
            get { return _b; }
            set
            {
                _b = value;
                // beff has a private setter and is set only here, so assigning b is the only way
                // to change it. For example, b = 0.3 gives beff = 1.1.
                beff = b + 0.8;
                OnPropertyChanged("b");
            }
        }

        public double hf
        {
            get { return _hf; }
            set
            {
                _hf = value;
                OnPropertyChanged("hf");
            }
        }

        public double beff
        {
            get { return _beff; }
            private set
            {
                _beff = value;
                OnPropertyChanged("beff");
            }
        }
        #endregion

        protected override bool CheckVariable()
        {
            if (h * b * hf != 0)
                return true;
            else
                return false;
        }
        #endregion
        #endregion
    }
}

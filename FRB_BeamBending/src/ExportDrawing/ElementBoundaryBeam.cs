/*
 * Builds the DXF outline of a beam cross-section around a base point at the middle of its bottom
 * edge. The base class draws a plain rectangle, and the subclass draws a T-section with a flange.
 * Each class fills the point, drawing and hatch overrides of DrawingBaseElement. DefinePoint turns
 * corner coordinates into points through DrawingUtilities.SetUpPoint. Drawing builds polylines
 * from those points, sets their layer and adds them to the shared DxfDocument. Drawing reads the
 * points that DefinePoint stored, so DefinePoint has to run first.
 */
using netDxf;
using netDxf.Entities;


namespace FRB_BeamBending.ExportDrawing
{
    public class ElementBoundaryBeam : DrawingBaseElement
    {
        #region Private field
        private double _h;
        private double _b;
        private LwPolyline _lwpElement;
        #endregion

        public ElementBoundaryBeam(DxfDocument DxfDrawing) : base(DxfDrawing)
        {
            
        }

        #region Method

        protected override void DefinePoint()
        {
            // Row 0 holds X and row 1 holds Y for four corners, traced bottom-left, top-left,
            // top-right, bottom-right. With the base point at (0,0), b = 300 and h = 500, the
            // corners are (-150,0), (-150,500), (150,500) and (150,0).
            double[,] XYval = new double[2, 4];
            XYval[0, 0] = BasePoint.Position.X - b / 2;
            XYval[1, 0] = BasePoint.Position.Y - 0;

            XYval[0, 1] = BasePoint.Position.X - b / 2;
            XYval[1, 1] = BasePoint.Position.Y + h;

            XYval[0, 2] = BasePoint.Position.X + b / 2;
            XYval[1, 2] = BasePoint.Position.Y + h;

            XYval[0, 3] = BasePoint.Position.X + b / 2;
            XYval[1, 3] = BasePoint.Position.Y - 0;

            this.PointElement = DrawingUtilities.SetUpPoint(XYval);
        }

        protected override void Drawing()
        {
            // Long polyline
            this.lwpElement = new LwPolyline();
            // Builds the section outline from the four corners stored in PointElement, with the
            // flag set to true.
            this.lwpElement = DrawingUtilities.LwPolylineDrawing(PointElement, true);
            lwpElement.Layer = this.ElementLayer;
            DxfDrawing.AddEntity(this.lwpElement);
        }

        /// <summary>
        /// The rectangular section gets no hatch, so this override adds nothing to the drawing.
        /// </summary>
        protected override void Hatch()
        {
            
        }

        #endregion


        #region Properties

        /// <summary>
        /// Overall section height, measured upward from the base point's Y.
        /// </summary>
        public double h
        {
            get { return _h; }
            set { _h = value; }
        }

        /// <summary>
        /// Web width, centred on the base point's X.
        /// </summary>
        public double b
        {
            get { return _b; }
            set { _b = value; }
        }

        /// <summary>
        /// The setter is protected so that ElementBoundaryBeamT can store its top-edge polyline
        /// here.
        /// </summary>
        public LwPolyline lwpElement
        {
            get { return _lwpElement; }
            protected set { _lwpElement = value; }
        }
        #endregion

    }

    /// <summary>
    /// T-section made of a web of width b and a flange of width beff and thickness hf across the
    /// top, with total height h.
    /// </summary>
    class ElementBoundaryBeamT : ElementBoundaryBeam
    {

        #region Private field

        // base member
        private double _hf;
        private double _beff;

        // member
        private Point[] _PointElemnetSub;
        private LwPolyline _lwpElement1; //top
        private LwPolyline _lwpElement2; //break left
        private LwPolyline _lwpElement3; //break right

        #endregion

        public ElementBoundaryBeamT(DxfDocument DxfDrawing)
            : base(DxfDrawing)
        {
            
        }

        #region Method

        protected override void DefinePoint()
        {
            // Leaves the base rectangle in PointElement, while the T outline itself goes to
            // PointElemnetSub.
            base.DefinePoint();

            // member
            double hw = h - hf;

            // Ten points are traced. Points 0 to 3 run along the top edge at y = h from -beff/2 to
            // +beff/2. Points 4 to 9 start at the right flange end and follow the flange underside
            // at y = hw, go down the web, across the bottom, and back up to the left flange end.
            // For h = 500, hf = 100, b = 300 and beff = 1000 at (0,0), hw = 400, point 4 is
            // (500,400), point 6 is (150,0) and point 9 is (-500,400).
            double[,] XYval = new double[2, 10];
            XYval[0, 0] = BasePoint.Position.X - beff / 2;
            XYval[1, 0] = BasePoint.Position.Y + h;

            XYval[0, 1] = BasePoint.Position.X - b / 2;
            XYval[1, 1] = BasePoint.Position.Y + h;

            XYval[0, 2] = BasePoint.Position.X + b / 2;
            XYval[1, 2] = BasePoint.Position.Y + h;

            XYval[0, 3] = BasePoint.Position.X + beff / 2;
            XYval[1, 3] = BasePoint.Position.Y + h;

            XYval[0, 4] = BasePoint.Position.X + beff / 2;
            XYval[1, 4] = BasePoint.Position.Y + hw;

            XYval[0, 5] = BasePoint.Position.X + b / 2;
            XYval[1, 5] = BasePoint.Position.Y + hw;

            XYval[0, 6] = BasePoint.Position.X + b / 2;
            XYval[1, 6] = BasePoint.Position.Y - 0;

            XYval[0, 7] = BasePoint.Position.X - b / 2;
            XYval[1, 7] = BasePoint.Position.Y - 0;

            XYval[0, 8] = BasePoint.Position.X - b / 2;
            XYval[1, 8] = BasePoint.Position.Y + hw;

            XYval[0, 9] = BasePoint.Position.X - beff / 2;
            XYval[1, 9] = BasePoint.Position.Y + hw;

            this.PointElemnetSub = DrawingUtilities.SetUpPoint(XYval);
        }

        protected override void Drawing()
        {
            // Long Polyline  
            Point[] Point1 = new Point[4] {PointElemnetSub[0],PointElemnetSub[1],PointElemnetSub[2],
                                           PointElemnetSub[3]};
            this.lwpElement = new LwPolyline();
            // Open polyline along the top edge, through points 0 to 3.
            this.lwpElement = DrawingUtilities.LwPolylineDrawing(Point1, false);
            lwpElement.Layer = this.ElementLayer;
            DxfDrawing.AddEntity(this.lwpElement);

            Point[] Point2 = new Point[6] {PointElemnetSub[4],PointElemnetSub[5],PointElemnetSub[6],
                                           PointElemnetSub[7],PointElemnetSub[8],PointElemnetSub[9]};
            this.lwpElement1 = new LwPolyline();
            // Open polyline for the flange undersides and the web, through points 4 to 9. The
            // flange ends, between points 0 and 9 and between points 3 and 4, are left for the
            // break lines.
            this.lwpElement1 = DrawingUtilities.LwPolylineDrawing(Point2, false);
            lwpElement1.Layer = this.ElementLayer;
            DxfDrawing.AddEntity(this.lwpElement1);

            // Break Line
            this.lwpElement2 = DrawingUtilities.BreakLine(PointElemnetSub[0], PointElemnetSub[9], hf / 2, hf / 10);
            lwpElement2.Layer = this.ElementLayerSub;
            DxfDrawing.AddEntity(this.lwpElement2);

            // Same break line for the right flange end, from point 3 down to point 4.
            this.lwpElement3 = DrawingUtilities.BreakLine(PointElemnetSub[3], PointElemnetSub[4], hf / 2, hf / 10);
            lwpElement3.Layer = this.ElementLayerSub;
            DxfDrawing.AddEntity(this.lwpElement3);
        }

        protected override void Hatch()
        {
            // member
            double hw = h - hf;

            // Rebuilds the same ten points as DefinePoint and stores them in PointElement,
            // replacing the rectangle that base.DefinePoint put there. No hatch entity is added.
            double[,] XYval = new double[2, 10];
            XYval[0, 0] = BasePoint.Position.X - beff / 2;
            XYval[1, 0] = BasePoint.Position.Y + h;

            XYval[0, 1] = BasePoint.Position.X - b / 2;
            XYval[1, 1] = BasePoint.Position.Y + h;

            XYval[0, 2] = BasePoint.Position.X + b / 2;
            XYval[1, 2] = BasePoint.Position.Y + h;

            XYval[0, 3] = BasePoint.Position.X + beff / 2;
            XYval[1, 3] = BasePoint.Position.Y + h;

            XYval[0, 4] = BasePoint.Position.X + beff / 2;
            XYval[1, 4] = BasePoint.Position.Y + hw;

            XYval[0, 5] = BasePoint.Position.X + b / 2;
            XYval[1, 5] = BasePoint.Position.Y + hw;

            XYval[0, 6] = BasePoint.Position.X + b / 2;
            XYval[1, 6] = BasePoint.Position.Y - 0;

            XYval[0, 7] = BasePoint.Position.X - b / 2;
            XYval[1, 7] = BasePoint.Position.Y - 0;

            XYval[0, 8] = BasePoint.Position.X - b / 2;
            XYval[1, 8] = BasePoint.Position.Y + hw;

            XYval[0, 9] = BasePoint.Position.X - beff / 2;
            XYval[1, 9] = BasePoint.Position.Y + hw;

            PointElement = DrawingUtilities.SetUpPoint(XYval);
        }

        #endregion


        #region Properties

        /// <summary>
        /// Flange thickness; the flange underside sits at h - hf.
        /// </summary>
        public double hf
        {
            get { return _hf; }
            set { _hf = value; }
        }

        /// <summary>
        /// Flange width, centred on the base point's X and used by points 0, 3, 4 and 9.
        /// </summary>
        public double beff
        {
            get { return _beff; }
            set { _beff = value; }
        }

        public Point[] PointElemnetSub
        {
            get { return _PointElemnetSub; }
            private set { _PointElemnetSub = value; }
        }

        public LwPolyline lwpElement1
        {
            get { return _lwpElement1; }
            private set { _lwpElement1 = value; }
        }

        public LwPolyline lwpElement2
        {
            get { return _lwpElement2; }
            private set { _lwpElement2 = value; }
        }

        public LwPolyline lwpElement3
        {
            get { return _lwpElement3; }
            private set { _lwpElement3 = value; }
        }

        #endregion

    }
}

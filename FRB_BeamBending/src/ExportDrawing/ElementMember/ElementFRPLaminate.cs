/*
 * Draws an FRP laminate strip as a rectangle wf wide and tf thick, centred on the base point's X
 * with its top edge on the base point. DefinePoint stores the four corners, and Drawing turns them
 * into a polyline on ElementLayer. Hatch then fills that polyline on HatchLayer, so Drawing must
 * run before Hatch.
 */
using System.Collections.Generic;

using netDxf;
using netDxf.Entities;

namespace FRB_BeamBending.ExportDrawing.ElementMember
{
    public class ElementFRPLaminate : DrawingBaseElement
    {
        #region Private field

        private double _tf;
        private double _wf;

        private LwPolyline _lwpElement;

        #endregion
        public ElementFRPLaminate(DxfDocument DxfDrawing)
            : base(DxfDrawing)
        {
        }

        #region Method

        protected override void DefinePoint()
        {
            // Corners run bottom-left, top-left, top-right, bottom-right, all at or below the base
            // point's Y. For wf = 200 and tf = 2 at (0,0), they are (-100,-2), (-100,0), (100,0)
            // and (100,-2).
            double[,] XYval = new double[2, 4];
            XYval[0, 0] = BasePoint.Position.X - wf / 2;
            XYval[1, 0] = BasePoint.Position.Y - tf;

            XYval[0, 1] = BasePoint.Position.X - wf / 2;
            XYval[1, 1] = BasePoint.Position.Y - 0;

            XYval[0, 2] = BasePoint.Position.X + wf / 2;
            XYval[1, 2] = BasePoint.Position.Y - 0;

            XYval[0, 3] = BasePoint.Position.X + wf / 2;
            XYval[1, 3] = BasePoint.Position.Y - tf;

            this.PointElement = DrawingUtilities.SetUpPoint(XYval);
        }

        protected override void Drawing()
        {
            // Long polyline
            this.lwpElement = new LwPolyline();
            this.lwpElement = DrawingUtilities.LwPolylineDrawing(PointElement, true);
            lwpElement.Layer = this.ElementLayer;
            DxfDrawing.AddEntity(this.lwpElement);
        }

        protected override void Hatch()
        {
            List<HatchBoundaryPath> BoundaryPathSteel = new List<HatchBoundaryPath>();

            BoundaryPathSteel.Add
                (
                new HatchBoundaryPath(new List<EntityObject>() { this.lwpElement })
                );

            Hatch Hatch = new Hatch(HatchType, BoundaryPathSteel, true);
            Hatch.Layer = HatchLayer;
            DxfDrawing.AddEntity(Hatch);
        }

        #endregion


        #region Properties
        public double tf
        {
            get { return _tf; }
            set { _tf = value; }
        }

        public double wf
        {
            get { return _wf; }
            set { _wf = value; }
        }

        public LwPolyline lwpElement
        {
            get { return _lwpElement; }
            private set { _lwpElement = value; }
        }

        #endregion
    }
}

/*
 * Draws the tension steel band of a beam section as a thin hatched rectangle centred on BasePoint.
 * DefinePoint computes the four corners, Drawing adds them as a closed polyline, and Hatch fills
 * that polyline. Hatch therefore relies on Drawing having stored EntityElement[0]. CheckVariable
 * accepts the element only when b is non-zero.
 */
using System.Collections.Generic;
using netDxf;
using netDxf.Entities;
using ExportDrawingDxf.DrawingClassBase;
using ExportDrawingDxf;

namespace FRP_BeamShear.ExportDrawing.Elements
{
    public class TensionSteelPattern: DrawingBaseElement
    {

        /// <summary>
        /// Constructor
        /// </summary>
        public TensionSteelPattern(
            DxfDocument DxfDrawing,
            netDxf.Entities.Point BasePoint) : base(DxfDrawing, BasePoint)
        {
        }



        #region ENG: PUBLIC VARIABLE // VIE: BIẾN TOÀN CỤC
        /****************** ENGLISH ******************/
        // This code added to correctly implement the public property.
        private double _b;
        public double b
        {
            get
            {
                return _b;
            }
            set
            {
                _b = value;
                this.OnPropertyChanged("b");
            }
        }
        #endregion


        #region ENG: PROCESS // VIE: QUÁ TRÌNH
        /****************** ENGLISH ******************/
        protected override void DefinePoint()
        {
            // The band is 0.1 narrower than b and 0.02 tall. For example, b = 0.3 gives Bla = 0.2,
            // with corners from X - 0.1 to X + 0.1 and from Y - 0.01 to Y + 0.01. A b below 0.1
            // makes Bla negative, which swaps the left and right corners.
            double Bla = b - 0.1;
            double[,] pII = new double[2, 4];
            /// First point (I)
            pII[0, 0] = BasePoint.Position.X - Bla / 2;
            pII[1, 0] = BasePoint.Position.Y - 0.01;
            /// Second point (II)
            pII[0, 1] = BasePoint.Position.X - Bla / 2;
            pII[1, 1] = BasePoint.Position.Y + 0.01;
            /// Second point (III)
            pII[0, 2] = BasePoint.Position.X + Bla / 2;
            pII[1, 2] = BasePoint.Position.Y + 0.01;
            /// Second point (IV)
            pII[0, 3] = BasePoint.Position.X + Bla / 2;
            pII[1, 3] = BasePoint.Position.Y - 0.01;
            /// Return
            PointElement = DrawingUtilities.SetUpPoint(pII);
        }


        protected override void Drawing()
        {
            EntityObject[] entity = new LwPolyline[1];
            EntityElement = entity;
            /// Drawing
            EntityElement[0] = new LwPolyline();
            // The polyline is closed so it can serve as the hatch boundary.
            EntityElement[0] = DrawingUtilities.LwPolylineDrawing(PointElement, true);
            /// Property
            EntityElement[0].Layer = ElementLayer;
            /// Add entity
            DxfDrawing.AddEntity(EntityElement[0]);
        }


        protected override void Hatch()
        {
            List<HatchBoundaryPath> listHatch = new List<HatchBoundaryPath>();
            // The single boundary path is the polyline stored by Drawing, while the pattern and
            // layer come from the base element's HatchType and HatchLayer.
            listHatch.Add(new HatchBoundaryPath(new List<EntityObject>() { EntityElement[0] }));
            var hatch = new Hatch(HatchType, listHatch, true);
            /// Property
            hatch.Layer = HatchLayer;
            DxfDrawing.AddEntity(hatch);
        }


        protected override bool CheckVariable()
        {
            // Only b = 0 is rejected; negative or very small widths pass.
            if (b != 0)
                return true;
            else
                return false;
        }
        #endregion
    }
}

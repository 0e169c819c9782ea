/*
 * Builds a slab strip outline in elevation: a rectangle l long and hf deep, hanging below
 * BasePoint. It is drawn as an open polyline on the element layer. DefinePoint fills PointElement,
 * which Drawing then reads, while hatching and the variable check fall through to the base class.
 */
using netDxf;
using netDxf.Entities;
using ExportDrawingDxf.DrawingClassBase;
using ExportDrawingDxf;

namespace FRP_BeamShear.ExportDrawing.Elements
{
    public class SlabElevationBoundary : DrawingBaseElement
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SlabElevationBoundary(
            DxfDocument DxfDrawing,
            netDxf.Entities.Point BasePoint) : base(DxfDrawing, BasePoint)
        {
        }



        #region ENG: PUBLIC VARIABLE // VIE: BIẾN TOÀN CỤC
        /****************** ENGLISH ******************/
        // This code added to correctly implement the public property.
        private double _hf;
        public double hf
        {
            get
            {
                return _hf;
            }
            set
            {
                _hf = value;
                // Every dimension setter raises a change notification carrying the property's
                // name.
                this.OnPropertyChanged("hf");
            }
        }


        /****************** TIẾNG VIỆT ******************/
        // This code added to correctly implement the public property.
        private double _l;
        public double l
        {
            get
            {
                return _l;
            }
            set
            {
                _l = value;
                this.OnPropertyChanged("l");
            }
        }
        #endregion


        #region ENG: PROCESS // VIE: QUÁ TRÌNH
        /****************** ENGLISH ******************/
        protected override void DefinePoint()
        {
            double[,] pII = new double[2, 4];
            /// First point (IV)
            pII[0, 0] = BasePoint.Position.X + l;
            pII[1, 0] = BasePoint.Position.Y - hf;
            /// Second point (III)
            pII[0, 1] = BasePoint.Position.X + 0;
            pII[1, 1] = BasePoint.Position.Y - hf;
            /// Second point (II)
            pII[0, 2] = BasePoint.Position.X + 0;
            pII[1, 2] = BasePoint.Position.Y - 0;
            /// Second point (I)
            pII[0, 3] = BasePoint.Position.X + l;
            pII[1, 3] = BasePoint.Position.Y - 0;
            /// Return
            PointElement = DrawingUtilities.SetUpPoint(pII);
        }


        protected override void Drawing()
        {
            // The one-slot LwPolyline[] is held through an EntityObject[] reference by array
            // covariance, so only polylines can be stored in it.
            EntityObject[] entity = new LwPolyline[1];
            EntityElement = entity;
            /// Drawing
            EntityElement[0] = new LwPolyline();
            EntityElement[0] = DrawingUtilities.LwPolylineDrawing(PointElement, false);
            /// Property
            EntityElement[0].Layer = ElementLayer;
            /// Add entity
            DxfDrawing.AddEntity(EntityElement[0]);
        }


        protected override void Hatch()
        {
            base.Hatch();
        }


        protected override bool CheckVariable()
        {
            return base.CheckVariable();
        }
        #endregion
    }
}

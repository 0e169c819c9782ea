/*
 * Draws one steel bar in cross-section as a circle of diameter Dia centred on the base point, then
 * hatches it on HatchLayer using that circle as the boundary.
 */
using System.Collections.Generic;

using netDxf;
using netDxf.Entities;

namespace FRB_BeamBending.ExportDrawing
{
    public class ElementSteelBarSection : DrawingBaseElement
    {
        #region Private field

        private double _Dia;
        private Circle _SteelBar;

        #endregion


        public ElementSteelBarSection(DxfDocument DxfDrawing) : base(DxfDrawing)
	    {

        }

        #region Method

        /// <summary>
        /// A circle needs only its centre, which is the base point, so no points are set up.
        /// </summary>
        protected override void DefinePoint()
        {

        }

        protected override void Drawing()
        {
            // Radius is half the diameter; for example, Dia = 20 gives a radius of 10.
            SteelBar = new Circle(DrawingUtilities.Point3DToVector3D(BasePoint), Dia / 2);
            SteelBar.Layer = ElementLayer;
            DxfDrawing.AddEntity(SteelBar);
        }

        protected override void Hatch()
        {
            // Reads SteelBar, which only Drawing sets, so Drawing must run before this.
            List<HatchBoundaryPath> BoundaryPathSteel = new List<HatchBoundaryPath>();

            BoundaryPathSteel.Add
                (
                new HatchBoundaryPath(new List<EntityObject>() { SteelBar })
                );

            Hatch Hatch = new Hatch(HatchType, BoundaryPathSteel, true);
            Hatch.Layer = HatchLayer;
            DxfDrawing.AddEntity(Hatch);
        }

        #endregion


        #region Properties

        public double Dia
        {
            get { return _Dia; }
            set { _Dia = value; }
        }

        public Circle SteelBar
        {
            get { return _SteelBar; }
            private set { _SteelBar = value; }
        }

        #endregion
    }
}

/*
 * Draws a beam seen in elevation as an open rectangle of length l and depth h that hangs down and
 * to the right of the base point, with a break line closing the far end. DefinePoint fills
 * PointElement and Drawing reads it, so the points have to be defined before drawing.
 */
using ExportDrawingDxf.DrawingClassBase;
using netDxf;
using netDxf.Entities;
using static ExportDrawingDxf.DrawingUtilities;

namespace FRP_BeamShear.ExportDrawing.Elements
{
	public class BeamTElevationBoundary : DrawingBaseElement
	{
		private double _h;

		private double _l;



		public BeamTElevationBoundary(DxfDocument DxfDrawing, Point BasePoint) : base(DxfDrawing, BasePoint)
		{ }

		protected override void DefinePoint()
		{
			// Column j holds point j, with row 0 for X and row 1 for Y. With l = 4 and h = 0.6 the
			// points run (X+4, Y-0.6), (X, Y-0.6), (X, Y), (X+4, Y).
			double[,] points = new double[2, 4];
			//A
			points[0, 0] = BasePoint.Position.X + l;
			points[1, 0] = BasePoint.Position.Y - h;
			//B
			points[0, 1] = BasePoint.Position.X + 0;
			points[1, 1] = BasePoint.Position.Y - h;
			points[0, 2] = BasePoint.Position.X + 0;
			points[1, 2] = BasePoint.Position.Y - 0;
			points[0, 3] = BasePoint.Position.X + l;
			points[1, 3] = BasePoint.Position.Y - 0;
			//output
			PointElement = SetUpPoint(points);
		}
		protected override void Drawing()
		{
			EntityElement = new LwPolyline[2];

			EntityElement[0] = new LwPolyline();
			EntityElement[0] = LwPolylineDrawing(PointElement, false);
			EntityElement[0].Layer = ElementLayer;
			DxfDrawing.AddEntity(EntityElement[0]);

			// The right end is not part of the polyline. It is drawn between the bottom-right and
			// top-right points as a break line whose two size arguments scale with h.
			EntityElement[1] = BreakLine(PointElement[0], PointElement[3], h / 10, h / 20);
			EntityElement[1].Layer = ElementLayerSub;
			DxfDrawing.AddEntity(EntityElement[1]);
		}
		protected override void Hatch()
		{
			base.Hatch();
		}

		#region Drawing for Boundary
		#region Variable
		#region 構件との長さ関連
		public double h
		{
			get { return _h; }
			set
			{
				_h = value;
				OnPropertyChanged("h");
			}
		}

		public double l
		{
			get { return _l; }
			set
			{
				_l = value;
				OnPropertyChanged("l");
			}
		}
		#endregion


		protected override bool CheckVariable()
		{
			// A zero in either dimension makes the product zero and fails the check.
			if (h * l != 0)
				return true;
			else
				return false;
		}
		#endregion
		#endregion
	}
}

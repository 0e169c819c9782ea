/*
 * Draws the upper end of a column in elevation as a strip h/2 wide, rising from 0.5 below the base
 * point to h above it. Its top edge and right side are solid lines, while its left side and bottom
 * are break lines that meet at the bottom-left point.
 */
using ExportDrawingDxf.DrawingClassBase;
using netDxf;
using netDxf.Entities;
using static ExportDrawingDxf.DrawingUtilities;

namespace FRP_BeamShear.ExportDrawing.Elements
{
	public class ColumnElevationBoundary : DrawingBaseElement
	{

		private double _h;



		public ColumnElevationBoundary(DxfDocument DxfDrawing, Point BasePoint) : base(DxfDrawing, BasePoint)
		{ }

		protected override void DefinePoint()
		{
			// With h = 0.6 the points are (X, Y-0.5), (X, Y+0.6), (X+0.3, Y+0.6) and (X+0.3,
			// Y-0.5). The 0.5 drop below the base is fixed and does not scale with h.
			double[,] points = new double[2, 4];
			//AB
			points[0, 0] = BasePoint.Position.X;
			points[1, 0] = BasePoint.Position.Y - 0.5;
			//A
			points[0, 1] = BasePoint.Position.X;
			points[1, 1] = BasePoint.Position.Y + h;
			//B
			points[0, 2] = BasePoint.Position.X + h / 2;
			points[1, 2] = BasePoint.Position.Y + h;
			//CD
			points[0, 3] = BasePoint.Position.X + h / 2;
			points[1, 3] = BasePoint.Position.Y - 0.5;
			//output
			PointElement = SetUpPoint(points);
		}
		protected override void Drawing()
		{
			EntityElement = new LwPolyline[3];

			Point[] vertice;
			vertice = new Point[] { PointElement[1], PointElement[2], PointElement[3] };
			EntityElement[0] = new LwPolyline();
			EntityElement[0] = LwPolylineDrawing(vertice, false);
			EntityElement[0].Layer = ElementLayer;
			DxfDrawing.AddEntity(EntityElement[0]);

			// Both break lines start at point 0, and both pass 0 as the second size argument.
			EntityElement[1] = BreakLine(PointElement[0], PointElement[1], h / 10, 0);
			EntityElement[1].Layer = ElementLayerSub;
			DxfDrawing.AddEntity(EntityElement[1]);

			EntityElement[2] = BreakLine(PointElement[0], PointElement[3], h / 10, 0);
			EntityElement[2].Layer = ElementLayerSub;
			DxfDrawing.AddEntity(EntityElement[2]);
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
		#endregion


		protected override bool CheckVariable()
		{
			if (h != 0)
				return true;
			else
				return false;
		}
		#endregion
		#endregion
	}
}

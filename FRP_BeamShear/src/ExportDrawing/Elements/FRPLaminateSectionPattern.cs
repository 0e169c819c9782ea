/*
 * Draws FRP in a beam cross-section in one of two shapes chosen by CheckConfiguration. When it is
 * true, the shape is two separate closed strips along the sides of a web of width b. When it is
 * false, one closed U-shaped outline also wraps under the web. The strips are 0.02 thick and stand
 * 0.01 clear of each web face, with their top edge at (h - d) + df above the base point, and each
 * closed outline becomes a boundary path of one hatch.
 */
using ExportDrawingDxf.DrawingClassBase;
using netDxf;
using netDxf.Entities;
using System.Collections.Generic;
using static ExportDrawingDxf.DrawingUtilities;

namespace FRP_BeamShear.ExportDrawing.Elements
{
	public class FRPLaminateSectionPattern : DrawingBaseElement
	{
		private bool _CheckConfiguration;

		private double _b;
		private double _df;
		private double _h;
		private double _d;




		public FRPLaminateSectionPattern(DxfDocument DxfDrawing, Point BasePoint) : base(DxfDrawing, BasePoint)
		{ }

		protected override void DefinePoint()
		{
			double[,] points;
			if(CheckConfiguration)
			{//when 2layers
				// An x offset of b/2 + 0.01 marks the inner face and b/2 + 0.03 the outer face.
				// For example, b = 0.3, h = 0.6, d = 0.55 and df = 0.45 put the faces at ±0.16 and
				// ±0.18 and the top at Y + 0.5.
				points = new double[2, 8];
				//A
				points[0, 0] = BasePoint.Position.X - (b / 2 + 0.01 + 0.02);
				points[1, 0] = BasePoint.Position.Y;
				//B
				points[0, 1] = BasePoint.Position.X - (b / 2 + 0.01 + 0.02);
				points[1, 1] = BasePoint.Position.Y + (h - d) + df;
				points[0, 2] = BasePoint.Position.X - (b / 2 + 0.01 + 0);
				points[1, 2] = BasePoint.Position.Y + (h - d) + df;
				points[0, 3] = BasePoint.Position.X - (b / 2 + 0.01 + 0);
				points[1, 3] = BasePoint.Position.Y;
				//C
				points[0, 4] = BasePoint.Position.X + (b / 2 + 0.01 + 0);
				points[1, 4] = BasePoint.Position.Y;
				points[0, 5] = BasePoint.Position.X + (b / 2 + 0.01 + 0);
				points[1, 5] = BasePoint.Position.Y + (h - d) + df;
				//D
				points[0, 6] = BasePoint.Position.X + (b / 2 + 0.01 + 0.02);
				points[1, 6] = BasePoint.Position.Y + (h - d) + df;
				points[0, 7] = BasePoint.Position.X + (b / 2 + 0.01 + 0.02);
				points[1, 7] = BasePoint.Position.Y;
			}
			else
			{//when 1 layer
				// These are the same eight points, except that the lower ends drop below the base:
				// the outer corners go to Y - 0.03 and the inner ones to Y - 0.01. One closed
				// polyline through all eight then forms a U whose bottom is also 0.02 thick.
				points = new double[2, 8];
				//A
				points[0, 0] = BasePoint.Position.X - (b / 2 + 0.01 + 0.02);
				points[1, 0] = BasePoint.Position.Y - 0.03;
				//B
				points[0, 1] = BasePoint.Position.X - (b / 2 + 0.01 + 0.02);
				points[1, 1] = BasePoint.Position.Y + (h - d) + df;
				points[0, 2] = BasePoint.Position.X - (b / 2 + 0.01 + 0);
				points[1, 2] = BasePoint.Position.Y + (h - d) + df;
				points[0, 3] = BasePoint.Position.X - (b / 2 + 0.01 + 0);
				points[1, 3] = BasePoint.Position.Y - 0.01;
				//C
				points[0, 4] = BasePoint.Position.X + (b / 2 + 0.01 + 0);
				points[1, 4] = BasePoint.Position.Y - 0.01;
				points[0, 5] = BasePoint.Position.X + (b / 2 + 0.01 + 0);
				points[1, 5] = BasePoint.Position.Y + (h - d) + df;
				//D
				points[0, 6] = BasePoint.Position.X + (b / 2 + 0.01 + 0.02);
				points[1, 6] = BasePoint.Position.Y + (h - d) + df;
				points[0, 7] = BasePoint.Position.X + (b / 2 + 0.01 + 0.02);
				points[1, 7] = BasePoint.Position.Y - 0.03;
			}
			//output
			PointElement = SetUpPoint(points);
		}
		protected override void Drawing()
		{
            Point[][] vertices;
            if (CheckConfiguration)
            {//when 2layers
                EntityElement = new LwPolyline[2];
                // Points 0 to 3 bound the left strip and points 4 to 7 the right strip, and each
                // is drawn as its own closed polyline.
                vertices = new Point[2][];
                vertices[0] = new Point[] { PointElement[0], PointElement[1], PointElement[2], PointElement[3] };
                vertices[1] = new Point[] { PointElement[4], PointElement[5], PointElement[6], PointElement[7] };
                for (int i = 0; i <= EntityElement.GetUpperBound(0); i++)
                {
                    EntityElement[i] = LwPolylineDrawing(vertices[i], true);
                    EntityElement[i].Layer = ElementLayer;
                    DxfDrawing.AddEntity(EntityElement[i]);
                }

            }
            else
            {//when 1 layer
                EntityElement = new LwPolyline[1];
                // The eight points in order trace the U, so a single closed polyline covers it.
                EntityElement[0] = LwPolylineDrawing(PointElement, true);
                EntityElement[0].Layer = ElementLayer;
                DxfDrawing.AddEntity(EntityElement[0]);
            }
		}
		protected override void Hatch()
		{
			List<HatchBoundaryPath> Hatchspline = new List<HatchBoundaryPath>();
			// There is one boundary path per polyline, so the hatch covers both strips in the true
			// case and the U in the false case. No pattern angle is set here.
			for (int i = 0; i <= EntityElement.GetUpperBound(0); i++)
				Hatchspline.Add(new HatchBoundaryPath(new List<EntityObject> { EntityElement[i] }));
			Hatch StirrupHspline = new Hatch(HatchType, Hatchspline, true)
			{
				Layer = HatchLayer
			};
			
			DxfDrawing.AddEntity(StirrupHspline);
		}

		#region Drawing for Boundary
		#region Variable
		#region 配筋の構成(1層と2層)
		public bool CheckConfiguration
		{
			get { return _CheckConfiguration; }
			set
			{
				_CheckConfiguration = value;
				OnPropertyChanged("CheckConfiguration");
			}
		}
		#endregion
		#region 構件との長さ関連
		public double b
		{
			get { return _b; }
			set
			{
				_b = value;
				OnPropertyChanged("b");
			}
		}
		#endregion
		#region 計算結果との長さ関連
		public double df
		{
			get { return _df; }
			set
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
				OnPropertyChanged("h");
			}
		}
		public double d
		{
			get { return _d; }
			set
			{
				_d = value;
				OnPropertyChanged("d");
			}
		}
		#endregion
		protected override bool CheckVariable()
		{
			// d enters the geometry only as h - d, but a zero d still fails this check.
			if (b * df * h * d != 0)
				return true;
			else
				return false;
		}
		#endregion
		#endregion
	}
}

/*
 * Geometry helpers that convert netDxf points to vectors, move points by distance and angle, and
 * build lightweight polylines. Every point produced here has Z = 0, and polylines keep only X and
 * Y. Z affects only Point3DToVector3D and the distances from Point3DLengthBet2.
 */
using System;
using netDxf;
using netDxf.Entities;

namespace ExportDrawingDxf
{
    public class DrawingUtilities
    {
        public static Vector3 Point3DToVector3D(Point Point3D)
        {
            Vector3 Vector3D = new Vector3(Point3D.Position.X, Point3D.Position.Y, Point3D.Position.Z);
            return Vector3D;
        }

        public static Vector2 Point3DToVector2D(Point Point3D)
        {
            Vector2 Vector2D = new Vector2(Point3D.Position.X, Point3D.Position.Y);
            return Vector2D;
        }

        /// <summary>
        /// slope is in degrees, measured from +X. For example, from (1,2) with length 2 and slope
        /// 90 the result is about (1,4); it is not exact because cos 90° is not exactly zero in
        /// floating point.
        /// </summary>
        public static Point Point3DCopy(Point PointCopied, double length, double slope)
        {
            Point PointNew = new Point(PointCopied.Position.X + length * Math.Cos(slope / 180 * Math.PI), PointCopied.Position.Y + length * Math.Sin(slope / 180 * Math.PI), 0);
            return PointNew;
        }
        public static double Point3DLengthBet2(Point Point1st, Point Point2nd)
        {
            double x = Point2nd.Position.X - Point1st.Position.X;
            double y = Point2nd.Position.Y - Point1st.Position.Y;
            double z = Point2nd.Position.Z - Point1st.Position.Z;
            double d = Math.Sqrt(Math.Pow(x, 2) + Math.Pow(y, 2) + Math.Pow(z, 2));
            return d;
        }
        /// <summary>
        /// Walks DistRatio of the way from Point1st to Point2nd, then steps DistOffset
        /// perpendicular to the line. Atan2 gives slope in (-π, π]. The branch turns -90° for
        /// leftward or straight-up directions and +90° otherwise. As a result, a positive offset
        /// always has a positive Y component, or points to +X on vertical lines, whatever the point
        /// order. For example, (0,0)→(4,0) and (4,0)→(0,0), each with ratio 0.5 and offset 1, both
        /// give about (2,1).
        /// </summary>
        public static Point Point3DOffsetFrom2Point(Point Point1st, Point Point2nd, double DistRatio, double DistOffset = 0)
        {
            double Leng = Point3DLengthBet2(Point1st, Point2nd);
            double slope = Math.Atan2(Point2nd.Position.Y - Point1st.Position.Y, Point2nd.Position.X - Point1st.Position.X);
            Point PointTemp = Point3DCopy(Point1st, Leng * DistRatio, slope * 180 / Math.PI);
            Point PointReturn;
            if ((slope >= Math.PI / 2 && slope < 3 * Math.PI / 2) || (slope < -1 * Math.PI/2 && slope >= -1 * 3 * Math.PI/2))
                PointReturn = Point3DCopy(PointTemp, DistOffset, slope * 180 / Math.PI - 90);
            else
                PointReturn = Point3DCopy(PointTemp, DistOffset, slope * 180 / Math.PI + 90);
            return PointReturn;
        }
        public static Point Point3DLwPoVertexes(LwPolylineVertex lwPoVertex)
        {
            Point point = new Point(lwPoVertex.Position.X, lwPoVertex.Position.Y, 0);
            return point;
        }

        /// <summary>
        /// Reads a 2×n array: row 0 holds X, row 1 holds Y, and each column is one point, so
        /// {{0,1},{0,2}} gives (0,0) and (1,2). Rows past the second are ignored, and an array with
        /// only one row throws IndexOutOfRangeException.
        /// </summary>
        public static Point[] SetUpPoint(double[ , ] arrPoint)
        {
            Point[] PointCoordinates = new Point[arrPoint.GetUpperBound(1) + 1];
            for (int i = 0; i <= arrPoint.GetUpperBound(1); i++)
            {
                PointCoordinates[i] = new Point(arrPoint[0, i], arrPoint[1, i], 0);
            }
            return PointCoordinates;
        }

        /// <summary>
        /// IsClosed defaults to true, so the last vertex joins back to the first unless false is
        /// passed. An empty array yields a polyline with no vertices.
        /// </summary>
        public static LwPolyline LwPolylineDrawing(Point[] arrPoint, bool IsClosed=true)
        {
            LwPolyline newLwPolyline = new LwPolyline();
            for (int i = 0; i <= arrPoint.GetUpperBound(0); i++)
            {
                newLwPolyline.Vertexes.Add(new LwPolylineVertex(arrPoint[i].Position.X, arrPoint[i].Position.Y));
            }
            newLwPolyline.IsClosed = IsClosed;
            return newLwPolyline;
        }

        public static LwPolyline LwPolylineBet2Point(Point Poin1st, Point Point2nd)
        {
            LwPolyline PolyLine = new LwPolyline();
            PolyLine.Vertexes.Add(new LwPolylineVertex(Poin1st.Position.X, Poin1st.Position.Y));
            PolyLine.Vertexes.Add(new LwPolylineVertex(Point2nd.Position.X, Point2nd.Position.Y));
            return PolyLine;
        }

        /// <summary>
        /// Builds an 8-vertex break symbol along the line through Point1 and Point2. It runs from
        /// Ext beyond Point2, to Point2, to Dist/2 past the midpoint, then through a kink of two
        /// points at Dist/2 from the midpoint, at slope−60° and its opposite, and mirrors back out
        /// to Ext beyond Point1. For example, (0,0)-(10,0) with Dist 2 and Ext 1 gives (11,0),
        /// (10,0), (6,0), (5.5,-0.87), (4.5,0.87), (4,0), (0,0), (-1,0).
        /// </summary>
        public static LwPolyline BreakLine(Point Point1, Point Point2, double Dist, double Ext)
        {
            Point PointMidle = new Point((Point1.Position.X + Point2.Position.X) / 2, (Point1.Position.Y + Point2.Position.Y) / 2, 0);
            double Slope = Math.Atan2(Point2.Position.Y - Point1.Position.Y, Point2.Position.X - Point1.Position.X);
            double Leng = Math.Sqrt(Math.Pow(Point2.Position.X - Point1.Position.X, 2) + Math.Pow(Point2.Position.Y - Point1.Position.Y, 2));

            Point[] PointTemp = new Point[8];
            PointTemp[0] = new Point(PointMidle.Position.X + (Ext + Leng / 2) * Math.Cos(Slope), PointMidle.Position.Y + (Ext + Leng / 2) * Math.Sin(Slope), 0);
            PointTemp[1] = new Point(PointMidle.Position.X + Leng / 2 * Math.Cos(Slope), PointMidle.Position.Y + Leng / 2 * Math.Sin(Slope), 0);
            PointTemp[2] = new Point(PointMidle.Position.X + Dist / 2 * Math.Cos(Slope), PointMidle.Position.Y + Dist / 2 * Math.Sin(Slope), 0);
            PointTemp[3] = new Point(PointMidle.Position.X + Dist / 2 * Math.Cos(Slope-Math.PI/3), PointMidle.Position.Y + Dist / 2 * Math.Sin(Slope - Math.PI / 3), 0);
            PointTemp[4] = new Point(PointMidle.Position.X - Dist / 2 * Math.Cos(Slope - Math.PI / 3), PointMidle.Position.Y - Dist / 2 * Math.Sin(Slope - Math.PI / 3), 0);
            PointTemp[5] = new Point(PointMidle.Position.X - Dist / 2 * Math.Cos(Slope), PointMidle.Position.Y - Dist / 2 * Math.Sin(Slope), 0);
            PointTemp[6] = new Point(PointMidle.Position.X - Leng / 2 * Math.Cos(Slope), PointMidle.Position.Y - Leng / 2 * Math.Sin(Slope), 0);
            PointTemp[7] = new Point(PointMidle.Position.X - (Ext + Leng / 2) * Math.Cos(Slope), PointMidle.Position.Y - (Ext + Leng / 2) * Math.Sin(Slope), 0);

            LwPolyline newLwPolyline = new LwPolyline();
            for (int i = 0; i <= 7; i++)
            {
                newLwPolyline.Vertexes.Add(new LwPolylineVertex(PointTemp[i].Position.X, PointTemp[i].Position.Y));
            }
            return newLwPolyline;
        }
    }
}

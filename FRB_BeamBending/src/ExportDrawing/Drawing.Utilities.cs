/*
 * Static geometry helpers for the DXF drawings: conversions between netDxf points, vectors and
 * polyline vertices, polar offsets in degrees, distances, points placed along and beside a
 * segment, and polylines built from point arrays, including a zigzag break line. The offset and
 * polyline helpers work in the XY plane: they build new points with Z set to 0, even where a name
 * says 3D.
 */
using System;
using netDxf;
using netDxf.Entities;

namespace FRB_BeamBending.ExportDrawing
{
    public class DrawingUtilities
    {
        // Convert Point3D & Vertex to Vector
        static public Vector3 Point3DToVector3D(Point Point3D)
        {
            Vector3 V3D = new Vector3(Point3D.Position.X, Point3D.Position.Y, Point3D.Position.Z);
            return V3D;
        }
        static public Vector2 Point3DToVector2D(Point Point3D)
        {
            Vector2 V2D = new Vector2(Point3D.Position.X, Point3D.Position.Y);
            return V2D;
        }
        /// <summary>
        /// Moves the point by length along an angle in degrees from +X and sets Z to 0; a negative
        /// length moves the opposite way. For example, (1, 2) with length -0.16 at 90 gives (1,
        /// 1.84).
        /// </summary>
        static public Point Point3DCopy(Point PointCopied, double length, double slope)
        {
            Point PointCopy = new Point(PointCopied.Position.X + length * Math.Cos(slope / 180 * Math.PI),
                                        PointCopied.Position.Y + length * Math.Sin(slope / 180 * Math.PI),
                                        0);
            return PointCopy;
        }
        /// <summary>
        /// This is the full Euclidean distance, including the Z difference.
        /// </summary>
        static public double Point3DLengthBet2(Point Point1st, Point Point2nd)
        {
            double distX = Point2nd.Position.X - Point1st.Position.X;
            double distY = Point2nd.Position.Y - Point1st.Position.Y;
            double distZ = Point2nd.Position.Z - Point1st.Position.Z;
            double dist = Math.Sqrt(Math.Pow(distX, 2) + Math.Pow(distY, 2) + Math.Pow(distZ, 2));
            return dist;
        }
        /// <summary>
        /// Finds the point at DistRatio along the segment, then moves it DistOffset along a normal.
        /// The angle test uses θ - 90° for leftward or straight-up directions and θ + 90°
        /// otherwise, so a positive offset always has a non-negative Y part and points to +X for
        /// vertical segments. As a result, (0,0)-(2,0) and (2,0)-(0,0) with ratio 0.5 and offset
        /// -0.25 both give (1, -0.25).
        /// </summary>
        static public Point Point3DOffsetFrom2Point(Point Point1st, Point Point2nd, double DistRatio, double DistOffset = 0)
        {
            double dist = Point3DLengthBet2(Point1st, Point2nd);
            double angle1 = Math.Atan2((Point2nd.Position.Y - Point1st.Position.Y), (Point2nd.Position.X - Point1st.Position.X));
            Point PointOffset = Point3DCopy(Point1st, dist * DistRatio, angle1 * 180 / Math.PI);
            Point PointTemp;
            if ((angle1 >= Math.PI / 2 && angle1 < 1.5 * Math.PI) || (angle1 < -(Math.PI / 2) && angle1 >= -(1.5 * Math.PI)))
                PointTemp = Point3DCopy(PointOffset, DistOffset, angle1 * 180 / Math.PI - 90);   
            else
                PointTemp = Point3DCopy(PointOffset, DistOffset, angle1 * 180 / Math.PI + 90);
            return PointTemp;
        }
        /// <summary>
        /// Only the X and Y of the vertex are read, and Z is set to 0.
        /// </summary>
        static public Point Point3DLwPoVertexes(LwPolylineVertex lwPoVertex)
        {
            Point pointTemp = new Point(lwPoVertex.Position.X, lwPoVertex.Position.Y, 0);
            return pointTemp;
        }

        // Set up
        static public Point[] SetUpPoint(double[,] arrPoint)
        {
            // Reads a 2×N array column by column: row 0 holds X values and row 1 holds Y values,
            // so {{0, 1}, {0, 2}} gives (0, 0) and (1, 2). Rows beyond the second are never read.
            Point[] pointTemp = new Point[arrPoint.GetUpperBound(1) + 1];
            for (int i = 0; i <= arrPoint.GetUpperBound(1); i++)
                pointTemp[i] = new Point(arrPoint[0, i], arrPoint[1, i], 0);
            return pointTemp;
        }

        // Lw-Polyline drawing
        static public LwPolyline LwPolylineDrawing(Point[] arrPoint, bool IsClosed = true)
        {
            // The polyline is closed by default, joining the last point back to the first; only X
            // and Y of each point are used.
            LwPolyline lwPoDrawing = new LwPolyline();
            for (int i = 0; i <= arrPoint.GetUpperBound(0); i++)
                lwPoDrawing.Vertexes.Add(new LwPolylineVertex(arrPoint[i].Position.X, arrPoint[i].Position.Y));
            lwPoDrawing.IsClosed = IsClosed;
            return lwPoDrawing;
        }
        static public LwPolyline LwPolylineBet2Point(Point Poin1st, Point Point2nd)
        {
            // Makes an open polyline with two vertices, running from the first point to the
            // second.
            LwPolyline lwPoDrawing = new LwPolyline();
            lwPoDrawing.Vertexes.Add(new LwPolylineVertex(Poin1st.Position.X, Poin1st.Position.Y));
            lwPoDrawing.Vertexes.Add(new LwPolylineVertex(Point2nd.Position.X, Point2nd.Position.Y));
            return lwPoDrawing;
        }

        // Draw the break line
        static public LwPolyline BreakLine(Point Point1, Point Point2, double Dist, double Ext)
        {
            // Builds an open eight-vertex line that runs from just beyond Point2 back to just
            // beyond Point1, extending each end by Ext. Around the midpoint, a stretch of length
            // Dist is replaced by a zigzag whose middle leg lies at 60 degrees to the line. For
            // (0,0) to (4,0) with Dist 1 and Ext 0.2, the vertices are (4.2,0), (4,0), (2.5,0),
            // (2.25,-0.433), (1.75,0.433), (1.5,0), (0,0), (-0.2,0).
            Point pointMid = new Point((Point1.Position.X + Point2.Position.X) / 2,
                                        (Point1.Position.Y + Point2.Position.Y) / 2,
                                        0);
            double angleRadian = Math.Atan2(Point2.Position.Y - Point1.Position.Y, Point2.Position.X - Point1.Position.X);
            double distance = Math.Sqrt(Math.Pow(Point2.Position.X - Point1.Position.X, 2) + Math.Pow(Point2.Position.Y - Point1.Position.Y, 2));
            Point[] pointTemp = new Point[8];
            pointTemp[0] = new Point(pointMid.Position.X + (Ext + distance / 2) * Math.Cos(angleRadian),
                                     pointMid.Position.Y + (Ext + distance / 2) * Math.Sin(angleRadian),
                                     0);
            pointTemp[1] = new Point(pointMid.Position.X + distance / 2 * Math.Cos(angleRadian),
                                     pointMid.Position.Y + distance / 2 * Math.Sin(angleRadian),
                                     0);
            pointTemp[2] = new Point(pointMid.Position.X + Dist / 2 * Math.Cos(angleRadian),
                                     pointMid.Position.Y + Dist / 2 * Math.Sin(angleRadian),
                                     0);
            pointTemp[3] = new Point(pointMid.Position.X + Dist / 2 * Math.Cos(angleRadian - Math.PI / 3),
                                     pointMid.Position.Y + Dist / 2 * Math.Sin(angleRadian - Math.PI / 3),
                                     0);
            pointTemp[4] = new Point(pointMid.Position.X - Dist / 2 * Math.Cos(angleRadian - Math.PI / 3),
                                     pointMid.Position.Y - Dist / 2 * Math.Sin(angleRadian - Math.PI / 3),
                                     0);
            pointTemp[5] = new Point(pointMid.Position.X - Dist / 2 * Math.Cos(angleRadian),
                                     pointMid.Position.Y - Dist / 2 * Math.Sin(angleRadian),
                                     0);
            pointTemp[6] = new Point(pointMid.Position.X - distance / 2 * Math.Cos(angleRadian),
                                     pointMid.Position.Y - distance / 2 * Math.Sin(angleRadian),
                                     0);
            pointTemp[7] = new Point(pointMid.Position.X - (Ext + distance / 2) * Math.Cos(angleRadian),
                                     pointMid.Position.Y - (Ext + distance / 2) * Math.Sin(angleRadian),
                                     0);
            LwPolyline breakLine = new LwPolyline();
            for (int i = 0; i <= 7; i++)
                breakLine.Vertexes.Add(new LwPolylineVertex(pointTemp[i].Position.X, pointTemp[i].Position.Y));
            return breakLine;
        }
    }
}

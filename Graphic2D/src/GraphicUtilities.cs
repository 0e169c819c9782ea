using System;
using System.Windows;

namespace Graphic2D
{
    /// <summary>
    /// ExportDrawingDxf.DrawingUtilities for WPF points. WPF's Y axis points down, so a slope of
    /// 90 degrees points down the screen and -90 points up.
    /// </summary>
    public class GraphicUtilities
    {
        /// <summary>
        /// Slope is in degrees from +X. Example: length 2, slope 0 gives (x + 2, y).
        /// </summary>
        public static Point PointCopy(Point PointCopied, double length, double slope)
        {
            Point PointNew = new Point(PointCopied.X + length * Math.Cos(slope / 180 * Math.PI), PointCopied.Y + length * Math.Sin(slope / 180 * Math.PI));
            return PointNew;
        }
        /// <summary>
        /// Returns the point at DistRatio along the segment from Point1st, then shifted DistOffset
        /// perpendicular to it. Ratio 0.5 with offset 0 gives the midpoint.
        /// </summary>
        public static Point PointOffsetFrom2Point(Point Point1st, Point Point2nd, double DistRatio, double DistOffset = 0)
        {
            double Leng = (Point2nd - Point1st).Length;
            double slope = Math.Atan2(Point2nd.Y - Point1st.Y, Point2nd.X - Point1st.X);
            Point PointTemp = PointCopy(Point1st, Leng * DistRatio, slope * 180 / Math.PI);
            Point PointReturn;
            // Segments pointing left are offset at slope - 90 and the others at slope + 90, as in
            // the DXF utilities.
            if ((slope >= Math.PI / 2 && slope < 3 * Math.PI / 2) || (slope < -1 * Math.PI / 2 && slope >= -1 * 3 * Math.PI / 2))
                PointReturn = PointCopy(PointTemp, DistOffset, slope * 180 / Math.PI - 90);
            else
                PointReturn = PointCopy(PointTemp, DistOffset, slope * 180 / Math.PI + 90);
            return PointReturn;
        }
        /// <summary>
        /// Row 0 holds X values and row 1 holds Y values, one column per point.
        /// </summary>
        public static Point[] SetUpPoint(double[,] arrPoint)
        {
            Point[] PointCoordinates = new Point[arrPoint.GetUpperBound(1) + 1];
            for (int i = 0; i <= arrPoint.GetUpperBound(1); i++)
            {
                PointCoordinates[i] = new Point(arrPoint[0, i], arrPoint[1, i]);
            }
            return PointCoordinates;
        }
    }
}

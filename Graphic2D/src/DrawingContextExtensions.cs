using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace Graphic2D
{
    /// <summary>
    /// Drawing steps the members and elements call on a DrawingContext. Angles are in degrees,
    /// clockwise on screen (WPF's Y axis points down).
    /// </summary>
    public static class DrawingContextExtensions
    {
        /// <summary>
        /// Which edge of the text the given point marks, as an MText attachment point: Top puts
        /// the text below the point, Bottom above it.
        /// </summary>
        public enum VertAlignment { Top, Middle, Bottom }

        /// <summary>
        /// Closed outline through the points, filled with brush.
        /// </summary>
        public static void DrawPolygon(this DrawingContext context, Brush brush, Pen pen, Point[] points, FillRule fillRule)
        {
            DrawPath(context, brush, pen, points, fillRule, true);
        }

        /// <summary>
        /// Open line through the points; a brush fills the area it closes with its first point.
        /// </summary>
        public static void DrawPolyline(this DrawingContext context, Brush brush, Pen pen, Point[] points, FillRule fillRule)
        {
            DrawPath(context, brush, pen, points, fillRule, false);
        }

        private static void DrawPath(DrawingContext context, Brush brush, Pen pen, Point[] points, FillRule fillRule, bool isClosed)
        {
            StreamGeometry geometry = new StreamGeometry() { FillRule = fillRule };
            using (StreamGeometryContext geometryContext = geometry.Open())
            {
                geometryContext.BeginFigure(points[0], brush != null, isClosed);
                geometryContext.PolyLineTo(points[1..], true, false);
            }
            geometry.Freeze();
            context.DrawGeometry(brush, pen, geometry);
        }

        /// <summary>
        /// Break line across the segment, as DrawingUtilities.BreakLine: the segment extended by
        /// Ext at both ends, with a zigzag Dist wide at its middle. A brush fills the zigzag's
        /// notches.
        /// </summary>
        public static void DrawBreakLine(this DrawingContext context, Brush brush, Pen pen, Point Point1, Point Point2, double Dist, double Ext, FillRule fillRule)
        {
            Point PointMidle = new Point((Point1.X + Point2.X) / 2, (Point1.Y + Point2.Y) / 2);
            double Slope = Math.Atan2(Point2.Y - Point1.Y, Point2.X - Point1.X) * 180 / Math.PI;
            double Leng = (Point2 - Point1).Length;

            Point[] PointTemp = new Point[8];
            PointTemp[0] = GraphicUtilities.PointCopy(PointMidle, Ext + Leng / 2, Slope);
            PointTemp[1] = GraphicUtilities.PointCopy(PointMidle, Leng / 2, Slope);
            PointTemp[2] = GraphicUtilities.PointCopy(PointMidle, Dist / 2, Slope);
            // The two inner vertices are turned 60 degrees off the line, forming the zigzag.
            PointTemp[3] = GraphicUtilities.PointCopy(PointMidle, Dist / 2, Slope - 60);
            PointTemp[4] = GraphicUtilities.PointCopy(PointMidle, -Dist / 2, Slope - 60);
            PointTemp[5] = GraphicUtilities.PointCopy(PointMidle, -Dist / 2, Slope);
            PointTemp[6] = GraphicUtilities.PointCopy(PointMidle, -Leng / 2, Slope);
            PointTemp[7] = GraphicUtilities.PointCopy(PointMidle, -(Ext + Leng / 2), Slope);
            context.DrawPolyline(brush, pen, PointTemp, fillRule);
        }

        /// <summary>
        /// Unrotated text at the point: alignment places it left and right, vertAlignment up and
        /// down.
        /// </summary>
        public static void DrawString(this DrawingContext context, string text, string fontFamily, double size, Brush brush, Point startPoint, VertAlignment vertAlignment, TextAlignment alignment)
        {
            context.DrawRotatedString(text, 0, fontFamily, size, brush, startPoint, alignment, vertAlignment);
        }

        /// <summary>
        /// Text turned by angle about startPoint. Along the text, alignment places it as
        /// FormattedText does (Left starts at the point, Center centres on it, Right ends at it)
        /// and also aligns its lines; across it, vertAlignment tells which edge the point marks.
        /// A masterAlignment, if given, then shifts the turned text sideways on screen so its
        /// left edge, centre or right edge meets the point.
        /// </summary>
        public static void DrawRotatedString(this DrawingContext context, string text, double angle, string fontFamily, double size, Brush brush, Point startPoint,
            TextAlignment alignment, VertAlignment vertAlignment, TextAlignment? masterAlignment = null)
        {
            // Laid out Zoom times larger and scaled back: glyph positions are rounded to a fixed
            // step, which is too coarse for text a fraction of a unit high.
            const double Zoom = 100;
            FormattedText formattedText = new FormattedText(text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface(fontFamily), size * Zoom, brush, 1.0)
            { TextAlignment = alignment };
            double width = formattedText.Width / Zoom;
            double height = formattedText.Height / Zoom;
            double top = vertAlignment == VertAlignment.Top ? 0 : vertAlignment == VertAlignment.Middle ? height / 2 : height;
            double left = alignment == TextAlignment.Center ? width / 2 : alignment == TextAlignment.Right ? width : 0;
            RotateTransform rotate = new RotateTransform(angle, startPoint.X, startPoint.Y);

            TransformGroup transform = new TransformGroup();
            transform.Children.Add(new ScaleTransform(1 / Zoom, 1 / Zoom));
            transform.Children.Add(new TranslateTransform(startPoint.X, startPoint.Y - top));
            transform.Children.Add(rotate);
            if (masterAlignment.HasValue)
            {
                Rect bounds = rotate.TransformBounds(new Rect(startPoint.X - left, startPoint.Y - top, width, height));
                double dx = masterAlignment.Value == TextAlignment.Center ? startPoint.X - (bounds.Left + bounds.Right) / 2
                    : masterAlignment.Value == TextAlignment.Right ? startPoint.X - bounds.Right : startPoint.X - bounds.Left;
                transform.Children.Add(new TranslateTransform(dx, 0));
            }

            // Drawn as outlines, so the text stays sharp however far the picture is scaled.
            context.PushTransform(transform);
            context.DrawGeometry(brush, null, formattedText.BuildGeometry(new Point(0, 0)));
            context.Pop();
        }

        /// <summary>
        /// Aligned dimension of the segment Point1 to Point2: extension lines, a dimension line
        /// offset to the side at slope + 90 (a negative offset takes the other side), oblique
        /// ticks, and the text outside the line, turned to read from the left or from below. An
        /// empty text shows the length divided by dimension.Scale, with no decimals.
        /// </summary>
        public static void DrawDimensionAlign(this DrawingContext context, Pen pen, Point Point1, Point Point2, FillRule fillRule, GraphicDimension dimension, double offset, string text)
        {
            double slope = Math.Atan2(Point2.Y - Point1.Y, Point2.X - Point1.X) * 180 / Math.PI;
            double side = offset < 0 ? slope - 90 : slope + 90;
            double dist = Math.Abs(offset);
            double tick = 0.5 * dimension.TextSize;

            Point[] PointDim = new Point[] { GraphicUtilities.PointCopy(Point1, dist, side), GraphicUtilities.PointCopy(Point2, dist, side) };
            context.DrawPolyline(null, pen, new Point[] { GraphicUtilities.PointCopy(Point1, dimension.ExtLineOffset, side), GraphicUtilities.PointCopy(PointDim[0], dimension.ExtLineOffset, side) }, fillRule);
            context.DrawPolyline(null, pen, new Point[] { GraphicUtilities.PointCopy(Point2, dimension.ExtLineOffset, side), GraphicUtilities.PointCopy(PointDim[1], dimension.ExtLineOffset, side) }, fillRule);
            context.DrawPolyline(null, pen, PointDim, fillRule);
            foreach (Point PointEnd in PointDim)
            {
                context.DrawPolyline(null, pen, new Point[] { GraphicUtilities.PointCopy(PointEnd, tick / 2, slope + 45), GraphicUtilities.PointCopy(PointEnd, -tick / 2, slope + 45) }, fillRule);
            }

            if (string.IsNullOrEmpty(text)) text = ((Point2 - Point1).Length / dimension.Scale).ToString("f0");
            // Text reading up or to the right, beyond the line on the outer side: above its anchor
            // when that side is the text's top side, below it otherwise.
            double angle = slope >= 90 ? slope - 180 : slope < -90 ? slope + 180 : slope;
            bool outsideUp = Math.Cos((side - angle + 90) / 180 * Math.PI) > 0;
            Point PointText = GraphicUtilities.PointCopy(GraphicUtilities.PointOffsetFrom2Point(PointDim[0], PointDim[1], 0.5), dimension.TextOffset, side);
            context.DrawRotatedString(text, angle, dimension.TextFont, dimension.TextSize, pen.Brush, PointText, TextAlignment.Center,
                outsideUp ? VertAlignment.Bottom : VertAlignment.Top);
        }
    }
}

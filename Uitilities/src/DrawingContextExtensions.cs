using System.Windows;
using System.Windows.Media;

namespace Uitilities
{
    /// <summary>
    /// The drawing steps the bending program calls; Graphic2D does the drawing.
    /// </summary>
    public static class DrawingContextExtensions
    {
        /// <summary>
        /// Where the text stands from the point: Top puts it above the point, Bottom below it.
        /// </summary>
        public enum VertAlignment { Top, Middle, Bottom }

        public static void DrawPolygon(this DrawingContext context, Brush brush, Pen pen, Point[] points, FillRule fillRule)
        {
            Graphic2D.DrawingContextExtensions.DrawPolygon(context, brush, pen, points, fillRule);
        }

        public static void DrawPolyline(this DrawingContext context, Brush brush, Pen pen, Point[] points, FillRule fillRule)
        {
            Graphic2D.DrawingContextExtensions.DrawPolyline(context, brush, pen, points, fillRule);
        }

        /// <summary>
        /// Text turned by angle (degrees, clockwise on screen) about startPoint: alignment places
        /// it along its line and aligns its lines, vertAlignment across it, and masterAlignment
        /// sets which side of the turned text meets the point on screen (Right: the text stands to
        /// the left of the point).
        /// </summary>
        public static void DrawRotatedString(DrawingContext context, string text, double angle, string fontFamily, double size, Brush brush, Point startPoint,
            TextAlignment alignment, VertAlignment vertAlignment, TextAlignment masterAlignment)
        {
            Graphic2D.DrawingContextExtensions.DrawRotatedString(context, text, angle, fontFamily, size, brush, startPoint, alignment,
                vertAlignment == VertAlignment.Top ? Graphic2D.DrawingContextExtensions.VertAlignment.Bottom
                : vertAlignment == VertAlignment.Middle ? Graphic2D.DrawingContextExtensions.VertAlignment.Middle
                : Graphic2D.DrawingContextExtensions.VertAlignment.Top, masterAlignment);
        }
    }
}

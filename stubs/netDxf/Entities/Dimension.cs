// Stand-in for netDxf (2.1 API): Dimension and LinearDimension.
using System;
using System.Globalization;
using netDxf.Tables;

namespace netDxf.Entities
{
    public abstract class Dimension : EntityObject
    {
        public DimensionStyle Style { get; set; } = new DimensionStyle("Standard");
        /// <summary>
        /// The text shown; "&lt;&gt;" in it stands for the measured length. Null shows the length
        /// alone.
        /// </summary>
        public string UserText { get; set; }
    }

    /// <summary>
    /// Measures the distance of the two reference points along Rotation (degrees). The dimension
    /// line runs Offset away from the middle of the two points, to the left of the direction of
    /// measure: with Rotation 0 a positive Offset puts it above, with Rotation 90 to the left.
    /// </summary>
    public class LinearDimension : Dimension
    {
        public Vector2 FirstReferencePoint { get; set; }
        public Vector2 SecondReferencePoint { get; set; }
        public double Offset { get; set; }
        public double Rotation { get; set; }

        /// <summary>
        /// The lines, arrows and text go in a block of their own, which the DIMENSION entity
        /// names.
        /// </summary>
        internal override void Write(DxfWriter w)
        {
            DimensionStyle style = this.Style;
            double scale = style.DimScaleOverall;
            double angle = this.Rotation * Math.PI / 180;
            double ux = Math.Cos(angle), uy = Math.Sin(angle);
            Vector2 p1 = this.FirstReferencePoint, p2 = this.SecondReferencePoint;
            // Distance of the dimension line from the origin, across the direction of measure.
            double across = -(p1.X + p2.X) / 2 * uy + (p1.Y + p2.Y) / 2 * ux + this.Offset;
            Vector2 d1 = OnLine(p1, across, ux, uy), d2 = OnLine(p2, across, ux, uy);
            double along = (p2.X - p1.X) * ux + (p2.Y - p1.Y) * uy;
            string measure = (Math.Abs(along) * style.DimScaleLinear).ToString("F" + style.LengthPrecision, CultureInfo.InvariantCulture);

            string block = w.BeginBlock();
            ExtensionLine(w, p1, d1, style);
            ExtensionLine(w, p2, d2, style);
            w.Line(d1, d2, style.DimLineColor);
            double arrow = style.ArrowSize * scale, sign = along < 0 ? -1 : 1;
            Arrow(w, d1, sign * ux, sign * uy, arrow, style.DimLineColor);
            Arrow(w, d2, -sign * ux, -sign * uy, arrow, style.DimLineColor);
            // The text reads from left to right (or upwards) and stands above the dimension line.
            double tx = ux, ty = uy;
            if (ux < -1e-9 || (Math.Abs(ux) <= 1e-9 && uy < 0))
            {
                tx = -ux;
                ty = -uy;
            }
            double height = style.TextHeight * scale, lift = style.TextOffset * scale + height / 2;
            Vector3 middle = new Vector3((d1.X + d2.X) / 2 - ty * lift, (d1.Y + d2.Y) / 2 + tx * lift, 0);
            MText text = new MText
            {
                Value = this.UserText == null ? measure : this.UserText.Replace("<>", measure),
                Position = middle,
                Height = height,
                AttachmentPoint = MTextAttachmentPoint.MiddleCenter,
                Style = style.TextStyle,
                Rotation = Math.Atan2(ty, tx) * 180 / Math.PI,
                Color = style.TextColor
            };
            text.Write(w);
            w.EndBlock();

            w.Entity("DIMENSION", this, "AcDbDimension");
            w.Add(2, block);
            w.Add(10, new Vector3(d2.X, d2.Y, 0));
            w.Add(11, middle);
            // A rotated dimension whose block belongs to it alone.
            w.Add(70, 32);
            w.Add(71, (int)MTextAttachmentPoint.MiddleCenter);
            w.Add(42, Math.Abs(along));
            if (this.UserText != null)
                w.Add(1, this.UserText);
            w.Add(3, w.Register(style));
            w.Add(100, "AcDbAlignedDimension");
            w.Add(13, new Vector3(p1.X, p1.Y, 0));
            w.Add(14, new Vector3(p2.X, p2.Y, 0));
            w.Add(50, this.Rotation);
            w.Add(100, "AcDbRotatedDimension");
        }

        private static Vector2 OnLine(Vector2 p, double across, double ux, double uy)
        {
            double shift = across - (-p.X * uy + p.Y * ux);
            return new Vector2(p.X - uy * shift, p.Y + ux * shift);
        }

        /// <summary>
        /// From ExtLineOffset off the measured point to ExtLineExtend past the dimension line.
        /// </summary>
        private static void ExtensionLine(DxfWriter w, Vector2 from, Vector2 to, DimensionStyle style)
        {
            double dx = to.X - from.X, dy = to.Y - from.Y, length = Math.Sqrt(dx * dx + dy * dy);
            if (length == 0)
                return;
            double offset = style.ExtLineOffset * style.DimScaleOverall / length;
            double extend = style.ExtLineExtend * style.DimScaleOverall / length;
            w.Line(new Vector2(from.X + dx * offset, from.Y + dy * offset),
                new Vector2(to.X + dx * extend, to.Y + dy * extend), style.ExtLineColor);
        }

        /// <summary>
        /// A filled arrow with its tip on the point, its tail toward (ex, ey).
        /// </summary>
        private static void Arrow(DxfWriter w, Vector2 tip, double ex, double ey, double size, AciColor color)
        {
            double bx = tip.X + ex * size, by = tip.Y + ey * size, half = size / 6;
            w.Solid(tip, new Vector2(bx - ey * half, by + ex * half), new Vector2(bx + ey * half, by - ex * half), color);
        }
    }
}

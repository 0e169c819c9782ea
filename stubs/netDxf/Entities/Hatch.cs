// Stand-in for netDxf (2.1 API): Hatch, HatchBoundaryPath, HatchPattern and HatchType.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace netDxf.Entities
{
    /// <summary>
    /// Values as in DXF.
    /// </summary>
    public enum HatchType
    {
        Predefined = 1
    }

    /// <summary>
    /// One closed boundary: a polyline, or circles.
    /// </summary>
    public class HatchBoundaryPath
    {
        public HatchBoundaryPath(IEnumerable<EntityObject> edges)
        {
            this.Edges = new List<EntityObject>(edges);
        }

        internal List<EntityObject> Edges { get; }

        /// <summary>
        /// An associative hatch names the entities of its boundary that are in the document.
        /// </summary>
        internal void Write(DxfWriter w, bool associative)
        {
            if (this.Edges.Count == 1 && this.Edges[0] is LwPolyline polyline)
            {
                // External polyline path: no bulges, closed.
                w.Add(92, 3);
                w.Add(72, 0);
                w.Add(73, 1);
                w.Add(93, polyline.Vertexes.Count);
                foreach (LwPolylineVertex vertex in polyline.Vertexes)
                    w.Add(10, vertex.Position);
            }
            else
            {
                // External path of edges: each circle a full counter-clockwise arc.
                w.Add(92, 1);
                w.Add(93, this.Edges.Count);
                foreach (Circle circle in this.Edges)
                {
                    w.Add(72, 2);
                    w.Add(10, new Vector2(circle.Center.X, circle.Center.Y));
                    w.Add(40, circle.Radius);
                    w.Add(50, 0.0);
                    w.Add(51, 360.0);
                    w.Add(73, 1);
                }
            }
            List<EntityObject> sources = associative ? this.Edges.FindAll(w.InDocument) : new List<EntityObject>();
            w.Add(97, sources.Count);
            foreach (EntityObject source in sources)
                w.Add(330, w.Handle(source));
        }
    }

    /// <summary>
    /// A fill pattern: SOLID, or families of parallel dashed lines, each given as in a .pat file by
    /// angle, origin x, y, shift along the line, spacing, then the dash lengths.
    /// </summary>
    public class HatchPattern
    {
        private readonly List<double[]> lines = new List<double[]>();

        private HatchPattern(string name)
        {
            this.Name = name;
        }

        internal string Name { get; }
        public HatchType Type { get; set; } = HatchType.Predefined;
        public double Scale { get; set; } = 1;
        /// <summary>
        /// In degrees, turning every line of the pattern.
        /// </summary>
        public double Angle { get; set; }

        public static HatchPattern Solid => new HatchPattern("SOLID");

        /// <summary>
        /// Reads the pattern of that name from a .pat file; null when the file has none.
        /// </summary>
        public static HatchPattern FromFile(string file, string patternName)
        {
            HatchPattern pattern = null;
            foreach (string text in File.ReadAllLines(file))
            {
                string line = text.Trim();
                if (line.Length == 0 || line.StartsWith(";"))
                    continue;
                if (line.StartsWith("*"))
                {
                    if (pattern != null)
                        break;
                    string name = line.Substring(1).Split(',')[0].Trim();
                    if (string.Equals(name, patternName, StringComparison.OrdinalIgnoreCase))
                        pattern = new HatchPattern(name);
                }
                else if (pattern != null)
                    pattern.lines.Add(Array.ConvertAll(line.Split(','), value => double.Parse(value, CultureInfo.InvariantCulture)));
            }
            return pattern;
        }

        internal bool IsSolid => this.Name == "SOLID";

        internal HatchPattern Copy()
        {
            return (HatchPattern)this.MemberwiseClone();
        }

        /// <summary>
        /// DXF holds each line turned by Angle and sized by Scale, its spacing as a vector in the
        /// drawing.
        /// </summary>
        internal void Write(DxfWriter w)
        {
            w.Add(52, this.Angle);
            w.Add(41, this.Scale);
            w.Add(77, 0);
            w.Add(78, this.lines.Count);
            foreach (double[] line in this.lines)
            {
                double angle = line[0] + this.Angle;
                Vector2 origin = Turn(line[1], line[2], this.Angle), spacing = Turn(line[3], line[4], angle);
                w.Add(53, angle);
                w.Add(43, origin.X);
                w.Add(44, origin.Y);
                w.Add(45, spacing.X);
                w.Add(46, spacing.Y);
                w.Add(79, line.Length - 5);
                for (int i = 5; i < line.Length; i++)
                    w.Add(49, line[i] * this.Scale);
            }
        }

        private Vector2 Turn(double x, double y, double degrees)
        {
            double angle = degrees * Math.PI / 180;
            return new Vector2((x * Math.Cos(angle) - y * Math.Sin(angle)) * this.Scale, (x * Math.Sin(angle) + y * Math.Cos(angle)) * this.Scale);
        }
    }

    /// <summary>
    /// Fills its boundary paths with its own copy of the pattern.
    /// </summary>
    public class Hatch : EntityObject
    {
        public Hatch(HatchPattern pattern, IEnumerable<HatchBoundaryPath> paths, bool associative)
        {
            this.Pattern = pattern.Copy();
            this.BoundaryPaths = new List<HatchBoundaryPath>(paths);
            this.Associative = associative;
        }

        public HatchPattern Pattern { get; }
        internal bool Associative { get; }
        internal List<HatchBoundaryPath> BoundaryPaths { get; }

        internal override void Write(DxfWriter w)
        {
            w.Entity("HATCH", this, "AcDbHatch");
            w.Add(10, new Vector3(0, 0, 0));
            w.Add(210, new Vector3(0, 0, 1));
            w.Add(2, this.Pattern.Name);
            w.Add(70, this.Pattern.IsSolid ? 1 : 0);
            w.Add(71, this.Associative ? 1 : 0);
            w.Add(91, this.BoundaryPaths.Count);
            foreach (HatchBoundaryPath path in this.BoundaryPaths)
                path.Write(w, this.Associative);
            w.Add(75, 0);
            w.Add(76, (int)this.Pattern.Type);
            if (!this.Pattern.IsSolid)
                this.Pattern.Write(w);
            w.Add(98, 0);
        }
    }
}

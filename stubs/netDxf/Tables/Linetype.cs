// Stand-in for netDxf (2.1 API): Linetype, the dash pattern of a line.
namespace netDxf.Tables
{
    public class Linetype
    {
        private readonly string description;
        private readonly double[] segments;

        private Linetype(string name, string description, params double[] segments)
        {
            this.Name = name;
            this.description = description;
            this.segments = segments;
        }

        internal string Name { get; }

        public static Linetype Continuous => new Linetype("Continuous", "Solid line");
        /// <summary>
        /// Dash, gap, dot, gap: a length of 0 is a dot, a negative length a gap.
        /// </summary>
        public static Linetype DashDot => new Linetype("DashDot", "Dash dot __ . __ . __", 0.5, -0.25, 0, -0.25);

        // Every line type table holds ByBlock and ByLayer.
        internal static Linetype ByBlock => new Linetype("ByBlock", "");
        internal static Linetype ByLayer => new Linetype("ByLayer", "");

        internal void Write(DxfWriter w, string table)
        {
            w.Record("LTYPE", table, "AcDbLinetypeTableRecord", this.Name);
            w.Add(3, this.description);
            w.Add(72, 65);
            w.Add(73, this.segments.Length);
            double length = 0;
            foreach (double segment in this.segments)
                length += System.Math.Abs(segment);
            w.Add(40, length);
            foreach (double segment in this.segments)
            {
                w.Add(49, segment);
                w.Add(74, 0);
            }
        }
    }
}

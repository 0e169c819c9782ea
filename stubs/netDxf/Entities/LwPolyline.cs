// Stand-in for netDxf (2.1 API): LwPolyline and LwPolylineVertex, a light-weight polyline.
using System.Collections.Generic;

namespace netDxf.Entities
{
    /// <summary>
    /// Vertices here hold only a fixed position; netDxf's also carry bulge and widths.
    /// </summary>
    public class LwPolylineVertex
    {
        public LwPolylineVertex(double x, double y)
        {
            this.Position = new Vector2(x, y);
        }

        public Vector2 Position { get; }
    }

    public class LwPolyline : EntityObject
    {
        public List<LwPolylineVertex> Vertexes { get; } = new List<LwPolylineVertex>();
        public bool IsClosed { get; set; }

        internal override void Write(DxfWriter w)
        {
            w.Entity("LWPOLYLINE", this, "AcDbPolyline");
            w.Add(90, this.Vertexes.Count);
            w.Add(70, this.IsClosed ? 1 : 0);
            foreach (LwPolylineVertex vertex in this.Vertexes)
                w.Add(10, vertex.Position);
        }
    }
}

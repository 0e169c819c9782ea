// Stand-in for netDxf (2.1 API): Leader, an arrowed line to a text.
using System.Collections.Generic;
using netDxf.Tables;

namespace netDxf.Entities
{
    /// <summary>
    /// The arrow is on the first vertex. The text (Annotation) stands just past the last vertex, on
    /// the side the last segment points to, with the height and gap of the style.
    /// </summary>
    public class Leader : EntityObject
    {
        private readonly List<Vector2> vertexes;
        private readonly DimensionStyle style;

        public Leader(string text, IEnumerable<Vector2> vertexes, DimensionStyle style)
        {
            this.vertexes = new List<Vector2>(vertexes);
            this.style = style;
            Vector2 end = this.vertexes[this.vertexes.Count - 1], before = this.vertexes[this.vertexes.Count - 2];
            double gap = style.TextOffset * style.DimScaleOverall;
            if (end.X < before.X)
                gap = -gap;
            this.Annotation = new MText
            {
                Value = text,
                Position = new Vector3(end.X + gap, end.Y, 0),
                Height = style.TextHeight * style.DimScaleOverall,
                AttachmentPoint = gap < 0 ? MTextAttachmentPoint.MiddleRight : MTextAttachmentPoint.MiddleLeft,
                Style = style.TextStyle
            };
        }

        public EntityObject Annotation { get; }
        public bool ShowArrowhead { get; set; } = true;

        internal override void Write(DxfWriter w)
        {
            w.Entity("LEADER", this, "AcDbLeader");
            w.Add(3, w.Register(this.style));
            w.Add(71, this.ShowArrowhead ? 1 : 0);
            w.Add(72, 0);
            // Made with a text annotation; no hook line, the vertices give the landing.
            w.Add(73, 0);
            w.Add(74, 0);
            w.Add(75, 0);
            w.Add(40, this.style.TextHeight * this.style.DimScaleOverall);
            w.Add(76, this.vertexes.Count);
            foreach (Vector2 vertex in this.vertexes)
                w.Add(10, new Vector3(vertex.X, vertex.Y, 0));
            w.Add(340, w.Handle(this.Annotation));
            this.Annotation.Write(w);
        }
    }
}

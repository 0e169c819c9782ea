// Stand-in for netDxf (2.1 API): MText, a multi-line text, and MTextAttachmentPoint.
using System;
using netDxf.Tables;

namespace netDxf.Entities
{
    /// <summary>
    /// The point of the text that stands at its Position (values as in DXF).
    /// </summary>
    public enum MTextAttachmentPoint
    {
        TopLeft = 1,
        TopCenter = 2,
        MiddleLeft = 4,
        MiddleCenter = 5,
        MiddleRight = 6,
        BottomCenter = 8
    }

    /// <summary>
    /// The Value keeps MText codes such as \P (new line) and {\S...;} (stacked text) as they are.
    /// </summary>
    public class MText : EntityObject
    {
        public string Value { get; set; } = "";
        public Vector3 Position { get; set; }
        public double Height { get; set; } = 1;
        public MTextAttachmentPoint AttachmentPoint { get; set; } = MTextAttachmentPoint.TopLeft;
        public TextStyle Style { get; set; }
        /// <summary>
        /// In degrees, counter-clockwise.
        /// </summary>
        public double Rotation { get; set; }

        internal override void Write(DxfWriter w)
        {
            w.Entity("MTEXT", this, "AcDbMText");
            w.Add(10, this.Position);
            w.Add(40, this.Height);
            w.Add(41, 0.0);
            w.Add(71, (int)this.AttachmentPoint);
            w.Add(72, 1);
            // A DXF line holds at most 250 characters: longer text goes first in pieces of 250.
            string text = this.Value ?? "";
            for (; text.Length > 250; text = text.Substring(250))
                w.Add(3, text.Substring(0, 250));
            w.Add(1, text);
            w.Add(7, w.Register(this.Style));
            double angle = this.Rotation * Math.PI / 180;
            w.Add(11, new Vector3(Math.Cos(angle), Math.Sin(angle), 0));
        }
    }
}

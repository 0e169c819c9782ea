// Stand-in for netDxf (2.1 API): Circle.
namespace netDxf.Entities
{
    public class Circle : EntityObject
    {
        /// <summary>
        /// A radius of zero or less is kept here; netDxf's Circle throws
        /// ArgumentOutOfRangeException for it.
        /// </summary>
        public Circle(Vector3 center, double radius)
        {
            this.Center = center;
            this.Radius = radius;
        }

        internal Vector3 Center { get; }
        internal double Radius { get; }

        internal override void Write(DxfWriter w)
        {
            w.Entity("CIRCLE", this, "AcDbCircle");
            w.Add(10, this.Center);
            w.Add(40, this.Radius);
        }
    }
}

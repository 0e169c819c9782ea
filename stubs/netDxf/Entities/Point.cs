// Stand-in for netDxf (2.1 API): Point, a point entity.
namespace netDxf.Entities
{
    public class Point : EntityObject
    {
        public Point(double x, double y, double z)
        {
            this.Position = new Vector3(x, y, z);
        }

        /// <summary>
        /// Read-only here; netDxf's Point lets Position be set.
        /// </summary>
        public Vector3 Position { get; }

        internal override void Write(DxfWriter w)
        {
            w.Entity("POINT", this, "AcDbPoint");
            w.Add(10, this.Position);
        }
    }
}

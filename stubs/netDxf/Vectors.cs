// Stand-in for netDxf (2.1 API): Vector2 and Vector3, the coordinates of the entities.
namespace netDxf
{
    public struct Vector2
    {
        public Vector2(double x, double y)
        {
            this.X = x;
            this.Y = y;
        }

        public double X { get; }
        public double Y { get; }
    }

    public struct Vector3
    {
        public Vector3(double x, double y, double z)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
        }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }
    }
}

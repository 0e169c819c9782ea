using System.Collections.Generic;

namespace DataReinforcedConcrete.DataMaterials
{
    /// <summary>
    /// Minimum cover for durability of reinforcing steel, cmin,dur in mm, from EN 1992-1-1 Table
    /// 4.4N: one row per structural class, one column per exposure class.
    /// </summary>
    public class ConcreteCover
    {
        public static ConcreteCover Data = new ConcreteCover();

        public List<VariableConcreteCover> listData = new List<VariableConcreteCover>()
        {
            //                        X0  XC1 XC2/XC3 XC4 XD1/XS1 XD2/XS2 XD3/XS3
            new VariableConcreteCover("S1", 10, 10, 10, 15, 20, 25, 30),
            new VariableConcreteCover("S2", 10, 10, 15, 20, 25, 30, 35),
            new VariableConcreteCover("S3", 10, 10, 20, 25, 30, 35, 40),
            new VariableConcreteCover("S4", 10, 15, 25, 30, 35, 40, 45),
            new VariableConcreteCover("S5", 15, 20, 30, 35, 40, 45, 50),
            new VariableConcreteCover("S6", 20, 25, 35, 40, 45, 50, 55)
        };
    }

    /// <summary>
    /// One row of the cover table. The grid shows the structural class in column 0 and the
    /// covers in the columns after it.
    /// </summary>
    public class VariableConcreteCover
    {
        private int[] _cmin;

        public VariableConcreteCover(string StructuralClass, params int[] cmin)
        {
            this.StructuralClass = StructuralClass;
            this._cmin = cmin;
        }

        /// <summary>
        /// Cover in the given grid column; column 0, the class name, holds none.
        /// </summary>
        public int Cover(int IndexColumn)
        {
            return IndexColumn > 0 ? this._cmin[IndexColumn - 1] : 0;
        }

        public string StructuralClass { get; private set; }
        public int X0 { get { return this._cmin[0]; } }
        public int XC1 { get { return this._cmin[1]; } }
        public int XC2XC3 { get { return this._cmin[2]; } }
        public int XC4 { get { return this._cmin[3]; } }
        public int XD1XS1 { get { return this._cmin[4]; } }
        public int XD2XS2 { get { return this._cmin[5]; } }
        public int XD3XS3 { get { return this._cmin[6]; } }
    }
}

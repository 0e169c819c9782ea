/*
 * Keeps one set of longitudinal bars, up to four rows of a count and diameter each, consistent
 * while it is edited. Property setters recompute the area As, the distance d = cnom + Dstirrup +
 * yo from the face to the bars' centroid, ds = h - d and the per-row count limits, then raise a
 * change event. Setters call one another, so a single edit can clamp counts, clear lower rows and
 * rerun CalAs several times. CheckEnableAs tells whether the stored As and d still match the rows.
 */
using System;
using System.Windows;
using DataReinforcedConcrete;
using static System.Math;
namespace FRB_BeamBending.Variables
{
    [Serializable]
    public class ParameterSteel : VariableBase
    {
        #region Private
        private double _bs;
        private double _h;

        /// <summary>
        /// Row 1 is the row nearest the face; each further row lies inward from the one before it,
        /// a clear spacing a away, as the yo formulas assume.
        /// </summary>
        private int _Dia1;
        private int _Dia2;
        private int _Dia3;
        private int _Dia4;

        /// <summary>
        /// Largest bar count each row may hold; each nNmax setter clamps its own count down to it.
        /// </summary>
        private int _n1max;
        private int _n2max;
        private int _n3max;
        private int _n4max;


        private int _n1;
        private int _n2;
        private int _n3;
        private int _n4;

        private double _As1;
        private double _As2;
        private double _As3;
        private double _As4;
        private double _As;

        private Visibility _StatusAs2;
        private Visibility _StatusAs3;
        private Visibility _StatusAs4;

        private bool _CheckEnableAs;

        private double _a;
        private double _cnom;
        private int _Dstirrup;
        private double _yo;
        private double _d;
        private double _ds;
        #endregion

        #region Constructor
        /// <summary>
        /// Khởi tạo giá trị mặc định
        /// </summary>
        public ParameterSteel()
        {
            // Only row 1 starts visible; a lower row is shown once the row above has both a count
            // and a diameter above zero.
            StatusAs2 = Visibility.Collapsed;
            StatusAs3 = Visibility.Collapsed;
            StatusAs4 = Visibility.Collapsed;

        }
        #endregion

        #region Methods

        /// <summary>
        /// Nhập giá trị
        /// </summary>
        /// <param name="DataInput"></param>
        public void Input(ParameterSteel DataInput)
        {
            // Copies another set through its property setters, so each setter's cascade runs. As,
            // a, cnom and d come after the rows, so the loaded As and d remain rather than those
            // CalAs derived, and CheckEnableAs ends false if they differ from the rows.
            this.bs = DataInput.bs;
            this.h = DataInput.h;
            this.Dstirrup = DataInput.Dstirrup;


            this.Dia1 = DataInput.Dia1;
            this.Dia2 = DataInput.Dia2;
            this.Dia3 = DataInput.Dia3;
            this.Dia4 = DataInput.Dia4;

            this.n1 = DataInput.n1;
            this.n2 = DataInput.n2;
            this.n3 = DataInput.n3;
            this.n4 = DataInput.n4;

            this.As = DataInput.As;

            this.a = DataInput.a;
            this.cnom = DataInput.cnom;
            this.d = DataInput.d;

        }
        #endregion

        #region Properties
        public double bs
        {
            get { return this._bs; }
            set
            {
                this._bs = value;
                // Width only changes how many bars fit side by side, so all four limits are
                // recomputed by CheckNumberBars() with no height check.
                CheckNumberBars();
                this.OnPropertyChanged("bs");
            }
        }
        public double h
        {
            get { return this._h; }
            set
            {
                this._h = value;
                // d does not depend on h, so only ds = h - d is refreshed; CheckRowBars then tests
                // whether the deepest filled row still fits within half the height.
                this.ds = this.h - this.d;
                CheckRowBars();
                this.OnPropertyChanged("h");
            }
        }
        public double a
        {
            get { return this._a; }
            set
            {
                this._a = value;
                // Skipped with no steel, since yo divides by As and would give NaN; the spacing
                // shifts rows 2 to 4 and so moves d.
                if (this.As != 0)
                    this.d = this.cnom + this.Dstirrup + this.yo;
                CheckNumberBars();
                this.OnPropertyChanged("a");
            }
        }
        public double cnom
        {
            get { return this._cnom; }
            set
            {
                this._cnom = value;
                // A cover change moves d, as a spacing change does.
                if (this.As != 0)
                    this.d = this.cnom + this.Dstirrup + this.yo;
                this.OnPropertyChanged("cnom");
            }
        }
        public int Dstirrup
        {
            get { return this._Dstirrup; }
            set
            {
                this._Dstirrup = value;
                // The stirrup diameter enters d = cnom + Dstirrup + yo, and CalAs recomputes d
                // along with As.
                if (this.As != 0)
                    CalAs();
                this.OnPropertyChanged("Dstirrup");
            }
        }
        public double yo
        {
            get
            {
                // Row centres are measured from the outer face of row 1: with Dia1 = 20, Dia2 = 16
                // and a = 25, yo1 = 10 and yo2 = 20 + 25 + 8 = 53.
                double yo1 = this.Dia1 / 2.0;
                double yo2 = this.Dia1 + this.a + this.Dia2 / 2.0;
                double yo3 = this.Dia1 + this.a + this.Dia2 + this.a + this.Dia3 / 2.0;
                double yo4 = this.Dia1 + this.a + this.Dia2 + this.a + this.Dia3 + this.a + this.Dia4 / 2.0;
                // Area-weighted centroid of the rows, divided by the stored As: 2 bars of 20
                // (628.3) and 2 of 16 (402.1) give yo = (628.3 × 10 + 402.1 × 53) / 1030.4 ≈ 26.8.
                // It is only valid once As equals the row sum, which CalAs sets before reading yo.
                return _yo = (this.As1 * yo1 + this.As2 * yo2 + this.As3 * yo3 + this.As4 * yo4) / this.As;
            }
        }
        public double d
        {
            get { return this._d; }
            set
            {
                this._d = value;
                // Every d change refreshes ds, then CheckAs clears CheckEnableAs if d no longer
                // matches the bar layout, as when a value is typed in directly.
                this.ds = this.h - this.d;
                CheckAs();
                this.OnPropertyChanged("d");
            }
        }
        public double ds
        {
            get { return this._ds; }
            private set
            {
                this._ds = value;
                this.OnPropertyChanged("ds");
            }
        }
        public int Dia1
        {
            get { return this._Dia1; }
            set
            {
                // Row 1 is first tested against the height, then As and d are recomputed, its
                // width limit refreshed, and the lower rows opened or cleared.
                this._Dia1 = value;
                CheckRowBars();
                CalAs();
                CheckNumberBars(1);
                CheckStatusAs2();
                this.OnPropertyChanged("Dia1");
            }
        }
        public int Dia2
        {
            get { return this._Dia2; }
            set
            {
                this._Dia2 = value;
                CalAs();
                CheckNumberBars(2);
                CheckStatusAs3();
                this.OnPropertyChanged("Dia2");
            }
        }
        public int Dia3
        {
            get { return this._Dia3; }
            set
            {
                this._Dia3 = value;
                CalAs();
                CheckNumberBars(3);
                CheckStatusAs4();
                this.OnPropertyChanged("Dia3");
            }
        }
        public int Dia4
        {
            get { return this._Dia4; }
            set
            {
                this._Dia4 = value;
                CalAs();
                CheckNumberBars(4);
                this.OnPropertyChanged("Dia4");
            }
        }
        public int n1max
        {
            get { return this._n1max; }
            set
            {
                this._n1max = value;
                // A negative limit leaves the count alone; otherwise a count above the limit is
                // cut to it through n1, which reruns CalAs and may clear the lower rows.
                if (this.n1 > this.n1max && this.n1max >= 0)
                    this.n1 = n1max;
                this.OnPropertyChanged("n1max");
            }
        }
        public int n2max
        {
            get { return this._n2max; }
            set
            {
                this._n2max = value;
                if (this.n2 > this.n2max && this.n2max >= 0)
                    this.n2 = n2max;
                this.OnPropertyChanged("n2max");
            }
        }
        public int n3max
        {
            get { return this._n3max; }
            set
            {
                this._n3max = value;
                if (this.n3 > this.n3max && this.n3max >= 0)
                    this.n3 = n3max;
                this.OnPropertyChanged("n3max");
            }
        }
        public int n4max
        {
            get { return this._n4max; }
            set
            {
                this._n4max = value;
                if (this.n4 > this.n4max && this.n4max >= 0)
                    this.n4 = n4max;
                this.OnPropertyChanged("n4max");
            }
        }
        public int n1
        {
            get { return this._n1; }
            set
            {
                // Each count change recomputes As and d, then opens row 2 or, with no bars, clears
                // rows 2 to 4.
                this._n1 = value;
                CalAs();
                CheckStatusAs2();
                this.OnPropertyChanged("n1");
            }
        }
        public int n2
        {
            get { return this._n2; }
            set
            {
                this._n2 = value;
                CalAs();
                CheckStatusAs3();
                this.OnPropertyChanged("n2");
            }
        }
        public int n3
        {
            get { return this._n3; }
            set
            {
                this._n3 = value;
                CalAs();
                CheckStatusAs4();
                this.OnPropertyChanged("n3");
            }
        }
        public int n4
        {
            get { return this._n4; }
            set
            {
                this._n4 = value;
                CalAs();
                this.OnPropertyChanged("n4");
            }
        }
        /// <summary>
        /// Bar area times count: 3 bars of diameter 16 give 3 × π × 8² ≈ 603.2; each getter also
        /// stores its result in its backing field.
        /// </summary>
        public double As1 { get { return this._As1 = this.n1 * PI * Pow(this.Dia1 / 2.0, 2); } }
        public double As2 { get { return this._As2 = this.n2 * PI * Pow(this.Dia2 / 2.0, 2); } }
        public double As3 { get { return this._As3 = this.n3 * PI * Pow(this.Dia3 / 2.0, 2); } }
        public double As4 { get { return this._As4 = this.n4 * PI * Pow(this.Dia4 / 2.0, 2); } }

        public double As
        {
            get { return this._As; }
            set
            {
                // Setting As directly keeps the given value and does not touch d; CheckAs then
                // marks the set as no longer matching its rows if the two differ.
                this._As = value;
                CheckAs();
                this.OnPropertyChanged("As");
            }
        }
        public Visibility StatusAs2
        {
            get { return this._StatusAs2; }
            private set
            {
                this._StatusAs2 = value;
                this.OnPropertyChanged("StatusAs2");
            }
        }
        public Visibility StatusAs3
        {
            get { return this._StatusAs3; }
            set
            {
                this._StatusAs3 = value;
                this.OnPropertyChanged("StatusAs3");
            }
        }
        public Visibility StatusAs4
        {
            get { return this._StatusAs4; }
            set
            {
                this._StatusAs4 = value;
                this.OnPropertyChanged("StatusAs4");
            }
        }
        

        public bool CheckEnableAs
        {
            get { return this._CheckEnableAs; }
            private set
            {
                this._CheckEnableAs = value;
                this.OnPropertyChanged("CheckEnableAs");
            }
        }
        #endregion

        #region Calculation Custom

        /// <summary>
        /// Hàm tính toán lại diện tích cốt thép
        /// </summary>
        public void CalAs()
        {
            // As is assigned before d because yo divides by the stored As; a zero area leaves d at
            // its old value.
            this.As = As1 + As2 + As3 + As4;
            if (As != 0)
                d = cnom + Dstirrup + yo;
            // Set last so that any mismatch the As and d setters flagged along the way is
            // overwritten; this is the only place the flag turns true.
            CheckEnableAs = true;
        }

        public void CheckAs()
        {
            // Exact floating-point comparison against the values recomputed from the rows.
            if (this.As != (As1 + As2 + As3 + As4) ||
                this.d != cnom + Dstirrup + yo)
                CheckEnableAs = false;
        }

        /// <summary>
        /// Kiểm Tra Trạng Thái As2
        /// </summary>
        private void CheckStatusAs2()
        {
            // An empty row 1 cuts away every lower row: zeroing n2 runs its setter, which
            // recomputes As and d and cascades through CheckStatusAs3 as well.
            if (n1 > 0 && Dia1 > 0)
                StatusAs2 = Visibility.Visible;
            else
            {
                n2 = 0;
                Dia2 = 0;
                StatusAs2 = Visibility.Collapsed;

                n3 = 0;
                Dia3 = 0;
                StatusAs3 = Visibility.Collapsed;

                n4 = 0;
                Dia4 = 0;
                StatusAs4 = Visibility.Collapsed;
            }


        }
        private void CheckStatusAs3()
        {
            if (n2 > 0 && Dia2 > 0)
                StatusAs3 = Visibility.Visible;
            else
            {
                n3 = 0;
                Dia3 = 0;
                StatusAs3 = Visibility.Collapsed;

                n4 = 0;
                Dia4 = 0;
                StatusAs4 = Visibility.Collapsed;
            }

        }
        private void CheckStatusAs4()
        {
            if (n3 > 0 && Dia3 > 0)
                StatusAs4 = Visibility.Visible;
            else
            {
                n4 = 0;
                Dia4 = 0;
                StatusAs4 = Visibility.Collapsed;
            }

        }

        /// <summary>
        /// Tính toán lại giá trị số thanh
        /// </summary>
        private void CheckNumberBars(int n = 0)
        {
            // Row limit from width: n bars with n - 1 gaps a need n × Dia + (n - 1) × a ≤ bs, so n
            // ≤ (bs + a) / (Dia + a), truncated; bs = 300, a = 25, Dia = 20 gives 325 / 45 → 7.
            switch (n)
            {
                case 0:
                    n1max = (int)((this.bs + a) / (Dia1 + a));
                    n2max = (int)((this.bs + a) / (Dia2 + a));
                    n3max = (int)((this.bs + a) / (Dia3 + a));
                    n4max = (int)((this.bs + a) / (Dia4 + a));
                    break;
                case 1:
                    n1max = (int)((this.bs + a) / (this.Dia1 + a));
                    break;
                case 2:
                    // Row 2 is allowed only if rows 1 and 2 with their gaps fit within half the
                    // height: h = 300, a = 25, Dia1 = Dia2 = 20 leaves 150 - 102.5 = 47.5. With h
                    // = 200 it leaves -2.5, so the limit becomes 0, which clamps n2 to 0.
                    if (this.h / 2.0 - a - Dia1 - a - Dia2 - a / 2.0 < 0)
                        n2max = 0;
                    else
                        n2max = (int)((this.bs + a) / (Dia2 + a));
                    break;
                case 3:
                    if (this.h / 2.0 - a - Dia1 - a - Dia2 - a - Dia3 - a / 2.0 < 0)
                        n3max = 0;
                    else
                        n3max = (int)((this.bs + a) / (Dia3 + a));
                    break;
                case 4:
                    if (this.h / 2.0 - a - Dia1 - a - Dia2 - a - Dia3 - a - Dia4 - a / 2.0 < 0)
                        n4max = 0;
                    else
                        n4max = (int)((this.bs + a) / (Dia4 + a));
                    break;


            }

        }
        private void CheckRowBars()
        {
            // Only the deepest filled row is checked, and it only ever gets its limit set to zero;
            // row 1 alone has its width limit recomputed when it fits.
            if (As4 > 0)
            {
                if (this.h / 2.0 - a - Dia1 - a - Dia2 - a - Dia3 - a - Dia4 - a / 2.0 < 0)
                    n4max = 0;
            }
            else if (As3 > 0)
            {
                if (this.h / 2.0 - a - Dia1 - a - Dia2 - a - Dia3 - a / 2.0 < 0)
                    n3max = 0;
            }
            else if (As2 > 0)
            {
                if (this.h / 2.0 - a - Dia1 - a - Dia2 - a / 2.0 < 0)
                    n2max = 0;
            }
            else
            {
                if (this.h / 2.0 - a - Dia1 - a / 2.0 < 0)
                    n1max = 0;
                else
                    CheckNumberBars(1);
            }

        }


        #endregion


    }
}

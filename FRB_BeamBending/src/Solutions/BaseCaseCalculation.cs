using FRB_BeamBending.Variables;

namespace FRB_BeamBending.Solutions
{
    /// <summary>
    /// Collects loads, section, material and FRP data in the units used by the design checks. The
    /// derived fields are filled by subclasses.
    /// </summary>
    public class BaseCaseCalculation : BaseClass
    {
        #region Load
        public double Mo;// Nhập : Mô men do tải trọng bản thân (KN.m)
        public double Mdl;//Nhập : Mô men do tỉnh tải (KN.m) 
        public double Mll;//Nhập : Mô men do hoạt tải (KN.m) 
        public double Ms;//Nhập : Mô men do dài hạn (KN.m) 
        public double Mrq;//Nhập : Mô men do ngắn hạn (KN.m)
        public double Mus;//Mô men trong giai đoạn sử dụng : Ms + Mrq
        public double Mrd;
        #endregion

        #region Parameter Cross Section
        public double b;
        public double h;

        public double bf;
        public double hf;
        public double hw;

        public double dst;
        public double dsc; // :Nhập    :Khoảng cách từ bề mặt chịu nén đến tâm cốt thép chịu nén 
        #endregion

        #region Parameter Concrete 
        public double fck;// :Nhập    :Cường độ đặc trưng chịu nén của bê tông (MPa)
        public double fctm;//   :Tính   :Cường độ chịu kéo trung bình (MPa) 
        public double fcd;// :Tính   :Cường độ tính toán của bê tông = fck / FactorPartialConcrete (Mpa)

        public double ec;//    :Tính   :Biến dạng nén lớn nhất ở mép beton (mm/mm)
        public double ece;//    :Nhập   :Biến dạng nén cực hạn của bê tông (x-10^-3)
        public double FactorPartialConcrete;//  :Nhập   :Hệ số độ tin cậy-predictive level of assessment (partial factor) (=1.5 as recommended)
        public double FactorCreepConcrete;//    :Nhập   :Hệ số xét tới việc giảm khả năng chịu tải do dài hạn (Thường lấy =0.7)

        public double Ec;// :Tính   :Mô đun đàn hồi BT (MPa)
        public double Ece;// :Tính   :Mô đun đàn hồi BT dài hạn:=Ec/(1+fi), Trong đó: fi=2 cho sự kết hợp không thuận lợi, fi=0.6 cho sự kết hợp thuận lợi(MPa)
        #endregion

        #region Steel Parameter
        public double fyk; //:Nhập    :Giới hạn chảy của thép chịu kéo (MPa)
        public double fsd;//    :Tính   :fsd=fyk/gamma, Gamma : là hệ số độ tin cậy của cốt thép (Nhập từ bên ngoài)
        public double Es;//     :Nhập   :Mô đun đàn hồi của thép(MPa)
        public double est;//    :Nhập   :Biến dạng kéo giới hạn của thép chịu kéo =1.0E-2; (Biến dạng kéo giới hạn của thép, thông thường=0.01 bằng 1%)
        public double FactorPartialSteel;//   :Nhập   :Hệ số độ tin cậy-predictive level of assessment (partial factor) (=1.15 as recommended)


        public double AlphaSteel;
        #endregion

        #region Rebar A
        public double Ast;//    :Tính toán từ bên ngoài
        public double Asc;//   :Tính toán từ bên ngoài
        #endregion

        #region FRP Parameter
        public double ffk;// :Nhập    :Ứng suất danh định giới hạn của sợi FRP
        public double efk;// :Nhập    :Biến dạng kéo đặc trưng giới hạn của sợi FRP
        public double efu;// :Nhập    :Biến dạng kéo cực hạn của sợi FRP
        public double efd; // :Tính toán từ bên ngoài
        public double efe; // :Tính toán từ bên ngoài
        public double ef;// :Tính toán từ bên ngoài


        public double Efk;//    :Nhập   :Mô đun đàn hồi đặc trưng của sợi FRP
        public double Efd;//   :Tính toán từ bên ngoài

        public double FactorPartialFRP;// :Nhập    :Hệ số độ tin cậy-predictive level of assessment (partial factor) (=1.20 as recommended)


        public double AlphaFRP;
        #endregion

        public double kd;//:Tính toán từ bên ngoài, =1 cho hệ số tải trọng tĩnh, =2/3 cho tải trọng chu kỳ
        public double fss;// :Tính
        public double ffs;// :Tính
        public double tf;// :Tính
        public double wf;// :Tính
        public double Af;// :Tính

        protected double I;
        protected double xo;
        protected double eo;
        protected double c;


        public BaseCaseCalculation(ParameterLoad DataLoad, ParameterBeam DataBeam, bool CalMinThickFRP = false)
        {
            #region Load
            this.Mo = DataLoad.Mo;
            this.Mdl = DataLoad.Mdl;
            this.Mll = DataLoad.Mll;
            this.Ms = DataLoad.Ms;
            this.Mus = DataLoad.Mus;
            // Mrq is taken from the input's Mrd.
            this.Mrq = DataLoad.Mrd;
            #endregion

            #region Beam Parameter
            // Beam dimensions are multiplied by 1000, for example 0.3 becomes 300.
            this.b = DataBeam.b * 1000;
            this.h = DataBeam.h * 1000;
            this.bf = DataBeam.beff * 1000;
            this.hf = DataBeam.hf * 1000;
            this.hw = DataBeam.hw * 1000;

            // The tension depth is ds = h − d of the tension set, measured from the compression
            // face. The compression depth is d of the compression set itself.
            this.dst = DataBeam.Steel.ParameterAs1.ds;
            this.dsc = DataBeam.Steel.ParameterAs2.d;
            #endregion

            #region Concrete Parameter
            this.fck = DataBeam.Concrete.fck;
            this.fctm = DataBeam.Concrete.fctm;
            // ×1000 here: an Ecm of 30 becomes 30000.
            this.Ec = DataBeam.Concrete.Ecm * 1000;
            // The input is per mille: 3.5 becomes 0.0035 strain.
            this.ece = DataBeam.Concrete.ecu2 / 1000;

            this.FactorCreepConcrete = DataBeam.Concrete.FactorCreep;
            this.FactorPartialConcrete = DataBeam.Concrete.FactorPartial;
            #endregion

            #region Steel Parameter
            this.fyk = DataBeam.Steel.Material.fyk;
            this.Es = DataBeam.Steel.Material.Es * 1000;
            this.FactorPartialSteel = DataBeam.Steel.Material.FactorPartial;
            this.Ast = DataBeam.Steel.ParameterAs1.As;
            this.Asc = DataBeam.Steel.ParameterAs2.As;
            #endregion

            #region FRP Parameter 
            this.ffk = DataBeam.FRP.Material.ftk;
            // The input is a percentage: 1.5 becomes 0.015 strain.
            this.efk = DataBeam.FRP.Material.efu / 100;
            this.Efk = DataBeam.FRP.Material.Ef * 1000;
            this.FactorPartialFRP = DataBeam.FRP.Material.FactorPartial;
            this.tf = DataBeam.FRP.Parameter.tf;
            this.wf = DataBeam.FRP.Parameter.wf * 1000;
            #endregion
        }

        /// <summary>
        /// The constructor does not call this method, so the derived fields stay zero unless a
        /// subclass runs it.
        /// </summary>
        protected virtual void Calculation(bool CalMinThickFRP = false)
        {

        }


    }
    /// <summary>
    /// Lớp Tính toán theo tiêu chuẩn TR55
    /// </summary>
    class BaseCaseCalculationTR55 : BaseCaseCalculation
    {
        public BaseCaseCalculationTR55(ParameterLoad DataLoad, ParameterBeam DataBeam, bool CalMinThickFRP = false)
            : base(DataLoad, DataBeam, CalMinThickFRP)
        { }


    }
    /// <summary>
    /// Lớp Tính toán theo tiêu chuẩn ACI440
    /// </summary>
    class BaseCaseCalculationACI440 : BaseCaseCalculation
    {
        #region Parameter
        /// <summary>
        /// Concrete stress block factors used by the ACI440 checks.
        /// </summary>
        protected double Beta1;
        protected double Alpha1;
        #endregion

        public BaseCaseCalculationACI440(ParameterLoad DataLoad, ParameterBeam DataBeam, bool CalMinThickFRP = false)
            : base(DataLoad, DataBeam, CalMinThickFRP)
        { }

    }
    /// <summary>
    /// Lớp Tính toán theo tiêu chuẩn FIB14
    /// </summary>
    class BaseCaseCalculationFIB14 : BaseCaseCalculation
    {
        #region Parameter
        protected double psi;
        protected double dg;
        #endregion

        public BaseCaseCalculationFIB14(ParameterLoad DataLoad, ParameterBeam DataBeam, bool CalMinThickFRP = false)
            : base(DataLoad, DataBeam, CalMinThickFRP)
        { }


    }
}

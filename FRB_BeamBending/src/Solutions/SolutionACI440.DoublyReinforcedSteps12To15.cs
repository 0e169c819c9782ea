/*
 * Checks a doubly reinforced, FRP-strengthened beam whose concrete crushes. The checks run from
 * solving the neutral axis, through the moment capacity for each combination of failure mode and
 * compression-steel yielding, to the service-stress and creep-rupture limits. All methods share
 * the class fields: Step12 sets c, efe, est and fsd, and the Step13 variants read them. Step14
 * sets kd and fss, and Step15 needs both, so Step14 must run before Step15. Every method computes
 * its numbers whether or not ContentCalculation is set. That flag only controls whether a readable
 * trace is appended to PresentCalculation. Each trace line ends with a marker such as \bb, \bg or
 * \br, and \bg is written on passing outcomes and \br on failing ones.
 */
using System;
using System.Linq;

namespace FRB_BeamBending.Solutions
{
    public partial class SolutionACI440 : BaseSolution
    {
        private partial class CaseDoublyReinforced : BaseCaseCalculationACI440
        {
            /// <summary>
            /// Crushing of concrete
            /// </summary>
            private void Step12(bool ContentCalculation = false)
            {
                // Pins the top-fibre concrete strain to its limit ec, because this step assumes
                // crushing. Every strain below is derived from ece, which is why the trace at the
                // FRP-strain line can print ec in its place.
                ece = ec;

                // A, D and C are the coefficients of A·c² + D·c + C = 0, the force balance
                // multiplied through by c. Concrete block plus elastic compression steel on one
                // side, ece·(c − dsc)/c·Es·Asc, equals tension steel plus FRP on the other, ((h −
                // c)/c·ece − eo)·Efd·Af.
                double A, C, D;
                A = Alpha1 * fcd * Beta1 * b;
                // Collects every term linear in c. D reads fsd as it stands on entry; the value
                // assigned a few lines below is the one the Step13 methods later use.
                D = ((ece * Es * Asc) - Ast * fsd) + (ece + eo) * Efd * Af;
                // Holds the terms with no c, which come from the dsc and h offsets. With positive
                // inputs C is negative and A positive, so the discriminant exceeds D² and the '+'
                // root below is the single positive depth.
                C = - ece * (Es * Asc * dsc + Efd * Af * h);
                // Worked example: A = 2000, D = 100000, C = −1e8 gives a discriminant of 1e10 +
                // 8e11 = 8.1e11, whose square root is 900000, so c = (−100000 + 900000) / 4000 =
                // 200 mm.
                c = (- D + Math.Sqrt(Math.Pow(D, 2) - 4 * A * C)) / (2 * A);

                // Linear strain profile: the strain at depth h is ece scaled by (h − c)/c.
                // Subtracting eo leaves only the strain the laminate picks up after bonding.
                efe = ece * (h - c) / c - eo;
                // Adds eo back to get the total strain at the bottom face, then scales it by
                // similar triangles to the tension-steel depth dst.
                est = ((efe + eo) * (dst - c)) / (h - c);
                // Elastic-perfectly-plastic steel with fyk as the cap. With Es = 200000 and fyk =
                // 420, est = 0.0015 gives fsd = 300, while est = 0.0025 gives 500, which is capped
                // to 420.
                if (Es * est <= fyk) fsd = Es * est;
                else fsd = fyk;

                // Only the report text depends on this flag; c, efe, est and fsd have already been
                // stored.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 12: CRUSHING OF CONCRETE WITHOUT YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\bb\n");
                    PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                    PresentCalculation.AppendFormat("\t\tα_1 x f_cd x β_1 x b x c + [(c - d_sc) / c] x E_s x A_sc = A_st x f_sd + [(h - c) / c x ε_c - ε_o] x E_f x A_f\n");
                    PresentCalculation.AppendFormat("\tWhere c can be solved with the help of a quadratic equation:\n");
                    PresentCalculation.AppendFormat("\t\tC_1 x c^2 + C_6 x c + C_7 = 0\n");
                    PresentCalculation.AppendFormat("\tWith:\tC_1 \t= α_1 x f_cd x β_1 x b\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= {0} x {1} x {2} x {3}\n", Alpha1.ToString("f2"), fcd.ToString("f0"), Beta1.ToString("f2"), b);
                    PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", A.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \tC_6 \t= ε_c x E_s x A_sc - A_st x f_sd + (ε_c + ε_o) x E_f x A_f\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= {0} x {1} x {2} - {3} x {4} + ({0} + {5}) x {6} x {7}\n", ece.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), eo.ToString("f0"), Efd.ToString("f0"), Af.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", D.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \tC_7 \t= - ε_cu x (E_s x A_sc x d_sc + E_f x A_f x h)\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= - {0} x ({1} x {2} x {3} + {4} x {5} x {6})\n", ece.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"), Efd.ToString("f0"), Af.ToString("f0"), h);
                    PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", C.ToString("f0"));
                    PresentCalculation.AppendFormat("\t⇒   \tc   \t= [-C_6 + sqrt(C_6^2 - 4 x C_1 x C_7)] / (2 x C_1)\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n", A.ToString("f0"), D.ToString("f0"), C.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \t    \t= {0} (mm)\n", c.ToString("f0"));
                    PresentCalculation.AppendFormat("\tThe strain in FRP laminate:\n");
                    PresentCalculation.AppendFormat("\t\tε_fe\t= ε_c x (h - c) / c - ε_o\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x ({1} - {2}) / {2} - {3}\n", ec.ToString("f4"), h, c.ToString("f0"), eo.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", efe.ToString("f4"));
                    PresentCalculation.AppendFormat("\tThe strain in the reinforcing steel:\n");
                    PresentCalculation.AppendFormat("\t\tε_s \t= (ε_fe + ε_o) x [(d_st - c) / (h - c)]\n");
                    PresentCalculation.AppendFormat("\t\t    \t= ({0} + {1}) x [({2} - {3}) / ({4} - {3})]\n", efe.ToString("f4"), eo.ToString("f4"), dst.ToString("f0"), c.ToString("f0"), h);
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", est.ToString("f4"));
                }
                // Status false makes the check use ε = ec at the top fibre. CheckYield false marks
                // the non-yielding result with \bg, matching this step's assumption. The returned
                // bool is not used here.
                CheckCompressionSteel(ContentCalculation: ContentCalculation, Status: false, CheckYield: false);
            }

            /// <summary>
            /// Moment capacity for laminate failure with yielded compression steel. Returns true
            /// when the design moment Mrd, as it stands after CheckMrd, reaches the required moment
            /// Mrq.
            /// </summary>
            private bool Step13I(bool ContentCalculation = false)
            {
                // FRP stress from the effective laminate strain set in Step12. Both Mnf formulas
                // in the laminate-failure variants use it.
                double residual = efe * Efd;
                // Moments are taken about the centroid of the stress block, at Beta1·c/2 from the
                // top. The compression steel carries fyk because it has yielded. When dsc exceeds
                // Beta1·c/2 its term turns negative and lowers Mns. Dividing by 10⁶ turns N·mm
                // into kN·m.
                double Mns = (Asc * fyk * (Beta1 * c / 2 - dsc) + Ast * fsd * (dst - Beta1 * c / 2)) / Math.Pow(10, 6);
                // The laminate sits at depth h, so its lever arm to the block centroid is h −
                // Beta1·c/2.
                double Mnf = Af * residual * (h - Beta1 * c / 2) / Math.Pow(10, 6);

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 13.I: FLEXURAL CAPACITY AFTER STRENGTHENING IN CASE FAILURE IN LAMINATE WITH YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\bb\n");
                    PresentCalculation.AppendFormat("\tDesign bending moment capacity:\n");
                    PresentCalculation.AppendFormat("\tAn additional reduction factor, ψ_f = 0.85, is applied to the contribution of the FRP system.\n");
                    PresentCalculation.AppendFormat("\t\tM_n\t= A_sc x f_s x [(β_1 x c) / 2 - d_sc) + A_st x f_s x [d_st - (β_1 x c) / 2] + ψ_f x A_f x f_fe x [h - (β_1 x c) / 2]\n");
                    PresentCalculation.AppendFormat("\tSteel contribution to bending:\n");
                    PresentCalculation.AppendFormat("\t\tM_ns\t= A_sc x f_s x [(β_1 x c) / 2 - d_sc) + A_st x f_s x [d_st - (β_1 x c) / 2]\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x {1} x [({2} x {3}) / 2 - {4}) + {5} x {1} x [{6} - ({2} x {3}) / 2]\n", Asc.ToString("f0"), fsd.ToString("f0"), Beta1.ToString("f2"), c.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Nmm) = {1} (kNm)\n", (Mns * Math.Pow(10, 6)).ToString("f0"), Mns.ToString("f0"));
                    PresentCalculation.AppendFormat("\tFRP contribution to bending:\n");
                    PresentCalculation.AppendFormat("\t\tM_nf\t= A_f x ε_fe x E_fd x [h - (β_1 x c) / 2]\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x {1} x {2} x [{3} - ({4} x {5}) / 2]\n", Af.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), h, Beta1.ToString("f2"), c.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Nmm) = {1} (kNm)\n", (Mnf * Math.Pow(10, 6)).ToString("f0"), Mnf.ToString("f0"));
                }

                // The last argument is false for the laminate-failure variants (13.I and 13.II)
                // and true for the crushing variants (13.III and 13.IV). The result is read from
                // Mrd, not from a return value.
                CheckMrd(Mns, Mnf, ContentCalculation, false);
                if (Mrd >= Mrq) return true;
                return false;
            }

            /// <summary>
            /// Same structure as Step13I, but the compression steel stays elastic, so its stress
            /// comes from the strain profile instead of fyk.
            /// </summary>
            private bool Step13II(bool ContentCalculation = false)
            {
                double residual = efe * Efd;
                // The compression-steel strain comes from the bottom-face total strain (efe + eo)
                // by similar triangles, (c − dsc)/(h − c). Example: c = 100, dsc = 50, h = 500 and
                // efe + eo = 0.01 give 50/400·0.01 = 0.00125, which times Es = 200000 is 250
                // N/mm².
                double Mns = ((c - dsc) / (h - c) * (efe + eo) * Es * Asc * (Beta1 * c / 2 - dsc) + Ast * fsd * (dst - Beta1 * c / 2)) / Math.Pow(10, 6);
                double Mnf = Af * residual * (h - Beta1 * c / 2) / Math.Pow(10, 6);

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 13.II: FLEXURAL CAPACITY AFTER STRENGTHENING IN CASE FAILURE IN LAMINATE WITHOUT YIELDING IN THE COMPRESSION STEEL REINFORCEMENT\bb\n");
                    PresentCalculation.AppendFormat("\tDesign bending moment capacity:\n");
                    PresentCalculation.AppendFormat("\tAn additional reduction factor, ψ_f = 0.85, is applied to the contribution of the FRP system.\n");
                    PresentCalculation.AppendFormat("\t\tM_n\t= (c - d_sc) / (h - c) x (ε_f + ε_o) x E_s x A_sc x [(β_1 x c) / 2 - d_sc] + A_st x f_st x [d - (β_1 x c) / 2]\n");
                    PresentCalculation.AppendFormat("\t\t   \t+ ψ_f x A_f x ε_fe x E_fd x [d_f - (β_1 x c) / 2]\n");
                    PresentCalculation.AppendFormat("\tSteel contribution to bending:\n");
                    PresentCalculation.AppendFormat("\t\tM_ns\t= (c - d_sc) / (h - c) x (ε_f + ε_o) x E_s x A_sc x [(β_1 x c) / 2 - d_sc] + A_st x f_st x [d_st - (β_1 x c) / 2]\n");
                    PresentCalculation.AppendFormat("\t\t    \t= ({0} - {1}) / ({2} - {0}) x ({3} + {4}) x {5} x {6} x [({7} x {0}) / 2 - {1}] + {8} x {9} x [{10} - ({7} x {0}) / 2]\n", c.ToString("f0"), dsc.ToString("f0"), h, efe.ToString("f4"), eo.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), Beta1.ToString("f2"), Ast.ToString("f0"), fsd.ToString("f0"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Nmm) = {1} (kNm)\n", (Mns * Math.Pow(10, 6)).ToString("f0"), Mns.ToString("f0"));
                    PresentCalculation.AppendFormat("\tFRP contribution to bending:\n");
                    PresentCalculation.AppendFormat("\t\tM_nf\t= A_f x ε_fe x E_fd x [h - (β_1 x c) / 2]\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x {1} x {2} x [{3} - ({4} x {5}) / 2]\n", Af.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), h, Beta1.ToString("f2"), c.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Nmm) = {1} (kNm)\n", (Mnf * Math.Pow(10, 6)).ToString("f0"), Mnf.ToString("f0"));
                }

                CheckMrd(Mns, Mnf, ContentCalculation, false);
                if (Mrd >= Mrq) return true;
                return false;
            }

            /// <summary>
            /// Crushing with yielded compression steel. Here the FRP strain is rebuilt from ec
            /// instead of being read from efe.
            /// </summary>
            private bool Step13III(bool ContentCalculation = false)
            {
                double residual = efe * Efd;
                // Same steel term as Step13I: yielded compression steel at fyk and tension steel
                // at fsd, about the block centroid.
                double Mns = (Asc * fyk * (Beta1 * c / 2 - dsc) + Ast * fsd * (dst - Beta1 * c / 2)) / Math.Pow(10, 6);
                // (h − c)/c·ec − eo is the laminate strain for a top strain of ec. Because Step12
                // set ece = ec, it matches efe for the same c.
                double Mnf = ((h - c) / c * ec - eo) * Efd * Af * (h - Beta1 * c / 2) / Math.Pow(10, 6);

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 13.III: FLEXURAL CAPACITY AFTER STRENGTHENING IN CASE CRUSHING OF CONCRETE WITH YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\bb\n");
                    PresentCalculation.AppendFormat("\tDesign bending moment capacity:\n");
                    PresentCalculation.AppendFormat("\tAn additional reduction factor, ψ_f = 0.85, is applied to the contribution of the FRP system.\n");
                    PresentCalculation.AppendFormat("\t\tM_n\t= A_sc x f_y x [(β_1 x c) / 2 - d_sc] + A_st x f_y x [d_st - (β_1 x c) / 2] + ψ_f x [(h - c) / c x ε_c - ε_o] x E_f x A_f x [h - (β_1 x c) / 2]\n");
                    PresentCalculation.AppendFormat("\tSteel contribution to bending:\n");
                    PresentCalculation.AppendFormat("\t\tM_ns\t= A_sc x f_y x [(β_1 x c) / 2 - d_sc] + A_st x f_y x [d_st - (β_1 x c) / 2]\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x {1} x [({2} x {3}) / 2 - {4}] + {5} x {1} x [{6} - ({2} x {3}) / 2]\n", Asc.ToString("f0"), fsd.ToString("f0"), Beta1.ToString("f2"), c.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Nmm) = {1} (kNm)\n", (Mns * Math.Pow(10, 6)).ToString("f0"), Mns.ToString("f0"));
                    PresentCalculation.AppendFormat("\tFRP contribution to bending:\n");
                    PresentCalculation.AppendFormat("\t\tM_nf\t= [(h - c) / c x ε_c - ε_o] x E_f x A_f x [h - (β_1 x c) / 2]\n");
                    PresentCalculation.AppendFormat("\t\t    \t= [({0} - {1}) / {1} x {2} - {3}] x {4} x {5} x [{0} - (β_1 x {1}) / 2]\n", h.ToString("f0"), c.ToString("f0"), ec.ToString("f4"), eo.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Nmm) = {1} (kNm)\n", (Mnf * Math.Pow(10, 6)).ToString("f0"), Mnf.ToString("f0"));
                }

                // True selects the crushing handling in CheckMrd, as for Step13IV.
                CheckMrd(Mns, Mnf, ContentCalculation, true);
                if (Mrd >= Mrq) return true;
                return false;
            }

            /// <summary>
            /// Crushing with elastic compression steel. Both the steel and the FRP strains are
            /// scaled from the top-fibre limit ec.
            /// </summary>
            private bool Step13IV(bool ContentCalculation = false)
            {
                double residual = efe * Efd;
                // The compression-steel strain is ec·(c − dsc)/c, the top strain carried down to
                // depth dsc. Example: c = 120, dsc = 40 and ec = 0.003 give 0.002, or 400 N/mm² at
                // Es = 200000.
                double Mns = ((c - dsc) / c * ec * Es * Asc * (Beta1 * c / 2 - dsc) + Ast * fsd * (dst - Beta1 * c / 2)) / Math.Pow(10, 6);
                // Same FRP term as Step13III.
                double Mnf = ((h - c) / c * ec - eo) * Efd * Af * (h - Beta1 * c / 2) / Math.Pow(10, 6);

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 13.IV: FLEXURAL CAPACITY AFTER STRENGTHENING IN CASE CRUSHING OF CONCRETE WITHOUT YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\bb\n");
                    PresentCalculation.AppendFormat("\tDesign bending moment capacity:\n");
                    PresentCalculation.AppendFormat("\tAn additional reduction factor, ψ_f = 0.85, is applied to the contribution of the FRP system.\n");
                    PresentCalculation.AppendFormat("\t\tM_n\t= [(c - d_sc) / c x ε_c] x E_s x A_sc x [(β_1 x c) / 2 - d_sc] + A_st x f_y x [d_st - (β_1 x c) / 2]\n");
                    PresentCalculation.AppendFormat("\t\t   \t+ ψ_f x [(h - c) / c x ε_c - ε_o] x E_f x A_f x [h - (β_1 x c) / 2]\n");
                    PresentCalculation.AppendFormat("\tSteel contribution to bending:\n");
                    PresentCalculation.AppendFormat("\t\tM_ns\t= [(c - d_sc) / c x ε_c] x E_s x A_sc x [(β_1 x c) / 2 - d_sc] + A_st x f_y x [d_st - (β_1 x c) / 2]\n");
                    PresentCalculation.AppendFormat("\t\t    \t= [({0} - {1}) / {0} x {2}] x {3} x {4} x [({5} x {0}) / 2 - {1}] + {6} x {7} x [{8} - ({5} x {0}) / 2]\n", c.ToString("f0"), dsc.ToString("f0"), ec.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), Beta1.ToString("f2"), Ast.ToString("f0"), fsd.ToString("f0"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Nmm) = {1} (kNm)\n", (Mns * Math.Pow(10, 6)).ToString("f0"), Mns.ToString("f0"));
                    PresentCalculation.AppendFormat("\tFRP contribution to bending:\n");
                    PresentCalculation.AppendFormat("\t\tM_nf\t= [(h - c) / c x ε_c - ε_o] x E_f x A_f x [h - (β_1 x c) / 2]\n");
                    PresentCalculation.AppendFormat("\t\t    \t= [({0} - {1}) / {1} x {2} - {3}] x {4} x {5} x [{0} - (β_1 x {1}) / 2]\n", h.ToString("f0"), c.ToString("f0"), ec.ToString("f4"), eo.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Nmm) = {1} (kNm)\n", (Mnf * Math.Pow(10, 6)).ToString("f0"), Mnf.ToString("f0"));
                }

                CheckMrd(Mns, Mnf, ContentCalculation, true);
                if (Mrd >= Mrq) return true;
                return false;
            }

            /// <summary>
            /// Step 14: Check service stresses in the reinforcement steer and the lammiate
            /// </summary>
            private bool Step14(bool ContentCalculation = false)
            {
                // Reinforcement ratios of the tension steel and the FRP, both taken over the same
                // area b·dst.
                double ρs = (Ast / (b * dst));
                double ρf = (Af / (b * dst));
                // Positive root of the cracked-section neutral-axis equation, as a fraction k of
                // dst. By operator precedence the h/dst factor only multiplies the FRP term inside
                // the 2·(…). Example: ρs·Es/Ece = 0.08, ρf·Efd/Ece = 0.01 and h/dst = 1.1 give
                // sqrt(0.09² + 2·(0.08 + 0.011)) − 0.09 = sqrt(0.1901) − 0.09 ≈ 0.346.
                double a = Math.Sqrt(Math.Pow(ρs * Es / Ece + ρf * Efd / Ece, 2) + 2 * (ρs * Es / Ece + ρf * Efd / Ece * (h / dst))) - (ρs * Es / Ece + ρf * Efd / Ece);
                // Stored in a field because Step15 reads kd, so Step14 must run first.
                kd = a * dst;
                // Ms is in kN·m, so it is scaled to N·mm. The eo term adds the moment tied to the
                // strain the laminate carries before strengthening. The denominator sums the
                // stiffness times lever-arm products of the steel at dst and the FRP at h, both
                // measured from kd/3. The result is the steel service stress in N/mm².
                fss = (Ms * Math.Pow(10, 6) + eo * Af * Efd * (h - kd / 3)) * (dst - kd) * Es / (Ast * Es * (dst - kd / 3) * (dst - kd) + Af * Efd * (h - kd / 3) * (h - kd));

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 14: CHECK SERVICE STRESSES IN THE REINFORCING STEEL AND THE FRP.\bb\n");
                    PresentCalculation.AppendFormat("\tCalculate the elastic depth to the cracked neutral axis. This can be simplified ");
                    PresentCalculation.AppendFormat("for a rectangular beam without compression reinforcement as follows:\n");
                    PresentCalculation.AppendFormat("\t\tk \t= sqrt[(ρ_s x E_s / E_c + ρ_f x E_f / E_c )^2\n");
                    PresentCalculation.AppendFormat("\t\t  \t+ 2 x [ ρ_s x E_s / E_c + ρ_f x E_f / E_c x ( d_f / d )] ]\n");
                    PresentCalculation.AppendFormat("\t\t  \t- (ρ_s x E_s / E_c + ρ_f x E_f / E_c )\n");
                    PresentCalculation.AppendFormat("\t\t  \t= sqrt[({0} x {1} / {2} + {3} x {4} / {2} )^2\n", ρs.ToString("f4"), Es, Ece.ToString("f0"), ρf.ToString("f4"), Efd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t  \t+ 2 x [ {0} x {1} / {2} + {3} x {4} / {2} x ( {5} / {6} )] ]\n", ρs.ToString("f4"), Es, Ece.ToString("f0"), ρf.ToString("f4"), Efd.ToString("f0"), h, dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t  \t- ({0} x {1} / {2} + {3} x {4} / {2} )\n", ρs.ToString("f4"), Es, Ece.ToString("f0"), ρf.ToString("f4"), Efd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t  \t= {0}\n", a.ToString("f3"));
                    PresentCalculation.AppendFormat("\t\tkd\t= {0} x {1}\n", a.ToString("f3"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t  \t= {0} (mm)\n", kd.ToString("f0"));
                    PresentCalculation.AppendFormat("\tCalculate the stress level in the reinforcing steel using Eq.10-14 ");
                    PresentCalculation.AppendFormat("and verify that it is less than the recommended limit per Eq.10-6 (from 440.2R-08):\n");
                    PresentCalculation.AppendFormat("\t\tf_s,s\t= ([ M_s + ε_bi x A_f x E_f x ( d_f - kd / 3 )] x ( d - kd ) x E_s )\n");
                    PresentCalculation.AppendFormat("\t\t     \t/ ( A_s x E_s x ( d - kd / 3) x ( d - kd ) + A_f x E_f x ( d_f - kd / 3) x ( d_f - kd ) )\n");
                    PresentCalculation.AppendFormat("\t\tf_s,s\t= ([ {0} + {1} x {2} x {3} x ( {4} - {5} / 3 )] x ( {6} - {5} ) x {7} )\n", (Ms * Math.Pow(10, 6)).ToString("E3"), eo.ToString("f4"), Af.ToString("f0"), Efd.ToString("f0"), h.ToString("f0"), kd.ToString("f0"), dst.ToString("f0"), Es);
                    PresentCalculation.AppendFormat("\t\t     \t/ ( {0} x {1} x ( {2} - {3} / 3) x ( {2} - {3} ) + {4} x {5} x ( {6} - {3} / 3) x ( {6} - {3} ) )\n", Ast.ToString("f0"), Es, dst.ToString("f0"), kd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), h);
                    PresentCalculation.AppendFormat("\t\t     \t= {0} ( N/mm^2 )\n", fss.ToString("f0"));
                    // Limit of 0.8·fyk; with fyk = 420 the steel must stay at or below 336 N/mm².
                    if (fss <= 0.8 * fyk)
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_s,s = {0}0.8 x f_y = {1} (N/mm^2)\n", fss <= 0.8 * fyk ? fss.ToString("f0") + " (N/mm^2) < " : "= ", (0.8 * fyk).ToString("f0"));
                        PresentCalculation.AppendFormat("\tThe stress level in the reinforcing steel is within the recommended limit.\bg\n", fss.ToString("f0"), (0.8 * fyk).ToString("f0"));
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_s,s = {0} ( N/mm^2 ) > 0.8 x f_y = {1} ( N/mm^2 )\n", fss.ToString("f0"), (0.8 * fyk).ToString("f0"));
                        PresentCalculation.AppendFormat("\tThe stress level in the reinforcing steel is not within the recommended limit.\br\n", fss.ToString("f0"), (0.8 * fyk).ToString("f0"));
                    }
                }

                // The verdict is recomputed outside the report block, so the return value does not
                // depend on ContentCalculation.
                if (fss <= 0.8 * fyk) return true;
                return false;
            }

            /// <summary>
            /// Step 15: Check creep-rupture limit of FRP at service
            /// </summary>
            private bool Step15(bool ContentCalculation = false)
            {
                // Converts the steel service stress into the FRP stress. It scales by the modular
                // ratio Efd/Es and by the depth ratio (h − kd)/(dst − kd), then removes the
                // pre-existing strain eo. Example: fss = 250, Efd/Es = 0.3 and a depth ratio of
                // 1.2 give 90; eo = 0.0005 with Efd = 60000 subtracts 30, leaving ffs = 60.
                ffs = fss * (Efd / Es) * (h - kd) / (dst - kd) - eo * Efd;
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 15: CHECK CREEP RUPTURE LIMIT AT SERVICE OF THE FRP.\bb\n");
                    PresentCalculation.AppendFormat("\tCalculate the stress level in the FRP using Eq. 10-15 and verify that it is less than creep-rupture ");
                    PresentCalculation.AppendFormat("stress limit given in Table 10.1 (from 440.2R-08).\n\tAssume that the full service load is sustained.\n");
                    PresentCalculation.AppendFormat("\t\tf_f,s\t= f_s,s x ( E_f / E_s ) x [( d_f - kd ) / ( d - kd )] - ε_bi x E_f\n");
                    PresentCalculation.AppendFormat("\t\t     \t= {0} x ( {1} / {2} ) x [( {3} - {4} ) / ( {5} - {4} )] - {6} x {1}\n", fss.ToString("f0"), Efd.ToString("f0"), Es.ToString("f0"), h, kd.ToString("f0"), dst.ToString("f0"), eo.ToString("f4"));
                    PresentCalculation.AppendFormat("\t\t     \t= {0} ( N/mm^2 )\n", ffs.ToString("f0"));
                    PresentCalculation.AppendFormat("\tFor a carbon FRP system, the sustained plus cyclic stress limit is obtained from Table 10.1 (from 440.2R-08):\n");
                    PresentCalculation.AppendFormat("\t\tSustained plus cyclic stress limit = 0.55 x f_f,u\n");
                    PresentCalculation.AppendFormat("\t\t0.55 x f_f,u = 0.55 x {0} = {1} ( N/mm^2 )\n", ffk.ToString("f0"), (0.55 * ffk).ToString("f0"));
                    // The creep-rupture limit is 0.55·ffk; with ffk = 2000 the FRP service stress
                    // must not exceed 1100 N/mm².
                    if (ffs <= 0.55 * ffk)
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_f,s = {0} ( N/mm^2 ) < 0.55 x f_f,u = {1} ( N/mm^2 )\n", ffs.ToString("f0"), (0.55 * ffk).ToString("f0"));
                        PresentCalculation.AppendFormat("\tThe stress level in the FRP is within the recommended sustained plus cyclic stress limit.\bg\n");
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_f,s = {0} ( N/mm^2 ) > 0.55 x f_f,u = {1} ( N/mm^2 )\n", ffs.ToString("f0"), (0.55 * ffk).ToString("f0"));
                        PresentCalculation.AppendFormat("\tThe stress level in the FRP is not within the recommended sustained plus cyclic stress limit.\br\n");
                    }
                }

                // As in Step14, the boolean is decided outside the report block.
                if (ffs <= 0.55 * ffk) return true;
                return false;
            }
            
            /// <summary>
            /// Check Yield of Compression Steel
            /// </summary>
            private bool CheckCompressionSteel(bool CheckYield = true, bool ContentCalculation = false, bool Status = true)
            {
                double ef, esc;
                // Status true is the laminate-failure case. The top strain is unknown there, so it
                // is rebuilt from the bottom-face total strain (efe + eo) by the ratio c/(h − c).
                if (Status)
                {
                    ef = (efe + eo) * c / (h - c);
                    esc = ef * (1 - dsc / c);
                }
                else
                {
                    // In the crushing case the top fibre sits at its limit ec. Both branches then
                    // carry the strain down to dsc with the same factor (1 − dsc/c), so a dsc at
                    // or below the top of a positive c gives a non-positive esc, which counts as
                    // not yielding.
                    ef = ec;
                    esc = ef * (1 - dsc / c);
                }
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\tCheck yielding in the compression steel reinforcement:\n");
                    PresentCalculation.AppendFormat("\t- The composite sheet fails:\n");
                    if (Status)
                    {
                        PresentCalculation.AppendFormat("\t  \tε_cf\t= (ε_f + ε_o) x c / (h - c)\n");
                        PresentCalculation.AppendFormat("\t  \t    \t= ({0} + {1}) x {2} / ({3} - {2})\n", efe.ToString("f4"), eo.ToString("f4"), c.ToString("f0"), h);
                        PresentCalculation.AppendFormat("\t  \t    \t= {0}\n", ef.ToString("f4"));
                    }
                    else PresentCalculation.AppendFormat("\t  \tε_cf\t= ε_c = {0}\n", ef.ToString("f4"));
                    PresentCalculation.AppendFormat("\t- The strain in compression steel:\n");
                    PresentCalculation.AppendFormat("\t  \tε_sc\t= ε_cf x (1 - d_sc / c)\n");
                    PresentCalculation.AppendFormat("\t  \t    \t= {0} x (1 - {1} / {2})\n", ef.ToString("f4"), dsc.ToString("f0"), c.ToString("f0"));
                    PresentCalculation.AppendFormat("\t  \t    \t= {0}\n", esc.ToString("f4"));
                    // Yield strain, for example 420 / 200000 = 0.0021. Each outcome gets \bg when
                    // it matches CheckYield and \br otherwise.
                    if (esc >= fyk / Es)
                    {
                        PresentCalculation.AppendFormat("\tBecause, ε_sc = {0} ≥ f_yk / E_s = {1}\n", esc.ToString("f4"), (fyk / Es).ToString("f4"));
                        PresentCalculation.AppendFormat("\tSo, {0} with yielding in the compression steel reinforcement.", Status ? "failure in laminate" : "crushing of concrete");
                        if (CheckYield) PresentCalculation.AppendFormat("\bg\n");
                        else PresentCalculation.AppendFormat("\br\n");
                        // PresentResult[2] is only written when ContentCalculation is true, so a
                        // run without the trace leaves it unchanged.
                        PresentResult[2] = string.Format("{0} with yielding in the compression steel reinforcement.", Status ? "Failure in laminate" : "Crushing of concrete");
                    }
                    else 
                    {
                        PresentCalculation.AppendFormat("\tBecause, ε_sc = {0} < f_yk / E_s = {1}\n", esc.ToString("f4"), (fyk / Es).ToString("f4"));
                        PresentCalculation.AppendFormat("\tSo, {0} without yielding in the compression steel reinforcement.", Status ? "failure in laminate" : "crushing of concrete");
                        if (CheckYield) PresentCalculation.AppendFormat("\br\n");
                        else PresentCalculation.AppendFormat("\bg\n");
                        PresentResult[2] = string.Format("{0} without yielding in the compression steel reinforcement.", Status ? "Failure in laminate" : "Crushing of concrete");
                    }
                }
                // Repeats the yield comparison so that the returned value is set even when no
                // trace is written.
                if (esc >= fyk / Es) return true;
                return false;
            }
        }
    }
}

/*
 * Carries out steps 12 to 15 of a T-beam strengthening check. Each step writes its results into
 * shared fields and, when ContentCalculation is true, appends a worked report to
 * PresentCalculation. Step12 solves a quadratic for c under concrete crushing, first with the
 * flange width and then with the web width if the root exceeds hf, and then runs the compression
 * steel check. The four Step13 variants each compute Mrd in kNm from c for one failure mode and
 * return whether it reaches Mrq. Step14 sets kd and the service steel stress fss, and Step15 needs
 * both of them to get the FRP service stress ffs.
 */
using System;

using FRB_BeamBending.Variables;

namespace FRB_BeamBending.Solutions
{
    public partial class SolutionTR55 : BaseSolution
    {
        private partial class CaseDoublyReinforcedBeamT : BaseCaseCalculationTR55
        {
            /// <summary>
            /// Sets c from a force balance under concrete crushing in which the compression steel
            /// stress is taken as elastic, so any Step13 variant that reads c must run after this
            /// step. It ends with the compression steel check using the concrete strain.
            /// </summary>
            private void Step12(Boolean ContentCalculation = false)
            {
                // Step13III and Step13IV read ece, so they see this value only once Step12 has
                // run.
                this.ece = this.ec;
                // A, B and C are the coefficients of A·c² + B·c + C = 0, with the full width bf
                // carrying the compression block. When the strain, stiffness, area and depth
                // factors are positive, C is negative, so B² − 4AC exceeds B² and the square root
                // is real.
                double A = 0.6 * this.fcd * this.bf;
                double B = this.ece * this.Es * this.Asc - this.Ast * this.fsd + (this.ece + this.eo) * this.Efd * this.Af;
                double C = -this.ece * (this.Es * this.Asc * this.dsc + this.Efd * this.Af * this.h);
                // Only the + root is taken: with A > 0 and C < 0 the two roots have opposite signs
                // and this one is positive. Example: A = 2, B = −6, C = −8 gives sqrt(36 + 64) =
                // 10 and X1 = (6 + 10) / 4 = 4.
                double X1 = (-B + Math.Sqrt(Math.Pow(B, 2) - 4 * A * C)) / (2 * A);
                // The local c shadows the field, so the field is always written through this.c.
                // These four locals stay 0 unless the web branch runs, and they are printed only
                // in that branch.
                double a = 0, B1 = 0, b = 0, c = 0;

                // Equality with hf counts as in-flange, and X1 is kept as the result.
                if (X1 <= this.hf) this.c = X1;
                else
                {
                    // Web case: the leading coefficient uses b instead of bf, and the linear
                    // coefficient gains 0.6·fcd·(bf − b)·hf, the fixed force of the flange
                    // overhang. The constant term is computed exactly as C was.
                    a = 0.6 * this.fcd * this.b;
                    B1 = 0.6 * this.fcd * (this.bf * this.hf - this.b * this.hf) + this.ece * this.Es * this.Asc - this.Ast * this.fsd + (this.ece + this.eo) * this.Efd * this.Af;
                    b = -this.ece * (this.Es * this.Asc * this.dsc + this.Efd * this.Af * this.h);
                    c = (-B1 + Math.Sqrt(Math.Pow(B1, 2) - 4 * a * b)) / (2 * a);
                    this.c = c;
                }

                // The report is built only on request, and neither c nor the check below depends
                // on it.
                if (ContentCalculation)
                {
                    this.PresentCalculation.AppendFormat("\nSTEP 12:\tCRUSHING OF CONCRETE WITHOUT YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\x08b\n");
                    this.PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                    this.PresentCalculation.AppendFormat("\t\t0.67 x f_cd x 0.9 x b_f x c + [(c - d_sc) / c] x E_s x A_sc = A_st x f_sd + [(h - c) / c x ε_c - ε_o] x E_f x A_f\n");
                    this.PresentCalculation.AppendFormat("\tWhere c can be solved with the help of a quadratic equation:\n");
                    this.PresentCalculation.AppendFormat("\t\tC_1 x c^2 + C_6 x c + C_7 = 0\n");
                    this.PresentCalculation.AppendFormat("\tWith:\tC_1 \t= 0.6 x f_cd x b_f\n");
                    this.PresentCalculation.AppendFormat("\t     \t    \t= 0.6 x {0} x {1}\n", this.fcd.ToString("f0"), this.bf);
                    this.PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", A.ToString("f0"));
                    this.PresentCalculation.AppendFormat("\t     \tC_6 \t= ε_c x E_s x A_sc - A_st x f_sd + (ε_c + ε_o) x E_f x A_f\n");
                    this.PresentCalculation.AppendFormat("\t     \t    \t= {0} x {1} x {2} - {3} x {4} + ({0} + {5}) x {6} x {7}\n",
                        this.ece.ToString("f4"), this.Es.ToString("f0"), this.Asc.ToString("f0"), this.Ast.ToString("f0"), this.fsd.ToString("f0"), this.eo.ToString("f0"), this.Efd.ToString("f0"), this.Af.ToString("f0"));
                    this.PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", B.ToString("f0"));
                    this.PresentCalculation.AppendFormat("\t     \tC_7 \t= - ε_cu x (E_s x A_sc x d_sc + E_f x A_f x h)\n");
                    this.PresentCalculation.AppendFormat("\t     \t    \t= - {0} x ({1} x {2} x {3} + {4} x {5} x {6})\n",
                        this.ece.ToString("f4"), this.Es.ToString("f0"), this.Asc.ToString("f0"), this.dsc.ToString("f0"), this.Efd.ToString("f0"), this.Af.ToString("f0"), this.h);
                    this.PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", C.ToString("f0"));
                    this.PresentCalculation.AppendFormat("\t⇒   \tc   \t= [-C_6 + sqrt(C_6^2 - 4 x C_1 x C_7)] / (2 x C_1)\n");
                    this.PresentCalculation.AppendFormat("\t     \t    \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n", A.ToString("f0"), B.ToString("f0"), C.ToString("f0"));
                    this.PresentCalculation.AppendFormat("\t     \t    \t= {0} (mm)\n", X1.ToString("f0"));
                    // Repeats the hf test on X1 so the printed path matches the branch chosen for
                    // c.
                    if (X1 <= this.hf)
                    {
                        this.PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was correct:\n");
                        // When X1 < hf this prints "c = X1(mm) < h_f"; when they are equal it
                        // collapses to "c = h_f".
                        this.PresentCalculation.AppendFormat("\t\tc {1} h_f = {0} (mm)\n", this.hf, X1 < this.hf ? "= " + X1.ToString("f2") + "(mm) <" : "=");
                    }
                    else
                    {
                        this.PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was not correct:\n");
                        this.PresentCalculation.AppendFormat("\t\tc = {1} (mm) > h_f = {0} (mm)\n", this.hf, X1.ToString("f2"));
                        this.PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                        this.PresentCalculation.AppendFormat("\t\t0.67 x f_cd x 0.9 x [b_f x h_f + b_w x (c - h_f)] + [(c - d_sc) / c] x ε_cu x E_s x A_sc = A_st x f_sd + [(h - c) / c x ε_cu - ε_uo] x E_f x A_f\n");
                        this.PresentCalculation.AppendFormat("\tWhere c can be solved with the help of a quadratic equation:\n");
                        this.PresentCalculation.AppendFormat("\t\tC_1 x c^2 + C_6 x c + C_7 = 0\n");
                        this.PresentCalculation.AppendFormat("\tWith:\tC_1 \t= 0.6 x f_cd x b_w\n");
                        this.PresentCalculation.AppendFormat("\t     \t    \t= 0.6 x {0} x {1}\n", this.fcd.ToString("f0"), this.b);
                        this.PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", a.ToString("f0"));
                        this.PresentCalculation.AppendFormat("\t     \tC_6 \t= 0.6 x f_cd x (b_f x h_f - b_w x h_f) + ε_cu x E_s x A_sc - A_s x f_sd + (ε_cu + ε_uo) x E_f x A_f\n");
                        this.PresentCalculation.AppendFormat("\t     \t    \t= 0.6 x {0} x ({1} x {2} - {3} x {2}) + {4} x {5} x {6} - {7} x {8} + ({4} + {9}) x {10} x {11}\n",
                            this.fcd, this.bf, this.hf, this.b, this.ece.ToString("f4"), this.Es.ToString("f0"), this.Asc.ToString("f0"), this.Ast.ToString("f0"), this.fsd.ToString("f0"), this.eo.ToString("f0"), this.Efd.ToString("f0"), this.Af.ToString("f0"));
                        this.PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", B1.ToString("f0"));
                        this.PresentCalculation.AppendFormat("\t     \tC_7 \t= - ε_cu x E_f x A_f x h\n");
                        this.PresentCalculation.AppendFormat("\t     \t    \t= - {0} x {1} x {2} x {3}\n", this.ece.ToString("f4"), this.Efd.ToString("f0"), this.Af.ToString("f0"), this.h);
                        this.PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", b.ToString("f0"));
                        this.PresentCalculation.AppendFormat("\t⇒   \tc   \t= [-C_6 + sqrt(C_6^2 - 4 x C_1 x C_7)] / (2 x C_1)\n");
                        this.PresentCalculation.AppendFormat("\t     \t    \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n", a.ToString("f0"), B1.ToString("f0"), b.ToString("f0"));
                        this.PresentCalculation.AppendFormat("\t     \t    \t= {0} (mm)\n", c.ToString("f0"));
                    }
                }

                // Status false makes the check use ec directly and name the mode as crushing of
                // concrete. CheckYield false swaps the trailing markers of the two verdicts. The
                // returned flag is discarded here.
                this.CheckCompressionSteel(false, ContentCalculation, false);
            }

            /// <summary>
            /// Moment capacity with compression steel at fsd and the laminate at strain efe, each
            /// force times its lever from depth 0.45·c. The N·mm sum is divided by 10^6 to give
            /// kN·m. Mrd is stored even when no report is built, and the result is Mrd ≥ Mrq.
            /// </summary>
            private Boolean Step13I(Boolean ContentCalculation = false)
            {
                this.Mrd = (this.Asc * this.fsd * (0.45 * this.c - this.dsc) + this.Ast * this.fsd * (this.dst - 0.45 * this.c) + this.efe * this.Efd * this.Af * (this.h - 0.45 * this.c)) / Math.Pow(10d, 6);

                if (ContentCalculation)
                {
                    this.PresentCalculation.AppendFormat("\nSTEP 13.I: FLEXURAL CAPACITY AFTER STRENGTHENING IN CASE FAILURE IN LAMINATE WITH YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\x08b\n");
                    this.PresentCalculation.AppendFormat("\tDesign bending moment capacity:\n");
                    this.PresentCalculation.AppendFormat("\t\tM_rd\t= A_sc x f_sd x (0.45 x c - d_sc) + A_st x f_sd x (d_st - 0.45 x c) + ε_f x E_f x A_f x (h - 0.45 x c)\n");
                    this.PresentCalculation.AppendFormat("\t\t    \t= {0} x {1} x (0.45 x {2} - {3}) + {4} x {0} x ({5} - 0.45 x {2}) + {6} x {7} x {8} x ({9} - 0.45 x {2})\n",
                        this.Asc.ToString("f0"), this.fsd.ToString("f0"), this.c.ToString("f0"), this.dsc.ToString("f0"), this.Ast.ToString("f0"), this.dst.ToString("f0"), this.efe.ToString("f4"), this.Efd.ToString("f0"), this.Af.ToString("f0"), this.h);
                    this.PresentCalculation.AppendFormat("\t\t    \t= {0} (Nmm) = {1} (kNm)\n", (this.Mrd * Math.Pow(10, 6)).ToString("f0"), this.Mrd.ToString("f2"));
                    // CheckMrd only writes text; the flag returned below repeats the comparison,
                    // so it holds without a report.
                    this.CheckMrd(this.Mrd);
                }


                if (this.Mrd >= this.Mrq) return true;
                else return false;
            }
            /// <summary>
            /// Same as Step13I, except that the compression steel stress is elastic: its strain is
            /// (efe + eo)·(c − dsc)/(h − c), scaled linearly from the laminate level, times Es.
            /// This requires c ≠ h. Example: efe = 0.008, eo = 0.001, c = 100, dsc = 50 and h = 500
            /// give 0.009·50/400 = 0.001125.
            /// </summary>
            private Boolean Step13II(Boolean ContentCalculation = false)
            {
                this.Mrd = ((this.c - this.dsc) / (this.h - this.c) * (this.efe + this.eo) * this.Es * this.Asc *
                    (0.45 * this.c - this.dsc) + this.Ast * this.fsd * (this.dst - 0.45 * this.c) + this.efe * this.Efd * this.Af * (this.h - 0.45 * this.c)) / Math.Pow(10d, 6);

                if (ContentCalculation)
                {
                    this.PresentCalculation.AppendFormat("\nSTEP 13.II: FLEXURAL CAPACITY AFTER STRENGTHENING IN CASE FAILURE IN LAMINATE WITHOUT YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\x08b\n");
                    this.PresentCalculation.AppendFormat("\tDesign bending moment capacity:\n");
                    this.PresentCalculation.AppendFormat("\t\tM_rd\t= (c - d_sc) / (h - c) x (ε_f + ε_o) x E_s x A_sc x (0.45 x c - d_sc)\n" +
                        "\t\t\t+ A_st x f_sd x (d_st - 0.45 x c) + ε_f x E_f x A_f x (h - 0.45 x c)\n");
                    this.PresentCalculation.AppendFormat("\t\t    \t= ({0} - {1}) / ({2} - {0}) x ({3} + {4}) x {5} x {6} x (0.45 x {0} - {1})\n" +
                        "\t\t\t+ {7} x {8} x ({9} - 0.45 x {0}) + {3} x {10} x {11} x ({2} - 0.45 x {0})\n",
                        this.c.ToString("f0"), this.dsc.ToString("f0"), this.h, this.efe.ToString("f4"), this.eo.ToString("f4"), this.Es.ToString("f0"), this.Asc.ToString("f0"), this.Ast.ToString("f0"), this.fsd.ToString("f0"), this.dst.ToString("f0"), this.Efd.ToString("f0"), this.Af.ToString("f0"));
                    this.PresentCalculation.AppendFormat("\t\t    \t= {0} (Nmm) = {1} (kNm)\n", (this.Mrd * Math.Pow(10, 6)).ToString("f0"), this.Mrd.ToString("f2"));
                    this.CheckMrd(this.Mrd);
                }

                if (this.Mrd >= this.Mrq) return true;
                else return false;
            }
            /// <summary>
            /// Crushing case with yielded compression steel: the laminate strain is derived from
            /// ece as (h − c)/c·ece − eo, so c must be non-zero. CheckMrd is flagged as a crushing
            /// case, so it adds its extra advice when the capacity falls short.
            /// </summary>
            private Boolean Step13III(Boolean ContentCalculation = false)
            {
                this.Mrd = (this.Asc * this.fsd * (0.45 * this.c - this.dsc) + this.Ast * this.fsd * (this.dst - 0.45 * this.c) + ((this.h - this.c) / this.c * this.ece - this.eo) *
                    this.Efd * this.Af * (this.h - 0.45 * this.c)) / Math.Pow(10d, 6);

                if (ContentCalculation)
                {
                    this.PresentCalculation.AppendFormat("\nSTEP 13.III: FLEXURAL CAPACITY AFTER STRENGTHENING IN CASE CRUSHING OF CONCRETE WITH YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\x08b\n");
                    this.PresentCalculation.AppendFormat("\tDesign bending moment capacity:\n");
                    this.PresentCalculation.AppendFormat("\t\tM_rd\t= A_sc x f_sd x (0.45 x c - d_sc) + A_st x f_sd x (d_st - 0.45 x c)\n" +
                        "\t\t\t+ [(h - c) / c x ε_c - ε_o] x E_f x A_f x (h - 0.45 x c)\n");
                    this.PresentCalculation.AppendFormat("\t\t    \t= {0} x {1} x (0.45 x {2} - {3}) + {4} x {1} x ({5} - 0.45 x {2})\n" +
                        "\t\t\t+ [({6} - {2}) / {2} x {7} - {8}] x {9} x {10} x ({6} - 0.45 x {2})\n",
                        this.Asc.ToString("f0"), this.fsd.ToString("f0"), this.c.ToString("f0"), this.dsc.ToString("f0"), this.Ast.ToString("f0"), this.dst.ToString("f0"), this.h, this.ece.ToString("f4"), this.eo.ToString("f4"), this.Efd.ToString("f0"), this.Af.ToString("f0"));
                    this.PresentCalculation.AppendFormat("\t\t    \t= {0} (Nmm) = {1} (kNm)\n", (this.Mrd * Math.Pow(10, 6)).ToString("f0"), this.Mrd.ToString("f2"));
                    this.CheckMrd(this.Mrd, true);
                }

                if (this.Mrd >= this.Mrq) return true;
                else return false;
            }
            /// <summary>
            /// Crushing case with elastic compression steel: both its strain (c − dsc)/c·ece and
            /// the laminate strain are scaled from ece over the depth c, and the steel strain times
            /// Es gives its stress.
            /// </summary>
            private Boolean Step13IV(Boolean ContentCalculation = false)
            {
                this.Mrd = ((this.c - this.dsc) / this.c * this.ece * this.Es * this.Asc * (0.45 * this.c - this.dsc) + this.Ast * this.fsd * (this.dst - 0.45 * this.c) +
                    ((this.h - this.c) / this.c * this.ece - this.eo) * this.Efd * this.Af * (this.h - 0.45 * this.c)) / Math.Pow(10d, 6);

                if (ContentCalculation)
                {
                    this.PresentCalculation.AppendFormat("\nSTEP 13.IV: FLEXURAL CAPACITY AFTER STRENGTHENING IN CASE CRUSHING OF CONCRETE WITHOUT YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\x08b\n");
                    this.PresentCalculation.AppendFormat("\tDesign bending moment capacity:\n");
                    this.PresentCalculation.AppendFormat("\t\tM_rd\t= [(c - d_sc) / c x ε_c] x E_s x A_sc x (0.45 x c - d_sc) + A_st x f_sd x (d_st - 0.45 x c)\n" +
                        "\t\t\t+ [(h - c) / c x ε_c - ε_o] x E_f x A_f x (h - 0.45 x c)\n");
                    this.PresentCalculation.AppendFormat("\t\t    \t= [({0} - {1}) / {0} x {2}] x {3} x {4} x (0.45 x {0} - {1}) + {5} x {6} x ({7} - 0.45 x {0})\n" +
                        "\t\t\t+ [({8} - {0}) / {0} x {2} - {9}] x {10} x {11} x ({8} - 0.45 x {0})\n",
                        this.c.ToString("f0"), this.dsc.ToString("f0"), this.ece.ToString("f4"), this.Es.ToString("f0"), this.Asc.ToString("f0"), this.Ast.ToString("f0"), this.fsd.ToString("f0"), this.dst.ToString("f0"), this.h, this.eo.ToString("f4"), this.Efd.ToString("f0"), this.Af.ToString("f0"));
                    this.PresentCalculation.AppendFormat("\t\t    \t= {0} (Nmm) = {1} (kNm)\n", (this.Mrd * Math.Pow(10, 6)).ToString("f0"), this.Mrd.ToString("f2"));
                    this.CheckMrd(this.Mrd, true);
                }

                if (this.Mrd >= this.Mrq) return true;
                else return false;
            }

            /// <summary>
            /// Elastic cracked-section check at service load. The ratios use b and dst, K solves
            /// the depth relation, kd = K·dst, and fss comes from Ms, converted from kN·m to N·mm,
            /// plus the eo pre-strain term. It leaves kd and fss for Step15 and returns fss ≤
            /// 0.8·fyk.
            /// </summary>
            private Boolean Step14(Boolean ContentCalculation = false)
            {
                double p_s = this.Ast / (this.b * this.dst);
                double p_f = this.Af / (this.b * this.dst);
                // Operator precedence applies h/dst only to the laminate term inside 2·(...).
                // Example: a steel term of 0.08, a laminate term of 0.02 and h/dst = 1.1 give S =
                // 0.1, sqrt(0.01 + 2·0.102) = sqrt(0.214) ≈ 0.4626, and K ≈ 0.3626.
                double K = Math.Sqrt(Math.Pow(p_s * this.Es / this.Ece + p_f * this.Efd / this.Ece, 2) + 2 * (p_s * this.Es / this.Ece + p_f * this.Efd / this.Ece * (this.h / this.dst))) - (p_s * this.Es / this.Ece + p_f * this.Efd / this.Ece);

                this.kd = K * this.dst;
                // The unqualified kd in the first bracket is the same field that was just set. The
                // denominator sums the steel and laminate terms, each multiplied by its (depth −
                // kd/3) lever and its distance from kd, and it is zero only if both are zero.
                this.fss = (this.Ms * Math.Pow(10, 6) + this.eo * this.Af * this.Efd * (this.h - kd / 3)) * (this.dst - this.kd) * this.Es /
                        (this.Ast * this.Es * (this.dst - this.kd / 3) * (this.dst - this.kd) + this.Af * this.Efd * (this.h - this.kd / 3) * (this.h - this.kd));

                if (ContentCalculation)
                {
                    this.PresentCalculation.AppendFormat("\nSTEP 14: CHECK SERVICE STRESSES IN THE REINFORCING STEEL AND THE FRP.\x08b\n");
                    this.PresentCalculation.AppendFormat("\tCalculate the elastic depth to the cracked neutral axis. This can be simplified " +
                        "for a rectangular beam without compression reinforcement as follows:\n");
                    // The printed formula labels h as d_f and dst as d, matching the terms in K.
                    this.PresentCalculation.AppendFormat("\t\tk \t= sqrt[(ρ_s x E_s / E_c + ρ_f x E_f / E_c )^2\n" +
                        "\t\t  \t+ 2 x [ ρ_s x E_s / E_c + ρ_f x E_f / E_c x ( d_f / d )] ]\n" +
                        "\t\t  \t- (ρ_s x E_s / E_c + ρ_f x E_f / E_c )\n");
                    this.PresentCalculation.AppendFormat("\t\t  \t= sqrt[({0} x {1} / {2} + {3} x {4} / {2} )^2\n" +
                        "\t\t  \t+ 2 x [ {0} x {1} / {2} + {3} x {4} / {2} x ( {5} / {6} )] ]\n" +
                        "\t\t  \t- ({0} x {1} / {2} + {3} x {4} / {2} )\n",
                        p_s.ToString("f4"), this.Es, this.Ece.ToString("f0"), p_f.ToString("f4"), this.Efd.ToString("f0"), this.h, this.dst.ToString("f0"));
                    this.PresentCalculation.AppendFormat("\t\t  \t= {0}\n", K.ToString("f3"));
                    this.PresentCalculation.AppendFormat("\t\tkd\t= {0} x {1}\n", K.ToString("f3"), this.dst.ToString("f0"));
                    this.PresentCalculation.AppendFormat("\t\t  \t= {0} (mm)\n", this.kd.ToString("f0"));

                    this.PresentCalculation.AppendFormat("\tCalculate the stress level in the reinforcing steel using Eq.10-14 " +
                        "and verify that it is less than the recommended limit per Eq.10-6 (from 440.2R-08):\n");
                    this.PresentCalculation.AppendFormat("\t\tf_s,s\t= ([ M_s + ε_bi x A_f x E_f x ( d_f - kd / 3 )] x ( d - kd ) x E_s )\n" +
                        "\t\t     \t/ ( A_s x E_s x ( d - kd / 3) x ( d - kd ) + A_f x E_f x ( d_f - kd / 3) x ( d_f - kd ) )\n");
                    this.PresentCalculation.AppendFormat("\t\tf_s,s\t= ([ {0} + {1} x {2} x {3} x ( {6} - {5} / 3 )] x ( {4} - {5} ) x {7} )\n" +
                        "\t\t     \t/ ( {8} x {7} x ( {4} - {5} / 3) x ( {4} - {5} ) + {2} x {3} x ( {9} - {5} / 3) x ( {9} - {5} ) )\n",
                        (this.Ms * Math.Pow(10, 6)).ToString("E3"), this.eo.ToString("f4"), this.Af.ToString("f0"), this.Efd.ToString("f0"), this.dst.ToString("f0"), this.kd.ToString("f0"), this.h.ToString("f0"), this.Es, this.Ast.ToString("f0"), this.h);
                    this.PresentCalculation.AppendFormat("\t\t     \t= {0} ( N/mm^2 )\n", this.fss.ToString("f0"));

                    // Equality passes. The return below repeats this test, so the flag holds when
                    // no report is written.
                    if (this.fss <= 0.8 * this.fyk)
                    {
                        this.PresentCalculation.AppendFormat("\tBecause: f_s,s = {0}0.8 x f_y = {1} (N/mm^2)\n", this.fss <= 0.8 * this.fyk ? this.fss.ToString("f0") + " (N/mm^2) < " : "= ", (0.8 * this.fyk).ToString("f0"));
                        this.PresentCalculation.AppendFormat("\tThe stress level in the reinforcing steel is within the recommended limit.\x08g\n", this.fss.ToString("f0"), (0.8 * this.fyk).ToString("f0"));
                    }
                    else
                    {
                        this.PresentCalculation.AppendFormat("\tBecause: f_s,s = {0} ( N/mm^2 ) > 0.8 x f_y = {1} ( N/mm^2 )\n", this.fss.ToString("f0"), (0.8 * this.fyk).ToString("f0"));
                        this.PresentCalculation.AppendFormat("\tThe stress level in the reinforcing steel is not within the recommended limit.\x08r\n", this.fss.ToString("f0"), (0.8 * this.fyk).ToString("f0"));
                    }
                }

                if (this.fss <= 0.8 * this.fyk) return true;
                else return false;
            }

            /// <summary>
            /// Reads fss and kd left by Step14, so it must run after Step14 on the same object. It
            /// scales the steel stress by Efd/Es and by the depth ratio, then subtracts eo·Efd.
            /// Example: fss = 200, Efd/Es = 0.825, (500 − 150)/(450 − 150) ≈ 1.1667 and eo·Efd =
            /// 82.5 give ffs ≈ 110.
            /// </summary>
            private Boolean Step15(Boolean ContentCalculation = false)
            {
                this.ffs = this.fss * (this.Efd / this.Es) * (this.h - this.kd) / (this.dst - this.kd) - this.eo * this.Efd;

                if (ContentCalculation)
                {
                    this.PresentCalculation.AppendFormat("\nSTEP 15: CHECK CREEP RUPTURE LIMIT AT SERVICE OF THE FRP.\x08b\n");
                    this.PresentCalculation.AppendFormat("\tCalculate the stress level in the FRP using Eq. 10-15 and verify that it is less than creep-rupture " +
                        "stress limit given in Table 10.1 (from 440.2R-08).\n" +
                        "\tAssume that the full service load is sustained.\n");
                    this.PresentCalculation.AppendFormat("\t\tf_f,s\t= f_s,s x ( E_f / E_s ) x [( d_f - kd ) / ( d - kd )] - ε_bi x E_f\n" +
                        "\t\t     \t= {0} x ( {1} / {2} ) x [( {3} - {4} ) / ( {5} - {4} )] - {6} x {1}\n",
                        this.fss.ToString("f0"), this.Efd.ToString("f0"), this.Es.ToString("f0"), this.h, this.kd.ToString("f0"), this.dst.ToString("f0"), this.eo.ToString("f4"));
                    this.PresentCalculation.AppendFormat("\t\t     \t= {0} ( N/mm^2 )\n", this.ffs.ToString("f0"));
                    this.PresentCalculation.AppendFormat("\tFor a carbon FRP system, the sustained plus cyclic stress limit is obtained from Table 10.1 (from 440.2R-08):\n");
                    this.PresentCalculation.AppendFormat("\t\tSustained plus cyclic stress limit = 0.55 x f_f,u\n");
                    this.PresentCalculation.AppendFormat("\t\t0.55 x f_f,u = 0.55 x {0} = {1} ( N/mm^2 )\n", this.ffk.ToString("f0"), (0.55 * this.ffk).ToString("f0"));

                    // The limit is 0.55·ffk with equality passing, and the return repeats the same
                    // test.
                    if (this.ffs <= 0.55 * this.ffk)
                    {
                        this.PresentCalculation.AppendFormat("\tBecause: f_f,s = {0} ( N/mm^2 ) < 0.55 x f_f,u = {1} ( N/mm^2 )\n", this.ffs.ToString("f0"), (0.55 * this.ffk).ToString("f0"));
                        this.PresentCalculation.AppendFormat("\tThe stress level in the FRP is within the recommended sustained plus cyclic stress limit.\x08g\n");
                    }
                    else
                    {
                        this.PresentCalculation.AppendFormat("\tBecause: f_f,s = {0} ( N/mm^2 ) > 0.55 x f_f,u = {1} ( N/mm^2 )\n", this.ffs.ToString("f0"), (0.55 * this.ffk).ToString("f0"));
                        this.PresentCalculation.AppendFormat("\tThe stress level in the FRP is not within the recommended sustained plus cyclic stress limit.\x08r\n");
                    }
                }

                if (this.ffs <= 0.55 * this.ffk) return true;
                else return false;
            }

            /// <summary>
            /// Computes ecf and the compression steel strain esc = ecf·(1 − dsc/c), then returns
            /// whether esc reaches fsd/Es. Status true derives ecf from the laminate strain, and
            /// Status false takes ec. Text and PresentResult[2] are written only when
            /// ContentCalculation is true, and CheckYield only chooses which marker follows each
            /// verdict.
            /// </summary>
            private Boolean CheckCompressionSteel(Boolean CheckYield = true, Boolean ContentCalculation = false, Boolean Status = true)
            {
                double ecf;
                double esc;

                if (Status)
                {
                    // ecf is scaled linearly over the depth c from efe + eo acting over h − c.
                    // Example: efe = 0.008, eo = 0.001, c = 100 and h = 500 give 0.009·100/400 =
                    // 0.00225. With dsc = 50 that gives esc = 0.001125, which is below 435/200000
                    // ≈ 0.002175, so the result is false.
                    ecf = (this.efe + this.eo) * this.c / (this.h - this.c);
                    esc = ecf * (1 - this.dsc / this.c);
                }
                else
                {
                    ecf = this.ec;
                    // Both branches divide by c, so c must be non-zero before this check runs.
                    esc = ecf * (1 - this.dsc / this.c);
                }

                if (ContentCalculation)
                {
                    this.PresentCalculation.AppendFormat("\tCheck yielding in the compression steel reinforcement:\n");
                    this.PresentCalculation.AppendFormat("\t- The composite sheet fails:\n");

                    if (Status)
                    {
                        this.PresentCalculation.AppendFormat("\t  \tε_cf\t= (ε_f + ε_o) x c / (h - c)\n");
                        this.PresentCalculation.AppendFormat("\t  \t    \t= ({0} + {1}) x {2} / ({3} - {2})\n", this.efe.ToString("f4"), this.eo.ToString("f4"), this.c.ToString("f0"), this.h);
                        this.PresentCalculation.AppendFormat("\t  \t    \t= {0}\n", ecf.ToString("f4"));
                    }
                    else this.PresentCalculation.AppendFormat("\t  \tε_cf\t= ε_c = {0}\n", ecf.ToString("f4"));

                    this.PresentCalculation.AppendFormat("\t- The strain in compression steel:\n");
                    this.PresentCalculation.AppendFormat("\t  \tε_sc\t= ε_cf x (1 - d_sc / c)\n");
                    this.PresentCalculation.AppendFormat("\t  \t    \t= {0} x (1 - {1} / {2})\n", ecf.ToString("f4"), this.dsc.ToString("f0"), this.c.ToString("f0"));
                    this.PresentCalculation.AppendFormat("\t  \t    \t= {0}\n", esc.ToString("f4"));

                    if (esc >= this.fsd / this.Es)
                    {
                        this.PresentCalculation.AppendFormat("\tBecause, ε_sc = {0} ≥ f_sd / E_s = {1}\n", esc.ToString("f4"), (this.fsd / this.Es).ToString("f4"));
                        this.PresentCalculation.AppendFormat("\tSo, {0} with yielding in the compression steel reinforcement.", Status ? "failure in laminate" : "crushing of concrete");

                        if (CheckYield) this.PresentCalculation.AppendFormat("\x08g\n");
                        else this.PresentCalculation.AppendFormat("\x08r\n");

                        // Assigning the slot replaces any text an earlier call left in
                        // PresentResult[2].
                        this.PresentResult[2] = string.Format("{0} with yielding in the compression steel reinforcement.", Status ? "Failure in laminate" : "Crushing of concrete");
                    }
                    else
                    {
                        this.PresentCalculation.AppendFormat("\tBecause, ε_sc = {0} < f_sd / E_s = {1}\n", esc.ToString("f4"), (this.fsd / this.Es).ToString("f4"));
                        this.PresentCalculation.AppendFormat("\tSo, {0} without yielding in the compression steel reinforcement.", Status ? "failure in laminate" : "crushing of concrete");

                        if (CheckYield) this.PresentCalculation.AppendFormat("\x08r\n");
                        else this.PresentCalculation.AppendFormat("\x08g\n");

                        this.PresentResult[2] = string.Format("{0} without yielding in the compression steel reinforcement.", Status ? "Failure in laminate" : "Crushing of concrete");
                    }
                }

                if (esc >= this.fsd / this.Es) return true;
                else return false;
            }

            /// <summary>
            /// Writes the capacity verdict only and returns nothing, so callers compute their own
            /// pass flag. Equality prints "=" and counts as sufficient. CrushConcrete adds two
            /// advisory lines, and only when Mrd &lt; Mrq.
            /// </summary>
            private void CheckMrd(double Mrd, Boolean CrushConcrete = false)
            {
                if (Mrd >= this.Mrq)
                {
                    this.PresentCalculation.AppendFormat("\tBecause, M_rd = {0} (kNm) {2} M_rq = {1} (kNm)\n", Mrd.ToString("f2"), this.Mrq.ToString("f2"), Mrd > this.Mrq ? ">" : "=");
                    this.PresentCalculation.AppendFormat("\tSo, the strengthened section is capable of sustaining the new required moment strength.\x08g\n");
                }
                else
                {
                    this.PresentCalculation.AppendFormat("\tBecause, M_rd = {0} (kNm) < M_rq = {1} (kNm)\n", Mrd.ToString("f2"), this.Mrq.ToString("f2"));
                    this.PresentCalculation.AppendFormat("\tSo, the strengthened section is not capable of sustaining the new required moment strength.\x08r\n");

                    if (CrushConcrete)
                    {
                        this.PresentCalculation.AppendFormat("\tThere is not any type of FRP can be suitable to sustaning the new required moment strength.\x08r\n");
                        this.PresentCalculation.AppendFormat("\tPlease check parameters of section exactly (Geometry, concrete class, compression steel).\x08r\n");
                    }
                }
            }
        }
    }
}

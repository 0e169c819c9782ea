/*
 * Carries a strengthened T-beam through the FRP-rupture and concrete-crushing checks, the moment
 * capacity, and the service stresses in steel and FRP, and builds the doubly reinforced T-beam
 * case. Step9 and Step10 each solve a quadratic for the neutral-axis depth c. Each first assumes
 * the compression block sits in the flange width bf, then re-solves with the web width b when that
 * root exceeds hf. Step11 turns the stored c into Mrd; Step12 stores kd and fss, which Step13 then
 * needs for ffs, so the steps depend on running in this order through shared fields. When the flag
 * is true, each step appends its worked derivation to PresentCalculation.
 */
using System;

namespace FRB_BeamBending.Solutions
{
    /// <summary>
    /// Lớp giải pháp gia cường uốn theo tiêu chuẩn TR55.
    /// </summary>
    public partial class SolutionTR55 : BaseSolution
    {
        // =============================================
        // INNER CLASS: T-Beam - Singly Reinforced Case
        // =============================================
        private partial class CaseSinglyReinforcedBeamT : BaseCaseCalculationTR55
        {
            // Bước 9 - Kiểm tra theo trường hợp phá hoại do đứt FRP
            private void Step9(bool ContentCalculation = false)
            {
                // The flange-case quadratic comes from setting the compression force
                // 0.6·bf·x·Ece/γ·εc equal to the tension Ast·fsd + Af·Efd·efe. Here εc = (efe +
                // eo)·x/(h − x), and both sides are then multiplied by (h − x); 0.6 is the rounded
                // 0.67 × 0.9 shown in the report.
                double A = 0.6 * bf * Ece / FactorPartialConcrete * (efe + eo);
                double B = Ast * fsd + Af * Efd * efe;
                // C is exactly −B·h, so with B and h positive C is negative, B² − 4AC exceeds B²,
                // and the '+' root is the single positive one. Example: A = 2, B = 4, C = −16
                // gives x = (−4 + √144)/4 = 2.
                double C = -(Ast * fsd + Af * Efd * efe) * h;
                // If A is zero, double division yields NaN or infinity, which fails the <= hf test
                // below and falls into the web branch.
                double MauSo = (-B + Math.Sqrt(Math.Pow(B, 2) - 4 * A * C)) / (2 * A);
                // A1, B1 and C1 stay zero unless the web branch runs. C1 holds the web-case root,
                // not a constant term, and the report reads them only in that branch.
                double A1 = 0, B1 = 0, C1 = 0;

                // A root exactly equal to hf is still treated as lying in the flange.
                if (MauSo <= hf)
                {
                    c = MauSo;
                }
                else
                {
                    // Web case: the compression area becomes bf·hf − b·hf + b·x, so only the b·x
                    // part feeds the x² coefficient.
                    A1 = 0.6 * b * Ece / FactorPartialConcrete * (efe + eo);
                    // The overhang area (bf − b)·hf, multiplied by x after clearing (h − x),
                    // becomes a linear term, so it is added to the tension sum in B1.
                    B1 = 0.6 * (bf * hf - b * hf) * Ece / FactorPartialConcrete * (efe + eo) + Ast * fsd + Af * Efd * efe;
                    // The constant term is −(tension)·h in both cases, so C from the flange case
                    // is reused unchanged.
                    C1 = (-B1 + Math.Sqrt(Math.Pow(B1, 2) - 4 * A1 * C)) / (2 * A1);
                    c = C1;
                }

                // The report is written after c is set and only echoes values already computed, so
                // turning it off does not change results.
                if (ContentCalculation)
                {
                    // Step headings end with a backspace-led bb tag, pass lines with bg and fail
                    // lines with br; the tags are passed through in the text.
                    PresentCalculation.AppendFormat("\nSTEP 9: FAILURE - FRP RUPTURE:\bb\n");
                    PresentCalculation.AppendFormat("\tWith the assumption that the neutral axis is in the flange the level arm x can then be calculated:\n");
                    PresentCalculation.AppendFormat("\t\t0.67 x f_cd x 0.9 x b_f x x = A_s1 x f_s + A_f x f_f\n");
                    PresentCalculation.AppendFormat("\t⇒\t0.6 x b_f x x x (E_ce x ε_c) / γ_c = A_s1 x f_sd + A_f x E_f x ε_f\n");
                    PresentCalculation.AppendFormat("\t⇒\t0.6 x b_f x x x E_ce / γ_c x (ε_f + ε_o ) x [x / (h - x)] = A_s1 x f_sd + A_f x E_f x ε_f\n");
                    PresentCalculation.AppendFormat("\t⇒\t0.6 x b_f x E_ce / γ_c x (ε_f + ε_o ) x x^2 + (A_s1 x f_sd + A_f x E_f x ε_f) x x - (A_s1 x f_sd + A_f x E_f x ε_f) x h = 0\n");
                    PresentCalculation.AppendFormat("\t⇒\tAx^2 + Bx + C = 0\n");
                    PresentCalculation.AppendFormat("\tWith:\tA\t= 0.6 x b_f x E_ce / γ_c x (ε_f + ε_o)\n");
                    PresentCalculation.AppendFormat("\t     \t \t= 0.6 x {0} x {1} / {2} x ({3} + {4})\n", bf, Ece.ToString("f0"), FactorPartialConcrete, efe.ToString("f4"), eo.ToString("f4"));
                    PresentCalculation.AppendFormat("\t     \t \t= {0}\n", A.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \tB\t= A_s1 x f_sd + A_f x E_f x ε_f\n");
                    PresentCalculation.AppendFormat("\t     \t \t= {0} x {1} + {2} x {3} x {4}\n", Ast.ToString("f0"), fsd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), efe.ToString("f4"));
                    PresentCalculation.AppendFormat("\t     \t \t= {0}\n", B.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \tC\t=-(A_s1 x f_sd + A_f x E_f x ε_f) x h\n");
                    PresentCalculation.AppendFormat("\t     \t \t=-({0} x {1} + {2} x {3} x {4}) x {5}\n", Ast.ToString("f0"), fsd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), efe.ToString("f4"), h);
                    PresentCalculation.AppendFormat("\t     \t \t= {0}\n", C.ToString("f0"));
                    PresentCalculation.AppendFormat("\t⇒\tx\t= [-B + sqrt(B^2 - 4 x A x C)] / (2 x A)\n");
                    // Placeholder {1} is B and {0} is A, matching the printed order −B, B², A, C.
                    PresentCalculation.AppendFormat("\t  \t \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n", A.ToString("f0"), B.ToString("f0"), C.ToString("f0"));
                    // This line shows MauSo, the flange-case root, whichever case is finally
                    // taken.
                    PresentCalculation.AppendFormat("\t  \t \t= {0} (mm)\n", MauSo.ToString("f0"));

                    if (MauSo <= hf)
                    {
                        PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was correct:\n");
                        // {1} becomes "= value(mm) <" when strictly below hf, or just "=" on
                        // equality. Example: MauSo = 80, hf = 100 prints "x = 80.00(mm) < h_f =
                        // 100 (mm)".
                        PresentCalculation.AppendFormat("\t\tx {1} h_f = {0} (mm)\n", hf, MauSo < hf ? "= " + MauSo.ToString("f2") + "(mm) <" : "=");
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was not correct:\n");
                        PresentCalculation.AppendFormat("\t\tx = {1} (mm) > h_f = {0} (mm)\n", hf, MauSo.ToString("f2"));
                        PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                        PresentCalculation.AppendFormat("\t\t0.67 x f_cd x 0.9 x [b_f x h_f + b_w x (x - h_f)] = A_s1 x f_s + A_f x f_f\n");
                        PresentCalculation.AppendFormat("\t⇒\t0.6 x (b_f x h_f - b_w x h_f + b_w x x) x (E_ce x ε_c) / γ_c = A_s1 x f_sd + A_f x f_f\n");
                        PresentCalculation.AppendFormat("\t⇒\t0.6 x (b_f x h_f - b_w x h_f + b_w x x) x E_ce / γ_c x (ε_f + ε_o) x [x / (h - x)] = A_s1 x f_sd + A_f x f_f\n");
                        PresentCalculation.AppendFormat("\t⇒\t0.6 x b_w x E_ce / γ_c x (ε_f + ε_o) x x^2 + [0.6 x (b_f x h_f - b_w x h_f) x E_ce / γ_c x (ε_f + ε_o) + (A_s1 x f_sd + A_f x f_f)] x x - (A_s1 x f_sd + A_f x f_f) x h = 0\n");
                        PresentCalculation.AppendFormat("\t⇒\tAx^2 + Bx + C = 0\n");
                        PresentCalculation.AppendFormat("\tWith:\tA\t= 0.6 x b_w x E_ce / γ_c x (ε_f + ε_o)\n");
                        PresentCalculation.AppendFormat("\t     \t \t= 0.6 x {0} x {1} / {2} x ({3} + {4})\n", b, Ece.ToString("f0"), FactorPartialConcrete, efe.ToString("f4"), eo.ToString("f4"));
                        PresentCalculation.AppendFormat("\t     \t \t= {0}\n", A1.ToString("f0"));
                        PresentCalculation.AppendFormat("\t     \tB\t= 0.6 x (b_f x h_f - b_w x h_f) x E_ce / γ_c x (ε_f + ε_o) + (A_s1 x f_sd + A_f x E_f x ε_f)\n");
                        // efe is argument {10} and appears twice in the template, once in the
                        // strain sum and once in the FRP force.
                        PresentCalculation.AppendFormat("\t     \t \t= 0.6 x ({0} x {1} - {2} x {1}) x {3} / {4} x ({10} + {5}) + ({6} x {7} + {8} x {9} x {10})\n",
                            bf, hf, b, Ece.ToString("f0"), FactorPartialConcrete, eo.ToString("f4"), Ast.ToString("f0"), fsd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), efe.ToString("f4"));
                        PresentCalculation.AppendFormat("\t     \t \t= {0}\n", B1.ToString("f0"));
                        PresentCalculation.AppendFormat("\t     \tC\t=-(A_s1 x f_sd + A_f x E_f x ε_f) x h\n");
                        PresentCalculation.AppendFormat("\t     \t \t=-({0} x {1} + {2} x {3} x {4}) x {5}\n", Ast.ToString("f0"), fsd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), efe.ToString("f4"), h);
                        PresentCalculation.AppendFormat("\t     \t \t= {0}\n", C.ToString("f0"));
                        PresentCalculation.AppendFormat("\t⇒\tx\t= [-B + sqrt(B^2 - 4 x A x C)] / (2 x A)\n");
                        PresentCalculation.AppendFormat("\t  \t \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n", A1.ToString("f0"), B1.ToString("f0"), C.ToString("f0"));
                        PresentCalculation.AppendFormat("\t  \t \t= {0} (mm)\n", C1.ToString("f0"));
                    }
                }
            }

            // Bước 10 - Kiểm tra theo trường hợp phá hoại do vỡ bê tông vùng nén
            private void Step10(bool ContentCalculation = false)
            {
                // Crushing case: the concrete strain is fixed at ece and the FRP strain is ece·(h
                // − x)/x − eo. Multiplying 0.6·bf·x·fcd = Ast·fsd + Af·Efd·[ece·(h − x)/x − eo] by
                // x gives this quadratic.
                double A = 0.6 * bf * fcd;
                // Unlike Step9, B can be negative here because the steel force is subtracted. C
                // still stays negative for positive Af, Efd, ece and h, so the '+' root remains
                // positive.
                double B = Af * Efd * ece + Af * Efd * eo - Ast * fsd;
                double C = -Af * Efd * ece * h;
                double MauSo = (-B + Math.Sqrt(Math.Pow(B, 2) - 4 * A * C)) / (2 * A);
                double A1 = 0, B1 = 0, C1 = 0;

                // The same flange test as Step9: equality keeps the flange result.
                if (MauSo <= hf)
                {
                    c = MauSo;
                }
                else
                {
                    A1 = 0.6 * b * fcd;
                    // The overhang force 0.6·(bf − b)·hf·fcd, multiplied by x, joins the linear
                    // coefficient, and C is reused as in Step9.
                    B1 = 0.6 * (bf * hf - b * hf) * fcd + Af * Efd * ece + Af * Efd * eo - Ast * fsd;
                    C1 = (-B1 + Math.Sqrt(Math.Pow(B1, 2) - 4 * A1 * C)) / (2 * A1);
                    c = C1;
                }

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 10: FAILURE - CONCRETE CRUSHING:\bb\n");
                    PresentCalculation.AppendFormat("\tWith the assumption that the neutral axis is in the flange the level arm x can then be calculated:\n");
                    PresentCalculation.AppendFormat("\t\t0.67 x f_cd x 0.9 x b x x = A_s1 x f_s + A_f x f_f\n");
                    PresentCalculation.AppendFormat("\t⇒\t0.6 x b_f x x x f_cd = A_s1 x f_sd + A_f x E_f x [ε_c x (h - x) / x - ε_o]\n");
                    PresentCalculation.AppendFormat("\t⇒\t0.6 x b_f x f_cd x x^2 + (A_f x E_f x ε_c + A_f x E_f x ε_o - A_s1 x f_sd) x x - A_f x E_f x ε_c x h = 0\n");
                    PresentCalculation.AppendFormat("\t⇒\tAx^2 + Bx + C = 0\n");
                    PresentCalculation.AppendFormat("\tWith:\tA\t= 0.6 x b_f x f_cd\n");
                    PresentCalculation.AppendFormat("\t     \t \t= 0.6 x {0} x {1}\n", bf, fcd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \t \t= {0}\n", A.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \tB\t= A_f x E_f x ε_c + A_f x E_f x ε_o - A_s1 x f_sd\n");
                    PresentCalculation.AppendFormat("\t     \t \t= {0} x {1} x {2} + {0} x {1} x {3} - {4} x {5}\n", Af.ToString("f0"), Efd.ToString("f0"), ece.ToString("f4"), eo.ToString("f4"), Ast.ToString("f0"), fsd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \t \t= {0}\n", B.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \tC\t= - A_f x E_f x ε_c x h\n");
                    PresentCalculation.AppendFormat("\t     \t \t= - {0} x {1} x {2} x {3}\n", Af.ToString("f0"), Efd.ToString("f0"), ece.ToString("f4"), h.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \t \t= {0}\n", C.ToString("f0"));
                    PresentCalculation.AppendFormat("\t⇒\tx\t= [-B + sqrt(B^2 - 4 x A x C)] / (2 x A)\n");
                    PresentCalculation.AppendFormat("\t  \t \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n", A.ToString("f0"), B.ToString("f0"), C.ToString("f0"));
                    // This prints c, the root actually stored, so in the web case it shows C1, the
                    // same value printed at the end of the web branch.
                    PresentCalculation.AppendFormat("\t  \t \t= {0} (mm)\n", c.ToString("f0"));

                    if (MauSo <= hf)
                    {
                        PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was correct:\n");
                        PresentCalculation.AppendFormat("\t\tx {1} h_f = {0} (mm)\n", hf, MauSo < hf ? "= " + MauSo.ToString("f2") + "(mm) <" : "=");
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was not correct:\n");
                        PresentCalculation.AppendFormat("\t\tx = {1} (mm) > h_f = {0} (mm)\n", hf, MauSo.ToString("f2"));
                        PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                        PresentCalculation.AppendFormat("\t\t0.67 x f_cd x 0.9 x [b_f x h_f + b_w x (x - h_f)] = A_s1 x f_sd + A_f x E_f x ε_f\n");
                        PresentCalculation.AppendFormat("\t⇒\t0.6 x [(b_f x h_f - b_w x h_f) + b_w x x] x f_cd = A_s1 x f_sd + A_f x E_f x [ε_c x (h - x) / x - ε_o]\n");
                        PresentCalculation.AppendFormat("\t⇒\t0.6 x [b_f x h_f - b_w x h_f + b_w x x] x f_cd = A_s1 x f_sd + A_f x E_f x [ε_c x (h - x) / x - ε_o]\n");
                        PresentCalculation.AppendFormat("\t⇒\t0.6 x b_w x f_cd x x^2 + [0.6 x (b_f x h_f - b_w x h_f) x f_cd + (A_f x E_f x ε_c + A_f x E_f x ε_o - A_s1 x f_sd)] x x - A_f x E_f x ε_c x h = 0\n");
                        PresentCalculation.AppendFormat("\t⇒\tAx^2 + Bx + C = 0\n");
                        PresentCalculation.AppendFormat("\tWith:\tA\t= 0.6 x b_w x f_cd\n");
                        PresentCalculation.AppendFormat("\t     \t \t= 0.6 x {0} x {1}\n", b, fcd.ToString("f0"));
                        PresentCalculation.AppendFormat("\t     \t \t= {0}\n", A1.ToString("f0"));
                        PresentCalculation.AppendFormat("\t     \tB\t= 0.6 x (b_f x h_f - b_w x h_f) x f_cd + (A_f x E_f x ε_c + A_f x E_f x ε_o - A_s1 x f_sd)\n");
                        // fcd is passed without a format string here, unlike the f0 used for the
                        // other forces.
                        PresentCalculation.AppendFormat("\t     \t \t= 0.6 x ({0} x {1} - {2} x {1}) x {3} + ({4} x {5} x {6} + {4} x {5} x {7} - {8} x {9})\n",
                            bf, hf, b, fcd, Af.ToString("f0"), Efd.ToString("f0"), ece.ToString("f4"), eo.ToString("f4"), Ast.ToString("f0"), fsd.ToString("f0"));
                        PresentCalculation.AppendFormat("\t     \t \t= {0}\n", B1.ToString("f0"));
                        PresentCalculation.AppendFormat("\t     \tC\t= - A_f x E_f x ε_c x h\n");
                        PresentCalculation.AppendFormat("\t     \t \t= - {0} x {1} x {2} x {3}\n", Af.ToString("f0"), Efd.ToString("f0"), ece.ToString("f4"), h.ToString("f0"));
                        PresentCalculation.AppendFormat("\t     \t \t= {0}\n", C.ToString("f0"));
                        PresentCalculation.AppendFormat("\t⇒\tx\t= [-B + sqrt(B^2 - 4 x A x C)] / (2 x A)\n");
                        PresentCalculation.AppendFormat("\t  \t \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n", A1.ToString("f0"), B1.ToString("f0"), C.ToString("f0"));
                        PresentCalculation.AppendFormat("\t  \t \t= {0} (mm)\n", c.ToString("f0"));
                    }
                }
            }

            // Bước 11 - Kiểm tra mômen khả năng chịu lực
            private bool Step11(bool ContentCalculation = false)
            {
                // Forces in N times lever arms in mm give N·mm, and dividing by 10^6 stores kN·m.
                // Example: Ast = 1000, fsd = 400, dst = 500, c = 100, Af = 100, Efd = 200000, efe
                // = 0.008, h = 550 gives 182.0e6 + 80.8e6 = 262.8 kN·m.
                Mrd = (Ast * fsd * (dst - 0.45 * c) + Af * Efd * efe * (h - 0.45 * c)) / Math.Pow(10, 6);

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 11: FLEXURAL CAPACITY AFTER STRENGTHENING:\bb\n");
                    PresentCalculation.AppendFormat("\tDesign bending moment capacity:\n");
                    PresentCalculation.AppendFormat("\t\tM_Rd\t= A_s1 x f_s x (d - 0.45 x x) + A_f x E_f x ε_f x (h - 0.45 x x)\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x {1} x ({2} - 0.45 x {3}) + {4} x {5} x {6} x ({7} - 0.45 x {3})\n", Ast.ToString("f0"), fsd.ToString("f0"), dst.ToString("f0"), c.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), efe.ToString("f4"), h);
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Nmm) = {1} (kNm)\n", (Mrd * Math.Pow(10, 6)).ToString("E2"), Mrd.ToString("f2"));

                    // Equality counts as adequate; on equality the ternary prints "M_rd = M_rq =
                    // value".
                    if (Mrd >= Mrq)
                    {
                        PresentCalculation.AppendFormat("\tBecause, M_rd {0} M_rq = {1} (kNm)\n", Mrd > Mrq ? "= " + Mrd.ToString("f2") + " (kNm) >" : "=", Mrq.ToString("f2"));
                        PresentCalculation.AppendFormat("\tSo, the strengthened section is capable of sustaining the new required moment strength.\bg\n");
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause, M_rd = {0} (kNm) < M_rq = {1} (kNm)\n", Mrd.ToString("f2"), Mrq.ToString("f2"));
                        PresentCalculation.AppendFormat("\tSo, the strengthened section is not capable of sustaining the new required moment strength.\br\n");
                    }
                }

                // The verdict is returned whether or not the report was written, and uses whatever
                // c the last of Step9 or Step10 stored.
                return Mrd >= Mrq;
            }

            // Bước 12 - Kiểm tra ứng suất cốt thép tại trạng thái phục vụ
            private bool Step12(bool ContentCalculation = false)
            {
                // Both ratios use the web width b and dst, not bf, matching the
                // rectangular-section formula printed below.
                double ploong = Ast / (b * dst);
                double pfrp = Af / (b * dst);
                // Solves the cracked elastic neutral-axis ratio k, with the FRP at depth h, so
                // h/dst scales only the FRP term inside the bracket. Example: a steel ratio of
                // 0.01 with Es/Ece = 8 and no FRP gives √(0.0064 + 0.16) − 0.08 ≈ 0.328.
                double coef_ploong = Math.Sqrt(Math.Pow(ploong * Es / Ece + pfrp * Efd / Ece, 2) + 2 * (ploong * Es / Ece + pfrp * Efd / Ece * (h / dst))) - (ploong * Es / Ece + pfrp * Efd / Ece);
                // kd is in mm and is reused by Step13, so it must be computed before that step
                // runs.
                kd = coef_ploong * dst;
                // Ms in kN·m becomes N·mm through 10^6, and eo·Af·Efd·(h − kd/3) adds the moment
                // from the initial substrate strain. The denominator sums the steel and FRP
                // stiffness terms taken about kd/3, giving the steel stress in N/mm².
                fss = (Ms * Math.Pow(10, 6) + eo * Af * Efd * (h - kd / 3)) * (dst - kd) * Es / (Ast * Es * (dst - kd / 3) * (dst - kd) + Af * Efd * (h - kd / 3) * (h - kd));

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 12: CHECK SERVICE STRESSES IN THE REINFORCING STEEL AND THE FRP.\bb\n");
                    PresentCalculation.AppendFormat("\tCalculate the elastic depth to the cracked neutral axis. This can be simplified ");
                    PresentCalculation.AppendFormat("for a rectangular beam without compression reinforcement as follows:\n");
                    PresentCalculation.AppendFormat("\t\tk \t= sqrt[(ρ_s x E_s / E_c + ρ_f x E_f / E_c )^2\n");
                    PresentCalculation.AppendFormat("\t\t  \t+ 2 x [ ρ_s x E_s / E_c + ρ_f x E_f / E_c x ( d_f / d )] ]\n");
                    PresentCalculation.AppendFormat("\t\t  \t- (ρ_s x E_s / E_c + ρ_f x E_f / E_c )\n");
                    PresentCalculation.AppendFormat("\t\t  \t= sqrt[({0} x {1} / {2} + {3} x {4} / {2} )^2\n", ploong.ToString("f4"), Es, Ece.ToString("f0"), pfrp.ToString("f4"), Efd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t  \t+ 2 x [ {0} x {1} / {2} + {3} x {4} / {2} x ( {5} / {6} )] ]\n", ploong.ToString("f4"), Es, Ece.ToString("f0"), pfrp.ToString("f4"), Efd.ToString("f0"), h, dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t  \t- ({0} x {1} / {2} + {3} x {4} / {2} )\n", ploong.ToString("f4"), Es, Ece.ToString("f0"), pfrp.ToString("f4"), Efd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t  \t= {0}\n", coef_ploong.ToString("f3"));
                    PresentCalculation.AppendFormat("\t\tkd\t= {0} x {1}\n", coef_ploong.ToString("f3"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t  \t= {0} (mm)\n", kd.ToString("f0"));
                    PresentCalculation.AppendFormat("\tCalculate the stress level in the reinforcing steel using Eq.10-14 ");
                    PresentCalculation.AppendFormat("and verify that it is less than the recommended limit per Eq.10-6 (from 440.2R-08):\n");
                    PresentCalculation.AppendFormat("\t\tf_s,s\t= ([ M_s + ε_bi x A_f x E_f x ( d_f - kd / 3 )] x ( d - kd ) x E_s )\n");
                    PresentCalculation.AppendFormat("\t\t     \t/ ( A_s x E_s x ( d - kd / 3) x ( d - kd ) + A_f x E_f x ( d_f - kd / 3) x ( d_f - kd ) )\n");
                    PresentCalculation.AppendFormat("\t\tf_s,s\t= ([ {0} + {1} x {2} x {3} x ( {4} - {5} / 3 )] x ( {6} - {5} ) x {7} )\n", (Ms * Math.Pow(10, 6)).ToString("E3"), eo.ToString("f4"), Af.ToString("f0"), Efd.ToString("f0"), h.ToString("f0"), kd.ToString("f0"), dst.ToString("f0"), Es);
                    PresentCalculation.AppendFormat("\t\t     \t/ ( {0} x {1} x ( {2} - {3} / 3) x ( {2} - {3} ) + {4} x {5} x ( {6} - {3} / 3) x ( {6} - {3} ) )\n", Ast.ToString("f0"), Es, dst.ToString("f0"), kd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), h);
                    PresentCalculation.AppendFormat("\t\t     \t= {0} ( N/mm^2 )\n", fss.ToString("f0"));

                    // The service limit on steel stress is 0.8·fyk, with equality passing.
                    if (fss <= 0.8 * fyk)
                    {
                        // Inside this branch the ternary test always holds, so the line always
                        // prints the value followed by "<".
                        PresentCalculation.AppendFormat("\tBecause: f_s,s = {0}0.8 x f_y = {1} (N/mm^2)\n", fss <= 0.8 * fyk ? fss.ToString("f0") + " (N/mm^2) < " : "= ", (0.8 * fyk).ToString("f0"));
                        PresentCalculation.AppendFormat("\tThe stress level in the reinforcing steel is within the recommended limit.\bg\n", fss.ToString("f0"), (0.8 * fyk).ToString("f0"));
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_s,s = {0} ( N/mm^2 ) > 0.8 x f_y = {1} ( N/mm^2 )\n", fss.ToString("f0"), (0.8 * fyk).ToString("f0"));
                        PresentCalculation.AppendFormat("\tThe stress level in the reinforcing steel is not within the recommended limit.\br\n", fss.ToString("f0"), (0.8 * fyk).ToString("f0"));
                    }
                }

                // Like Step11, the result depends only on the computed fss, not on the reporting
                // flag.
                return fss <= 0.8 * fyk;
            }

            // Bước 13 - Kiểm tra ứng suất FRP tại trạng thái phục vụ
            private bool Step13(bool ContentCalculation = false)
            {
                // Strain compatibility: the steel strain fss/Es is scaled by (h − kd)/(dst − kd)
                // to the FRP depth and times Efd, then eo·Efd is removed for the initial strain.
                // Example: fss = 240, Efd = Es, h = 550, dst = 500, kd = 150, eo = 0.001, Efd =
                // 200000 gives 274.3 − 200 = 74.3 N/mm².
                ffs = fss * (Efd / Es) * (h - kd) / (dst - kd) - eo * Efd;

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 13: CHECK CREEP RUPTURE LIMIT AT SERVICE OF THE FRP.\bb\n");
                    PresentCalculation.AppendFormat("\tCalculate the stress level in the FRP using Eq. 10-15 and verify that it is less than creep-rupture ");
                    PresentCalculation.AppendFormat("stress limit given in Table 10.1 (from 440.2R-08).\n\tAssume that the full service load is sustained.\n");
                    PresentCalculation.AppendFormat("\t\tf_f,s\t= f_s,s x ( E_f / E_s ) x [( d_f - kd ) / ( d - kd )] - ε_bi x E_f\n");
                    PresentCalculation.AppendFormat("\t\t     \t= {0} x ( {1} / {2} ) x [( {3} - {4} ) / ( {5} - {4} )] - {6} x {1}\n", fss.ToString("f0"), Efd.ToString("f0"), Es.ToString("f0"), h, kd.ToString("f0"), dst.ToString("f0"), eo.ToString("f4"));
                    PresentCalculation.AppendFormat("\t\t     \t= {0} ( N/mm^2 )\n", ffs.ToString("f0"));
                    PresentCalculation.AppendFormat("\tFor a carbon FRP system, the sustained plus cyclic stress limit is obtained from Table 10.1 (from 440.2R-08):\n");
                    PresentCalculation.AppendFormat("\t\tSustained plus cyclic stress limit = 0.55 x f_f,u\n");
                    // The FRP creep-rupture limit used is 0.55·ffk, computed again at each use
                    // rather than stored.
                    PresentCalculation.AppendFormat("\t\t0.55 x f_f,u = 0.55 x {0} = {1} ( N/mm^2 )\n", ffk.ToString("f0"), (0.55 * ffk).ToString("f0"));

                    // Equality passes, although the pass line below prints "<" in that case too.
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

                // Uses fss and kd from Step12, so calling this step first would read whatever
                // those fields already held.
                return ffs <= 0.55 * ffk;
            }
        }

        // =============================================
        // INNER CLASS: T-Beam - Doubly Reinforced Case
        // =============================================
        private partial class CaseDoublyReinforcedBeamT : BaseCaseCalculationTR55
        {
            /// <summary>
            /// Khởi đầu quá trình tính toán cho trường hợp tiết diện chữ T đặt cốt thép kép.
            /// </summary>
            /// <param name="DataLoad">Thông số tải trọng đầu vào.</param>
            /// <param name="DataBeam">Thông số dầm đầu vào.</param>
            /// <param name="CalMinThickFRP">Đặt true để tính toán độ dày FRP tối thiểu.</param>
            public CaseDoublyReinforcedBeamT(FRB_BeamBending.Variables.ParameterLoad DataLoad,
                                             FRB_BeamBending.Variables.ParameterBeam DataBeam,
                                             bool CalMinThickFRP = false)
                : base(DataLoad, DataBeam, CalMinThickFRP)
            {
                // NameCase must be set before the second header line, which embeds it. Calculation
                // runs last, so the whole check executes inside the constructor and its report
                // follows the headers.
                NameCase = "TR55 - (T-BEAM) DOUBLY REINFORCED CROSS SECTION";
                PresentCalculation.AppendLine("CALCULATION DETAILS\bheader1");
                PresentCalculation.AppendLine(NameCase + "\bheader2\n");
                Calculation(CalMinThickFRP);
            }
        }
    }
}

/*
 * Computes the neutral-axis depth, the FRP and tension-steel strains and the nominal flexural
 * capacity of an FRP-strengthened, doubly reinforced T beam for failure modes led by concrete
 * crushing. Step11 and Step12 each solve a force-equilibrium quadratic for c. They first assume
 * the stress block lies within the flange width bf, and if that root exceeds hf they solve again
 * with the web width b plus a constant flange-overhang force. The two steps differ only in how the
 * compression steel force is taken: Step11 uses the stress fsd, while Step12 uses an elastic
 * stress derived from strain. Both write the shared members ece, c, efe, est and fsd, optionally
 * append a formatted trace to PresentCalculation, and then call CheckCompressionSteel. The Step13
 * variants read those members, split the moment into a steel part and an FRP part in kN·m, pass
 * both to CheckMrd and compare Mrd with Mrq; only Step11 assigns Alpha1 and Beta1 here.
 */
using System;
using System.Linq;
using System.Windows;

namespace FRB_BeamBending.Solutions
{
    /// <summary>
    /// Tính toán cốt thép dương - ACI440.2R-2008
    /// </summary>
    public partial class SolutionACI440 : BaseSolution
    {
        #region Tính toán chi tiết cho dầm bê tông tiết diện chữ T (DOUBLY REINFORCED T BEAM)

        /// <summary>
        /// Trường hợp tiết diện dầm hình chữ T
        /// </summary>
        private partial class CaseDoublyReinforcedBeamT : BaseCaseCalculationACI440
        {
            #region Step 11: Crushing of concrete as well as yielding in the compression steel reinforcement

            /// <summary>
            /// Step 11: Crushing of concrete as well as yielding in the compression steel reinforcement
            /// </summary>
            /// <param name="ContentCalculation">Có in ra phép tính hay không</param>
            private bool Step11(bool ContentCalculation = false)
            {
                // Biến dạng nén chịu lực trong bê tông
                ece = ec;

                // Tính các hệ số
                {
                    // Alpha1 is the stress-block intensity factor, and Beta1 is the block depth
                    // ratio. Both stay in the shared members, and Step12 and the Step13 methods
                    // read them without assigning them again, so Step11 or some earlier code must
                    // have set them before those methods run.
                    Alpha1 = 0.85;
                    // Beta1 is 0.85 below fck = 28 and above that falls linearly, floored at 0.65.
                    // For example, fck = 35 gives 1.05 - 0.05 x 35 / 6.9 ≈ 0.796, while fck = 60
                    // gives ≈ 0.615, so Math.Max returns the floor 0.65.
                    if (fck < 28) Beta1 = 0.85;
                    else Beta1 = Math.Max(1.05 - 0.05 * fck / 6.9, 0.65);
                }

                // Các hệ số để giải phương trình
                double C1 = Alpha1 * fcd * Beta1 * bf;
                // This comes from the equilibrium α fcd β bf c + Asc fsd = Ast fsd + [(h - c)/c
                // ece - eo] Efd Af multiplied through by c, with the terms linear in c collected
                // here. Both steel layers use the same fsd, which at this point is whatever value
                // the member held when the method was entered.
                double C4 = Asc * fsd - Ast * fsd + ((ece + eo)) * Efd * Af;
                // The constant ece Efd Af h is the only part of the FRP force left without c after
                // the multiplication. With ece, Efd, Af and h positive, C5 < 0 and therefore C1 x
                // C5 < 0. The discriminant then exceeds C4 squared, so the '+' root taken next is
                // the single positive root.
                double C5 = -ece * Efd * Af * h;

                // Tìm nghiệm của phương trình với giả định trục trung hòa nằm trong mặt bích bê tông
                double x = (-C4 + Math.Sqrt(Math.Pow(C4, 2) - 4 * C1 * C5)) / (2 * C1);

                // Các giá trị mặc định cho trường hợp giả định trục trung hòa nằm trong mặt bích bê tông là chính xác (vì vậy không cần xác định các giá trị này)
                double C1C = 0;
                // These zeros survive only when the flange case holds, and in that case the
                // web-case trace that reads them does not run, so they are never printed.
                double C4C = 0;
                double C5C = 0;
                double xC = 0;

                // Chiều dày bê tông lớn hơn giá trị giả định
                if (x <= hf)
                {
                    // The rectangular result of width bf stands; x exactly equal to hf also counts
                    // as lying within the flange.
                    c = x;
                }
                // Chiều dày bê tông không còn như giả định, tính toán lại với trục trung hòa nằm trong sườn
                else
                {
                    // Các hệ số để giải phương trình
                    C1C = Alpha1 * fcd * Beta1 * b;
                    // The flange overhang contributes a constant concrete force α fcd β (bf - b)
                    // hf. Once multiplied by c it joins the linear coefficient, while the web
                    // width b replaces bf in C1C. For example, bf = 600, b = 250 and hf = 100 add
                    // α fcd β x 35000 here.
                    C4C = (Alpha1 * fcd * Beta1 * (bf * hf - b * hf)) + Asc * fsd - Ast * fsd + ((ece + eo) * Efd * Af);
                    // This equals C5 because the overhang adds no constant term, so the '+' root
                    // is again the positive one.
                    C5C = -ece * Efd * Af * h;

                    // Nghiệm của phương trình khi trục trung hòa nằm trong sườn
                    xC = (-C4C + Math.Sqrt(Math.Pow(C4C, 2) - 4 * C1C * C5C)) / (2 * C1C);

                    // From here on c holds the depth from whichever case applied, and everything
                    // below reads only c.
                    c = xC;
                }

                // The FRP strain follows from linear strain compatibility: the top-fibre strain
                // ece is scaled to depth h, and the existing substrate strain eo is subtracted.
                // For example, ece = 0.003, h = 500, c = 100 and eo = 0.0005 give 0.003 x 400 /
                // 100 - 0.0005 = 0.0115. c must be nonzero, because this line divides by it.
                efe = ece * (h - c) / c - eo;

                // The tension-steel strain is found by similar triangles, scaling the total strain
                // at the FRP level (efe + eo) to depth dst. Continuing the example with dst = 450
                // gives 0.012 x 350 / 400 = 0.0105; h must differ from c.
                est = (efe + eo) * (dst - c) / (h - c);
                // Steel is treated as elastic–perfectly plastic, so the stress is Es x est capped
                // at fyk. With Es = 200000 and est = 0.0105 the elastic stress is 2100 > 400 =
                // fyk, so fsd = 400. This reassignment comes after C4 and C4C have read fsd, so
                // they used the entry value, whereas the trace below and Step13 read this capped
                // one.
                if (Es * est <= fyk) fsd = Es * est;
                else fsd = fyk;

                // In ra phép tính
                if (ContentCalculation)
                {
                    // The trace is built only when ContentCalculation is true; every number above
                    // is computed the same way either way, so turning printing off changes no
                    // result.
                    PresentCalculation.AppendFormat("\nSTEP 11: CRUSHING OF CONCRETE AS WELL AS YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\bb\n");
                    PresentCalculation.AppendFormat("\tIf concrete crushing is the controlling mode of failure:\n");
                    PresentCalculation.AppendFormat("\t\tε_ce\t= ε_c = {0}\n", ec.ToString("f4"));
                    PresentCalculation.AppendFormat("\t\tε_fe\t= ε_c x (h - c) / c - ε_o\n");
                    PresentCalculation.AppendFormat("\tConcrete stress block factors:\n");
                    PresentCalculation.AppendFormat("\t\tα_1\t= 0.85\n");
                    PresentCalculation.AppendFormat("\tβ_1 from ACI 318-05, section 10.2.7.3:\n");
                    // This repeats the Beta1 rule for the printout. The 'f2' format rounds the
                    // value, so 0.796 is shown as 0.80.
                    if (fck < 28) PresentCalculation.AppendFormat("\tBecause: f_ck ={0} (Mpa) < 28 (Mpa), so β_1\t= {1}\n", fck.ToString("f0"), Beta1.ToString("f2"));
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_ck ={0} (Mpa) > 28 (Mpa)\n", fck.ToString("f0"));
                        PresentCalculation.AppendFormat("\tSo,\tβ_1\t= 1.05 - 0.05 x f_ck / 6.9\n");
                        PresentCalculation.AppendFormat("\t   \t   \t= 1.05 - 0.05 x {0} / 6.9\n", fck.ToString("f0"));
                        // This prints '≥' or '<' against the 0.65 floor so the reader can see
                        // whether Math.Max applied. For example, fck = 60 prints '0.62 < 0.65'
                        // followed by β_1 = 0.65.
                        PresentCalculation.AppendFormat("\t   \t   \t= {0} {1} 0.65\n", (1.05 - 0.05 * fck / 6.9).ToString("f2"), 1.05 - 0.05 * fck / 6.9 >= 0.65 ? "≥":"<");
                        PresentCalculation.AppendFormat("\t⇒ \tβ_1\t= {0}\n", Beta1.ToString("f2"));
                    }
                    PresentCalculation.AppendFormat("\tWith the assumption that the neutral axis is in the flange the level arm x can then be calculated:\n");
                    PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                    PresentCalculation.AppendFormat("\t\tα_1 x f_cd x β_1 x b_f x c + A_sc x f_yk = A_st x f_st + [(h - c)/ c x ε_c - ε_o] x E_f x A_f\n");
                    PresentCalculation.AppendFormat("\tWhere c can be solved with the help of a quadratic equation:\n");
                    PresentCalculation.AppendFormat("\t\tC_1 x c^2 + C_4 x c + C_5 = 0\n");
                    PresentCalculation.AppendFormat("\tWith:\tC_1 \t= α_1 x f_cd x β_1 x b_f\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= {0} x {1} x {2} x {3}\n", Alpha1.ToString("f2"), fcd.ToString("f0"), Beta1.ToString("f2"), bf);
                    PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", C1.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \tC_4 \t= A_sc x f_sd - A_st x f_sd + (ε_c + ε_o) x E_f x A_f\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= {0} x {1} - {2} x {1} + ({3} + {4}) x {5} x {6}\n", Asc.ToString("f0"), fsd.ToString("f0"), Ast.ToString("f0"), ece.ToString("f4"), eo.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", C4.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \tC_5 \t= - ε_cu x E_f x A_f x h\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= - {0} x {1} x {2} x {3}\n", ece.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), h);
                    PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", C5.ToString("f0"));
                    PresentCalculation.AppendFormat("\t⇒   \tc   \t= [-C_4 + sqrt(C_4^2 - 4 x C_1 x C_5)] / (2 x C_1)\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n", C1.ToString("f0"), C4.ToString("f0"), C5.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \t    \t= {0} (mm)\n", x.ToString("f0"));
                    // This re-tests x against hf exactly as the calculation did, so the trace
                    // always shows the case that actually set c.
                    if (x <= hf)
                    {
                        PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was correct:\n");
                        // When x < hf the line reads, for example, 'c = 85.00(mm) < h_f = 100
                        // (mm)'. When x equals hf it collapses to 'c = h_f = 100 (mm)'.
                        PresentCalculation.AppendFormat("\t\tc {1} h_f = {0} (mm)\n", hf, x < hf ? "= " + x.ToString("f2") + "(mm) <" : "=");
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was not correct:\n");
                        PresentCalculation.AppendFormat("\t\tc = {1} (mm) > h_f = {0} (mm)\n", hf, x.ToString("f2"));
                        PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                        // This is the web-case equilibrium: the full flange area bf x hf plus the
                        // web width b below it. Multiplying it through by c gives C1C, C4C and
                        // C5C.
                        PresentCalculation.AppendFormat("\t\tα_1 x f_cd x β_1 x [b_f x h_f + b_w x (c - h_f)] + A_sc x f_sd = A_st x f_st + [(h - c)/ c x ε_c - ε_o] x E_f x A_f\n");
                        PresentCalculation.AppendFormat("\tWhere c can be solved with the help of a quadratic equation:\n");
                        PresentCalculation.AppendFormat("\t\tC_1 x c^2 + C_4 x c + C_5 = 0\n");
                        PresentCalculation.AppendFormat("\tWith:\tC_1 \t= α_1 x f_cd x β_1 x b_w\n");
                        PresentCalculation.AppendFormat("\t     \t    \t= {2} x {0} x {3} x {1}\n", fcd.ToString("f0"), b, Alpha1.ToString("f2"), Beta1.ToString("f2"));
                        PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", C1C.ToString("f0"));
                        PresentCalculation.AppendFormat("\t     \tC_4 \t= α_1 x f_cd x β_1 x (b_f x h_f - b_w x h_f) + A_sc x f_sd - A_st x f_sd + (ε_c + ε_o) x E_f x A_f\n");
                        PresentCalculation.AppendFormat("\t     \t    \t= {11} x {0} x {12} x ({1} x {2} - {3} x {2}) + {4} x {5} - {6} x {5} + ({7} + {8}) x {9} x {10}\n", fcd, bf, hf, b, Asc.ToString("f0"), fsd.ToString("f0"), Ast.ToString("f0"), ece.ToString("f4"), eo.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), Alpha1.ToString("f2"), Beta1.ToString("f2"));
                        PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", C4C.ToString("f0"));
                        PresentCalculation.AppendFormat("\t     \tC_5 \t= -ε_cu x E_f x A_f x h\n");
                        PresentCalculation.AppendFormat("\t     \t    \t= -{0} x {1} x {2} x {3}\n", ece.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), h);
                        PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", C5C.ToString("f0"));
                        PresentCalculation.AppendFormat("\t⇒   \tc   \t= [-C_4 + sqrt(C_4^2 - 4 x C_1 x C_5)] / (2 x C_1)\n");
                        PresentCalculation.AppendFormat("\t     \t    \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n", C1C.ToString("f0"), C4C.ToString("f0"), C5C.ToString("f0"));
                        PresentCalculation.AppendFormat("\t     \t    \t= {0} (mm)\n", xC.ToString("f0"));
                    }
                    // These two blocks are printed for both cases and use the final c.
                    PresentCalculation.AppendFormat("\tThe strain in FRP laminate:\n");
                    PresentCalculation.AppendFormat("\t\tε_fe\t= ε_c x (h - c) / c - ε_o\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x ({1} - {2}) / {2} - {3}\n", ec.ToString("f4"), h, c.ToString("f0"), eo.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", efe.ToString("f4"));
                    PresentCalculation.AppendFormat("\tThe strain in the reinforcing steel:\n");
                    PresentCalculation.AppendFormat("\t\tε_s \t= (ε_fe + ε_o) x [(d_st - c) / (h - c)]\n");
                    PresentCalculation.AppendFormat("\t\t    \t= ({0} + {1}) x [({2} - {3}) / ({4} - {3})]\n", efe.ToString("f4"), eo.ToString("f4"), dst.ToString("f0"), c.ToString("f0"), h);
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", est.ToString("f4"));
                }

                // Step11's boolean result is CheckCompressionSteel's result for the yielding case
                // flag true. Step12 makes the same call with false.
                return CheckCompressionSteel(true, ContentCalculation, false);
            }

            #endregion Step 11: Crushing of concrete as well as yielding in the compression steel reinforcement

            #region Step 12: Crushing of concrete without yielding in the compression steel reinforcement

            /// <summary>
            /// Step 12: Crushing of concrete without yielding in the compression steel reinforcement
            /// </summary>
            /// <param name="ContentCalculation">Có in ra phép tính hay không</param>
            private void Step12(bool ContentCalculation = false)
            {
                // Biến dạng nén chịu lực trong bê tông
                ece = ec;

                // Các hệ số để giải phương trình
                double C1 = Alpha1 * fcd * Beta1 * bf;
                // Here the compression steel is elastic. Its force [(c - dsc)/c] ece Es Asc,
                // multiplied by c, becomes ece Es Asc c - ece Es Asc dsc, so ece Es Asc joins the
                // linear coefficient and the dsc part moves into C5. The tension steel still uses
                // fsd as it stood on entry, and Alpha1 and Beta1 are only read here.
                double C4 = ece * Es * Asc - Ast * fsd + (ece + eo) * Efd * Af;
                // Both parts of this constant are negative for positive inputs, which keeps C1 x
                // C5 < 0 and the '+' root positive. For example, Es = 200000, Asc = 400 and dsc =
                // 50 give Es x Asc x dsc = 4e9, which contributes -1.2e7 when ece = 0.003.
                double C5 = -ece * (Es * Asc * dsc + Efd * Af * h);

                // Tìm nghiệm của phương trình với giả định trục trung hòa nằm trong mặt bích bê tông
                double x = (-C4 + Math.Sqrt(Math.Pow(C4, 2) - 4 * C1 * C5)) / (2 * C1);

                // Các giá trị mặc định cho trường hợp giả định trục trung hòa nằm trong mặt bích bê tông là chính xác (vì vậy không cần xác định các giá trị này)
                double C1C = 0;
                // As in Step11, these defaults are read only by the web-case trace, and that trace
                // runs only after they have been recomputed.
                double C4C = 0;
                double C5C = 0;
                double xC = 0;

                // Chiều dày bê tông lớn hơn giá trị giả định
                if (x <= hf)
                {
                    c = x;
                }
                // Chiều dày bê tông không còn như giả định, tính toán lại với trục trung hòa nằm trong sườn
                else
                {
                    // Các hệ số để giải phương trình
                    C1C = Alpha1 * fcd * Beta1 * b;
                    // This is the same flange-overhang constant as Step11's C4C, with the elastic
                    // term ece Es Asc in place of Asc fsd.
                    C4C = (Alpha1 * fcd * Beta1 * (bf * hf - b * hf)) + ece * Es * Asc - Ast * fsd + ((ece + eo) * Efd * Af);
                    // The overhang adds no constant term, so this equals C5.
                    C5C = -ece * (Es * Asc * dsc + Efd * Af * h);

                    // Nghiệm của phương trình khi trục trung hòa nằm trong sườn
                    xC = (-C4C + Math.Sqrt(Math.Pow(C4C, 2) - 4 * C1C * C5C)) / (2 * C1C);

                    c = xC;
                }

                // From here on the strain and stress updates match Step11 step for step; only the
                // c they start from differs.
                efe = ece * (h - c) / c - eo;

                est = (efe + eo) * (dst - c) / (h - c);
                // As in Step11, fsd becomes min(Es x est, fyk) only after C4 and C4C have used its
                // previous value.
                if (Es * est <= fyk) fsd = Es * est;
                else fsd = fyk;

                // In ra phép tính
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 12: CRUSHING OF CONCRETE WITHOUT YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\bb\n");
                    PresentCalculation.AppendFormat("\tWith the assumption that the neutral axis is in the flange the level arm x can then be calculated:\n");
                    PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                    PresentCalculation.AppendFormat("\t\tα_1 x f_cd x β_1 x b_f x c + [(c - d_sc) / c] x E_s x A_sc = A_st x f_sd + [(h - c) / c x ε_c - ε_o] x E_f x A_f\n");
                    PresentCalculation.AppendFormat("\tWhere c can be solved with the help of a quadratic equation:\n");
                    // C_6 and C_7 in the printed text are the variables C4 and C5, or C4C and C5C
                    // in the web case.
                    PresentCalculation.AppendFormat("\t\tC_1 x c^2 + C_6 x c + C_7 = 0\n");
                    PresentCalculation.AppendFormat("\tWith:\tC_1 \t= α_1 x f_cd x β_1 x b_f\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= {0} x {1} x {2} x {3}\n", Alpha1.ToString("f2"), fcd.ToString("f0"), Beta1.ToString("f2"), bf);
                    PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", C1.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \tC_6 \t= ε_c x E_s x A_sc - A_st x f_sd + (ε_c + ε_o) x E_f x A_f\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= {0} x {1} x {2} - {3} x {4} + ({0} + {5}) x {6} x {7}\n", ece.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), eo.ToString("f0"), Efd.ToString("f0"), Af.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", C4.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \tC_7 \t= - ε_cu x (E_s x A_sc x d_sc + E_f x A_f x h)\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= - {0} x ({1} x {2} x {3} + {4} x {5} x {6})\n", ece.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"), Efd.ToString("f0"), Af.ToString("f0"), h);
                    PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", C5.ToString("f0"));
                    PresentCalculation.AppendFormat("\t⇒   \tc   \t= [-C_6 + sqrt(C_6^2 - 4 x C_1 x C_7)] / (2 x C_1)\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n", C1.ToString("f0"), C4.ToString("f0"), C5.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \t    \t= {0} (mm)\n", x.ToString("f0"));
                    // This uses the same test as the calculation, so the trace follows the case
                    // that set c.
                    if (x <= hf)
                    {
                        PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was correct:\n");
                        PresentCalculation.AppendFormat("\t\tc {1} h_f = {0} (mm)\n", hf, x < hf ? "= " + x.ToString("f2") + "(mm) <" : "=");
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was not correct:\n");
                        PresentCalculation.AppendFormat("\t\tc = {1} (mm) > h_f = {0} (mm)\n", hf, x.ToString("f2"));
                        PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                        // This is the web-case equilibrium for this step. The coefficients below
                        // follow from it as in Step11, but with the strain-based compression-steel
                        // force.
                        PresentCalculation.AppendFormat("\t\tα_1 x f_cd x β_1 x [b_f x h_f + b_w x (c - h_f)] + [(c - d_sc) / c] x ε_cu x E_s x A_sc = A_st x f_sd + [(h - c) / c x ε_cu - ε_uo] x E_f x A_f\n");
                        PresentCalculation.AppendFormat("\tWhere c can be solved with the help of a quadratic equation:\n");
                        PresentCalculation.AppendFormat("\t\tC_1 x c^2 + C_6 x c + C_7 = 0\n");
                        PresentCalculation.AppendFormat("\tWith:\tC_1 \t= α_1 x f_cd x β_1 x b_w\n");
                        PresentCalculation.AppendFormat("\t     \t    \t= {2} x {0} x {3} x {1}\n", fcd.ToString("f0"), b, Alpha1.ToString("f2"), Beta1.ToString("f2"));
                        PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", C1C.ToString("f0"));
                        PresentCalculation.AppendFormat("\t     \tC_6 \t= α_1 x f_cd x β_1 x (b_f x h_f - b_w x h_f) + ε_cu x E_s x A_sc - A_s x f_sd + (ε_cu + ε_uo) x E_f x A_f\n");
                        PresentCalculation.AppendFormat("\t     \t    \t= {12} x {0} x {13} x ({1} x {2} - {3} x {2}) + {4} x {5} x {6} - {7} x {8} + ({4} + {9}) x {10} x {11}\n", fcd, bf, hf, b, ece.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), eo.ToString("f0"), Efd.ToString("f0"), Af.ToString("f0"), Alpha1.ToString("f2"), Beta1.ToString("f2"));
                        PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", C4C.ToString("f0"));
                        PresentCalculation.AppendFormat("\t     \tC_7 \t= - ε_cu x E_f x A_f x h\n");
                        PresentCalculation.AppendFormat("\t     \t    \t= - {0} x {1} x {2} x {3}\n", ece.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), h);
                        PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", C5C.ToString("f0"));
                        PresentCalculation.AppendFormat("\t⇒   \tc   \t= [-C_6 + sqrt(C_6^2 - 4 x C_1 x C_7)] / (2 x C_1)\n");
                        PresentCalculation.AppendFormat("\t     \t    \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n", C1C.ToString("f0"), C4C.ToString("f0"), C5C.ToString("f0"));
                        PresentCalculation.AppendFormat("\t     \t    \t= {0} (mm)\n", xC.ToString("f0"));
                    }
                    PresentCalculation.AppendFormat("\tThe strain in FRP laminate:\n");
                    PresentCalculation.AppendFormat("\t\tε_fe\t= ε_c x (h - c) / c - ε_o\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x ({1} - {2}) / {2} - {3}\n", ec.ToString("f4"), h, c.ToString("f0"), eo.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", efe.ToString("f4"));
                    PresentCalculation.AppendFormat("\tThe strain in the reinforcing steel:\n");
                    PresentCalculation.AppendFormat("\t\tε_s \t= (ε_fe + ε_o) x [(d_st - c) / (h - c)]\n");
                    PresentCalculation.AppendFormat("\t\t    \t= ({0} + {1}) x [({2} - {3}) / ({4} - {3})]\n", efe.ToString("f4"), eo.ToString("f4"), dst.ToString("f0"), c.ToString("f0"), h);
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", est.ToString("f4"));
                }
                // Step12 is void, so the flag returned by this call does not reach the caller.
                CheckCompressionSteel(false, ContentCalculation, false);
            }

            #endregion Step 12: Crushing of concrete without yielding in the compression steel reinforcement

            #region Step 13: Flexural capacity after strengthening

            /// <summary>
            /// Step 13: Flexural capacity after strengthening
            /// </summary>
            /// <param name="ContentCalculation">Có in ra phép tính hay không</param>
            private bool Step13I(bool ContentCalculation = false)
            {
                // Sức kháng uốn
                double Efe = efe * Efd;
                // Moments are taken about the resultant of the concrete block at depth β c/2. The
                // compression steel acts at full fyk with arm β c/2 - dsc, and the tension steel
                // at fsd with arm dst - β c/2; dividing by 10^6 converts N·mm to kN·m. With β =
                // 0.85, c = 100 and dsc = 50 the compression arm is -7.5 mm, so that layer lowers
                // Mns. Taking Asc = 400, Ast = 1500, fyk = fsd = 400 and dst = 450 gives (-1.2e6 +
                // 2.445e8)/1e6 ≈ 243.3 kNm.
                double Mns = ((Asc * fyk * (Beta1 * c / 2 - dsc)) + (Ast * fsd * (dst - Beta1 * c / 2))) / Math.Pow(10, 6);
                // The FRP force Af x efe x Efd acts at depth h with arm h - β c/2. For example, Af
                // = 100, efe = 0.0115 and Efd = 230000 give a stress of 2645 and 100 x 2645 x
                // 457.5 / 1e6 ≈ 121.0 kNm. The ψ_f named in the trace is not part of this
                // expression.
                double Mnf = (Af * Efe * (h - Beta1 * c / 2)) / Math.Pow(10, 6);

                // In ra phép tính
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 13.I: FLEXURAL CAPACITY AFTER STRENGTHENING IN CASE FAILURE IN LAMINATE WITH YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\bb\n");
                    PresentCalculation.AppendFormat("\tDesign bending moment capacity:\n");
                    PresentCalculation.AppendFormat("\tAn additional reduction factor, ψ_f = 0.85, is applied to the contribution of the FRP system.\n");
                    PresentCalculation.AppendFormat("\t\tM_n\t= A_sc x f_s x [(β_1 x c) / 2 - d_sc) + A_st x f_s x [d_st - (β_1 x c) / 2] + ψ_f x A_f x f_fe x [h - (β_1 x c) / 2]\n");
                    PresentCalculation.AppendFormat("\tSteel contribution to bending:\n");
                    PresentCalculation.AppendFormat("\t\tM_ns\t= A_sc x f_s x [(β_1 x c) / 2 - d_sc) + A_st x f_s x [d_st - (β_1 x c) / 2]\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x {1} x [({2} x {3}) / 2 - {4}) + {5} x {1} x [{6} - ({2} x {3}) / 2]\n", Asc.ToString("f0"), fsd.ToString("f0"), Beta1.ToString("f2"), c.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                    // Multiplying back by 10^6 prints the N·mm figure beside the kN·m one. The
                    // 'f0' format rounds both, so 243.3 shows as 243.
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Nmm) = {1} (kNm)\n", (Mns * Math.Pow(10, 6)).ToString("f0"), Mns.ToString("f0"));
                    PresentCalculation.AppendFormat("\tFRP contribution to bending:\n");
                    PresentCalculation.AppendFormat("\t\tM_nf\t= A_f x ε_fe x E_fd x [h - (β_1 x c) / 2]\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x {1} x {2} x [{3} - ({4} x {5}) / 2]\n", Af.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), h, Beta1.ToString("f2"), c.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Nmm) = {1} (kNm)\n", (Mnf * Math.Pow(10, 6)).ToString("f0"), Mnf.ToString("f0"));
                }
                
                // CheckMrd receives the steel and FRP parts separately. The verdict below reads
                // the Mrd member as it stands after this call.
                CheckMrd(Mns, Mnf, ContentCalculation);

                // The check passes when Mrd is at least Mrq, with equality counting as a pass.
                if (Mrd >= Mrq) return true;
                else return false;
            }

            /// <summary>
            /// This variant has the same FRP term as Step13I, but the compression-steel stress
            /// comes from strain compatibility instead of fyk.
            /// </summary>
            private bool Step13II(bool ContentCalculation = false)
            {
                // Sức kháng uốn sự
                double Efe = efe * Efd;
                // The compression-steel strain is the total FRP-level strain (efe + eo) scaled by
                // (c - dsc)/(h - c), the ratio of the two distances from the neutral axis.
                // Multiplied by Es it gives a stress with no fyk cap. For example, c = 100, dsc =
                // 50, h = 500 and efe + eo = 0.012 give 50/400 x 0.012 = 0.0015, which is 300 MPa.
                double Mns = (((c - dsc) / (h - c) * (efe + eo) * Es * Asc * (Beta1 * c / 2 - dsc)) + (Ast * fsd * (dst - Beta1 * c / 2))) / Math.Pow(10, 6);
                // This is identical to Step13I's FRP term.
                double Mnf = (Af * Efe * (h - Beta1 * c / 2)) / Math.Pow(10, 6);

                // In ra phép tính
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

                CheckMrd(Mns, Mnf, ContentCalculation);

                // This uses the same pass rule as Step13I: Mrd ≥ Mrq.
                if (Mrd >= Mrq) return true;
                else return false;
            }
            
            /// <summary>
            /// For concrete crushing with yielding compression steel, the steel part matches
            /// Step13I and the FRP strain is rebuilt from ec.
            /// </summary>
            private bool Step13III(bool ContentCalculation = false)
            {
                // Sức kháng uốn sự
                double Efe = efe * Efd;
                double Mns = ((Asc * fyk * (Beta1 * c / 2 - dsc)) + (Ast * fsd * (dst - Beta1 * c / 2))) / Math.Pow(10, 6);
                // The FRP strain is recomputed as (h - c)/c x ec - eo instead of being read from
                // efe; after Step11 or Step12, where ece = ec, the two agree. For example, h =
                // 500, c = 100, ec = 0.003 and eo = 0.0005 give 0.0115.
                double Mnf = (((h - c) / c * ec - eo) * Efd * Af * (h - Beta1 * c / 2)) / Math.Pow(10, 6);

                // In ra phép tính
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
                    // The printed arm keeps the symbol β_1; only h, c, ec, eo, Efd and Af are
                    // substituted into it.
                    PresentCalculation.AppendFormat("\t\t    \t= [({0} - {1}) / {1} x {2} - {3}] x {4} x {5} x [{0} - (β_1 x {1}) / 2]\n", h.ToString("f0"), c.ToString("f0"), ec.ToString("f4"), eo.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Nmm) = {1} (kNm)\n", (Mnf * Math.Pow(10, 6)).ToString("f0"), Mnf.ToString("f0"));
                }

                // The extra true argument is the only difference from the CheckMrd calls in
                // Step13I and Step13II.
                CheckMrd(Mns, Mnf, ContentCalculation, true);

                // This returns true when Mrd ≥ Mrq after CheckMrd has run.
                if (Mrd >= Mrq) return true;
                else return false;
            }
            #endregion Step 13: Flexural capacity after strengthening
        }

        #endregion Tính toán chi tiết cho dầm bê tông tiết diện chữ T (DOUBLY REINFORCED T BEAM)
    }
}

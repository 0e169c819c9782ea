/*
 * Steps 8 and 9 of the FIB-14 flexural check for a doubly reinforced T-beam strengthened with a
 * composite laminate. Step 8 finds the neutral axis at the balanced state, compares the composite
 * ratio with the balanced ratio and returns true for an under-reinforced or balanced section. Step
 * 9 assumes the laminate governs and iterates on the neutral axis depth until force equilibrium
 * holds. It then returns the result of CheckCompressionSteel. Both steps read and overwrite shared
 * fields (ece, psi, fsd, c), so the values a later step sees depend on which step ran last.
 */
using DataReinforcedConcrete;
using System;
using System.Collections.Generic;

namespace FRB_BeamBending.Solutions
{
    /// <summary>
    /// Solution using method presented in FIB14
    /// </summary>
    public partial class SolutionFIB : BaseSolution
    {
        #region Cases
        /// <summary>
        /// Case of doubly reinforced beam T
        /// </summary>
        private partial class CaseDoublyReinforcedBeamT : BaseCaseCalculationFIB14
        {
            #region Step8
            /// <summary>
            /// Step 8: Determination of failure model
            /// </summary>
            /// <param name="ContentCalculation">If true, present content calculation</param>
            /// <returns>If true, continue check, else stop</returns>
            private bool Step8(bool ContentCalculation = false)
            {
                //Soluzione come da formule desunte da FIB-14: Fib bulletin 14, FRP assamanent of reinforce concrete structures, Loussanee desanne Lausanne, Suisse
                double ro_edge = Af / (b * dst);
                // All three ratios divide by the web width b times the tensile steel depth dst,
                // the same base that ro_bal is expressed in, so the comparison at the end of the
                // step is like for like.
                double ro_t = Ast / (b * dst);
                double ro_c = Asc / (b * dst);
                // ece is a shared field; this step resets it to the ultimate concrete strain ec,
                // replacing any value a previous Step 9 run left behind.
                ece = ec;

                // Yield strain of the steel, e.g. fsd = 435 and Es = 200000 give esy = 0.002175.
                // fsd is itself a shared field that Step 9 rewrites, so this value depends on call
                // order.
                double esy = fsd / Es;
                double ecc;
                // Equa1 locates the compression steel as a fraction of h. Equa2 is the fraction of
                // h above which the linear balanced strain profile still exceeds esy. If the steel
                // lies within that zone it has yielded.
                double Equa1 = dsc / h;
                double Equa2 = (ece - esy) / (efe + eo + ece);
                // Worked case: ece = 0.0035, efe = 0.008, eo = 0.0005, h = 500 give Equa2 =
                // (0.0035 − 0.002175) / 0.012 = 0.110. With dsc = 50, Equa1 = 0.10, so ecc = esy.
                // With dsc = 60, Equa1 = 0.12 and the else line gives ecc = 0.0035 − 0.12 × 0.012
                // = 0.00206, which is below yield.
                if (Equa1 <= Equa2) ecc = esy;
                else ecc = ece - dsc / h * (efe + eo + ece);
                // Similar triangles over the full depth h, with ece at the top and efe + eo at the
                // bottom. With the numbers above, xn = 0.0035 × 500 / 0.012 ≈ 146 mm.
                double xn = ece * h / (efe + eo + ece);
                // The balanced check uses a fixed stress block factor of 0.8. psi is a shared
                // field and Step 9 replaces it with strain-dependent values.
                psi = 0.8;
                double ro_bal;
                // Force balance divided by b × dst, solved for the composite ratio. When xn is
                // within the flange, the whole block uses width bf. Otherwise the else line takes
                // the web block over xn and adds the overhanging flange area (bf − b) × hf.
                if (xn <= hf) ro_bal = (0.85 * psi * fcd * bf / b * xn / dst - ro_t * fsd + ro_c * ecc * Es) / (efe * Efd);
                else ro_bal = (0.85 * psi * fcd * xn / dst + 0.85 * psi * fcd * (bf * hf - b * hf) / (b * dst) - ro_t * fsd + ro_c * ecc * Es) / (efe * Efd);
                // Everything inside this block only appends text to PresentCalculation or fills
                // PresentResult; the computed values and the return value do not depend on it.
                // PresentResult is written only on this path.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 8: DETERMINATION OF FAILURE MODEL:\u0008b\n");
                    PresentCalculation.AppendFormat("\t- The reinforcement ratio for the tensile steel reinforcement:\n");
                    PresentCalculation.AppendFormat("\t\tρ_st\t= A_st / (b x d_st)\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / ({1} x {2})\n", Ast.ToString("f0"), b, dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", ro_t.ToString("f4"));
                    PresentCalculation.AppendFormat("\t- The reinforcement ratio for the compressioin steel reinforcement:\n");
                    PresentCalculation.AppendFormat("\t\tρ_sc\t= A_sc / (b x d_st)\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / ({1} x {2})\n", Asc.ToString("f0"), b, dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", ro_c.ToString("f4"));
                    PresentCalculation.AppendFormat("\t- The reinforcement ratio for the composite:\n");
                    PresentCalculation.AppendFormat("\t\tρ_f\t= A_f / (b x d_st)\n");
                    PresentCalculation.AppendFormat("\t\t   \t= {0} / ({1} x {2})\n", Af.ToString("f0"), b, dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t   \t= {0}\n", ro_edge.ToString("f4"));
                    PresentCalculation.AppendFormat("\tBalanced strengthened cross-section:\n");
                    PresentCalculation.AppendFormat("\t  \t(ε_cu - ε_sc) / d_sc = (ε_f + ε_o + ε_cu) / h = ε_cu / x_n\n");
                    PresentCalculation.AppendFormat("\t⇒\tx_n\t= (ε_cu x h) / (ε_f + ε_o + ε_cu)\n");
                    PresentCalculation.AppendFormat("\t  \t   \t= ({0} x {1}) / ({2} + {3} + {0})\n", ece.ToString("f4"), h, efe.ToString("f4"), eo.ToString("f4"));
                    PresentCalculation.AppendFormat("\t  \t   \t= {0} (mm)\n", xn.ToString("f0"));
                    PresentCalculation.AppendFormat("\t⇒    \tε_sc\t= ε_cu x (1 - d_sc / x_n)\n");
                    PresentCalculation.AppendFormat("\tWhere:\tEqua.1\t= d_sc / h\n");
                    PresentCalculation.AppendFormat("\t      \t      \t= {0} / {1}\n", dsc.ToString("f0"), h);
                    PresentCalculation.AppendFormat("\t      \t      \t= {0}\n", Equa1.ToString("f3"));
                    PresentCalculation.AppendFormat("\t      \tEqua.2\t= (ε_cu - ε_st) / (ε_f + ε_o + ε_cu)\n");
                    PresentCalculation.AppendFormat("\t      \t      \t= ({0} - {1}) / ({2} + {3} + {0})\n", ece.ToString("f4"), esy.ToString("f4"), efe.ToString("f4"), eo.ToString("f4"));
                    PresentCalculation.AppendFormat("\t      \t      \t= {0}\n", Equa2.ToString("f3"));
                    // The nested conditional prints "Equa1 < ", "= " or "Equa1 > " before Equa2.
                    // On exact equality, Equa1's value is not printed separately.
                    PresentCalculation.AppendFormat("\tBecause, Equa.1 = {0}Equa.2 = {1}\n", (Equa1 <= Equa2 ? Equa1 < Equa2 ? Equa1.ToString("f3") + " < " : "= " : Equa1.ToString("f3") + " > "), Equa2.ToString("f3"));
                    // Mirrors the choice of ecc above, so the printed formula matches the branch
                    // that produced the value.
                    if (Equa1 <= Equa2)
                    {
                        PresentCalculation.AppendFormat("\t⇒    \tε_sc\t= ε_st = f_sd / E_s\n");
                        PresentCalculation.AppendFormat("\t      \t    \t= {0} / {1}\n", fsd.ToString("f0"), Es.ToString("f0"));
                        PresentCalculation.AppendFormat("\t      \t    \t= {0}\n", ecc.ToString("f4"));
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\t⇒    \tε_sc\t= ε_cu - d_sc / h x (ε_f + ε_o + ε_cu)\n");
                        PresentCalculation.AppendFormat("\t      \t    \t= {0} - {1} / {2} x ({3} + {4} + {0})\n", ece.ToString("f4"), dsc.ToString("f0"), h, efe.ToString("f4"), eo.ToString("f4"));
                        PresentCalculation.AppendFormat("\t      \t    \t= {0}\n", ecc.ToString("f4"));
                    }
                    PresentCalculation.AppendFormat("\tStress block coefficients in case concrete crushing:\n");
                    PresentCalculation.AppendFormat("\t   \tψ\t= 0.8\n");
                    // Same xn ≤ hf test that selected the ro_bal formula, so the printed
                    // expression matches the computed one.
                    if (xn <= hf)
                    {
                        PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was correct:\n");
                        // Placeholder {1} carries either "= xn(mm) <" or just "=". This prints
                        // "x_n = 120(mm) < h_f = 150 (mm)" or, on equality, "x_n = h_f = 150
                        // (mm)".
                        PresentCalculation.AppendFormat("\t\tx_n {1} h_f = {0} (mm)\n", hf, (xn < hf ? "= " + xn.ToString("f0") + "(mm) <" : "="));
                        PresentCalculation.AppendFormat("\tSo,\tρ_fn\t= (0.85 x ψ x f_cd x b_f / b_w x x_n / d_s - ρ_st x f_sd + ρ_sc x ε_sc x E_s) / (ε_f x E_f)\n");
                        PresentCalculation.AppendFormat("\t   \t    \t= (0.85 x {12} x {0} x {1} / {2} x {3} / {4} - {5} x {6} + {7} x {8} x {9}) / ({10} x {11})\n", fcd.ToString("f0"), bf, b, xn.ToString("f0"), dst.ToString("f0"), ro_t.ToString("f4"), fsd.ToString("f0"), ro_c.ToString("f4"), ecc.ToString("f4"), Es.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), psi.ToString("f2"));
                        PresentCalculation.AppendFormat("\t   \t    \t= {0}\n", ro_bal.ToString("f4"));
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was not correct:\n");
                        PresentCalculation.AppendFormat("\t\tx_n = {1} (mm) > h_f = {0} (mm)\n", hf, xn.ToString("f0"));
                        PresentCalculation.AppendFormat("\tSo,\tρ_fn\t= [0.85 x ψ x f_cd x x_n / d_st + 0.85 x ψ x f_cd x (b_f x h_f - b_w x h_f) / (b_w x d_st) - ρ_st x f_sd + ρ_sc x ε_sc x E_s] / (ε_f x E_f)\n");
                        PresentCalculation.AppendFormat("\t   \t    \t= [0.85 x {13} x {0} x {4} / {5} + 0.85 x {13} x {0} x ({1} x {2} - {3} x {2}) / ({3} x {5}) - {6} x {7} + {8} x {9} x {10}] / ({11} x {12})\n", fcd.ToString("f0"), bf, hf, b, xn.ToString("f0"), dst.ToString("f0"), ro_t.ToString("f4"), fsd.ToString("f0"), ro_c.ToString("f4"), ecc.ToString("f4"), Es.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), psi.ToString("f2"));
                        PresentCalculation.AppendFormat("\t   \t    \t= {0}\n", ro_bal.ToString("f4"));
                    }
                    // Three outcomes: less than ro_bal is under-reinforced, equal is balanced,
                    // greater is over-reinforced. PresentResult[1] holds the same true/false as
                    // the method's return, as a string.
                    if (ro_edge <= ro_bal)
                    {
                        if (ro_edge < ro_bal)
                        {
                            PresentCalculation.AppendFormat("\tBecause, ρ_f = {0} < ρ_fn = {1}\n", ro_edge.ToString("f4"), ro_bal.ToString("f4"));
                            PresentCalculation.AppendFormat("\tSo, normal or under-reinforced cross-section, the composite sheet fails before (at the same time as) the concrete is crushed\u0008g\n");
                            PresentResult[0] = $"Normal or under-reinforced cross-section, the composite sheet fails before the concrete is crushed.";
                        }
                        else
                        {
                            PresentCalculation.AppendFormat("\tBecause, ρ_f = ρ_fn = {0}\n", ro_edge.ToString("f4"));
                            PresentCalculation.AppendFormat("\tSo, balanced cross-section, the composite sheet fails at the same time as the concrete is crushed\u0008g\n");
                            PresentResult[0] = $"Balanced cross-section, the composite sheet fails at the same time as the concrete is crushed.";
                        }
                        PresentResult[1] = "true";
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause, ρ_f = {0} > ρ_fn ={1}\n", ro_edge.ToString("f4"), ro_bal.ToString("f4"));
                        PresentCalculation.AppendFormat("\tSo, over-reinforced cross-section, the composite sheet fails after the concrete is crushed\u0008g\n");
                        PresentResult[0] = $"Over-reinforced cross-section, the composite sheet fails after the concrete is crushed.";
                        PresentResult[1] = "false";
                    }
                }
                // Continue (true) only when the composite ratio does not exceed the balanced
                // ratio. Equality counts as continuing.
                if (ro_edge <= ro_bal) return true;
                return false;
            }
            #endregion

            #region Step9
            /// <summary>
            /// Step 9: Failure in laminate with yielding in the compression steel reinforcement
            /// </summary>
            /// <param name="ContentCalculation">If true, present content calculation</param>
            private bool Step9(bool ContentCalculation = false)
            {
                // c is a shared field. The first guess of 0.20 × dst only seeds the iteration and
                // is replaced each round.
                c = 0.20 * dst;//Section 4.1 step 1: Assume c value
                // lo and hi bound the search. They start at 0 and the full height h and are
                // tightened whenever a round shows which side of equilibrium its guess was on.
                double lo = 0, hi = h;
                int I = 1;
                while (true)
                {
                    // c1 holds this round's guess; c is overwritten at the end of the round.
                    double c1 = c;
                    // Linear strain profile pivoting on the laminate, with total tensile strain
                    // efe + eo at depth h. Example: efe + eo = 0.0085, h = 500, c = 100 gives ece
                    // = 0.0085 × 100 / 400 = 0.002125.
                    ece = (efe + eo) * (c1 / (h - c1));
                    // Same profile read at the tensile steel depth. With dst = 450 the example
                    // gives est = 0.0085 × 350 / 400 = 0.00744.
                    est = (efe + eo) * (dst - c) / (h - c);
                    // Elastic–perfectly plastic steel: the elastic stress Es × est is capped at
                    // fyk. The example, 200000 × 0.00744 ≈ 1488, exceeds any usual fyk, so fsd =
                    // fyk. This overwrites the shared fsd that Step 8 reads.
                    if (Es * est <= fyk) fsd = Es * est;
                    else fsd = fyk;
                    // Stress block factors switch formulas at a concrete strain of 0.002. Example
                    // at 0.0015: psi = 1.5 × (0.5 − 0.125) = 0.5625 and dg = 6.5 / 18 ≈ 0.36.
                    // Example at 0.0035: psi = 1 − 2 / 10.5 ≈ 0.81 and dg = 24.75 / 59.5 ≈ 0.42.
                    if (ece <= 0.002)
                    {
                        psi = 1000 * ece * (0.5 - 1000d / 12 * ece);
                        dg = (8 - 1000 * ece) / (4 * (6 - 1000 * ece));
                    }
                    else
                    {
                        psi = 1 - 2 / (3 * 1000 * ece);
                        dg = (1000 * ece * (3 * 1000 * ece - 4) + 2) / (2 * 1000 * ece * (3 * 1000 * ece - 2));
                    }
                    double c2 = 0;
                    // Equilibrium solved for c with the block spread over the full flange width
                    // bf. The compression steel is taken at fyk, in line with the yielding
                    // assumption named in this step's summary.
                    double c0 = (Ast * fsd + efe * Efd * Af - Asc * fyk) / (0.85 * psi * bf * fcd);
                    // Keep the flange result when it fits within hf. Otherwise the else line
                    // re-solves with the overhanging flange force as a fixed term and the web
                    // width b carrying the rest of the depth.
                    if (c0 <= hf) c2 = c0;
                    else c2 = (-0.85 * psi * fcd * (bf * hf - b * hf) + Ast * fsd + efe * Efd * Af - Asc * fyk) / (0.85 * psi * fcd * b);
                    // Text output only; the iteration itself runs the same whether or not it is
                    // shown.
                    if (ContentCalculation)
                    {
                        // The full derivation uses round 1's values and is printed once. Later
                        // rounds add only a table row each.
                        if (I == 1)
                        {
                            PresentCalculation.AppendFormat("\nSTEP 9: FAILURE IN LAMINATE WITH YIELDING IN THE COMPRESSION STEEL REINFORCEMENT\u0008b\n");
                            PresentCalculation.AppendFormat("\tAssume\tc\t= 0.20 x d_st\n");
                            PresentCalculation.AppendFormat("\t      \t \t= 0.20 x {0}\n", dst.ToString("f0"));
                            PresentCalculation.AppendFormat("\t      \t \t= {0} (mm)\n", c1.ToString("f0"));
                            PresentCalculation.AppendFormat("\tThe value of the c is adjusted after checking equilibrium.\n");
                            PresentCalculation.AppendFormat("\tFailure in laminate:\n");
                            PresentCalculation.AppendFormat("\t\tε_fe\t= ε_f = {0}\n", efe.ToString("f4"));
                            PresentCalculation.AppendFormat("\t\tε_ce \t= (ε_fe + ε_o) x [c / (h - c)]\n");
                            PresentCalculation.AppendFormat("\t\t    \t= ({0} + {1}) x [{2} / ({3} - {2})]\n", efe.ToString("f4"), eo.ToString("f4"), c.ToString("f0"), h);
                            PresentCalculation.AppendFormat("\t\t    \t= {0}\n", ece.ToString("f4"));
                            PresentCalculation.AppendFormat("\tThe strain and stress in the reinforcing steel:\n");
                            PresentCalculation.AppendFormat("\t\tε_s \t= (ε_fe + ε_o) x [(d_st - c) / (h - c)]\n");
                            PresentCalculation.AppendFormat("\t\t    \t= ({0} + {1}) x [({2} - {3}) / ({4} - {3})]\n",  efe.ToString("f4"), eo.ToString("f4"), dst.ToString("f0"), c.ToString("f0"), h);
                            PresentCalculation.AppendFormat("\t\t    \t= {0}\n", est.ToString("f4"));
                            PresentCalculation.AppendFormat("\t\tf_s\t= E_s x ε_s\n");
                            PresentCalculation.AppendFormat("\t\t   \t= {0} x {1}\n", Es, est.ToString("f4"));
                            if (Es * est <= fyk) PresentCalculation.AppendFormat("\t\t   \t= {0} (Mpa) ≤ f_yk = {1} (Mpa)\n", (Es * est).ToString("f0"), fyk.ToString("f0"));
                            else PresentCalculation.AppendFormat("\t\t  \t= {0} (Mpa) > f_yk = {1} (Mpa)\n", (Es * est).ToString("f0"), fyk.ToString("f0"));
                            PresentCalculation.AppendFormat("\tSo,\tf_s\t= {0} (Mpa)\n", fsd.ToString("f0"));
                            PresentCalculation.AppendFormat("\tApproximate stress block factors:\n");
                            if (ece <= 0.002)
                            {
                                PresentCalculation.AppendFormat("\t  \tε_c = {0}0.002\n", (ece < 0.002 ? ece.ToString("f4") + " < " : ""));
                                PresentCalculation.AppendFormat("\t⇒\tψ  \t= 1000 x ε_c x (0.5 - 1000/12 x ε_c)\n");
                                PresentCalculation.AppendFormat("\t  \t   \t= 1000 x {0} x (0.5 - 1000/12 x {0})\n", ece.ToString("f4"));
                                PresentCalculation.AppendFormat("\t  \t   \t= {0}\n", psi.ToString("f2"));
                                PresentCalculation.AppendFormat("\t⇒\tδ_G\t= (8 - 1000 x ε_c) / [4 x (6 - 1000 x ε_c)]\n");
                                PresentCalculation.AppendFormat("\t  \t   \t= (8 - 1000 x {0}) / [4 x (6 - 1000 x {0})]\n", ece.ToString("f4"));
                                PresentCalculation.AppendFormat("\t  \t   \t= {0}\n", dg.ToString("f2"));
                            }
                            else
                            {
                                PresentCalculation.AppendFormat("\t  \tε_c = {0} > 0.002\n", ece.ToString("f4"));
                                PresentCalculation.AppendFormat("\t⇒\tψ  \t= 1 - 2 / (3000 x ε_c)\n");
                                PresentCalculation.AppendFormat("\t  \t   \t= 1 - 2 / (3000 x {0})\n", ece.ToString("f4"));
                                PresentCalculation.AppendFormat("\t  \t   \t= {0}\n", psi.ToString("f2"));
                                PresentCalculation.AppendFormat("\t⇒\tδ_G\t= [1000 x ε_c x (3000 x ε_c - 4) + 2] / [2000 x ε_c x (3000 x ε_c - 2)]\n");
                                PresentCalculation.AppendFormat("\t  \t   \t= [1000 x {0} x (3000 x {0} - 4) + 2] / [2000 x {0} x (3000 x {0} - 2)]\n", ece.ToString("f4"));
                                PresentCalculation.AppendFormat("\t  \t   \t= {0}\n", dg.ToString("f2"));
                            }
                            PresentCalculation.AppendFormat("\tThe initial estimate of c:\n");
                            PresentCalculation.AppendFormat("\t  \t0.85 x ψ x f_cd x b x c + A_sc x f_y = A_st x f_sd + ε_f x E_f x A_f\n");
                            PresentCalculation.AppendFormat("\t  \tc\t= (A_st x f_sd + ε_f x E_f x A_f - A_sc x f_y) / (0.85 x ψ x b_f x f_cd)\n");
                            PresentCalculation.AppendFormat("\t  \t \t= ({0} x {1} + {2} x {3} x {4} - {5} x {6}) / (0.85 x {7} x {8} x {9})\n",  Ast.ToString("f0"), fsd.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), Asc.ToString("f0"), fyk.ToString("f0"), psi.ToString("f2"), bf, fcd.ToString("f2"));
                            PresentCalculation.AppendFormat("\t  \t \t= {0} (mm)\n", c0.ToString("f0"));
                            if (c0 <= hf)
                            {
                                PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was correct:\n");
                                PresentCalculation.AppendFormat("\t\tc {1} h_f = {0} (mm)\n", hf, (c0 < hf ? "= " + c0.ToString("f2") + "(mm) <" : "="));
                            }
                            else
                            {
                                PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was not correct:\n");
                                PresentCalculation.AppendFormat("\t\tc = {1} (mm) > h_f = {0} (mm)\n", hf, c2.ToString("f2"));
                                PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                                PresentCalculation.AppendFormat("\t\t0.85 x ψ x f_c x [b_f x h_f + b_w x (x - h_f)] + A_sc x f_y = A_st x f_sd + ε_f x E_f x A_f\n");
                                PresentCalculation.AppendFormat("\t⇒\tc\t= [-0.85 x ψ x f_c x (b_f x h_f - b_w x h_f) + A_st x f_sd + ε_f x E_f x A_f - A_sc x f_y] / (0.85 x ψ x f_c x b_w)\n");
                                PresentCalculation.AppendFormat("\t  \t \t= [-0.85 x {10} x {0} x ({1} x {2} - {3} x {2}) + {4} x {5} + {6} x {7} x {8} - {9} x {11}] / (0.85 x {10} x {0} x {3})\n", fcd, bf, hf, b, Ast.ToString("f0"), fsd.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), Asc.ToString("f0"), psi.ToString("f2"), fyk.ToString("f0"));
                                PresentCalculation.AppendFormat("\t  \t \t= {0} (mm)\n", c2.ToString("f0"));
                            }
                            PresentCalculation.AppendFormat("\tSteps were repeated several times with different values of c until equilibrium was achieved.\n");
                            // The column headers are padded to line up with the fixed-width row
                            // format written every round below.
                            PresentCalculation.AppendFormat("\t{0,12}{1,12}{2,12}{3,12}{4,12}{5,16}{6,15}{7,14}{8,16}\n", "No.", "c_1", "ψ", "δ_G", "ε_s", "f_s", "ε_ce", "ε_fe", "c_2");
                        }
                        // One row per round. The format gives a two-digit round number, whole
                        // millimetres for c1 and c2, two decimals for psi, dg and fsd, and four
                        // decimals for the strains.
                        PresentCalculation.AppendFormat("\t{0,12:00}{1,12:0}{2,12:0.00}{3,12:0.00}{4,12:0.0000}{5,12:0.00}{6,12:0.0000}{7,12:0.0000}{8,13:0}\n", I, c1, psi, dg, est, fsd, ece, efe, c2);
                    }
                    // Convergence is a difference below 1, in millimetres going by the printed
                    // units. This is the loop's only exit, and the accepted depth is c2 from that
                    // round.
                    if (Math.Abs(c2 - c1) < 1)
                    {
                        c = c2;
                        break;
                    }
                    else
                    {
                        // On the first round the equilibrium result is taken directly; averaging
                        // with the previous guess only begins from the second round. lo and hi
                        // bracket the equilibrium: a guess below it solves to a deeper depth, one above it to a
                        // shallower one. A step that leaves the bracket bisects it instead, so the loop closes.
                        if (c2 > c1) lo = c1; else hi = c1;
                        if (I < 2) c = c2;
                        else c = (c1 + c2) / 2;
                        if (!(c > lo && c < hi)) c = (lo + hi) / 2;
                    }
                    // Counted after the guess update, so the averaging test above sees 1 on the
                    // first round and at least 2 after that.
                    I++;
                }
                // The shared psi, fsd, est and ece shown here hold values computed from the last
                // round's c1, while c holds that round's c2.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                    // The formula is chosen by comparing the accepted c with hf, using the same
                    // flange/web split as the iteration.
                    if (c <= hf)
                    {
                        PresentCalculation.AppendFormat("\t  \t0.85 x ψ x f_cd x b x c + A_sc x f_y = A_st x f_sd + ε_f x E_f x A_f\n");
                        PresentCalculation.AppendFormat("\t⇒\tc\t= (A_st x f_sd + ε_f x E_f x A_f - A_sc x f_y) / (0.85 x ψ x b_f x f_cd)\n");
                        PresentCalculation.AppendFormat("\t  \t \t= ({0} x {1} + {2} x {3} x {4} - {5} x {6}) / (0.85 x {7} x {8} x {9})\n", Ast.ToString("f0"), fsd.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), Asc.ToString("f0"), fyk.ToString("f0"), psi.ToString("f2"), bf, fcd.ToString("f2"));
                        PresentCalculation.AppendFormat("\t  \t \t= {0} (mm)\n", c.ToString("f0"));
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\t  \t0.85 x ψ x f_c x [b_f x h_f + b_w x (x - h_f)] + A_sc x f_y = A_st x f_sd + ε_f x E_f x A_f\n");
                        PresentCalculation.AppendFormat("\t⇒\tc\t= [-0.85 x ψ x f_cd x (b_f x h_f - b_w x h_f) + A_st x f_sd + ε_f x E_f x A_f - A_sc x f_y] / (0.85 x ψ x f_cd x b_w)\n");
                        PresentCalculation.AppendFormat("\t  \t \t= [-0.85 x {10} x {0} x ({1} x {2} - {3} x {2}) + {4} x {5} + {6} x {7} x {8} - {9} x {11}] / (0.85 x {10} x {0} x {3})\n", fcd, bf, hf, b, Ast.ToString("f0"), fsd.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), Asc.ToString("f0"), psi.ToString("f2"), fyk.ToString("f0"));
                        PresentCalculation.AppendFormat("\t  \t \t= {0} (mm)\n", c.ToString("f0"));
                    }
                }
                // The fields left by the final round (c, ece, est, fsd, psi, dg) are what
                // CheckCompressionSteel sees. Step 9 returns its result unchanged.
                return CheckCompressionSteel(true, ContentCalculation, true);
            }
            #endregion
        }
        #endregion
    }
}

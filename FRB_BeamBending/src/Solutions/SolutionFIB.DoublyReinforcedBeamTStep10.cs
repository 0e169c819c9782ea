/*
 * Finds the neutral axis depth of a flanged concrete section with tension steel, compression steel
 * and a bonded laminate, for the case the report heads as laminate failure without compression
 * steel yielding. Step10 guesses a depth and derives concrete and steel strains from the fixed
 * laminate strain efe plus eo. It then picks stress block factors and solves a force-equilibrium
 * quadratic for a new depth. That quadratic uses the flange width first and, if its root lies
 * below the flange, the web width plus a constant flange-overhang force. Passes repeat, damped and
 * kept inside a bracket, until guess and solution agree within 1 mm. The shared fields c, ece,
 * est, fsd, psi and dg hold the last pass's values when CheckCompressionSteel is called.
 */
using System;
using DataReinforcedConcrete;

namespace FRB_BeamBending.Solutions
{
    public partial class SolutionFIB : BaseSolution
    {
        private partial class CaseDoublyReinforcedBeamT : BaseCaseCalculationFIB14
        {
            /// <summary>
            /// With ContentCalculation false the method only computes. With true it also appends a
            /// worked derivation, a row per pass and a closing derivation to PresentCalculation,
            /// without changing any computed value.
            /// </summary>
            private void Step10(bool ContentCalculation = false)
            {
                // The first guess is a fifth of the tension steel depth, e.g. dst = 450 gives c =
                // 90 mm. It is stored in the field c, so later steps see the converged value.
                c = 0.2 * dst;
                // The equilibrium depth is searched between 0 and the full depth h; lo and hi
                // narrow as passes show which side of it each guess fell on.
                double lo = 0, hi = h;
                // cnt counts passes from 1. It selects the first-pass report, numbers the table
                // rows and switches between the raw and the damped update.
                int cnt = 1;
                // The web coefficients start at 0 because they are only computed when the flange
                // root exceeds hf. They are still read by the report branches and after the loop.
                double A, B, C, Aw = 0, Bw = 0, Cw = 0;
                while (true)
                {
                    // c_1 keeps this pass's guess, since c is overwritten at the end of the pass
                    // and the table prints the guess beside the solved depth.
                    double c_1 = c;
                    // Strains follow a straight profile through the neutral axis, with efe + eo at
                    // depth h. The top concrete fibre sits c above the axis, e.g. (0.01) x 100 /
                    // (500 - 100) = 0.0025.
                    ece = (efe + eo) * (c_1 / (h - c_1));
                    // The tension steel lies dst - c below the axis, so with the same numbers and
                    // dst = 450 its strain is 0.01 x 350 / 400 = 0.00875.
                    est = (efe + eo) * (dst - c) / (h - c);
                    // Steel stress is elastic up to fyk and capped there, e.g. Es = 200000 and est
                    // = 0.0015 give 300 ≤ 400. With est = 0.0025 the raw 500 is cut to fyk = 400.
                    if (Es * est <= fyk) fsd = Es * est; else fsd = fyk;
                    // The two formula pairs meet at ece = 0.002, where both give psi = 0.667 and
                    // dg = 0.375, so switching branch causes no jump between passes.
                    if (ece <= 0.002)
                    {
                        // Below the switch strain, e.g. ece = 0.001, this gives psi = 1 x (0.5 -
                        // 0.0833) = 0.417 and dg = 7 / 20 = 0.35.
                        psi = 1000d * ece * (0.5 - 1000d / 12d * ece);
                        dg = (8 - 1000 * ece) / (4 * (6 - 1000 * ece));
                    }
                    else
                    {
                        // Above it, e.g. ece = 0.0025, psi = 1 - 2 / 7.5 = 0.733 and dg = (2.5 x
                        // 3.5 + 2) / (5 x 5.5) = 0.391. dg is computed for the report and the
                        // shared state, not for the depth here.
                        psi = 1 - 2 / (3000 * ece);
                        dg = (1000 * ece * (3000 * ece - 4) + 2) / (2000 * ece * (3000 * ece - 2));
                    }
                    // A, B and C come from the flange-width equilibrium shown in the report,
                    // multiplied through by (h - c) and negated. The compression steel force is
                    // taken elastically as Es x Asc x (efe + eo)(c - dsc)/(h - c), with no cap.
                    A = 0.85 * psi * fcd * bf;
                    // The c term collects the concrete block times h, the compression steel
                    // stiffness term and the total tension force from steel and laminate, all with
                    // a minus sign.
                    B = -0.85 * psi * fcd * bf * h - (efe + eo) * Es * Asc - Ast * fsd - efe * Efd * Af;
                    // The constant term is the compression steel term at dsc plus the total
                    // tension force times h.
                    C = (efe + eo) * Es * Asc * dsc + (Ast * fsd + efe * Efd * Af) * h;
                    double x = 0;
                    // With A positive the minus sign picks the smaller root. A negative
                    // discriminant makes Math.Sqrt return NaN, which fails the convergence test
                    // and, through the bracket check, sends the next guess to the middle of lo and
                    // hi.
                    double x_1 = (-B - Math.Sqrt(Math.Pow(B, 2) - 4 * A * C)) / (2 * A);
                    // The flange root is accepted only if the block stays within the flange
                    // thickness hf; otherwise the depth is solved again with the T-shaped block.
                    if (x_1 <= hf) x = x_1;
                    else
                    {
                        // The compression block becomes a constant overhang force 0.85 x psi x fcd
                        // x (bf - b) x hf plus a web part of width b. After the same
                        // multiplication by (h - c), only the web width stays in the c² term.
                        Aw = 0.85 * psi * fcd * b;
                        // The overhang force adds to the c term and is subtracted times h in the
                        // constant, because it is multiplied by (h - c) like the other forces.
                        Bw = 0.85 * psi * fcd * (bf * hf - b * hf) - 0.85 * psi * fcd * b * h - (efe + eo) * Es * Asc - Ast * fsd - efe * Efd * Af;
                        Cw = -0.85 * psi * fcd * (bf * hf - b * hf) * h + (efe + eo) * Es * Asc * dsc + (Ast * fsd + efe * Efd * Af) * h;
                        x = (-Bw - Math.Sqrt(Math.Pow(Bw, 2) - 4 * Aw * Cw)) / (2 * Aw);
                    }

                    // Report output never feeds back into the calculation. The row for every pass
                    // is written before the convergence test, so the converged pass also appears
                    // in the table.
                    if (ContentCalculation)
                    {
                        // The full derivation and the table header are written only on the first
                        // pass, using the first guess.
                        if (cnt == 1)
                        {
                            PresentCalculation.AppendFormat("\nSTEP 10: FAILURE IN LAMINATE WITHOUT YIELDING IN THE COMPRESSION STEEL REINFORCEMENT\u0008b\n");
                            PresentCalculation.AppendFormat("\tAssume\tc\t= 0.20 x d_st\n");
                            PresentCalculation.AppendFormat("\t      \t \t= 0.20 x {0}\n", dst.ToString("f0"));
                            PresentCalculation.AppendFormat("\t      \t \t= {0} (mm)\n", c_1.ToString("f0"));
                            PresentCalculation.AppendFormat("\tThe value of the c is adjusted after checking equilibrium.\n");
                            PresentCalculation.AppendFormat("\tFailure in laminate:\n");
                            PresentCalculation.AppendFormat("\t\tε_fe\t= ε_f = {0}\n", efe.ToString("f4"));
                            PresentCalculation.AppendFormat("\t\tε_ce\t= (ε_fe + ε_o) x [c / (h - c)]\n");
                            PresentCalculation.AppendFormat("\t\t    \t= ({0} + {1}) x [{2} / ({3} - {2})]\n", efe.ToString("f4"), eo.ToString("f4"), c_1.ToString("f0"), h);
                            PresentCalculation.AppendFormat("\t\t    \t= {0}\n", ece.ToString("f4"));
                            PresentCalculation.AppendFormat("\tThe strain and stress in the reinforcing steel:\n");
                            PresentCalculation.AppendFormat("\t\tε_s \t= (ε_fe + ε_o) x [(d_st - c) / (h - c)]\n");
                            PresentCalculation.AppendFormat("\t\t    \t= ({0} + {1}) x [({2} - {3}) / ({4} - {3})]\n", efe.ToString("f4"), eo.ToString("f4"), dst.ToString("f0"), c_1.ToString("f0"), h);
                            PresentCalculation.AppendFormat("\t\t    \t= {0}\n", est.ToString("f4"));
                            PresentCalculation.AppendFormat("\t\tf_s\t= E_s x ε_s\n");
                            PresentCalculation.AppendFormat("\t\t   \t= {0} x {1}\n", Es, est.ToString("f4"));
                            if (Es * est <= fyk)
                                PresentCalculation.AppendFormat("\t\t   \t= {0} (Mpa) ≤ f_yk = {1} (Mpa)\n", (Es * est).ToString("f0"), fyk.ToString("f0"));
                            else
                                PresentCalculation.AppendFormat("\t\t  \t= {0} (Mpa) > f_yk = {1} (Mpa)\n", (Es * est).ToString("f0"), fyk.ToString("f0"));
                            PresentCalculation.AppendFormat("\tSo,\tf_s\t= {0} (Mpa)\n", fsd.ToString("f0"));
                            PresentCalculation.AppendFormat("\tApproximate stress block factors:\n");
                            if (ece <= 0.002)
                            {
                                // When ece equals 0.002 exactly, the comparison part is left out
                                // and the line reads just ε_c = 0.002.
                                PresentCalculation.AppendFormat("\t  \tε_c = {0}0.002\n", ece < 0.002 ? ece.ToString("f4") + " < " : "");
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
                            PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                            PresentCalculation.AppendFormat("\t\t0.85 x ψ x f_cd x b_f x c + (c - d_sc) / (h - c) x (ε_fe + ε_o) x E_s x A_sc = A_s x f_sd + ε_fe x E_f x A_f\n");
                            PresentCalculation.AppendFormat("\tWhere c can be solved with the help of a quadratic equation:\n");
                            PresentCalculation.AppendFormat("\t\tC_1 x c^2 + C_2 x c + C_3 = 0\n");
                            PresentCalculation.AppendFormat("\tWith:\tC_1 \t= 0.85 x ψ x f_cd x b_f\n");
                            PresentCalculation.AppendFormat("\t     \t    \t= 0.85 x {0} x {1} x {2}\n", psi.ToString("f2"), fcd.ToString("f0"), bf);
                            PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", A.ToString("f0"));
                            PresentCalculation.AppendFormat("\t     \tC_2 \t= -0.85 x ψ x f_cd x b_f x h - (ε_fe + ε_o) x E_s x A_sc - A_st x f_sd - ε_fe x E_f x A_f\n");
                            PresentCalculation.AppendFormat("\t     \t    \t= -0.85 x {0} x {1} x {2} x {3} - ({4} + {5}) x {6} x {7} - {8} x {9} - {4} x {10} x {11}\n",
                                psi.ToString("f2"), fcd.ToString("f0"), bf, h, efe.ToString("f4"), eo.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), Efd.ToString("f0"), Af.ToString("f0"));
                            PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", B.ToString("f0"));
                            PresentCalculation.AppendFormat("\t     \tC_3 \t= (ε_fe + ε_o) x E_s x A_sc x d_sc + (A_st x f_sd + ε_fe x E_f x A_f) x h\n");
                            PresentCalculation.AppendFormat("\t     \t    \t= ({0} + {1}) x {2} x {3} x {4} + ({5} x {6} + {0} x {8} x {9}) x {10}\n",
                                efe.ToString("f4"), eo.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), h);
                            PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", C.ToString("f0"));
                            PresentCalculation.AppendFormat("\t⇒   \tc   \t= [-C_2 - sqrt(C_2^2 - 4 x C_1 x C_3)] / (2 x C_1)\n");
                            PresentCalculation.AppendFormat("\t     \t    \t= [-({1}) - sqrt(({1})^2 - 4 x {0} x {2})] / (2 x {0})\n", A.ToString("f0"), B.ToString("f0"), C.ToString("f0"));
                            PresentCalculation.AppendFormat("\t     \t    \t= {0} (mm)\n", x_1.ToString("f0"));
                            // The report reuses the loop's own flange test on x_1, so the text
                            // always matches the branch that produced x.
                            if (x_1 <= hf)
                            {
                                PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was correct:\n");
                                // As at the strain switch, an exact equality prints "c = h_f"
                                // without the comparison sign.
                                PresentCalculation.AppendFormat("\t\tc {1} h_f = {0} (mm)\n", hf, x_1 < hf ? "= " + x_1.ToString("f2") + "(mm) <" : "=");
                            }
                            else
                            {
                                PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was not correct:\n");
                                PresentCalculation.AppendFormat("\t\tc = {1} (mm) > h_f = {0} (mm)\n", hf, x_1.ToString("f2"));
                                PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                                PresentCalculation.AppendFormat("\t\t0.85 x ψ x f_cd x [b_f x h_f + b_w x (c - h_f)] + (c - d_sc) / (h - c) x (ε_f + ε_uo) x E_s x A_sc = A_st x f_y + ε_f x E_f x A_f\n");
                                PresentCalculation.AppendFormat("\tWhere c can be solved with the help of a quadratic equation:\n");
                                PresentCalculation.AppendFormat("\t\tC_1 x c^2 + C_2 x c + C_3 = 0\n");
                                PresentCalculation.AppendFormat("\tWith:\tC_1 \t= 0.85 x ψ x f_cd x b\n");
                                PresentCalculation.AppendFormat("\t     \t    \t= 0.85 x {0} x {1} x {2}\n", psi.ToString("f2"), fcd.ToString("f0"), b);
                                PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", Aw.ToString("f0"));
                                PresentCalculation.AppendFormat("\t     \tC_2 \t= 0.85 x ψ x f_cd x (b_f x h_f - b x h_f) - 0.85 x ψ x f_cd x b x h - (ε_fe + ε_o) x E_s x A_sc - A_st x f_sd - ε_fe x E_f x A_f\n");
                                // The factor 0.85 is passed as a string argument so it is printed
                                // literally, while the other values use fixed decimal formats.
                                PresentCalculation.AppendFormat("\t     \t    \t= {0} x {1} x {2} x ({13} x {14} - {3} x {14}) - {0} x {1} x {2} x {3} x {4} - ({5} + {6}) x {7} x {8} - {9} x {10} - {5} x {11} x {12}\n",
                                    "0.85", psi.ToString("f2"), fcd.ToString("f0"), b, h, efe.ToString("f4"), eo.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), Efd.ToString("f0"), Af.ToString("f0"), bf, hf);
                                PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", Bw.ToString("f0"));
                                PresentCalculation.AppendFormat("\t     \tC_3 \t= -0.85 x ψ x f_cd x (b_f x h_f - b x h_f) x h + (ε_fe + ε_o) x E_s x A_sc x d_sc + (A_st x f_sd + ε_fe x E_f x A_f) x h\n");
                                PresentCalculation.AppendFormat("\t     \t    \t= -{11} x {13} x {12} x ({14} x {15} - {16} x {15}) x {10} + ({0} + {1}) x {2} x {3} x {4} + ({5} x {6} + {0} x {8} x {9}) x {10}\n", efe.ToString("f4"), eo.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), h, "0.85", fcd.ToString("f0"), psi.ToString("f2"), bf, hf, b);
                                PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", Cw.ToString("f0"));
                                PresentCalculation.AppendFormat("\t⇒   \tc   \t= [-C_2 - sqrt(C_2^2 - 4 x C_1 x C_3)] / (2 x C_1)\n");
                                PresentCalculation.AppendFormat("\t     \t    \t= [-({1}) - sqrt(({1})^2 - 4 x {0} x {2})] / (2 x {0})\n", Aw.ToString("f0"), Bw.ToString("f0"), Cw.ToString("f0"));
                                PresentCalculation.AppendFormat("\t     \t    \t= {0} (mm)\n", x.ToString("f0"));
                            }
                            PresentCalculation.AppendFormat("\tSteps were repeated several times with different values of c until equilibrium was achieved.\n");
                            PresentCalculation.AppendFormat("\t{0,12}{1,12}{2,12}{3,12}{4,12}{5,16}{6,15}{7,14}{8,15}{9,13}{10,15}{11,19}\n", "No.", "c_1", "ψ", "δ_G", "ε_s", "f_s", "ε_ce", "ε_fe", "C_1", "C_2", "C_3", "c_2");
                        }
                        // Each row shows the coefficients that produced x, either the flange set
                        // or the web set, chosen by the same test on x_1.
                        if (x_1 <= hf)
                            PresentCalculation.AppendFormat("\t{0,12:00}{1,12:0}{2,12:0.00}{3,12:0.00}{4,12:0.0000}{5,12:0.00}{6,12:0.0000}{7,12:0.0000}{8,12:0}{9,12:0}{10,12:0}{11,12:0}\n", cnt, c_1, psi, dg, est, fsd, ece, efe, A, B, C, x);
                        else
                            PresentCalculation.AppendFormat("\t{0,12:00}{1,12:0}{2,12:0.00}{3,12:0.00}{4,12:0.0000}{5,12:0.00}{6,12:0.0000}{7,12:0.0000}{8,12:0}{9,12:0}{10,12:0}{11,12:0}\n", cnt, c_1, psi, dg, est, fsd, ece, efe, Aw, Bw, Cw, x);
                    }
                    // Converges when the solved depth lies within 1 mm of the guess. c then takes
                    // the solved value x, while psi, fsd and the strains keep the values computed
                    // from the guess c_1.
                    if (Math.Abs(x - c_1) < 1) { c = x; break; }
                    // The second pass uses the raw solution. Later passes are damped: the result
                    // is averaged with the previous depth, e.g. x = 180 and c_1 = 140 give c = 160.
                    // lo and hi bracket the equilibrium: a guess below it solves to a deeper depth, one above it to a
                    // shallower one. A step that leaves the bracket bisects it instead, so the loop closes.
                    if (x > c_1) lo = c_1; else hi = c_1;
                    if (cnt < 2) c = x;
                    else c = (c_1 + x) / 2;
                    if (!(c > lo && c < hi)) c = (lo + hi) / 2;
                    // The increment comes after the update rule, so the pass with cnt = 1 uses the
                    // raw root and damping starts from cnt = 2.
                    cnt++;
                }
                // The closing derivation repeats the equations with the last pass's coefficients
                // and prints the converged c as their solution.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                    // This chooses flange or web equations by the converged c, not by x_1 as
                    // inside the loop. A, B and C are always set by the last pass, while Aw, Bw
                    // and Cw hold the last web values computed, or 0 if none was.
                    if (c <= hf)
                    {
                        PresentCalculation.AppendFormat("\t\t0.85 x ψ x f_cd x b_f x c + (c - d_sc) / (h - c) x (ε_fe + ε_o) x E_s x A_sc = A_s x f_sd + ε_fe x E_f x A_f\n");
                        PresentCalculation.AppendFormat("\tWhere c can be solved with the help of a quadratic equation:\n");
                        PresentCalculation.AppendFormat("\t\tC_1 x c^2 + C_2 x c + C_3 = 0\n");
                        PresentCalculation.AppendFormat("\tWith:\tC_1 \t= 0.85 x ψ x f_cd x b_f\n");
                        PresentCalculation.AppendFormat("\t     \t    \t= 0.85 x {0} x {1} x {2}\n", psi.ToString("f2"), fcd.ToString("f0"), bf);
                        PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", A.ToString("f0"));
                        PresentCalculation.AppendFormat("\t     \tC_2 \t= -0.85 x ψ x f_cd x b_f x h - (ε_fe + ε_o) x E_s x A_sc - A_st x f_sd - ε_fe x E_f x A_f\n");
                        PresentCalculation.AppendFormat("\t     \t    \t= -0.85 x {0} x {1} x {2} x {3} - ({4} + {5}) x {6} x {7} - {8} x {9} - {4} x {10} x {11}\n",
                                   psi.ToString("f2"), fcd.ToString("f0"), bf, h, efe.ToString("f4"), eo.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), Efd.ToString("f0"), Af.ToString("f0"));
                        PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", B.ToString("f0"));
                        PresentCalculation.AppendFormat("\t     \tC_3 \t= (ε_fe + ε_o) x E_s x A_sc x d_sc + (A_st x f_sd + ε_fe x E_f x A_f) x h\n");
                        PresentCalculation.AppendFormat("\t     \t    \t= ({0} + {1}) x {2} x {3} x {4} + ({5} x {6} + {0} x {8} x {9}) x {10}\n",
                        efe.ToString("f4"), eo.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), h);
                        PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", C.ToString("f0"));
                        PresentCalculation.AppendFormat("\t⇒   \tc   \t= [-C_2 - sqrt(C_2^2 - 4 x C_1 x C_3)] / (2 x C_1)\n");
                        PresentCalculation.AppendFormat("\t     \t    \t= [-({1}) - sqrt(({1})^2 - 4 x {0} x {2})] / (2 x {0})\n", A.ToString("f0"), B.ToString("f0"), C.ToString("f0"));
                        // c here equals the last pass's x, which is the root of these printed
                        // coefficients.
                        PresentCalculation.AppendFormat("\t     \t    \t= {0} (mm)\n", c.ToString("f0"));
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\t\t0.85 x ψ x f_cd x [b_f x h_f + b_w x (c - h_f)] + (c - d_sc) / (h - c) x (ε_f + ε_uo) x E_s x A_sc = A_st x f_y + ε_f x E_f x A_f\n");
                        PresentCalculation.AppendFormat("\tWhere c can be solved with the help of a quadratic equation:\n");
                        PresentCalculation.AppendFormat("\t\tC_1 x c^2 + C_2 x c + C_3 = 0\n");
                        PresentCalculation.AppendFormat("\tWith:\tC_1 \t= 0.85 x ψ x f_cd x b\n");
                        PresentCalculation.AppendFormat("\t     \t    \t= 0.85 x {0} x {1} x {2}\n", psi.ToString("f2"), fcd.ToString("f0"), b);
                        PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", Aw.ToString("f0"));
                        PresentCalculation.AppendFormat("\t     \tC_2 \t= 0.85 x ψ x f_cd x (b_f x h_f - b x h_f) - 0.85 x ψ x f_cd x b x h - (ε_fe + ε_o) x E_s x A_sc - A_st x f_sd - ε_fe x E_f x A_f\n");
                        PresentCalculation.AppendFormat("\t     \t    \t= {0} x {1} x {2} x ({13} x {14} - {3} x {14}) - {0} x {1} x {2} x {3} x {4} - ({5} + {6}) x {7} x {8} - {9} x {10} - {5} x {11} x {12}\n",
                            "0.85", psi.ToString("f2"), fcd.ToString("f0"), b, h, efe.ToString("f4"), eo.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), Efd.ToString("f0"), Af.ToString("f0"), bf, hf);
                        PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", Bw.ToString("f0"));
                        PresentCalculation.AppendFormat("\t     \tC_3 \t= -0.85 x ψ x f_cd x (b_f x h_f - b x h_f) x h + (ε_fe + ε_o) x E_s x A_sc x d_sc + (A_st x f_sd + ε_fe x E_f x A_f) x h\n");
                        PresentCalculation.AppendFormat("\t     \t    \t= -{11} x {13} x {12} x ({14} x {15} - {16} x {15}) x {10} + ({0} + {1}) x {2} x {3} x {4} + ({5} x {6} + {0} x {8} x {9}) x {10}\n", efe.ToString("f4"), eo.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), h, "0.85", fcd.ToString("f0"), psi.ToString("f2"), bf, hf, b);
                        PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", Cw.ToString("f0"));
                        PresentCalculation.AppendFormat("\t⇒   \tc   \t= [-C_2 - sqrt(C_2^2 - 4 x C_1 x C_3)] / (2 x C_1)\n");
                        PresentCalculation.AppendFormat("\t     \t    \t= [-({1}) - sqrt(({1})^2 - 4 x {0} x {2})] / (2 x {0})\n", Aw.ToString("f0"), Bw.ToString("f0"), Cw.ToString("f0"));
                        // Same as in the flange case, the printed c is the root of the web
                        // coefficients from the last pass that needed them.
                        PresentCalculation.AppendFormat("\t     \t    \t= {0} (mm)\n", c.ToString("f0"));
                    }
                }
                // Runs after the loop, so it sees the converged c together with the strains, steel
                // stress and stress block factors from the final guess.
                CheckCompressionSteel(false, ContentCalculation, true);
            }
        }
    }
}

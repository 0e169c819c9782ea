/*
 * Finds the neutral-axis depth c of an FRP-strengthened beam with tension and compression steel,
 * for three failure cases, and can write each derivation with its numbers into PresentCalculation.
 * Step9 and Step10 fix the laminate strain efe and guess c = 0.2·dst. From that guess they take
 * the concrete and steel strains off a straight strain line and rebuild the parabolic stress-block
 * factors. They then re-solve force balance, looping until the guessed and solved depths agree
 * within 1 mm; a shrinking bracket steers the guesses. Step11 fixes the top concrete strain at ec
 * and solves one quadratic with no loop. All three leave their results in shared fields such as c,
 * ece, est, fsd, Alpha1 and Beta1, and end by calling CheckCompressionSteel.
 */
using DataReinforcedConcrete;
using System;

namespace FRB_BeamBending.Solutions
{
    public partial class SolutionACI440: BaseSolution
    {
        /// <summary>
        /// Tính nội bộ
        /// </summary>
        private partial class CaseDoublyReinforced: BaseCaseCalculationACI440
        {
            /// <summary>
            /// Bước 9: Kiểm tra uốn phá hoại vật liệu FRP
            /// </summary>
            private bool Step9(bool ContentCalculation = false)
            {
                // The first guess is a fifth of dst; for example dst = 450 gives c = 90. Each pass
                // overwrites the shared fields, so after the loop they hold the values of the last
                // pass.
                c = 0.2 * dst;
                // lo and hi bracket the equilibrium depth; every next guess stays strictly inside.
                double lo = 0, hi = h;
                // No counts passes. Only pass 1 writes the detailed derivation and the table
                // header, and every pass adds a row. Averaging starts at pass 2, and the narrower
                // acceptance band starts after pass 10.
                int No = 1;
                // The loop has no pass limit and ends only through the 1 mm test, so the bracket
                // logic at its foot is what moves the guesses toward an answer.
                while (true)
                {
                    // c_old is the depth assumed for this pass. Every strain and factor below is
                    // taken from it, while c is then overwritten by the depth that balances forces
                    // under those strains.
                    double c_old = c;

                    // The strain line is straight through the depth, zero at c and equal to efe +
                    // eo at depth h, so the top strain is that sum scaled by c/(h − c). Example:
                    // efe = 0.008, eo = 0.0005, h = 500 and c = 90 give 0.0085·90/410 ≈ 0.00187.
                    ece = (efe + eo)*(c_old/(h - c_old));
                    // The same line is read at dst. c still equals c_old here, because it is
                    // reassigned only further down. With the numbers above and dst = 450 this
                    // gives 0.0085·360/410 ≈ 0.00746.
                    est = (efe + eo) * (dst - c) / (h - c);
                    // Steel stress is Es·est up to fyk and is held at fyk beyond it. For example
                    // Es = 200000 with est = 0.00746 gives 1492, which is cut to fyk = 400.
                    if(Es*est <= fyk) fsd = Es*est; else fsd = fyk;

                    // ce_1 is recomputed on every pass, though it depends on no loop value. For
                    // example fck = 30 and Ece = 25000 give 1.7·30/25000 = 0.00204.
                    double ce_1 = 1.7*fck/Ece;
                    // With ce_1 = 0.00204 and ece = 0.002 this gives (0.00816 − 0.002)/(0.01224 −
                    // 0.004) = 0.00616/0.00824 ≈ 0.748.
                    Beta1 = (4 * ce_1 - ece)/(6*ce_1 - 2 * ece);
                    // Alpha1·Beta1 works out to ece/ce_1 − ece²/(3·ce_1²), the mean parabolic
                    // stress ratio over the compressed depth. With the numbers above, Alpha1 ≈
                    // 0.00000824/0.00000934 ≈ 0.88.
                    Alpha1 = (3*ce_1*ece - Math.Pow(ece, 2))/(3*Beta1*Math.Pow(ce_1, 2));

                    // This is the force balance with the compression steel taken at fyk: concrete
                    // block plus Asc·fyk equals Ast·fsd plus the laminate force efe·Efd·Af. The
                    // balance is linear in c, so it is solved directly by dividing by the block
                    // term.
                    c = (Ast*fsd + efe*Efd*Af - Asc*fyk)/(Alpha1*fcd*Beta1*b);
                    // The report flag only adds text. The values are computed the same way when it
                    // is off.
                    if (ContentCalculation)
                    {
                        // The full derivation is written once, from pass 1 values, so its initial
                        // estimate of c is the first solved depth before any averaging or
                        // bracketing.
                        if (No == 1)
                        {
                            PresentCalculation.AppendFormat("\nSTEP 9: FAILURE IN LAMINATE WITH YIELDING IN THE COMPRESSION STEEL REINFORCEMENT\u0008b\n");
                            PresentCalculation.AppendFormat("\tAssume\tc\t= 0.20 x d_st\n");
                            PresentCalculation.AppendFormat("\t      \t \t= 0.20 x {0}\n", dst.ToString("f0"));
                            // On pass 1, c_old still holds the starting guess 0.2·dst, so this
                            // prints the assumed depth, not the solved one.
                            PresentCalculation.AppendFormat("\t      \t \t= {0} (mm)\n", c_old.ToString("f0"));
                            PresentCalculation.AppendFormat("\tThe value of the c is adjusted after checking equilibrium.\n");

                            PresentCalculation.AppendFormat("\tFailure in laminate:\n");
                            PresentCalculation.AppendFormat("\t\tε_fe\t= ε_f = {0}\n", efe.ToString("f4"));
                            PresentCalculation.AppendFormat("\t\tε_ce \t= (ε_fe + ε_o) x [c / (h - c)]\n");
                            PresentCalculation.AppendFormat("\t\t    \t= ({0} + {1}) x [{2} / ({3} - {2})]\n",
                                efe.ToString("f4"), eo.ToString("f4"), c_old.ToString("f0"), h);
                            PresentCalculation.AppendFormat("\t\t    \t= {0}\n", ece.ToString("f4"));

                            PresentCalculation.AppendFormat("\tThe strain and stress in the reinforcing steel:\n");
                            PresentCalculation.AppendFormat("\t\tε_s \t= (ε_fe + ε_o) x [(d_st - c) / (h - c)]\n");
                            PresentCalculation.AppendFormat("\t\t    \t= ({0} + {1}) x [({2} - {3}) / ({4} - {3})]\n",
                                efe.ToString("f4"), eo.ToString("f4"), dst.ToString("f0"), c_old.ToString("f0"), h);
                            PresentCalculation.AppendFormat("\t\t    \t= {0}\n", est.ToString("f4"));
                            PresentCalculation.AppendFormat("\t\tf_s\t= E_s x ε_s\n");
                            PresentCalculation.AppendFormat("\t\t   \t= {0} x {1}\n", Es, est.ToString("f4"));
                            // This repeats the stress test used above, so the report shows whether
                            // the elastic stress was cut to fyk.
                            if(Es*est <= fyk)
                                PresentCalculation.AppendFormat("\t\t   \t= {0} (Mpa) ≤ f_yk = {1} (Mpa)\n",
                                    (Es*est).ToString("f0"), fyk.ToString("f0"));
                            else
                                PresentCalculation.AppendFormat("\t\t  \t= {0} (Mpa) > f_yk = {1} (Mpa)\n",
                                    (Es * est).ToString("f0"), fyk.ToString("f0"));
                            PresentCalculation.AppendFormat("\tSo,\tf_s\t= {0} (Mpa)\n", fsd.ToString("f0"));

                            PresentCalculation.AppendFormat("\tApproximate stress block factors:\n");
                            PresentCalculation.AppendFormat("\t\tβ_1\t= (4 x ε_c' - ε_c) / (6 x ε_c' - 2 x ε_c)\n");
                            PresentCalculation.AppendFormat("\t\t   \t= (4 x {0} - {1}) / (6 x {0} - 2 x {1})\n", ce_1.ToString("f4"), ece.ToString("f4"));
                            PresentCalculation.AppendFormat("\t\t   \t= {0}\n", Beta1.ToString("f2"));
                            PresentCalculation.AppendFormat("\t\tα_1\t= (3 x ε_c' x ε_c - ε_c^2) / (3 x β_1 x (ε_c')^2 )\n");
                            PresentCalculation.AppendFormat("\t\t   \t= (3 x {0} x {1} - {1}^2) / (3 x {2} x {0}^2 )\n",
                                ce_1.ToString("f4"), ece.ToString("f4"), Beta1.ToString("f2"));
                            PresentCalculation.AppendFormat("\t\t    \t= {0}\n", Alpha1.ToString("f2"));
                            PresentCalculation.AppendFormat("\tWhere: ε_c' is strain corresponding to f_c' calculated as\n");
                            PresentCalculation.AppendFormat("\t\tε_c'\t= (1.7 x f_cd) / E_ce\n");
                            PresentCalculation.AppendFormat("\t\t    \t= (1.7 x {0}) / {1}\n",fcd.ToString("f0"), Ece.ToString("f0"));
                            PresentCalculation.AppendFormat("\t\t    \t= {0}\n", ce_1.ToString("f4"));

                            PresentCalculation.AppendFormat("\tThe initial estimate of c:\n");
                            PresentCalculation.AppendFormat("\t  \tc\t= (A_st x f_sd + ε_f x E_f x A_f - A_sc x f_y) / (α_1 x f_c x β_1 x b)\n");
                            PresentCalculation.AppendFormat("\t  \t \t= ({0} x {1} + {2} x {3} x {4} - {5} x {6}) / ({7} x {8} x {9} x {10})\n",
                                Ast.ToString("f0"), fsd.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"),
                                Asc.ToString("f0"), fyk.ToString("f0"), Alpha1.ToString("f2"), fcd.ToString("f0"), Beta1.ToString("f2"), b);
                            PresentCalculation.AppendFormat("\t  \t \t= {0} (mm)\n", c.ToString("f0"));
                            PresentCalculation.AppendFormat("\tSteps were repeated several times with different values of c until equilibrium was achieved.\n");
                            // Each header column is 12 characters wide. The row format below uses
                            // the same widths so that values line up under their headings.
                            PresentCalculation.AppendFormat("\t{0,-12}{1,-12}{2,-12}{3,-12}{4,-12}{5,-12}{6,-12}{7,-12}{8,-12}\n", "No.", "c_1", "β_1", "α_1", "ε_s", "f_s", "ε_ce", "ε_fe", "c_2");
                        }
                        // There is one row per pass. c_old is the guess and c is the solved depth
                        // before averaging, so the row where these two differ by under 1 mm is the
                        // last. The 00 format pads the pass number to two digits.
                        PresentCalculation.AppendFormat("\t{0,-12:00}{1,-12:0}{2,-12:0.00}{3,-12:0.00}{4,-12:0.0000}{5,-12:0.00}{6,-12:0.0000}{7,-12:0.0000}{8,-13:0}\n",
                            No, c_old, Beta1, Alpha1, est, fsd, ece, efe, c);
                    }
                    // Converged when the assumed and solved depths agree within 1 mm.
                    if(Math.Abs(c - c_old) < 1) break;
                    // A solved depth above the guess puts the equilibrium above it, otherwise below
                    // it (a negative or NaN depth counts as below), so the guess narrows the bracket.
                    // A guess whose concrete strain passes ec also lies above it: laminate failure
                    // needs ece <= ec, and past that the parabolic factors give a false balance
                    // (β_1 runs to infinity at ece = 3·ε_c').
                    if (c > c_old && ece <= ec) lo = c_old; else hi = c_old;
                    // The first pass takes the solved c unchanged. From the second pass on, the
                    // next guess is the mean of the old and new values, which damps oscillation.
                    // A guess outside the bracket becomes its midpoint; after ten passes so does a
                    // guess outside its middle half, so the bracket then shrinks by a quarter or
                    // more each pass and a two-cycle inside it cannot persist.
                    if (No >= 2) c = (c_old + c) / 2;
                    // Example: lo = 100 and hi = 120 give q = 5, so only a guess strictly between
                    // 105 and 115 stands; any other becomes 110.
                    double q = No > 10 ? (hi - lo) / 4 : 0;
                    // The test is written as a negation so that a NaN guess, which fails both
                    // comparisons, is also replaced by the midpoint.
                    if (!(c > lo + q && c < hi - q)) c = (lo + hi) / 2;

                    No++;
                }

                // The closing equation prints the fields as the last pass left them. Its c is that
                // pass's solved depth, not an averaged one, because the loop breaks before
                // averaging.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                    PresentCalculation.AppendFormat("\t\tα_1 x f_cd x β_1 x b x c + A_sc x f_y = A_st x f_sd + ε_f x E_f x A_f\n");
                    PresentCalculation.AppendFormat("\t⇒\tc\t= (A_st x f_sd + ε_f x E_f x A_f - A_sc x f_y) / (α_1 x f_c x β_1 x b)\n");
                    PresentCalculation.AppendFormat("\t  \t \t= ({0} x {1} + {2} x {3} x {4} - {5} x {6}) / ({7} x {8} x {9} x {10})\n",
                                Ast.ToString("f0"), fsd.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"),
                                Asc.ToString("f0"), fyk.ToString("f0"), Alpha1.ToString("f2"), fcd.ToString("f0"), Beta1.ToString("f2"), b);
                    PresentCalculation.AppendFormat("\t  \t \t= {0} (mm)\n", c.ToString("f0"));
                }
                // Step9's result is whatever CheckCompressionSteel returns. Step9 and Step11,
                // whose force balances put Asc at fyk, pass true as the first flag.
                return CheckCompressionSteel(true, ContentCalculation, true);
            }
            /// <summary>
            /// Bước 10: Kiểm tra uốn phá hoại vật liệu FRP
            /// </summary>
            private void Step10(bool ContentCalculation = false)
            {
                // The starting guess, strain formulas, stress-block factors, stop test and
                // bracketing all match Step9. Only the way c is solved from them differs.
                c = 0.2 * dst;
                // A, B and C are declared outside the loop so that the closing report can print
                // the coefficients of the last pass.
                double A = 0, B = 0, C = 0;
                // lo and hi bracket the equilibrium depth, as in Step9.
                double lo = 0, hi = h;
                int No = 1;
                while (true)
                {
                    double c_old = c;

                    // These strain, stress and factor lines repeat Step9's and likewise use the
                    // assumed c_old.
                    ece = (efe + eo) * (c_old / (h - c_old));
                    est = (efe + eo) * (dst - c) / (h - c);
                    if (Es * est <= fyk) fsd = Es * est; else fsd = fyk;

                    double ce_1 = 1.7 * fck / Ece;
                    Beta1 = (4 * ce_1 - ece) / (6 * ce_1 - 2 * ece);
                    Alpha1 = (3 * ce_1 * ece - Math.Pow(ece, 2)) / (3 * Beta1 * Math.Pow(ce_1, 2));

                    // Here the compression steel stays elastic, carrying (c − dsc)/(h − c)·(efe +
                    // eo)·Es·Asc. Multiplying the balance by (h − c) and moving every term to one
                    // side gives A·c² + B·c + C = 0. A is the same block term that divides in
                    // Step9.
                    A = Alpha1 * fcd * Beta1 * b;
                    B = -Alpha1 * fcd * Beta1 * b * h - (efe + eo) * Es * Asc - Ast * fsd - efe * Efd * Af;
                    // At c = h the quadratic equals −(efe + eo)·Es·Asc·(h − dsc). With positive A
                    // and Asc and h > dsc that value is negative, so one root lies below h and the
                    // other above it.
                    C = (efe + eo) * Es * Asc * dsc + (Ast * fsd + efe * Efd * Af) * h;
                    // This takes the smaller root, the minus branch. A negative discriminant gives
                    // NaN; the 1 mm test then fails, because NaN comparisons are false, and the
                    // bracket below treats the pass as a depth under the guess.
                    c = (-B - Math.Sqrt(Math.Pow(B, 2) - 4 * A * C)) / (2 * A);
                    if (ContentCalculation)
                    {
                        // Pass 1 writes the full derivation including the quadratic. The table
                        // header here gains three coefficient columns.
                        if (No == 1)
                        {
                            PresentCalculation.AppendFormat("\nSTEP 10: FAILURE IN LAMINATE WITHOUT YIELDING IN THE COMPRESSION STEEL REINFORCEMENT\u0008b\n");
                            PresentCalculation.AppendFormat("\tAssume\tc\t= 0.20 x d_st\n");
                            PresentCalculation.AppendFormat("\t      \t \t= 0.20 x {0}\n", dst.ToString("f0"));
                            PresentCalculation.AppendFormat("\t      \t \t= {0} (mm)\n", c_old.ToString("f0"));
                            PresentCalculation.AppendFormat("\tThe value of the c is adjusted after checking equilibrium.\n");

                            PresentCalculation.AppendFormat("\tFailure in laminate:\n");
                            PresentCalculation.AppendFormat("\t\tε_fe\t= ε_f = {0}\n", efe.ToString("f4"));
                            PresentCalculation.AppendFormat("\t\tε_ce\t= (ε_fe + ε_o) x [c / (h - c)]\n");
                            PresentCalculation.AppendFormat("\t\t    \t= ({0} + {1}) x [{2} / ({3} - {2})]\n", 
                                efe.ToString("f4"), eo.ToString("f4"), c_old.ToString("f0"), h);
                            PresentCalculation.AppendFormat("\t\t    \t= {0}\n", ece.ToString("f4"));

                            PresentCalculation.AppendFormat("\tThe strain and stress in the reinforcing steel:\n");
                            PresentCalculation.AppendFormat("\t\tε_s \t= (ε_fe + ε_o) x [(d_st - c) / (h - c)]\n");
                            PresentCalculation.AppendFormat("\t\t    \t= ({0} + {1}) x [({2} - {3}) / ({4} - {3})]\n",
                                efe.ToString("f4"), eo.ToString("f4"), dst.ToString("f0"), c_old.ToString("f0"), h);
                            PresentCalculation.AppendFormat("\t\t    \t= {0}\n", est.ToString("f4"));
                            PresentCalculation.AppendFormat("\t\tf_s\t= E_s x ε_s\n");
                            PresentCalculation.AppendFormat("\t\t   \t= {0} x {1}\n", Es, est.ToString("f4"));
                            if (Es * est <= fyk)
                                PresentCalculation.AppendFormat("\t\t   \t= {0} (Mpa) ≤ f_yk = {1} (Mpa)\n",
                                    (Es * est).ToString("f0"), fyk.ToString("f0"));
                            else
                                PresentCalculation.AppendFormat("\t\t  \t= {0} (Mpa) > f_yk = {1} (Mpa)\n",
                                    (Es * est).ToString("f0"), fyk.ToString("f0"));
                            PresentCalculation.AppendFormat("\tSo,\tf_s\t= {0} (Mpa)\n", fsd.ToString("f0"));

                            PresentCalculation.AppendFormat("\tApproximate stress block factors:\n");
                            PresentCalculation.AppendFormat("\t\tβ_1\t= (4 x ε_c' - ε_c) / (6 x ε_c' - 2 x ε_c)\n");
                            PresentCalculation.AppendFormat("\t\t   \t= (4 x {0} - {1}) / (6 x {0} - 2 x {1})\n", ce_1.ToString("f4"), ece.ToString("f4"));
                            PresentCalculation.AppendFormat("\t\t   \t= {0}\n", Beta1.ToString("f2"));
                            PresentCalculation.AppendFormat("\t\tα_1\t= (3 x ε_c' x ε_c - ε_c^2) / (3 x β_1 x (ε_c')^2 )\n");
                            PresentCalculation.AppendFormat("\t\t   \t= (3 x {0} x {1} - {1}^2) / (3 x {2} x {0}^2 )\n", ce_1.ToString("f4"), ece.ToString("f4"), Beta1.ToString("f2"));
                            PresentCalculation.AppendFormat("\t\t    \t= {0}\n", Alpha1.ToString("f2"));
                            PresentCalculation.AppendFormat("\tWhere: ε_c' is strain corresponding to f_c' calculated as\n");
                            PresentCalculation.AppendFormat("\t\tε_c'\t= (1.7 x f_cd) / E_ce\n");
                            PresentCalculation.AppendFormat("\t\t    \t= (1.7 x {0}) / {1}\n", fcd.ToString("f0"), Ece.ToString("f0"));
                            PresentCalculation.AppendFormat("\t\t    \t= {0}\n", ce_1.ToString("f4"));

                            PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                            PresentCalculation.AppendFormat("\t\tα_1 x f_cd x β_1 x b x c + (c - d_sc) / (h - c) x (ε_fe + ε_o) x E_s x A_sc = A_s x f_sd + ε_fe x E_f x A_f\n");
                            PresentCalculation.AppendFormat("\tWhere c can be solved with the help of a quadratic equation:\n");
                            PresentCalculation.AppendFormat("\t\tC_1 x c^2 + C_2 x c + C_3 = 0\n");
                            PresentCalculation.AppendFormat("\tWith:\tC_1 \t= α_1 x f_cd x β_1 x b\n");
                            PresentCalculation.AppendFormat("\t     \t    \t= {0} x {1} x {2} x {3}\n", Alpha1.ToString("f2"), fcd.ToString("f0"), Beta1.ToString("f2"), b);
                            PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", A.ToString("f0"));

                            PresentCalculation.AppendFormat("\t     \tC_2 \t= -α_1 x f_cd x β_1 x b x h -(ε_fe + ε_o) x E_s x A_sc - A_st x f_sd - ε_fe x E_f x A_f\n");
                            PresentCalculation.AppendFormat("\t     \t    \t= -{0} x {1} x {2} x {3} x {4} - ({5} + {6}) x {7} x {8} - {9} x {10} - {5} x {11} x {12}\n",
                                Alpha1.ToString("f2"), fcd.ToString("f0"), Beta1.ToString("f2"), b, h, 
                                efe.ToString("f4"), eo.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), 
                                Ast.ToString("f0"), fsd.ToString("f0"), Efd.ToString("f0"), Af.ToString("f0"));
                            PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", B.ToString("f0"));

                            PresentCalculation.AppendFormat("\t     \tC_3 \t= (ε_fe + ε_o) x E_s x A_sc x d_sc + (A_st x f_sd + ε_fe x E_f x A_f) x h\n");
                            PresentCalculation.AppendFormat("\t     \t    \t= ({0} + {1}) x {2} x {3} x {4} + ({5} x {6} + {0} x {8} x {9}) x {10}\n",
                                efe.ToString("f4"), eo.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"), 
                                Ast.ToString("f0"), fsd.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), h);
                            PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", C.ToString("f0"));

                            PresentCalculation.AppendFormat("\t⇒   \tc   \t= [-C_2 - sqrt(C_2^2 - 4 x C_1 x C_3)] / (2 x C_1)\n");
                            // B is a sum of negated terms, so it is wrapped in parentheses to keep
                            // its own sign apart from the printed minus.
                            PresentCalculation.AppendFormat("\t     \t    \t= [-({1}) - sqrt(({1})^2 - 4 x {0} x {2})] / (2 x {0})\n", A.ToString("f0"), B.ToString("f0"), C.ToString("f0"));
                            PresentCalculation.AppendFormat("\t     \t    \t= {0} (mm)\n", c.ToString("f0"));
                            PresentCalculation.AppendFormat("\tSteps were repeated several times with different values of c until equilibrium was achieved.\n");
                            PresentCalculation.AppendFormat("\t{0,-12}{1,-12}{2,-12}{3,-12}{4,-12}{5,-12}{6,-12}{7,-12}{8,-12}{9,-12}{10,-12}{11,-12}\n", 
                                "No.", "c_1", "β_1", "α_1", "ε_s", "f_s", "ε_ce", "ε_fe", "C_1", "C_2", "C_3", "c_2");
                        }
                        // Each row also shows A, B and C for that pass. The last column is the
                        // root before averaging.
                        PresentCalculation.AppendFormat("\t{0,-12:00}{1,-12:0}{2,-12:0.00}{3,-12:0.00}{4,-12:0.0000}{5,-12:0.00}{6,-12:0.0000}{7,-12:0.0000}{8,-12:0}{9,-12:0}{10,-12:0}{11,-12:0}\n",
                            No, c_old, Beta1, Alpha1, est, fsd, ece, efe, A, B, C, c);
                    }
                    //Đưa ra sai số nhỏ nhất
                    if (Math.Abs(c - c_old) < 1) break;

                    // Same bracketed damping as Step9. The first pass is accepted unchanged, later
                    // passes are averaged, a guess with ece > ec counts as above the equilibrium,
                    // and a guess outside the bracket (after ten passes, outside its middle half)
                    // becomes its midpoint.
                    if (c > c_old && ece <= ec) lo = c_old; else hi = c_old;
                    // Example: a guess of 115 with a root of 109 gives 112 as the next guess, as
                    // long as 112 lies inside the bracket and, after pass 10, inside its middle
                    // half.
                    if (No >= 2) c = (c_old + c) / 2;
                    double q = No > 10 ? (hi - lo) / 4 : 0;
                    if (!(c > lo + q && c < hi - q)) c = (lo + hi) / 2;

                    No++;
                }

                // The closing report repeats the quadratic with the coefficients and root of the
                // pass that met the 1 mm test.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                    PresentCalculation.AppendFormat("\tWith:\tC_1 \t= α_1 x f_cd x β_1 x b\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= {0} x {1} x {2} x {3}\n", Alpha1.ToString("f2"), fcd.ToString("f0"), Beta1.ToString("f2"), b);
                    PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", A.ToString("f0"));

                    PresentCalculation.AppendFormat("\t     \tC_2 \t= -α_1 x f_cd x β_1 x b x h -(ε_f + ε_o) x E_s x A_sc - A_st x f_sd - ε_fe x E_f x A_f\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= -{0} x {1} x {2} x {3} x {4} - ({5} + {6}) x {7} x {8} - {9} x {10} - {5} x {11} x {12}\n",
                        Alpha1.ToString("f2"), fcd.ToString("f0"), Beta1.ToString("f2"), b, h,
                        efe.ToString("f4"), eo.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"),
                        Ast.ToString("f0"), fsd.ToString("f0"), Efd.ToString("f0"), Af.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", B.ToString("f0"));

                    PresentCalculation.AppendFormat("\t     \tC_3 \t= (ε_fe + ε_o) x E_s x A_sc x d_sc + (A_st x f_sd + ε_fe x E_f x A_f) x h\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= ({0} + {1}) x {2} x {3} x {4} + ({5} x {6} + {0} x {8} x {9}) x {10}\n",
                        efe.ToString("f4"), eo.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"),
                        Ast.ToString("f0"), fsd.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), h);
                    PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", C.ToString("f0"));

                    PresentCalculation.AppendFormat("\t⇒   \tc   \t= [-C_2 - sqrt(C_2^2 - 4 x C_1 x C_3)] / (2 x C_1)\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= [-({1}) - sqrt(({1})^2 - 4 x {0} x {2})] / (2 x {0})\n", A.ToString("f0"), B.ToString("f0"), C.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \t    \t= {0} (mm)\n", c.ToString("f0"));
                }
                // Step10 is the only one of the three to pass false as the first flag. Its own
                // balance is the one that stresses Asc by strain instead of at fyk. The last flag
                // is true here, as in Step9.
                CheckCompressionSteel(false, ContentCalculation, true);
            }
            private bool Step11(bool ContentCalculation = false)
            {
                // Fixing the top strain at ec, instead of the laminate strain, makes c the only
                // unknown, so no loop is needed. efe is then derived from c.
                ece = ec;
                Alpha1 = 0.85;
                // These are fixed rectangular-block constants, not the parabolic factors of the
                // other two steps. Below 28, Beta1 is 0.85. From 28 up it falls by 0.05 per 6.9 of
                // fck, with a floor of 0.65. Examples: fck = 28 gives about 0.847, fck = 35 gives
                // about 0.80, and fck = 60 gives 0.615, raised to 0.65.
                if (fck < 28) Beta1 = 0.85;
                else Beta1 = Math.Max(1.05 - 0.05 * fck / 6.9, 0.65);

                // The balance is Alpha1·fcd·Beta1·b·c + Asc·fyk = Ast·fsd + [ece·(h − c)/c −
                // eo]·Efd·Af. Multiplying it by c gives A·c² + B·c + C = 0 with the three terms
                // set here.
                double A = Alpha1 * fcd * Beta1 * b;
                // B reads fsd as the field holds it on entry. The field is reassigned from the new
                // c only further down, so whatever ran before this step affects the root.
                double B = Asc * fyk - Ast * fsd + (ece + eo) * Efd * Af;
                // C is negative whenever ece, Efd, Af and h are positive. Then A·C < 0, the
                // discriminant exceeds B², and the roots have opposite signs, so the plus branch
                // taken below gives the positive root.
                double C = -ece * Efd * Af * h;
                //Xác định vị trí trục trung hòa
                c = (-B + Math.Sqrt(Math.Pow(B, 2) - 4 * A * C)) / (2 * A);
                //Biến dạng của lớp vật liệu FRP ε_fe
                efe = ece * (h - c) / c - eo;
                //Biến dạng của cốt thép chịu kéo
                est = (efe + eo) * (dst - c) / (h - c);
                //Ứng suất của cốt thép chịu kéo
                if (Es * est <= fyk) fsd = Es * est; else fsd = fyk;


                // Every value printed in this block was computed above. The block only formats
                // them.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 11: CRUSHING OF CONCRETE AS WELL AS YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\u0008b\n");
                    PresentCalculation.AppendFormat("\tIf concrete crushing is the controlling mode of failure:\n");
                    PresentCalculation.AppendFormat("\t\tε_ce\t= ε_c = {0}\n", ec.ToString("f4"));
                    PresentCalculation.AppendFormat("\t\tε_fe\t= ε_c x (h - c) / c - ε_o\n");

                    PresentCalculation.AppendFormat("\tConcrete stress block factors:\n");
                    PresentCalculation.AppendFormat("\t\tα_1\t= 0.85\n");
                    PresentCalculation.AppendFormat("\tβ_1 from ACI 318-05, section 10.2.7.3:\n");
                    if(fck < 28)
                        PresentCalculation.AppendFormat("\tBecause: f_ck ={0} (Mpa) < 28 (Mpa), so β_1\t= {1}\n", fck.ToString("f0"), Beta1.ToString("f2"));
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_ck ={0} (Mpa) > 28 (Mpa)\n", fck.ToString("f0"));
                        PresentCalculation.AppendFormat("\tSo,\tβ_1\t= 1.05 - 0.05 x f_ck / 6.9\n");
                        PresentCalculation.AppendFormat("\t   \t   \t= 1.05 - 0.05 x {0} / 6.9\n", fck.ToString("f0"));
                        // The sign printed after the formula value shows whether the 0.65 floor
                        // replaced the computed Beta1.
                        PresentCalculation.AppendFormat("\t   \t   \t= {0} {1} 0.65\n", (1.05 - 0.05*fck/6.9).ToString("f2"), 
                            (1.05 - 0.05 * fck / 6.9 >= 0.65) ? "≥" : "<");
                        PresentCalculation.AppendFormat("\t⇒ \tβ_1\t= {0}\n", Beta1.ToString("f2"));
                    }

                    PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                    PresentCalculation.AppendFormat("\t\tα_1 x f_cd x β_1 x b x c + A_sc x f_yk = A_st x f_st + [(h - c)/ c x ε_c - ε_o] x E_f x A_f\n");
                    PresentCalculation.AppendFormat("\tWhere c can be solved with the help of a quadratic equation:\n");
                    PresentCalculation.AppendFormat("\t\tC_1 x c^2 + C_4 x c + C_5 = 0\n");
                    PresentCalculation.AppendFormat("\tWith:\tC_1 \t= α_1 x f_cd x β_1 x b\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= {0} x {1} x {2} x {3}\n", Alpha1.ToString("f2"), fcd.ToString("f0"), Beta1.ToString("f2"), b);
                    PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", A.ToString("f0"));

                    PresentCalculation.AppendFormat("\t     \tC_4 \t= A_sc x f_sd - A_st x f_sd + (ε_c + ε_o) x E_f x A_f\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= {0} x {1} - {2} x {1} + ({3} + {4}) x {5} x {6}\n",
                        Asc.ToString("f0"), fsd.ToString("f0"), Ast.ToString("f0"), ece.ToString("f4"), eo.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", B.ToString("f0"));

                    PresentCalculation.AppendFormat("\t     \tC_5 \t= - ε_cu x E_f x A_f x h\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= - {0} x {1} x {2} x {3}\n", ece.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), h);
                    PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", C.ToString("f0"));

                    PresentCalculation.AppendFormat("\t⇒   \tc   \t= [-C_4 + sqrt(C_4^2 - 4 x C_1 x C_5)] / (2 x C_1)\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n",A.ToString("f0"), B.ToString("f0"), C.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \t    \t= {0} (mm)\n", c.ToString("f0"));


                    // Example: ec = 0.003, h = 500, c = 100 and eo = 0.0005 give efe = 0.003·4 −
                    // 0.0005 = 0.0115. With dst = 450, est = 0.012·350/400 = 0.0105.
                    PresentCalculation.AppendFormat("\tThe strain in FRP laminate:\n");
                    PresentCalculation.AppendFormat("\t\tε_fe\t= ε_c x (h - c) / c - ε_o\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x ({1} - {2}) / {2} - {3}\n", ec.ToString("f4"), h, c.ToString("f0"), eo.ToString("f4"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", efe.ToString("f4"));

                    PresentCalculation.AppendFormat("\tThe strain in the reinforcing steel:\n");
                    PresentCalculation.AppendFormat("\t\tε_s \t= (ε_fe + ε_o) x [(d_st - c) / (h - c)]\n");
                    PresentCalculation.AppendFormat("\t\t    \t= ({0} + {1}) x [({2} - {3}) / ({4} - {3})]\n",
                        efe.ToString("f4"), eo.ToString("f4"), dst.ToString("f0"), c.ToString("f0"), h);
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", est.ToString("f4"));
                }
                // This returns the check's result. Step11 is the only step of the three to pass
                // false as the last flag, while its first flag is true as in Step9.
                return CheckCompressionSteel(true, ContentCalculation, false);
            }
        }
    }
}

/*
 * Finds the neutral-axis depth c of a doubly reinforced T-beam for the case where the laminate
 * reaches its strain efe before the compression steel yields. It can also write the worked
 * derivation into PresentCalculation. Each pass takes a guess for c and derives the concrete and
 * tension-steel strains from a linear strain profile anchored at efe + eo at depth h. It then sets
 * the stress-block factors and solves an equilibrium quadratic for a new depth, first assuming the
 * compression zone lies in the flange and switching to the web form when that root exceeds hf.
 * Guesses are kept inside a shrinking bracket until the solved depth is within 1 of the guess,
 * after which CheckCompressionSteel is called with c, est, fsd, Beta1 and Alpha1 left on the
 * shared fields at their last-pass values.
 */
using System;
using DataReinforcedConcrete;

namespace FRB_BeamBending.Solutions
{
    public partial class SolutionACI440 : BaseSolution
    {
        private partial class CaseDoublyReinforcedBeamT : BaseCaseCalculationACI440
        {
            /// <summary>
            /// When ContentCalculation is true, the report gets the full first-pass derivation, one
            /// table row per pass, and a closing derivation with the final coefficients. When it is
            /// false, the same numbers are computed without any text.
            /// </summary>
            private void Step10(bool ContentCalculation = false)
            {
                // The first pass uses this guess directly, without the bracket check applied to
                // later guesses. For example, dst = 450 gives 90.
                c = 0.20 * dst;

                // The coefficients live outside the loop so the closing report after it can print
                // the last pass's values. ca, cbr and cc are refreshed on every pass; car, cbrr
                // and ccr only on passes whose flange root exceeds hf.
                double ca = 0;
                double cbr = 0;
                double cc = 0;
                double car = 0;
                double cbrr = 0;
                double ccr = 0;

                // lo and hi bracket the equilibrium depth; every next guess stays strictly inside.
                double lo = 0, hi = h;
                // The pass counter selects the first-pass derivation and table header, picks the
                // update rule below, and above 10 narrows the accepted range of guesses.
                int itteration = 1;
                // There is no pass limit; the loop ends only through the convergence test.
                while (true)
                {
                    // c1 is this pass's guess; c is overwritten at the end of the pass with the
                    // next guess.
                    double c1 = c;
                    // Top-fibre strain by similar triangles from the strain efe + eo at depth h.
                    // For example, efe = 0.01, eo = 0.001, c = 100 and h = 500 give 0.011 x 100 /
                    // 400 = 0.00275.
                    double ece = (efe + eo) * ((c1) / (h - (c1)));
                    // Tension-steel strain from the same profile at depth dst. With the numbers
                    // above and dst = 450 it is 0.011 x 350 / 400 = 0.009625; Es = 200000 then
                    // gives 1925, so fsd is capped at fyk.
                    est = (efe + eo) * (dst - c1) / (h - c1);
                    // fsd follows the elastic value only up to fyk, so the tension-steel force in
                    // the quadratic never exceeds Ast x fyk.
                    if (Es * est <= fyk) fsd = Es * est;
                    else fsd = fyk;
                    // The strain paired with the concrete peak stress, taken as 1.7 fck / Ece; it
                    // feeds both stress-block factors.
                    double ecc = 1.7 * fck / Ece;
                    // With ecc = ece = 0.002, Beta1 = (0.008 - 0.002) / (0.012 - 0.004) = 0.75,
                    // and then Alpha1 = (0.000012 - 0.000004) / (3 x 0.75 x 0.000004) ≈ 0.89. Both
                    // depend on ece, so they change with every guess.
                    Beta1 = (4 * ecc - ece) / (6 * ecc - 2 * ece);
                    Alpha1 = (3 * ecc * ece - Math.Pow(ece, 2)) / (3 * Beta1 * Math.Pow(ecc, 2));
                    // Trường hợp không phá hoại dẻo phần bê tông giữa trục trung hòa và mút trên dầm.
                    ca = Alpha1 * fcd * Beta1 * bf;
                    // ca, cbr and cc come from the flange equilibrium: concrete force plus
                    // compression-steel force equals tension-steel force plus laminate force.
                    // Multiplying it by (h - c) and moving every term to one side turns the (c -
                    // dsc) / (h - c) steel strain ratio into a quadratic in c.
                    cbr = -Alpha1 * fcd * Beta1 * bf * h - (efe + eo) * Es * Asc - Ast * fsd - (efe) * Efd * Af;
                    cc = ((efe) + eo) * Es * Asc * dsc + (Ast * fsd + (efe) * Efd * Af) * h;

                    double cc2 = 0;
                    // With ca positive, the minus sign picks the smaller root. A negative
                    // discriminant makes Math.Sqrt return NaN, and the bracket update below treats
                    // a NaN depth as lying below the guess.
                    double c2 = (-cbr - Math.Sqrt(Math.Pow(cbr, 2) - 4 * ca * cc)) / (2 * ca);
                    // Kiểm tra trục trung hòa có nằm trên mép dưới của bản cánh.
                    if (c2 <= hf) cc2 = c2;
                    // Trường hợp trục trung hòa nằm dưới bản cánh.
                    else
                    {
                        // In the web form, the flange overhang adds a constant force Alpha1 fcd
                        // Beta1 (bf - b) hf, so only the web width b stays on c squared. After the
                        // same (h - c) multiplication, the overhang term enters cbrr once and ccr
                        // multiplied by h.
                        car = Alpha1 * fcd * Beta1 * b;
                        cbrr = Alpha1 * fcd * Beta1 * (bf * hf - b * hf) - Alpha1 * fcd * Beta1 * b * h
                             - (efe + eo) * Es * Asc - Ast * fsd - efe * Efd * Af;
                        ccr = -Alpha1 * fcd * Beta1 * (bf * hf - b * hf) * h + (efe + eo) * Es * Asc * dsc + (Ast * fsd + efe * Efd * Af) * h;
                        // This root becomes the pass result, while c2 keeps the flange root so the
                        // report can show why the flange assumption failed.
                        cc2 = (-cbrr - Math.Sqrt(Math.Pow(cbrr, 2) - 4 * car * ccr)) / (2 * car);
                    }

                    // Reporting only reads this pass's values and never changes them.
                    if (ContentCalculation)
                    {
                        // On the first pass only, the full derivation for the starting guess is
                        // written, followed by the header of the per-pass table.
                        if (itteration == 1)
                        {
                            // Step 10 - Kiểm tra dầm bị phá hoại gẫy lớp sợi trước khi cốt thép chịu nén chảy dẻo.
                            PresentCalculation.AppendFormat("\nSTEP 10: FAILURE IN LAMINATE WITHOUT YIELDING IN THE COMPRESSION STEEL REINFORCEMENT\u0008b\n");
                            PresentCalculation.AppendFormat("\tAssume\tc\t= 0.20 x d_st\n");
                            PresentCalculation.AppendFormat("\t      \t \t= 0.20 x {0}\n", dst.ToString("f0"));
                            PresentCalculation.AppendFormat("\t      \t \t= {0} (mm)\n", c1.ToString("f0"));
                            PresentCalculation.AppendFormat("\tThe value of the c is adjusted after checking equilibrium.\n");
                            PresentCalculation.AppendFormat("\tFailure in laminate:\n");
                            PresentCalculation.AppendFormat("\t\tε_fe\t= ε_f = {0}\n", efe.ToString("f4"));
                            PresentCalculation.AppendFormat("\t\tε_ce\t= (ε_fe + ε_o) x [c / (h - c)]\n");
                            PresentCalculation.AppendFormat("\t\t    \t= ({0} + {1}) x [{2} / ({3} - {2})]\n", efe.ToString("f4"), eo.ToString("f4"), c1.ToString("f0"), h);
                            PresentCalculation.AppendFormat("\t\t    \t= {0}\n", ece.ToString("f4"));
                            PresentCalculation.AppendFormat("\tThe strain and stress in the reinforcing steel:\n");
                            PresentCalculation.AppendFormat("\t\tε_s \t= (ε_fe + ε_o) x [(d_st - c) / (h - c)]\n");
                            PresentCalculation.AppendFormat("\t\t    \t= ({0} + {1}) x [({2} - {3}) / ({4} - {3})]\n", efe.ToString("f4"), eo.ToString("f4"), dst.ToString("f0"), c1.ToString("f0"), h);
                            PresentCalculation.AppendFormat("\t\t    \t= {0}\n", est.ToString("f4"));
                            PresentCalculation.AppendFormat("\t\tf_s\t= E_s x ε_s\n");
                            PresentCalculation.AppendFormat("\t\t   \t= {0} x {1}\n", Es, est.ToString("f4"));
                            if (Es * est <= fyk) PresentCalculation.AppendFormat("\t\t   \t= {0} (Mpa) ≤ f_yk = {1} (Mpa)\n", (Es * est).ToString("f0"), fyk.ToString("f0"));
                            else PresentCalculation.AppendFormat("\t\t  \t= {0} (Mpa) > f_yk = {1} (Mpa)\n", (Es * est).ToString("f0"), fyk.ToString("f0"));
                            PresentCalculation.AppendFormat("\tSo,\tf_s\t= {0} (Mpa)\n", fsd.ToString("f0"));
                            PresentCalculation.AppendFormat("\tApproximate stress block factors:\n");
                            PresentCalculation.AppendFormat("\t\tβ_1\t= (4 x ε_c' - ε_c) / (6 x ε_c' - 2 x ε_c)\n");
                            PresentCalculation.AppendFormat("\t\t   \t= (4 x {0} - {1}) / (6 x {0} - 2 x {1})\n", ecc.ToString("f4"), ece.ToString("f4"));
                            PresentCalculation.AppendFormat("\t\t   \t= {0}\n", Beta1.ToString("f2"));
                            PresentCalculation.AppendFormat("\t\tα_1\t= (3 x ε_c' x ε_c - ε_c^2) / (3 x β_1 x (ε_c')^2 )\n");
                            PresentCalculation.AppendFormat("\t\t   \t= (3 x {0} x {1} - {1}^2) / (3 x {2} x {0}^2 )\n", ecc.ToString("f4"), ece.ToString("f4"), Beta1.ToString("f2"));
                            PresentCalculation.AppendFormat("\t\t    \t= {0}\n", Alpha1.ToString("f2"));
                            PresentCalculation.AppendFormat("\tWhere: ε_c' is strain corresponding to f_c' calculated as\n");
                            PresentCalculation.AppendFormat("\t\tε_c'\t= (1.7 x f_cd) / E_ce\n");
                            PresentCalculation.AppendFormat("\t\t    \t= (1.7 x {0}) / {1}\n", fcd.ToString("f0"), Ece.ToString("f0"));
                            PresentCalculation.AppendFormat("\t\t    \t= {0}\n", ecc.ToString("f4"));
                            PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                            PresentCalculation.AppendFormat("\t\tα_1 x f_cd x β_1 x b_f x c + (c - d_sc) / (h - c) x (ε_fe + ε_o) x E_s x A_sc = A_s x f_sd + ε_fe x E_f x A_f\n");
                            PresentCalculation.AppendFormat("\tWhere c can be solved with the help of a quadratic equation:\n");
                            PresentCalculation.AppendFormat("\t\tC_1 x c^2 + C_2 x c + C_3 = 0\n");
                            PresentCalculation.AppendFormat("\tWith:\tC_1 \t= α_1 x f_cd x β_1 x b_f\n");
                            PresentCalculation.AppendFormat("\t     \t    \t= {0} x {1} x {2} x {3}\n", Alpha1.ToString("f2"), fcd.ToString("f0"), Beta1.ToString("f2"), bf);
                            PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", ca.ToString("f0"));
                            PresentCalculation.AppendFormat("\t     \tC_2 \t= -α_1 x f_cd x β_1 x b_f x h -(ε_fe + ε_o) x E_s x A_sc - A_st x f_sd - ε_fe x E_f x A_f\n");
                            PresentCalculation.AppendFormat("\t     \t    \t= -{0} x {1} x {2} x {3} x {4} - ({5} + {6}) x {7} x {8} - {9} x {10} - {5} x {11} x {12}\n",
                                Alpha1.ToString("f2"), fcd.ToString("f0"), Beta1.ToString("f2"), bf, h, efe.ToString("f4"), eo.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), Efd.ToString("f0"), Af.ToString("f0"));
                            PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", cbr.ToString("f0"));
                            PresentCalculation.AppendFormat("\t     \tC_3 \t= (ε_fe + ε_o) x E_s x A_sc x d_sc + (A_st x f_sd + ε_fe x E_f x A_f) x h\n");
                            PresentCalculation.AppendFormat("\t     \t    \t= ({0} + {1}) x {2} x {3} x {4} + ({5} x {6} + {0} x {8} x {9}) x {10}\n", efe.ToString("f4"), eo.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), h);
                            PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", cc.ToString("f0"));
                            PresentCalculation.AppendFormat("\t⇒   \tc   \t= [-C_2 - sqrt(C_2^2 - 4 x C_1 x C_3)] / (2 x C_1)\n");
                            PresentCalculation.AppendFormat("\t     \t    \t= [-({1}) - sqrt(({1})^2 - 4 x {0} x {2})] / (2 x {0})\n", ca.ToString("f0"), cbr.ToString("f0"), cc.ToString("f0"));
                            PresentCalculation.AppendFormat("\t     \t    \t= {0} (mm)\n", c2.ToString("f0"));

                            // This is the same test as in the solve above, so the report shows the
                            // branch the pass actually used.
                            if (c2 <= hf)
                            {
                                PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was correct:\n");
                                // When c2 equals hf exactly, the inserted text is only "=", so the
                                // line reads "c = h_f = ...".
                                PresentCalculation.AppendFormat("\t\tc {1} h_f = {0} (mm)\n", hf, c2 < hf ? "= " + c2.ToString("f2") + "(mm) <" : "=");
                            }
                            else
                            {
                                PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was not correct:\n");
                                PresentCalculation.AppendFormat("\t\tc = {1} (mm) > h_f = {0} (mm)\n", hf, c2.ToString("f2"));
                                PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                                PresentCalculation.AppendFormat("\t\tα_1 x f_c x β_1 x [b_f x h_f + b_w x (c - h_f)] + (c - d_sc) / (h - c) x (ε_f + ε_uo) x E_s x A_sc = A_st x f_y + ε_f x E_f x A_f\n");
                                PresentCalculation.AppendFormat("\tWhere c can be solved with the help of a quadratic equation:\n");
                                PresentCalculation.AppendFormat("\t\tC_1 x c^2 + C_2 x c + C_3 = 0\n");
                                PresentCalculation.AppendFormat("\tWith:\tC_1 \t= α_1 x f_cd x β_1 x b\n");
                                PresentCalculation.AppendFormat("\t     \t    \t= {0} x {1} x {2} x {3}\n", Alpha1.ToString("f2"), fcd.ToString("f0"), Beta1.ToString("f2"), b);
                                PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", car.ToString("f0"));
                                PresentCalculation.AppendFormat("\t     \tC_2 \t= α_1 x f_cd x β_1 x (b_f x h_f - b x h_f) - α_1 x f_cd x β_1 x b x h - (ε_fe + ε_o) x E_s x A_sc - A_st x f_sd - ε_fe x E_f x A_f\n");
                                PresentCalculation.AppendFormat("\t     \t    \t= {0} x {1} x {2} x ({13} x {14} - {3} x {14}) - {0} x {1} x {2} x {3} x {4} - ({5} + {6}) x {7} x {8} - {9} x {10} - {5} x {11} x {12}\n",
                                    Alpha1.ToString("f2"), fcd.ToString("f0"), Beta1.ToString("f2"), b, h, efe.ToString("f4"), eo.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), Efd.ToString("f0"), Af.ToString("f0"), bf, hf);
                                PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", cbrr.ToString("f0"));
                                PresentCalculation.AppendFormat("\t     \tC_3 \t= -α_1 x f_cd x β_1 x (b_f x h_f - b x h_f) x h + (ε_fe + ε_o) x E_s x A_sc x d_sc + (A_st x f_sd + ε_fe x E_f x A_f) x h\n");
                                PresentCalculation.AppendFormat("\t     \t    \t= -{11} x {12} x {13} x ({14} x {15} - {16} x {15}) x {10} + ({0} + {1}) x {2} x {3} x {4} + ({5} x {6} + {0} x {8} x {9}) x {10}\n", efe.ToString("f4"), eo.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), h, Alpha1.ToString("f2"), fcd.ToString("f0"), Beta1.ToString("f2"), bf, hf, b);
                                PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", ccr.ToString("f0"));
                                PresentCalculation.AppendFormat("\t⇒   \tc   \t= [-C_2 - sqrt(C_2^2 - 4 x C_1 x C_3)] / (2 x C_1)\n");
                                PresentCalculation.AppendFormat("\t     \t    \t= [-({1}) - sqrt(({1})^2 - 4 x {0} x {2})] / (2 x {0})\n", car.ToString("f0"), cbrr.ToString("f0"), ccr.ToString("f0"));
                                PresentCalculation.AppendFormat("\t     \t    \t= {0} (mm)\n", cc2.ToString("f0"));
                            }

                            PresentCalculation.AppendFormat("\tSteps were repeated several times with different values of c until equilibrium was achieved.\n");
                            // There are twelve columns, each padded to 12 characters; every pass,
                            // this one included, appends one row in this layout.
                            PresentCalculation.AppendFormat("\t{0,-12}{1,-12}{2,-12}{3,-12}{4,-12}{5,-12}{6,-12}{7,-12}{8,-12}{9,-12}{10,-12}{11,-12}\n",
                                "No.", "c_1", "β_1", "α_1", "ε_s", "f_s", "ε_ce", "ε_fe", "C_1", "C_2", "C_3", "c_2");
                        }
                        // Each row prints the coefficients of the branch that produced cc2, so the
                        // C_1 to C_3 columns switch between flange and web values from row to row.
                        if (c2 <= hf)
                            PresentCalculation.AppendFormat("\t{0,-12:00}{1,-12:0}{2,-12:0.00}{3,-12:0.00}{4,-12:0.0000}{5,-12:0.00}{6,-12:0.0000}{7,-12:0.0000}{8,-12:0}{9,-12:0}{10,-12:0}{11,-12:0}\n",
                                itteration, c1, Beta1, Alpha1, est, fsd, ece, efe, ca, cbr, cc, cc2);
                        else
                            PresentCalculation.AppendFormat("\t{0,-12:00}{1,-12:0}{2,-12:0.00}{3,-12:0.00}{4,-12:0.0000}{5,-12:0.00}{6,-12:0.0000}{7,-12:0.0000}{8,-12:0}{9,-12:0}{10,-12:0}{11,-12:0}\n",
                                itteration, c1, Beta1, Alpha1, est, fsd, ece, efe, car, cbrr, ccr, cc2);
                    }

                    // Điều kiện hội tụ theo giá trị c.
                    if (Math.Abs(cc2 - c1) < 1)
                    {
                        // On convergence the solved depth, not the guess, is kept, so c matches
                        // the coefficients left from this pass. The tolerance is in the same units
                        // as c, shown as mm in the report.
                        c = cc2;
                        break;
                    }
                    // A solved depth above the guess puts the equilibrium above it, otherwise below
                    // it (a negative or NaN depth counts as below); a guess whose concrete strain
                    // passes ec also lies above it, as laminate failure needs ece <= ec. The first
                    // pass takes the solved depth, later passes the mean of guess and solved depth.
                    // A guess outside the bracket becomes its midpoint; after ten passes so does a
                    // guess outside its middle half, so a two-cycle inside the bracket cannot persist.
                    if (cc2 > c1 && ece <= ec) lo = c1; else hi = c1;
                    // On the second pass the guess moves all the way to the solved depth. From the
                    // third pass on, the mean halves each correction, so a solved depth that jumps
                    // past the equilibrium moves the next guess only half as far.
                    if (itteration < 2)
                    {
                        c = cc2;
                    }
                    else
                    {
                        c = (c1 + cc2) / 2;
                    }
                    // From pass 11 the accepted range is the middle half of the bracket. With lo =
                    // 0 and hi = 200, q = 50, so only guesses strictly between 50 and 150 are kept
                    // and anything else becomes 100.
                    double q = itteration > 10 ? (hi - lo) / 4 : 0;
                    // The negated test also catches a NaN guess, because every comparison with NaN
                    // is false, so NaN is replaced by the midpoint.
                    if (!(c > lo + q && c < hi - q)) c = (lo + hi) / 2;
                    itteration++;
                }

                // The closing derivation uses the converged c to choose between the flange and web
                // forms and prints the coefficients left from the last pass. The flange case
                // reuses ca, cbr and cc, which are recomputed on every pass.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                    // c here is the last solved depth, so this choice can differ from the branch
                    // the last pass took only when the web root itself lies at or above hf.
                    if (c <= hf)
                    {
                        PresentCalculation.AppendFormat("\t\tα_1 x f_cd x β_1 x b_f x c + (c - d_sc) / (h - c) x (ε_fe + ε_o) x E_s x A_sc = A_s x f_sd + ε_fe x E_f x A_f\n");
                        PresentCalculation.AppendFormat("\tWhere c can be solved with the help of a quadratic equation:\n");
                        PresentCalculation.AppendFormat("\tWith:\tC_1 \t= α_1 x f_cd x β_1 x b_f\n");
                        PresentCalculation.AppendFormat("\t     \t    \t= {0} x {1} x {2} x {3}\n", Alpha1.ToString("f2"), fcd.ToString("f0"), Beta1.ToString("f2"), bf);
                        PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", ca.ToString("f0"));
                        PresentCalculation.AppendFormat("\t     \tC_2 \t= -α_1 x f_cd x β_1 x b_f x h -(ε_fe + ε_o) x E_s x A_sc - A_st x f_sd - ε_fe x E_f x A_f\n");
                        PresentCalculation.AppendFormat("\t     \t    \t= -{0} x {1} x {2} x {3} x {4} - ({5} + {6}) x {7} x {8} - {9} x {10} - {5} x {11} x {12}\n",
                            Alpha1.ToString("f2"), fcd.ToString("f0"), Beta1.ToString("f2"), bf, h, efe.ToString("f4"), eo.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), Efd.ToString("f0"), Af.ToString("f0"));
                        PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", cbr.ToString("f0"));
                        PresentCalculation.AppendFormat("\t     \tC_3 \t= (ε_fe + ε_o) x E_s x A_sc x d_sc + (A_st x f_sd + ε_fe x E_f x A_f) x h\n");
                        PresentCalculation.AppendFormat("\t     \t    \t= ({0} + {1}) x {2} x {3} x {4} + ({5} x {6} + {0} x {8} x {9}) x {10}\n", efe.ToString("f4"), eo.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), h);
                        PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", cc.ToString("f0"));
                        PresentCalculation.AppendFormat("\t⇒   \tc   \t= [-C_2 - sqrt(C_2^2 - 4 x C_1 x C_3)] / (2 x C_1)\n");
                        PresentCalculation.AppendFormat("\t     \t    \t= [-({1}) - sqrt(({1})^2 - 4 x {0} x {2})] / (2 x {0})\n", ca.ToString("f0"), cbr.ToString("f0"), cc.ToString("f0"));
                        PresentCalculation.AppendFormat("\t     \t    \t= {0} (mm)\n", c.ToString("f0"));
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\t\tα_1 x f_c x β_1 x [b_f x h_f + b_w x (c - h_f)] + (c - d_sc) / (h - c) x (ε_f + ε_uo) x E_s x A_sc = A_st x f_y + ε_f x E_f x A_f\n");
                        PresentCalculation.AppendFormat("\tWhere c can be solved with the help of a quadratic equation:\n");
                        PresentCalculation.AppendFormat("\t\tC_1 x c^2 + C_2 x c + C_3 = 0\n");
                        PresentCalculation.AppendFormat("\tWith:\tC_1 \t= α_1 x f_cd x β_1 x b\n");
                        PresentCalculation.AppendFormat("\t     \t    \t= {0} x {1} x {2} x {3}\n", Alpha1.ToString("f2"), fcd.ToString("f0"), Beta1.ToString("f2"), b);
                        PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", car.ToString("f0"));
                        PresentCalculation.AppendFormat("\t     \tC_2 \t= α_1 x f_cd x β_1 x (b_f x h_f - b x h_f) - α_1 x f_cd x β_1 x b x h - (ε_fe + ε_o) x E_s x A_sc - A_st x f_sd - ε_fe x E_f x A_f\n");
                        PresentCalculation.AppendFormat("\t     \t    \t= {0} x {1} x {2} x ({13} x {14} - {3} x {14}) - {0} x {1} x {2} x {3} x {4} - ({5} + {6}) x {7} x {8} - {9} x {10} - {5} x {11} x {12}\n",
                            Alpha1.ToString("f2"), fcd.ToString("f0"), Beta1.ToString("f2"), b, h, efe.ToString("f4"), eo.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), Efd.ToString("f0"), Af.ToString("f0"), bf, hf);
                        PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", cbrr.ToString("f0"));
                        PresentCalculation.AppendFormat("\t     \tC_3 \t= -α_1 x f_cd x β_1 x (b_f x h_f - b x h_f) x h + (ε_fe + ε_o) x E_s x A_sc x d_sc + (A_st x f_sd + ε_fe x E_f x A_f) x h\n");
                        PresentCalculation.AppendFormat("\t     \t    \t= -{11} x {12} x {13} x ({14} x {15} - {16} x {15}) x {10} + ({0} + {1}) x {2} x {3} x {4} + ({5} x {6} + {0} x {8} x {9}) x {10}\n", efe.ToString("f4"), eo.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), h, Alpha1.ToString("f2"), fcd.ToString("f0"), Beta1.ToString("f2"), bf, hf, b);
                        PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", ccr.ToString("f0"));
                        PresentCalculation.AppendFormat("\t⇒   \tc   \t= [-C_2 - sqrt(C_2^2 - 4 x C_1 x C_3)] / (2 x C_1)\n");
                        PresentCalculation.AppendFormat("\t     \t    \t= [-({1}) - sqrt(({1})^2 - 4 x {0} x {2})] / (2 x {0})\n", car.ToString("f0"), cbrr.ToString("f0"), ccr.ToString("f0"));
                        PresentCalculation.AppendFormat("\t     \t    \t= {0} (mm)\n", c.ToString("f0"));
                    }
                }

                // This is called only after the loop, when c holds the converged depth and est,
                // fsd, Beta1 and Alpha1 hold the last pass's values.
                CheckCompressionSteel(false, ContentCalculation, true);
            }
        }
    }
}

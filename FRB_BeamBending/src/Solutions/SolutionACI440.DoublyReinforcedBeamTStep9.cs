using DataReinforcedConcrete;
using FRP_Beam;
using System;
using System.Collections.Generic;
using System.Windows;

namespace FRB_BeamBending.Solutions
{
    /// <summary>
    /// <see cref="SolutionACI440"/> takes responsibility for the calculation according to ACI 440
    /// </summary>
    public partial class SolutionACI440 : BaseSolution
    {
        /// <summary>
        /// <see cref="CaseDoublyReinforcedBeamT"/> is Doubly Reinforced Beam T calculator for ACI 440
        /// </summary>
        partial class CaseDoublyReinforcedBeamT : BaseCaseCalculationACI440
        {
            #region Calculation
            /// <summary>
            /// <para>
            /// <see cref="Step9(bool)"/>  tribute  to the iterative procedure assuming the compression steel bar 
            /// has yield and the failure in the FRP is controlling the strength.
            /// </para>
            /// </summary>
            /// <param name="ContentCalculation">The command to add content calculation or not</param>
            /// <returns></returns>
            private bool Step9(bool ContentCalculation = false)
            {
                // Assume value of c and coefficient k1/k2/pcb that stress block factors depend on
                // It can be any real number
                // Current paper setting the start value is 0.2 * dst
                c = 0.2 * dst;

                // lo and hi bracket the equilibrium depth; every next trial stays strictly inside.
                double lo = 0, hi = h;

                // i numbers the passes from 1. It drives the report row numbers, the
                // first-pass-only report header, and the averaging that starts on the second pass.
                int i = 1;
                while (true)
                {
                    // Snapshot of the trial depth for this pass. c itself is overwritten in the
                    // "New c" region, while the report and the damping logic need the value the
                    // strains were computed from.
                    double currentc = c;

                    #region Strain Check
                    //  Compute concrete strain εce and steel bar strain εst
                    //
                    //  The concrete strain
                    //  _____________________________________________
                    //  ε_ce = (ε_fe + ε_o) * [c / (h - c)] (cl 10.2)
                    //  _____________________________________________
                    //
                    //  The compression steel reinforcement strain
                    //  _______________________________________________________
                    //  ε_st = (ε_fe + ε_o) * [(d_st - c) / (h - c)] 
                    //  _______________________________________________________

                    ece = (efe + eo) * (currentc / (h - currentc));
                    // Both strains divide by (h - c), so a trial c must stay below h. The bracket
                    // below keeps every later trial strictly between 0 and h.
                    est = (efe + eo) * (dst - currentc) / (h - currentc);

                    // Compute stress in compression steel reinforcement f_s
                    // If eq. 3.1d and 3.1e in ACI 440 published 2015
                    if ((Es * est) <= fyk)
                        fsd = Es * est;
                    else
                        fsd = fyk;
                    #endregion

                    #region Compression Stress Check

                    // On the top of page 50, here is the cd formula for T-beam
                    // Calc beta and alpha
                    // Get concrete strengh at strain ε_c'
                    double commonFactor = (1.7 * fck) / Ece;
                    // Parabolic stress block factors from the concrete strain ece and the peak
                    // strain commonFactor. They are recomputed every pass because ece changes with
                    // c.
                    Beta1 = (4 * commonFactor - ece) / (6 * commonFactor - 2 * ece);
                    Alpha1 = ((3 * commonFactor * ece) - Math.Pow(ece, 2)) / (3 * Beta1 * Math.Pow(commonFactor, 2));

                    // checkc is the depth that satisfies force equilibrium for the strains assumed
                    // at currentc. It is compared with currentc below.
                    double checkc = 0;
                    // First solve for c assuming the stress block stays in the flange, so the full
                    // flange width bf acts as a rectangular section. The compression steel force
                    // is taken at fyk, in line with this step's assumption that it has yielded.
                    double cd = ((Ast * fsd) + (efe * Efd * Af) - (Asc * fyk)) / (Alpha1 * fcd * Beta1 * bf);
                    // Only if that depth exceeds the flange thickness is the T-section form used.
                    // There the overhanging flange area (bf - b) x hf is taken out and the
                    // remaining depth is carried by the web width b.
                    if (cd <= hf)
                        checkc = cd;
                    else
                        checkc = ((-Alpha1 * fcd * Beta1 * ((bf * hf) - (b * hf))) + (Ast * fsd) + (efe * Efd * Af) - (Asc * fyk)) / (Alpha1 * fcd * Beta1 * b);


                    #endregion

                    #region Content Calculation
                    if (ContentCalculation)
                    {
                        // The step heading, the worked first pass and the table header are written
                        // only once. Every later pass adds just one table row.
                        if (i == 1)
                        {
                            // FAILURE IN LAMINATE WITH YIELDING IN THE COMPRESSION STEEL 
                            PresentCalculation.AppendFormat("\n{0}\n", "STEP 9: FAILURE IN LAMINATE WITH YIELDING IN THE COMPRESSION STEEL REINFORCEMENT​");
                            PresentCalculation.AppendFormat("\t{0}\n", "Assume	c	= 0.20 x d_st");
                            PresentCalculation.AppendFormat("\t{0}{1}\n", "      	 	= 0.20 x ", dst.ToString("f0"));
                            PresentCalculation.AppendFormat("\t{0}{1} {2}\n", "      	 	= ", currentc.ToString("f0"), "(mm)");

                            PresentCalculation.AppendFormat("\t{0}\n", "The value of the c is adjusted after checking equilibrium.");

                            // Compute strains in laminate ε_ce and steel bar ε_s //
                            PresentCalculation.AppendFormat("\t{0}\n", "Failure in laminate:");
                            PresentCalculation.AppendFormat("\t\t{0}{1}\n", "ε_fe	= ε_f = ", efe.ToString("f4"));

                            PresentCalculation.AppendFormat("\t\t{0}\n", "ε_ce 	= (ε_fe + ε_o) x [c / (h - c)]");
                            PresentCalculation.AppendFormat("\t\t    	= ({0} + {1}) x [{2} / ({3} - {2})]\n", efe.ToString("f4"), eo.ToString("f4"), currentc.ToString("f0"), h);
                            PresentCalculation.AppendFormat("\t\t    	= {0}\n", ece.ToString("f4"));

                            PresentCalculation.AppendFormat("\t{0}\n", "The strain and stress in the reinforcing steel:");
                            PresentCalculation.AppendFormat("\t\t{0}\n", "ε_s 	= (ε_fe + ε_o) x [(d_st - c) / (h - c)]");
                            PresentCalculation.AppendFormat("\t\t    	= ({0} + {1}) x [({2} - {3}) / ({4} - {3})]\n", efe.ToString("f4"), eo.ToString("f4"), dst.ToString("f0"), currentc.ToString("f0"), h);
                            PresentCalculation.AppendFormat("\t\t    	= {0}\n", est.ToString("f4"));

                            PresentCalculation.AppendFormat("\t\t{0}\n", "f_s	= E_s x ε_s");
                            PresentCalculation.AppendFormat("\t\t   	= {0} x {1}\n", Es, est.ToString("f4"));
                            // Repeats the yield test used for fsd, so the report shows which
                            // branch set the steel stress.
                            if (Es * est <= fyk)
                                PresentCalculation.AppendFormat("\t\t   	= {0} (Mpa) ≤ f_yk = {1} (Mpa)\n", (Es * est).ToString("f0"), fyk.ToString("f0"));
                            else
                                PresentCalculation.AppendFormat("\t\t  	= {0} (Mpa) > f_yk = {1} (Mpa)\n", (Es * est).ToString("f0"), fyk.ToString("f0"));

                            PresentCalculation.AppendFormat("\tSo,\tf_s	= {0} (Mpa)\n", fsd.ToString("f0"));

                            // Beta1 and Alpha1/
                            PresentCalculation.AppendFormat("\t{0}\n", "Approximate stress block factors:");
                            PresentCalculation.AppendFormat("\t\t{0}\n", "β_1	= (4 x ε_c' - ε_c) / (6 x ε_c' - 2 x ε_c)");
                            PresentCalculation.AppendFormat("\t\t   	= (4 x {0} - {1}) / (6 x {0} - 2 x {1})\n", commonFactor.ToString("f4"), ece.ToString("f4"));
                            PresentCalculation.AppendFormat("\t\t   	= {0}\n", Beta1.ToString("f2"));

                            PresentCalculation.AppendFormat("\t\t{0}\n", "α_1	= (3 x ε_c' x ε_c - ε_c^2) / (3 x β_1 x (ε_c')^2 )");
                            PresentCalculation.AppendFormat("\t\t   	= (3 x {0} x {1} - {1}^2) / (3 x {2} x {0}^2 )\n", commonFactor.ToString("f4"), ece.ToString("f4"), Beta1.ToString("f2"));
                            PresentCalculation.AppendFormat("\t\t    	= {0}\n", Alpha1.ToString("f2"));

                            PresentCalculation.AppendFormat("\t{0}\n", "Where: ε_c' is strain corresponding to f_c' calculated as");
                            PresentCalculation.AppendFormat("\t\t{0}\n", "ε_c'	= (1.7 x f_cd) / E_ce");
                            PresentCalculation.AppendFormat("\t\t    	= (1.7 x {0}) / {1}\n", fcd.ToString("f0"), Ece.ToString("f0"));
                            PresentCalculation.AppendFormat("\t\t    	= {0}\n", commonFactor.ToString("f4"));

                            // Initial estimate of c //
                            PresentCalculation.AppendFormat("\t{0}\n", "The initial estimate of c:");
                            PresentCalculation.AppendFormat("\t  \t{0}\n", "α_1 x f_cd x β_1 x b x c + A_sc x f_y = A_st x f_sd + ε_f x E_f x A_f");
                            PresentCalculation.AppendFormat("\t  \t{0}\n", "c	= (A_st x f_sd + ε_f x E_f x A_f - A_sc x f_y) / (α_1 x f_c x β_1 x b_f)");
                            PresentCalculation.AppendFormat("\t  \t \t= ({0} x {1} + {2} x {3} x {4} - {5} x {6}) / ({7} x {8} x {9} x {10})\n",
                                Ast.ToString("f0"), fsd.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), Asc.ToString("f0"), fyk.ToString("f0"),
                                Alpha1.ToString("f2"), fcd.ToString("f0"), Beta1.ToString("f2"), bf);
                            PresentCalculation.AppendFormat("\t  \t \t= {0} (mm)\n", cd.ToString("f0"));

                            if (cd <= hf)
                            {
                                PresentCalculation.AppendFormat("\t{0}\n", "Checking assumption that the neutral axis was in the flange was correct:");
                                // When cd equals hf exactly, only "=" is printed before hf.
                                PresentCalculation.AppendFormat("\t\tc {1} h_f = {0} (mm)\n", hf, cd < hf ? "= " + cd.ToString("f2") + "(mm) <" : "=");
                            }
                            else
                            {
                                PresentCalculation.AppendFormat("\t{0}\n", "Checking assumption that the neutral axis was in the flange was not correct:");
                                PresentCalculation.AppendFormat("\t\tc = {1} (mm) > h_f = {0} (mm)\n", hf, checkc.ToString("f2"));

                                PresentCalculation.AppendFormat("\t{0}\n", "The neutral axis depth:"); PresentCalculation.AppendFormat("\t\t{0}\n", "α_1 x f_c x β_1 x [b_f x h_f + b_w x (x - h_f)] + A_sc x f_sd = A_st x f_sd + ε_f x E_f x A_f");
                                PresentCalculation.AppendFormat("\t⇒\t{0}\n", "c	= [-α_1 x f_c x β_1 x (b_f x h_f - b_w x h_f) + A_st x f_sd + ε_f x E_f x A_f - A_sc x f_sd] / (α_1 x f_c x β_1 x b_w)");

                                PresentCalculation.AppendFormat("\t  \t \t= [-{10} x {0} x {11} x ({1} x {2} - {3} x {2}) + {4} x {5} + {6} x {7} x {8} - {9} x {5}] / ({10} x {0} x {11} x {3})\n",
                                    fcd, bf, hf, b, Ast.ToString("f0"), fsd.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), Asc.ToString("f0"), Alpha1.ToString("f2"), Beta1.ToString("f2"));
                                PresentCalculation.AppendFormat("\t  \t \t= {0} (mm)\n", checkc.ToString("f0"));
                            }

                            // Everything above shows the first pass in full. The table below lists
                            // every pass, including this first one.
                            PresentCalculation.AppendFormat("\t{0}\n", "Steps were repeated several times with different values of c until equilibrium was achieved.");

                            // Line will show the 1st -> the last calculation
                            PresentCalculation.AppendFormat("\t{0,-12}{1,-12}{2,-12}{3,-12}{4,-12}{5,-12}{6,-12}{7,-12}{8,-12}\n", "No.", "c_1", "β_1", "α_1", "ε_s", "f_s", "ε_ce", "ε_fe", "c_2");
                        }

                        // One row per pass, with column widths matching the header above. The last
                        // row shows the trial at which the loop stopped.
                        PresentCalculation.AppendFormat("\t{0,-12:00}{1,-12:0}{2,-12:0.00}{3,-12:0.00}{4,-12:0.0000}{5,-12:0.00}{6,-12:0.0000}{7,-12:0.0000}{8,-13:0}\n",
                            i, currentc, Beta1, Alpha1, est, fsd, ece, efe, checkc);
                    }
                    #endregion

                    #region New c
                    // Check equilibrium
                    if (Math.Abs(checkc - currentc) < 1)
                    {
                        // Equilibrium is accepted when the assumed and computed depths agree
                        // within 1 mm. The computed value becomes the final c.
                        c = checkc;
                        break;
                    }
                    else
                    {
                        // A computed depth above the trial puts the equilibrium above it,
                        // otherwise below it (a negative or NaN depth counts as below), so the
                        // trial narrows the bracket. A trial whose concrete strain passes ec also
                        // lies above it: laminate failure needs ece <= ec, and past that the
                        // parabolic factors give a false balance.
                        if (checkc > currentc && ece <= ec) lo = currentc; else hi = currentc;
                        // On the first pass the computed depth is taken as-is, with no damping.
                        // From the second pass on, the next trial is the midpoint of trial and
                        // result, which damps oscillation. For example, trial 80 mm and result
                        // 100 mm give a next trial of 90 mm.
                        if (i < 2)
                            c = checkc;
                        else
                            c = (currentc + checkc) / 2;
                        // A trial outside the bracket is replaced by the bracket's midpoint. After
                        // ten passes so is a trial outside its middle half, so the bracket then
                        // shrinks by a quarter or more each pass and a two-cycle cannot persist.
                        double q = i > 10 ? (hi - lo) / 4 : 0;
                        if (!(c > lo + q && c < hi - q))
                            c = (lo + hi) / 2;
                        i++;

                    }
                    #endregion
                }

                #region Final c Check
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\t{0}\n", "The neutral axis depth:");
                    // The final explanation picks the flange or web formula from the converged c,
                    // not from the first-pass cd, so it can differ from the branch shown earlier.
                    if (c <= hf)
                    {
                        PresentCalculation.AppendFormat("\t  \t{0}\n", "α_1 x f_cd x β_1 x b x c + A_sc x f_y = A_st x f_sd + ε_f x E_f x A_f");
                        PresentCalculation.AppendFormat("\t⇒\t{0}\n", "c	= (A_st x f_sd + ε_f x E_f x A_f - A_sc x f_y) / (α_1 x f_c x β_1 x b)");
                        PresentCalculation.AppendFormat("\t  \t \t= ({0} x {1} + {2} x {3} x {4} - {5} x {6}) / ({7} x {8} x {9} x {10})\n",
                            Ast.ToString("f0"), fsd.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), Asc.ToString("f0"), fyk.ToString("f0"),
                            Alpha1.ToString("f2"), fcd.ToString("f0"), Beta1.ToString("f2"), b);
                        PresentCalculation.AppendFormat("\t  \t \t= {0} (mm)\n", c.ToString("f0"));
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\t  \t{0}\n", "α_1 x f_c x β_1 x [b_f x h_f + b_w x (x - h_f)] + A_sc x f_sd = A_st x f_sd + ε_f x E_f x A_f"); PresentCalculation.AppendFormat("\t⇒\t{0}\n", "c	= [-α_1 x f_c x β_1 x (b_f x h_f - b_w x h_f) + A_st x f_sd + ε_f x E_f x A_f - A_sc x f_sd] / (α_1 x f_c x β_1 x b_w)");
                        PresentCalculation.AppendFormat("\t  \t \t= [-{10} x {0} x {11} x ({1} x {2} - {3} x {2}) + {4} x {5} + {6} x {7} x {8} - {9} x {5}] / ({10} x {0} x {11} x {3})\n",
                            fcd, bf, hf, b, Ast.ToString("f0"), fsd.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), Asc.ToString("f0"), Alpha1.ToString("f2"), Beta1.ToString("f2"));
                        PresentCalculation.AppendFormat("\t  \t \t= {0} (mm)\n", c.ToString("f0"));
                    }
                }
                #endregion

                // The equilibrium depth and the strains, stresses and factors from the last pass
                // are left in the fields. The compression-steel check that follows uses them and
                // decides the result of this step.
                return CheckCompressionSteel(true, ContentCalculation, true);
            }
            #endregion
        }
    }
}

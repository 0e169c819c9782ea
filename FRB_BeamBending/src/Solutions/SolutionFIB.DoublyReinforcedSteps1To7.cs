/*
 * Checks a doubly reinforced concrete beam strengthened with a bonded FRP laminate, working from
 * material design values and the section state under the original load through to the FRP design
 * strain. Step1 to Step7 each store their results in shared fields such as efu, Efd, AlphaSteel,
 * xo, I, eo, Af and efe, and the later steps read them, so the steps must run in numbered order.
 * Calculation either runs each step once for the user's laminate thickness, writing every formula
 * to PresentCalculation, or searches for the thinnest thickness that passes Step13 and Step14.
 * CheckFRPChosen then re-runs the checks for the chosen thickness and writes the verdict to
 * PresentWarning.
 */
using System;
using System.Linq;

namespace FRB_BeamBending.Solutions
{
    public partial class SolutionFIB : BaseSolution
    {
        private partial class CaseDoublyReinforced : BaseCaseCalculationFIB14
        {
            /// <summary>
            /// Runs the whole calculation. With CalMinThickFRP false it checks the laminate
            /// thickness held in the field tf and prints every step. With it true it steps a trial
            /// thickness upward from 0.5 mm until the checks pass or 5.0 mm is reached.
            /// </summary>
            protected override void Calculation(bool CalMinThickFRP = false)
            {
                // Step1 must come before Step2, because Step2 derives AlphaFRP from the Efd that
                // Step1 sets.
                Step1(ContentCalculation: true);
                Step2(ContentCalculation: true);
                if (!Step3(ContentCalculation: true))
                {
                    Step4(ContentCalculation: true);
                }
                // Steps 1 to 5 do not depend on the laminate thickness, so they run once, before
                // the search loop or the single-thickness path.
                Step5(ContentCalculation: true);
                if (CalMinThickFRP)
                {
                    // TF is rebuilt from k on each pass rather than added to, so rounding of 0.05
                    // does not build up. For example, k = 0 gives 0.50 mm and k = 10 gives 1.00
                    // mm.
                    int k = 0;
                    while (true)
                    {
                        double TF = 0.5 + k * 0.05;
                        // The trial thickness goes in as an argument, so the field tf keeps the
                        // user's value. Af and efe are overwritten on every pass with the values
                        // for TF.
                        Step6(TF);
                        Step7(TF);
                        // Step8 and then Step9 or Step11 pick one of four paths, each pairing a
                        // Step13 variant with its preceding steps, and each path mirrors the
                        // single-thickness branch further down.
                        if (Step8())
                        {
                            if (Step9())
                            {
                                // If Step13I fails, nothing is incremented inside this block.
                                // Control falls to the shared check at the end of the loop body,
                                // which adds one step of 0.05 mm.
                                if (Step13I())
                                {
                                    if (Step14())
                                    {
                                        // A passing thickness is reported with the laminate width.
                                        // CheckFRPChosen then recomputes everything with the field
                                        // tf, so after the break the shared fields describe the
                                        // user's thickness, not TF.
                                        PresentWarning.AppendFormat("With FRP laminate width:\n\tw_f = {0} (mm){1}b\n", "" + wf.ToString("f0"), '\u0008');
                                        PresentWarning.AppendFormat("Minimum of FRP laminate thickness:\n\tt_fm = {0} (mm){1}b\n", "" + TF.ToString("f2"), '\u0008');
                                        CheckFRPChosen();
                                        break;
                                    }
                                    // Step14 failed at the 5.0 mm limit, so the search stops with
                                    // the steel-stress message. CheckWarning false marks that no
                                    // thickness was found.
                                    if (TF >= 5.0)
                                    {
                                        PresentWarning.Append(@"The stress level in the reinforcing steel is not within the recommended limit." + '\u0008' + 'r' + '\n');
                                        PresentWarning.Append(@"There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength." + '\u0008' + 'r');
                                        CheckWarning = false;
                                        break;
                                    }
                                    // k is raised here and again at the end of the loop body, so
                                    // after a Step14 failure the next trial is 0.10 mm thicker.
                                    // For example, 0.50 mm is followed by 0.60 mm.
                                    k++;
                                }
                            }
                            else
                            {
                                // Step10 runs before Step13II in this path, the same order the
                                // single-thickness branch uses.
                                Step10();
                                // If Step13II fails, control falls through to the end of the loop
                                // body, as with Step13I, and TF grows by one 0.05 mm step.
                                if (Step13II())
                                {
                                    if (Step14())
                                    {
                                        PresentWarning.AppendFormat("With FRP laminate width:\n\tw_f = {0} (mm){1}b\n", "" + wf.ToString("f0"), '\u0008');
                                        PresentWarning.AppendFormat("Minimum of FRP laminate thickness:\n\tt_fm = {0} (mm){1}b\n", "" + TF.ToString("f2"), '\u0008');
                                        CheckFRPChosen();
                                        break;
                                    }
                                    if (TF >= 5.0)
                                    {
                                        PresentWarning.Append(@"The stress level in the reinforcing steel is not within the recommended limit." + '\u0008' + 'r' + '\n');
                                        PresentWarning.Append(@"There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength." + '\u0008' + 'r');
                                        CheckWarning = false;
                                        break;
                                    }

                                    k++;
                                }

                            }
                        }
                        else if (Step11())
                        {
                            // Reached when Step8 returns false and Step11 returns true. Unlike
                            // Step13I and Step13II, a Step13III failure ends the search at once
                            // with the concrete-stress message instead of trying a thicker
                            // laminate.
                            if (Step13III())
                            {
                                if (Step14())
                                {
                                    PresentWarning.AppendFormat("With FRP laminate width:\n\tw_f = {0} (mm){1}b\n", "" + wf.ToString("f0"), '\u0008');
                                    PresentWarning.AppendFormat("Minimum of FRP laminate thickness:\n\tt_fm = {0} (mm){1}b\n", "" + TF.ToString("f2"), '\u0008');
                                    CheckFRPChosen();
                                    break;
                                }
                                if (TF >= 5.0)
                                {
                                    PresentWarning.Append(@"The stress level in the reinforcing steel is not within the recommended limit." + '\u0008' + 'r' + '\n');
                                    PresentWarning.Append(@"There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength." + '\u0008' + 'r');
                                    CheckWarning = false;
                                    break;
                                }

                                // As in the other paths, this increment plus the one at the end of
                                // the loop body gives the next trial a 0.10 mm thicker laminate.
                                k++;
                            }
                            else
                            {
                                // Ends the search at whatever thickness was being tried, even
                                // below 5.0 mm, and sets CheckWarning false.
                                PresentWarning.Append(@"The stress level in concrete is not within the recommended limit." + '\u0008' + 'r' + '\n');
                                PresentWarning.Append(@"There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength." + '\u0008' + 'r');
                                CheckWarning = false;
                                break;
                            }
                        }
                        else
                        {
                            // Step12 runs only when both Step8 and Step11 return false, and it
                            // precedes Step13IV as in the single-thickness branch.
                            Step12();
                            if (Step13IV())
                            {
                                if (Step14())
                                {
                                    PresentWarning.AppendFormat("With FRP laminate width:\n\tw_f = {0} (mm){1}b\n", "" + wf.ToString("f0"), '\u0008');
                                    PresentWarning.AppendFormat("Minimum of FRP laminate thickness:\n\tt_fm = {0} (mm){1}b\n", "" + TF.ToString("f2"), '\u0008');
                                    CheckFRPChosen();
                                    break;
                                }
                                if (TF >= 5.0)
                                {
                                    PresentWarning.Append(@"The stress level in the reinforcing steel is not within the recommended limit." + '\u0008' + 'r' + '\n');
                                    PresentWarning.Append(@"There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength." + '\u0008' + 'r');
                                    CheckWarning = false;
                                    break;
                                }

                                k++;
                            }
                            else
                            {
                                // As in the Step13III path, a failed concrete check ends the
                                // search without trying a thicker laminate.
                                PresentWarning.Append(@"The stress level in concrete is not within the recommended limit." + '\u0008' + 'r' + '\n');
                                PresentWarning.Append(@"There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength." + '\u0008' + 'r');
                                CheckWarning = false;
                                break;
                            }
                        }

                        // This is reached when the chosen Step13 check fails in the Step8 branch,
                        // or after the extra increments above. When Step13I or Step13II fails, TF
                        // is raised by one step of 0.05 mm and retried, up to the same 5.0 mm
                        // limit.
                        if (TF >= 5.0)
                        {
                            // With TF at or above 5.0 mm, this block is reached only after Step13I
                            // or Step13II failed. Smaller values fall through to the increment and
                            // the next pass.
                            PresentWarning.Append(@"The stress level in concrete is not within the recommended limit." + '\u0008' + 'r' + '\n');
                            PresentWarning.Append(@"There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength." + '\u0008' + 'r');
                            CheckWarning = false;
                            break;
                        }
                        // This is the only increment after a Step13I or Step13II failure. After a
                        // Step14 failure it is the second one.
                        k++;
                        continue;
                    }

                }
                else
                {
                    // The single-thickness path uses the field tf and passes true to each step so
                    // that every formula is printed. Step14 and Step15 run whichever Step13
                    // variant was chosen and whatever it returned.
                    Step6(tf, true);
                    Step7(tf, true);
                    if (Step8(true))
                    {
                        if (Step9(true)) Step13I(true);
                        else
                        {
                            Step10(true);
                            Step13II(true);
                        }
                    }
                    else
                    {
                        if (Step11(true)) Step13III(true);
                        else
                        {
                            Step12(true);
                            Step13IV(true);
                        }
                    }

                    Step14(true);
                    Step15(true);
                }
            }

            /// <summary>
            /// Re-runs Steps 6 to 13 quietly for the field tf and writes the pass or fail verdict
            /// to PresentWarning, using the moments Mrd and Mrq that those steps leave behind. It
            /// always sets CheckWarning true, which tells this result apart from the give-up paths
            /// that set it false.
            /// </summary>
            private void CheckFRPChosen()
            {
                // Uses the field tf, not the trial thickness, so Af and efe are rebuilt for the
                // user's laminate and the search values are replaced.
                Step6(tf);
                Step7(tf);
                if (Step8())
                {
                    if (Step9()) Step13I();
                    else
                    {
                        Step10();
                        Step13II();
                    }
                }
                else
                {
                    if (Step11()) Step13III();
                    else
                    {
                        Step12();
                        Step13IV();
                    }
                }

                // Step14 is evaluated here only when Mrd >= Mrq, because && short-circuits.
                if (Mrd >= Mrq && Step14())
                {
                    // Lines tagged with a backspace followed by 'g' carry the passing verdict, and
                    // the failure lines below use 'r'.
                    PresentWarning.AppendFormat("With, t_f = {0} (mm) :{1}g" + '\n', "" + tf.ToString("f2"), '\u0008');
                    PresentWarning.AppendFormat(
                        "M_rd = {0} (kNm) {2} M_rq = {1} (kNm){3}g" + '\n',
                        "" + Mrd.ToString("f2"),
                        "" + Mrq.ToString("f2"),
                        Mrd > Mrq ? ">" : "=",
                        '\u0008');
                    PresentWarning.AppendFormat("The strengthened section is capable of sustaining the new required moment strength.{0}g", '\u0008');

                }
                else
                {
                    // Reached when Mrd < Mrq or Step14 failed. Step14 is evaluated again to choose
                    // between the moment message and the steel-stress message.
                    if (Step14())
                    {
                        PresentWarning.AppendFormat("With, t_f = {0} (mm) :{1}r" + '\n', "" + tf.ToString("f2"), '\u0008');
                        PresentWarning.AppendFormat("M_rd = {0} (kNm) < M_rq = {1} (kNm){2}r" + '\n',
                            "" + Mrd.ToString("f2"),
                            "" + Mrq.ToString("f2"),
                            '\u0008');
                        PresentWarning.AppendFormat("The strengthened section is not capable of sustaining the new required moment strength.{0}r", '\u0008');
                    }
                    else
                    {
                        PresentWarning.Append(@"The stress level in the reinforcing steel is not within the recommended limit." + '\u0008' + 'r' + '\n');
                    }
                }

                CheckWarning = true;
            }
            
            #region Step 1 - 4

            /// <summary>
            /// Derives the FRP design strain efu and the design modulus Efd by dividing the
            /// characteristic values by FactorPartialFRP. Step2 needs Efd and Step7 needs efu.
            /// </summary>
            private void Step1(bool ContentCalculation = false)
            {
                // For example, efk = 0.015 with FactorPartialFRP = 1.25 gives efu = 0.012.
                efu = efk / FactorPartialFRP;
                Efd = Efk / FactorPartialFRP;
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("STEP 1: CALCULATE THE FRP SYSTEM DESIGN MATERIAL PROPERTIES:{0}b" + '\n', '\u0008');
                    PresentCalculation.AppendFormat("	Design ultimate strain (elongation):" + '\n');
                    PresentCalculation.AppendFormat("		ε_fd	= ε_fk / γ_f" + '\n');
                    PresentCalculation.AppendFormat("		    	= {0} / {1}" + '\n', "" + efk.ToString("f4"), "" + FactorPartialFRP);
                    PresentCalculation.AppendFormat("		    	= {0} " + '\n', "" + efu.ToString("f4"));
                    PresentCalculation.AppendFormat("	Design modulus of elasticity:" + '\n');
                    PresentCalculation.AppendFormat("		E_fd	= E_fk / γ_f" + '\n');
                    PresentCalculation.AppendFormat("		    	= {0} / {1}" + '\n', "" + Efk.ToString("f0"), "" + FactorPartialFRP);
                    PresentCalculation.AppendFormat("		    	= {0} (Mpa)" + '\n', "" + Efd.ToString("f0"));

                }
            }

            /// <summary>
            /// Sets the concrete and steel design strengths, the fixed concrete strain ec and the
            /// creep-reduced concrete modulus Ece. It also sets the modular ratios that Steps 3 to
            /// 5 use to treat the steel and the FRP as equivalent concrete.
            /// </summary>
            private void Step2(bool ContentCalculation = false)
            {
                fcd = fck / FactorPartialConcrete;
                fsd = fyk / FactorPartialSteel;
                // The usable concrete strain is a fixed 0.0035, not an input.
                ec = 0.0035;
                // For example, Ec = 30000 MPa with a creep factor of 2 gives Ece = 10000 MPa. Es =
                // 200000 MPa then gives AlphaSteel = 200000 × 3 / 30000 = 20.
                Ece = Ec / (1 + FactorCreepConcrete);
                // for Steel rebar
                AlphaSteel = Es * (1 + FactorCreepConcrete) / Ec; // α_s = E_s / E_ce = E_s * ( 1 + φ_ef ) / E_c
                // for FRP 
                AlphaFRP = Efd * (1 + FactorCreepConcrete) / Ec; // α_f = E_f / E_ce = E_f * ( 1 + φ_ef ) / E_c

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 2: PRELIMINARY CALCULATIONS:{0}b" + '\n', '\u0008');
                    // for concrete
                    PresentCalculation.AppendFormat("	Concrete material:" + '\n');
                    PresentCalculation.AppendFormat("	+ The material safety factor of concrete:" + '\n');
                    PresentCalculation.AppendFormat("		γ_c	= {0} " + '\n', "" + FactorPartialConcrete.ToString("f2"));
                    PresentCalculation.AppendFormat("	+ The design compression stress in the concrete:" + '\n');
                    PresentCalculation.AppendFormat("		f_cd	= f_ck / γ_c" + '\n');
                    PresentCalculation.AppendFormat("		    	= {0} / {1}" + '\n', "" + fck.ToString("f0"), "" + FactorPartialConcrete);
                    PresentCalculation.AppendFormat("		    	= {0} (Mpa)" + '\n', "" + fcd.ToString("f0"));
                    PresentCalculation.AppendFormat("	+ The maximum usable compression strain in the concrete:" + '\n');
                    PresentCalculation.AppendFormat("		ε_c	= {0} " + '\n', "" + ec.ToString("f4"));
                    // for steel
                    PresentCalculation.AppendFormat("	Steel material:" + '\n');
                    PresentCalculation.AppendFormat("	+ The material safety factor of steel:" + '\n');
                    PresentCalculation.AppendFormat("		γ_s	= {0} " + '\n', "" + FactorPartialSteel.ToString("f2"));
                    PresentCalculation.AppendFormat("	+ The design compression stress in the concrete:" + '\n');
                    PresentCalculation.AppendFormat("		f_sd	= f_yk / γ_s" + '\n');
                    PresentCalculation.AppendFormat("		    	= {0} / {1}" + '\n', "" + fyk.ToString("f0"), "" + FactorPartialSteel);
                    PresentCalculation.AppendFormat("		    	= {0} (Mpa)" + '\n', "" + fsd.ToString("f0"));
                    PresentCalculation.AppendFormat("	" + "The effect of creep in concrete as a result of long-term loading ");
                    PresentCalculation.AppendFormat("can be taken into consideration through a reduced modules of elasticity:" + '\n');
                    PresentCalculation.AppendFormat("		E_ce	= E_c / ( 1 + φ_ef )" + '\n');
                    PresentCalculation.AppendFormat("		    	= {0} / ( 1 + {1} )" + '\n', "" + Ec.ToString("f0"), "" + FactorCreepConcrete);
                    PresentCalculation.AppendFormat("		    	= {0} (Mpa)" + '\n', "" + Ece.ToString("f0"));
                    // for steel rebar
                    PresentCalculation.AppendFormat("		α_s 	= E_s / E_ce" + '\n');
                    PresentCalculation.AppendFormat("		    	= E_s x ( 1 + φ_ef ) / E_c" + '\n');
                    PresentCalculation.AppendFormat("		    	= {0} x ( 1 + {1} ) / {2}" + '\n', "" + Es.ToString("f0"), "" + FactorCreepConcrete, "" + Ec.ToString("f0"));
                    PresentCalculation.AppendFormat("		    	= {0}" + '\n', "" + AlphaSteel.ToString("f0"));
                    // for FRP
                    PresentCalculation.AppendFormat("		α_f 	= E_f / E_ce" + '\n');
                    PresentCalculation.AppendFormat("		    	= E_f x ( 1 + φ_ef ) / E_c" + '\n');
                    PresentCalculation.AppendFormat("		    	= {0} x ( 1 + {1} ) / {2}" + '\n', "" + Efd.ToString("f0"), "" + FactorCreepConcrete, "" + Ec.ToString("f0"));
                    PresentCalculation.AppendFormat("		    	= {0}" + '\n', "" + AlphaFRP.ToString("f0"));

                }

            }

            private bool Step3(bool ContentCalculation = false)
            {
                // The steel areas are weighted by (AlphaSteel − 1) because the concrete they
                // displace is already counted in b × h. y0 is the area-weighted centroid depth of
                // the transformed section.
                double y0 = (b * h * h / 2 + (AlphaSteel - 1) * Ast * dst + (AlphaSteel - 1) * Asc * dsc) / (b * h + (AlphaSteel - 1) * Ast + (AlphaSteel - 1) * Asc);
                //Moment of interia in sic I -1 (mm4)
                double I1 = b * Math.Pow(h, 3) / 12 + b * h * Math.Pow((y0 - h / 2), 2) + (AlphaSteel - 1) * Ast * Math.Pow((dst - y0), 2) + (AlphaSteel - 1) * Asc * Math.Pow((dsc - y0), 2);
                // Mo is multiplied by 10^6 to turn kNm into Nmm, so with lengths in mm the stress
                // comes out in N/mm². h − y0 is the distance from the centroid to the bottom
                // fibre.
                double sigmaCU = Mo * Math.Pow(10, 6) / I1 * (h - y0);
                
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 3: CHECKING ON BEAM CRACKING DUE TO ORIGINAL LOADING:{0}b" + '\n', '\u0008');
                    PresentCalculation.AppendFormat("	" + "The distance to the centre of gravity from the beams upper side, y_o, can be calculated according to:" + '\n');
                    
                    PresentCalculation.AppendFormat("		y_0	= [b x h x h/2 + (α_s - 1) x A_st x d_st + (α_s - 1) x A_sc x d_sc] / [b x h + (α_s - 1) x A_st + (α_s - 1) x A_sc]" + '\n');
                    PresentCalculation.AppendFormat("		   	= [{0} x {1} x {1}/2 + ({2} - 1) x {3} x {4} + ({2} - 1) x {5} x {6}] / [{0} x {1} + ({2} - 1) x {3} + ({2} - 1) x {5}]" + '\n',
                        b, h, AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"));
                    PresentCalculation.AppendFormat("		   	= {0} (mm) = {1} (cm)" + '\n',
                        "" + y0.ToString("f2"),
                         "" + (y0 / 10).ToString("f2"));
                   
                    PresentCalculation.AppendFormat("	" + "Moment of interia in stage I, I_1, can then be calculated:" + '\n');
                    PresentCalculation.AppendFormat("		I_1	= I_c + (α_s - 1) x I_s " + '\n');
                    PresentCalculation.AppendFormat("		   	= (b x h^3) / 12 + b x h x (y_0 - h/2)^2 + (α_s - 1) x A_st x (d_st - y_0)^2 + (α_s - 1) x A_sc x (d_sc - y_0)^2" + '\n');
                    PresentCalculation.AppendFormat("		   	= ({0} x {1}^3) / 12 + {0} x {1} x ({2} - {1}/2)^2 + ({3} - 1) x {4} x ({5} - {2})^2 + ({3} - 1) x {6} x ({7} - {2})^2" + '\n',
                        b, h, y0.ToString("f0"), AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"));
                    PresentCalculation.AppendFormat("		   	= {0} (mm^4) = {1} (cm^4)" + '\n',
                        "" + I1.ToString("E2"),
                         "" + (I1 / Math.Pow(10, 4)).ToString("f0"));

                    PresentCalculation.AppendFormat("	" + "The maximum stress in the beam’s underside can respectively be calculated: M_o (original service load)" + '\n');
                    PresentCalculation.AppendFormat("		σ_cu	= M_o / I_1 x (h - y_o)" + '\n');
                    PresentCalculation.AppendFormat("		    	= {0} * 10^6 / {1} x ({2} - {3})" + '\n',
                        Mo.ToString("f2"), I1.ToString("f0"), h.ToString("f0"), y0.ToString("f0"));
                    PresentCalculation.AppendFormat("		    	= {0} (N/mm^2)" + '\n',
                        "" + sigmaCU.ToString("f2"));
                  
                    // The printed comparison sign and sentence are chosen from sigmaCU and fctm
                    // separately from the decision further down.
                    PresentCalculation.AppendFormat("	" + "Because σ_cu = {0} (Mpa) {2} f_ctm = {1} (Mpa), ", "" + sigmaCU.ToString("f2"), "" + fctm.ToString("f2"), sigmaCU < fctm ? "<" : (sigmaCU == fctm ? "=" : ">"));
                    PresentCalculation.AppendFormat("so {0}" + '\u0008' + 'g' + '\n', sigmaCU <= fctm ? "the concrete cannot assumed being cracked" : "the concrete can assumed being cracked");

                }
                // A stress exactly equal to fctm returns false, so Step4's cracked values are
                // used.
                if (sigmaCU < fctm)
                {
                    I = I1;
                    xo = y0;
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Finds the cracked neutral-axis depth from the balance of first moments, ignoring
            /// concrete in tension, and stores it with the matching moment of inertia in xo and I,
            /// replacing anything set earlier.
            /// </summary>
            private void Step4(bool ContentCalculation = false)
            {
                // FIRST calculate the distance to x = A*x^2 + B*x + C = 0 (mm)
                double a = 0.5 * b; // * x^2
                // The tension steel takes the full AlphaSteel because there is no concrete around
                // it to deduct, while the compression steel takes AlphaSteel − 1.
                double b1 = AlphaSteel * Ast + (AlphaSteel - 1) * Asc;// x
                // With positive areas and depths, c1 is negative, so the discriminant is larger
                // than b1² and the "+" root below is the single positive depth.
                double c1 = -(AlphaSteel * Ast * dst + (AlphaSteel - 1) * Asc * dsc); // all numerics without x
                // For example, a = 150, b1 = 20000 and c1 = −9000000 give x1 = (−20000 +
                // sqrt(4×10^8 + 5.4×10^9)) / 300 ≈ 187 mm.
                double x1 = (-b1 + Math.Sqrt(Math.Pow(b1, 2) - 4 * a * c1)) / (2 * a);
                //then the moment bag IIdx (mm4)
                double I2 = b * Math.Pow(x1, 3) / 3 + (AlphaSteel - 1) * Asc * Math.Pow((x1 - dsc), 2) + AlphaSteel * Ast * Math.Pow((dst - x1), 2);
                // I2 adds the concrete block above the axis (b × x³ / 3 about the axis itself) to
                // the transformed steel terms, each steel area times the square of its distance
                // from the axis.
                xo = x1;
                I = I2;

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 4: CALCULATE THE DISTANCE TO THE NEUTRAL AXIS AND MOMENT OF INERTIA IN PHASE II:{0}b" + '\n', '\u0008');
                    PresentCalculation.AppendFormat("	" + "In this case, the axis of the centre of gravity is determined from an equation for the static moment around the neutral plane." + '\n');
                    PresentCalculation.AppendFormat("	  " + "	1/2 x b x x_o^2 + (α_s - 1) x A_sc x (x_o - d_sc) = α_s x A_st x (d_st - x_o)" + '\n');
                    PresentCalculation.AppendFormat("	" + "⇒" + "	1/2 x b x x_o^2 + (α_s - 1) x A_sc x x_o - (α_s - 1) x A_sc x d_sc = α_s x A_st x d_st - α_s x A_st x x_o" + '\n');
                    PresentCalculation.AppendFormat("	" + "⇒" + "	1/2 x b x x_o^2 + [(α_s - 1) x A_sc + α_s x A_st] x x_o - [(α_s - 1) x A_sc x d_sc + α_s x A_st x d_st] = 0" + '\n');

                    PresentCalculation.AppendFormat("	  " + "	With:" + "	A	= 1/2 x b" + '\n');
                    PresentCalculation.AppendFormat("	  " + "	     " + "	 " + "	= 1/2 x {0}" + '\n', "" + b);
                    PresentCalculation.AppendFormat("	  " + "	     " + "	 " + "	= {0}" + '\n', "" + a.ToString("f0"));
                    PresentCalculation.AppendFormat("	  " + "	     " + "	B	= (α_s - 1) x A_sc + α_s x A_st" + '\n');
                    PresentCalculation.AppendFormat("	  " + "	     " + "	 " + "	= ({0} - 1) x {1} + {0} x {2}" + '\n', "" + AlphaSteel.ToString("f0"), "" + Asc.ToString("f0"), "" + Ast.ToString("f0"));
                    PresentCalculation.AppendFormat("	  " + "	     " + "	 " + "	= {0}" + '\n', "" + b1.ToString("f0"));
                    PresentCalculation.AppendFormat("	  " + "	     " + "	C	= -[(α_s - 1) x A_sc x d_sc + α_s x A_st x d_st]" + '\n');
                    PresentCalculation.AppendFormat("	  " + "	     " + "	 " + "	= -[({0} - 1) x {1} x {2} + {0} x {3} x {4}]" + '\n',
                        AlphaSteel.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("	  " + "	     " + "	 " + "	= {0}" + '\n', "" + c1.ToString("f0"));
                    PresentCalculation.AppendFormat("		" + "⇒" + "     " + "	x_o	= [-B + sqrt(B^2 - 4 x A x C)] / (2 x A)" + '\n');
                    PresentCalculation.AppendFormat("		" + "       " + "	   	= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})" + '\n',
                         "" + a.ToString("f0"), "" + b1.ToString("f0"), "" + c1.ToString("f0"));
                    PresentCalculation.AppendFormat("		" + "       " + "	   	= {0} (mm)" + '\n', "" + x1.ToString("f0"));

                    PresentCalculation.AppendFormat("	" + "The moment of inertia in phase II can be calculated according to:" + '\n');
                    PresentCalculation.AppendFormat("		I_2	= I_c + (α_s - 1) x I_sc + α_s x I_st" + '\n');
                    PresentCalculation.AppendFormat("		   	= (b x x_o^3) / 3 + (α_s - 1) x A_sc x (x_o - d_sc)^2 + α_s x A_st x (d_st - x_o)^2" + '\n');
                    PresentCalculation.AppendFormat("		   	= ({0} x {1}^3) / 3 + ({2} - 1) x {3} x ({1} - {4})^2 + {2} x {5} x ({6} - {1})^2" + '\n',
                        b, x1.ToString("f0"), AlphaSteel.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("		   	= {0} (mm^4) = {1} (cm^4)" + '\n',
                        "" + I2.ToString("E2"),
                         "" + (I2 / Math.Pow(10, 4)).ToString("f0"));
                }
            }

            #endregion

            private void Step5(bool ContentCalculation = false)
            {
                //strain level in the extreme fibers due to loading level as the time of installtion
                eo = Mdl * Math.Pow(10, 6) * xo / (Ece * I) * (h - xo) / xo;
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 5: INITIAL STRAINS AT EXTREME FIBRES:{0}b" + '\n', '\u0008');
                    PresentCalculation.AppendFormat("	" + "The existing state of strain is calculated assuming the only loads acting on the beam at the time of the FRP installation are M_DL" + '\n');
                    PresentCalculation.AppendFormat("		ε_o	= ε_co x (h - x) / x" + '\n');
                    PresentCalculation.AppendFormat("		   	= (M_DL x x) / (E_ce x I) x [(h - x) / x]" + '\n');
                    PresentCalculation.AppendFormat("		   	= ({0} x 10^6 x {1}) / ({2} x {3}) x [({4} - {1}) / {1}]" + '\n',
                        Mdl.ToString("f2"), xo.ToString("f0"), Ece.ToString("f0"), I.ToString("E2"), h);
                    PresentCalculation.AppendFormat("		   	= {0}" + '\n', "" + eo.ToString("f4"));
                }
            }
            /// <summary>
            /// Sets the laminate area Af from the fixed width wf and the given thickness. The
            /// parameter tf hides the field of the same name, so the caller chooses between the
            /// trial value and the user's value.
            /// </summary>
            private void Step6(double tf, bool ContentCalculation = false)
            {
                Af = wf * tf;
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 6: PROPERTIES OF THE EXTERNALLY BONDED FRP REINFORCEMENT:{0}b" + '\n', '\u0008');
                    PresentCalculation.AppendFormat("	" + "- Width of FRP laminate:" + '\n');
                    PresentCalculation.AppendFormat("		w_f	= {0} (mm)" + '\n', "" + wf.ToString("f0"));
                    PresentCalculation.AppendFormat("	" + "- Thickness of FRP laminate:" + '\n');
                    PresentCalculation.AppendFormat("		t_f	= {0} (mm)" + '\n', "" + tf.ToString("f2"));
                    PresentCalculation.AppendFormat("	" + "- Area of FRP laminate:" + '\n');
                    PresentCalculation.AppendFormat("		A_f	= w_f x t_f" + '\n');
                    PresentCalculation.AppendFormat("		   	= {0} x {1}" + '\n', "" + wf.ToString("f0"), "" + tf.ToString("f2"));
                    PresentCalculation.AppendFormat("		   	= {0}" + '\n', "" + Af.ToString("f0"));
                }
            }

            /// <summary>
            /// Computes the debonding strain efd for the given thickness and caps it at 0.008 and
            /// at 0.9 × efu to give the effective FRP strain efe. A thicker laminate lowers efd,
            /// since tf sits under the square root in the denominator.
            /// </summary>
            private void Step7(double tf, bool ContentCalculation = false)
            {
                // The factor 1 plays the role of n in the printed formula. For example, fcd = 20,
                // Efd = 160000 and tf = 1.2 give 0.41 × sqrt(20 / 192000) ≈ 0.0042, while tf = 0.5
                // gives about 0.0065.
                efd = 0.41 * Math.Sqrt(fcd / (1 * Efd * tf));
                double temp = Math.Min(efd, 0.008);
                // Continuing with efu = 0.012, the cap 0.9 × efu is 0.0108, so efe stays 0.0042
                // and debonding governs.
                efe = Math.Min(temp, 0.9 * efu);
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 7: DETERMINE THE DESIGN STRAIN OF THE FRP SYSTEM:{0}b" + '\n', '\u0008');
                    PresentCalculation.AppendFormat("	" + "The design strain of FRP accounting for debonding failure mode ε_fd is calculated using (Eq.10-2 from 440.2R-08)" + '\n');
                    PresentCalculation.AppendFormat("		ε_fd  	= 0.41 x sqrt[f_c / (n x t_f x E_f)]" + '\n');
                    PresentCalculation.AppendFormat("		      	= 0.41 x sqrt[{0} / (1 x {1} x {2})]" + '\n', "" + fcd.ToString("f2"), tf, "" + Efd.ToString("f0"));
                    PresentCalculation.AppendFormat("		      	= {0} {1} 0.008" + '\n', "" + efd.ToString("f4"), efd < 0.008 ? "<" : (efd == 0.008 ? "=" : ">"));
                    PresentCalculation.AppendFormat("	" + "⇒" + "	ε_fd	= {0}" + '\n', "" + temp.ToString("f4"));
                    PresentCalculation.AppendFormat("	" + "Because, " + "ε_fd = {0} {2} ε_fu = {1}" + '\n', "" + efd.ToString("f4"), "" + efu.ToString("f4"), temp < efu ? "<" : (efd == efu ? "=" : ">"));
                    // The printed verdict says debonding controls when the 0.008-capped strain
                    // does not exceed efu, and rupture controls otherwise.
                    PresentCalculation.AppendFormat("	" + "So, " + "ε_f = {0} {1}" + '\n', "" + efe.ToString("f4"),
                                temp <= efu ? "debonding controls the design of the FRP systems" + '\u0008' + 'g' : "the rupture strain controls the design of the FRP systems" +
                                '\u0008' + 'g');
                }
            }
        }

    }



}

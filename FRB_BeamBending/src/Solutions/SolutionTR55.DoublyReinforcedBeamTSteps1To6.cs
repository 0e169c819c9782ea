/*
 * Runs the flexural strengthening calculation for a doubly reinforced T-beam with externally
 * bonded FRP laminate. It either evaluates a given laminate thickness or searches for the smallest
 * thickness that passes. Calculation drives the numbered steps in a fixed order: design material
 * values, then the uncracked or cracked section under the original moment, then the initial
 * strain, then the FRP area and the case-dependent checks. The steps share fields of the case
 * object (xo, I, Ece, AlphaSteel, Af and others), so each later step relies on the earlier ones
 * having run. Steps print their working to PresentCalculation only when passed true, while
 * outcomes go to PresentWarning and CheckWarning.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media.Media3D;
using DataReinforcedConcrete;
using FRP_Beam;

namespace FRB_BeamBending.Solutions
{
    public partial class SolutionTR55 : BaseSolution
    {
        private partial class CaseDoublyReinforcedBeamT : BaseCaseCalculationTR55
        {

            /// <summary>
            /// Step4 runs only when Step3 finds the section cracked under Mo. When CalMinThickFRP
            /// is false, the field tf is evaluated once with all working printed, and Step15 closes
            /// the run. Otherwise the thickness search runs without printing. It ends either in
            /// CheckFRPChosen or in a failure message with CheckWarning set to false.
            /// </summary>
            protected override void Calculation(bool CalMinThickFRP = false)
            {
                // Step1 and Step2 must come first, because later steps read Efd, AlphaSteel, Ece
                // and the design strengths they set.
                Step1(true);
                Step2(true);

                if (!Step3(true))
                    Step4(true);

                Step5(true);

                if (CalMinThickFRP)
                {
                    // The trial thickness is derived from the counter i instead of being added to
                    // each pass, so rounding error does not build up across iterations.
                    int i = 0;
                    // The loop has no bound of its own. Every path through the body either breaks
                    // or increments i, and the t >= 5 checks end it once the trial thickness
                    // reaches 5 mm.
                    while (true)
                    {
                        // Thicknesses are in millimetres. For example, i = 0 gives t = 0.50 mm and
                        // i = 10 gives t = 1.00 mm.
                        double t = 0.5 + i * 0.05;
                        // The trial thickness is passed as an argument, so the field tf keeps the
                        // user's chosen value for CheckFRPChosen. Without printing, this call only
                        // updates Af.
                        Step6(t);
                        // Nothing is printed during the search. Only the final outcome reaches
                        // PresentWarning.
                        Step7(t);

                        //The initial state of strains in the concrete or steel
                        if (Step8())
                        {
                            //The initial state of strain in the concrete or steel
                            if (Step9())
                            {
                                //case I
                                if (Step13I())
                                {
                                    //Check the strengthened section on the ultimate limit state for flexure 
                                    if (Step14())
                                    {
                                        // The success message reports the trial thickness t, not
                                        // the field tf.
                                        PresentWarning.AppendFormat("With FRP laminate width:\n\tw_f = {0} (mm)\bb\n", wf.ToString("f0"));
                                        PresentWarning.AppendFormat("Minimum of FRP laminate thickness:\n\tt_fm = {0} (mm)\bb\n", t.ToString("f2"));
                                        //Check FRP thickness approprited with requirement of U.L.S
                                        CheckFRPChosen();
                                        // Breaking at the first passing thickness makes t the
                                        // smallest passing value reached, since t only grows
                                        // between iterations.
                                        break;
                                    }
                                    else
                                    {
                                        // When Step14 fails below 5 mm, the search moves on to a
                                        // thicker trial. At 5 mm or more, it gives up with the
                                        // steel-stress message.
                                        if (t < 5)
                                            i++;
                                        else
                                        {
                                            PresentWarning.Append("The stress level in the reinforcing steel is not within the recommended limit.\br\n");
                                            PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength.\br");
                                            // A false CheckWarning marks the search as failed, and
                                            // CheckFRPChosen is not called on this path.
                                            CheckWarning = false;
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                //case II
                                Step10();
                                // As in case I, when Step13II returns false the loop falls through
                                // to the bottom check and then retries with a thicker laminate.
                                if (Step13II())
                                {
                                    //Check the strengthened section on the ultimate limit state for flexure 
                                    if (Step14())
                                    {
                                        PresentWarning.AppendFormat("With FRP laminate width:\n\tw_f = {0} (mm)\bb\n", wf.ToString("f0"));
                                        PresentWarning.AppendFormat("Minimum of FRP laminate thickness:\n\tt_fm = {0} (mm)\bb\n", t.ToString("f2"));
                                        //Check FRP thickness approprited with requirement of U.L.S
                                        CheckFRPChosen();
                                        break;
                                    }
                                    else
                                    {
                                        if (t < 5)
                                            i++;
                                        else
                                        {
                                            PresentWarning.Append("The stress level in the reinforcing steel is not within the recommended limit.\br\n");
                                            PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength.\br");
                                            CheckWarning = false;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        //The initial state of strains in the concrete or steel
                        else
                        {
                            if (Step11())
                            {
                                //case III
                                if (Step13III())
                                {
                                    //Check the strengthened section on the ultimate limit state for flexure 
                                    if (Step14())
                                    {
                                        PresentWarning.AppendFormat("With FRP laminate width:\n\tw_f = {0} (mm)\bb\n", wf.ToString("f0"));
                                        PresentWarning.AppendFormat("Minimum of FRP laminate thickness:\n\tt_fm = {0} (mm)\bb\n", t.ToString("f2"));
                                        //Check FRP thickness approprited with requirement of U.L.S
                                        CheckFRPChosen();
                                        break;
                                    }
                                    else
                                    {
                                        if (t < 5)
                                            i++;
                                        else
                                        {
                                            PresentWarning.Append("The stress level in the reinforcing steel is not within the recommended limit.\br\n");
                                            PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength.\br");
                                            CheckWarning = false;
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    // This ends the search immediately, even at the first
                                    // thickness of 0.50 mm, because the branch neither advances i
                                    // nor reaches the bottom check.
                                    PresentWarning.Append("The stress level in concrete is not within the recommended limit.\br\n");
                                    PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength.\br");
                                    CheckWarning = false;
                                    break;

                                }
                            }
                            else
                            {
                                //case IV
                                Step12();
                                // Step12 runs before Step13IV in case IV, just as Step10 runs
                                // before Step13II in case II.
                                if (Step13IV())
                                {
                                    //Check the strengthened section on the ultimate limit state for flexure 
                                    if (Step14())
                                    {
                                        // The success output here matches the other three cases.
                                        PresentWarning.AppendFormat("With FRP laminate width:\n\tw_f = {0} (mm)\bb\n", wf.ToString("f0"));
                                        PresentWarning.AppendFormat("Minimum of FRP laminate thickness:\n\tt_fm = {0} (mm)\bb\n", t.ToString("f2"));
                                        //Check FRP thickness approprited with requirement of U.L.S
                                        CheckFRPChosen();
                                        break;
                                    }
                                    else
                                    {
                                        if (t < 5)
                                            i++;
                                        else
                                        {
                                            PresentWarning.Append("The stress level in the reinforcing steel is not within the recommended limit.\br\n");
                                            PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength.\br");
                                            CheckWarning = false;
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    // Here, as in case III, a failed Step13 check stops the search
                                    // without trying thicker laminates.
                                    PresentWarning.Append("The stress level in concrete is not within the recommended limit.\br\n");
                                    PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength.\br");
                                    CheckWarning = false;
                                    break;
                                }
                            }
                        }
                        // Reached when Step14 failed with t below 5, or when Step13I or Step13II
                        // returned false. In those cases the next thickness is tried, up to 5 mm.
                        if (t >= 5)
                        {
                            // With t at or above 5 mm, this point is reached only after Step13I or
                            // Step13II returned false. Every other failing path at that thickness
                            // has already broken out of the loop.
                            PresentWarning.Append("The stress level in concrete is not within the recommended limit.\br\n");
                            PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength.\br");
                            CheckWarning = false;
                            break;
                        }
                        // Taken whenever no branch above broke out, so the next pass tries a
                        // thicker laminate.
                        i++;
                    }
                }
                else
                {
                    // The user's thickness in the field tf is evaluated once with every step's
                    // working printed. This path runs no search and does not call CheckFRPChosen.
                    Step6(tf, true);
                    Step7(tf, true);

                    //The initial state of strains in the concrete or steel
                    if (Step8(true))
                    {
                        //The initial state of strain in the concrete or steel
                        if (Step9(true))
                        {
                            //case I
                            Step13I(true);
                        }
                        else
                        {
                            //case II
                            Step10(true);
                            // Case II prints Step10's working before the case-II strength check,
                            // mirroring the search path.
                            Step13II(true);
                        }
                    }
                    //The initial state of strains in the concrete or steel
                    else
                    {
                        // The same case selection as in the search, but with printing enabled.
                        if (Step11(true))
                        {
                            //case III
                            Step13III(true);
                        }
                        else
                        {
                            //case IV
                            Step12(true);
                            Step13IV(true);
                        }
                    }
                    //Check the strengthened section on the ultimate limit state for flexure 
                    Step14(true);
                    // Step15 runs only on this path, after Step14, and never during the thickness
                    // search.
                    Step15(true);
                }
               
            }

            /// <summary>
            /// Re-evaluates the section with the field tf, the user's chosen thickness, and reports
            /// whether it meets the required moment. Af and the case results still hold values from
            /// the last trial thickness, so the whole case selection is repeated silently for tf
            /// before Mrd is compared.
            /// </summary>
            private void CheckFRPChosen()
            {
                //t with satisfaction
                Step6(tf);
                // Step6 recomputes Af from the field tf, replacing the area left by the last
                // search trial.
                Step7(tf);

                //The initial state of strains in the concrete or steel
                if (Step8())
                {
                    //The initial state of strain in the concrete or steel
                    if (Step9())
                    {
                        //case I
                        Step13I();
                    }
                    else
                    {
                        //case II
                        Step10();
                        // The case paths match the search exactly, so the Mrd used below comes
                        // from the same case as in the search.
                        Step13II();
                    }
                }
                //The initial state of strains in the concrete or steel
                else
                {
                    // The branch condition is re-evaluated for tf, so the case chosen may differ
                    // from the one that ended the search.
                    if (Step11())
                    {
                        //case III
                        Step13III();
                    }
                    else
                    {
                        //case IV
                        Step12();
                        // Case IV again needs Step12 before its strength check.
                        Step13IV();
                    }
                }

                // Because of short-circuiting, Step14 runs here only when Mrd already reaches Mrq.
                // Otherwise it is evaluated in the else branch to decide which message applies.
                if (Mrd >= Mrq && Step14())
                {
                    // Output here ends with the \bg marker, while the shortfall messages below end
                    // with \br.
                    PresentWarning.AppendFormat("With, t_f = {0} (mm) :\bg\n", tf.ToString("f2"));
                    // The sign can only be > or =, because this branch guarantees Mrd >= Mrq. With
                    // two decimals, Mrd = 120.004 and Mrq = 120.000 would print as 120.00 >
                    // 120.00.
                    PresentWarning.AppendFormat("M_rd = {0} (kNm) {2} M_rq = {1} (kNm)\bg\n", Mrd.ToString("f2"), Mrq.ToString("f2"), (Mrd > Mrq ? ">" : "="));
                    PresentWarning.AppendFormat("The strengthened section is capable of sustaining the new required moment strength." + "\bg");
                }
                else
                {
                    // Reaching this branch with Step14 true implies Mrd < Mrq. That is why the
                    // message prints < without testing it.
                    if (Step14())
                    {
                        PresentWarning.AppendFormat("With, t_f = {0} (mm) :\br\n", tf.ToString("f2"));
                        PresentWarning.AppendFormat("M_rd = {0} (kNm) < M_rq = {1} (kNm)\br\n", Mrd.ToString("f2"), Mrq.ToString("f2"));
                        PresentWarning.AppendFormat("The strengthened section is not capable of sustaining the new required moment strength." + "\br");
                    }
                    else
                    {
                        //warning with condition
                        PresentWarning.Append("The stress level in the reinforcing steel is not within the recommended limit.\br\n");
                    }
                }
                // CheckWarning becomes true whichever message was written, marking that the chosen
                // thickness was evaluated.
                CheckWarning = true;
            }

            #region Step 1

            /// <summary>
            /// Derives design FRP values from characteristic ones. The strain is divided by the FRP
            /// partial factor and the modulus by a fixed 1.1. For example, E_fk = 165000 MPa gives
            /// E_fd = 150000 MPa, and ε_fk = 0.017 with γ_f = 1.25 gives ε_fd = 0.0136. Step2 uses
            /// Efd for AlphaFRP, so Step1 has to run first.
            /// </summary>
            private void Step1(bool ContentCalculation = false)
            {
                efu = efk / FactorPartialFRP;
                // The modulus factor is a fixed local value, unlike FactorPartialFRP, and is
                // printed through ToString() in the working.
                double factorPartialYmE = 1.1;
                Efd = Efk / factorPartialYmE;

                // Printing is separate from computing, so a call with false still updates efu and
                // Efd for later steps.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("STEP 1: CALCULATE THE FRP SYSTEM DESIGN MATERIAL PROPERTIES:\bb\n");
                    PresentCalculation.AppendFormat("\tDesign ultimate strain (elongation):\n");
                    PresentCalculation.AppendFormat("\t\tε_fd\t= ε_fk / γ_f\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / {1}\n", efk.ToString("f4"), FactorPartialFRP.ToString());
                    PresentCalculation.AppendFormat("\t\t    \t= {0} \n", efu.ToString("f4"));
                    PresentCalculation.AppendFormat("\tDesign modulus of elasticity:\n");
                    PresentCalculation.AppendFormat("\t\tE_fd\t= E_fk / γ_mE\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / {1}\n", Efk.ToString("f0"), factorPartialYmE.ToString());
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Mpa)\n", Efd.ToString("f0"));
                }
            }
            #endregion

            #region Step 2
            /// <summary>
            /// Computes the design strengths and the creep-reduced modular ratios used by every
            /// later section calculation. Dividing by 1 + φ_ef lowers the concrete modulus and so
            /// raises both ratios. For example, Ec = 30000, φ_ef = 2 and Es = 200000 give Ece =
            /// 10000 and α_s = 20, and Efd = 150000 gives α_f = 15.
            /// </summary>
            private void Step2(bool ContentCalculation = false)
            {
                fcd = fck / FactorPartialConcrete;
                fsd = fyk / FactorPartialSteel;

                // The usable concrete compression strain is a constant here and does not depend on
                // fck.
                ec = 0.0035;

                Ece = Ec / (1 + FactorCreepConcrete);
                // Writing the ratios as E x (1 + φ) / Ec equals E / Ece without reading the Ece
                // field just set.
                AlphaSteel = (Es * (1 + FactorCreepConcrete) / Ec);
                AlphaFRP = (Efd * (1 + FactorCreepConcrete) / Ec);

                // The printed working repeats the formulas with the input values substituted,
                // using the same fields computed above.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 2: PRELIMINARY CALCULATIONS:\bb\n");

                    PresentCalculation.AppendFormat("\tConcrete material:\n");
                    //  material safety factor
                    PresentCalculation.AppendFormat("\t+ The material safety factor of concrete:\n");
                    PresentCalculation.AppendFormat("\t\tγ_c\t= {0} \n", FactorPartialConcrete.ToString("f2"));

                    //  compression stress in the concrete;
                    PresentCalculation.AppendFormat("\t+ The design compression stress in the concrete:\n");
                    PresentCalculation.AppendFormat("\t\tf_cd\t= f_ck / γ_c\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / {1}\n", fck.ToString("f0"), FactorPartialConcrete.ToString());
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Mpa)\n", fcd.ToString("f0"));

                    //  compression strain in the concrete;
                    PresentCalculation.AppendFormat("\t+ The maximum usable compression strain in the concrete:\n");
                    PresentCalculation.AppendFormat("\t\tε_cd\t= {0} \n", ece.ToString("f4"));


                    PresentCalculation.AppendFormat("\tSteel material:\n");
                    //  material safety factor
                    PresentCalculation.AppendFormat("\t+ The material safety factor of steel:\n");
                    PresentCalculation.AppendFormat("\t\tγ_s\t= {0} \n", FactorPartialSteel.ToString("f2"));

                    //  compression stress in the steel
                    PresentCalculation.AppendFormat("\t+ The design compression stress in the concrete:\n");
                    PresentCalculation.AppendFormat("\t\tf_sd\t= f_yk / γ_s\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / {1}\n", fyk.ToString("f0"), FactorPartialSteel.ToString());
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Mpa)\n", fsd.ToString("f0"));


                    PresentCalculation.AppendFormat("\tThe effect of creep in concrete as a result of long-term loading ");
                    PresentCalculation.AppendFormat("can be taken into consideration through a reduced modules of elasticity:\n");
                    //  creep in concrete
                    PresentCalculation.AppendFormat("\t\tE_ce\t= E_c / ( 1 + φ_ef )\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / ( 1 + {1} )\n", Ec.ToString("f0"), FactorCreepConcrete.ToString());
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Mpa)\n", Ece.ToString("f2"));

                    PresentCalculation.AppendFormat("\t\tα_s \t= E_s / E_ce\n");
                    PresentCalculation.AppendFormat("\t\t    \t= E_s x ( 1 + φ_ef ) / E_c\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x ( 1 + {1} ) / {2}\n", Es.ToString("f0"), FactorCreepConcrete.ToString(), Ec.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", AlphaSteel.ToString("f0"));

                    PresentCalculation.AppendFormat("\t\tα_f \t= E_f / E_ce\n");
                    PresentCalculation.AppendFormat("\t\t    \t= E_f x ( 1 + φ_ef ) / E_c\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x ( 1 + {1} ) / {2}\n", Efd.ToString("f0"), FactorCreepConcrete.ToString(), Ec.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", AlphaFRP.ToString("f0"));

                }
            }
            #endregion

            #region Step 3
            /// <summary>
            /// Treats the T-section as uncracked: concrete flange and web, plus steel transformed
            /// with (α_s − 1), where the minus one removes the concrete the bars displace. It finds
            /// the centroid depth from the top, the second moment of area by the parallel-axis
            /// rule, and the bottom-fibre tension under Mo. It returns true only when that stress
            /// stays below fctm.
            /// </summary>
            private bool Step3(bool ContentCalculation = false)
            {
                // The centroid depth is the sum of area x centroid depth over the sum of areas.
                // The flange is centred at hf/2, the web at hf + hw/2 (hw is measured below the
                // flange), and the bars at dst and dsc.
                double Xo = ((bf * hf * hf / 2) + (b * hw * (hf + hw / 2)) + ((AlphaSteel - 1) * Ast * dst) + ((AlphaSteel - 1) * Asc * dsc)) / (bf * hf + b * hw + (AlphaSteel - 1) * Ast + (AlphaSteel - 1) * Asc);
                // Each concrete part contributes its own-axis inertia plus area times squared
                // distance to Xo. The bars contribute only the transfer term.
                double moment_of_inetia = (bf * Math.Pow(hf, 3) / 12) + (bf * hf * Math.Pow(Xo - (hf / 2), 2)) + (b * Math.Pow(hw, 3) / 12) + (b * hw * Math.Pow((Xo - hf - (hw / 2)), 2)) + (AlphaSteel - 1) * Ast * Math.Pow((dst - Xo), 2) + (AlphaSteel - 1) * Asc * Math.Pow((dsc - Xo), 2);
                // Mo in kNm times 10^6 gives N·mm, so with mm dimensions the stress is in N/mm².
                // It evaluates left to right as (Mo·10^6 / I)·(h − Xo). For example, Mo = 50, I =
                // 5·10^9 mm⁴ and h − Xo = 300 mm give 3.0 N/mm².
                double fo = Mo * Math.Pow(10, 6) / moment_of_inetia * (h - Xo);

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 3: CHECKING ON BEAM CRACKING DUE TO ORIGINAL LOADING:\bb\n");

                    PresentCalculation.AppendFormat("\tThe distance to the centre of gravity from the beams upper side, y_o, can be calculated according to:\n");
                    PresentCalculation.AppendFormat("\t\ty_o\t= [b_f x h_f x h_f/2 + b_w x h_w x (h_f + h_w/2) + (α_s - 1) x A_st x d_st + (α_s - 1) x A_sc x d_sc]\n");
                    PresentCalculation.AppendFormat("\t\t   \t/ [b_f x h_f + b_w x h_w + (α_s - 1) x A_st + (α_s - 1) x A_sc]\n");
                    PresentCalculation.AppendFormat("\t\t   \t= ({0} x {1} x {1}/2 + {2} x {3} x ({1} + {3}/2) + ({4} - 1) x {5} x {6} + ({4} - 1) x {7} x {8})\n", bf, hf, b, hw, AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t   \t/ [{0} x {1} + {2} x {3} + ({4} - 1) x {5} + ({4} - 1) x {7}]\n", bf, hf, b, hw, AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t   \t= {0} (mm) = {1} (cm)\n", Xo.ToString("f2"), (Xo / 10).ToString("f2"));

                    PresentCalculation.AppendFormat("\tMoment of interia in stage I, I_1, can then be calculated:\n");
                    PresentCalculation.AppendFormat("\t\tI_1\t= I_c + (α_s - 1) x I_s \n");
                    PresentCalculation.AppendFormat("\t\t   \t= (b_f x h_f^3) / 12 + b_f x h_f x (y_o - h_f/2)^2 + (b_w x h_w^3) / 12 + b_w x h_w x (y_o - h_f - h_w/2)^2\n");
                    PresentCalculation.AppendFormat("\t\t   \t+ (α_s - 1) x A_st x (d_st - y_o)^2 + (α_s - 1) x A_sc x (d_sc - y_o)^2\n");
                    PresentCalculation.AppendFormat("\t\t   \t= ({0} x {1}^3) / 12 + {0} x {1} x ({2} - {1}/2)^2 + ({3} x {4}^3) / 12 + {3} x {4} x ({2} - {1} - {4}/2)^2\n", bf, hf, Xo.ToString("f0"), b, hw, AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t   \t+ ({5} - 1) x {6} x ({7} - {2})^2 + ({5} - 1) x {8} x ({9} - {2})^2\n", bf, hf, Xo.ToString("f0"), b, hw, AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t   \t= {0} (mm^4) = {1} (cm^4)\n", moment_of_inetia.ToString("E2"), (moment_of_inetia / Math.Pow(10, 4)).ToString("f0"));

                    PresentCalculation.AppendFormat("\tThe maximum stress in the beam’s underside can respectively be calculated: M_o (original service load)\n");
                    PresentCalculation.AppendFormat("\t\tσ_cu\t= M_o / I_1 x (h - y_o)\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} * 10^6 / {1} x ({2} - {3})\n", Mo.ToString("f2"), moment_of_inetia.ToString("f0"), h.ToString("f0"), Xo.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (N/mm^2)\n", fo.ToString("f2"));

                    // The comparison sign is chosen separately for <, = and >, so the line shows
                    // the actual relation between the two rounded-off inputs.
                    PresentCalculation.AppendFormat("\tBecause σ_cu = {0} (Mpa) {2} f_ctm = {1} (Mpa), ", fo.ToString("f2"), fctm.ToString("f2"), (fo < fctm ? "<" : (fo == fctm ? "=" : ">")));
                    PresentCalculation.AppendFormat("so {0}" + "\bg\n", fo <= fctm ? "the concrete cannot assumed being cracked" : "the concrete can assumed being cracked");

                }

                // A stress equal to fctm counts as cracked here, which sends the caller on to
                // Step4.
                if (fo < fctm)
                {
                    I = moment_of_inetia;
                    xo = Xo;
                    return true;
                }
                else
                    return false;
            }
            #endregion

            #region Step 4
            /// <summary>
            /// Finds the cracked-section neutral axis by equating the first moments about the axis
            /// of the compression zone and the transformed tension steel, solved as a quadratic. It
            /// first assumes the axis lies in the flange; if that root is deeper than hf, it redoes
            /// the balance with the whole flange plus the web below it. Tension concrete is
            /// ignored, so tension steel uses α_s and compression steel α_s − 1.
            /// </summary>
            private void Step4(bool ContentCalculation = false)
            {
                //Assuming that the neutral axis depth in the flange
                double A = bf;
                // B and C come from doubling the first-moment balance, so the x² coefficient
                // becomes bf instead of bf/2.
                double B = 2 * (AlphaSteel * Ast + (AlphaSteel - 1) * Asc);
                double C = -2 * (AlphaSteel * Ast * dst + (AlphaSteel - 1) * Asc * dsc);

                // The + root is taken. With positive areas and depths and α_s ≥ 1, C is negative,
                // so the discriminant exceeds B² and the root is positive. For example, A = 1000,
                // B = 40000 and C = −2·10^7 give x ≈ (−40000 + 285657) / 2000 ≈ 122.8 mm, which is
                // deeper than an hf of 100 mm and so leads to the web case.
                double xo = (-B + Math.Sqrt(Math.Pow(B, 2) - (4 * A * C))) / (2 * A);
                // These locals share names with the fields xo and I, so results are copied out
                // through this.xo and this.I.
                double moment_of_intertia = 0;

                double An = 0;
                double Bn = 0;
                double Cn = 0;
                double xon = 0;
                double moment_of_intertian = 0;
                // A root equal to hf keeps the flange solution, since the compression zone is
                // still a rectangle of width bf.
                if (xo <= hf)
                {
                    // Flange case: bf·x³/3 is the compression rectangle about the neutral axis,
                    // and the steel terms use the same ratios as the quadratic.
                    moment_of_intertia = (bf * Math.Pow(xo, 3) / 3) + ((AlphaSteel - 1) * Asc * Math.Pow(xo - dsc, 2)) + (AlphaSteel * Ast * Math.Pow(dst - xo, 2));
                    this.xo = xo;
                    this.I = moment_of_intertia;
                }
                else
                {
                    //Assuming uncracked concrete exists in the flange and web
                    An = b;
                    // Web case: the flange overhang (bf − b)·hf enters the linear term, and its
                    // first moment enters C as (bf − b)·hf².
                    Bn = 2 * (bf * hf - b * hf + AlphaSteel * Ast + (AlphaSteel - 1) * Asc);
                    Cn = -(bf * hf * hf - b * hf * hf + 2 * AlphaSteel * Ast * dst + 2 * (AlphaSteel - 1) * Asc * dsc);

                    xon = (-Bn + Math.Sqrt(Bn * Bn - (4 * An * Cn))) / (2 * An);
                    // This sums the flange about its own mid-depth plus transfer, the web part
                    // below the flange as a rectangle about the axis, and the two steel terms.
                    moment_of_intertian = bf * Math.Pow(hf, 3) / 12 + bf * hf * Math.Pow(xon - (hf / 2), 2) + b * Math.Pow(xon - hf, 3) / 3 + (AlphaSteel - 1) * Asc * Math.Pow(xon - dsc, 2) + AlphaSteel * Ast * Math.Pow(dst - xon, 2);
                    this.xo = xon;
                    this.I = moment_of_intertian;
                }

                // The printed working shows the flange root first even when the web root is the
                // one stored.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 4: CALCULATE THE DISTANCE TO THE NEUTRAL AXIS AND MOMENT OF INERTIA IN PHASE II:\bb\n");
                    PresentCalculation.AppendFormat("\tIn this case, the axis of the centre of gravity is determined from an equation for the static moment around the neutral plane.\n");
                    PresentCalculation.AppendFormat("\tWith the assumption that the neutral axis is in the flange the level arm x can then be calculated:\n");
                    PresentCalculation.AppendFormat("\t  \t1/2 x b_f x x_o^2 + (α_s - 1) x A_sc x (x_o - d_sc) = α_s x A_st x (d_st - x_o)\n");
                    PresentCalculation.AppendFormat("\t⇒\t1/2 x b_f x x_o^2 + (α_s - 1) x A_sc x x_o - (α_s - 1) x A_sc x d_sc = α_s x A_st x d_st - α_s x A_st x x_o\n");
                    PresentCalculation.AppendFormat("\t⇒\tb_f x x_o^2 + 2 x [(α_s - 1) x A_sc + α_s x A_st] x x_o - 2 x [(α_s - 1) x A_sc x d_sc + α_s x A_st x d_st] = 0\n");
                    PresentCalculation.AppendFormat("\t  \tWith:\tA\t= b_f\n");
                    PresentCalculation.AppendFormat("\t  \t     \t \t= {0}\n", A);
                    PresentCalculation.AppendFormat("\t  \t     \tB\t= 2 x [(α_s - 1) x A_sc + α_s x A_st]\n");
                    PresentCalculation.AppendFormat("\t  \t     \t \t= 2 x [({0} - 1) x {1} + {0} x {2}]\n", AlphaSteel.ToString("f0"), Asc.ToString("f0"), Ast.ToString("f0"));
                    PresentCalculation.AppendFormat("\t  \t     \t \t= {0}\n", B.ToString("f0"));
                    PresentCalculation.AppendFormat("\t  \t     \tC\t= -2 x [(α_s - 1) x A_sc x d_sc + α_s x A_st x d_st]\n");
                    PresentCalculation.AppendFormat("\t  \t     \t \t= -2 x [({0} - 1) x {1} x {2} + {0} x {3} x {4}]\n", AlphaSteel.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t  \t     \t \t= {0}\n", C.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t⇒     \tx_o\t= [-B + sqrt(B^2 - 4 x A x C)] / (2 x A)\n");
                    PresentCalculation.AppendFormat("\t\t       \t   \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n", A.ToString("f0"), B.ToString("f0"), C.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t       \t   \t= {0} (mm)\n", xo.ToString("f2"));

                    if (xo <= hf)
                    {
                        PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was correct:\n");
                        // The relation is printed as = when the root equals hf and as < otherwise,
                        // matching the <= test above.
                        PresentCalculation.AppendFormat("\t\tx_o {1} h_f = {0} (mm)\n", hf, (xo < hf ? "= " + xo.ToString("f2") + "(mm) <" : "="));
                        PresentCalculation.AppendFormat("\tThe moment of inertia in phase II can be calculated according to:\n");
                        PresentCalculation.AppendFormat("\t\tI_2\t= I_c + (α_s - 1) x I_sc + α_s x I_st\n");
                        PresentCalculation.AppendFormat("\t\t   \t= (b_f x x_o^3) / 3 + (α_s - 1) x A_sc x (x_o - d_sc)^2 + α_s x A_st x (d_st - x_o)^2\n");
                        PresentCalculation.AppendFormat("\t\t   \t= ({0} x {1}^3) / 3 + ({2} - 1) x {3} x ({1} - {4})^2 + {2} x {5} x ({6} - {1})^2\n", bf, xo.ToString("f0"), AlphaSteel.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                        PresentCalculation.AppendFormat("\t\t   \t= {0} (mm^4) = {1} (cm^4)\n", moment_of_intertia.ToString("E2"), (moment_of_intertia / Math.Pow(10, 4)).ToString("f0"));
                    }
                    else
                    {
                        // The stored depth in this branch is xon, printed further down. The x_o
                        // shown on the next line is the rejected flange root.
                        PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was not correct:\n");
                        PresentCalculation.AppendFormat("\t\tx_o = {1} (mm) > h_f = {0} (mm)\n", hf, xo.ToString("f2"));
                        PresentCalculation.AppendFormat("\tThe flange the level arm x can be calculated:\n");
                        PresentCalculation.AppendFormat("\t  \tb_f x h_f x (x_o - h_f/2) + 1/2 x b_w x (x_o - h_f)^2 + (α_s - 1) x A_sc x (x_o - d_sc) = α_s x A_st x (d_st - x_o)\n");
                        PresentCalculation.AppendFormat("\t⇒\tb_f x h_f x x_o - b_f x h_f x h_f/2 + 1/2 x b_w x x_o^2 - 1/2 x b_w x 2 x x_o x h_f + 1/2 x b_w x h_f^2\n");
                        PresentCalculation.AppendFormat("\t  \t+ (α_s - 1) x A_sc x x_o - (α_s - 1) x A_sc x d_sc = α_s x A_st x d_st - α_s x A_st x_o\n");
                        PresentCalculation.AppendFormat("\t⇒\tb_w x x_o^2 + 2 x [b_f x h_f – b_w x h_f + (α_s - 1) x A_sc + α_s x A_st] x x_o\n");
                        PresentCalculation.AppendFormat("\t  \t- [b_f x h_f^2 - b_w x h_f^2 + 2 x (α_s - 1) x A_sc x d_sc + 2 x α_s x A_st x d_st] = 0\n");
                        PresentCalculation.AppendFormat("\tWith:\n");
                        PresentCalculation.AppendFormat("\t\tA\t= b_w\n");
                        PresentCalculation.AppendFormat("\t\t \t= {0}\n", An);
                        PresentCalculation.AppendFormat("\t\tB\t= 2 x [b_f x h_f – b_w x h_f + (α_s - 1) x A_sc + α_s x A_st]\n");
                        PresentCalculation.AppendFormat("\t\t \t= 2 x [{0} x {1} – {2} x {1} + ({3} - 1) x {4} + {3} x {5}]\n", bf, hf, b, AlphaSteel.ToString("f0"), Asc.ToString("f0"), Ast.ToString("f0"));
                        PresentCalculation.AppendFormat("\t\t \t= {0}\n", Bn.ToString("f0"));
                        PresentCalculation.AppendFormat("\t\tC\t= -[b_f x h_f^2 - b_w x h_f^2 + 2 x (α_s - 1) x A_sc x d_sc + 2 x α_s x A_st x d_st]\n");
                        PresentCalculation.AppendFormat("\t\t \t= -[{0} x {1}^2 - {2} x {1}^2 + 2 x ({3} - 1) x {4} x {5} + 2 x {3} x {6} x {7}]\n", bf, hf, b, AlphaSteel.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                        PresentCalculation.AppendFormat("\t\t \t= {0}\n", Cn.ToString("f0"));
                        PresentCalculation.AppendFormat("\t⇒ \tx_o\t= [- B + sqrt(B^2 - 4 x A x C)] / (2 x A)\n");
                        PresentCalculation.AppendFormat("\t   \t   \t= [- {1} + sqrt({1}^2 - 4 x {0} x {2}] / (2 x {0})\n", An.ToString("f0"), Bn.ToString("f0"), Cn.ToString("f0"));
                        PresentCalculation.AppendFormat("\t   \t   \t= {0} (mm)\n", xon.ToString("f2"));

                        PresentCalculation.AppendFormat("\tThe moment of inertia in phase II can be calculated according to:\n");
                        PresentCalculation.AppendFormat("\t\tI_2\t= I_c + α_s x I_s\n");
                        PresentCalculation.AppendFormat("\t\t   \t= (b_f x h_f^3) / 12 + b_f x h_f x (x_o - h_f/2)^2 + [b_w x (x_o - h_f)^3] / 3 + (α_s - 1) x A_sc x (x_o - d_sc)^2 + α_s x A_st x (d_st - x_o)^2\n");
                        PresentCalculation.AppendFormat("\t\t   \t= ({0} x {1}^3) / 12 + {0} x {1} x ({2} - {1}/2)^2 + [{3} x ({2} - {1})^3] / 3 + ({4} - 1) x {5} x ({2} - {6})^2 + {4} x {7} x ({8} - {2})^2\n", bf, hf, xon.ToString("f0"), b, AlphaSteel.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                        PresentCalculation.AppendFormat("\t\t   \t= {0} (mm^4) = {1} (cm^4)\n", moment_of_intertian.ToString("E2"), (moment_of_intertian / Math.Pow(10, 4)).ToString("f0"));
                    }
                }
            }

            #endregion

            #region Step 5
            /// <summary>
            /// Computes the bottom-fibre strain under the dead-load moment Mdl at installation. The
            /// top strain Mdl·x/(Ece·I) is scaled by (h − x)/x by similar triangles, so x cancels
            /// but must be non-zero. For example, Mdl = 30 kNm, x = 150 mm, I = 2·10^9 mm⁴, Ece =
            /// 10000 MPa and h = 500 mm give a top strain of 2.25·10^-4 and eo = 5.25·10^-4.
            /// </summary>
            private void Step5(bool ContentCalculation = false)
            {
                //calculate eo
                eo = Mdl * Math.Pow(10, 6) * xo / (Ece * I) * (h - xo) / xo;
                // The printed formula shows the top-strain factor and the depth ratio separately,
                // as the code computes them.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 5: INITIAL STRAINS AT EXTREME FIBRES:\bb\n");
                    PresentCalculation.AppendFormat("\tThe existing state of strain is calculated assuming the only loads acting on the beam at the time of the FRP installation are M_DL\n");
                    PresentCalculation.AppendFormat("\t\tε_o\t= ε_co x (h - x) / x\n");
                    PresentCalculation.AppendFormat("\t\t   \t= (M_DL x x) / (E_ce x I) x [(h - x) / x]\n");
                    PresentCalculation.AppendFormat("\t\t   \t= ({0} x 10^6 x {1}) / ({2} x {3}) x [({4} - {1}) / {1}]\n", Mdl.ToString("f2"), xo.ToString("f0"), Ece.ToString("f0"), I.ToString("E2"), h);
                    PresentCalculation.AppendFormat("\t\t   \t= {0}\n", eo.ToString("f4"));
                }
            }
            #endregion

            #region Step 6
            /// <summary>
            /// The parameter tf hides the field of the same name, so the search can try thicknesses
            /// without overwriting the user's value. For example, wf = 100 mm and tf = 1.20 mm give
            /// Af = 120 mm².
            /// </summary>
            private void Step6(double tf, bool ContentCalculation = false)
            {
                Af = wf * tf;
                // The laminate area is stored before printing, so a call without printing still
                // updates Af for later steps.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 6: PROPERTIES OF THE EXTERNALLY BONDED FRP REINFORCEMENT:\bb\n");
                    PresentCalculation.AppendFormat("\t- Width of FRP laminate:\n");
                    PresentCalculation.AppendFormat("\t\tw_f\t= {0} (mm)\n", wf.ToString("f0"));

                    PresentCalculation.AppendFormat("\t- Thickness of FRP laminate:\n");
                    PresentCalculation.AppendFormat("\t\tt_f\t= {0} (mm)\n", tf.ToString("f2"));

                    PresentCalculation.AppendFormat("\t- Area of FRP laminate:\n");
                    PresentCalculation.AppendFormat("\t\tA_f\t= w_f x t_f\n");
                    PresentCalculation.AppendFormat("\t\t   \t= {0} x {1}\n", wf.ToString("f0"), tf.ToString("f2"));
                    PresentCalculation.AppendFormat("\t\t   \t= {0}\n", Af.ToString("f0"));
                }
            }
            #endregion
        }
    }
}

/*
 * Computes and reports steps of an ACI 440 flexural strengthening check for FRP on reinforced
 * concrete T-beams. Each StepN method updates fields shared by the case object and, when its
 * ContentCalculation flag is true, appends formatted working to PresentCalculation. Several steps
 * return a bool that the caller uses to choose the next step. For the doubly reinforced T-beam,
 * the constructor runs the whole sequence at once: either one reported pass with the given FRP
 * thickness tf, or a silent search over trial thicknesses that writes its outcome to
 * PresentWarning and then rechecks tf. Step15, shown for the singly reinforced case, checks FRP
 * creep rupture at service.
 */
using System;

using FRB_BeamBending.Variables;

namespace FRB_BeamBending.Solutions
{
    public partial class SolutionACI440 : BaseSolution
    {
        private partial class CaseSinglyReinforcedBeamT : BaseCaseCalculationACI440
        {
            #region "STEP 15"
            /// <summary>
            /// Computes the FRP stress under sustained service load from the elastic service state
            /// (fss, kd) and the strain eo, then returns whether it stays within 0.55 x ffk. The
            /// result is the same whether or not the working is written out.
            /// </summary>
            private bool Step15(bool ContentCalculation = false)
            {
                // Strain compatibility: the steel stress fss is converted to FRP stress by the
                // modular ratio Efd/Es and scaled by the ratio of distances from the neutral axis
                // kd. The FRP depth is taken as h, and eo x Efd is subtracted (eo is printed as
                // ε_bi). Example: fss=200, Efd=230000, Es=200000, h=600, kd=150, dst=550,
                // eo=0.0005 gives 200 x 1.15 x 450/400 - 115 = 143.75 N/mm^2.
                ffs = fss * (Efd / Es) * (h - kd) / (dst - kd) - eo * Efd;

                // Report only; ffs is already set, so this block changes no state.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 15: CHECK CREEP RUPTURE LIMIT AT SERVICE OF THE FRP.\b\n");
                    PresentCalculation.AppendFormat("\tCalculate the stress level in the FRP using Eq. 10-15 and verify that it is less than creep-rupture ");
                    PresentCalculation.AppendFormat("stress limit given in Table 10.1 (from 440.2R-08).\n\tAssume that the full service load is sustained.\n");
                    PresentCalculation.AppendFormat("\t\tf_f,s\t= f_s,s x ( E_f / E_s ) x [( d_f - kd ) / ( d - kd )] - ε_bi x E_f\n");
                    // h fills the d_f slot of the printed formula and is printed without a format
                    // string, unlike the other values.
                    PresentCalculation.AppendFormat("\t\t     \t= {0} x ( {1} / {2} ) x [( {3} - {4} ) / ( {5} - {4} )] - {6} x {1}\n", fss.ToString("f0"), Efd.ToString("f0"), Es.ToString("f0"), h, kd.ToString("f0"), dst.ToString("f0"), eo.ToString("f4"));
                    PresentCalculation.AppendFormat("\t\t     \t= {0} ( N/mm^2 )\n", ffs.ToString("f0"));
                    PresentCalculation.AppendFormat("\tFor a carbon FRP system, the sustained plus cyclic stress limit is obtained from Table 10.1 (from 440.2R-08):\n");
                    PresentCalculation.AppendFormat("\t\tSustained plus cyclic stress limit = 0.55 x f_f,u\n");
                    // The factor 0.55 is hard-coded, so it applies to every FRP input; with ffk =
                    // 3800 the limit is 2090 N/mm^2.
                    PresentCalculation.AppendFormat("\t\t0.55 x f_f,u = 0.55 x {0} = {1} ( N/mm^2 )\n", ffk.ToString("f0"), (0.55 * ffk).ToString("f0"));
                    // Uses the same <= test as the return below, so a stress exactly at the limit
                    // is reported under the passing text.
                    if (ffs <= 0.55*ffk)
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

                // Callers that ignore the returned value still get ffs set by this method.
                if (ffs <= 0.55*ffk)
                    return true;
                else
                    return false;
            }
            #endregion
        }

        private partial class CaseDoublyReinforcedBeamT : BaseCaseCalculationACI440
        {
            #region "Calculation theoretically"
            /// <summary>
            /// Writes the report header and then runs the whole calculation from the constructor,
            /// so a new instance already holds its results in PresentCalculation and
            /// PresentWarning. CalMinThickFRP goes both to the base constructor and to Calculation.
            /// </summary>
            public CaseDoublyReinforcedBeamT(ParameterLoad DataLoad, ParameterBeam DataBeam, bool CalMinThickFRP = false) : base(DataLoad, DataBeam, CalMinThickFRP)
            {
                NameCase = "ACI440 - (T-BEAM) DOUBLY REINFORCED CROSS SECTION";
                // The text after the \b marker (header1, header2) is appended as part of each
                // line, as are the \bg and \br suffixes on the result lines below.
                PresentCalculation.AppendLine("CALCULATION DETAILS\bheader1");
                PresentCalculation.AppendLine(NameCase + "\bheader2\n");
                // Runs after the header lines, so the step working follows the header in
                // PresentCalculation.
                Calculation(CalMinThickFRP);
            }

            /// <summary>
            /// Steps 1 to 5 always run with their working written out; they set the material,
            /// section and pre-strengthening values that later steps read. One of two modes
            /// follows: with CalMinThickFRP the FRP thickness is searched silently, otherwise the
            /// given tf is checked once with full working.
            /// </summary>
            protected override void Calculation(bool CalMinThickFRP = false)
            {
                Step1(true);
                Step2(true);
                if (!Step3(true))
                    Step4(true);
                Step5(true);

                if (CalMinThickFRP)
                {
                    int i = 0;
                    // The loop leaves only through a break: at the first trial thickness that
                    // passes both the concrete check (a Step13 variant) and the steel check
                    // (Step14), or on a failure once tfm has reached 5 mm. Every failure at tfm >=
                    // 5 breaks, so the search is bounded.
                    while (true)
                    {
                        // Trial thicknesses rise from 0.5 mm in 0.05 mm units of i: i = 0, 1, 2
                        // give 0.50, 0.55, 0.60 mm.
                        double tfm = 0.5 + i * 0.05;
                        // Steps 6 and 7 get the trial thickness, not the field tf. Every step in
                        // the search runs with ContentCalculation false, so no working for
                        // discarded trials reaches PresentCalculation.
                        Step6(tfm, false); Step7(tfm, false);
                        if (Step8(false))
                        {
                            if (Step9(false))
                            {
                                if (Step13I(false))
                                {
                                    if (Step14(false))
                                    {
                                        // On success the width wf and the found thickness are
                                        // reported. CheckFRPChosen then repeats the analysis with
                                        // tf, so the warning also states whether the chosen
                                        // thickness suffices.
                                        PresentWarning.AppendFormat("With FRP laminate width:\n\tw_f = {0} (mm)\b\n", wf.ToString("f0"));
                                        PresentWarning.AppendFormat("Minimum of FRP laminate thickness:\n\tt_fm = {0} (mm)\b\n", tfm.ToString("f2"));
                                        // CheckFRPChosen overwrites the values left by the trial
                                        // thickness with those for tf, and it sets CheckWarning to
                                        // true.
                                        CheckFRPChosen();
                                        break;
                                    }
                                    else
                                    {
                                        // A steel-stress failure below 5 mm moves on to a thicker
                                        // trial; at 5 mm or more the search stops with
                                        // CheckWarning false.
                                        if (tfm < 5)
                                        {
                                            i++;
                                        }
                                        else
                                        {
                                            PresentWarning.Append("The stress level in the reinforcing steel is not within the recommended limit.\br\n");
                                            PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength.\br");
                                            // False marks that no thickness was found; the success
                                            // paths end with CheckWarning true through
                                            // CheckFRPChosen.
                                            CheckWarning = false;
                                            break;
                                        }
                                    }
                                }
                                else if (tfm >= 5)
                                {
                                    // Reached only when the concrete check fails at 5 mm or more.
                                    // Below that, this branch is skipped and the increment at the
                                    // loop end moves to the next thickness.
                                    PresentWarning.Append("The stress level in concrete is not within the recommended limit.\br\n");
                                    PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength.\br");
                                    CheckWarning = false;
                                    break;
                                }
                            }
                            else
                            {
                                // This path mirrors the Step9-true path above, with Step10 run
                                // before the concrete check Step13II.
                                Step10(false);
                                if (Step13II(false))
                                {
                                    if (Step14(false))
                                    {
                                        PresentWarning.AppendFormat("With FRP laminate width:\n\tw_f = {0} (mm)\b\n", wf.ToString("f0"));
                                        PresentWarning.AppendFormat("Minimum of FRP laminate thickness:\n\tt_fm = {0} (mm)\b\n", tfm.ToString("f2"));
                                        CheckFRPChosen();
                                        break;
                                    }
                                    else
                                    {
                                        if (tfm < 5)
                                        {
                                            i++;
                                        }
                                        else
                                        {
                                            PresentWarning.Append("The stress level in the reinforcing steel is not within the recommended limit.\br\n");
                                            PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength.\br");
                                            CheckWarning = false;
                                            break;
                                        }
                                    }
                                }
                                else if (tfm >= 5)
                                {
                                    PresentWarning.Append("The stress level in concrete is not within the recommended limit.\br\n");
                                    PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength.\br");
                                    CheckWarning = false;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Unlike the two Step8-true paths, a failed concrete check on either
                            // path under here stops the search at once, whatever tfm is. Only a
                            // steel failure below 5 mm leads to another trial.
                            if (Step11(false))
                                if (Step13III(false))
                                {
                                    if (Step14(false))
                                    {
                                        PresentWarning.AppendFormat("With FRP laminate width:\n\tw_f = {0} (mm)\b\n", wf.ToString("f0"));
                                        PresentWarning.AppendFormat("Minimum of FRP laminate thickness:\n\tt_fm = {0} (mm)\b\n", tfm.ToString("f2"));
                                        CheckFRPChosen();
                                        break;
                                    }
                                    else
                                    {
                                        if (tfm < 5)
                                        {
                                            i++;
                                        }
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
                                    PresentWarning.Append("The stress level in concrete is not within the recommended limit.\br\n");
                                    PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength.\br");
                                    CheckWarning = false;
                                    break;
                                }
                            else
                            {
                                // Step12 runs before Step13IV on this last path, as Step10 does
                                // before Step13II.
                                Step12(false);
                                if (Step13IV(false))
                                {
                                    if (Step14(false))
                                    {
                                        PresentWarning.AppendFormat("With FRP laminate width:\n\tw_f = {0} (mm)\b\n", wf.ToString("f0"));
                                        PresentWarning.AppendFormat("Minimum of FRP laminate thickness:\n\tt_fm = {0} (mm)\b\n", tfm.ToString("f2"));
                                        CheckFRPChosen();
                                        break;
                                    }
                                    else
                                    {
                                        if (tfm < 5)
                                        {
                                            i++;
                                        }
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
                                    PresentWarning.Append("The stress level in concrete is not within the recommended limit.\br\n");
                                    PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength.\br");
                                    CheckWarning = false;
                                    break;
                                }
                            }
                        }
                        // Shared advance for the paths that neither broke nor succeeded; each unit
                        // of i adds 0.05 mm to the next trial.
                        i++;
                    }
                }
                else
                {
                    // Single pass with the user's tf and full working, choosing the Step13 variant
                    // through the same chain as the search. The results are not tested here, so
                    // Step14 and Step15 are always written out, whatever the earlier checks
                    // returned.
                    Step6(tf, true); Step7(tf, true);
                    if (Step8(true))
                    {
                        if (Step9(true))
                            Step13I(true);
                        else
                        {
                            Step10(true); Step13II(true);
                        }
                    }
                    else
                    {
                        if (Step11(true))
                            Step13III(true);
                        else
                        {
                            Step12(true); Step13IV(true);
                        }
                    }
                    Step14(true); Step15(true);
                }
            }

            /// <summary>
            /// Reruns the step chain silently with the field tf, then reports in PresentWarning
            /// whether Mrd reaches Mrq with the Step14 check passing. It is called after the search
            /// succeeds, so the warning shows both the minimum thickness and the verdict on tf.
            /// </summary>
            private void CheckFRPChosen()
            {
                // Passing the field tf, not a trial value, makes the stored results afterwards
                // describe the chosen thickness.
                Step6(tf, false); Step7(tf, false);
                if (Step8(false))
                {
                    if (Step9(false))
                        Step13I(false);
                    else
                    {
                        Step10(false); Step13II(false);
                    }
                }
                else
                {
                    if (Step11(false))
                        Step13III(false);
                    else
                    {
                        Step12(false); Step13IV(false);
                    }
                }
                // Step14 is evaluated here only when Mrd >= Mrq. The else branch calls it again,
                // so it can run twice in one call.
                if (Mrd >= Mrq && Step14(false))
                {
                    PresentWarning.AppendFormat("With, t_f = {0} (mm) :\bg\n", tf.ToString("f2"));
                    // Prints "=" rather than ">" only when Mrd equals Mrq exactly.
                    PresentWarning.AppendFormat("M_rd = {0} (kNm) {2} M_rq = {1} (kNm)\bg\n", Mrd.ToString("f2"), Mrq.ToString("f2"), Mrd > Mrq ? ">" : "=");
                    PresentWarning.AppendFormat("The strengthened section is capable of sustaining the new required moment strength.\bg");

                }
                else
                {
                    // Reaching here with Step14 passing means the moment comparison above was the
                    // part that failed.
                    if (Step14(false))
                    {
                        PresentWarning.AppendFormat("With, t_f = {0} (mm) :\br\n", tf.ToString("f2"));
                        PresentWarning.AppendFormat("M_rd = {0} (kNm) < M_rq = {1} (kNm)\br\n", Mrd.ToString("f2"), Mrq.ToString("f2"));
                        PresentWarning.AppendFormat("The strengthened section is not capable of sustaining the new required moment strength.\br");
                    }
                    else
                    {
                        PresentWarning.Append("The stress level in the reinforcing steel is not within the recommended limit.\br\n");
                    }
                }
                // Set true on every outcome of this method, whereas the no-solution paths of the
                // search set it false.
                CheckWarning = true;
            }
            #endregion

            #region "STEP 1"
            /// <summary>
            /// Sets the design FRP rupture strain efu and the design modulus Efd that later steps
            /// read; ContentCalculation only affects the report.
            /// </summary>
            private void Step1(bool ContentCalculation = false)
            {
                // Environmental reduction factor C_E, fixed at the interior-exposure value; efk =
                // 0.0167 gives efu = 0.015865.
                double fi = 0.95;

                efu = fi * efk;
                
                // The modulus takes no reduction; only the strain is factored.
                Efd = Efk;

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("STEP 1: CALCULATE THE FRP SYSTEM DESIGN MATERIAL PROPERTIES:\b\n");
                    PresentCalculation.AppendFormat("\tThe beam is located in an interior space and a CFRP material will be used.\n");
                    PresentCalculation.AppendFormat("\tTherefore, per Table 9.1 (ACI 440.2R-44), an environmental reduction factor of 0.95 (C_E = 0.95) is suggested (Interior exposure).\n");
                    PresentCalculation.AppendFormat("\tDesign ultimate strain (elongation):\n");
                    PresentCalculation.AppendFormat("\t\tε_fd\t= C_E x ε_fk\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x {1}\n", fi.ToString(), efk.ToString("f4"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0} \n", efu.ToString("f4"));
                    PresentCalculation.AppendFormat("\tDesign modulus of elasticity:\n");
                    PresentCalculation.AppendFormat("\t\tE_fd\t= E_fk = {0} (Mpa)\n", Efd.ToString("f0"));
                }
            }
            #endregion

            #region "STEP 2"
            /// <summary>
            /// Sets the concrete and steel design values and the long-term modular ratios used by
            /// the transformed section in Step3.
            /// </summary>
            private void Step2(bool ContentCalculation = false)
            {
                // Beta1 is 0.85 below 28 MPa, then falls by 0.05 per 6.9 MPa, with a floor of
                // 0.65. Example: fck = 35 gives 1.05 - 0.2536 = 0.796; fck = 60 gives 0.615, which
                // is clamped to 0.65.
                if (fck < 28d)
                    Beta1 = 0.85d;
                else
                    Beta1 = Math.Max((1.05 - 0.05 * fck / 6.9), 0.65d);
                //Modulus of elasticity, E_c
                Ec = 4700.0 * Math.Sqrt(fck);
                //The design compression stress in the concrete
                fcd = fck;
                //The design compression strain in the concrete
                ec = 0.0035;
                //The design tension stress in the steel
                fsd = fyk;

                // Creep is modelled by dividing Ec by (1 + φ): Ec = 23500 (fck = 25) with φ = 2
                // gives Ece ≈ 7833 MPa.
                Ece = Ec / (1 + FactorCreepConcrete);
                // Written as Es x (1 + φ) / Ec, which equals Es / Ece as printed in the report; Es
                // = 200000 with the numbers above gives about 25.5. A larger creep factor raises
                // both ratios, and with them the weight of steel and FRP in transformed sections.
                AlphaSteel = Es * (1+FactorCreepConcrete) / Ec;
                AlphaFRP = Efd * (1+FactorCreepConcrete) / Ec;

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 2: PRELIMINARY CALCULATIONS:\b\n");
                    PresentCalculation.AppendFormat("\tConcrete material:\n");
                    PresentCalculation.AppendFormat("\t+ β_1 from ACI 318-05, section 10.2.7.3:\n");
                    if (fck < 28d)
                        PresentCalculation.AppendFormat("\tBecause: f_ck ={0} (Mpa) < 28 (Mpa), so β_1\t= {1}\n", fck.ToString("f0"), Beta1.ToString("f2"));
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_ck ={0} (Mpa) > 28 (Mpa)\n", fck.ToString("f0"));
                        PresentCalculation.AppendFormat("\tSo,\tβ_1\t= 1.05 - 0.05 x f_ck / 6.9\n");
                        PresentCalculation.AppendFormat("\t   \t   \t= 1.05 - 0.05 x {0} / 6.9\n", fck.ToString("f0"));
                        // Shows the unclamped value and whether it meets the 0.65 floor; the β_1
                        // line after it prints the clamped Beta1.
                        PresentCalculation.AppendFormat("\t   \t   \t= {0} {1} 0.65\n", (1.05 - 0.05 * fck / 6.9).ToString("f2"), (1.05 - 0.05 * fck / 6.9) >= 0.65d ? "≥" : "<");
                        PresentCalculation.AppendFormat("\t⇒ \tβ_1\t= {0}\n", Beta1.ToString("f2"));
                    }
                    PresentCalculation.AppendFormat("\t+ Modulus of elasticity, E_c from ACI 318-05, section 8.5.1:\n");
                    PresentCalculation.AppendFormat("\t\tE_c\t= 4700 x sqrt(f_ck)\n");
                    PresentCalculation.AppendFormat("\t\t   \t= 4700 x sqrt({0})\n", fck.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t   \t= {0} (Mpa)\n", Ec.ToString("f0"));
                    PresentCalculation.AppendFormat("\t+ The design compression stress in the concrete:\n");
                    PresentCalculation.AppendFormat("\t\tf_cd\t= f_ck = {0} (Mpa)\n", fcd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t+ The maximum usable compression strain in the concrete:\n");
                    PresentCalculation.AppendFormat("\t\tε_cd\t= {0} \n", ec.ToString("f4"));
                    PresentCalculation.AppendFormat("\tSteel material:\n");
                    PresentCalculation.AppendFormat("\t\tf_sd\t= f_yk = {0} (Mpa)\n", fsd.ToString("f0"));
                    PresentCalculation.AppendFormat("\tThe effect of creep in concrete as a result of long-term loading ");
                    PresentCalculation.AppendFormat("can be taken into consideration through a reduced modules of elasticity:\n");
                    PresentCalculation.AppendFormat("\t\tE_ce\t= E_c / ( 1 + φ_ef )\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / ( 1 + {1} )\n", Ec.ToString("f0"), FactorCreepConcrete);
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Mpa)\n", Ece.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\tα_s \t= E_s / E_ce\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / {1}\n", Es.ToString("f0"), Ece.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", AlphaSteel.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\tα_f \t= E_f / E_ce\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / {1}\n", Efd.ToString("f0"), Ece.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", AlphaFRP.ToString("f0"));
                }

            }
            #endregion

            #region "STEP 3"
            private bool Step3(bool ContentCalculation = false)
            {
                //The distance y_0 to the center of gravity from the beam's upper side
                double y0 = ((bf * hf * hf / 2) + (b * hw * (hf + hw / 2)) + ((AlphaSteel - 1) * Ast * dst) + ((AlphaSteel - 1) * Asc * dsc))
                   / ((bf * hf) + (b * hw) + ((AlphaSteel - 1) * Ast) + ((AlphaSteel - 1) * Asc));

                // y0 above weighs the flange (bf x hf, centroid at hf/2), the web (b x hw,
                // centroid at hf + hw/2) and both steel layers. Steel areas count with αs - 1
                // because the concrete they displace is already in the gross areas. I1 sums each
                // concrete part's own inertia and its parallel-axis term about y0; the steel
                // layers take only the transfer term.
                double I1 = ((bf * Math.Pow(hf, 3)) / 12.0) + (bf * hf * Math.Pow((y0 - hf / 2.0), 2.0))
                          + ((b * Math.Pow(hw, 3)) / 12.0) + (b * hw * Math.Pow((y0 - hf - hw / 2.0), 2.0))
                          + ((AlphaSteel - 1) * Ast * Math.Pow((dst - y0), 2.0)) + ((AlphaSteel - 1) * Asc * Math.Pow((dsc - y0), 2.0));

                // The x 10^6 factor converts Mo from kNm to N·mm. Dividing by I1 (mm^4) and
                // multiplying by the distance h - y0 to the bottom fibre gives N/mm^2; Mo = 100,
                // I1 = 5e9 and h - y0 = 300 give 6 N/mm^2.
                double sigmaCU = Mo * Math.Pow(10, 6) / I1 * (h - y0);

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 3: CHECKING ON BEAM CRACKING DUE TO ORIGINAL LOADING:\b\n");
                    PresentCalculation.AppendFormat("\tThe distance to the centre of gravity from the beams upper side, y_o, can be calculated according to:\n");
                    PresentCalculation.AppendFormat("\t\ty_o\t= [b_f x h_f x h_f/2 + b_w x h_w x (h_f + h_w/2) + (α_s - 1) x A_st x d_st + (α_s - 1) x A_sc x d_sc]\n");
                    PresentCalculation.AppendFormat("\t\t   \t/ [b_f x h_f + b_w x h_w + (α_s - 1) x A_st + (α_s - 1) x A_sc]\n");
                    PresentCalculation.AppendFormat("\t\t   \t= ({0} x {1} x {1}/2 + {2} x {3} x ({1} + {3}/2) + ({4} - 1) x {5} x {6} + ({4} - 1) x {7} x {8})\n", bf, hf, b, hw, AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t   \t/ [{0} x {1} + {2} x {3} + ({4} - 1) x {5} + ({4} - 1) x {7}]\n", bf, hf, b, hw, AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t   \t= {0} (mm) = {1} (cm)\n", y0.ToString("f2"), (y0/10).ToString("f2"));
                    PresentCalculation.AppendFormat("\tMoment of interia in stage I, I_1, can then be calculated:\n");
                    PresentCalculation.AppendFormat("\t\tI_1\t= I_c + (α_s - 1) x I_s \n");
                    PresentCalculation.AppendFormat("\t\t   \t= (b_f x h_f^3) / 12 + b_f x h_f x (y_o - h_f/2)^2 + (b_w x h_w^3) / 12 + b_w x h_w x (y_o - h_f - h_w/2)^2\n");
                    PresentCalculation.AppendFormat("\t\t   \t+ (α_s - 1) x A_st x (d_st - y_o)^2 + (α_s - 1) x A_sc x (d_sc - y_o)^2\n");
                    // Both I_1 lines receive the same argument list, and each uses only the
                    // indices it needs, with y0 rounded to whole millimetres.
                    PresentCalculation.AppendFormat("\t\t   \t= ({0} x {1}^3) / 12 + {0} x {1} x ({2} - {1}/2)^2 + ({3} x {4}^3) / 12 + {3} x {4} x ({2} - {1} - {4}/2)^2\n", bf, hf, y0.ToString("f0"), b, hw, AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t   \t+ ({5} - 1) x {6} x ({7} - {2})^2 + ({5} - 1) x {8} x ({9} - {2})^2\n", bf, hf, y0.ToString("f0"), b, hw, AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t   \t= {0} (mm^4) = {1} (cm^4)\n", I1.ToString("E2"), (I1 / Math.Pow(10, 4)).ToString("f0"));
                    PresentCalculation.AppendFormat("\tThe maximum stress in the beam’s underside can respectively be calculated: M_o (original service load)\n");
                    PresentCalculation.AppendFormat("\t\tσ_cu\t= M_o / I_1 x (h - y_o)\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} * 10^6 / {1} x ({2} - {3})\n", Mo.ToString("f2"), I1.ToString("f0"), h.ToString("f0"), y0.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (N/mm^2)\n", sigmaCU.ToString("f2"));
                    // This comparison only builds the report text; the state change below uses its
                    // own test.
                    PresentCalculation.AppendFormat("\tBecause σ_cu = {0} (Mpa) {2} f_ctm = {1} (Mpa), ", sigmaCU.ToString("f2"), fctm.ToString("f2"), sigmaCU < fctm ? "<" : sigmaCU == fctm ? "=" : ">");
                    PresentCalculation.AppendFormat("so {0}\bg\n", sigmaCU <= fctm ? "the concrete cannot assumed being cracked" : "the concrete can assumed being cracked");
                }


                if (sigmaCU < fctm)
                {
                    I = I1;
                    xo = y0;
                    return true;
                }

                else
                    return false;

                
            }
            #endregion
        }
    }
}

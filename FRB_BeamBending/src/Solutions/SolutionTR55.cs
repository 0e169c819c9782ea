/*
 * Sets up a TR55 flexural strengthening calculation for a reinforced concrete beam with an
 * externally bonded FRP laminate, and writes a readable report of each step. SolutionTR55
 * overrides four hooks, and each one stores in Case a new case object built from DataLoad,
 * DataBeam and the minimum-thickness flag. The singly reinforced case runs its whole Calculation
 * from its constructor. Steps 1–5 set material design values, the neutral axis, the moment of
 * inertia and the initial strain in shared fields. Later steps read those fields, so the steps
 * must run in order. The case then either reports a given laminate thickness or searches upward
 * for the smallest trial thickness that passes.
 */
using System;
using FRB_BeamBending.Variables;

namespace FRB_BeamBending.Solutions
{
    public partial class SolutionTR55 : BaseSolution
    {
        public SolutionTR55(VariableGeneral DataGeneral, bool CalMinThickFRP = false)
            : base(DataGeneral, CalMinThickFRP)
        {
        }

        protected override void CaseSingly(bool CalMinThickFRP)
        {
            // For this case the constructor itself runs the calculation, so the results and text
            // buffers are already filled when this assignment finishes.
            Case = new CaseSinglyReinforced(DataLoad, DataBeam, CalMinThickFRP);
        }

        protected override void CaseDoubly(bool CalMinThickFRP)
        {
            Case = new CaseDoublyReinforced(DataLoad, DataBeam, CalMinThickFRP);
        }

        protected override void CaseSinglyBeamT(bool CalMinThickFRP)
        {
            Case = new CaseSinglyReinforcedBeamT(DataLoad, DataBeam, CalMinThickFRP);
        }

        protected override void CaseDoublyBeamT(bool CalMinThickFRP)
        {
            Case = new CaseDoublyReinforcedBeamT(DataLoad, DataBeam, CalMinThickFRP);
        }

        private partial class CaseSinglyReinforced : BaseCaseCalculationTR55
        {
            /// <summary>
            /// Passes the load and beam data to the base, writes the two report headers, and then
            /// calls Calculation. The headers are appended first so they open PresentCalculation
            /// ahead of any step text.
            /// </summary>
            public CaseSinglyReinforced(ParameterLoad DataLoad, ParameterBeam DataBeam, bool CalMinThickFRP = false)
                : base(DataLoad, DataBeam, CalMinThickFRP)
            {
                NameCase = "TR55 - SINGLY REINFORCED CROSS SECTION";

                // Each report line ends with a backspace character followed by a tag (header1,
                // header2, b, g, r). New lines should keep the same suffix form as the lines
                // around them.
                PresentCalculation.AppendLine("CALCULATION DETAILS\u0008bheader1");
                PresentCalculation.AppendLine(NameCase + "\u0008bheader2\n");

                Calculation(CalMinThickFRP);
            }

            protected override void Calculation(bool CalMinThickFRP)
            {
                Step1(true);
                Step2(true);
                if (!Step3(true))
                    Step4(true);
                Step5(true);

                if (CalMinThickFRP)
                {
                    //thickness step counter, 0.5 - 5
                    int ThicknessFlag = 0;

                    // Trial thickness is 0.5 + 0.05·ThicknessFlag. For example, flag 0 gives 0.5
                    // mm, flag 10 gives 1.0 mm and flag 90 gives 5.0 mm. The loop only ends
                    // through a break: after a passing trial, or once a failing trial has reached
                    // about 5 mm.
                    while (true)
                    {
                        //trial FRP laminate thickness (mm)
                        double tfm = 0.5 + ThicknessFlag * 0.05;

                        // The trial passes run without report text (ContentCalculation false), so
                        // the many attempts do not flood PresentCalculation. Step6 recomputes Af
                        // for this trial, and Step7 recomputes the FRP design strain, which
                        // depends on thickness.
                        Step6(tfm);
                        Step7(tfm);

                        // Step8 sets c from strain compatibility and returns the failure mode.
                        // Step9 or Step10 then replaces c with the root of the quadratic for that
                        // mode.
                        if (Step8())
                            Step9();
                        else
                            Step10();

                        // A trial is accepted only when both Step11 and Step12 return true. Step11
                        // true with Step12 false moves on to the next thickness. Step11 false goes
                        // to the concrete branch below.
                        if (Step11())
                        {
                            if (Step12())
                            {
                                // Records the laminate width and the first trial thickness that
                                // passed, both formatted for the warning text.
                                PresentWarning.AppendFormat("With FRP laminate width:\n\tw_f = {0} (mm)\u0008b\n", wf.ToString("f0"));
                                PresentWarning.AppendFormat("Minimum of FRP laminate thickness:\n\tt_fm = {0} (mm)\u0008b\n", tfm.ToString("f2"));

                                //final results
                                Step6(tf);
                                // This final pass uses the field tf, not the trial value tfm, and
                                // it repeats the same step sequence so that Mrd and the later
                                // checks reflect that thickness.
                                Step7(tf);

                                if (Step8())
                                    Step9();
                                else
                                    Step10();

                                // The boolean result of Step11 is discarded here. The acceptance
                                // test below compares Mrd with Mrq directly and calls Step12
                                // again.
                                Step11();

                                //check again after applied FRP thickness
                                if (Mrd >= Mrq && Step12())
                                {
                                    // Green-tagged lines report that the capacity meets the
                                    // requirement. The operator shows ">" or "=" depending on
                                    // whether Mrd is strictly greater than Mrq.
                                    PresentWarning.AppendFormat("With, t_f = {0} (mm) :\u0008g\n", tf.ToString("f2"));
                                    PresentWarning.AppendFormat("M_rd = {0} (kNm) {2} M_rq = {1} (kNm)\u0008g\n", Mrd.ToString("f2"), Mrq.ToString("f2"), Mrd > Mrq ? ">" : "=");
                                    PresentWarning.AppendFormat("The strengthened section is capable of sustaining the new required moment strength.\u0008g");
                                }
                                else
                                {
                                    // Step12 is called again here only to choose which failure
                                    // message to write, the capacity one or the steel stress one.
                                    if (Step12())
                                    {
                                        PresentWarning.AppendFormat("With, t_f = {0} (mm) :\u0008r\n", tf.ToString("f2"));
                                        PresentWarning.AppendFormat("M_rd = {0} (kNm) < M_rq = {1} (kNm)\u0008r\n", Mrd.ToString("f2"), Mrq.ToString("f2"));
                                        PresentWarning.AppendFormat("The strengthened section is not capable of sustaining the new required moment strength.\u0008r");
                                    }
                                    else
                                    {
                                        PresentWarning.Append("The stress level in the reinforcing steel is not within the recommended limit.\u0008r\n");
                                    }
                                }

                                // CheckWarning is set true and the loop exits in every outcome of
                                // this accepted-trial branch, whichever message was written above.
                                CheckWarning = true;
                                break;
                            }

                            // The steel check failed for this trial. Below 5 mm the search moves
                            // on to the next 0.05 mm step; at or above 5 mm it gives up with
                            // CheckWarning false.
                            if (tfm < 5)
                            {
                                ThicknessFlag += 1;
                                continue;
                            }
                            else
                            {
                                PresentWarning.Append("The stress level in the reinforcing steel is not within the recommended limit.\u0008r\n");
                                PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength.\u0008r");
                                CheckWarning = false;
                                break;
                            }
                        }
                        else
                        {
                            //Check fm
                            if (!Step8() || tfm >= 5)
                            {
                                // Reached when Step11 fails and either the mode is not FRP
                                // fracture (Step8 false, which it recomputes with unchanged
                                // inputs) or the trial has reached 5 mm. In either case no thicker
                                // laminate is tried.
                                PresentWarning.Append("The stress level in concrete is not within the recommended limit.\u0008r\n");
                                PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength.\u0008r");
                                CheckWarning = false;
                                break;
                            }

                            // Otherwise the loop goes to the next thickness. The loop body ends
                            // here, so no continue is needed.
                            ThicknessFlag += 1;
                        }
                    }
                }
                else
                {
                    // Fixed-thickness path. It uses the field tf and passes true to every step, so
                    // the full report is written. Step13 runs only on this path.
                    Step6(tf, true);
                    Step7(tf, true);

                    // Same mode selection as in the search. With reporting on, Step8 also writes
                    // PresentResult[0] (a description) and PresentResult[1] ("true" or "false").
                    if (Step8(true))
                        Step9(true);
                    else
                        Step10(true);

                    Step11(true);
                    Step12(true);
                    Step13(true);
                }
            }

            /// <summary>
            /// Divides the characteristic FRP strain by FactorPartialFRP to get efu, and the
            /// characteristic modulus by a fixed 1.1 to get Efd. For example, Efk = 230000 MPa
            /// gives Efd ≈ 209091 MPa. Steps 7 to 10 all read Efd.
            /// </summary>
            private void Step1(bool ContentCalculation = false)
            {
                //Design ultimate strain (elongation)
                efu = efk / FactorPartialFRP;

                //Design modulus of elasticity
                double FactorPartialModuE = 1.1;
                Efd = Efk / FactorPartialModuE;

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("STEP 1: CALCULATE THE FRP SYSTEM DESIGN MATERIAL PROPERTIES:\u0008b\n");

                    //EfK
                    PresentCalculation.AppendFormat("\tDesign ultimate strain (elongation):\n");
                    PresentCalculation.AppendFormat("\t\tε_fd\t= ε_fk / γ_f\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / {1}\n", efk.ToString("f4"), FactorPartialFRP.ToString());
                    PresentCalculation.AppendFormat("\t\t    \t= {0} \n", efu.ToString("f4"));

                    //Efd
                    PresentCalculation.AppendFormat("\tDesign modulus of elasticity:\n");
                    PresentCalculation.AppendFormat("\t\tE_fd\t= E_fk / γ_mE\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / {1}\n", Efk.ToString("f0"), FactorPartialModuE.ToString());
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Mpa)\n", Efd.ToString("f0"));
                }
            }

            private void Step2(bool ContentCalculation = false)
            {
                //Design compression stress in the concrete
                fcd = fck / FactorPartialConcrete;

                //Design compression stress in the steel reinforcing
                fsd = fyk / FactorPartialSteel;

                //Modulus of elasticity of concrete : E_ce
                Ece = Ec / (1 + FactorCreepConcrete);

                //Steel-to-Concrete Modular Ratio
                AlphaSteel = Es * (1 + FactorCreepConcrete) / Ec;

                //FRP-to-Concrete Modular Ratio
                AlphaFRP = Efd * (1 + FactorCreepConcrete) / Ec;

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 2: PRELIMINARY CALCULATIONS:\u0008b\n");

                    //concrete
                    PresentCalculation.AppendFormat("\tConcrete material:\n");

                    PresentCalculation.AppendFormat("\t+ The material safety factor of concrete:\n");
                    PresentCalculation.AppendFormat("\t\tγ_c\t= {0} \n", FactorPartialConcrete.ToString("f2"));

                    PresentCalculation.AppendFormat("\t+ The design compression stress in the concrete:\n");
                    PresentCalculation.AppendFormat("\t\tf_cd\t= f_ck / γ_c\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / {1}\n", fck.ToString("f0"), FactorPartialConcrete.ToString());
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Mpa)\n", fcd.ToString("f0"));

                    PresentCalculation.AppendFormat("\t+ The maximum usable compression strain in the concrete:\n");
                    PresentCalculation.AppendFormat("\t\tε_cd\t= {0} \n", ece.ToString("f4"));

                    //steel
                    PresentCalculation.AppendFormat("\tSteel material:\n");

                    PresentCalculation.AppendFormat("\t+ The material safety factor of steel:\n");
                    PresentCalculation.AppendFormat("\t\tγ_s\t= {0} \n", FactorPartialSteel.ToString("f2"));

                    PresentCalculation.AppendFormat("\t+ The design compression stress in the concrete:\n");
                    PresentCalculation.AppendFormat("\t\tf_sd\t= f_yk / γ_s\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / {1}\n", fyk.ToString("f0"), FactorPartialSteel.ToString());
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Mpa)\n", fsd.ToString("f0"));

                    //mixing
                    PresentCalculation.AppendFormat("\tThe effect of creep in concrete as a result of long-term loading ");
                    PresentCalculation.AppendFormat("can be taken into consideration through a reduced modules of elasticity:\n");
                    PresentCalculation.AppendFormat("\t\tE_ce\t= E_c / ( 1 + φ_ef )\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / ( 1 + {1} )\n", Ec.ToString("f0"), FactorCreepConcrete.ToString());
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Mpa)\n", Ece.ToString("f0"));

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

            //Checking on beam cracking due to Orginal loading
            private bool Step3(bool ContentCalculation = false)
            {
                // Centroid depth of the uncracked transformed section, measured from the top. The
                // steel is weighted by (αs − 1) because its area is already counted inside b·h.
                // For example, b = 300, h = 500, Ast = 1000, dst = 450 and αs = 20 give
                // (37,500,000 + 8,550,000)/(150,000 + 19,000) ≈ 272.5 mm.
                double Xo = (b * h * h / 2 + (AlphaSteel - 1) * Ast * dst) / (b * h + (AlphaSteel - 1) * Ast);
                double I1 = b * Math.Pow(h, 3) / 12 + b * h * Math.Pow((Xo - h / 2), 2) + (AlphaSteel - 1) * Ast * Math.Pow((dst - Xo), 2);
                // Mo is taken in kNm and multiplied by 10^6 to give N·mm, so the stress comes out
                // in N/mm² at the bottom fibre, which lies (h − Xo) below the axis.
                double sigma_cu = ((Mo * Math.Pow(10, 6)) / I1) * (h - Xo);

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 3: CHECKING ON BEAM CRACKING DUE TO ORIGINAL LOADING:\u0008b\n");

                    PresentCalculation.AppendFormat("\tThe distance to the centre of gravity from the beams upper side, y_o, can be calculated according to:\n");
                    PresentCalculation.AppendFormat("\t\ty_o\t= [b x h x h/2 + (α_s - 1) x A_s x d_s] / [b x h + (α_s - 1) x A_s]\n");
                    PresentCalculation.AppendFormat("\t\t   \t= [{0} x {1} x {1}/2 + ({2} - 1) x {3} x {4}] / [{0} x {1} + ({2} - 1) x {3}]\n", b, h, AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t   \t= {0} (mm) = {1} (cm)\n", Xo.ToString("f2"), (Xo / 10).ToString("f2"));

                    PresentCalculation.AppendFormat("\tMoment of interia in stage I, I_1, can then be calculated:\n");
                    PresentCalculation.AppendFormat("\t\tI_1\t= I_c + (α_s - 1) x I_s \n");
                    PresentCalculation.AppendFormat("\t\t   \t= (b x h^3) / 12 + b x h x (y_0 - h/2)^2 + (α_s - 1) x A_s x (d_s - y_0)^2\n");
                    PresentCalculation.AppendFormat("\t\t   \t= ({0} x {1}^3) / 12 + {0} x {1} x ({2} - {1}/2)^2 + ({3} - 1) x {4} x ({5} - {2})^2\n", b, h, Xo.ToString("f0"), AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t   \t= {0} (mm^4) = {1} (cm^4)\n", I1.ToString("E2"), (I1 / Math.Pow(10, 4)).ToString("f0"));

                    PresentCalculation.AppendFormat("\tThe maximum stress in the beam’s underside can respectively be calculated: M_o (original service load)\n");
                    PresentCalculation.AppendFormat("\t\tσ_cu\t= M_o / I_1 x (h - y_o)\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} * 10^6 / {1} x ({2} - {3})\n", Mo.ToString("f2"), I1.ToString("E2"), h.ToString("f0"), Xo.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (N/mm^2)\n", sigma_cu.ToString("f2"));

                    PresentCalculation.AppendFormat("\tBecause σ_cu = {0} (Mpa) {2} f_ctm = {1} (Mpa), ", sigma_cu.ToString("f2"), fctm.ToString("f2"), sigma_cu < fctm ? "<" : sigma_cu == fctm ? "=" : ">");
                    PresentCalculation.AppendFormat("so {0}\u0008g\n", sigma_cu <= fctm ? "the concrete cannot assumed being cracked" : "the concrete can assumed being cracked");
                }

                if (sigma_cu < fctm)
                {
                    I = I1;
                    xo = Xo;
                    return true;
                }
                else return false;
            }

            //Cracked Section
            private void Step4(bool ContentCalculation = false)
            {
                // Solves the cracked-section balance ½·b·x² = αs·As·(d − x), rewritten as (B/2)x²
                // + x − d = 0 with B = b/(αs·As), for its positive root. For example, B =
                // 300/(20·1000) = 0.015 and d = 450 give x = (√14.5 − 1)/0.015 ≈ 187 mm. Ast = 0
                // makes B infinite and Xo NaN.
                double B = b / (AlphaSteel * Ast);
                double Xo = (Math.Sqrt(2 * B * dst + 1) - 1) / B;
                // Stage II inertia counts only the concrete above the neutral axis (b·x³/3) plus
                // the transformed steel, with no (αs − 1) term, because the concrete below the
                // axis is treated as cracked.
                double I2 = b * Math.Pow(Xo, 3) / 3 + AlphaSteel * Ast * Math.Pow((dst - Xo), 2);

                xo = Xo;
                I = I2;

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 4: CALCULATE THE DISTANCE TO THE NEUTRAL AXIS AND MOMENT OF INERTIA IN PHASE II:\u0008b\n");

                    PresentCalculation.AppendFormat("\tIn this case, the axis of the centre of gravity is determined from an equation for the static moment around the neutral plane.\n");
                    PresentCalculation.AppendFormat("\t\t1/2 x b x x_o^2 = α_s x A_s x (d - x_o)\n");
                    PresentCalculation.AppendFormat("\t\tUse: \tB \t= b / (α_s x A_s)\n");
                    PresentCalculation.AppendFormat("\t\t     \t  \t= {0} / ({1} x {2})\n", b, AlphaSteel.ToString("f0"), Ast.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t     \t  \t= {0}\n", B.ToString("f2"));
                    PresentCalculation.AppendFormat("\t\t⇒   \tx_o\t= [sqrt(2 x B x d_s + 1) - 1] / B\n");
                    PresentCalculation.AppendFormat("\t\t     \t   \t= [sqrt(2 x {0} x {1} + 1) - 1] / {0}\n", B.ToString("f2"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t     \t   \t= {0} (mm)\n", Xo.ToString("f0"));

                    PresentCalculation.AppendFormat("\tThe moment of inertia in phase II can be calculated according to:\n");
                    PresentCalculation.AppendFormat("\t\tI_2\t= I_c + α_s x I_s\n");
                    PresentCalculation.AppendFormat("\t\t   \t= (b x x_o^3) / 3 + α_s x A_s x (d_s - x_o)^2\n");
                    PresentCalculation.AppendFormat("\t\t   \t= ({0} x {1}^3) / 3 + {2} x {3} x ({4} - {1})^2\n", b, Xo.ToString("f0"), AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t   \t= {0} (mm^4) = {1} (cm^4)\n", I2.ToString("E2"), (I2 / Math.Pow(10, 4)).ToString("f0"));
                }
            }

            //initial strain at extreme fibers
            private void Step5(bool ContentCalculation = false)
            {
                // The top-fibre strain from the dead-load moment Mdl (kNm scaled to N·mm) is
                // scaled by (h − xo)/xo to give the initial strain at the soffit where the FRP is
                // bonded. The xo factors cancel algebraically, but xo = 0 would still give NaN.
                // Step8 and Steps 9–10 subtract or add this strain.
                eo = Mdl * Math.Pow(10, 6) * xo / (Ece * I) * (h - xo) / xo;

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 5: INITIAL STRAINS AT EXTREME FIBRES:\u0008b\n");

                    PresentCalculation.AppendFormat("\tThe existing state of strain is calculated assuming the only loads acting on the beam at the time of the FRP installation are M_DL\n");
                    PresentCalculation.AppendFormat("\t\tε_o\t= ε_co x (h - x) / x\n");
                    PresentCalculation.AppendFormat("\t\t   \t= (M_DL x x) / (E_ce x I) x [(h - x) / x]\n");
                    PresentCalculation.AppendFormat("\t\t   \t= ({0} x 10^6 x {1}) / ({2} x {3}) x [({4} - {1}) / {1}]\n", Mdl.ToString("f2"), xo.ToString("f0"), Ece.ToString("f0"), I.ToString("E2"), h);
                    PresentCalculation.AppendFormat("\t\t   \t= {0}\n", eo.ToString("f4"));
                }
            }

            private void Step6(double tf, bool ContentCalculation = false)
            {
                // Af is the laminate cross-section in mm², computed from the shared width wf and
                // the thickness passed in, which may be a trial value. For example, wf = 100 and
                // tf = 1.2 give Af = 120 mm².
                Af = wf * tf;
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 6: PROPERTIES OF THE EXTERNALLY BONDED FRP REINFORCEMENT:\u0008b\n");

                    //wf
                    PresentCalculation.AppendFormat("\t- Width of FRP laminate:\n");
                    PresentCalculation.AppendFormat("\t\tw_f\t= {0} (mm)\n", wf.ToString("f0"));

                    //tf
                    PresentCalculation.AppendFormat("\t- Thickness of FRP laminate:\n");
                    PresentCalculation.AppendFormat("\t\tt_f\t= {0} (mm)\n", tf.ToString("f2"));

                    //Af
                    PresentCalculation.AppendFormat("\t- Area of FRP laminate:\n");
                    PresentCalculation.AppendFormat("\t\tA_f\t= w_f x t_f\n");
                    PresentCalculation.AppendFormat("\t\t   \t= {0} x {1}\n", wf.ToString("f0"), tf.ToString("f2"));
                    PresentCalculation.AppendFormat("\t\t   \t= {0}\n", Af.ToString("f0"));
                }
            }

            //DESIGN STRAIN OF THE FRP SYSTEM
            private void Step7(double tf, bool ContentCalculation = false)
            {
                // Debonding strain limit with one ply (n = 1): it falls as the thickness or the
                // modulus grows. For example, fcd = 20, Efd = 200000 and tf = 1 give 0.41·√0.0001
                // = 0.0041.
                double EpsilonFD = 0.41 * Math.Sqrt(fcd / (1.0 * Efd * tf));
                double MiniEpsilon = Math.Min(EpsilonFD, 0.008);

                efd = EpsilonFD;
                // efd keeps the unclamped value for the report. efe, the strain used by later
                // steps, is the smallest of the debonding limit, 0.008 and 0.9·efu.
                efe = Math.Min(MiniEpsilon, 0.90 * efu);

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 7: DETERMINE THE DESIGN STRAIN OF THE FRP SYSTEM:\u0008b\n");

                    PresentCalculation.AppendFormat("\tThe design strain of FRP accounting for debonding failure mode ε_fd is calculated using (Eq.10-2 from 440.2R-08)\n");
                    PresentCalculation.AppendFormat("\t\tε_fd  \t= 0.41 x sqrt[f_c / (n x t_f x E_f)]\n");
                    PresentCalculation.AppendFormat("\t\t      \t= 0.41 x sqrt[{0} / (1 x {1} x {2})]\n", fcd.ToString("f2"), tf, Efd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t      \t= {0} {1} 0.008\n", efd.ToString("f4"), efd < 0.008 ? "<" : efd == 0.008 ? "=" : ">");

                    PresentCalculation.AppendFormat("\t⇒\tε_fd\t= {0}\n", MiniEpsilon.ToString("f4"));
                    PresentCalculation.AppendFormat("\tBecause, ε_fd = {0} {2} ε_fu = {1}\n", EpsilonFD.ToString("f4"), efu.ToString("f4"), MiniEpsilon < efu ? "<" : efd == efu ? "=" : ">");

                    PresentCalculation.AppendFormat("\tSo, ε_f = {0} {1}\n", efe.ToString("f4"), MiniEpsilon <= efu ? "debonding controls the design of the FRP systems\u0008g" : "the rupture strain controls the design of the FRP systems\u0008g");
                }
            }

            //DETERMINATION OF FAILURE MODEL
            //Location of neutral axis is obtained from force equilibrium and strain compatibility
            private bool Step8(bool ContentCalculation = false)
            {
                // Strain compatibility with the concrete at ece at the top and the FRP at efe plus
                // the existing eo at the bottom: ece/x = (efe + eo)/(h − x), which gives x =
                // ece·h/(ece + efe + eo).
                double Xfm = ece * h / (ece + efe + eo);
                // Compares the concrete block force 0.67·fcd·0.9·b·x with the yielded steel force
                // plus the FRP force at efe. A value of true, including equality, selects the
                // FRP-fracture branch (Step9).
                double LeftEquation = 0.67 * fcd * 0.90 * b * Xfm;
                double RightEquation = Ast * fsd + Af * Efd * efe;

                c = Xfm;

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 8: DETERMINATION OF FAILURE MODEL:\u0008b\n");

                    PresentCalculation.AppendFormat("\tLocation of neutral axis is obtained from force equilibrium and strain compatibility:\n");
                    PresentCalculation.AppendFormat("\t  \tε_f\t= ε_c x (h - x) / x - ε_o\n");
                    PresentCalculation.AppendFormat("\t⇒\tx  \t= (ε_c x h) / (ε_c + ε_f + ε_o)\n");
                    PresentCalculation.AppendFormat("\t⇒\tx  \t= ({0} x {1}) / ({0} + {2} + {3})\n", ece.ToString("f4"), h, efe.ToString("f4"), eo.ToString("f4"));
                    PresentCalculation.AppendFormat("\t⇒\tx  \t= {0}\n", Xfm.ToString("f0"));

                    PresentCalculation.AppendFormat("\tDetermination of failure model:\n");
                    PresentCalculation.AppendFormat("\t\tEqua.1\t= 0.67 x f_cd x 0.9 x b x x\n");
                    PresentCalculation.AppendFormat("\t\t      \t= 0.67 x {0} x 0.9 x {1} x {2}\n", fcd.ToString("f2"), b, Xfm.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t      \t= {0} (N) = {1} (kN)\n", LeftEquation.ToString("f0"), (LeftEquation / 1000).ToString("f0"));

                    PresentCalculation.AppendFormat("\t\tEqua.2\t= A_s1 x f_yd + A_f x E_f x ε_f\n");
                    PresentCalculation.AppendFormat("\t\t      \t= {0} x {1} + {2} x {3} x {4}\n", Ast.ToString("f0"), fsd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), efe.ToString("f4"));
                    PresentCalculation.AppendFormat("\t\t      \t= {0} (N)= {1} (kN)\n", RightEquation.ToString("f0"), (RightEquation / 1000).ToString("f0"));

                    if (LeftEquation >= RightEquation)
                    {
                        PresentCalculation.AppendFormat("\tBecause, Equa.1 = {0}Equa.2 = {1}\n", LeftEquation > RightEquation ? (LeftEquation / 1000).ToString("f0") + " > " : "= ", (RightEquation / 1000).ToString("f0"));
                        PresentCalculation.AppendFormat("\tSo, steel yielding followed by FRP fracture\u0008g\n");
                        PresentResult[0] = string.Format("Steel yielding followed by FRP fracture.");
                        PresentResult[1] = "true";
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause, Equa.1 = {0} < Equa.2 = {1}\n", (LeftEquation / 1000).ToString("f0"), (RightEquation / 1000).ToString("f0"));
                        PresentCalculation.AppendFormat("\tSo, steel yielding followed by concrete crushing\u0008g\n");
                        PresentResult[0] = string.Format("Steel yielding followed by concrete crushing.");
                        PresentResult[1] = "false";
                    }
                }

                if (LeftEquation >= RightEquation) return true;
                else return false;
            }

            //FAILURE – FRP RUPTURE
            private void Step9(bool ContentCalculation = false)
            {
                // For FRP rupture the concrete strain is (efe + eo)·x/(h − x). Multiplying the
                // force balance 0.6·b·x·Ece·εc/γc = T through by (h − x) gives A·x² + T·x − T·h =
                // 0, where T is the steel plus FRP tension. The factor 0.6 stands in for 0.67·0.9
                // ≈ 0.603.
                double[] SecondReferences = new double[3];
                SecondReferences[0] = 0.6 * b * Ece / FactorPartialConcrete * (efe + eo);
                SecondReferences[1] = Ast * fsd + Af * Efd * efe;

                SecondReferences[2] = -(Ast * fsd + Af * Efd * efe) * h;

                // Takes the root with +√. With A > 0 and C < 0 the discriminant is positive and
                // this root is the positive one. The result overwrites the c set by Step8.
                double FailRupture = (-SecondReferences[1] + Math.Sqrt(Math.Pow(SecondReferences[1], 2) - 4 * SecondReferences[0] * SecondReferences[2])) / (2 * SecondReferences[0]);

                c = FailRupture;

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 9: FAILURE - FRP RUPTURE:\u0008b\n");
                    PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                    PresentCalculation.AppendFormat("\t\t0.67 x f_cd x 0.9 x b x x = A_s1 x f_s + A_f x f_f\n");
                    PresentCalculation.AppendFormat("\t⇒\t0.6 x b x x x (E_ce x ε_c) / γ_c = A_s1 x f_sd + A_f x E_f x ε_f\n");
                    PresentCalculation.AppendFormat("\t⇒\t0.6 x b x x x E_ce / γ_c x (ε_f + ε_o ) x [x / (h - x)] = A_s1 x f_sd + A_f x E_f x ε_f\n");
                    PresentCalculation.AppendFormat("\t⇒\t0.6 x b x E_ce / γ_c x (ε_f + ε_o ) x x^2 + (A_s1 x f_sd + A_f x E_f x ε_f) x x - (A_s1 x f_sd + A_f x E_f x ε_f) x h = 0\n");
                    PresentCalculation.AppendFormat("\t⇒\tAx^2 + Bx + C = 0\n");

                    PresentCalculation.AppendFormat("\tWith:\tA\t= 0.6 x b x E_ce / γ_c x (ε_f + ε_o)\n");
                    PresentCalculation.AppendFormat("\t     \t \t= 0.6 x {0} x {1} / {2} x ({3} + {4})\n", b, Ece.ToString("f0"), FactorPartialConcrete, efe.ToString("f4"), eo.ToString("f4"));
                    PresentCalculation.AppendFormat("\t     \t \t= {0}\n", SecondReferences[0].ToString("f0"));

                    PresentCalculation.AppendFormat("\t     \tB\t= A_s1 x f_sd + A_f x E_f x ε_f\n");
                    PresentCalculation.AppendFormat("\t     \t \t= {0} x {1} + {2} x {3} x {4}\n", Ast.ToString("f0"), fsd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), efe.ToString("f4"));
                    PresentCalculation.AppendFormat("\t     \t \t= {0}\n", SecondReferences[1].ToString("f0"));

                    PresentCalculation.AppendFormat("\t     \tC\t=-(A_s1 x f_sd + A_f x E_f x ε_f) x h\n");
                    PresentCalculation.AppendFormat("\t     \t \t=-({0} x {1} + {2} x {3} x {4}) x {5}\n", Ast.ToString("f0"), fsd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), efe.ToString("f4"), h);
                    PresentCalculation.AppendFormat("\t     \t \t={0}\n", SecondReferences[2].ToString("f0"));

                    PresentCalculation.AppendFormat("\t⇒\tx\t= [-B + sqrt(B^2 - 4 x A x C)] / (2 x A)\n");
                    PresentCalculation.AppendFormat("\t⇒\t \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n", SecondReferences[0].ToString("f0"), SecondReferences[1].ToString("f0"), SecondReferences[2].ToString("f0"));
                    PresentCalculation.AppendFormat("\t⇒\t \t= {0} (mm)\n", FailRupture.ToString("f0"));
                }
            }

            private void Step10(bool ContentCalculation = false)
            {
                // For concrete crushing the FRP strain is ece·(h − x)/x − eo. Multiplying the
                // balance by x gives 0.6·b·fcd·x² + (Af·Efd·(ece + eo) − As·fsd)·x − Af·Efd·ece·h
                // = 0.
                double[] SecondReferences = new double[3];
                SecondReferences[0] = 0.6 * b * fcd;
                SecondReferences[1] = Af * Efd * ece + Af * Efd * eo - Ast * fsd;
                SecondReferences[2] = -Af * Efd * ece * h;

                // Positive root, stored in c. For example, with Af = 0 the constant term vanishes
                // and the root reduces to As·fsd/(0.6·b·fcd), the depth of the steel-only
                // compression block.
                double FailConcrete = (-SecondReferences[1] + Math.Sqrt(Math.Pow(SecondReferences[1], 2) - 4 * SecondReferences[0] * SecondReferences[2])) / (2 * SecondReferences[0]);

                c = FailConcrete;

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 10: FAILURE - CONCRETE CRUSHING:\u0008b\n");

                    PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                    PresentCalculation.AppendFormat("\t\t0.67 x f_cd x 0.9 x b x x = A_s1 x f_s + A_f x f_f\n");
                    PresentCalculation.AppendFormat("\t⇒\t0.6 x b x x x f_cd = A_s1 x f_sd + A_f x E_f x [ε_c x (h - x) / x - ε_o]\n");
                    PresentCalculation.AppendFormat("\t⇒\t0.6 x b x f_cd x x^2 + (A_f x E_f x ε_c + A_f x E_f x ε_o - A_s1 x f_sd) x x - A_f x E_f x ε_c x h = 0\n");
                    PresentCalculation.AppendFormat("\t⇒\tAx^2 + Bx + C = 0\n");

                    PresentCalculation.AppendFormat("\tWith:\tA\t= 0.6 x b x f_cd\n");
                    PresentCalculation.AppendFormat("\t     \t \t= 0.6 x {0} x {1}\n", b, fcd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \t \t= {0}\n", SecondReferences[0].ToString("f0"));

                    PresentCalculation.AppendFormat("\t     \tB\t= A_f x E_f x ε_c + A_f x E_f x ε_o - A_s1 x f_sd\n");
                    PresentCalculation.AppendFormat("\t     \t \t= {0} x {1} x {2} + {0} x {1} x {3} - {4} x {5}\n", Af.ToString("f0"), Efd.ToString("f0"), ece.ToString("f4"), eo.ToString("f4"), Ast.ToString("f0"), fsd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \t \t= {0}\n", SecondReferences[1].ToString("f0"));

                    PresentCalculation.AppendFormat("\t     \tC\t= - A_f x E_f x ε_c x h\n");
                    PresentCalculation.AppendFormat("\t     \t \t= - {0} x {1} x {2} x {3}\n", Af.ToString("f0"), Efd.ToString("f0"), ece.ToString("f4"), h.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \t \t={0}\n", SecondReferences[2].ToString("f0"));

                    PresentCalculation.AppendFormat("\t⇒\tx\t= [-B + sqrt(B^2 - 4 x A x C)] / (2 x A)\n");
                    PresentCalculation.AppendFormat("\t⇒\t \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n", SecondReferences[0].ToString("f0"), SecondReferences[1].ToString("f0"), SecondReferences[2].ToString("f0"));
                    PresentCalculation.AppendFormat("\t⇒\t \t= {0} (mm)\n", FailConcrete.ToString("f0"));
                }
            }
        }
    }
}

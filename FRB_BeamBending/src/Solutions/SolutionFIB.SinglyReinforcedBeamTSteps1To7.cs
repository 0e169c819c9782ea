using System;
using FRB_BeamBending;
using FRB_BeamBending.Variables;
using System.Linq;

namespace FRB_BeamBending.Solutions
{
    public partial class SolutionFIB : BaseSolution
    {
        private partial class CaseSinglyReinforcedBeamT : BaseCaseCalculationFIB14
        {
            /// <summary>
            /// Forwards the load, beam and search flag to the base class, writes the report
            /// headers, then runs the full calculation, so a new instance already holds all results
            /// and text.
            /// </summary>
            public CaseSinglyReinforcedBeamT(ParameterLoad DataLoad, ParameterBeam DataBeam, bool CalMinThickFRP = false) :
                base(DataLoad, DataBeam, CalMinThickFRP)
            {
                NameCase = "FIB 14 - (T-BEAM) SINGLY REINFORCED CROSS SECTION";

                // Heading lines end with a backspace character and the letter b. Result lines in
                // this class use the same kind of suffix with g or r instead, so new lines should
                // follow that pattern.
                PresentCalculation.AppendLine("CALCULATION DETAILS\u0008bheader1");
                PresentCalculation.AppendLine(NameCase + "\u0008bheader2" + '\n');

                // The base constructor has already run here, so the inherited inputs this override
                // reads are in place.
                Calculation(CalMinThickFRP);
            }
            /// <summary>
            /// Runs the steps in dependency order. Later steps read fields written by earlier ones,
            /// so reordering the calls would feed stale or zero values forward.
            /// </summary>
            protected override void Calculation(bool CalMinThickFRP = false)
            {

                // Step1 must precede Step2, because Step2's AlphaFRP uses the Efd set in Step1.
                Step1(true);
                Step2(true);
                if (!Step3(true)) Step4(true);
                Step5(true);
                
                if (CalMinThickFRP)
                {
                    // The for header has no increment and no exit test. k advances only on the
                    // failing paths below, and the loop ends only through one of the break
                    // statements.
                    for (int k = 0; true; )
                    {
                        // Trial thickness in mm rises in 0.05 steps from 0.50. For example, k = 0
                        // gives 0.50 and k = 10 gives 1.00.
                        double tfm = 0.50 + k * 0.05;
                        // Trial steps are run without the printing flag, so failed trials add
                        // nothing to PresentCalculation.
                        Step6(tfm);
                        Step7(tfm);
                        // Step8's result decides whether Step9 or Step10 completes the trial.
                        // Step11 and Step12 then judge it.
                        if (Step8())
                            Step9();
                        else
                            Step10();
                        // A trial thickness is accepted only when Step11 and then Step12 both
                        // return true.
                        if (Step11())
                        {
                            if (Step12())
                            {
                                // Reports the first passing trial thickness tfm as the minimum,
                                // together with the laminate width it assumes.
                                PresentWarning.AppendFormat("With FRP laminate width:\n\tw_f = {0} (mm)\u0008b\n", wf.ToString("f0"));
                                PresentWarning.AppendFormat("Minimum of FRP laminate thickness:\n\tt_fm = {0} (mm)\u0008b\n", tfm.ToString("f2"));

                                // Re-runs the same chain with the field tf, not the trial tfm. The
                                // verdict below therefore describes the thickness held by the
                                // instance.
                                Step6(tf);
                                Step7(tf);
                                if (Step8())
                                    Step9();
                                else
                                    Step10();
                                // Step11's return value is ignored here. The moment check is made
                                // directly on Mrd and Mrq in the next line.
                                Step11();
                                // Because of the && operator, Step12 runs here only when Mrd >=
                                // Mrq. If it does not pass, the else branch calls Step12 again to
                                // separate a moment shortfall from a failed stress check.
                                if (Mrd >= Mrq && Step12())
                                {
                                    PresentWarning.AppendFormat("With, t_f = {0} (mm) :\u0008g\n", tf.ToString("f2"));
                                    // Mrd >= Mrq holds in this branch, so only ">" or "=" can be
                                    // printed.
                                    PresentWarning.AppendFormat("M_rd = {0} (kNm) {2} M_rq = {1} (kNm)\u0008g\n", Mrd.ToString("f2"), Mrq.ToString("f2"), Mrd > Mrq ? ">" : "=");
                                    PresentWarning.AppendFormat("The strengthened section is capable of sustaining the new required moment strength.\u0008g");
                                }
                                else
                                {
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
                                // CheckWarning is set to true whenever a trial thickness passed,
                                // even if the re-run with tf then reports a shortfall or a failed
                                // stress check.
                                CheckWarning = true;
                                break;
                            }
                            else
                            {
                                // Step12 failed at this trial. The search gives up once tfm
                                // reaches 5 mm; otherwise it tries the next thickness.
                                if (tfm >= 5)
                                {
                                    PresentWarning.Append("The stress level in the reinforcing steel is not within the recommended limit.\u0008r\n");
                                    PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength.\u0008r");
                                    CheckWarning = false;
                                    break;
                                }
                                else
                                {
                                    // This is the only increment on this path. Without it the loop
                                    // would retry the same tfm forever.
                                    k++;
                                }
                            }
                        }
                        else
                        {
                            // Step11 failed. Step8 is evaluated again here, and if it is false, or
                            // the 5 mm ceiling has been reached, no thickness is accepted and the
                            // search stops.
                            if (!Step8() || tfm >= 5)
                            {

                                PresentWarning.Append("The stress level in concrete is not within the recommended limit.\u0008r\n");
                                PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength.\u0008r");
                                CheckWarning = false;
                                break;
                            }
                            else
                            {
                                k++;
                            }
                        }
                    }
                }
                else
                {
                    // Without the search, Steps 6 to 13 run once for the field tf with printing
                    // on, so the full trace appears in PresentCalculation.
                    Step6(tf, true);
                    Step7(tf, true);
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
            /// Sets the FRP design ultimate strain efu and the design modulus Efd by dividing the
            /// characteristic values by the FRP partial factor.
            /// </summary>
            private void Step1(bool ContentCalculation = false)
            {
                // Example: efk = 0.017 with FactorPartialFRP = 1.2 gives efu = 0.014167, printed
                // as 0.0142.
                efu = efk / FactorPartialFRP;

                Efd = Efk / FactorPartialFRP;

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("STEP 1: CALCULATE THE FRP SYSTEM DESIGN MATERIAL PROPERTIES:\u0008b\n");

                    PresentCalculation.AppendFormat("\tDesign ultimate strain (elongation):\n");
                    PresentCalculation.AppendFormat("\t\tε_fd\t= ε_fk / γ_f\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / {1}\n", efk.ToString("f4"), FactorPartialFRP.ToString());
                    PresentCalculation.AppendFormat("\t\t    \t= {0} \n", efu.ToString("f4"));

                    PresentCalculation.AppendFormat("\tDesign modulus of elasticity:\n");
                    PresentCalculation.AppendFormat("\t\tE_fd\t= E_fk / γ_f\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / {1}\n", Efk.ToString("f0"), FactorPartialFRP.ToString());
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Mpa)\n", Efd.ToString("f0"));
                }
            }
            /// <summary>
            /// Sets the concrete and steel design strengths, the fixed ultimate concrete strain,
            /// and the creep-reduced concrete modulus with the modular ratios derived from it.
            /// </summary>
            private void Step2(bool ContentCalculation = false)
            {
                
                fcd = fck / FactorPartialConcrete;
                fsd = fyk / FactorPartialSteel;
                // The ultimate concrete strain is a fixed constant, not an input.
                ec = 0.0035;
                // Long-term creep is modelled by dividing Ec by (1 + φ). For example, Ec = 30000
                // with φ = 2 gives Ece = 10000 MPa.
                Ece = Ec / (1 + FactorCreepConcrete);
                // This equals Es / Ece written without using Ece. For example, Es = 200000, Ec =
                // 30000 and φ = 2 give AlphaSteel = 200000 × 3 / 30000 = 20.
                AlphaSteel = Es * (1 + FactorCreepConcrete) / Ec;
                // This uses the design modulus Efd from Step1, so Step1 must have run first.
                AlphaFRP = Efd * (1 + FactorCreepConcrete) / Ec;
                

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 2: PRELIMINARY CALCULATIONS:\u0008b\n");

                    PresentCalculation.AppendFormat("\tConcrete material:\n");
                    PresentCalculation.AppendFormat("\t+ The material safety factor of concrete:\n");
                    PresentCalculation.AppendFormat("\t\tγ_c\t= {0} \n", FactorPartialConcrete.ToString("f2"));

                    PresentCalculation.AppendFormat("\t+ The design compression stress in the concrete:\n");
                    PresentCalculation.AppendFormat("\t\tf_cd\t= f_ck / γ_c\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / {1}\n", fck.ToString("f0"), FactorPartialConcrete.ToString());
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Mpa)\n", fcd.ToString("f0"));

                    PresentCalculation.AppendFormat("\t+ The maximum usable compression strain in the concrete:\n");
                    PresentCalculation.AppendFormat("\t\tε_c\t= {0} \n", ec.ToString("f4"));

                    PresentCalculation.AppendFormat("\tSteel material:\n");

                    PresentCalculation.AppendFormat("\t+ The material safety factor of steel:\n");
                    PresentCalculation.AppendFormat("\t\tγ_s\t= {0} \n", FactorPartialSteel.ToString("f2"));

                    PresentCalculation.AppendFormat("\t+ The design compression stress in the concrete:\n");
                    PresentCalculation.AppendFormat("\t\tf_sd\t= f_yk / γ_s\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / {1}\n", fyk.ToString("f0"), FactorPartialSteel.ToString());
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Mpa)\n", fsd.ToString("f0"));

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
            /// <summary>
            /// Checks whether the original service moment Mo cracks the soffit, using the uncracked
            /// transformed T-section. When it does not, the method stores that section's neutral
            /// axis and inertia and returns true.
            /// </summary>
            private bool Step3(bool ContentCalculation = false)
            {
                // This is the centroid depth from the top fibre: the flange, web and steel area
                // moments divided by the total transformed area. The steel is weighted by (α_s −
                // 1) because the concrete it displaces is already counted in the web term.
                double Cre = (bf * hf * hf / 2 + b * hw * (hf + hw / 2) + (AlphaSteel - 1) * Ast * dst) / (bf * hf + b * hw + (AlphaSteel - 1) * Ast);
                // The gross transformed inertia about that centroid, built with the parallel-axis
                // rule: each rectangle's own inertia plus its area times its offset squared, plus
                // the steel term.
                double Ie = bf * Math.Pow(hf, 3) / 12 + bf * hf * Math.Pow(Cre - hf / 2, 2) + b * Math.Pow(hw, 3) / 12 + b * hw * Math.Pow(Cre - hf - hw / 2, 2) + (AlphaSteel - 1) * Ast * Math.Pow(dst - Cre, 2);
                // Mo in kNm is multiplied by 10^6 to give N·mm, so with mm lengths the soffit
                // stress comes out in N/mm² (MPa).
                double ore = Mo * Math.Pow(10, 6) / Ie * (h - Cre);

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 3: CHECKING ON BEAM CRACKING DUE TO ORIGINAL LOADING:\u0008b\n");

                    PresentCalculation.AppendFormat("\tThe distance to the centre of gravity from the beams upper side, y_o, can be calculated according to:\n");
                    PresentCalculation.AppendFormat("\t\ty_o\t= [b_f x h_f x h_f / 2 + b_w x h_w x (h_f + h_w / 2) + (α_s - 1) x A_s x d_s] / [b_f x h_f + b_w x h_w + (α_s - 1) x A_s]\n");
                    PresentCalculation.AppendFormat("\t\t   \t= [{0} x {1} x {1} / 2 + {2} x {3} x ({1} + {3} / 2) + ({4} - 1) x {5} x {6}] / [{0} x {1} + {2} x {3} + ({4} - 1) x {5}]\n", bf, hf, b, hw, AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t   \t= {0} (mm) = {1} (cm)\n", Cre.ToString("f2"), (Cre / 10).ToString("f2"));




                    PresentCalculation.AppendFormat("\tMoment of interia in stage I, I_1, can then be calculated:\n");
                    PresentCalculation.AppendFormat("\t\tI_1\t= I_c + (α_s - 1) x I_s \n");
                    PresentCalculation.AppendFormat("\t\t   \t= (b_f x h_f^3) / 12 + b_f x h_f x (y_o - h_f/2)^2 + (b_w x h_w^3) / 12 + b_w x h_w x (y_o - h_f - h_w/2)^2 + (α_s - 1) x A_s x (d_s - y_o)^2\n");
                    PresentCalculation.AppendFormat("\t\t   \t= ({0} x {1}^3) / 12 + {0} x {1} x ({4} - {1}/2)^2 + ({2} x {3}^3) / 12 + {2} x {3} x ({4} - {1} - {3}/2)^2 + ({5} - 1) x {6} x ({7} - {4})^2\n",
                                                            bf, hf, b, hw, Cre.ToString("f0"), AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t   \t= {0} (mm^4) = {1} (cm^4)\n", Ie.ToString("E2"), (Ie / Math.Pow(10, 4)).ToString("f0"));


                    PresentCalculation.AppendFormat("\tThe maximum stress in the beam’s underside can respectively be calculated: M_o (original service load)\n");
                    PresentCalculation.AppendFormat("\t\tσ_cu\t= M_o / I_1 x (h - y_o)\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} * 10^6 / {1} x ({2} - {3})\n", Mo.ToString("f2"), Ie.ToString("E2"), h.ToString("f0"), Cre.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (N/mm^2)\n", ore.ToString("f2"));

                    // These comparison symbols and the wording below only affect the printed text.
                    // The branch that sets fields is the one after this block.
                    PresentCalculation.AppendFormat("\tBecause σ_cu = {0} (Mpa) {2} f_ctm = {1} (Mpa), ", ore.ToString("f2"), fctm.ToString("f2"), ore < fctm ? "<" : ore == fctm ? "=" : ">");
                    PresentCalculation.AppendFormat("so {0}\u0008g\n", ore <= fctm ? "the concrete cannot assumed being cracked" : "the concrete can assumed being cracked");
                }

                // The test is strict, so a stress exactly equal to fctm counts as cracked and
                // sends Calculation on to Step4.
                if (ore < fctm)
                {
                    I = Ie;
                    xo = Cre;
                    return true;
                }
                else
                    return false;
            }
            /// <summary>
            /// Finds the cracked (phase II) neutral axis depth by balancing the first moment of the
            /// compressed concrete against the transformed steel α_s·A_s, ignoring concrete in
            /// tension. It first assumes the axis lies in the flange and switches to the web form
            /// if that depth exceeds hf.
            /// </summary>
            private void Step4(bool ContentCalculation = false)
            {
                // Dividing ½·bf·x² = α_s·A_s·(d − x) by α_s·A_s gives (B/2)·x² + x − d = 0, whose
                // positive root is the expression on the next line.
                double B = bf / (AlphaSteel * Ast);
                // Example: bf = 600, α_s = 20 and Ast = 1000 give B = 0.03. With dst = 450 this
                // gives x = (sqrt(28) − 1) / 0.03 ≈ 143 mm.
                double xo1 = (Math.Sqrt(2 * B * dst + 1) - 1) / B;


                double xo2 = 0, A = 0, C = 0, BB = 0;
                double I2 = 0;

                // If hf = 100, the 143 mm from the example exceeds it, so that case takes the web
                // branch.
                if (xo1 <= hf)
                {
                    // This is the compressed flange rectangle about its top edge (bf·x³/3) plus
                    // the full α_s steel term, since cracked concrete is excluded rather than
                    // replaced.
                    I2 = bf * Math.Pow(xo1, 3) / 3 + AlphaSteel * Ast * Math.Pow(dst - xo1, 2);
                    xo = xo1;
                    I = I2;
                }
                else
                {
                    // These are the coefficients of b·x² + BB·x + C = 0, obtained by expanding the
                    // flange block plus the web strip below hf and setting the result equal to the
                    // steel term.
                    A = b;
                    BB = 2 * (bf * hf - b * hf + AlphaSteel * Ast);
                    C = -(bf * hf * hf - b * hf * hf + 2 * AlphaSteel * Ast * dst);

                    // With bf ≥ b, C is negative, so the discriminant exceeds BB² and this root is
                    // the positive one.
                    xo2 = (-BB + Math.Sqrt(BB * BB - 4 * A * C)) / (2 * A);
                    // This is the full flange with the parallel-axis offset, plus the compressed
                    // web below the flange about the neutral axis, plus the transformed steel.
                    I2 = bf * Math.Pow(hf, 3) / 12 + bf * hf * Math.Pow(xo2 - hf / 2, 2) + b * Math.Pow(xo2 - hf, 3) / 3 + AlphaSteel * Ast * Math.Pow(dst - xo2, 2);
                    xo = xo2;
                    I = I2;
                }

                // Printing uses only the values computed above, so it can be skipped without
                // changing any field.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 4: CALCULATE THE DISTANCE TO THE NEUTRAL AXIS AND MOMENT OF INERTIA IN PHASE II:\u0008b\n");

                    PresentCalculation.AppendFormat("\tIn this case, the axis of the centre of gravity is determined from an equation for the static moment around the neutral plane.\n");
                    PresentCalculation.AppendFormat("\tWith the assumption that the neutral axis is in the flange the level arm x can then be calculated:\n");
                    PresentCalculation.AppendFormat("\t\t1/2 x b_f x x_o^2 = α_s x A_s x (d - x_o)\n");

                    PresentCalculation.AppendFormat("\t\tUse: \tB \t= b_f / (α_s x A_s)\n");
                    PresentCalculation.AppendFormat("\t\t     \t  \t= {0} / ({1} x {2})\n", bf, AlphaSteel.ToString("f0"), Ast.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t     \t  \t= {0}\n", B.ToString("f2"));

                    PresentCalculation.AppendFormat("\t\t⇒   \tx_o\t= [sqrt(2 x B x d_s + 1) - 1] / B\n");
                    PresentCalculation.AppendFormat("\t\t     \t   \t= [sqrt(2 x {0} x {1} + 1) - 1] / {0}\n", B.ToString("f2"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t     \t   \t= {0} (mm)\n", xo1.ToString("f2"));

                    if (xo1 <= hf)
                    {
                        PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was correct:\n");
                        PresentCalculation.AppendFormat("\t\tx_o {1} h_f = {0} (mm)\n", hf, xo1 < hf ? "= " + xo1.ToString("f2") + "(mm) <" : "=");
                        PresentCalculation.AppendFormat("\tThe moment of inertia in phase II can be calculated according to:\n");
                        PresentCalculation.AppendFormat("\t\tI_2\t= I_c + α_s x I_s\n");
                        PresentCalculation.AppendFormat("\t\t   \t= (b_f x x_o^3) / 3 + α_s x A_s x (d_s - x_o)^2\n");
                        PresentCalculation.AppendFormat("\t\t   \t= ({0} x {1}^3) / 3 + {2} x {3} x ({4} - {1})^2\n", bf, xo1.ToString("f0"), AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                        PresentCalculation.AppendFormat("\t\t   \t= {0} (mm^4) = {1} (cm^4)\n", I2.ToString("E2"), (I2 / Math.Pow(10, 4)).ToString("f0"));
                    }
                    else
                    {

                        PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was not correct:\n");
                        PresentCalculation.AppendFormat("\t\tx_o = {1} (mm) > h_f = {0} (mm)\n", hf, xo1.ToString("f2"));

                        PresentCalculation.AppendFormat("\tThe flange the level arm x can be calculated:\n");
                        PresentCalculation.AppendFormat("\t  \tb_f x h_f x (x_o - h_f/2) + 1/2 x b_w x (x_o - h_f)^2 = α_s x A_s x (d - x_o)\n");

                        PresentCalculation.AppendFormat("\t⇒\tb_f x h_f x x_o - b_f x h_f x h_f/2 + 1/2 x b_w x x_o^2 - 1/2 x b_w x 2 x x_o x h_f + 1/2 x b_w x h_f^2 = α_s x A_s x d - α_s x A_s x x_o\n");
                        PresentCalculation.AppendFormat("\t⇒\tb_w x x_o^2 + 2 x (b_f x h_f - b_w x h_f + α_s x A_s) x x_o - (b_f x h_f^2 - b_w x h_f^2 + 2 x α_s x A_s x d) = 0\n");
                        PresentCalculation.AppendFormat("\tWith:\n");
                        PresentCalculation.AppendFormat("\t\tA\t= b_w\n");
                        PresentCalculation.AppendFormat("\t\t \t= {0}\n", A);
                        PresentCalculation.AppendFormat("\t\tB\t= 2 x (b_f x h_f - b_w x h_f + α_s x A_s)\n");
                        PresentCalculation.AppendFormat("\t\t \t= 2 x ({0} x {1} - {2} x {1} + {3} x {4})\n", bf, hf, b, AlphaSteel.ToString("f0"), Ast.ToString("f0"));
                        PresentCalculation.AppendFormat("\t\t \t= {0}\n", BB.ToString("f0"));

                        PresentCalculation.AppendFormat("\t\tC\t= -(b_f x h_f^2 - b_w x h_f^2 + 2 x α_s x A_s x d)\n");
                        PresentCalculation.AppendFormat("\t\t \t= -({0} x {1}^2 - {2} x {1}^2 + 2 x {3} x {4} x {5})\n", bf, hf, b, AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                        PresentCalculation.AppendFormat("\t\t \t= {0}\n", C.ToString("f0"));
                        PresentCalculation.AppendFormat("\t⇒ \tx_o\t= [- B + sqrt(B^2 - 4 x A x C)] / (2 x A)\n");
                        PresentCalculation.AppendFormat("\t   \t   \t= [- {1} + sqrt({1}^2 - 4 x {0} x {2}] / (2 x {0})\n", A.ToString("f0"), BB.ToString("f0"), C.ToString("f0"));
                        PresentCalculation.AppendFormat("\t   \t   \t= {0} (mm)\n", xo2.ToString("f2"));


                        PresentCalculation.AppendFormat("\tThe moment of inertia in phase II can be calculated according to:\n");
                        PresentCalculation.AppendFormat("\t\tI_2\t= I_c + α_s x I_s\n");
                        PresentCalculation.AppendFormat("\t\t   \t= (b_f x h_f^3) / 12 + b_f x h_f x (x_o - h_f/2)^2 + [b_w x (x_o - h_f)^3]/3 + α_s x A_s x (d_s - x_o)^2\n");
                        PresentCalculation.AppendFormat("\t\t   \t= ({0} x {1}^3) / 12 + {0} x {1} x ({2} - {1}/2)^2 + [{3} x ({2} - {1})^3]/3 + {4} x {5} x ({6} - {2})^2\n",
                                                        bf, hf, xo2.ToString("f0"), b, AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                        PresentCalculation.AppendFormat("\t\t   \t= {0} (mm^4) = {1} (cm^4)\n", I2.ToString("E2"), (I2 / Math.Pow(10, 4)).ToString("f0"));
                    }
                }
            }
            private void Step5(bool ContentCalculation = false)
            {
                // The xo terms cancel, leaving Mdl·10^6·(h − xo)/(Ece·I), the bending strain at
                // distance h − xo below the neutral axis.
                eo = Mdl * Math.Pow(10, 6) * xo / (Ece * I) * (h - xo) / xo;

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 5: INITIAL STRAINS AT EXTREME FIBRES:\u0008b\n");

                    PresentCalculation.AppendFormat("\tThe existing state of strain is calculated assuming the only loads acting on the beam at the time of the FRP installation are M_DL\n");
                    PresentCalculation.AppendFormat("\t\tε_o\t= ε_co x (h - x) / x\n");
                    PresentCalculation.AppendFormat("\t\t   \t= (M_DL x x) / (E_ce x I) x [(h - x) / x]\n");
                    PresentCalculation.AppendFormat("\t\t   \t= ({0} x 10^6 x {1}) / ({2} x {3}) x [({4} - {1}) / {1}]\n",
                                                    Mdl.ToString("f2"), xo.ToString("f0"), Ece.ToString("f0"), I.ToString("E2"), h);
                    PresentCalculation.AppendFormat("\t\t   \t= {0}\n", eo.ToString("f4"));
                }
            }
            /// <summary>
            /// Sets the laminate area from the fixed width wf and the supplied thickness. The
            /// parameter tf shadows the field of the same name, so search trials do not overwrite
            /// the field.
            /// </summary>
            private void Step6(double tf, bool ContentCalculation = false)
            {
                // Example: wf = 100 mm and tf = 1.2 mm give Af = 120 mm².
                Af = wf * tf;

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 6: PROPERTIES OF THE EXTERNALLY BONDED FRP REINFORCEMENT:\u0008b\n");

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
            /// <summary>
            /// Sets the effective FRP design strain efe for the supplied thickness. It takes the
            /// smallest of the debonding strain, 0.008 and 0.9·efu.
            /// </summary>
            private void Step7(double tf, bool ContentCalculation = false)
            {
                // The factor 1 is the single ply count. Because tf sits under the square root in
                // the denominator, thicker trial laminates get a lower debonding strain. Example:
                // fcd = 20, Efd = 191667 and tf = 1.2 give efd ≈ 0.41 × sqrt(20 / 230000) ≈
                // 0.0038.
                efd = 0.41 * Math.Sqrt(fcd / (1 * Efd * tf));
                // The debonding strain is capped at 0.008.
                double efmax = Math.Min(efd, 0.008);
                // With efu = 0.0142, 0.9·efu ≈ 0.0128, so in the example above efe = 0.0038 and
                // debonding governs.
                efe = Math.Min(efmax, 0.90 * efu);

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 7: DETERMINE THE DESIGN STRAIN OF THE FRP SYSTEM:\u0008b\n");

                    PresentCalculation.AppendFormat("\tThe design strain of FRP accounting for debonding failure mode ε_fd is calculated using (Eq.10-2 from 440.2R-08)\n");
                    PresentCalculation.AppendFormat("\t\tε_fd  \t= 0.41 x sqrt[f_c / (n x t_f x E_f)]\n");
                    PresentCalculation.AppendFormat("\t\t      \t= 0.41 x sqrt[{0} / (1 x {1} x {2})]\n", fcd.ToString("f2"), tf, Efd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t      \t= {0} {1} 0.008\n", efd.ToString("f4"), efd < 0.008 ? "<" : efd == 0.008 ? "=" : ">");
                    PresentCalculation.AppendFormat("\t⇒\tε_fd\t= {0}\n", efmax.ToString("f4"));

                    // The comparison symbol and the governing-mode message here only affect the
                    // printed text. efe has already been fixed above.
                    PresentCalculation.AppendFormat("\tBecause, ε_fd = {0} {2} ε_fu = {1}\n", efd.ToString("f4"), efu.ToString("f4"), efmax < efu ? "<" : efd == efu ? "=" : ">");
                    PresentCalculation.AppendFormat("\tSo, ε_f = {0} {1}\n", efe.ToString("f4"), efmax <= efu ?
                                                                                                            "debonding controls the design of the FRP systems\u0008g" :
                                                                                                            "the rupture strain controls the design of the FRP systems\u0008g");
                }
            }


        }
    }
}

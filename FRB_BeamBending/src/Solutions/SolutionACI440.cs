/*
 * Sizes an externally bonded FRP laminate for the flexural strengthening of a singly reinforced
 * concrete section, following ACI 440.2R, and writes the working as formatted text. SolutionACI440
 * only picks the case object. CaseSinglyReinforced does all the work inside its own constructor,
 * through Calculation. Calculation chains numbered steps that pass results to one another through
 * inherited fields such as efu, Efd, xo, I, eo, ef, efe, ece and c, so the steps must run in
 * order. With the search flag set, trial thicknesses are tried until one passes the checks, and
 * the outcome goes to PresentWarning. Without it, the steps run once on the field tf and write the
 * full detail to PresentCalculation.
 */
using System;
using System.Linq;
using FRB_BeamBending.Variables;

namespace FRB_BeamBending.Solutions
{
    public partial class SolutionACI440 : BaseSolution
    {
        /// <summary>
        /// Markers the calculation detail reads, as the other files write them: bold heading (then a new line), green text
        /// </summary>
        private const string SKey = "\bb\n";
        private const string SKeyColor = "\bg";
        /// <summary>
        /// Forwards the general data and the thickness-search flag to the base. The flag also
        /// reaches the four case factory overrides below as their CalMinThickFRP argument.
        /// </summary>
        public SolutionACI440(VariableGeneral DataGeneral, bool CalMinThickFRP = false)
            : base(DataGeneral, CalMinThickFRP)
        {
        }
        /// <summary>
        /// Each factory override stores a new case object in Case, passing on the base's DataLoad,
        /// DataBeam and the search flag. CaseSinglyReinforced, for one, runs its whole calculation
        /// inside its constructor.
        /// </summary>
        protected override void CaseSingly(bool CalMinThickFRP)
        {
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
        private partial class CaseSinglyReinforced : BaseCaseCalculationACI440
        {
            /// <summary>
            /// Writes the two heading lines first and then runs Calculation, so the detail text
            /// always opens with the headings before any step output.
            /// </summary>
            public CaseSinglyReinforced(ParameterLoad DataLoad, ParameterBeam DataBeam, bool CalMinThickFRP = false)
                : base(DataLoad, DataBeam, CalMinThickFRP)
            {
                NameCase = "ACI440 - SINGLY REINFORCED CROSS SECTION";
                PresentCalculation.AppendLine("CALCULATION DETAILS\b" + "bheader1");
                PresentCalculation.AppendLine(NameCase + "\b" + "bheader2" + "\n");
                // Runs from the constructor. The base constructor has already run at this point,
                // so the inherited inputs and the output builders are available here.
                Calculation(CalMinThickFRP);
            }
            /// <summary>
            /// Here the parameter is the thickness-search flag passed in from the constructor. It
            /// does not switch the detail text on or off. Steps 1 to 5 always write their detail;
            /// the steps after them write detail only in the non-search branch.
            /// </summary>
            protected override void Calculation(bool ContentCalculation)
            {
                // Order matters. Step1 sets Efd, which Step2 needs for AlphaFRP. Step2 sets
                // AlphaSteel, fcd and Ece for Steps 3 to 5. Step3 or Step4 sets xo and I, which
                // Step5 needs for the initial strain eo.
                Step1(true);
                Step2(true);
                if (!Step3(true)) Step4(true);
                Step5(true);
                if (ContentCalculation)
                {
                    // i counts trial thicknesses. The trial value grows in steps of 0.05 from 0.5:
                    // i = 0 gives 0.5, i = 1 gives 0.55, i = 2 gives 0.60.
                    int i = 0;
                    while (true)
                    {
                        double tfMin = 0.5 + i * 0.05;
                        // Search passes write no detail. Step6 and Step7 take the trial tfMin as
                        // their parameter, which hides the field tf inside them. So Af and ef
                        // follow the trial value, not tf.
                        Step6(tfMin, false);
                        Step7(tfMin, false);
                        // Step8 resets c to 0.2h on every trial, so each thickness starts from the
                        // same neutral-axis estimate.
                        Step8(false);
                        Step12(false);
                        // A trial counts only if Step13 passes and c stays positive. Any other
                        // result goes to the concrete-strain branch below.
                        if (Step13(false) && c > 0.0)
                        {
                            if (Step14(false))
                            {
                                // The "\b" + "b" suffix is the bold marker described for SKey.
                                // Width and thickness go into the warning text ahead of the final
                                // moment check.
                                PresentWarning.AppendFormat("With FRP laminate width:\n\tw_f = {0} (mm)" + "\b" + "b\n", wf.ToString("f0"));
                                PresentWarning.AppendFormat("Minimum of FRP laminate thickness:\n\tt_fm = {0} (mm)" + "\b" + "b\n", tfMin.ToString("f2"));
                                // Reruns the chain with the field tf rather than tfMin. This
                                // resets c and recomputes Af, ef and the later steps before Mrd is
                                // compared with Mrq.
                                Step6(tf, false);
                                Step7(tf, false);
                                Step8(false);
                                Step12(false);
                                Step13(false);
                                // Success needs both the moment check and Step14 after the rerun.
                                // Otherwise Step14 is evaluated again below, to pick which red
                                // message is written.
                                if (Mrd >= Mrq && Step14(false))
                                {
                                    PresentWarning.AppendFormat("With, t_f = {0} (mm) :" + "\b" + "g\n", tf.ToString("f2"));
                                    PresentWarning.AppendFormat("M_rd = {0} (kNm) " + (Mrd > Mrq ? ">" : "=") + " M_rq = {1} (kNm)" + "\b" + "g\n", Mrd.ToString("f2"), Mrq.ToString("f2"));
                                    PresentWarning.AppendFormat("The strengthened section is capable of sustaining the new required moment strength." + "\b" + "g");
                                }
                                else
                                {
                                    if (Step14(false))
                                    {
                                        PresentWarning.AppendFormat("With, t_f = {0} (mm) :" + "\b" + "r\n", tf.ToString("f2"));
                                        PresentWarning.AppendFormat("M_rd = {0} (kNm) < M_rq = {1} (kNm)" + "\b" + "r\n", Mrd.ToString("f2"), Mrq.ToString("f2"));
                                        PresentWarning.AppendFormat("The strengthened section is not capable of sustaining the new required moment strength." + "\b" + "r");
                                    }
                                    else
                                    {
                                        PresentWarning.Append("The stress level in the reinforcing steel is not within the recommended limit." + "\b" + "r\n");
                                    }
                                }
                                // CheckWarning is set to true whenever a trial passed Step14, even
                                // when the moment check that follows failed. The loop then ends.
                                CheckWarning = true;
                                break;
                            }
                            else
                            {
                                // When Step14 fails, the loop moves to the next thickness while
                                // tfMin is under 5. At 5 or above it stops with the steel-stress
                                // messages and CheckWarning set to false.
                                if (tfMin < 5) i++;
                                else
                                {
                                    PresentWarning.Append("The stress level in the reinforcing steel is not within the recommended limit." + "\b" + "r\n");
                                    PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength." + "\b" + "r");
                                    CheckWarning = false;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Step9 runs here to set efe and ece and to write PresentResult. The
                            // search stops with the concrete messages if Step9 reports concrete
                            // crushing, if c is not positive, if c exceeds h, or if the trial has
                            // reached 5.
                            if (!(Step9(false, 0) && !(c <= 0.0)) || c > h || tfMin >= 5)
                            {
                                PresentWarning.Append("The stress level in concrete is not within the recommended limit." + "\b" + "r\n");
                                PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength." + "\b" + "r");
                                CheckWarning = false;
                                break;
                            }
                            // Reached only when Step9 chose the FRP-fracture mode and 0 < c ≤ h,
                            // so the next thickness is tried.
                            i++;
                        }
                    }
                }
                else
                {
                    // Non-search path: one pass on the field tf with full detail, running through
                    // Step15.
                    Step6(tf, true);
                    Step7(tf, true);
                    Step8(true);
                    Step12(true);
                    Step13(true);
                    Step14(true);
                    Step15(true);
                }
            }
            /// <summary>
            /// Design FRP properties. The ultimate strain is reduced by the environmental factor,
            /// while the modulus is taken unreduced. For example, efk = 0.0170 gives efu = 0.95 ×
            /// 0.0170 = 0.01615.
            /// </summary>
            private void Step1(bool ContentCalculation = false)
            {
                // Fixed at 0.95 whatever the exposure. The detail text below states the
                // interior-exposure assumption that matches it.
                double Ced = 0.95;
                efu = Ced * efk;
                Efd = Efk;
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("STEP 1: CALCULATE THE FRP SYSTEM DESIGN MATERIAL PROPERTIES:" + "\b" + "b\n");
                    PresentCalculation.AppendFormat("\tThe beam is located in an interior space and a CFRP material will be used.\n");
                    PresentCalculation.AppendFormat("\tTherefore, per Table 9.1 (ACI 440.2R-44), an environmental reduction factor of 0.95 (C_E = 0.95) is suggested (Interior exposure).\n");
                    PresentCalculation.AppendFormat("\tDesign ultimate strain (elongation):\n");
                    PresentCalculation.AppendFormat("\t\tε_fd\t= C_E x ε_fk\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x {1}\n", Ced.ToString(), efk.ToString("f4"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0} \n", efu.ToString("f4"));
                    PresentCalculation.AppendFormat("\tDesign modulus of elasticity:\n");
                    PresentCalculation.AppendFormat("\t\tE_fd\t= E_fk = {0} (Mpa)\n", Efd.ToString("f0"));
                }
            }
            /// <summary>
            /// Sets the concrete and steel values that Steps 3 to 11 read, along with the
            /// creep-reduced modulus and the modular ratios.
            /// </summary>
            private void Step2(bool ContentCalculation = false)
            {
                // Below fck = 28 the factor is fixed at 0.85. Above it, the factor is floored at
                // 0.65. For example, fck = 30 gives 1.05 − 0.05 × 30 / 6.9 ≈ 0.83, and fck = 60
                // gives about 0.615, which is raised to 0.65.
                if (fck < 28) Beta1 = 0.85;
                else Beta1 = Math.Max(1.05 - 0.05 * fck / 6.9, 0.65);
                // For example, fck = 25 gives Ec = 4700 × 5 = 23500 MPa.
                Ec = 4700 * Math.Sqrt(fck);
                fcd = fck;
                ec = 0.0035;
                fsd = fyk;
                // Long-term modulus. For example, Ec = 23500 with FactorCreepConcrete = 2 gives
                // 23500 / 3 ≈ 7833 MPa.
                Ece = Ec / (1 + FactorCreepConcrete);
                // This equals Es / Ece, as the detail text shows. For example, Es = 200000 with
                // the numbers above gives 200000 × 3 / 23500 ≈ 25.5. AlphaFRP follows the same
                // pattern with Efd.
                AlphaSteel = Es * (1 + FactorCreepConcrete) / Ec;
                AlphaFRP = Efd * (1 + FactorCreepConcrete) / Ec;
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\n" + "STEP 2: PRELIMINARY CALCULATIONS:" + "\b" + "b\n");
                    PresentCalculation.AppendFormat("\tConcrete material:\n");
                    PresentCalculation.AppendFormat("\t+ β_1 from ACI 318-05, section 10.2.7.3:\n");
                    if (fck < 28) PresentCalculation.AppendFormat("\tBecause: f_ck ={0} (Mpa) < 28 (Mpa), so β_1\t= {1}\n", fck.ToString("f0"), Beta1.ToString("f2"));
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_ck ={0} (Mpa) > 28 (Mpa)\n", fck.ToString("f0"));
                        PresentCalculation.AppendFormat("\tSo,\tβ_1\t= 1.05 - 0.05 x f_ck / 6.9\n");
                        PresentCalculation.AppendFormat("\t   \t   \t= 1.05 - 0.05 x {0} / 6.9\n", fck.ToString("f0"));
                        PresentCalculation.AppendFormat("\t   \t   \t= {0} {1} 0.65\n", (1.05 - 0.05 * fck / 6.9).ToString("f2"), 1.05 - 0.05 * fck / 6.9 >= 0.65 ? "≥" : "<");
                        PresentCalculation.AppendFormat("\t⇒ \tβ_1\t= {0}\n", Beta1.ToString("f2"));
                    }
                    PresentCalculation.AppendFormat("\t+ Modulus of elasticity, E_c from ACI 318-05, section 8.5.1:\n");
                    PresentCalculation.AppendFormat("\t\tE_c\t= 4700 x sqrt(f_ck)\n");
                    PresentCalculation.AppendFormat("\t\t   \t= 4700 x sqrt({0})\n", fck.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t   \t= {0} (Mpa)\n", Ec.ToString("f0"));
                    PresentCalculation.AppendFormat("\t+ The design compression stress in the concrete:\n");
                    PresentCalculation.AppendFormat("\t\tf_cd\t= f_ck = {0} (Mpa)\n", fcd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t+ The maximum usable compression strain in the concrete:\n");
                    PresentCalculation.AppendFormat("\t\tε_cd\t= {0} \n", ece.ToString("f4"));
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
            private bool Step3(bool ContentCalculation = false)
            {
                // Centroid depth from the top of the section: the first moments of the gross b × h
                // area and the extra transformed steel area, divided by their total area.
                double Y0 = (b * h * h / 2 + (AlphaSteel - 1) * Ast * dst) / (b * h + (AlphaSteel - 1) * Ast);
                double Inert = b * Math.Pow(h, 3) / 12 + b * h * Math.Pow(Y0 - h / 2, 2) + (AlphaSteel - 1) * Ast * Math.Pow(dst - Y0, 2);
                double gMax = Mo * Math.Pow(10, 6) / Inert * (h - Y0);
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\n" + "STEP 3: CHECKING ON BEAM CRACKING DUE TO ORIGINAL LOADING:" + "\b" + "b\n");
                    PresentCalculation.AppendFormat("\tThe distance to the centre of gravity from the beams upper side, y_o, can be calculated according to:\n");
                    PresentCalculation.AppendFormat("\t\ty_o\t= [b x h x h/2 + (α_s - 1) x A_s x d_s] / [b x h + (α_s - 1) x A_s]\n");
                    PresentCalculation.AppendFormat("\t\t   \t= [{0} x {1} x {1}/2 + ({2} - 1) x {3} x {4}] / [{0} x {1} + ({2} - 1) x {3}]\n", b, h, AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t   \t= {0} (mm) = {1} (cm)\n", Y0.ToString("f2"), (Y0 / 10).ToString("f2"));
                    PresentCalculation.AppendFormat("\tMoment of interia in stage I, I_1, can then be calculated:\n");
                    PresentCalculation.AppendFormat("\t\tI_1\t= I_c + (α_s - 1) x I_s \n");
                    PresentCalculation.AppendFormat("\t\t   \t= (b x h^3) / 12 + b x h x (y_0 - h/2)^2 + (α_s - 1) x A_s x (d_s - y_0)^2\n");
                    PresentCalculation.AppendFormat("\t\t   \t= ({0} x {1}^3) / 12 + {0} x {1} x ({2} - {1}/2)^2 + ({3} - 1) x {4} x ({5} - {2})^2\n", b, h, Y0.ToString("f0"), AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t   \t= {0} (mm^4) = {1} (cm^4)\n", Inert.ToString("E2"), (Inert / Math.Pow(10, 4)).ToString("f0"));
                    PresentCalculation.AppendFormat("\tThe maximum stress in the beam’s underside can respectively be calculated: M_o (original service load)\n");
                    PresentCalculation.AppendFormat("\t\tσ_cu\t= M_o / I_1 x (h - y_o)\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} * 10^6 / {1} x ({2} - {3})\n", Mo.ToString("f2"), Inert.ToString("E2"), h.ToString("f0"), Y0.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (N/mm^2)\n", gMax.ToString("f2"));
                    PresentCalculation.AppendFormat("\tBecause σ_cu = {0} (Mpa) {2} f_ctm = {1} (Mpa), ", gMax.ToString("f2"), fctm.ToString("f2"), gMax < fctm ? "<" : gMax == fctm ? "=" : ">");
                    PresentCalculation.AppendFormat("so {0}" + "\b" + "g\n", gMax <= fctm ? "the concrete cannot assumed being cracked" : "the concrete can assumed being cracked");
                }
                // The test is strict, so a stress exactly equal to fctm counts as cracked here and
                // Step4 runs.
                if (gMax < fctm)
                {
                    I = Inert;
                    xo = Y0;
                    return true;
                }
                else
                    return false;
            }
            /// <summary>
            /// Cracked-section neutral-axis depth and moment of inertia. This always overwrites xo
            /// and I.
            /// </summary>
            private void Step4(bool ContentCalculation = false)
            {
                double B = b / (AlphaSteel * Ast);
                // Root of ½ b x² = αs As (d − x). Dividing by αs As gives (B/2) x² + x − d = 0,
                // and the positive root is [sqrt(2Bd + 1) − 1] / B.
                double Xo = (Math.Sqrt(2 * B * dst + 1) - 1) / B;
                // Concrete above the axis counts as b × x³ / 3 about the axis. The steel is added
                // with the full ratio AlphaSteel, not AlphaSteel − 1 as in Step3.
                double gInert = b * Math.Pow(Xo, 3) / 3 + AlphaSteel * Ast * Math.Pow(dst - Xo, 2);
                xo = Xo;
                I = gInert;
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\n" + "STEP 4: CALCULATE THE DISTANCE TO THE NEUTRAL AXIS AND MOMENT OF INERTIA IN PHASE II:" + "\b" + "b\n");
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
                    PresentCalculation.AppendFormat("\t\t   \t= {0} (mm^4) = {1} (cm^4)\n", gInert.ToString("E2"), (gInert / Math.Pow(10, 4)).ToString("f0"));
                }
            }
            private void Step5(bool ContentCalculation = false)
            {
                // xo cancels out, so this equals Mdl × 10^6 × (h − xo) / (Ece × I). With xo = 0
                // the expression divides by zero.
                eo = Mdl * Math.Pow(10, 6) * xo / (Ece * I) * (h - xo) / xo;
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\n" + "STEP 5: INITIAL STRAINS AT EXTREME FIBRES:" + "\b" + "b\n");
                    PresentCalculation.AppendFormat("\tThe existing state of strain is calculated assuming the only loads acting on the beam at the time of the FRP installation are M_DL\n");
                    PresentCalculation.AppendFormat("\t\tε_o\t= ε_co x (h - x) / x\n");
                    PresentCalculation.AppendFormat("\t\t   \t= (M_DL x x) / (E_ce x I) x [(h - x) / x]\n");
                    PresentCalculation.AppendFormat("\t\t   \t= ({0} x 10^6 x {1}) / ({2} x {3}) x [({4} - {1}) / {1}]\n", Mdl.ToString("f2"), xo.ToString("f0"), Ece.ToString("f0"), I.ToString("E2"), h);
                    PresentCalculation.AppendFormat("\t\t   \t= {0}\n", eo.ToString("f4"));
                }
            }
            /// <summary>
            /// The parameter tf, not the field, sets the laminate area. During the search it is the
            /// trial thickness, so Af = wf × tfMin.
            /// </summary>
            private void Step6(double tf, bool ContentCalculation = false)
            {
                Af = wf * tf;
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\n" + "STEP 6: PROPERTIES OF THE EXTERNALLY BONDED FRP REINFORCEMENT:" + "\b" + "b\n");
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
            /// Sets ef as the smallest of the debonding strain, 0.008 and 0.9 × efu. It needs efu
            /// from Step1 and fcd and Efd from Step2.
            /// </summary>
            private void Step7(double tf, bool ContentCalculation = false)
            {
                // The 1 is the ply count written as n in the detail text. For example, fcd = 30,
                // Efd = 230000 and tf = 1.0 give 0.41 × sqrt(30 / 230000) ≈ 0.00468.
                efd = 0.41 * Math.Sqrt(fcd / (1 * Efd * tf));
                double efMax = Math.Min(efd, 0.008);
                // With efu = 0.01615, the cap 0.9 × efu = 0.01454 is not reached in the example
                // above, so ef ≈ 0.00468 and debonding governs.
                ef = Math.Min(efMax, 0.9 * efu);
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\n" + "STEP 7: DETERMINE THE DESIGN STRAIN OF THE FRP SYSTEM:" + "\b" + "b\n");
                    PresentCalculation.AppendFormat("\tThe design strain of FRP accounting for debonding failure mode ε_fd is calculated using (Eq.10-2 from 440.2R-08)\n");
                    PresentCalculation.AppendFormat("\t\tε_fd  \t= 0.41 x sqrt[f_c / (n x t_f x E_f)]\n");
                    PresentCalculation.AppendFormat("\t\t      \t= 0.41 x sqrt[{0} / (1 x {1} x {2})]\n", fcd.ToString("f2"), tf, Efd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t      \t= {0} {1} 0.008\n", efd.ToString("f4"), efd < 0.008 ? "<" : efd == 0.008 ? "=" : ">");
                    PresentCalculation.AppendFormat("\t⇒\tε_fd\t= {0}\n", efMax.ToString("f4"));
                    PresentCalculation.AppendFormat("\tBecause, ε_fd = {0} {2} ε_fu = {1}\n", efd.ToString("f4"), efu.ToString("f4"), efMax < efu ? "<" : efd == efu ? "=" : ">");
                    PresentCalculation.AppendFormat("\tSo, ε_f = {0} {1}\n", ef.ToString("f4"), efMax <= efu ? "debonding controls the design of the FRP systems" + "\b" + "g" : "the rupture strain controls the design of the FRP systems" + "\b" + "g");
                }
            }
            /// <summary>
            /// Fixed starting estimate for the neutral axis. For example, h = 500 gives c = 100. It
            /// is reset on every call, whatever c held before.
            /// </summary>
            private void Step8(bool ContentCalculation = false)
            {
                c = 0.2 * h;
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\n" + "STEP 8: ESTIMATE c, THE DEPTH TO THE NEUTRAL AXIS:" + "\b" + "b\n");
                    PresentCalculation.AppendFormat("\tA reasonable initial estimate of c is 0.20h. The value if the c is adjusted after checking equilibrium.\n");
                    PresentCalculation.AppendFormat("\t\tc\t= 0.2 x h\n");
                    PresentCalculation.AppendFormat("\t\t \t= 0.2 x {0}\n", h.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t \t= {0} (mm)\n", c.ToString("f0"));
                }
            }
            /// <summary>
            /// Chooses the failure mode by comparing c with the balanced depth C. It sets efe and
            /// ece for that mode and records the result in PresentResult.
            /// </summary>
            private bool Step9(bool ContentCalculation = false, int i = 0)
            {
                // Depth at which concrete crushing and the FRP strain limit are reached together.
                // For example, ec = 0.0035, h = 500, ef = 0.0047 and eo = 0.0008 give 1.75 / 0.009
                // ≈ 194 mm. Then c = 100 ≤ 194, so the FRP governs and ece = 0.0055 × 100 / 400 ≈
                // 0.00138.
                double C = ec * h / (ec + ef + eo);
                if (c <= C)
                {
                    efe = ef;
                    ece = (ef + eo) * (c / (h - c));
                }
                else
                {
                    ece = ec;
                    // Concrete governs: the strain diagram is fixed at ec on top, and the initial
                    // strain eo is subtracted to get the FRP's own strain.
                    efe = ec * (h - c) / c - eo;
                }
                // Detail text is written only when i is 1. With the default of 0, as in the search
                // call, nothing is written even if the flag is true.
                if (ContentCalculation && i == 1)
                {
                    PresentCalculation.AppendFormat("\n" + "STEP 9: DETERMINE THE EFFECTIVE LEVEL OF STRAIN IN THE FRP REINFORCEMENT:" + "\b" + "b\n");
                    PresentCalculation.AppendFormat("\tThe effective strain level in the FRP may be found from Eq.10-3 (440.2R-08).\n");
                    PresentCalculation.AppendFormat("\t  \tε_c x [(h - c) / c] - ε_bi ≤ ε_f\n");
                    PresentCalculation.AppendFormat("\tDetermination of failure model:\n");
                    PresentCalculation.AppendFormat("\t\tc_n\t= (ε_c x h) / (ε_c + ε_f + ε_o)\n");
                    PresentCalculation.AppendFormat("\t\t   \t= ({0} x {1}) / ({0} + {2} + {3})\n", ec.ToString("f4"), h, ef.ToString("f4"), eo.ToString("f4"));
                    PresentCalculation.AppendFormat("\t\t   \t= {0} (mm)\n", C.ToString("f0"));
                    if (c <= C)
                    {
                        PresentCalculation.AppendFormat("\tBecause: c = {0} (mm) ≤ c_n = {1} (mm)\n", c.ToString("f0"), C.ToString("f0"));
                        PresentCalculation.AppendFormat("\tSo, steel yielding followed by FRP fracture." + "\b" + "g\n");
                        PresentCalculation.AppendFormat("\t\tε_f\t= {0}\n", efe.ToString("f4"));
                        PresentCalculation.AppendFormat("\t\tε_c\t= (ε_f + ε_o) x [c / (h - c)]\n");
                        PresentCalculation.AppendFormat("\t\t   \t= ({0} + {1}) x [{2} / ({3} - {2})]\n", efe.ToString("f4"), eo.ToString("f4"), c.ToString("f0"), h);
                        PresentCalculation.AppendFormat("\t\t   \t= {0}\n", ece.ToString("f4"));
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause: c = {0} (mm) > c_n = {1} (mm)\n", c.ToString("f0"), C.ToString("f0"));
                        PresentCalculation.AppendFormat("\tSo, steel yielding followed by concrete crushing." + "\b" + "g\n");
                        PresentCalculation.AppendFormat("\t\tε_c\t= {0}\n", ece.ToString("f4"));
                        PresentCalculation.AppendFormat("\t\tε_f\t= ε_c x (h - c) / c - ε_o\n");
                        PresentCalculation.AppendFormat("\t\t   \t= {0} x ({1} - {2}) / {2} - {3}\n", ece.ToString("f4"), h, c.ToString("f0"), eo.ToString("f4"));
                        PresentCalculation.AppendFormat("\t\t   \t= {0}\n", efe.ToString("f4"));
                    }
                }
                // PresentResult[1] holds the mode as the string "true" or "false", matching the
                // return value.
                if (c <= C)
                {
                    PresentResult[0] = string.Format("Steel yielding followed by FRP fracture.");
                    PresentResult[1] = "true";
                    return true;
                }
                else
                {
                    PresentResult[0] = string.Format("Steel yielding followed by concrete crushing.");
                    PresentResult[1] = "false";
                    return false;
                }
            }
            /// <summary>
            /// Steel strain by similar triangles from the bottom-fibre strain efe + eo. The stress
            /// is then capped at fyk and stored in fsd.
            /// </summary>
            private void Step10(bool ContentCalculation = false, int i = 0)
            {
                // For example, efe = 0.0047, eo = 0.0008, dst = 450, c = 100 and h = 500 give
                // 0.0055 × 350 / 400 ≈ 0.00481.
                est = (efe + eo) * (dst - c) / (h - c);
                double fs = Es * est;
                // With Es = 200000 that strain gives fs ≈ 963 MPa. Above fyk = 400 the stress is
                // capped, so fsd = 400.
                if (fs <= fyk) fsd = fs;
                else fsd = fyk;

                if (ContentCalculation && i == 1)
                {
                    PresentCalculation.AppendFormat("\n" + "STEP 10: CALCULATE THE STRAIN AND THE STRESS LEVEL IN THE EXISTING REINFORCING STEEL" + "\b" + "b\n");
                    PresentCalculation.AppendFormat("\tThe strain in the reinforcing steel can be calculated using similar triangles according to Eq.10-10 (from 440.2R-08)\n");
                    PresentCalculation.AppendFormat("\t\tε_st\t= (ε_f + ε_o) x [(d_st - c) / (h - c)]\n");
                    PresentCalculation.AppendFormat("\t\t    \t= ({0} + {1}) x [({2} - {3}) / ({4} - {3})]\n", efe.ToString("f4"), eo.ToString("f4"), dst.ToString("f0"), c.ToString("f0"), h);
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", est.ToString("f4"));
                    PresentCalculation.AppendFormat("\tThe stresses are calculated using Eq.10-11 (from 440.2R-08).\n");
                    PresentCalculation.AppendFormat("\t\tf_s\t= E_s x ε_s\n");
                    PresentCalculation.AppendFormat("\t\t   \t= {0} x {1}\n", Es, est.ToString("f4"));
                    if (fs <= fyk) PresentCalculation.AppendFormat("\t\t   \t= {0} (Mpa) ≤ f_yk = {1} (Mpa)\n", fs.ToString("f0"), fyk.ToString("f0"));
                    else PresentCalculation.AppendFormat("\t\t  \t= {0} (Mpa) > f_yk = {1} (Mpa)\n", fs.ToString("f0"), fyk.ToString("f0"));
                    PresentCalculation.AppendFormat("\tSo,\tf_s\t= {0} (Mpa)\n", fsd.ToString("f0"));
                }
            }
            /// <summary>
            /// Recomputes the stress block from the parabolic concrete curve at the current ece,
            /// then re-solves c from force equilibrium. It needs efe, ece and fsd from Steps 9 and
            /// 10.
            /// </summary>
            private void Step11(bool ContentCalculation = false, int i = 0)
            {
                // Strain at peak stress. For example, fck = 30 and Ece ≈ 7833 give about 0.0065.
                double Ecc = 1.7 * fck / Ece;
                // This overwrites the Beta1 set in Step2, so any later reader of Beta1 sees the
                // stress-block value. For example, Ecc = 0.0065 and ece = 0.00138 give about 0.68.
                Beta1 = (4 * Ecc - ece) / (6 * Ecc - 2 * ece);
                Alpha1 = (3 * Ecc * ece - Math.Pow(ece, 2)) / (3 * Beta1 * Math.Pow(Ecc, 2));
                // New neutral-axis depth: the tension forces in steel and FRP divided by the
                // block's compressive force per unit depth. A zero Alpha1, Beta1, fcd or b makes
                // this divide by zero.
                c = (Ast * fsd + Af * Efd * efe) / (Alpha1 * fcd * Beta1 * b);
                if (ContentCalculation && i == 1)
                {
                    PresentCalculation.AppendFormat("\n" + "STEP 11: CALCULATE THE INTERNAL FORCE RESULTANTS AND CHECK EQUILIBRIUM" + "\b" + "b\n");
                    PresentCalculation.AppendFormat("\tConcrete stress block factors may be calculated using ACI 318-05\n");
                    PresentCalculation.AppendFormat("\tApproximate stress block factors may also be calculated based on the parabolic stress-strain relationship for concrete as follows:\n");
                    PresentCalculation.AppendFormat("\t\tβ_1\t= (4 x ε_c' - ε_c) / (6 x ε_c' - 2 x ε_c)\n");
                    PresentCalculation.AppendFormat("\t\t   \t= (4 x {0} - {1}) / (6 x {0} - 2 x {1})\n", Ecc.ToString("f4"), ece.ToString("f4"));
                    PresentCalculation.AppendFormat("\t\t   \t= {0}\n", Beta1.ToString("f2"));
                    PresentCalculation.AppendFormat("\t\tα_1\t= (3 x ε_c' x ε_c - ε_c^2) / (3 x β_1 x (ε_c')^2 )\n");
                    PresentCalculation.AppendFormat("\t\t   \t= (3 x {0} x {1} - {1}^2) / (3 x {2} x {0}^2 )\n", Ecc.ToString("f4"), ece.ToString("f4"), Beta1.ToString("f2"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", Alpha1.ToString("f2"));
                    PresentCalculation.AppendFormat("\tWhere: ε_c' is strain corresponding to f_c' calculated as\n");
                    PresentCalculation.AppendFormat("\t\tε_c'\t= (1.7 x f_cd) / E_ce\n");
                    PresentCalculation.AppendFormat("\t\t    \t= (1.7 x {0}) / {1}\n", fcd.ToString("f0"), Ece.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", Ecc.ToString("f4"));
                    PresentCalculation.AppendFormat("\tForce equilibrium is verified by checking the initial estimate of c with Eq.10-12 (from 440.2R-08)\n");
                    PresentCalculation.AppendFormat("\t\tc\t= (A_s x f_s + A_f x E_f x ε_f) / (α_1 x f_cd x β_1 x b)\n");
                    PresentCalculation.AppendFormat("\t\t \t= ({0} x {1} + {2} x {3} x {4}) / ({5} x {6} x {7} x {8})\n",
                        Ast.ToString("f0"), fsd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), efd.ToString("f4"), Alpha1.ToString("f2"), fcd.ToString("f0"), Beta1.ToString("f2"), b);
                    PresentCalculation.AppendFormat("\t\t \t= {0} (mm)\n", c.ToString("f0"));
                }
            }
        }
    }
}

/*
 * Runs a flexural design check, in the manner of FIB 14, for a reinforced concrete beam
 * strengthened with externally bonded FRP. It writes a formatted step-by-step report to
 * PresentCalculation and writes outcome messages to PresentWarning. SolutionFIB's four overrides
 * each assign Case a nested calculation built from the inherited DataLoad and DataBeam.
 * CaseSinglyReinforced runs its whole calculation from its constructor. Its steps pass results to
 * each other only through inherited fields: Steps 1–2 fill in material values, Step 3 or Step 4
 * sets xo and I, Step 5 uses them to set eo, and Steps 6–8 use Af, efe and eo, so the steps must
 * run in this order. When CalMinThickFRP is set, a thickness search replaces the single check at
 * the field tf.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using FRB_BeamBending.Variables;

namespace FRB_BeamBending.Solutions
{
    public partial class SolutionFIB : BaseSolution
    {
        /// <summary>
        /// Passes both arguments to BaseSolution unchanged; this class adds nothing to construction
        /// beyond what the base does.
        /// </summary>
        public SolutionFIB(VariableGeneral DataGeneral, bool CalMinThickFRP = false)
            : base(DataGeneral, CalMinThickFRP)
        {            
        }

        /// <summary>
        /// Each override replaces Case with a new nested calculation object. For
        /// CaseSinglyReinforced, building the object is enough to fill the report, because its
        /// constructor runs Calculation.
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

        private partial class CaseSinglyReinforced : BaseCaseCalculationFIB14
        {
            /// <summary>
            /// Writes the two header lines before calling Calculation, so they lead the report.
            /// Each report line ends with a backspace character followed by a tag, such as bheader1
            /// here, or b, g or r in the steps.
            /// </summary>
            public CaseSinglyReinforced(ParameterLoad DataLoad, ParameterBeam DataBeam, bool CalMinThickFRP = false)
                : base(DataLoad, DataBeam, CalMinThickFRP)
            {
                NameCase = "FIB 14 - SINGLY REINFORCED CROSS SECTION";
                PresentCalculation.AppendLine("CALCULATION DETAILS" + "\u0008bheader1");
                PresentCalculation.AppendLine(NameCase + "\u0008bheader2" + "\n");
                Calculation(CalMinThickFRP);
            }

            protected override void Calculation(bool CalMinThickFRP = false)
            {
                Step1(true);
                Step2(true);
                if (!Step3(true))
                    Step4(true);
                Step5(true);
                if (CalMinThickFRP)
                {
                    // The loop has no exit condition and ends only at one of its three breaks: a
                    // thickness passes Step11 and Step12, Step12 still fails at about 5 mm, or
                    // Step11 fails while Step8 is false or the thickness has reached about 5 mm.
                    for (int i = 0; ; i++)
                    {
                        // Trial thickness in mm grows by 0.05 per pass. For example, i = 0 gives
                        // 0.5, i = 1 gives 0.55, i = 10 gives 1.0, and near i = 90 it reaches
                        // about 5, where the limit checks below stop the search.
                        double t_FRP = 0.5 + i * 0.05;
                        // Trial steps run without report output. In search mode,
                        // PresentCalculation therefore holds only Steps 1–5, and the outcome
                        // appears only in PresentWarning.
                        Step6(t_FRP);
                        Step7(t_FRP);
                        // Step8's failure mode picks which of Step9 or Step10 follows, the same
                        // split used in the direct branch.
                        if (Step8())
                            Step9();
                        else
                            Step10();
                        if (Step11())
                        {
                            if (Step12())
                            {
                                // The first trial thickness that passes both Step11 and Step12 is
                                // reported as the minimum, together with wf.
                                PresentWarning.AppendFormat("With FRP laminate width:\n\tw_f = {0} (mm)" + "\u0008b" + "\n", wf.ToString("f0"));
                                PresentWarning.AppendFormat("Minimum of FRP laminate thickness:\n\tt_fm = {0} (mm)" + "\u0008b" + "\n", t_FRP.ToString("f2"));
                                // Passes the field tf, not t_FRP, so the recalculation overwrites
                                // Af, efd, efe and c from the last trial with values for tf. The
                                // moment check below then refers to tf.
                                Step6(tf);
                                Step7(tf);
                                if (Step8())
                                    Step9();
                                else
                                    Step10();
                                Step11();
                                // When Mrd is below Mrq, the && stops evaluation before Step12, so
                                // the call in the else branch is Step12's first evaluation for
                                // that case. Otherwise Step12 may be evaluated twice.
                                if (Mrd >= Mrq && Step12())
                                {
                                    PresentWarning.AppendFormat("With, t_f = {0} (mm) :" + "\u0008g" + "\n", tf.ToString("f2"));
                                    // This branch needs Mrd >= Mrq, so only ">" or "=" can appear.
                                    // For example, Mrd 120.5 and Mrq 110 print "M_rd = 120.50
                                    // (kNm) > M_rq = 110.00 (kNm)".
                                    PresentWarning.AppendFormat("M_rd = {0} (kNm) {2} M_rq = {1} (kNm)" + "\u0008g" + "\n", Mrd.ToString("f2"), Mrq.ToString("f2"), Mrd > Mrq ? ">" : "=");
                                    PresentWarning.AppendFormat("The strengthened section is capable of sustaining the new required moment strength." + "\u0008g");
                                }
                                else
                                {
                                    if (Step12())
                                    {
                                        PresentWarning.AppendFormat("With, t_f = {0} (mm) :" + "\u0008r" + "\n", tf.ToString("f2"));
                                        PresentWarning.AppendFormat("M_rd = {0} (kNm) < M_rq = {1} (kNm)" + "\u0008r" + "\n", Mrd.ToString("f2"), Mrq.ToString("f2"));
                                        PresentWarning.AppendFormat("The strengthened section is not capable of sustaining the new required moment strength." + "\u0008r");
                                    }
                                    else
                                    {
                                        PresentWarning.Append("The stress level in the reinforcing steel is not within the recommended limit." + "\u0008r" + "\n");
                                    }
                                }
                                // CheckWarning becomes true once a minimum thickness has been
                                // found, whatever the follow-up check at tf reported. Both
                                // exhaustion branches below set it false instead.
                                CheckWarning = true;
                                break;
                            }
                            else
                            {
                                // When Step12 keeps failing, around 5 mm the search reports that no
                                // thickness works, as the concrete branch below does.
                                if (t_FRP >= 5)
                                {
                                    // Reached only when Step11 passed but Step12 failed at a trial
                                    // of about 5 mm or more.
                                    PresentWarning.Append("The stress level in the reinforcing steel is not within the recommended limit." + "\u0008r" + "\n");
                                    PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength." + "\u0008r");
                                    CheckWarning = false;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Step8 is evaluated again with the current shared values. When it is
                            // false, meaning the concrete force term is below the tension term,
                            // the search stops at once instead of trying thicker laminates.
                            if (Step8() == false || t_FRP >= 5)
                            {
                                PresentWarning.Append("The stress level in concrete is not within the recommended limit." + "\u0008r" + "\n");
                                PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength." + "\u0008r");
                                CheckWarning = false;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Without the search, Steps 6–13 run once at the field tf, with report output
                    // on every step.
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
            /// Converts characteristic FRP values to design values by dividing by the FRP partial
            /// factor. For example, efk 0.015 with factor 1.25 gives efu 0.012, and Efk 200000
            /// gives Efd 160000. Step7 later caps the FRP strain at 0.9 × efu.
            /// </summary>
            private void Step1(bool ContentCalculation = false)
            {
                efu = efk / FactorPartialFRP;
                Efd = Efk / FactorPartialFRP;
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("STEP 1: CALCULATE THE FRP SYSTEM DESIGN MATERIAL PROPERTIES:" + "\u0008b" + "\n", 0, null);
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
            /// Sets design strengths, the fixed concrete strain limit ec = 0.0035 and the
            /// creep-reduced modulus Ece. AlphaSteel is Es / Ece written as Es(1+φ)/Ec. For
            /// example, Ec 30000 and φ 2 give Ece 10000, and Es 200000 then gives AlphaSteel 20.
            /// </summary>
            private void Step2(bool ContentCalculation = false)
            {
                fcd = fck / FactorPartialConcrete;
                fsd = fyk / FactorPartialSteel;
                ec = 3.5e-3;
                Ece = Ec / (1 + FactorCreepConcrete);
                AlphaSteel = Es * (1 + FactorCreepConcrete) / Ec;
                AlphaFRP = Efd * (1 + FactorCreepConcrete) / Ec;
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 2: PRELIMINARY CALCULATIONS:" + "\u0008b" + "\n", 0, null);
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
                    // The f0 format rounds the ratio only in the text; the calculations keep full
                    // precision, so a ratio of 7.5 prints as 8.
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", AlphaSteel.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\tα_f \t= E_f / E_ce\n");
                    PresentCalculation.AppendFormat("\t\t    \t= E_f x ( 1 + φ_ef ) / E_c\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x ( 1 + {1} ) / {2}\n", Efd.ToString("f0"), FactorCreepConcrete.ToString(), Ec.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", AlphaFRP.ToString("f0"));
                }
            }

            private bool Step3(bool ContentCalculation = false)
            {
                double T1 = b * h * h / 2 + (AlphaSteel - 1) * Ast * dst;
                double T2 = b * h + (AlphaSteel - 1) * Ast;
                double xo_ = T1 / T2;
                double I_ = b * Math.Pow(h, 3) / 12 + b * h * Math.Pow(xo_ - h / 2, 2) + (AlphaSteel - 1) * Ast * Math.Pow(dst - xo_, 2);
                double T3 = Mo * Math.Pow(10, 6) / I_ * (h - xo_);
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 3: CHECKING ON BEAM CRACKING DUE TO ORIGINAL LOADING:" + "\u0008b" + "\n", 0);
                    PresentCalculation.AppendFormat("\tThe distance to the centre of gravity from the beams upper side, y_o, can be calculated according to:\n");
                    PresentCalculation.AppendFormat("\t\ty_o\t= [b x h x h/2 + (α_s - 1) x A_s x d_s] / [b x h + (α_s - 1) x A_s]\n");
                    PresentCalculation.AppendFormat("\t\t   \t= [{0} x {1} x {1}/2 + ({2} - 1) x {3} x {4}] / [{0} x {1} + ({2} - 1) x {3}]\n", b, h, AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t   \t= {0} (mm) = {1} (cm)\n", xo_.ToString("f2"), (xo_ / 10).ToString("f2"));
                    PresentCalculation.AppendFormat("\tMoment of interia in stage I, I_1, can then be calculated:\n");
                    PresentCalculation.AppendFormat("\t\tI_1\t= I_c + (α_s - 1) x I_s \n");
                    PresentCalculation.AppendFormat("\t\t   \t= (b x h^3) / 12 + b x h x (y_0 - h/2)^2 + (α_s - 1) x A_s x (d_s - y_0)^2\n");
                    PresentCalculation.AppendFormat("\t\t   \t= ({0} x {1}^3) / 12 + {0} x {1} x ({2} - {1}/2)^2 + ({3} - 1) x {4} x ({5} - {2})^2\n", b, h, xo_.ToString("f0"), AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t   \t= {0} (mm^4) = {1} (cm^4)\n", I_.ToString("E2"), (I_ / Math.Pow(10, 4)).ToString("f0"));
                    PresentCalculation.AppendFormat("\tThe maximum stress in the beam’s underside can respectively be calculated: M_o (original service load)\n");
                    PresentCalculation.AppendFormat("\t\tσ_cu\t= M_o / I_1 x (h - y_o)\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} * 10^6 / {1} x ({2} - {3})\n", Mo.ToString("f2"), I_.ToString("E2"), h.ToString("f0"), xo_.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (N/mm^2)\n", T3.ToString("f2"));
                    PresentCalculation.AppendFormat("\tBecause σ_cu = {0} (Mpa) {2} f_ctm = {1} (Mpa), ", T3.ToString("f2"), fctm.ToString("f2"), T3 < fctm ? "<" : T3 == fctm ? "=" : ">");
                    PresentCalculation.AppendFormat("so {0}" + "\u0008g" + "\n", T3 <= fctm ? "the concrete cannot assumed being cracked" : "the concrete can assumed being cracked");                    
                }
                if (T3 < fctm)
                {
                    I = I_;
                    xo = xo_;
                    return true;
                }
                else
                    return false;
            }

            /// <summary>
            /// Treats the section as cracked and ignores concrete in tension. The moment balance
            /// 0.5·b·x² = αs·Ast·(d − x) becomes 0.5·B·x² + x − d = 0, whose positive root is used.
            /// For example, b 300, αs 20 and Ast 1000 give B = 0.015, and with d = 450, sqrt(14.5)
            /// ≈ 3.808, so xo ≈ 2.808 / 0.015 ≈ 187 mm. It always overwrites xo and I.
            /// </summary>
            private void Step4(bool ContentCalculation = false)
            {
                double B = b / (AlphaSteel * Ast);
                double xo_ = (Math.Sqrt(2 * B * dst + 1) - 1) / B;
                double I_ = b * Math.Pow(xo_, 3) / 3 + AlphaSteel * Ast * Math.Pow((dst - xo_), 2);
                xo = xo_;
                I = I_;
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 4: CALCULATE THE DISTANCE TO THE NEUTRAL AXIS AND MOMENT OF INERTIA IN PHASE II:" + "\u0008b" + "\n", 0);
                    PresentCalculation.AppendFormat("\tIn this case, the axis of the centre of gravity is determined from an equation for the static moment around the neutral plane.\n");
                    PresentCalculation.AppendFormat("\t\t1/2 x b x x_o^2 = α_s x A_s x (d - x_o)\n");
                    PresentCalculation.AppendFormat("\t\tUse: \tB \t= b / (α_s x A_s)\n");
                    PresentCalculation.AppendFormat("\t\t     \t  \t= {0} / ({1} x {2})\n", b, AlphaSteel.ToString("f0"), Ast.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t     \t  \t= {0}\n", B.ToString("f2"));
                    PresentCalculation.AppendFormat("\t\t⇒   \tx_o\t= [sqrt(2 x B x d_s + 1) - 1] / B\n");
                    PresentCalculation.AppendFormat("\t\t     \t   \t= [sqrt(2 x {0} x {1} + 1) - 1] / {0}\n", B.ToString("f2"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t     \t   \t= {0} (mm)\n", xo_.ToString("f0"));
                    PresentCalculation.AppendFormat("\tThe moment of inertia in phase II can be calculated according to:\n");
                    PresentCalculation.AppendFormat("\t\tI_2\t= I_c + α_s x I_s\n");
                    PresentCalculation.AppendFormat("\t\t   \t= (b x x_o^3) / 3 + α_s x A_s x (d_s - x_o)^2\n");
                    PresentCalculation.AppendFormat("\t\t   \t= ({0} x {1}^3) / 3 + {2} x {3} x ({4} - {1})^2\n", b, xo_.ToString("f0"), AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t   \t= {0} (mm^4) = {1} (cm^4)\n", I_.ToString("E2"), (I_ / Math.Pow(10, 4)).ToString("f0"));
                }
            }

            /// <summary>
            /// Computes the bottom fibre strain under Mdl at the moment of installation. The xo
            /// factors cancel, so eo equals Mdl·10^6·(h − xo) / (Ece·I). Step8 later adds eo to the
            /// FRP strain when locating the neutral axis.
            /// </summary>
            private void Step5(bool ContentCalculation = false)
            {
                double T1 = Mdl * Math.Pow(10, 6) * xo / (Ece * I) * (h - xo) / xo;
                eo = T1;
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 5: INITIAL STRAINS AT EXTREME FIBRES:" + "\u0008b" + "\n", 0);
                    PresentCalculation.AppendFormat("\tThe existing state of strain is calculated assuming the only loads acting on the beam at the time of the FRP installation are M_DL\n");
                    PresentCalculation.AppendFormat("\t\tε_o\t= ε_co x (h - x) / x\n");
                    PresentCalculation.AppendFormat("\t\t   \t= (M_DL x x) / (E_ce x I) x [(h - x) / x]\n");
                    PresentCalculation.AppendFormat("\t\t   \t= ({0} x 10^6 x {1}) / ({2} x {3}) x [({4} - {1}) / {1}]\n", Mdl.ToString("f2"), xo.ToString("f0"), Ece.ToString("f0"), I.ToString("E2"), h);
                    PresentCalculation.AppendFormat("\t\t   \t= {0}\n", T1.ToString("f4"));
                }
            }

            /// <summary>
            /// The parameter tf hides the field of the same name, so each search trial sizes Af
            /// from its own thickness. wf comes from inherited state. For example, wf 100 and tf
            /// 1.2 give Af = 120 mm².
            /// </summary>
            private void Step6(double tf, bool ContentCalculation = false)
            {
                Af = wf * tf;
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 6: PROPERTIES OF THE EXTERNALLY BONDED FRP REINFORCEMENT:" + "\u0008b" + "\n", 0);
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
            /// efd holds the uncapped debonding strain, with the ply count fixed at 1, and efe
            /// holds the governing value after the 0.008 and 0.9 × efu caps. For example, fcd 20,
            /// Efd 160000 and tf 1 give 0.41 × sqrt(1.25e-4) ≈ 0.00458. Since tf sits under the
            /// root, tf 4 halves this to about 0.00229, so thicker laminates lower the usable
            /// strain.
            /// </summary>
            private void Step7(double tf, bool ContentCalculation = false)
            {
                efd = 0.41 * Math.Sqrt(fcd / (1 * Efd * tf));
                double temp = Math.Min(efd, 8e-3);
                efe = Math.Min(temp, 0.9 * efu);
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 7: DETERMINE THE DESIGN STRAIN OF THE FRP SYSTEM:" + "\u0008b" + "\n", 0);
                    PresentCalculation.AppendFormat("\tThe design strain of FRP accounting for debonding failure mode ε_fd is calculated using (Eq.10-2 from 440.2R-08)\n");
                    PresentCalculation.AppendFormat("\t\tε_fd  \t= 0.41 x sqrt[f_c / (n x t_f x E_f)]\n");
                    PresentCalculation.AppendFormat("\t\t      \t= 0.41 x sqrt[{0} / (1 x {1} x {2})]\n", fcd.ToString("f2"), tf, Efd.ToString("f0"));
                    // The comparison only chooses the symbol printed; the capping itself is done
                    // by Math.Min above.
                    PresentCalculation.AppendFormat("\t\t      \t= {0} {1} 0.008\n", efd.ToString("f4"), efd < 0.008 ? "<" : efd == 0.008 ? "=" : ">");
                    PresentCalculation.AppendFormat("\t⇒\tε_fd\t= {0}\n", temp.ToString("f4"));
                    PresentCalculation.AppendFormat("\tBecause, ε_fd = {0} {2} ε_fu = {1}\n", efd.ToString("f4"), efu.ToString("f4"), temp < efu ? "<" : efd == efu ? "=" : ">");
                    PresentCalculation.AppendFormat("\tSo, ε_f = {0} {1}" + "\u0008g" + "\n", efe.ToString("f4"), temp <= efu ? "debonding controls the design of the FRP systems" : "the rupture strain controls the design of the FRP systems");
                }
            }

            /// <summary>
            /// Places the neutral axis by strain compatibility, with ec at the top and efe + eo at
            /// depth h. It then compares the concrete block force T1 with the tension force T2 from
            /// yielded steel plus FRP at efe, both in newtons. For example, h 500, efe 0.00458 and
            /// eo 0.0005 give c ≈ 1.75 / 0.00858 ≈ 204 mm. With b 300 and fcd 20, T1 ≈ 832,000 N,
            /// against T2 = 1000 × 435 + 100 × 160000 × 0.00458 ≈ 508,000 N, so Step8 returns true.
            /// </summary>
            private bool Step8(bool ContentCalculation = false)
            {
                c = ec * h / (ec + efe + eo);
                psi = 0.8;
                double T1 = 0.85 * psi * b * c * fcd;
                double T2 = Ast * fsd + Af * Efd * efe;               
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 8: DETERMINATION OF FAILURE MODEL:" + "\u0008b" + "\n", 0);
                    PresentCalculation.AppendFormat("\tLocation of neutral axis is obtained from force equilibrium and strain compatibility:\n");
                    PresentCalculation.AppendFormat("\t  \tε_f\t= ε_c x (h - x) / x - ε_o\n");
                    PresentCalculation.AppendFormat("\t⇒\tx  \t= (ε_c x h) / (ε_c + ε_f + ε_o)\n");
                    PresentCalculation.AppendFormat("\t  \t   \t= ({0} x {1}) / ({0} + {2} + {3})\n", ec.ToString("f4"), h, efe.ToString("f4"), eo.ToString("f4"));
                    PresentCalculation.AppendFormat("\t  \t   \t= {0}\n", c.ToString("f0"));
                    PresentCalculation.AppendFormat("\tDetermination of failure model:\n");
                    PresentCalculation.AppendFormat("\t\tEqua.1\t= 0.85 x ψ x b x c x f_cd\n");
                    PresentCalculation.AppendFormat("\t\t      \t= 0.85 x {0} x {1} x {2} x {3}\n", psi.ToString("f2"), b, c.ToString("f0"), fcd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t      \t= {0} (N) = {1} (kN)\n", T1.ToString("f0"), (T1 / 1e3).ToString("f0"));
                    PresentCalculation.AppendFormat("\t\tEqua.2\t= A_s1 x f_yd + A_f x E_f x ε_f\n");
                    PresentCalculation.AppendFormat("\t\t      \t= {0} x {1} + {2} x {3} x {4}\n", Ast.ToString("f0"), fsd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), efe.ToString("f4"));
                    PresentCalculation.AppendFormat("\t\t      \t= {0} (N)= {1} (kN)\n", T2.ToString("f0"), (T2 / 1e3).ToString("f0"));
                    // PresentResult is written only when report output is on, so the silent trials
                    // in the thickness search leave it unchanged.
                    if (T1 >= T2)
                    {
                        // Puts either the T1 value with " > " or just "= " into the first slot, so
                        // one format string covers both the greater and the equal case.
                        PresentCalculation.AppendFormat("\tBecause, Equa.1 = {0}Equa.2 = {1}\n", T1 > T2 ? (T1 / 1e3).ToString("f0") + " > " : "= ", (T2 / 1e3).ToString("f0"));
                        PresentCalculation.AppendFormat("\tSo, steel yielding followed by FRP fracture" + "\u0008g" + "\n", 0);
                        PresentResult[0] = string.Format("Steel yielding followed by FRP fracture.");
                        PresentResult[1] = "true";
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause, Equa.1 = {0} < Equa.2 = {1}\n", (T1 / 1e3).ToString("f0"), (T2 / 1e3).ToString("f0"));
                        PresentCalculation.AppendFormat("\tSo, steel yielding followed by concrete crushing" + "\u0008g" + "\n", 0);
                        PresentResult[0] = string.Format("Steel yielding followed by concrete crushing.");
                        PresentResult[1] = "false";
                    }
                }
                // Equal forces count as true, the same rule used for the report text and
                // PresentResult above.
                if (T1 >= T2)
                    return true;
                else
                    return false;
            }           
        }
    }
}

/*
 * Checks the bending strength of a concrete beam strengthened with an externally bonded FRP strip,
 * and logs every step as readable text. CheckMrd picks the strength reduction factor ϕ from the
 * tension steel strain est, combines the steel and FRP moment parts into Mrd, and compares Mrd
 * with the required moment Mrq. The singly reinforced T-beam case does all of its work from its
 * constructor. It first derives material properties, the uncracked or cracked section (I, xo) and
 * the initial strain eo. It then either searches for the thinnest workable FRP strip or checks the
 * given thickness tf. The steps pass results to each other only through shared fields, so they
 * must run in the order Calculation uses.
 */
using System;
using System.Windows.Controls;
using FRB_BeamBending.Variables;

namespace FRB_BeamBending.Solutions
{
    /// <summary>
    /// Class for solution using ACI440
    /// </summary>
    public partial class SolutionACI440 : BaseSolution
    {
        #region Nested type: CaseDoublyReinforced

        /// <summary>
        /// Calculates doubly reinforced (T-beam) cross-section case according ACI440
        /// </summary>
        private partial class CaseDoublyReinforced : BaseCaseCalculationACI440
        {
            /// <summary>
            /// Gets design flexural strength of cross-section
            /// </summary>
            /// <param name="Mns">Flexural strength component Mns (check file PDF for detailed)</param>
            /// <param name="Mnf">Flexural strength component Mnf (check file PDF for detailed)</param>
            /// <param name="ContentCalculation">Determine to log calculation to active RichTextBox</param>
            /// <param name="CrushConcrete">Determine condition for diagnosing that is crushing concrete or yield steel</param>
            private void CheckMrd(double Mns, double Mnf, bool ContentCalculation = false, bool CrushConcrete = false)
            {
                // FRP contribution factor applied to Mnf; the log prints it as ψ_f.
                var a = 0.85;                // ACI section 10.2.7.1
                // Yield strain of the tension steel, used as the lower bound of the ϕ transition
                // range. For example, fyk = 420 and Es = 200000 give 0.0021.
                var d = fyk / Es;            // Strain of reinforced steel

                // Strength reduction factor ϕ. It is held in a variable named e and chosen from
                // the field est, which must already hold the net tensile steel strain at nominal
                // strength.
                double e;

                // Three ranges. At 0.005 or more, ϕ is 0.90. Between yield and 0.005, ϕ rises
                // linearly from 0.65 to 0.90. At or below yield, ϕ is 0.65. Example with d =
                // 0.0021 and est = 0.004: 0.65 + 0.25 × 0.0019 / 0.0029 ≈ 0.814.
                if (est >= 0.005)            // Determining ϕ factor with Et
                    e = 0.9;
                else if (est < 0.005 && est > d)
                    e = 0.65 + 0.25*(est - d)/(0.005 - d);
                else
                    e = 0.65;

                // Stored in the field Mrd, which the T-beam search loop reads after its steps to
                // decide success. Example: ϕ = 0.814, Mns = 300 and Mnf = 100 give 0.814 × (300 +
                // 85) ≈ 313.
                Mrd = e*(Mns + a*Mnf);       // Design flexural strength

                // All output below only appends text. Mrd is already set, so the result is the
                // same with logging on or off.
                if (ContentCalculation)
                {
                    // The ϕ rule is printed in full before the chosen branch, so the reader sees
                    // all three ranges.
                    PresentCalculation.AppendFormat("\tA strength reduction factor of ϕ is appropriate per Eq.10-5 (from 440.2R-08).\n");
                    PresentCalculation.AppendFormat("\tFor \tε_t ≥ 0.005       \t: ϕ = 0.90\n");
                    PresentCalculation.AppendFormat("\t    \tε_sy < ε_t < 0.005\t: ϕ = 0.65 + 0.25 x ( ε_t - ε_sy ) / ( 0.005 - ε_sy )\n");
                    PresentCalculation.AppendFormat("\t    \tε_t ≤ ε_sy        \t: ϕ = 0.65\n");

                    // est is shown with 4 decimals; small strains would round to 0.0000 with fewer
                    // digits.
                    PresentCalculation.AppendFormat("\tWhere:\t+ ε_t = ε_s = {0} is the net tensile strain in extreme tension steel at nominal strength, as defined in ACI 318-05.\n", est.ToString("f4"));
                    PresentCalculation.AppendFormat("\t      \t+ ε_sy is the net tensile strain in extreme tension steel at nominal strength, as defined in ACI 318-05.\n");
                    // Prints the yield strain d computed above, so the threshold shown matches the
                    // one used for ϕ.
                    PresentCalculation.AppendFormat("\t      \t\tε_sy\t= f_sy / E_s  = {0} / {1} = {2}\n", fyk.ToString("f0"), Es.ToString("f0"), d.ToString("f4"));
                    
                    // Repeats the range test of the ϕ choice to print the matching explanation
                    // line with the numbers filled in.
                    if (est > 0.005)
                        PresentCalculation.AppendFormat("\t\tSo,   \tε_t = {0} ≥ 0.005 ⇒ ϕ = 0.90\n",
                                                        est.ToString("f4"));
                    else if (est > d && est < 0.005)
                        PresentCalculation.AppendFormat(
                            "\t\tSo,   \tε_sy = {0} < ε_t = {1} < 0.005 ⇒ ϕ = 0.65 + 0.25 x ( {1} - {0} ) / ( 0.005 - {0} ) = {2}\n",
                            d.ToString("f4"), est.ToString("f4"), e.ToString("f2"));
                    else
                        PresentCalculation.AppendFormat("\t\tSo,   \tε_t = {0} ≤ ε_sy = {1} ⇒ ϕ = 0.65\n",
                                                        est.ToString("f4"), d.ToString("f4"));

                    // The design moment is logged as ϕ × (Mns + ψ_f × Mnf), with the same values
                    // that produced Mrd.
                    PresentCalculation.AppendFormat("\tThe design flexural strength is calculated using Eq.10-1 and 10-13 (from 440.2R-08):\n");
                    PresentCalculation.AppendFormat("\t\tM_rd\t= ϕ x M_n\n");
                    PresentCalculation.AppendFormat("\t\t    \t= ϕ x (M_ns + ψ_f x M_nf)\n");
                    // Moments are printed without decimals here but with two decimals in the
                    // comparison below.
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x ({1} + {2} x {3})\n", e.ToString("f2"),
                                                    Mns.ToString("f0"), a.ToString("f2"), Mnf.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (kNm)\n", Mrd.ToString("f0"));

                    // Equal values count as passing; the printed sign switches between ">" and "="
                    // to match.
                    if (Mrd >= Mrq)
                    {
                        PresentCalculation.AppendFormat("\tBecause, M_rd = {0} (kNm) {2} M_rq = {1} (kNm)\n",
                                                        Mrd.ToString("f2"), Mrq.ToString("f2"),
                                                        Mrd > Mrq ? ">" : "=");
                        PresentCalculation.AppendFormat("\tSo, the strengthened section is capable of sustaining the new required moment strength.\u0008g\n");
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause, M_rd = {0} (kNm) < M_rq = {1} (kNm)\n",
                                                        Mrd.ToString("f2"), Mrq.ToString("f2"));
                        // Failure message; the r suffix marks it the same way as the other failure
                        // lines.
                        PresentCalculation.AppendFormat("\tSo, the strengthened section is not capable of sustaining the new required moment strength.\u0008r\n");

                        // When the caller reports concrete crushing, an extra note says no FRP
                        // choice can help, and points the user back to the section inputs.
                        if(CrushConcrete)
                        {
                            PresentCalculation.AppendFormat("\tThere is not any type of FRP can be suitable to sustaning the new required moment strength.\u0008r\n");
                            PresentCalculation.AppendFormat("\tPlease check parameters of section exactly (Geometry, concrete class, compression steel).\u0008r\n");
                        }
                    }
                }
            }
        }

        #endregion

        #region Nested type: CaseSinglyReinforcedBeamT

        /// <summary>
        /// Calculates singlyl reinforced (T-beam) cross-section case according ACI440
        /// </summary>
        private partial class CaseSinglyReinforcedBeamT : BaseCaseCalculationACI440
        {
            /// <summary>
            /// Initializes new instance for calculate singlyl reinforced
            /// </summary>
            /// <param name="DataLoad">Collection of parameters for Load data</param>
            /// <param name="DataBeam">Collection of parameters for Beam data</param>
            public CaseSinglyReinforcedBeamT(ParameterLoad DataLoad, ParameterBeam DataBeam, bool CalMinThickFRP = false)
                : base(DataLoad, DataBeam, CalMinThickFRP)
            {
                // Case title, used in the header lines just below.
                NameCase = "ACI440 - (T-BEAM) SINGLY REINFORCED CROSS SECTION";
                // Headers are written before any step runs, so they come first in
                // PresentCalculation.
                PresentCalculation.AppendLine("CALCULATION DETAILS\u0008bheader1");
                PresentCalculation.AppendLine(NameCase + "\u0008bheader2\n");
                // The whole calculation runs inside the constructor, so a new instance already
                // holds its results and logs. The base constructor must have set all input fields
                // first. CalMinThickFRP selects the thickness search (true) or a single check with
                // tf (false).
                Calculation(CalMinThickFRP);
            }

            /// <summary>
            /// Implements calculation process according ACI440
            /// </summary>
            /// <param name="ContentCalculation">Determine to log calculation to active RichTextBox</param>
            protected override void Calculation(bool ContentCalculation)
            {
                // Steps 1 to 5 always log, whichever mode is chosen. Step1 sets efu and Efd, which
                // Step2 and Step7 read.
                Step1(true);
                // Step2 must precede Step3, because Step3 uses AlphaSteel and Step5 uses Ece.
                Step2(true);
                if (!Step3(true))
                    Step4(true);
                Step5(true);

                // Search mode tries thicknesses in 0.05 mm steps from 0.5 mm up to 5 mm, without
                // logging each try.
                if (ContentCalculation)
                {
                    // i counts the attempts; each try uses tfmin = 0.5 + i × 0.05, e.g. i = 10
                    // gives 1.0 mm.
                    var i = 0;
                    // The loop ends only through one of the break statements below: a thickness
                    // passes, or a limit is hit.
                    while (true)
                    {
                        // Initialize parameters
                        double tfmin = 0.5 + i*0.05; // Tfmin stated in mm

                        // Step 6-7-8-12-13
                        Step6(tfmin);

                        // Step7 must follow Step6 with the same thickness, since both fill fields
                        // the later steps read.
                        Step7(tfmin);

                        Step8();

                        Step12();

                        // A try counts only if Step13 passes and the field c, as left by the steps
                        // above, is positive. Otherwise control goes to the concrete-limit branch.
                        if (Step13() && c > 0) // Step 13
                        {
                            // Step14 is the final check. Only when it passes is tfmin reported as
                            // the minimum thickness.
                            if (Step14())      // Final check Step 14
                            {
                                // Information of minimum FRP laminate thickness
                                PresentWarning.AppendFormat("With FRP laminate width:\n\tw_f = {0} (mm)\u0008b\n", wf.ToString("f0"));
                                // tfmin is reported before the given thickness is rechecked, so
                                // the warning lists the minimum first.
                                PresentWarning.AppendFormat("Minimum of FRP laminate thickness:\n\tt_fm = {0} (mm)\u0008b\n", tfmin.ToString("f2"));

                                // Re-Step
                                Step6(tf);

                                // The steps are re-run with the field tf, the user's thickness.
                                // Mrd and the other shared fields then describe that thickness,
                                // not tfmin.
                                Step7(tf);

                                Step8();

                                Step12();

                                // The return value is not used here; Step13 runs only to update
                                // the shared fields before Mrd is compared.
                                Step13();

                                // Passing needs both enough moment capacity and a passing Step14
                                // at the user's thickness.
                                if (Mrd >= Mrq && Step14()) // Determine strengthened section is capable of sustaining the new required moment strength
                                {
                                    PresentWarning.AppendFormat("With, t_f = {0} (mm) :\u0008g\n", tf.ToString("f2"));
                                    // The sign switches between ">" and "=" to match the values,
                                    // as in CheckMrd.
                                    PresentWarning.AppendFormat("M_rd = {0} (kNm) {2} M_rq = {1} (kNm)\u0008g\n", Mrd.ToString("f2"), Mrq.ToString("f2"), Mrd > Mrq ? ">" : "=");
                                    PresentWarning.AppendFormat("The strengthened section is capable of sustaining the new required moment strength.\u0008g");
                                }
                                else
                                {
                                    // Step14 is evaluated again to tell a moment shortfall apart
                                    // from a failed Step14 check.
                                    if (Step14())      // Final check Step 14
                                    {
                                        PresentWarning.AppendFormat("With, t_f = {0} (mm) :\u0008r\n", tf.ToString("f2"));
                                        PresentWarning.AppendFormat("M_rd = {0} (kNm) < M_rq = {1} (kNm)\u0008r\n", Mrd.ToString("f2"), Mrq.ToString("f2"));
                                        PresentWarning.AppendFormat("The strengthened section is not capable of sustaining the new required moment strength.\u0008r");
                                    }
                                    else
                                    {
                                        // Reached when Step14 fails at the user's thickness; the
                                        // message names the reinforcing steel stress limit.
                                        PresentWarning.Append("The stress level in the reinforcing steel is not within the recommended limit.\u0008r\n");
                                    }
                                }

                                // Set when a minimum thickness was found, whether or not the
                                // user's thickness then passed.
                                CheckWarning = true;

                                break;
                            }

                            // A failed Step14 moves on to the next thickness until tfmin reaches 5
                            // mm.
                            if (tfmin < 5)
                            {
                                i++;
                            }
                            else
                            {
                                // After 5 mm with Step14 still failing, the search stops and
                                // reports that no thickness fits.
                                PresentWarning.Append("The stress level in the reinforcing steel is not within the recommended limit.\u0008r\n");
                                PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength.\u0008r");
                                // False marks that the search found no thickness.
                                CheckWarning = false;

                                break;
                            }
                        }
                        else
                        {
                            // When Step13 fails, the search ends if Step9 fails or c falls outside
                            // the section depth (0 < c ≤ h), or at 5 mm. A thicker strip is then not
                            // tried, because the concrete limit is taken as governing.
                            if (!Step9() || c <= 0 || c > h || tfmin >= 5)
                            {
                                // The concrete-limit failure uses the same two-line form as the
                                // steel-limit failure, but names the concrete.
                                PresentWarning.Append("The stress level in concrete is not within the recommended limit.\u0008r\n");
                                PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength.\u0008r");
                                // As in the steel branch, false marks that no thickness was found.
                                CheckWarning = false;

                                break;
                            }

                            // Step13 failed but the concrete checks held, so the next thickness is
                            // tried until 5 mm is reached.
                            i++;
                            // Skips the rest of the loop body and starts the next thickness.
                            continue;
                        }
                    }
                }
                else
                {
                    // Single-check mode: every step from 6 to 15 runs once at the given thickness
                    // tf, with logging on.
                    Step6(tf, true);
                    Step7(tf, true);
                    Step8(true);
                    Step12(true);
                    // The results of Step13 and Step14 are not used for control here; only their
                    // log output and field updates matter.
                    Step13(true);
                    Step14(true);
                    Step15(true);
                }
            }

            #region T - Beam

            /// <summary>
            /// Calculates flexural strengthening of T-section beam according ACI440
            /// </summary>
            /// <param name="ContentCalculation">Determine to log calculation to active RichTextBox</param>
            private void Step1(bool ContentCalculation = false)
            {
                // Reduction factor applied to the characteristic rupture strain; the log names it
                // C_E for interior exposure.
                double teta = 0.95;
                // Step 1: Calculates CFRP material parameters
                efu = teta*efk;

                // The design modulus is taken equal to the characteristic one, with no reduction.
                Efd = Efk;

                // Log to PresentCalculation object
                if (ContentCalculation)
                {
                    // Log lines repeat the values just computed, e.g. efk = 0.017 gives efu =
                    // 0.0162.
                    PresentCalculation.AppendFormat("STEP 1: CALCULATE THE FRP SYSTEM DESIGN MATERIAL PROPERTIES:\u0008b\n");
                    PresentCalculation.AppendFormat("\tThe beam is located in an interior space and a CFRP material will be used.\n");
                    PresentCalculation.AppendFormat("\tTherefore, per Table 9.1 (ACI 440.2R-44), an environmental reduction factor of 0.95 (C_E = 0.95) is suggested (Interior exposure).\n");

                    PresentCalculation.AppendFormat("\tDesign ultimate strain (elongation):\n");
                    PresentCalculation.AppendFormat("\t\tε_fd\t= C_E x ε_fk\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x {1}\n", teta, efk.ToString("f4"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0} \n", efu.ToString("f4"));

                    PresentCalculation.AppendFormat("\tDesign modulus of elasticity:\n");
                    PresentCalculation.AppendFormat("\t\tE_fd\t= E_fk = {0} (Mpa)\n", Efd.ToString("f0"));
                }
            }

            /// <summary>
            /// Calculates flexural strengthening of T-section beam according ACI440
            /// </summary>
            /// <param name="ContentCalculation">Determine to log calculation to active RichTextBox</param>
            private void Step2(bool ContentCalculation = false)
            {
                // Calculates beta factor (ACI-318)
                if (fck < 28)
                    Beta1 = 0.85;
                else
                    Beta1 = Math.Max(1.05 - 0.05*fck/6.9, 0.65); // ACI section 10.2.7.3

                // Calculates approximate modulus of elasticity of concrete (ACI-318)
                Ec = 4700*Math.Sqrt(fck); // Eq.8-5 ACI 318-05

                // Calculates design compressive stress in concrete
                fcd = fck;

                // Calculates the maximum usable compression strain in the concrete (ACI-318)
                ec = 0.0035; // ACI section 10.2.3

                // Calculates design stress in reinforcing steel
                fsd = fyk;

                // Calculates effective modulus of elasticity of concrete (Creep coeff.)
                Ece = Ec/(1 + FactorCreepConcrete);

                // Calculates the modular ratio of elasticity for various materials
                AlphaSteel = Es*(1 + FactorCreepConcrete)/Ec;
                // Modular ratios use the creep-reduced modulus, since Es × (1 + φ) / Ec equals Es
                // / Ece. Example: Es = 200000, Ec = 23500 and φ = 2 give Ece ≈ 7833 and AlphaSteel
                // ≈ 25.5.
                AlphaFRP = Efd*(1 + FactorCreepConcrete)/Ec;

                // Beta1: below 28 MPa it is fixed at 0.85; above, it falls linearly with a floor
                // of 0.65. fck = 35 gives 0.80; fck = 60 gives 0.615, raised to 0.65.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 2: PRELIMINARY CALCULATIONS:\u0008b\n");
                    PresentCalculation.AppendFormat("\tConcrete material:\n");
                    PresentCalculation.AppendFormat("\t+ β_1 from ACI 318-05, section 10.2.7.3:\n");
                    if(fck < 28)
                        PresentCalculation.AppendFormat("\tBecause: f_ck ={0} (Mpa) < 28 (Mpa), so β_1\t= {1}\n", fck.ToString("f0"), Beta1.ToString("f2"));
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_ck ={0} (Mpa) > 28 (Mpa)\n", fck.ToString("f0"));
                        PresentCalculation.AppendFormat("\tSo,\tβ_1\t= 1.05 - 0.05 x f_ck / 6.9\n");
                        PresentCalculation.AppendFormat("\t   \t   \t= 1.05 - 0.05 x {0} / 6.9\n", fck.ToString("f0"));
                        // Recomputes the unclamped Beta1 expression and prints whether it is above
                        // or below the 0.65 floor.
                        PresentCalculation.AppendFormat("\t   \t   \t= {0} {1} 0.65\n", (1.05 - 0.05 * fck / 6.9).ToString("f2"), 1.05 - 0.05 * fck / 6.9 >= 0.65 ? "≥" : "<");
                        PresentCalculation.AppendFormat("\t⇒ \tβ_1\t= {0}\n", Beta1.ToString("f2"));
                    }

                    PresentCalculation.AppendFormat("\t+ Modulus of elasticity, E_c from ACI 318-05, section 8.5.1:\n");
                    PresentCalculation.AppendFormat("\t\tE_c\t= 4700 x sqrt(f_ck)\n");
                    PresentCalculation.AppendFormat("\t\t   \t= 4700 x sqrt({0})\n", fck.ToString("f0"));
                    // Example: fck = 25 gives Ec = 4700 × 5 = 23500 MPa.
                    PresentCalculation.AppendFormat("\t\t   \t= {0} (Mpa)\n", Ec.ToString("f0"));

                    PresentCalculation.AppendFormat("\t+ The design compression stress in the concrete:\n");
                    PresentCalculation.AppendFormat("\t\tf_cd\t= f_ck = {0} (Mpa)\n", fcd.ToString("f0"));

                    PresentCalculation.AppendFormat("\t+ The maximum usable compression strain in the concrete:\n");
                    // The number printed here comes from the field ece, not ec.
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
                    // AlphaSteel is printed without decimals, and later steps show it the same
                    // way, though the full value is used in the arithmetic.
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", AlphaSteel.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\tα_f \t= E_f / E_ce\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / {1}\n", Efd.ToString("f0"), Ece.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", AlphaFRP.ToString("f0"));
                }
            }

            /// <summary>
            /// Next step of the calculation process according ACI440
            /// </summary>
            /// <param name="ContentCalculation">Determine to log calculation to active RichTextBox</param>
            /// <returns></returns>
            private bool Step3(bool ContentCalculation = false)
            {
                // Step 3
                // Distance yo
                var yo = (bf*hf*hf/2 + b*hw*(hf + hw/2) + (AlphaSteel - 1)*Ast*dst)/(bf*hf + b*hw + (AlphaSteel - 1)*Ast);

                // Moment of inertia on the concrete cross-section, I_1, in the uncracked section (phase I)
                var I1 = bf*Math.Pow(hf, 3)/12 + bf*hf*Math.Pow(yo - hf/2, 2) + b*Math.Pow(hw, 3)/12 +
                         b*hw*Math.Pow(yo - hf - hw/2, 2) + (AlphaSteel - 1)*Ast*Math.Pow(dst - yo, 2);

                // The maximum tensile stress in the beam’s underside
                var smax = Mo*Math.Pow(10, 6)/I1*(h - yo);

                // yo is the centroid depth of the transformed uncracked T-section. The flange, the
                // web below it and the extra (AlphaSteel − 1) × Ast steel area are each weighted
                // by their own centroid depth. I1 adds each part's own inertia and its
                // parallel-axis term about yo.
                if (ContentCalculation)
                {
                    // smax is the bottom-fibre tensile stress from the original moment Mo. Mo is
                    // converted from kNm to Nmm by 10^6, so the stress is in N/mm².
                    PresentCalculation.AppendFormat("\nSTEP 3: CHECKING ON BEAM CRACKING DUE TO ORIGINAL LOADING:\u0008b\n");
                    PresentCalculation.AppendFormat("\tThe distance to the centre of gravity from the beams upper side, y_o, can be calculated according to:\n");
                    PresentCalculation.AppendFormat("\t\ty_o\t= [b_f x h_f x h_f / 2 + b_w x h_w x (h_f + h_w / 2) + (α_s - 1) x A_s x d_s] / [b_f x h_f + b_w x h_w + (α_s - 1) x A_s]\n");
                    PresentCalculation.AppendFormat("\t\t   \t= [{0} x {1} x {1} / 2 + {2} x {3} x ({1} + {3} / 2) + ({4} - 1) x {5} x {6}] / [{0} x {1} + {2} x {3} + ({4} - 1) x {5}]\n",
                                                    bf, hf, b, hw, AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t   \t= {0} (mm) = {1} (cm)\n", yo.ToString("f2"), (yo / 10).ToString("f2"));
                    PresentCalculation.AppendFormat("\tMoment of interia in stage I, I_1, can then be calculated:\n");
                    PresentCalculation.AppendFormat("\t\tI_1\t= I_c + (α_s - 1) x I_s \n");
                    PresentCalculation.AppendFormat("\t\t   \t= (b_f x h_f^3) / 12 + b_f x h_f x (y_o - h_f/2)^2 + (b_w x h_w^3) / 12 + b_w x h_w x (y_o - h_f - h_w/2)^2 + (α_s - 1) x A_s x (d_s - y_o)^2\n");
                    PresentCalculation.AppendFormat("\t\t   \t= ({0} x {1}^3) / 12 + {0} x {1} x ({4} - {1}/2)^2 + ({2} x {3}^3) / 12 + {2} x {3} x ({4} - {1} - {3}/2)^2 + ({5} - 1) x {6} x ({7} - {4})^2\n",
                                                    bf, hf, b, hw, yo.ToString("f0"), AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                    // I1 is printed in E2 format, since values in mm^4 are usually very large.
                    PresentCalculation.AppendFormat("\t\t   \t= {0} (mm^4) = {1} (cm^4)\n", I1.ToString("E2"), (I1/Math.Pow(10, 4)).ToString("f0"));
                    PresentCalculation.AppendFormat("\tThe maximum stress in the beam’s underside can respectively be calculated: M_o (original service load)\n");
                    PresentCalculation.AppendFormat("\t\tσ_cu\t= M_o / I_1 x (h - y_o)\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} * 10^6 / {1} x ({2} - {3})\n", Mo.ToString("f2"), I1.ToString("E2"), h.ToString("f0"), yo.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (N/mm^2)\n", smax.ToString("f2"));
                    // The sign printed here is three-way, while the conclusion text on the next
                    // line treats equality as uncracked.
                    PresentCalculation.AppendFormat("\tBecause σ_cu = {0} (Mpa) {2} f_ctm = {1} (Mpa), ", smax.ToString("f2"), fctm.ToString("f2"), smax < fctm ? "<" : smax == fctm ? "=" : ">");
                    PresentCalculation.AppendFormat("so {0}\u0008g\n", smax <= fctm ? "the concrete cannot assumed being cracked" : "the concrete can assumed being cracked");
                }

                if (smax < fctm)
                {
                    I = I1;
                    xo = yo;
                    return true;
                }
                // False tells Calculation to run Step4 for the cracked section.
                return false;
            }

            /// <summary>
            /// Next step of the calculation process according ACI440
            /// </summary>
            /// <param name="ContentCalculation">Determine to log calculation to active RichTextBox</param>
            private void Step4(bool ContentCalculation = false)
            {
                // B comes from the flange-only balance ½ × bf × x² = AlphaSteel × Ast × (d − x).
                // Dividing by AlphaSteel × Ast turns it into x² + 2x / B − 2d / B = 0.
                var B = bf/(AlphaSteel*Ast); // Dimentionless

                // Neutral axis (reinforet assumed in tension zone)
                var xo = (Math.Sqrt(2*B*dst + 1) - 1)/B; // Assumed in flange
                // a, x2 and x3 are the quadratic coefficients and x1 its root for the web case.
                // They stay zero in the flange case but are still formatted into the log only when
                // used.
                double a = 0.0;
                double x1 = 0.0;
                double x2 = 0.0;
                // The local xo hides the field xo; the field is written through this.xo below.
                double x3 = 0.0;

                // Moment of inertia on the concrete, I_2, in the cracked section (phase II)
                double I2 = 0, I3 = 0;

                // Solution 1
                if (xo <= hf) //Neutral axis is in the flange ?
                {
                    // Flange case: concrete compression block bf × xo³ / 3 about the neutral axis,
                    // plus the transformed steel term. Example: bf = 600, AlphaSteel = 10, Ast =
                    // 1500 and d = 500 give B = 0.04 and xo ≈ 135 mm.
                    I2 = bf*Math.Pow(xo, 3)/3 + AlphaSteel*Ast*Math.Pow(dst - xo, 2);
                    this.xo = xo;
                    I = I2;
                }
                else
                {
                    // Solution 2
                    a = b;
                    // Web case: the neutral axis lies below the flange, so the flange and the web
                    // part under it are balanced against the steel. This gives b × x² + x2 × x +
                    // x3 = 0.
                    x2 = 2*(bf*hf - b*hf + AlphaSteel*Ast);
                    // x3 is negative for a section deeper than its flange, so the discriminant is
                    // positive and the "+" root is the positive one.
                    x3 = -(bf*hf*hf - b*hf*hf + 2*AlphaSteel*Ast*dst);

                    // Only the positive root is taken; it becomes the cracked neutral axis depth.
                    x1 = (-x2 + Math.Sqrt(x2*x2 - 4*a*x3))/(2*a);

                    // Moment of inertia on the concrete, I_3
                    I3 = bf*Math.Pow(hf, 3)/12 + bf*hf*Math.Pow(x1 - hf/2, 2) + b*Math.Pow(x1 - hf, 3)/3 +
                         AlphaSteel*Ast*Math.Pow(dst - x1, 2);

                    // The flange is counted in full about the new axis, plus the web part from hf
                    // to x1 and the steel term.
                    this.xo = x1;
                    I = I3;
                }

                // Log to PresentCalculation
                if (ContentCalculation)
                {
                    // The log reuses the first, flange-only xo for the assumption check. It then
                    // prints the web-case root x1 only when that check fails.
                    PresentCalculation.AppendFormat("\nSTEP 4: CALCULATE THE DISTANCE TO THE NEUTRAL AXIS AND MOMENT OF INERTIA IN PHASE II:\u0008b\n");

                    PresentCalculation.AppendFormat("\tIn this case, the axis of the centre of gravity is determined from an equation for the static moment ");
                    PresentCalculation.AppendFormat("around the neutral plane.\n");
                    PresentCalculation.AppendFormat("\tWith the assumption that the neutral axis is in the flange the level arm x can then be calculated:\n");
                    PresentCalculation.AppendFormat("\t\t1/2 x b_f x x_o^2 = α_s x A_s x (d - x_o)\n");
                    PresentCalculation.AppendFormat("\t\tUse: \tB \t= b_f / (α_s x A_s)\n");
                    PresentCalculation.AppendFormat("\t\t     \t  \t= {0} / ({1} x {2})\n", bf, AlphaSteel.ToString("f0"), Ast.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t     \t  \t= {0}\n", B.ToString("f2"));
                    PresentCalculation.AppendFormat("\t\t⇒   \tx_o\t= [sqrt(2 x B x d_s + 1) - 1] / B\n");
                    PresentCalculation.AppendFormat("\t\t     \t   \t= [sqrt(2 x {0} x {1} + 1) - 1] / {0}\n", B.ToString("f2"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t     \t   \t= {0} (mm)\n", xo.ToString("f2"));

                    if (xo <= hf)
                    {

                        PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was correct:\n");
                        // Prints "x_o = … < h_f" when xo is strictly below hf, and only "x_o =
                        // h_f" when they are equal.
                        PresentCalculation.AppendFormat("\t\tx_o {1} h_f = {0} (mm)\n", hf, xo < hf ? "= " + xo.ToString("f2") + "(mm) <" : "=");

                        PresentCalculation.AppendFormat("\tThe moment of inertia in phase II can be calculated according to:\n");
                        PresentCalculation.AppendFormat("\t\tI_2\t= I_c + α_s x I_s\n");
                        PresentCalculation.AppendFormat("\t\t   \t= (b_f x x_o^3) / 3 + α_s x A_s x (d_s - x_o)^2\n");
                        PresentCalculation.AppendFormat("\t\t   \t= ({0} x {1}^3) / 3 + {2} x {3} x ({4} - {1})^2\n", bf, xo.ToString("f0"), AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                        PresentCalculation.AppendFormat("\t\t   \t= {0} (mm^4) = {1} (cm^4)\n", I2.ToString("E2"), (I2/Math.Pow(10, 4)).ToString("f0"));
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was not correct:\n");
                        PresentCalculation.AppendFormat("\t\tx_o = {1} (mm) > h_f = {0} (mm)\n", hf, xo.ToString("f2"));

                        PresentCalculation.AppendFormat("\tThe flange the level arm x can be calculated:\n");
                        PresentCalculation.AppendFormat("\t  \tb_f x h_f x (x_o - h_f/2) + 1/2 x b_w x (x_o - h_f)^2 = α_s x A_s x (d - x_o)\n");
                        PresentCalculation.AppendFormat("\t⇒\tb_f x h_f x x_o - b_f x h_f x h_f/2 + 1/2 x b_w x x_o^2 - 1/2 x b_w x 2 x x_o x h_f + 1/2 x b_w x h_f^2 = α_s x A_s x d - α_s x A_s x x_o\n");
                        PresentCalculation.AppendFormat("\t⇒\tb_w x x_o^2 + 2 x (b_f x h_f - b_w x h_f + α_s x A_s) x x_o - (b_f x h_f^2 - b_w x h_f^2 + 2 x α_s x A_s x d) = 0\n");
                        PresentCalculation.AppendFormat("\tWith:\n");
                        PresentCalculation.AppendFormat("\t\tA\t= b_w\n");
                        PresentCalculation.AppendFormat("\t\t \t= {0}\n", b);
                        PresentCalculation.AppendFormat("\t\tB\t= 2 x (b_f x h_f - b_w x h_f + α_s x A_s)\n");
                        PresentCalculation.AppendFormat("\t\t \t= 2 x ({0} x {1} - {2} x {1} + {3} x {4})\n", bf, hf, b, AlphaSteel.ToString("f0"), Ast.ToString("f0"));
                        PresentCalculation.AppendFormat("\t\t \t= {0}\n", x2.ToString("f0"));
                        PresentCalculation.AppendFormat("\t\tC\t= -(b_f x h_f^2 - b_w x h_f^2 + 2 x α_s x A_s x d)\n");
                        PresentCalculation.AppendFormat("\t\t \t= -({0} x {1}^2 - {2} x {1}^2 + 2 x {3} x {4} x {5})\n", bf, hf, b, AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                        PresentCalculation.AppendFormat("\t\t \t= {0}\n", x3.ToString("f0"));

                        PresentCalculation.AppendFormat("\t⇒ \tx_o\t= [- B + sqrt(B^2 - 4 x A x C)] / (2 x A)\n");
                        PresentCalculation.AppendFormat("\t   \t   \t= [- {1} + sqrt({1}^2 - 4 x {0} x {2}] / (2 x {0})\n", a.ToString("f0"), x2.ToString("f0"), x3.ToString("f0"));
                        PresentCalculation.AppendFormat("\t   \t   \t= {0} (mm)\n", x1.ToString("f2"));

                        PresentCalculation.AppendFormat("\tThe moment of inertia in phase II can be calculated according to:\n");
                        PresentCalculation.AppendFormat("\t\tI_2\t= I_c + α_s x I_s\n");
                        PresentCalculation.AppendFormat("\t\t   \t= (b_f x h_f^3) / 12 + b_f x h_f x (x_o - h_f/2)^2 + [b_w x (x_o - h_f)^3]/3 + α_s x A_s x (d_s - x_o)^2\n");
                        PresentCalculation.AppendFormat("\t\t   \t= ({0} x {1}^3) / 12 + {0} x {1} x ({2} - {1}/2)^2 + [{3} x ({2} - {1})^3]/3 + {4} x {5} x ({6} - {2})^2\n", bf, hf, x1.ToString("f0"), b, AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                        PresentCalculation.AppendFormat("\t\t   \t= {0} (mm^4) = {1} (cm^4)\n", I3.ToString("E2"), (I3/Math.Pow(10, 4)).ToString("f0"));
                    }
                }
            }


            /// <summary>
            /// Next step of the calculation process according ACI440
            /// </summary>
            /// <param name="ContentCalculation">Determine to log calculation to active RichTextBox</param>
            private void Step5(bool ContentCalculation = false)
            {
                // Initial tension-face strain from the dead-load moment at FRP installation, in
                // the cracked or uncracked state Step3 or Step4 chose. The two xo factors cancel,
                // so this equals Mdl × 10^6 × (h − xo) / (Ece × I).
                eo = Mdl * Math.Pow(10, 6) * xo / (Ece * I) * (h - xo) / xo;

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 5: INITIAL STRAINS AT EXTREME FIBRES:\u0008b\n");
                    PresentCalculation.AppendFormat("\tThe existing state of strain is calculated assuming the only loads acting on the beam at the time of the FRP installation are M_DL\n");
                    PresentCalculation.AppendFormat("\t\tε_o\t= ε_co x (h - x) / x\n");
                    PresentCalculation.AppendFormat("\t\t   \t= (M_DL x x) / (E_ce x I) x [(h - x) / x]\n");
                    // Mdl is shown in kNm with the 10^6 factor written out, matching the Nmm unit
                    // of the calculation.
                    PresentCalculation.AppendFormat("\t\t   \t= ({0} x 10^6 x {1}) / ({2} x {3}) x [({4} - {1}) / {1}]\n", Mdl.ToString("f2"), xo.ToString("f0"), Ece.ToString("f0"), I.ToString("E2"), h);
                    PresentCalculation.AppendFormat("\t\t   \t= {0}\n", eo.ToString("f4"));
                }
            }

            /// <summary>
            /// Next step of the calculation process according ACI440
            /// </summary>
            /// <param name="tf"> The FRP thickness tf to be determined</param>
            /// <param name="ContentCalculation">Determine to log calculation to active RichTextBox</param>
            private void Step6(double tf, bool ContentCalculation = false)
            {
                // Step 6
                Af = wf * tf;

                // Log to PresentCalculation
                if (ContentCalculation)
                {
                    // Af is shared with the later steps and is recomputed each time Step6 runs.
                    // Example: wf = 100 and tf = 1.2 give 120 mm².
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
            /// Next step of the calculation process according ACI440
            /// </summary>
            /// <param name="tf">The FRP thickness tf to be determined</param>
            /// <param name="ContentCalculation">Determine to log calculation to active RichTextBox</param>
            private void Step7(double tf, bool ContentCalculation = false)
            {
                // Step 7
                // Calculates ACI approximate formula to determine the debonding strain
                efd = 0.41*Math.Sqrt(fcd/(1*Efd*tf));

                // The debonding strain of FRP εfd shall not be taken to be larger than 0.008 according to ACI 318-08
                var efd1 = Math.Min(efd, 0.008);

                // Calculates design FRP rupture strain when external flexural strengthening
                ef = Math.Min(efd1, 0.9*efu);

                // Example: fcd = 30, Efd = 165000 and tf = 1.2 give efd ≈ 0.41 × sqrt(30 / 198000)
                // ≈ 0.0050. This is below 0.008 and below 0.9 × efu for efu = 0.016, so ef ≈
                // 0.0050. The field efd keeps the unclamped value, and efd1 holds the capped one.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 7: DETERMINE THE DESIGN STRAIN OF THE FRP SYSTEM:\u0008b\n");
                    PresentCalculation.AppendFormat("\tThe design strain of FRP accounting for debonding failure mode ε_fd is calculated using (Eq.10-2 from 440.2R-08)\n");
                    PresentCalculation.AppendFormat("\t\tε_fd  \t= 0.41 x sqrt[f_c / (n x t_f x E_f)]\n");
                    // The ply count is printed as the fixed 1 used in the formula above.
                    PresentCalculation.AppendFormat("\t\t      \t= 0.41 x sqrt[{0} / (1 x {1} x {2})]\n", fcd.ToString("f2"), tf, Efd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t      \t= {0} {1} 0.008\n", efd.ToString("f4"), efd < 0.008 ? "<" : efd == 0.008 ? "=" : ">");
                    PresentCalculation.AppendFormat("\t⇒\tε_fd\t= {0}\n", efd1.ToString("f4"));

                    PresentCalculation.AppendFormat("\tBecause, ε_fd = {0} {2} ε_fu = {1}\n", efd.ToString("f4"), efu.ToString("f4"), efd1 < efu ? "<" : efd == efu ? "=" : ">");
                    // Which mode governs is judged by comparing the capped efd1 with efu. The ef
                    // printed is the value already stored for the later steps.
                    PresentCalculation.AppendFormat("\tSo, ε_f = {0} {1}\n", ef.ToString("f4"), efd1 <= efu ? "debonding controls the design of the FRP systems\u0008g" : "the rupture strain controls the design of the FRP systems\u0008g");
                }
            }
            #endregion
        }

        #endregion
    }
}

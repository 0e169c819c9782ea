/*
 * Checks a beam's shear capacity after strengthening with FRP sheets, following the five ACI 440
 * steps. SolutionACI440 overrides CalShear to build a nested ShearCase from the inherited
 * DataStrength and DataBeam, and that case does all its work in its constructor. Calculation runs
 * Step1 to Step5 in a fixed order, because each step reads fields written by the one before. Step1
 * sets efu and Efd, Step2 sets fcd, Step3 derives efe, Step4 gives Vf and Step5 gives Vrd and the
 * pass/fail result. With CalMinThickFRP true the steps stay silent and a short summary goes to
 * PresentWarning; otherwise each step writes its full derivation to PresentCalculation.
 */
using FRP_BeamShear.Variables;
using System;
using System.Linq;
using System.Windows.Documents;

namespace FRP_BeamShear.Solutions
{
    public class SolutionACI440 : BaseSolution
    {
        /// <summary>
        /// Only forwards both arguments to BaseSolution unchanged; this class adds no state of its
        /// own.
        /// </summary>
        public SolutionACI440(VariableGeneral DataGeneral, bool CalMinThickFRP = false): base(DataGeneral, CalMinThickFRP)
        {
        }

        /// <summary>
        /// Stores a ShearCase in Case. The whole calculation runs inside the ShearCase constructor,
        /// so Case is complete once this returns.
        /// </summary>
        protected override void CalShear(bool CalMinThickFRP)
        {
            Case = new ShearCase(DataStrength, DataBeam, CalMinThickFRP);
        }


        /// <summary>
        /// Holds the ACI 440 step sequence. It writes into the inherited fields and text buffers of
        /// BaseCaseCalculationACI440 rather than returning values.
        /// </summary>
        private class ShearCase : BaseCaseCalculationACI440
        {
            //Feature for Shear

            //Member methods
            public ShearCase(VariableStrength DataStrength, VariableBeam DataBeam, bool CalMinThickFRP = false): base(DataStrength, DataBeam, CalMinThickFRP)
            {
                // NameCase must be set here, before the second header line reads it.
                NameCase = "STANDARD ACI 440 FOR BEAM SHEAR";

                // Each line carries a tag after a "\b" separator. Header lines are appended before
                // Calculation runs, so they come before any step text.
                PresentCalculation.AppendLine("CALCULATION DETAILS" + "\b" + "bheader1");
                PresentCalculation.AppendLine(NameCase + "\b" + "bheader2" + "\n");
                Calculation(CalMinThickFRP);
            }

            protected override void Calculation(bool CalMinThickFRP)
            {
                // Both branches compute the same numbers. Only where the text goes, and how much
                // is written, differs.
                if (CalMinThickFRP)
                {
                    //with CalMinThickFRP = true
                    PresentWarning.AppendFormat("FRP product grade: {0}.\n", FRPGrade);
                    PresentWarning.AppendFormat("Dimension of FRP laminate:\n");
                    PresentWarning.AppendFormat("\t" + "w_f" + "\t= {0} (mm)" + "\b" + "b" + "\n", wf.ToString("f0"));
                    // The placeholders are swapped on purpose so the ply count prints first: n = 2
                    // and tf = 0.167 give "2 x 0.167".
                    PresentWarning.AppendFormat("\t" + "n x t_f" + "\t= {1} x {0} (mm)" + "\b" + "b" + "\n", tf.ToString("f3"), n);
                    PresentWarning.AppendFormat("Span between each sheet:\n");
                    // When the spacing equals the strip width (a continuous sheet), the text shows
                    // "w_f = " and the width instead of a separate number. For example, sf = wf =
                    // 100 prints "w_f = 100".
                    PresentWarning.AppendFormat("\t" + "s_f" + "\t= {0} (mm)" + "\b" + "b" + "\n", sf != wf ? sf.ToString("f0") : "w_f = " + wf.ToString());
                    PresentWarning.AppendFormat("Effective depth of FRP shear reinforcement:\n");
                    PresentWarning.AppendFormat("\t" + "d_fv" + "\t= {0} (mm)" + "\b" + "b" + "\n", dfv.ToString());

                    // Passing false makes each step compute and store its fields without writing
                    // any text. The order must stay the same, because later steps read earlier
                    // results.
                    Step1(false);
                    Step2(false);
                    Step3(false);
                    Step4(false);

                    PresentWarning.AppendFormat("The contribution of the FRP reinforcement to the shear strength:\n");
                    // Step5 returns true when Vrd >= Vrq, so an exact tie takes the passing
                    // branch.
                    if (Step5(false))
                    {
                        PresentWarning.AppendFormat("ϕ x ψ_f x V_f" + "\t= {0} (kN)" + "\b" + "b" + "\n", VfFactored.ToString("f2"));

                        PresentWarning.AppendFormat("The shear strength of section:\n");
                        PresentWarning.AppendFormat("\t" + "V_rd" + "\t= {0} (kN)" + "\b" + "b" + "\n", Vrd.ToString("f2"));

                        // The comparison text depends on the case. With Vrd = 120 and Vrq = 100 it
                        // reads "V_rd = 120.00 (kN) > V_rq = 100.00 (kN)"; on an exact tie it
                        // collapses to "V_rd = V_rq = 100.00 (kN)". This line carries the "g" tag,
                        // while the failing branch uses "r".
                        PresentWarning.AppendFormat("V_rd {0} V_rq = {1} (kN)" + "\b" + "g" + "\n", Vrd > Vrq ? "= " + Vrd.ToString("f2") + " (kN) >" : "=", Vrq.ToString("f2"));
                        PresentWarning.AppendFormat("The strengthened section is capable of sustaining the new required shear strength." + "\b" + "g" + "\n");
                    }
                    else
                    {
                        // The failing branch repeats the same factored contribution and section
                        // strength. Only the comparison wording and the tag differ.
                        PresentWarning.AppendFormat("ϕ x ψ_f x V_f" + "\t= {0} (kN)" + "\b" + "b" + "\n", VfFactored.ToString("f2"));

                        PresentWarning.AppendFormat("The shear strength of section:\n");
                        PresentWarning.AppendFormat("\t" + "V_rd" + "\t= {0} (kN)" + "\b" + "b" + "\n", Vrd.ToString("f2"));

                        PresentWarning.AppendFormat("V_rd = {0} (kN) < V_rq = {1} (kN)" + "\b" + "r" + "\n", Vrd.ToString("f2"), Vrq.ToString("f2"));
                        PresentWarning.AppendFormat("The strengthened section is not capable of sustaining the new required shear strength." + "\b" + "r" + "\n");
                    }

                    //CheckWarning
                    CheckWarning = true;
                }
                else
                {
                    //with CalMinThickFRP = false;
                    Step1(true);
                    // Passing true makes each step write its derivation to PresentCalculation in
                    // this order. Step5's return value is not used on this path.
                    Step2(true);
                    Step3(true);
                    Step4(true);
                    Step5(true);
                }
            }

            /// <summary>
            /// Only this step sets the design strain efu and the modulus Efd; Step3 and Step4 read
            /// them. The exposure factor is fixed at 0.95, so efk = 0.0170 gives efu = 0.01615,
            /// shown as "0.0162".
            /// </summary>
            private void Step1(bool ContentCalculation = false)
            {
                //Calculate the FRP system design material properties
                double Ce = 0.95;
                efu = Ce * efk;
                // The design modulus is taken equal to the characteristic modulus, with no
                // reduction.
                Efd = Efk;

                // The printed text calls efu "ε_fd". Values are rounded only for display; the
                // stored fields keep full precision.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("STEP 1:" + " " + "CALCULATE THE FRP SYSTEM DESIGN MATERIAL PROPERTIES:" + "\b" + "b" + "\n");

                    PresentCalculation.AppendFormat("\t" + "The beam is located in an interior space and a CFRP material will be used." + "\n");
                    PresentCalculation.AppendFormat("\t" + "Therefore, per Table 9.1 (ACI 440.2R-44), an environmental reduction factor of 0.95 (C_E = 0.95) is suggested (Interior exposure)." + "\n");

                    PresentCalculation.AppendFormat("\t" + "Design ultimate strain (elongation):" + "\n");
                    PresentCalculation.AppendFormat("\t\t" + "ε_fd" + "\t= C_E x ε_fk" + "\n");
                    PresentCalculation.AppendFormat("\t\t" + "    " + "\t= {0} x {1}" + "\n", Ce.ToString(), efk.ToString("f4"));
                    PresentCalculation.AppendFormat("\t\t" + "    " + "\t= {0} " + "\n", efu.ToString("f4"));

                    PresentCalculation.AppendFormat("\t" + "Design modulus of elasticity:" + "\n");
                    PresentCalculation.AppendFormat("\t\t" + "E_fd" + "\t= E_fk = {0} (Gpa)" + "\n", Efd.ToString("f0"));
                }
            }

            /// <summary>
            /// Divides the characteristic concrete strength by the partial factor. For example, fck
            /// = 30 and γ_c = 1.5 give fcd = 20; Step3 needs this value for k1.
            /// </summary>
            private void Step2(bool ContentCalculation = false)
            {
                //Preliminary Calculations
                //Material Properties
                fcd = fck / FactorPartialConcrete;

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\n" + "STEP 2:" + " " + "PRELIMINARY CALCULATIONS:" + "\b" + "b" + "\n");

                    PresentCalculation.AppendFormat("Concrete material:" + "\n");
                    PresentCalculation.AppendFormat("+" + " " + "The material safety factor of concrete:" + "\n");
                    PresentCalculation.AppendFormat("\t" + "γ_c" + "\t= {0} " + "\n", FactorPartialConcrete.ToString("f2"));

                    PresentCalculation.AppendFormat("+" + " " + "The design compression stress in the concrete:" + "\n");
                    PresentCalculation.AppendFormat("\t" + "f_cd" + "\t" + "= f_ck / γ_c" + "\n");
                    // The factor is printed unformatted here, while fck and fcd are rounded to
                    // whole numbers.
                    PresentCalculation.AppendFormat("\t" + "    " + "\t" + "= {0} / {1}" + "\n", fck.ToString("f0"), FactorPartialConcrete.ToString());
                    PresentCalculation.AppendFormat("\t" + "    " + "\t" + "= {0} (Mpa)" + "\n", fcd.ToString("f0"));
                }
            }

            /// <summary>
            /// Produces efe, the capped effective FRP strain. Worked example: n = 1, tf = 0.167 and
            /// Efd = 230 give a product of 38.41, and 38.41^0.58 ≈ 8.30, so Le ≈ 50.7. Then fcd =
            /// 20 gives k1 ≈ 0.741.
            /// </summary>
            private void Step3(bool ContentCalculation = false)
            {
                //Calculate the effective strain level in the FRP shear reinforcement
                //Calculate the active bond length
                double Le = 421 / (Math.Pow(n * tf * Efd, 0.58));

                //Calculate effective strain
                double k1 = fcd / 27;

                // boFRPConfiguration false selects the U-wrap form; true selects the
                // two-sides-bonded form, which subtracts twice the bond length. With dfv = 400 and
                // Le = 50.7, the U-wrap form gives k2 ≈ 0.873.
                double k2;
                if (boFRPConfiguration == false)
                    k2 = (dfv - Le) / dfv;
                else
                    k2 = (dfv - 2 * Le) / dfv;

                // Continuing the example with efu = 0.01615: 0.741 × 0.873 × 50.7 / 192.2 ≈ 0.171,
                // which is under 0.75. Then efe = 0.171 × 0.01615 ≈ 0.00276, which is under the
                // 0.004 cap.
                double kv_max = k1 * k2 * Le / (11900 * efu);
                // Only upper limits are applied. A k2 at or below zero (dfv no larger than Le, or
                // 2·Le) passes straight through into κ_υ and efe.
                double kv = Math.Min(kv_max, 0.75);
                double efe_max = kv * efu;
                efe = Math.Min(efe_max, 0.004);

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\n" + "STEP 3:" + " " + "Calculate the effective strain level in the FRP shear reinforcement:" + "\b" + "b" + "\n");
                    PresentCalculation.AppendFormat("The effective strain in FRP U-wraps should be determined using the bond-reduction coefficient κ_υ. This coefficient can be computed using Eq. (11-7) through (11-10)." + "\n");

                    PresentCalculation.AppendFormat("\t" + "κ_υ" + "\t= (k_1 x k_2 x L_e) / (11900 x ε_fu) ≤ 0.75" + "\n");
                    PresentCalculation.AppendFormat("\t" + "With:" + "\t" + "+" + " " + "L_e " + "\t" + ": The active bond length is the length over which the majority of the bond stress is maintained." + "\n");
                    PresentCalculation.AppendFormat("\t" + "     " + "\t" + "      " + "\t" + "L_e" + "\t" + "= 421 / (n x t_f x E_f)^0.58" + "\n");
                    PresentCalculation.AppendFormat("\t" + "     " + "\t" + "      " + "\t" + "   " + "\t" + "= 421 / ({0} x {1} x {2})^0.58" + "\n", n, tf, Efd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t" + "     " + "\t" + "      " + "\t" + "   " + "\t" + "= {0}" + "\n", Le.ToString("f0"));

                    PresentCalculation.AppendFormat("\t" + "     " + "\t" + "+" + " " + "k_1 and k_2" + ":" + " are two modification factors which the bond-reduction coefficient also relies on." + "\n");
                    PresentCalculation.AppendFormat("\t" + "     " + "\t    " + "k_1 accounts for the concrete strength." + "\n");
                    PresentCalculation.AppendFormat("\t" + "     " + "\t      " + "\t" + "k_1" + "\t= f_cd / 27" + "\n");
                    PresentCalculation.AppendFormat("\t" + "     " + "\t      " + "\t   " + "\t= {0} / 27" + "\n", fcd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t" + "     " + "\t      " + "\t   " + "\t= {0}" + "\n", k1.ToString("f3"));

                    PresentCalculation.AppendFormat("\t" + "     " + "\t    " + "k_2 accounts for the type of wrapping scheme used." + "\n");
                    if (boFRPConfiguration == false)
                    {
                        PresentCalculation.AppendFormat("\t" + "     " + "\t    " + "For U-wraps" + "\n");
                        PresentCalculation.AppendFormat("\t" + "     " + "\t      " + "\t" + "k_2" + "\t= (d_fv - L_e) / d_fv" + "\n");
                        PresentCalculation.AppendFormat("\t" + "     " + "\t      " + "\t   " + "\t= ({0} - {1}) / {0}" + "\n", dfv.ToString("f0"), Le.ToString("f0"));
                        PresentCalculation.AppendFormat("\t" + "     " + "\t      " + "\t   " + "\t= {0}" + "\n", k2.ToString("f3"));
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\t" + "     " + "\t    " + "For two sides bonded" + "\n");
                        PresentCalculation.AppendFormat("\t" + "     " + "\t      " + "\t" + "k_2" + "\t= (d_fv - 2 x L_e) / d_fv" + "\n");
                        PresentCalculation.AppendFormat("\t" + "     " + "\t      " + "\t   " + "\t= ({0} - 2 x {1}) / {0}" + "\n", dfv.ToString("f0"), Le.ToString("f0"));
                        PresentCalculation.AppendFormat("\t" + "     " + "\t      " + "\t   " + "\t= {0}" + "\n", k2.ToString("f3"));
                    }

                    PresentCalculation.AppendFormat("⇒" + "\t" + "κ_υ" + "\t= ({0} x {1} x {2}) / (11900 x {3})" + "\n", k1.ToString("f3"), k2.ToString("f3"), Le.ToString("f0"), efu.ToString("f4"));
                    // The text shows "< 0.75", "= 0.75" or "> 0.75" depending on the uncapped
                    // value. The following line always prints the capped kv.
                    PresentCalculation.AppendFormat("  " + "\t" + "   " + "\t{0}" + "\n", kv_max < 0.75 ? "= " + kv.ToString("f3") + " < 0.75" : kv_max == 0.75 ? "= 0.75" : "= " + kv_max.ToString("f3") + " > 0.75");
                    PresentCalculation.AppendFormat("⇒" + "\t" + "κ_υ" + "\t= {0}" + "\n", kv.ToString("f3"));

                    PresentCalculation.AppendFormat("Bonded U-wraps or bonded face plies—FRP systems that do not enclose the entire section (two- and three-sided wraps) have been observed to delaminate from the concrete before the loss of aggregate interlock of the section. For this reason, bond stresses have been analyzed to determine the usefulness of these systems and the effective strain level that can be achieved (Triantafillou 1998a). The effective strain is calculated using a bond-reduction coefficient κ_υ applicable to shear." + "\n");
                    PresentCalculation.AppendFormat("  " + "\t" + "ε_fe" + "\t= κ_υ x ε_fu" + "\n");
                    PresentCalculation.AppendFormat("  " + "\t" + "    " + "\t= {0} x {1}" + "\n", kv.ToString("f3"), efu.ToString("f4"));
                    // This follows the same three-way wording as κ_υ, here against the 0.004
                    // strain cap.
                    PresentCalculation.AppendFormat("  " + "\t" + "    " + "\t" + "{0}" + "\n", efe_max < 0.004 ? "= " + efe.ToString("f3") + " < 0.004" : efe_max == 0.004 ? "= 0.004" : "= " + efe_max.ToString("f4") + " > 0.004");
                    PresentCalculation.AppendFormat("⇒" + "\t" + "ε_fe" + "\t= {0}" + "\n", efe.ToString("f4"));
                }
            }

            /// <summary>
            /// Turns the strip area and effective strain into Vf. Angles are stored in degrees and
            /// converted to radians. E in GPa times area in mm² gives kN directly, since 1 GPa·mm²
            /// = 1 kN.
            /// </summary>
            private void Step4(bool ContentCalculation = false)
            {
                //Calculate the contribution of FRP
                double Afv = 2 * n * tf * wf;
                // Example: n = 1, tf = 0.167 and wf = 100 give Afv = 33.4. With Efd = 230, efe =
                // 0.00276, Delta = 45, Alpha = 90, dfv = 400 and sf = 100: 33.4 × 230 × 0.00276 ×
                // (1 + ~0) × 1 × 4 ≈ 84.8, before the 1/γ factor. At 90°, Math.Tan returns a huge
                // finite value, so its cotangent is effectively zero.
                Vf = (1 / FactorPartialFRP) * Afv * Efd * efe * (1 / Math.Tan(Delta * Math.PI / 180) + 1 / Math.Tan(Alpha * Math.PI / 180)) * Math.Sin(Alpha * Math.PI / 180) * dfv / sf;

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\n" + "STEP 4:" + "\t" + "Calculate the contribution of the FRP reinforcement to the shear strength:" + "\b" + "b" + "\n");

                    PresentCalculation.AppendFormat("The area of FRP shear reinforcement can be computed as:" + "\n");
                    PresentCalculation.AppendFormat("\t" + "A_fv " + "\t" + "= 2 x n x t_f x w_f" + "\n");
                    PresentCalculation.AppendFormat("\t" + "With:" + "\t" + "+" + " " + "t_f" + "\t" + ": Nominal thickness of one ply of FRP reinforcement." + "\n");
                    PresentCalculation.AppendFormat("\t" + "     " + "\t" + "+" + " " + "w_f" + "\t" + ": The active bond length is the length over which the majority of the bond stress is maintained." + "\n");
                    PresentCalculation.AppendFormat("\t" + "     " + "\t" + "+" + " " + "n  " + "\t" + ": Number of plies of FRP reinforcement (overlap each other)." + "\n");
                    PresentCalculation.AppendFormat("⇒" + "\t" + "A_fv" + "\t" + "= 2 x {0} x {1} x {2}" + "\n", n, tf, wf);
                    PresentCalculation.AppendFormat("  " + "\t" + "    " + "\t" + "= {0} (mm^2)" + "\n", Afv.ToString("f0"));

                    PresentCalculation.AppendFormat("The shear contribution of the FRP can be then calculated from Eq.(7.3):" + "\n");
                    PresentCalculation.AppendFormat("\t" + "V_f" + "\t" + "= 1 / γ_mF x A_fv x E_fd x ε_fd x (cotθ + cotα) x sinα x d_fv / s_f" + "\n");
                    PresentCalculation.AppendFormat("\t" + "With:" + "\t" + "+" + " " + "d_f " + "\t" + ": Effective depth of FRP shear reinforcement, usually equal to d for rectangular sections and (d - slab thickness) for T-sections." + "\n");
                    PresentCalculation.AppendFormat("\t" + "     " + "\t" + "+" + " " + "s_f " + "\t" + ": Spacing between the centre line of FRP plates. Note that for continuous sheet reinforcement s_f = w_f." + "\n");
                    PresentCalculation.AppendFormat("\t" + "     " + "\t" + "+" + " " + "θ   " + "\t" + ": Angle of diagonal crack with respect to the member axis, assumed equal to 45 Degree." + "\n");
                    PresentCalculation.AppendFormat("\t" + "     " + "\t" + "+" + " " + "α   " + "\t" + ": Angle between principal fibre orientation and longitudinal axis of member." + "\n");
                    PresentCalculation.AppendFormat("\t" + "     " + "\t" + "+" + " " + "γ_mF" + "\t" + ": partial safety factor for FRP." + "\n");
                    // Delta is printed in the θ position of the formula, and Alpha in the α
                    // position.
                    PresentCalculation.AppendFormat("⇒" + "\t" + "V_f" + "\t" + "= 1 / {0} x {1} x {2} x {3} x (cot{4} + cot{5}) x sin{5} x {6} / {7}" + "\n", FactorPartialFRP, Afv.ToString("f0"), Efd.ToString("f0"), efe.ToString("f4"), Delta, Alpha, dfv, sf.ToString("f0"));
                    PresentCalculation.AppendFormat("  " + "\t" + "   " + "\t= {0} (kN)" + "\n", Vf.ToString("f0"));
                }
            }

            /// <summary>
            /// Combines the existing strength Vo with the reduced FRP contribution and reports
            /// whether the demand Vrq is met. The result fields are written before any text, so the
            /// silent summary path can read VfFactored and Vrd afterward.
            /// </summary>
            private bool Step5(bool ContentCalculation = false)
            {
                //Calculate the shear strength of the section
                phi = 0.75;
                psi = 0.85;
                // The factors are fixed, so the FRP term is 0.6375 × Vf. For example, Vf = 84.8
                // gives 54.06, and with Vo = 100, Vrd = 154.06.
                VfFactored = phi * psi * Vf;
                Vrd = Vo + VfFactored;

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\n" + "STEP 5:" + " " + "Calculate the shear strength of the section:" + "\b" + "b" + "\n");
                    PresentCalculation.AppendFormat("The nominal shear strength of an FRP-strengthened concrete member can be determined by adding the contribution of the FRP external shear reinforcement to the contributions from the reinforcing steel (stirrups, ties, or spirals) and the concrete Eq. (11-2)." + "\n");
                    PresentCalculation.AppendFormat("  " + "\t" + "V_n " + "\t" + "= ϕ x (V_c + V_s + ψ_f x V_f) = V_o + ϕ x ψ_f x V_f" + "\n");
                    // Vo, phi and psi are printed unformatted, while Vf is shown to two decimals.
                    PresentCalculation.AppendFormat("⇒" + "\t" + "    " + "\t" + "= {0} + {1} x {2} x {3}" + "\n", Vo, phi, psi, Vf.ToString("f2"));
                    PresentCalculation.AppendFormat("⇒" + "\t" + "    " + "\t" + "= {0} (kN)" + "\n", Vrd.ToString("f2"));
                    // Uses the same >= test as the return value below, so the text and the result
                    // always agree, including on a tie.
                    if (Vrd >= Vrq)
                    {
                        PresentCalculation.AppendFormat("Because, V_rd {0} V_rq = {1} (kN)" + "\n", Vrd > Vrq ? "= " + Vrd.ToString("f2") + " (kN) >" : "=", Vrq.ToString("f2"));
                        PresentCalculation.AppendFormat("So, the strengthened section is capable of sustaining the new required shear strength." + "\b" + "g" + "\n");
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("Because, V_rd = {0} (kN) < V_rq = {1} (kN)" + "\n", Vrd.ToString("f2"), Vrq.ToString("f2"));
                        PresentCalculation.AppendFormat("So, the strengthened section is not capable of sustaining the new required shear strength." + "\b" + "r" + "\n");
                    }
                }

                //Return the result.
                if (Vrd >= Vrq)
                    return true;
                else
                    return false;
            }


        }
    }
}

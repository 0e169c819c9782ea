/*
 * Computes the shear capacity of a concrete beam strengthened with externally bonded FRP, using
 * TR55 expressions, and writes the working out as text. SolutionTR55 only supplies CalShear, which
 * builds a private ShearCase from the base class's strength and beam data; ShearCase does all its
 * work inside its constructor. Steps 1 to 4 fill shared fields in turn: design strain and modulus,
 * concrete design stress, effective FRP strain, then the FRP shear contribution V_f. Step 5 adds
 * V_f to V_o and compares the sum with V_rq. A flag chooses between a full step-by-step report in
 * PresentCalculation and a short summary in PresentWarning, and both paths run the same
 * arithmetic.
 */
using FRP_BeamShear.Variables;

namespace FRP_BeamShear.Solutions
{
    /// <summary>
    /// Guidance on the design and construction of externally bonded fibre reinforced polymer systems for strengthening concrete (TR55)
    /// </summary>
    public class SolutionTR55 : BaseSolution
    {
        /// <summary>
        /// Both arguments go straight to the base constructor. Leaving CalMinThickFRP at false
        /// selects the full worked report rather than the short summary.
        /// </summary>
        public SolutionTR55(VariableGeneral DataGeneral, bool CalMinThickFRP = false) : base(DataGeneral, CalMinThickFRP) { }
        protected override void CalShear(bool CalMinThickFRP)
        {
            // ShearCase runs every step from its own constructor, so its results and report text
            // already exist once this assignment completes.
            Case = new ShearCase(DataStrength, DataBeam, CalMinThickFRP);
        }
        /// <summary>
        /// Advise on the design and construction of externally bonded fibre reinforced polymer (FRP) FRP_Beam_Shear for the purposes of strengthening concrete for Beam Shear 
        /// through the use of TR55.
        /// </summary>
        private class ShearCase : BaseCaseCalculationTR55
        {
            /// <summary>
            /// Advise on the design and construction of externally bonded fibre reinforced polymer (FRP) FRP_Beam_Shear for the purposes of strengthening concrete for Beam Shear through 
            /// the use of TR55.
            /// </summary>
            /// <param name="DataStrength"></param>
            /// <param name="CalMinThickFRP"></param>
            public ShearCase(VariableStrength DataStrength, VariableBeam DataBeam, bool CalMinThickFRP = false) : base(DataStrength, DataBeam, CalMinThickFRP)
            {
                // NameCase must be set before the header lines below, because the second header
                // line prints it.
                NameCase = "STANDARD TR55 FOR BEAM SHEAR";

                // General information =>>>
                PresentCalculation.AppendLine("CALCULATION DETAILS\u0008bheader1");
                // The headers are appended before Calculation runs, so every step's text follows
                // them in PresentCalculation.
                PresentCalculation.AppendLine(NameCase + "\u0008bheader2\n");

                // Every later step reads inputs that the base constructor has already stored on
                // this object, such as efk, Efk, n, t_f, w_f, s_f and d_fv.
                Calculation(CalMinThickFRP);
            }

            #region Calculation for Calculation
            protected override void Calculation(bool CalMinThickFRP)
            {
                // When true, only a compact summary goes to PresentWarning and the steps run
                // silently. When false, each step writes its full derivation to
                // PresentCalculation.
                if (CalMinThickFRP)
                {           // Modified calculation for backcalculation option
                    // These lines print the input laminate data before any step runs, so they show
                    // given values rather than derived ones.
                    PresentWarning.AppendFormat("FRP product grade: {0}.\n", FRPGrade);
                    PresentWarning.AppendFormat("Dimension of FRP laminate:\n");
                    PresentWarning.AppendFormat("\tw_f\t= {0} (mm)\u0008b\n", wf.ToString("f0"));
                    PresentWarning.AppendFormat("\tn x t_f\t= {1} x {0} (mm)\u0008b\n", tf.ToString("f3"), n);
                    PresentWarning.AppendFormat("Span between each sheet:\n");
                    // When s_f equals w_f (the continuous-sheet case), the text "w_f = " and the
                    // width are printed instead of a separate spacing value.
                    PresentWarning.AppendFormat("\ts_f\t= {0} (mm)\u0008b\n", (sf != wf) ? sf.ToString("f0") : "w_f = " + wf);
                    PresentWarning.AppendFormat("Effective depth of FRP shear reinforcement:\n");
                    PresentWarning.AppendFormat("\td_fv\t= {0} (mm)\u0008b\n", dfv);

                    // Passing false keeps the steps from writing to PresentCalculation. The steps
                    // run in the same order as in the full branch, because each one reads fields
                    // that the one before it set.
                    Step1(false);
                    Step2(false);
                    Step3(false);
                    Step4(false);

                    PresentWarning.AppendFormat("The contribution of the FRP reinforcement to the shear strength:\n");
                    PresentWarning.AppendFormat("\tV_f\t= {0} (kN)\u0008b\n", Vf.ToString("f2"));
                    PresentWarning.AppendFormat("The shear strength of section:\n");
                    // Step5 is called inside the condition, so Vrd is computed before the two
                    // branches below print it.
                    if (Step5(false))
                    {
                        PresentWarning.AppendFormat("\tV_rd\t= {0} (kN)\u0008b\n", Vrd.ToString("f2"));
                        // When V_rd equals V_rq, this prints "V_rd = V_rq = value". Otherwise it
                        // prints "V_rd = x (kN) > V_rq = y". The equal case passes because Step5
                        // tests with >=.
                        PresentWarning.AppendFormat("V_rd {0} V_rq = {1} (kN)\u0008g\n", (Vrd > Vrq) ? ("= " + Vrd.ToString("f2") + " (kN) >") : "=", Vrq.ToString("f2"));
                        PresentWarning.AppendFormat("The strengthened section is capable of sustaining the new required shear strength.\u0008g\n");
                    }
                    else
                    {
                        PresentWarning.AppendFormat("\tV_rd\t= {0} (kN)\u0008b\n", Vrd.ToString("f2"));
                        PresentWarning.AppendFormat("V_rd = {0} (kN) < V_rq = {1} (kN)\u0008r\n", Vrd.ToString("f2"), Vrq.ToString("f2"));
                        PresentWarning.AppendFormat("The strengthened section is not capable of sustaining the new required shear strength.\u0008r\n");
                    }
                    // CheckWarning is set only on this summary branch; the full-report branch
                    // leaves it unchanged.
                    CheckWarning = true;
                }
                else
                {           // Calculation == !CalMinThickFRP
                    // Order matters: Step3 needs efu and Efd from Step1, Step4
                    // needs efe from Step3, and Step5 needs Vf from Step4.
                    Step1(true);
                    Step2(true);
                    Step3(true);
                    Step4(true);
                    // The true/false result is not used here; in this branch the verdict reaches
                    // the caller only as text written by Step5.
                    Step5(true);
                }
            }
            #endregion

            #region Calculation Step 1
            /// <summary>
            /// STEP 1: Calculate the FRP system design material properties
            /// </summary>
            private void Step1(bool ContentCalculation = false)
            {
                // Design ultimate strain is the characteristic strain divided by the FRP partial
                // factor. For example, 0.015 / 1.25 gives 0.012. Step3 scales this value to get
                // ε_fe1.
                efu = efk / FactorPartialFRP;
                // The modulus factor is fixed at 1.1 here rather than read from the input data.
                // E_fd is kept in GPa (kN/mm²), so V_f in Step4 comes out directly in kN. For
                // example, 230 / 1.1 ≈ 209.
                double lFactorPartialMEFRP = 1.1;      //TR55 P.37
                Efd = Efk / lFactorPartialMEFRP;
                if (ContentCalculation)
                {
                    #region Content Calculation
                    PresentCalculation.AppendFormat("STEP 1: CALCULATE THE FRP SYSTEM DESIGN MATERIAL PROPERTIES:\u0008b\n");
                    PresentCalculation.AppendFormat("Design ultimate strain (elongation):\n");
                    PresentCalculation.AppendFormat("\tε_fd\t= ε_fk / γ_f\n");
                    PresentCalculation.AppendFormat("\t    \t= {0} / {1}\n", efk.ToString("f4"), FactorPartialFRP.ToString());
                    PresentCalculation.AppendFormat("\t    \t= {0} \n", efu.ToString("f4"));
                    PresentCalculation.AppendFormat("Design modulus of elasticity:\n");
                    PresentCalculation.AppendFormat("\tE_fd\t= E_fk / γ_mE\n");
                    PresentCalculation.AppendFormat("\t    \t= {0} / {1}\n", Efk.ToString("f0"), lFactorPartialMEFRP.ToString());
                    PresentCalculation.AppendFormat("\t    \t= {0} (Gpa)\n", Efd.ToString("f0"));
                    #endregion
                }
            }
            #endregion

            #region Calculation Step 2
            /// <summary>
            /// STEP 2: Preliminary calculations
            /// </summary>
            private void Step2(bool ContentCalculation = false)
            {
                #region Calculation
                // Design concrete stress is f_ck divided by the concrete partial factor. For
                // example, 30 / 1.5 = 20 MPa.
                fcd = fck / FactorPartialConcrete;
                #endregion

                if (ContentCalculation)
                {
                    #region Content Calculation
                    PresentCalculation.AppendFormat("\nSTEP 2: PRELIMINARY CALCULATIONS:\u0008b\n");
                    #region Concrete material
                    PresentCalculation.AppendFormat("Concrete material:\n");
                    PresentCalculation.AppendFormat("+ The material safety factor of concrete:\n");
                    PresentCalculation.AppendFormat("\tγ_c\t= {0} \n", FactorPartialConcrete.ToString("f2"));
                    PresentCalculation.AppendFormat("+ The design compression stress in the concrete:\n");
                    PresentCalculation.AppendFormat("\tf_cd\t= f_ck / γ_c\n");
                    PresentCalculation.AppendFormat("\t    \t= {0} / {1}\n", fck.ToString("f0"), FactorPartialConcrete.ToString());
                    PresentCalculation.AppendFormat("\t    \t= {0} (Mpa)\n", fcd.ToString("f0"));
                    #endregion
                    #endregion
                }
            }
            #endregion

            #region Calculation Step 3
            /// <summary>
            /// STEP 3: Calculate the effective strain level in the FRP shear reinforcement
            /// </summary>
            private void Step3(bool ContentCalculation = false)
            {
                #region Calculation
                // For a continuous sheet, ρ_f = 2·n·t_f / b. For strips, it is further scaled by
                // w_f / s_f. For example, n = 1, t_f = 0.5 and b = 250 give 0.004; strips with w_f
                // = 100 and s_f = 200 halve this to 0.002.
                if (!boFRPTypeStrengthened) pf = 2 * n * tf / b;
                else pf = 2 * n * tf / b * wf / sf;

                // TR55 P.40 (4.66)
                double Le = 461.3 / System.Math.Pow(n * tf * Efd, 0.58);

                // L_e = 461.3 / (n·t_f·E_fd)^0.58. With n·t_f·E_fd = 100, L_e ≈ 31.9 mm. The
                // effective width w_fe then subtracts L_e once for a U-jacket (d_fv = 400 gives ≈
                // 368) or twice for side-bonded FRP (≈ 336).
                double rfcwithsideFRP;
                // If d_fv is smaller than L_e (or 2·L_e), w_fe is negative. That makes ε_fe2
                // negative, and the minimum below carries the negative strain into V_f.
                if (!boFRPConfiguration) rfcwithsideFRP = dfv - Le;
                else rfcwithsideFRP = dfv - 2 * Le;
                // TR55 P.41 (4.67)
                double efe1 = efu * (0.5622 * System.Math.Pow(pf * Efd, 2) - 1.2188 * pf * Efd + 0.778);

                // TR55 P.41 (4.70)
                double efe2 = 0.0042 * (System.Math.Pow(0.835 * fcu, (2d / 3)) * rfcwithsideFRP)
                              / (System.Math.Pow(n * tf * Efd, 0.58) * dfv);

                // ε_fe is the smallest of ε_fe1 (rupture), ε_fe2 (debonding) and the fixed 0.004
                // ceiling, so V_f never uses a strain above 0.004. It takes efu and Efd from Step1
                // and f_cu, the cube strength, from the concrete class, so Step1 must run first.
                efe = System.Math.Min(System.Math.Min(efe1, efe2), 0.004);
                #endregion

                // Only the report text depends on ContentCalculation; every value above has
                // already been computed in both modes.
                if (ContentCalculation)
                {
                    #region Content Calculation
                    PresentCalculation.AppendFormat("\nSTEP 3: Calculate the effective strain level in the FRP shear reinforcement:\u0008b\n");
                    PresentCalculation.AppendFormat("Because of stress concentrations at corners, debonded areas, etc.., FRP rupture can occur at strains far below the ultimate value. Traintafillou has shown that the failure strain is a function of the axial rigidity of the FRP sheet. This approach has been used by Khalifa et al. to derive the following relationship (assuming ρ_f x E_f < 1.1 N⁄mm^2 ) to estimate the failure strain, ε_f, in the FRP due to this mechanism:\n");

                    // The bracketed quadratic in ρ_f·E_fd falls to its lowest value, about 0.117,
                    // near ρ_f·E_fd ≈ 1.08 and then rises again. It stays positive for every
                    // input, and the printed limit of 1.1 keeps it on the falling side.
                    PresentCalculation.AppendFormat("\tε_fe1\t= ε_fu x [0.5622 x (ρ_f x E_fd)^2 - 1.2188 x (ρ_f x E_fd) + 0.778]\n");
                    PresentCalculation.AppendFormat("\tWith:\t+ ε_fu\t: design ultimate failure strain in FRP.\n");
                    PresentCalculation.AppendFormat("\t     \t+ E_fd\t: elastic modulus of FRP. (Gpa - kN⁄mm^2)\n");
                    PresentCalculation.AppendFormat("\t     \t+ ρ_f \t: FRP shear reinforcement ratio.\n");
                    // This branch must test the same flag as the ρ_f calculation, so the printed
                    // formula matches the value that was actually used.
                    if (!boFRPTypeStrengthened)
                    {
                        PresentCalculation.AppendFormat("\t \t  For beams strengthened with continuous FRP sheet\n");
                        PresentCalculation.AppendFormat("\t \t  ⇒  \tρ_f\t= 2 x n x t_f / b_w\n");
                        // The placeholders are out of order on purpose: {2} is n, {0} is t_f and
                        // {1} is b, so the text reads 2 x n x t_f / b_w.
                        PresentCalculation.AppendFormat("\t \t      \t   \t= 2 x {2} x {0} / {1}\n", tf, b, n);
                        PresentCalculation.AppendFormat("\t \t      \t   \t= {0}\n", pf.ToString("f3"));
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\t \t  For beams strengthened with FRP strips\n");
                        PresentCalculation.AppendFormat("\t \t  ⇒  \tρ_f\t= (2 x n x t_f / b_w) x (w_f / s_f)\n");
                        PresentCalculation.AppendFormat("\t \t      \t   \t= (2 x {4} x {0} / {1}) x ({2} / {3})\n", tf, b, wf, sf.ToString("f0"), n);
                        PresentCalculation.AppendFormat("\t \t      \t   \t= {0}\n", pf.ToString("f3"));
                    }
                    // Worked case: with ρ_f·E_fd = 0.004 × 200 = 0.8, the bracket is 0.3598 −
                    // 0.9750 + 0.778 ≈ 0.1628. So ε_fe1 ≈ 0.163·ε_fd.
                    PresentCalculation.AppendFormat("⇒\tε_fe1\t= {0} x [0.5622 x ({1} x {2})^2 - 1.2188 x ({1} x {2}) + 0.778]\n",
                                                       efu.ToString("f4"), pf.ToString("f3"), Efd.ToString("f0"));
                    PresentCalculation.AppendFormat("  \t     \t= {0}\n", efe1.ToString("f4"));

                    PresentCalculation.AppendFormat("Circumferential wrapping of concrete members with FRP should avoid the problem of bond failure, although care should be taken before neglecting the possibility of debonding of the FRP from the concrete for large beams or when the thickness of the FRP provided is in excess of the range of thicknesses used in the tests summarized by Khalifa et al. Where circumferential wrapping is not possible, the risk of debonding failure is high. Based on work by Maeda et al. , Khalifa et al. have proposed the following expression, which can be used to estimate the failure strain in the FRP due to bond failure:\n");
                    // In this printed formula, E_f and d_f correspond to Efd and dfv in the
                    // computation above.
                    PresentCalculation.AppendFormat("\tε_fe2\t= 0.0042 x [(0.835 x f_cu)^(2⁄3) x w_fe] / [(n x t_f x E_f)^0.58 x d_f]\n");
                    PresentCalculation.AppendFormat("\tWith:\t+ f_cu\t: cube strength of concrete. (Mpa - N⁄mm^2)\n");
                    PresentCalculation.AppendFormat("\t     \t+ E_fd\t: elastic modulus of FRP. (Gpa - kN⁄mm^2)\n");
                    PresentCalculation.AppendFormat("\t     \t+ w_fe\t: effective width of FRP. (mm)\n");
                    PresentCalculation.AppendFormat("\t     \t  With: L_e - effective bond length\n");
                    PresentCalculation.AppendFormat("\t     \t      \tL_e \t= 461.3 / (n x t_f x E_f)^0.58\n");
                    PresentCalculation.AppendFormat("\t     \t      \t    \t= 461.3 / ({0} x {1} x {2})^0.58\n", n, tf, Efd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \t      \t    \t= {0}\n", Le.ToString("f0"));
                    // This branch must use the same flag as the w_fe calculation, so the U-jacket
                    // text appears with d_f − L_e and the side-face text with d_f − 2·L_e.
                    if (!boFRPConfiguration)
                    {
                        PresentCalculation.AppendFormat("\t \t  Where  FRP is in the form of a U-jacket\n");
                        PresentCalculation.AppendFormat("\t \t  ⇒  \tw_fe\t= d_f - L_e\n");
                        PresentCalculation.AppendFormat("\t \t      \t    \t= {0} - {1}\n", dfv.ToString("f0"), Le.ToString("f0"));
                        PresentCalculation.AppendFormat("\t \t      \t    \t= {0}\n", rfcwithsideFRP.ToString("f0"));
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\t \t  Where  FRP is bonded to side faces\n");
                        PresentCalculation.AppendFormat("\t \t  ⇒  \tw_fe\t= d_f - 2 x L_e\n");
                        PresentCalculation.AppendFormat("\t \t      \t    \t= {0} - 2 x {1}\n", dfv.ToString("f0"), Le.ToString("f0"));
                        PresentCalculation.AppendFormat("\t \t      \t    \t= {0}\n", rfcwithsideFRP.ToString("f0"));
                    }
                    // {5} is n, {3} is t_f and {2} is E_fd, so the denominator reads (n x t_f x
                    // E_fd)^0.58 in that order.
                    PresentCalculation.AppendFormat("⇒\tε_fe2\t= 0.0042 x [(0.835 x {0})^(2⁄3) x {1}] / [({5} x {3} x {2})^0.58 x {4}]\n",
                                                       fcu.ToString("f0"), rfcwithsideFRP.ToString("f0"),
                                                       Efd.ToString("f0"), tf, dfv.ToString("f0"), n);
                    PresentCalculation.AppendFormat("  \t     \t= {0}\n", efe2.ToString("f4"));

                    PresentCalculation.AppendFormat("The effective strain level in the FRP shear reinforcement:\n");
                    // The comparison text has three cases. If ε_fe < 0.004, it prints the value
                    // followed by "<". If min(ε_fe1, ε_fe2) is exactly 0.004, it prints "=".
                    // Otherwise it prints the larger minimum, e.g. "= 0.0061 >", and the next line
                    // shows the capped 0.004.
                    PresentCalculation.AppendFormat("  \tε_fe\t= min(ε_fe1 , ε_fe2) {0} 0.004\n", (efe < 0.004) ? ("= " + efe.ToString("f4") + " <")
                                                                                                      : ((System.Math.Min(efe1, efe2) == 0.004) ? "=" : ("= " + System.Math.Min(efe1, efe2).ToString("f4") + " >")));
                    PresentCalculation.AppendFormat("⇒\tε_fe\t= {0}\n", efe.ToString("f4"));
                    #endregion
                }
            }
            #endregion

            #region Calculation Step 4
            /// <summary>
            /// STEP 4: Calculate the contribution of the FRP reinforcement to the shear strength
            /// </summary>
            private void Step4(bool ContentCalculation = false)
            {
                // Total FRP area crossing the crack counts both faces of the beam. For example, 2
                // × 1 ply × 0.5 mm × 100 mm gives 100 mm².
                double Afv = 2 * n * tf * wf;           //TR55 (4.59)
                // The angles are in degrees and converted to radians. An angle of 0 makes the
                // tangent 0, so its reciprocal becomes infinity in double arithmetic. Worked case:
                // 100 × 200 × 0.004 × (1 + 1) × sin45 × 400 / 200 ≈ 226.3 kN before division by
                // γ_mF.
                Vf = 1 / FactorPartialFRP * Afv * Efd * efe   //TR55 (4.58)
                    * (1 / System.Math.Tan(Delta * System.Math.PI / 180) + 1 / System.Math.Tan(Alpha * System.Math.PI / 180))
                    * System.Math.Sin(Alpha * System.Math.PI / 180) * dfv / sf;

                if (ContentCalculation)
                {
                    #region Content Calculation
                    PresentCalculation.AppendFormat("\nSTEP 4:\tCalculate the contribution of the FRP reinforcement to the shear strength:\u0008b\n");

                    PresentCalculation.AppendFormat("The area of FRP shear reinforcement can be computed as:\n");
                    PresentCalculation.AppendFormat("\tA_fv \t= 2 x n x t_f x w_f\n");
                    PresentCalculation.AppendFormat("\tWith:\t+ t_f\t: Nominal thickness of one ply of FRP reinforcement.\n");
                    PresentCalculation.AppendFormat("\t     \t+ w_f\t: The active bond length is the length over which the majority of the bond stress is maintained.\n");
                    PresentCalculation.AppendFormat("\t     \t+ n  \t: Number of plies of FRP reinforcement (overlap each other).\n");
                    PresentCalculation.AppendFormat("⇒\tA_fv\t= 2 x {0} x {1} x {2}\n", n, tf, wf);
                    PresentCalculation.AppendFormat("  \t    \t= {0} (mm^2)\n", Afv.ToString("f0"));

                    PresentCalculation.AppendFormat("The shear contribution of the FRP can be then calculated from Eq.(7.3):\n");
                    PresentCalculation.AppendFormat("\tV_f\t= 1 / γ_mF x A_fv x E_fd x ε_fd x (cotθ + cotα) x sinα x d_fv / s_f\n");
                    PresentCalculation.AppendFormat("\tWith:\t+ d_f \t: Effective depth of FRP shear reinforcement, usually equal to d for rectangular sections and (d - slab thickness) for T-sections.\n");
                    PresentCalculation.AppendFormat("\t     \t+ s_f \t: Spacing between the centre line of FRP plates. Note that for continuous sheet reinforcement s_f = w_f.\n");
                    PresentCalculation.AppendFormat("\t     \t+ θ   \t: Angle of diagonal crack with respect to the member axis, assumed equal to 45 Degree.\n");
                    PresentCalculation.AppendFormat("\t     \t+ α   \t: Angle between principal fibre orientation and longitudinal axis of member.\n");
                    PresentCalculation.AppendFormat("\t     \t+ γ_mF\t: partial safety factor for FRP.\n");
                    // Delta is printed in the θ position and Alpha in the α position. Values are
                    // written with f0/f4 formats, so they may differ slightly from the unrounded
                    // numbers used.
                    PresentCalculation.AppendFormat("⇒\tV_f\t= 1 / {0} x {1} x {2} x {3} x (cot{4} + cot{5}) x sin{5} x {6} / {7}\n",
                                                    FactorPartialFRP, Afv.ToString("f0"), Efd.ToString("f0"), efe.ToString("f4"), Delta, Alpha, dfv, sf.ToString("f0"));
                    PresentCalculation.AppendFormat("  \t   \t= {0} (kN)\n", Vf.ToString("f0"));
                    #endregion
                }
            }
            #endregion

            #region Calculation Step 5
            /// <summary>
            /// STEP 5: Calculate the shear strength of the section
            /// </summary>
            private bool Step5(bool ContentCalculation = false)
            {
                // The section capacity is the existing resistance V_o plus the FRP contribution
                // from Step4. For example, 150 + 181.0 = 331.0 kN.
                Vrd = Vo + Vf; //TR55 (4.54)
                if (ContentCalculation)
                {
                    #region Content Calculation
                    PresentCalculation.AppendFormat("\nSTEP 5: Calculate the shear strength of the section:\u0008b\n");
                    PresentCalculation.AppendFormat("The nominal shear strength of an FRP-strengthened concrete member can be determined by adding the contribution of the FRP external shear reinforcement to the contributions from the reinforcing steel (stirrups, ties, or spirals) and the concrete.\n");
                    PresentCalculation.AppendFormat("  \tV_n \t= V_c + V_s + V_f = V_o + V_f\n");
                    // V_o is printed with default formatting, while V_f and V_rd are rounded to
                    // two decimals.
                    PresentCalculation.AppendFormat("⇒\t    \t= {0} + {1}\n", Vo, Vf.ToString("f2"));
                    PresentCalculation.AppendFormat("⇒\t    \t= {0} (kN)\n", Vrd.ToString("f2"));
                    // This uses the same >= test as the return value below, so the printed verdict
                    // always matches the boolean returned.
                    if (Vrd >= Vrq)
                    {
                        // This uses the same equal-versus-greater wording as the summary branch in
                        // Calculation.
                        PresentCalculation.AppendFormat("Because, V_rd {0} V_rq = {1} (kN)\n", (Vrd > Vrq) ? ("= " + Vrd.ToString("f2") + " (kN) >") : "=", Vrq.ToString("f2"));
                        PresentCalculation.AppendFormat("So, the strengthened section is capable of sustaining the new required shear strength.\u0008g\n");
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("Because, V_rd = {0} (kN) < V_rq = {1} (kN)\n", Vrd.ToString("f2"), Vrq.ToString("f2"));
                        PresentCalculation.AppendFormat("So, the strengthened section is not capable of sustaining the new required shear strength.\u0008r\n");
                    }
                    #endregion
                }
                // Returns true when capacity meets or exceeds the required shear. Only the summary
                // branch of Calculation acts on this result.
                if (Vrd >= Vrq) return true;
                else return false;
            }
            #endregion
        }
    }
}

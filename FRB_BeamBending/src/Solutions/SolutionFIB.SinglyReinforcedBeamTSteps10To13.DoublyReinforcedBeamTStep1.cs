/*
 * Carries out two calculation cases of the FIB 14 solution for T-beams strengthened with FRP. For
 * the singly reinforced case, it finds the neutral axis depth when concrete crushing governs, then
 * the design moment capacity, the cracked-section service stress in the tension steel and the FRP
 * service stress. Each of these steps can write a worked report to PresentCalculation, and the
 * last three return a pass flag. For the doubly reinforced case, the constructor writes report
 * headers and runs Calculation at once. Calculation either tries thicker and thicker FRP until the
 * branch checks pass or a limit is hit, or runs the steps once for the chosen thickness tf with
 * full output. The steps pass results through shared fields such as c, Mrd, kd, fss and Efd, so
 * their order matters: Step10 comes before Step11, and Step12 before Step13.
 */
using System;
using System.Linq;
using FRB_BeamBending.Variables;
using System.Windows;
using System.Windows.Controls;


namespace FRB_BeamBending.Solutions
{
    public partial class SolutionFIB : BaseSolution
    {
        #region Singly reinforced
        private partial class CaseSinglyReinforcedBeamT
            : BaseCaseCalculationFIB14
        {
            #region Step #10: Stress-block parameters at failure due in concrete crushing configuration
            /// <summary>
            /// Solves for the neutral axis depth c at concrete crushing. It first assumes the
            /// compression block lies in the flange of width bf. If that depth exceeds hf, it
            /// solves again with the web width b plus a constant force from the flange overhang. It
            /// writes c, ece, psi and dg, which Step11 reads, so it must run before Step11.
            /// </summary>
            private void Step10(bool ContentCalculation = false)
            {
                // Fixes the concrete strain at its crushing value ec. psi sets the depth of the
                // stress block. dg puts the compression resultant at 0.4 c below the top face,
                // which gives the lever arms used in Step11.
                ece = ec;   psi = 0.8;   dg = 0.4;
                // The FRP strain ece*(h - c)/c - eo has c in its denominator. Multiplying the
                // force balance through by c gives A c² + B c + C = 0. A is the flange-width
                // concrete force per unit of c, using (Ece*ece)/FactorPartialConcrete as the
                // design concrete stress.
                double A = 0.85 * psi * bf * (Ece * ece) / FactorPartialConcrete;
                // B collects the FRP terms that scale with c and subtracts the steel force
                // Ast*fsd, which moves to the same side of the equation.
                double B = Af * Efd * ece + Af * Efd * eo - Ast * fsd;
                // C is the FRP term that does not scale with c. With positive Af, Efd, ece and h
                // it is negative, so -4AC is positive and the discriminant is always above B².
                double C = -Af * Efd * ece * h;

                // Only the + root is taken. With A > 0 and C < 0 the product of the roots, C/A, is
                // negative, so this root is the positive depth and the other is negative.
                double c1 = (-B + Math.Sqrt(Math.Pow(B, 2) - 4 * A * C)) / (2 * A);
                // The web-case values stay zero unless the flange assumption fails. They are
                // declared outside the else so the report block below can print them.
                double A1 = 0;
                double B1 = 0;
                double c2 = 0;

                // A depth exactly equal to hf still counts as inside the flange. At that depth
                // both formulas give the same compression force.
                if (c1 <= hf) c = c1;
                else
                {
                    // Web case: the c² coefficient now uses the web width b, since only the web
                    // continues below the flange.
                    A1 = 0.85 * psi * b * (Ece * ece) / FactorPartialConcrete;
                    // The overhang (bf - b) over depth hf, at the same design stress, is a fixed
                    // force that does not depend on c, so it joins the linear coefficient. C is
                    // reused unchanged because the FRP term does not depend on the section shape.
                    B1 = 0.85 * psi * (bf * hf - b * hf) * (Ece * ece) / FactorPartialConcrete + Af * Efd * ece + Af * Efd * eo - Ast * fsd;
                    c2 = (-B1 + Math.Sqrt(Math.Pow(B1, 2) - 4 * A1 * C)) / (2 * A1);
                    c = c2;
                }

                // This block only writes the report. The results above are set whether or not
                // ContentCalculation is true, so a silent call still updates c.
                if (ContentCalculation)
                {
                    //* Output 
                    PresentCalculation.AppendFormat("\nSTEP 10: FAILURE - CONCRETE CRUSHING:\u0008b\n"
                        );
                    PresentCalculation.AppendFormat("\tStress block coefficients:\n"
                        );
                    PresentCalculation.AppendFormat("\t\tψ  \t=0.8\n"
                        );
                    PresentCalculation.AppendFormat("\t\tδ_G\t=0.4\n"
                        );
                    PresentCalculation.AppendFormat("\tWith the assumption that the neutral axis is in the flange the level arm x can then be calculated:\n"
                    );
                    PresentCalculation.AppendFormat("\tThe neutral axis depth:\n"
                        );
                    PresentCalculation.AppendFormat("\t  \t0.85 x ψ x b_f x c x f_cd = A_s1 x f_yd + A_f x E_f x ε_f\n"
                        );
                    // The printed derivation writes the neutral axis depth as x inside the FRP
                    // strain; it is the same quantity as c.
                    PresentCalculation.AppendFormat("\t⇒\t0.85 x ψ x b_f x c x (E_c x ε_c) / γ_c = A_s1 x f_yd + A_f x E_f x [ε_c x (h - x) / x - ε_o]\n"
                        );
                    PresentCalculation.AppendFormat("\t⇒\t0.85 x ψ x b_f x (E_c x ε_c) / γ_c x c^2 + (A_f x E_f x ε_c + A_f x E_f x ε_o - A_s1 x f_yd) x c - A_f x E_f x ε_c x h = 0\n"
                        );
                    PresentCalculation.AppendFormat("\t⇒\tAc^2 + Bc + C = 0\n"
                        );
                    PresentCalculation.AppendFormat("\tWith:\tA\t= 0.85 x ψ x b_f x (E_c x ε_c) / γ_c\n"
                        );
                    PresentCalculation.AppendFormat("\t     \t \t= 0.85 x {0} x {1} x ({2} x {3}) / {4}\n"
                        , psi.ToString("f2"), bf, Ece.ToString("f0"), ece.ToString("f4"), FactorPartialConcrete
                        );
                    PresentCalculation.AppendFormat("\t     \t \t= {0}\n"
                        , A.ToString("f0")
                        );
                    PresentCalculation.AppendFormat("\t     \tB\t= A_f x E_f x ε_c + A_f x E_f x ε_o - A_s1 x f_yd\n"
                        );
                    PresentCalculation.AppendFormat("\t     \t \t= {0} x {1} x {2} + {0} x {1} x {3} - {4} x {5}\n"
                        , Af.ToString("f0"), Efd.ToString("f0"), ece.ToString("f4"), eo.ToString("f4"), Ast.ToString("f0"), fsd.ToString("f0")
                        );
                    PresentCalculation.AppendFormat("\t     \t \t= {0}\n"
                        , B.ToString("f0")
                        );
                    PresentCalculation.AppendFormat("\t     \tC\t= - A_f x E_f x ε_c x h\n"
                        );
                    PresentCalculation.AppendFormat("\t     \t \t= - {0} x {1} x {2} x {3}\n"
                        , Af.ToString("f0"), Efd.ToString("f0"), ece.ToString("f4"), h.ToString("f0")
                        );
                    PresentCalculation.AppendFormat("\t     \t \t= {0}\n"
                        , C.ToString("f0")
                        );
                    PresentCalculation.AppendFormat("\t⇒\tc\t= [-B + sqrt(B^2 - 4 x A x C)] / (2 x A)\n"
                        );
                    PresentCalculation.AppendFormat("\t⇒\t \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n"
                        , A.ToString("f0"), B.ToString("f0"), C.ToString("f0")
                        );
                    PresentCalculation.AppendFormat("\t⇒\t \t= {0} (mm)\n"
                        , c1.ToString("f0")
                        );
                    // Repeats the c1 <= hf test so the report follows the same branch as the
                    // calculation above.
                    if (c1 <= hf)
                    {
                        PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was correct:\n"
                        );
                        // When c1 equals hf exactly, the middle slot prints only "=", giving "x =
                        // h_f = ...". Otherwise it prints the value followed by "<".
                        PresentCalculation.AppendFormat("\t\tx {1} h_f = {0} (mm)\n"
                            , hf, (c1 < hf ? "= " + c1.ToString("f2") + "(mm) <" : "=")
                            );
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was not correct:\n"
                        );
                        PresentCalculation.AppendFormat("\t\tx = {1} (mm) > h_f = {0} (mm)\n"
                            , hf, c1.ToString("f2")
                            );
                        PresentCalculation.AppendFormat("\tThe neutral axis depth:\n"
                            );
                        // Here x is again the neutral axis depth. The flange term b_f x h_f + b_w
                        // x (x - h_f) is rearranged into the fixed overhang part plus b_w x x.
                        PresentCalculation.AppendFormat("\t  \t0.85 x ψ x f_cd x [b_f x h_f + b_w x (x - h_f)] = A_s1 x f_sd + A_f x E_f x ε_f\n"
                            );
                        PresentCalculation.AppendFormat("\t⇒\t0.85 x ψ x [(b_f x h_f - b_w x h_f) + b_w x x] x f_cd = A_s1 x f_sd + A_f x E_f x [ε_c x (h - x) / x - ε_o]\n"
                            );
                        PresentCalculation.AppendFormat("\t⇒\t0.85 x ψ x b_w x f_cd x x^2 + [0.85 x ψ x (b_f x h_f - b_w x h_f) x f_cd\n"
                            );
                        PresentCalculation.AppendFormat("\t  \t+ (A_f x E_f x ε_c + A_f x E_f x ε_o - A_s1 x f_sd)] x x - A_f x E_f x ε_c x h = 0\n"
                            );
                        PresentCalculation.AppendFormat("\tWith:\tA\t= 0.85 x ψ x b_w x (E_c x ε_c) / γ_c\n"
                            );
                        PresentCalculation.AppendFormat("\t     \t \t= 0.85 x {0} x {1} x ({2} x {3}) / {4}\n"
                            , psi.ToString("f2"), b, Ece.ToString("f0"), ece.ToString("f4"), FactorPartialConcrete
                            );
                        PresentCalculation.AppendFormat("\t     \t \t= {0}\n"
                            , A1.ToString("f0")
                            );
                        PresentCalculation.AppendFormat("\t     \tB\t= 0.85 x ψ x (b_f x h_f - b_w x h_f) x (E_c x ε_c) / γ_c + A_f x E_f x ε_c + A_f x E_f x ε_o - A_s1 x f_yd\n"
                            );
                        PresentCalculation.AppendFormat("\t     \t \t= 0.85 x {0} x ({1} x {2} - {3} x {2}) x ({4} x {8}) / {5} + {6} x {7} x {8} + {6} x {7} x {9} - {10} x {11}\n"
                            ,psi.ToString("f2"), bf, hf, b, Ec.ToString("f0"), FactorPartialConcrete, Af.ToString("f0"), Efd.ToString("f0"), ece.ToString("f4"), eo.ToString("f4"), Ast.ToString("f0"), fsd.ToString("f0")
                            );
                        PresentCalculation.AppendFormat("\t     \t \t= {0}\n"
                            , B1.ToString("f0")
                            );
                        PresentCalculation.AppendFormat("\t     \tC\t= - A_f x E_f x ε_c x h\n"
                            );
                        PresentCalculation.AppendFormat("\t     \t \t= - {0} x {1} x {2} x {3}\n"
                            , Af.ToString("f0"), Efd.ToString("f0"), ece.ToString("f4"), h.ToString("f0")
                            );
                        PresentCalculation.AppendFormat("\t     \t \t= {0}\n"
                            , C.ToString("f0")
                            );
                        PresentCalculation.AppendFormat("\t⇒\tc\t= [-B + sqrt(B^2 - 4 x A x C)] / (2 x A)\n"
                            );
                        PresentCalculation.AppendFormat("\t⇒\t \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n"
                            , A1.ToString("f0"), B1.ToString("f0"), C.ToString("f0")
                            );
                        PresentCalculation.AppendFormat("\t⇒\t \t= {0} (mm)\n"
                            , c2.ToString("f0")
                            );
                    }
                }
            }
            #endregion

            #region Step #11: Flexural strength of the strengthened section
            /// <summary>
            /// Computes the design moment capacity Mrd in kNm from the steel and FRP forces, taken
            /// about the compression resultant at dg*c. Returns whether Mrd reaches the required
            /// moment Mrq. It reads c and dg written by Step10, plus the FRP strain efe.
            /// </summary>
            private bool Step11(bool ContentCalculation = false)
            {
                // The steel lever arm is dst - dg*c and the FRP lever arm is h - dg*c. Dividing by
                // 10^6 converts Nmm to kNm. Example: Ast 1000, fsd 400, dst 500, dg 0.4, c 100, Af
                // 100, Efd 200000, efe 0.005, h 550 gives 1000*400*460 + 100*200000*0.005*510 =
                // 184e6 + 51e6 = 235e6 Nmm, so Mrd = 235 kNm.
                Mrd = (Ast * fsd * (dst - dg * c) + Af * Efd * efe * (h - dg * c)) / Math.Pow(10,6);
                if (ContentCalculation)
                {
                    // Output
                    PresentCalculation.AppendFormat("\nSTEP 11: FLEXURAL CAPACITY AFTER STRENGTHENING:\u0008b\n"
                        );
                    PresentCalculation.AppendFormat("\tDesign bending moment capacity:\n"
                        );
                    PresentCalculation.AppendFormat("\t\tM_Rd\t= A_s1 x f_s x (d - δ_G x c) + A_f x E_f x ε_f x (h - δ_G x c)\n"
                        );
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x {1} x ({2} - {3} x {4}) + {5} x {6} x {7} x ({8} - {3} x {4})\n"
                        , Ast.ToString("f0"), fsd.ToString("f0"), dst.ToString("f0"), dg.ToString("f2"), c.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), efe.ToString("f4"), h
                        );
                    // Mrd is multiplied back by 10^6 so the report shows the Nmm value in exponent
                    // form beside the kNm value.
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Nmm) = {1} (kNm)\n"
                        , (Mrd * Math.Pow(10, 6)).ToString("E2"), Mrd.ToString("f2")
                        );
                    // Equality passes. The inline choice prints "=" only when Mrd equals Mrq
                    // exactly.
                    if (Mrd >= Mrq)
                    {
                        PresentCalculation.AppendFormat("\tBecause, M_rd = {0} (kNm) {2} M_rq = {1} (kNm)\n"
                            , Mrd.ToString("f2"), Mrq.ToString("f2"), (Mrd > Mrq ? ">" : "=")
                            );
                        PresentCalculation.AppendFormat("\tSo, the strengthened section is capable of sustaining the new required moment strength.\u0008g\n"
                            );
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause, M_rd = {0} (kNm) < M_rq = {1} (kNm)\n"
                            , Mrd.ToString("f2"), Mrq.ToString("f2")
                            );
                        PresentCalculation.AppendFormat("\tSo, the strengthened section is not capable of sustaining the new required moment strength.\u0008r\n"
                            );
                    }
                }
                // The same test is repeated here so the flag is returned even when no report was
                // written.
                if (Mrd >= Mrq) return true;
                else return false;
            }
            #endregion

            #region Step #12: Check service stresses in the reinforcing steel and the FRP
            /// <summary>
            /// Computes the cracked elastic neutral axis depth kd and the service stress fss in the
            /// tension steel under moment Ms, including the FRP's initial strain eo. Returns
            /// whether fss stays within 0.8 fyk. It sets kd and fss, which Step13 reads, so it must
            /// run first.
            /// </summary>
            private bool Step12(bool ContentCalculation = false)
            {
                // Both ratios use the web width b and the steel depth dst. Example: Ast 1000, b
                // 250, dst 500 gives p_s = 1000/125000 = 0.008.
                double p_s = Ast / (b * dst);
                double p_f = Af / (b * dst);
                // Computes k, the neutral axis depth as a fraction of dst, for the cracked
                // transformed section. Modular ratios are taken against Ece. Inside the doubled
                // bracket the FRP term is scaled by h/dst because the FRP sits at depth h rather
                // than dst.
                double temp = Math.Sqrt(Math.Pow(p_s * Es / Ece + p_f * Efd / Ece, 2) + 2 * (p_s * Es / Ece + p_f * Efd / Ece * (h / dst))) - (p_s * Es / Ece + p_f * Efd / Ece);
                // Multiplying the dimensionless k by dst gives the neutral axis depth in mm.
                kd = temp * dst;
                // Ms is in kNm, so it is multiplied by 10^6 to get Nmm before adding the moment
                // from the initial strain, eo*Af*Efd, taken about the compression resultant at
                // kd/3. The denominator is the transformed stiffness of steel and FRP about that
                // same point. The result is in N/mm².
                fss = (Ms * Math.Pow(10, 6) + eo * Af * Efd * (h - kd / 3)) * (dst - kd) * Es / (Ast * Es * (dst - kd / 3) * (dst - kd) + Af * Efd * (h - kd / 3) * (h - kd));
                if (ContentCalculation)
                {
                    //* Output
                    PresentCalculation.AppendFormat("\nSTEP 12: CHECK SERVICE STRESSES IN THE REINFORCING STEEL AND THE FRP.\u0008b\n"
                        );
                    PresentCalculation.AppendFormat("\tCalculate the elastic depth to the cracked neutral axis. This can be simplified "
                        );
                    PresentCalculation.AppendFormat("for a rectangular beam without compression reinforcement as follows:\n"
                        );
                    PresentCalculation.AppendFormat("\t\tk \t= sqrt[(ρ_s x E_s / E_c + ρ_f x E_f / E_c )^2\n"
                        );
                    PresentCalculation.AppendFormat("\t\t  \t+ 2 x [ ρ_s x E_s / E_c + ρ_f x E_f / E_c x ( d_f / d )] ]\n"
                        );
                    PresentCalculation.AppendFormat("\t\t  \t- (ρ_s x E_s / E_c + ρ_f x E_f / E_c )\n"
                        );
                    PresentCalculation.AppendFormat("\t\t  \t= sqrt[({0} x {1} / {2} + {3} x {4} / {2} )^2\n"
                        , p_s.ToString("f4"), Es, Ece.ToString("f0"), p_f.ToString("f4"), Efd.ToString("f0")
                        );
                    PresentCalculation.AppendFormat("\t\t  \t+ 2 x [ {0} x {1} / {2} + {3} x {4} / {2} x ( {5} / {6} )] ]\n"
                        , p_s.ToString("f4"), Es, Ece.ToString("f0"), p_f.ToString("f4"), Efd.ToString("f0"), h, dst.ToString("f0")
                        );
                    PresentCalculation.AppendFormat("\t\t  \t- ({0} x {1} / {2} + {3} x {4} / {2} )\n"
                        , p_s.ToString("f4"), Es, Ece.ToString("f0"), p_f.ToString("f4"), Efd.ToString("f0")
                        );
                    PresentCalculation.AppendFormat("\t\t  \t= {0}\n"
                        , temp.ToString("f3")
                        );
                    PresentCalculation.AppendFormat("\t\tkd\t= {0} x {1}\n"
                        , temp.ToString("f3"), dst.ToString("f0")
                        );
                    PresentCalculation.AppendFormat("\t\t  \t= {0} (mm)\n"
                        , kd.ToString("f0")
                        );
                    PresentCalculation.AppendFormat("\tCalculate the stress level in the reinforcing steel using Eq.10-14 "
                        );
                    PresentCalculation.AppendFormat("and verify that it is less than the recommended limit per Eq.10-6 (from 440.2R-08):\n"
                        );
                    PresentCalculation.AppendFormat("\t\tf_s,s\t= ([ M_s + ε_bi x A_f x E_f x ( d_f - kd / 3 )] x ( d - kd ) x E_s )\n"
                        );
                    PresentCalculation.AppendFormat("\t\t     \t/ ( A_s x E_s x ( d - kd / 3) x ( d - kd ) + A_f x E_f x ( d_f - kd / 3) x ( d_f - kd ) )\n"
                        );
                    // Ms is printed after conversion to Nmm so the substituted numbers carry the
                    // same units as the formula.
                    PresentCalculation.AppendFormat("\t\tf_s,s\t= ([ {0} + {1} x {2} x {3} x ( {4} - {5} / 3 )] x ( {6} - {5} ) x {7} )\n"
                        , (Ms * Math.Pow(10, 6)).ToString("E3"), eo.ToString("f4"), Af.ToString("f0"), Efd.ToString("f0"), h.ToString("f0"), kd.ToString("f0"), dst.ToString("f0"), Es
                        );
                    PresentCalculation.AppendFormat("\t\t     \t/ ( {0} x {1} x ( {2} - {3} / 3) x ( {2} - {3} ) + {4} x {5} x ( {6} - {3} / 3) x ( {6} - {3} ) )\n"
                        , Ast.ToString("f0"), Es, dst.ToString("f0"), kd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), h
                        );
                    PresentCalculation.AppendFormat("\t\t     \t= {0} ( N/mm^2 )\n"
                        , fss.ToString("f0")
                        );
                    // The limit is 0.8 fyk: for example, fyk 500 gives 400 N/mm². Equality passes,
                    // matching the returned flag.
                    if (fss <= 0.8 * fyk)
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_s,s = {0}0.8 x f_y = {1} (N/mm^2)\n"
                            , (fss <= 0.8 * fyk ? fss.ToString("f0") + " (N/mm^2) < " : "= "), (0.8 * fyk).ToString("f0")
                            );
                        PresentCalculation.AppendFormat("\tThe stress level in the reinforcing steel is within the recommended limit.\u0008g\n"
                            , fss.ToString("f0"), (0.8 * fyk).ToString("f0")
                            );
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_s,s = {0} ( N/mm^2 ) > 0.8 x f_y = {1} ( N/mm^2 )\n"
                            , fss.ToString("f0"), (0.8 * fyk).ToString("f0")
                            );
                        PresentCalculation.AppendFormat("\tThe stress level in the reinforcing steel is not within the recommended limit.\u0008r\n"
                            , fss.ToString("f0"), (0.8 * fyk).ToString("f0")
                            );
                    }
                }
                // The flag is recomputed outside the report block, so silent calls return the same
                // result.
                if (fss <= 0.8 * fyk) return true;
                else return false;
            }
            #endregion

            #region Step #13: Check creep-rupture limit at service of the FRP
            /// <summary>
            /// Computes the FRP service stress ffs from the steel stress found in Step12 and checks
            /// it against the creep-rupture limit 0.55 ffk, returning the result. It needs fss and
            /// kd from Step12.
            /// </summary>
            private bool Step13(bool ContentCalculation = false)
            {
                // Scales the steel stress by the modular ratio Efd/Es and by the strain ratio (h -
                // kd)/(dst - kd), then subtracts the initial-strain share eo*Efd. Example: fss
                // 200, Efd = Es = 200000, h 550, kd 150, dst 500, eo 0.0005 gives 200*400/350 -
                // 100 ≈ 128.6 N/mm².
                ffs = fss * (Efd / Es) * (h - kd) / (dst - kd) - eo * Efd;
                if (ContentCalculation)
                {
                    //* Output
                    PresentCalculation.AppendFormat("\nSTEP 13: CHECK CREEP RUPTURE LIMIT AT SERVICE OF THE FRP.\u0008b\n"
                        );
                    PresentCalculation.AppendFormat("\tCalculate the stress level in the FRP using Eq. 10-15 and verify that it is less than creep-rupture "
                        );
                    PresentCalculation.AppendFormat("stress limit given in Table 10.1 (from 440.2R-08).\n\tAssume that the full service load is sustained.\n"
                        );
                    PresentCalculation.AppendFormat("\t\tf_f,s\t= f_s,s x ( E_f / E_s ) x [( d_f - kd ) / ( d - kd )] - ε_bi x E_f\n"
                        );
                    PresentCalculation.AppendFormat("\t\t     \t= {0} x ( {1} / {2} ) x [( {3} - {4} ) / ( {5} - {4} )] - {6} x {1}\n"
                        , fss.ToString("f0"), Efd.ToString("f0"), Es.ToString("f0"), h, kd.ToString("f0"), dst.ToString("f0"), eo.ToString("f4")
                        );
                    PresentCalculation.AppendFormat("\t\t     \t= {0} ( N/mm^2 )\n"
                        , ffs.ToString("f0")
                        );
                    PresentCalculation.AppendFormat("\tFor a carbon FRP system, the sustained plus cyclic stress limit is obtained from Table 10.1 (from 440.2R-08):\n"
                        );
                    PresentCalculation.AppendFormat("\t\tSustained plus cyclic stress limit = 0.55 x f_f,u\n"
                        );
                    // Example of the limit: ffk 2000 gives 0.55*2000 = 1100 N/mm².
                    PresentCalculation.AppendFormat("\t\t0.55 x f_f,u = 0.55 x {0} = {1} ( N/mm^2 )\n"
                        , ffk.ToString("f0"), (0.55 * ffk).ToString("f0")
                        );
                    // Equality passes, matching the value returned below.
                    if (ffs <= 0.55 * ffk)
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_f,s = {0} ( N/mm^2 ) < 0.55 x f_f,u = {1} ( N/mm^2 )\n"
                            , ffs.ToString("f0"), (0.55 * ffk).ToString("f0")
                            );
                        PresentCalculation.AppendFormat("\tThe stress level in the FRP is within the recommended sustained plus cyclic stress limit.\u0008g\n"
                            );
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_f,s = {0} ( N/mm^2 ) > 0.55 x f_f,u = {1} ( N/mm^2 )\n"
                            , ffs.ToString("f0"), (0.55 * ffk).ToString("f0")
                            );
                        PresentCalculation.AppendFormat("\tThe stress level in the FRP is not within the recommended sustained plus cyclic stress limit.\u0008r\n"
                            );
                    }
                }
                if (ffs <= 0.55 * ffk) return true;
                else return false;
            }
            #endregion
        }
        #endregion

        #region Doubly reinforced
        private partial class CaseDoublyReinforcedBeamT
            : BaseCaseCalculationFIB14
        {
            #region Constructor function
            /// <summary>
            /// Builds the case, writes the report headers and runs the whole calculation, so a
            /// newly built object already holds its results and report text. The base constructor
            /// receives the load, the beam and the search flag first.
            /// </summary>
            public CaseDoublyReinforcedBeamT(ParameterLoad DataLoad, ParameterBeam DataBeam, bool CalMinThickFRP = false)
                : base(DataLoad, DataBeam, CalMinThickFRP)
            {
                NameCase = "FIB 14 - (T-BEAM) DOUBLY REINFORCED CROSS SECTION";
                PresentCalculation.AppendLine("CALCULATION DETAILS\u0008bheader1");
                PresentCalculation.AppendLine(NameCase + "\u0008bheader2\n");
                // Calculation runs only after the headers are appended, so all step output follows
                // them in PresentCalculation.
                Calculation(CalMinThickFRP);
            }
            #endregion

            #region Solution
            /// <summary>
            /// Runs the preliminary steps with full output. Then it either searches for the
            /// smallest FRP thickness that passes the branch checks, or evaluates the chosen
            /// thickness tf once with output. Step4 runs only when Step3 returns false. After
            /// Step7, Step8 picks a side, then Step9 or Step11 picks a path. Each path ends in a
            /// Step13 variant followed by Step14.
            /// </summary>
            protected override void Calculation(bool CalMinThickFRP = false)
            {
                #region Preliminary steps

                // Step #1
                Step1(true);
                // Step #2
                Step2(true);
                // Step #3
                if (Step3(true) == false) 
                    Step4(true);

                // Step #5
                Step5(true);
                #endregion

                #region Calculate minimum thickness of FRP
                // Search mode: the steps run without output, and only PresentWarning receives the
                // outcome.
                if (CalMinThickFRP)
                {
                    // Each trial thickness is computed from this counter rather than added to, so
                    // rounding error does not build up from pass to pass.
                    int count = 0;
                    while (true)
                    {
                        // Trial thickness in mm, starting at 0.5 and rising by 0.05 per pass:
                        // count 0 gives 0.5 and count 10 gives 1.0. The search stops by a break
                        // once a trial reaches 5 or a check ends it.
                        double thicknessFRP = 0.5 + count * 0.05;
                        // Steps 6 and 7 take the trial thickness directly and write no report.
                        Step6(thicknessFRP);
                        Step7(thicknessFRP);
                        // These branches mirror the ones taken with tf further down, so the search
                        // and the final evaluation apply the same checks in the same order.
                        if (Step8(false))
                        {
                            if (Step9(false))
                            {
                                if (Step13I(false))
                                {
                                    // On success, the width and the found thickness go to
                                    // PresentWarning first. CheckFRPChosen then reruns the steps
                                    // with tf, which replaces the shared results with those for
                                    // the chosen thickness.
                                    if (Step14())
                                    {
                                        PresentWarning.AppendFormat("With FRP laminate width:\n\tw_f = {0} (mm)\u0008b\n", wf.ToString("f0"));
                                        PresentWarning.AppendFormat("Minimum of FRP laminate thickness:\n\tt_fm = {0} (mm)\u0008b\n", thicknessFRP.ToString("f2"));
                                        CheckFRPChosen();
                                        break;
                                    }
                                    else if (thicknessFRP >= 5)
                                    {
                                        // Step14 still fails at the 5 mm bound, so the search ends
                                        // with CheckWarning set to false.
                                        PresentWarning.Append("The stress level in the reinforcing steel is not within the recommended limit.\u0008r\n");
                                        PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength.\u0008r");
                                        CheckWarning = false;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // When Step9 fails, Step10 runs before the Step13II check, the
                                // same order used for tf below.
                                Step10(false);
                                if (Step13II(false))
                                {
                                    if (Step14())
                                    {
                                        PresentWarning.AppendFormat("With FRP laminate width:\n\tw_f = {0} (mm)\u0008b\n", wf.ToString("f0"));
                                        PresentWarning.AppendFormat("Minimum of FRP laminate thickness:\n\tt_fm = {0} (mm)\u0008b\n", thicknessFRP.ToString("f2"));
                                        CheckFRPChosen();
                                        break;
                                    }
                                    else if (thicknessFRP >= 5)
                                    {
                                        PresentWarning.Append("The stress level in the reinforcing steel is not within the recommended limit.\u0008r\n");
                                        PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength.\u0008r");
                                        CheckWarning = false;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // When Step8 fails, Step11 picks either the Step13III path or the
                            // Step12 and Step13IV path. Because the outer if has no braces, the
                            // first else belongs to Step13III and the second else belongs to
                            // Step11.
                            if (Step11(false))
                                if (Step13III(false))
                                {
                                    if (Step14())
                                    {
                                        PresentWarning.AppendFormat("With FRP laminate width:\n\tw_f = {0} (mm)\u0008b\n", wf.ToString("f0"));
                                        PresentWarning.AppendFormat("Minimum of FRP laminate thickness:\n\tt_fm = {0} (mm)\u0008b\n", thicknessFRP.ToString("f2"));
                                        CheckFRPChosen();
                                        break;
                                    }
                                    else if (thicknessFRP >= 5)
                                    {
                                        PresentWarning.Append("The stress level in the reinforcing steel is not within the recommended limit.\u0008r\n");
                                        PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength.\u0008r");
                                        CheckWarning = false;
                                        break;
                                    }
                                }
                                else
                                {
                                    // A failed Step13III ends the search at once, whatever the
                                    // trial thickness, with CheckWarning false.
                                    PresentWarning.Append("The stress level in concrete is not within the recommended limit.\u0008r\n");
                                    PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength.\u0008r");
                                    CheckWarning = false;
                                    break;
                                }
                            else
                            {
                                // Step11 failed, so Step12 runs and Step13IV decides. A failed
                                // Step13IV also ends the search immediately.
                                Step12(false);
                                if (Step13IV(false))
                                {
                                    if (Step14())
                                    {
                                        PresentWarning.AppendFormat("With FRP laminate width:\n\tw_f = {0} (mm)\u0008b\n", wf.ToString("f0"));
                                        PresentWarning.AppendFormat("Minimum of FRP laminate thickness:\n\tt_fm = {0} (mm)\u0008b\n", thicknessFRP.ToString("f2"));
                                        CheckFRPChosen();
                                        break;
                                    }
                                    else if (thicknessFRP >= 5)
                                    {
                                        PresentWarning.Append("The stress level in the reinforcing steel is not within the recommended limit.\u0008r\n");
                                        PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength.\u0008r");
                                        CheckWarning = false;
                                        break;
                                    }
                                }
                                else
                                {
                                    PresentWarning.Append("The stress level in concrete is not within the recommended limit.\u0008r\n");
                                    PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength.\u0008r");
                                    CheckWarning = false;
                                    break;
                                }
                            }

                        }
                        // Reached when a check failed without ending the loop: a failed Step8,
                        // Step9, Step13I or Step13II check, or a Step14 failure below 5 mm. At 5
                        // mm or more the search gives up with the concrete stress message.
                        if (thicknessFRP >= 5)
                        {
                            PresentWarning.Append("The stress level in concrete is not within the recommended limit.\u0008r\n");
                            PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength.\u0008r");
                            CheckWarning = false;
                            break;
                        }
                        // The next pass tries a thickness 0.05 mm larger.
                        count += 1;
                    }
                }
                #endregion

                #region Calculate with thickness of FRP chosen
                else
                {
                    // Chosen-thickness mode: the same branch order runs once with tf and full
                    // report output.
                    Step6(tf, true);
                    Step7(tf, true);
                    if (Step8(true))
                    {
                        if (Step9(true))
                            Step13I(true);
                        else
                        {
                            Step10(true);
                            Step13II(true);
                        }
                    }
                    else
                    {
                        if (Step11(true))
                            Step13III(true);
                        else
                        {
                            Step12(true);
                            Step13IV(true);
                        }
                    }
                    // Step14 and Step15 run whatever the branch outcome, so their output always
                    // closes the report.
                    Step14(true);
                    Step15(true);
                }
                #endregion
            }
            #endregion

            #region CheckFRPused
            /// <summary>
            /// Silently recomputes the branch steps with the chosen thickness tf after the search
            /// has found a minimum. It then writes to PresentWarning whether tf meets Mrq and
            /// passes Step14. Because it overwrites the shared step results, the values left in the
            /// object afterwards belong to tf, not to the thickness the search found.
            /// </summary>
            private void CheckFRPChosen()
            {
                // Steps 6 and 7 are re-run with tf so that every later step works from the chosen
                // laminate.
                Step6(tf);
                Step7(tf);
                if (Step8(false))
                {
                    if (Step9(false))
                        Step13I(false);
                    else
                    {
                        Step10(false);
                        Step13II(false);
                    }
                }
                else
                {
                    if (Step11(false))
                        Step13III(false);
                    else
                    {
                        Step12(false);
                        Step13IV(false);
                    }
                }

                // Step14 is called here only when Mrd >= Mrq, because && stops early. If Mrd falls
                // short, or if Step14 returned false here, it is called again in the else branch.
                if (Mrd >= Mrq && Step14())
                {
                    PresentWarning.AppendFormat("With, t_f = {0} (mm) :\u0008g\n"
                        , tf.ToString("f2")
                        );
                    PresentWarning.AppendFormat("M_rd = {0} (kNm) {2} M_rq = {1} (kNm)\u0008g\n"
                        , Mrd.ToString("f2"), Mrq.ToString("f2")
                        , (Mrd > Mrq ? ">" : "=")
                        );
                    PresentWarning.AppendFormat("The strengthened section is capable of sustaining the new required moment strength.\u0008g"
                        );
                }
                else
                {
                    // Separates a capacity shortfall where Step14 passes from a Step14 failure,
                    // which gets the reinforcing steel message instead.
                    if (Step14())
                    {
                        PresentWarning.AppendFormat("With, t_f = {0} (mm) :\u0008r\n"
                            , tf.ToString("f2")
                            );
                        PresentWarning.AppendFormat("M_rd = {0} (kNm) < M_rq = {1} (kNm)\u0008r\n"
                            , Mrd.ToString("f2"), Mrq.ToString("f2")
                            );
                        PresentWarning.AppendFormat("The strengthened section is not capable of sustaining the new required moment strength.\u0008r"
                            );
                    }
                    else
                    {
                        PresentWarning.Append("The stress level in the reinforcing steel is not within the recommended limit.\u0008r\n");
                    }
                }
                // Set to true on every call, whether or not the chosen thickness passes.
                CheckWarning = true;
            }
            #endregion

            #region Step #1: Calculate the FRP system design properties

            /// <summary>
            /// Derives the design ultimate strain efu and the design modulus Efd by dividing the
            /// characteristic values by the FRP partial factor. It is the first step Calculation
            /// runs.
            /// </summary>
            private void Step1(bool ContentCalculation = false)
            {
                // Example: efk 0.015 with FactorPartialFRP 1.2 gives efu 0.0125, and Efk 230000
                // gives Efd of about 191667 MPa.
                efu = efk / FactorPartialFRP;
                Efd = Efk / FactorPartialFRP;
                // Output only; both fields are set whether or not ContentCalculation is true.
                if (ContentCalculation)
                {
                    //* Output
                    PresentCalculation.AppendFormat("STEP 1: CALCULATE THE FRP SYSTEM DESIGN MATERIAL PROPERTIES:\u0008b\n"
                      );
                    PresentCalculation.AppendFormat("\tDesign ultimate strain (elongation):\n"
                        );
                    PresentCalculation.AppendFormat("\t\tε_fd\t= ε_fk / γ_f\n"
                        );
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / {1}\n"
                        , efk.ToString("f4"), FactorPartialFRP
                        );
                    PresentCalculation.AppendFormat("\t\t    \t= {0} \n"
                        , efu.ToString("f4")
                        );
                    PresentCalculation.AppendFormat("\tDesign modulus of elasticity:\n"
                        );
                    PresentCalculation.AppendFormat("\t\tE_fd\t= E_fk / γ_f\n"
                        );
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / {1}\n"
                        , Efk.ToString("f0"), FactorPartialFRP
                        );
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Mpa)\n"
                        , Efd.ToString("f0")
                        );
                }
            }
            #endregion
        }
        #endregion
    }
}

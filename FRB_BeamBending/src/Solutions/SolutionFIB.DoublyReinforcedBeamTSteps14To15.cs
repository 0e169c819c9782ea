/*
 * Runs the service-level checks and shared helpers for a doubly reinforced T-beam strengthened
 * with FRP. Step14 finds the cracked elastic neutral-axis depth and the service stress in the
 * tension steel, and Step15 derives the FRP service stress from those results. Step14 stores kd
 * and fss in shared fields that Step15 reads, so Step14 must run first for Step15 to use current
 * values. Each step returns whether its stress stays within its limit and, only when
 * ContentCalculation is true, appends a worked presentation to PresentCalculation.
 * CheckCompressionSteel tests whether the compression steel yields for a chosen failure mode, and
 * CheckMrd writes the comparison of a design moment against Mrq.
 */
using System;
using System.Linq;
using System.Windows;
using Uitilities;

namespace FRB_BeamBending.Solutions
{
    public partial class SolutionFIB : BaseSolution
    {
        /// <summary>
        /// Class for doubly reinforced concrete beams in flexure
        /// </summary>
        private partial class CaseDoublyReinforcedBeamT : BaseCaseCalculationFIB14
        {
            #region STEP 14
            /// <summary>
            /// Step 14: CHECK SERVICE STRESSES IN THE REINFORCING STEEL AND THE FRP.
            /// </summary>
            /// <returns></returns>
            private bool Step14(bool ContentCalculation = false)
            {
                // Both reinforcement ratios use the steel depth dst, so the FRP ratio is also
                // measured against b times dst, not against h.
                double rhoS = Ast / (b * dst);
                double rhoF = Af / (b * dst);
                // k is the neutral-axis depth as a fraction of dst, taken from the
                // transformed-section quadratic. Because of operator precedence, the h/dst factor
                // applies only to the FRP term. Example: rhoS = 0.01, Es/Ece = 8, rhoF = 0.001,
                // Efd/Ece = 8 and h/dst = 1.1 give a sum of 0.088 and a root of sqrt(0.007744 +
                // 0.1776) ≈ 0.4305, so k ≈ 0.343.
                double k = Math.Sqrt(Math.Pow(rhoS * Es / Ece + rhoF * Efd / Ece, 2) + 2 * (rhoS * Es / Ece + rhoF * Efd / Ece * (h / dst))) - (rhoS * Es / Ece + rhoF * Efd / Ece);
                // kd is a shared field that Step15 reads.
                kd = k * dst;
                // Steel service stress from the equilibrium of the cracked section, with the FRP
                // acting at depth h. The numerator adds Ms, scaled by 10^6, to the moment of the
                // initial-strain term eo. It is divided by the combined steel and FRP stiffness
                // terms, each taken about kd/3. Because the numerator carries the factor (dst -
                // kd), fss falls to zero when kd reaches dst.
                fss = (Ms * Math.Pow(10, 6) + eo * Af * Efd * (h - kd / 3)) * (dst - kd) * Es / (Ast * Es * (dst - kd / 3) * (dst - kd) + Af * Efd * (h - kd / 3) * (h - kd));
                #region PRESENT CALCULATION
                // The report text is built only on request; the computed values and the returned
                // result are the same either way.
                if (ContentCalculation)
                {
                    // The letter after \b differs by role: b on step headings, g after a satisfied
                    // check and r after a failed one.
                    PresentCalculation.AppendFormat("\nSTEP 14: CHECK SERVICE STRESSES IN THE REINFORCING STEEL AND THE FRP." + "\bb\n");
                    PresentCalculation.AppendFormat("\tCalculate the elastic depth to the cracked neutral axis. This can be simplified ");
                    PresentCalculation.AppendFormat("for a rectangular beam without compression reinforcement as follows:\n");
                    PresentCalculation.AppendFormat("\t\tk \t= sqrt[(ρ_s x E_s / E_c + ρ_f x E_f / E_c )^2\n");
                    PresentCalculation.AppendFormat("\t\t  \t+ 2 x [ ρ_s x E_s / E_c + ρ_f x E_f / E_c x ( d_f / d )] ]\n");
                    PresentCalculation.AppendFormat("\t\t  \t- (ρ_s x E_s / E_c + ρ_f x E_f / E_c )\n");
                    // The ratios are recomputed inline for display with four decimals, while Es is
                    // printed unformatted.
                    PresentCalculation.AppendFormat("\t\t  \t= sqrt[({0} x {1} / {2} + {3} x {4} / {2} )^2\n",
                        (Ast/(b*dst)).ToString("f4"), Es, Ece.ToString("f0"),
                        (Af / (b * dst)).ToString("f4"), Efd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t  \t+ 2 x [ {0} x {1} / {2} + {3} x {4} / {2} x ( {5} / {6} )] ]\n",
                        (Ast / (b * dst)).ToString("f4"), Es, Ece.ToString("f0"),
                        (Af / (b * dst)).ToString("f4"), Efd.ToString("f0"), h, dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t  \t- ({0} x {1} / {2} + {3} x {4} / {2} )\n",
                        (Ast / (b * dst)).ToString("f4"), Es, Ece.ToString("f0"),
                        (Af / (b * dst)).ToString("f4"), Efd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t  \t= {0}\n", k.ToString("f3"));
                    PresentCalculation.AppendFormat("\t\tkd\t= {0} x {1}\n", k.ToString("f3"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t  \t= {0} ( cm )\n", kd.ToString("f0"));
                    PresentCalculation.AppendFormat("\tCalculate the stress level in the reinforcing steel using Eq.10-14 ");
                    PresentCalculation.AppendFormat("and verify that it is less than the recommended limit per Eq.10-6 (from 440.2R-08):\n");
                    PresentCalculation.AppendFormat("\t\tf_s,s\t= ([ M_s + ε_bi x A_f x E_f x ( d_f - kd / 3 )] x ( d - kd ) x E_s )\n");
                    PresentCalculation.AppendFormat("\t\t     \t/ ( A_s x E_s x ( d - kd / 3) x ( d - kd ) + A_f x E_f x ( d_f - kd / 3) x ( d_f - kd ) )\n");
                    PresentCalculation.AppendFormat("\t\tf_s,s\t= ([ {0} + {1} x {2} x {3} x ( {4} - {5} / 3 )] x ( {6} - {5} ) x {7} )\n",
                        (Ms * Math.Pow(10, 6)).ToString("E3"), eo.ToString("f4"), Af.ToString("f0"), Efd.ToString("f0"),
                        h.ToString("f0"), kd.ToString("f0"), dst.ToString("f0"), Es);
                    PresentCalculation.AppendFormat("\t\t     \t/ ( {0} x {1} x ( {2} - {3} / 3) x ( {2} - {3} ) + {4} x {5} x ( {6} - {3} / 3) x ( {6} - {3} ) )\n",
                        Ast.ToString("f0"), Es, dst.ToString("f0"), kd.ToString("f0"),
                        Af.ToString("f0"), Efd.ToString("f0"), h);
                    PresentCalculation.AppendFormat("\t\t     \t= {0} ( N/mm^2 )\n", fss.ToString("f0"));

                    // This uses the same limit as the final return, 80 percent of fyk, so the
                    // printed verdict matches the returned value.
                    if(fss <= 0.8 * fyk)
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_s,s = {0}0.8 x f_y = {1} (N/mm^2)\n", fss <= 0.8 * fyk ? fss.ToString("f0") + " (N/mm^2) < " : "= ", (0.8*fyk).ToString("f0"));
                        PresentCalculation.AppendFormat("\tThe stress level in the reinforcing steel is within the recommended limit." + "\bg\n", fss.ToString("f0"), (0.8 * fyk).ToString("f0"));
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_s,s = {0} ( N/mm^2 ) > 0.8 x f_y = {1} ( N/mm^2 )\n", fss.ToString("f0"), (0.8 * fyk).ToString("f0"));
                        PresentCalculation.AppendFormat("\tThe stress level in the reinforcing steel is not within the recommended limit." + "\br\n", fss.ToString("f0"), (0.8 * fyk).ToString("f0"));
                    }
                }
                #endregion

                // Returns true when fss is at most 0.8 times fyk, so an exactly equal value
                // passes.
                if (fss <= 0.8 * fyk) return true;
                return false;
            }

            /// <summary>
            /// Step 15: CHECK CREEP RUPTURE LIMIT AT SERVICE OF THE FRP.
            /// </summary>
            /// <returns></returns>
            private bool Step15(bool ContentCalculation = false)
            {
                // FRP stress by strain compatibility: the steel strain fss/Es is scaled by the
                // ratio of distances from the neutral axis, (h - kd)/(dst - kd), converted with
                // Efd, and then eo times Efd is subtracted. Example: fss = 200, Efd = Es = 200000,
                // h = 550, dst = 500, kd = 150 and eo = 0.0002 give 200 x 400/350 - 40 ≈ 188.6.
                // The result relies on kd and fss from Step14.
                ffs = fss * (Efd / Es) * (h - kd) / (dst - kd) - eo * Efd;
                #region PRESENT CALCULATION
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 15: CHECK CREEP RUPTURE LIMIT AT SERVICE OF THE FRP." + "\bb\n");
                    PresentCalculation.AppendFormat("\tCalculate the stress level in the FRP using Eq. 10-15 and verify that it is less than creep-rupture ");
                    PresentCalculation.AppendFormat("stress limit given in Table 10.1 (from 440.2R-08).\n\tAssume that the full service load is sustained.\n");
                    PresentCalculation.AppendFormat("\t\tf_f,s\t= f_s,s x ( E_f / E_s ) x [( d_f - kd ) / ( d - kd )] - ε_bi x E_f\n");
                    PresentCalculation.AppendFormat("\t\t     \t= {0} x ( {1} / {2} ) x [( {3} - {4} ) / ( {5} - {4} )] - {6} x {1}\n",
                        fss.ToString("f0"), Efd.ToString("f0"), Es.ToString("f0"), h, kd.ToString("f0"), dst.ToString("f0"), eo.ToString("f4"));
                    PresentCalculation.AppendFormat("\t\t     \t= {0} ( N/mm^2 )\n", ffs.ToString("f0"));

                    // The printed text speaks of carbon FRP, but the code applies the 0.55 factor
                    // to ffk regardless of material.
                    PresentCalculation.AppendFormat("\tFor a carbon FRP system, the sustained plus cyclic stress limit is obtained from Table 10.1 (from 440.2R-08):\n");
                    PresentCalculation.AppendFormat("\t\tSustained plus cyclic stress limit = 0.55 x f_f,u\n");
                    PresentCalculation.AppendFormat("\t\t0.55 x f_f,u = 0.55 x {0} = {1} ( N/mm^2 )\n", ffk.ToString("f0"), (0.55 * ffk).ToString("f0"));
                    if (ffs <= 0.55 * ffk)
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_f,s = {0} ( N/mm^2 ) < 0.55 x f_f,u = {1} ( N/mm^2 )\n", ffs.ToString("f0"), (0.55 * ffk).ToString("f0"));
                        PresentCalculation.AppendFormat("\tThe stress level in the FRP is within the recommended sustained plus cyclic stress limit." + "\bg\n");
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_f,s = {0} ( N/mm^2 ) > 0.55 x f_f,u = {1} ( N/mm^2 )\n", ffs.ToString("f0"), (0.55 * ffk).ToString("f0"));
                        PresentCalculation.AppendFormat("\tThe stress level in the FRP is not within the recommended sustained plus cyclic stress limit." + "\br\n");
                    }
                }
                #endregion

                // Passes when ffs is at most 0.55 times ffk.
                if (ffs <= 0.55 * ffk) return true;
                return false;
            }
            #endregion

            #region COMMON FUNCTION
            /// <summary>
            /// Returns whether the compression-steel strain reaches the yield strain fyk/Es. Status
            /// selects how the extreme compression strain is found. CheckYield only decides which
            /// style marker is attached to each outcome, and ContentCalculation controls all
            /// output, including PresentResult[2].
            /// </summary>
            private bool CheckCompressionSteel(bool CheckYield = true, bool ContentCalculation = false, bool Status = true)
            {
                double ten, esc;
                // With Status true, the top strain is the FRP strain efe plus the initial strain
                // eo, carried linearly from depth h to the neutral axis c. Example: efe = 0.008,
                // eo = 0.001, c = 100 and h = 500 give 0.009 x 100 / 400 = 0.00225.
                if (Status)
                {
                    //  NẾU PHÁ HOẠI TẠI TẤM LAMINATE 
                    ten = (efe + eo) * c / (h - c);
                    // The strain profile is linear from the top fibre down to depth dsc. With dsc
                    // = 50 and the values above, esc = 0.00225 x 0.5 = 0.001125. When dsc exceeds
                    // c, esc is negative and the check returns false.
                    esc = ten * (1 - dsc / c);
                }
                else
                {
                    // NẾU PHÁ HOẠI TẠI BẢN THÂN BÊ TÔNG
                    ten = ec;
                    // The top fibre is taken at the concrete strain ec and then reduced by the
                    // same linear profile to depth dsc.
                    esc = ten * (1 - dsc / c);
                }

                #region PRESENTCALCULATION

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\tCheck yielding in the compression steel reinforcement:\n");
                    // This label is printed for both values of Status.
                    PresentCalculation.AppendFormat("\t- The composite sheet fails:\n");
                    if (Status)
                    {
                        PresentCalculation.AppendFormat("\t  \tε_cf\t= (ε_f + ε_o) x c / (h - c)\n");
                        PresentCalculation.AppendFormat("\t  \t    \t= ({0} + {1}) x {2} / ({3} - {2})\n", efe.ToString("f4"), eo.ToString("f4"), c.ToString("f0"), h);
                        PresentCalculation.AppendFormat("\t  \t    \t= {0}\n", ten.ToString("f4"));
                    }
                    else
                        PresentCalculation.AppendFormat("\t  \tε_cf\t= ε_c = {0}\n", ten.ToString("f4"));
                    PresentCalculation.AppendFormat("\t- The strain in compression steel:\n");
                    PresentCalculation.AppendFormat("\t  \tε_sc\t= ε_cf x (1 - d_sc / c)\n");
                    PresentCalculation.AppendFormat("\t  \t    \t= {0} x (1 - {1} / {2})\n", ten.ToString("f4"), dsc.ToString("f0"), c.ToString("f0"));
                    PresentCalculation.AppendFormat("\t  \t    \t= {0}\n", esc.ToString("f4"));
                    // The yield strain is fyk / Es; for example fyk = 400 and Es = 200000 give
                    // 0.002.
                    if (esc >= fyk / Es)
                    {
                        PresentCalculation.AppendFormat("\tBecause, ε_sc = {0} ≥ f_yk / E_s = {1}\n", esc.ToString("f4"), (fyk / Es).ToString("f4"));
                        PresentCalculation.AppendFormat("\tSo, {0} with yielding in the compression steel reinforcement.", Status ? "failure in laminate" : "crushing of concrete");
                        // When CheckYield is true, yielding is marked with g and non-yielding with
                        // r; when it is false, the markers swap.
                        if (CheckYield) PresentCalculation.AppendFormat("\bg\n");
                        else PresentCalculation.AppendFormat("\br\n");
                        // PresentResult[2] is written only when ContentCalculation is true, so a
                        // call without presentation leaves it unchanged.
                        PresentResult[2] = string.Format("{0} with yielding in the compression steel reinforcement.", Status ? "Failure in laminate" : "Crushing of concrete");
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause, ε_sc = {0} < f_yk / E_s = {1}\n", esc.ToString("f4"), (fyk / Es).ToString("f4"));
                        PresentCalculation.AppendFormat("\tSo, {0} without yielding in the compression steel reinforcement.", Status ? "failure in laminate" : "crushing of concrete");
                        if (CheckYield) PresentCalculation.AppendFormat("\br\n");
                        else PresentCalculation.AppendFormat("\bg\n");
                        PresentResult[2] = string.Format("{0} without yielding in the compression steel reinforcement.", Status ? "Failure in laminate" : "Crushing of concrete");
                    }
                }
                #endregion

                // This is the same comparison as the printed verdict, and a strain exactly at the
                // boundary counts as yielding.
                if (esc >= fyk / Es) return true;
                return false;
            }

            /// <summary>
            /// Writes the moment-capacity verdict every time, with no ContentCalculation flag, and
            /// returns nothing, so callers get only text. Mrq is a shared field.
            /// </summary>
            private void CheckMrd(double Mrd, bool CrushConcrete = false)
            {
                if (Mrd >= Mrq)
                {
                    // The operator is chosen so that an exact match prints "=" rather than ">".
                    PresentCalculation.AppendFormat("\tBecause, M_rd = {0} (kNm) {2} M_rq = {1} (kNm)\n", Mrd.ToString("f2"), Mrq.ToString("f2"), Mrd > Mrq ? ">" : "=");
                    PresentCalculation.AppendFormat("\tSo, the strengthened section is capable of sustaining the new required moment strength." + "\bg\n");
                }
                else
                {
                    PresentCalculation.AppendFormat("\tBecause, M_rd = {0} (kNm) < M_rq = {1} (kNm)\n", Mrd.ToString("f2"), Mrq.ToString("f2"));
                    PresentCalculation.AppendFormat("\tSo, the strengthened section is not capable of sustaining the new required moment strength." + "\br\n");
                    // CrushConcrete adds two closing lines stating that no FRP choice can help,
                    // and only when the section already falls short.
                    if(CrushConcrete)
                    {
                        PresentCalculation.AppendFormat("\tThere is not any type of FRP can be suitable to sustaning the new required moment strength." + "\br\n");
                        PresentCalculation.AppendFormat("\tPlease check parameters of section exactly (Geometry, concrete class, compression steel)." + "\br\n");
                    }
                }
            }
            #endregion
        }
    }
}

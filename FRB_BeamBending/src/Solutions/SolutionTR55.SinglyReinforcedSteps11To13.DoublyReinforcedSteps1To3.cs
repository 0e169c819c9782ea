/*
 * Runs the TR55 FRP flexural strengthening checks for a reinforced concrete beam. The singly
 * reinforced case has its last three checks here: design moment capacity, service stress in the
 * tension steel, and sustained stress in the FRP. The doubly reinforced case has its constructor,
 * its step sequence and its first three steps. Every step reads and writes fields on the case
 * object, so later steps depend on values set by earlier ones, such as kd and fss from Step12 that
 * Step13 uses. When a step's ContentCalculation argument is true, it appends its worked formulas
 * to PresentCalculation. The minimum thickness search writes its verdicts to PresentWarning
 * instead.
 */
using System;
using System.Windows;
using FRB_BeamBending.Variables;

namespace FRB_BeamBending.Solutions
{
    /// <summary>
    /// Lớp tính toán gia cường theo tiêu chuẩn TR55-keyword: ACI 440.2R-08.
    /// </summary>
    public partial class SolutionTR55 : BaseSolution
    {
        #region SolutionTR55
        /// <summary>
        /// Lớp tính toán cho trường hợp gia cường đơn: Chỉ có cốt thép chịu kéo.
        /// </summary>
        private partial class CaseSinglyReinforced : BaseCaseCalculationTR55
        {
            #region Step 11: TÍNH TOÁN SỨC KHÁNG UỐN SAU KHI GIA CƯỜNG
            /// <summary>
            /// Step11: Calculate flexural capacity after strengthening
            /// </summary>

            /// <param name="ContentCalculation"></param>
            /// <returns></returns>
            private bool Step11(bool ContentCalculation = false)
            {
                //  Require: equation 10-4
                Mrd = (Ast * fsd * (dst - 0.45 * c) + Af * Efd * efe * (h - 0.45 * c)) / Math.Pow(10, 6);

                // Mrd, computed just above, adds the steel couple to the FRP couple. Both lever
                // arms are measured from 0.45·c, and the FRP acts at depth h. The sum is in N·mm
                // and is divided by 10^6 to give kNm. Example: Ast=1000, fsd=400, dst=450, c=100
                // gives 1000·400·405 = 162.0e6. Af=100, Efd=200000, efe=0.005, h=500 gives
                // 100·200000·0.005·455 = 45.5e6. Mrd = 207.5 kNm.
                if (ContentCalculation)
                {
                    // Each report line ends in a backspace character followed by a short tag kept
                    // apart from the visible text. On result lines the tag is "g" where the check
                    // passes and "r" where it fails.
                    PresentCalculation.AppendFormat("\nSTEP 11: FLEXURAL CAPACITY AFTER STRENGTHENING:" + "\b" + "b\n");
                    PresentCalculation.AppendFormat("\tDesign bending moment capacity:\n");
                    PresentCalculation.AppendFormat("\t\tM_Rd\t= A_s1 x f_s x (d - 0.45 x x) + A_f x E_f x ε_f x (h - 0.45 x x)\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x {1} x ({2} - 0.45 x {3}) + {4} x {5} x {6} x ({7} - 0.45 x {3})\n", Ast.ToString("f0"), fsd.ToString("f0"), dst.ToString("f0"), c.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), efe.ToString("f4"), h);
                    // Mrd is held in kNm, so it is multiplied back by 10^6 to print the N·mm value
                    // next to the kNm value.
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Nmm) = {1} (kNm)\n", (Mrd * Math.Pow(10, 6)).ToString("E2"), Mrd.ToString("f2"));

                    if (Mrd >= Mrq)
                    {
                        // When Mrd equals Mrq, the value and the ">" are dropped, so the line
                        // reads "M_rd = M_rq = value".
                        PresentCalculation.AppendFormat("\tBecause, M_rd {0} M_rq = {1} (kNm)\n", Mrd > Mrq ? "= " + Mrd.ToString("f2") + " (kNm) >" : "=", Mrq.ToString("f2"));
                        PresentCalculation.AppendFormat("\tSo, the strengthened section is capable of sustaining the new required moment strength." + "\b" + "g\n");
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause, M_rd = {0} (kNm) < M_rq = {1} (kNm)\n", Mrd.ToString("f2"), Mrq.ToString("f2"));
                        PresentCalculation.AppendFormat("\tSo, the strengthened section is not capable of sustaining the new required moment strength." + "\b" + "r\n");
                    }
                }

                // The return uses the same Mrd >= Mrq test as the report, so the printed verdict
                // and the returned result agree.
                if (Mrd >= Mrq) return true;
                else return false;
            }
            #endregion

            #region Step 12: KIỂM TRA ỨNG SUẤT NGƯỠNG LÀM VIỆC CỦA VẬT LIỆU CỐT THÉP VÀ FRP.
            /// <summary>
            /// Step12: Check service stresses in the reinforcing steel and the FRP.
            /// </summary>

            /// <param name="ContentCalculation"></param>
            /// <returns></returns>
            private bool Step12(bool ContentCalculation = false)
            {
                //  Calculate elastic depth to the cracked neutral axis
                double ks = Ast / (b * dst);                    //  equation 10-11
                // Both reinforcement ratios divide by the same b·dst, even for the FRP, whose
                // depth enters only later through h/dst. Example: b=300, dst=450, Ast=1350 gives
                // ks=0.01, and Af=135 gives kf=0.001.
                double kf = Af / (b * dst);                     //  equation 10-12
                // S is the sum of the reinforcement ratios weighted by their modular ratios. The
                // ratios use Ece, the creep-reduced concrete modulus, rather than Ec. With Es/Ece
                // = Efd/Ece = 10 and the ratios above, S = 0.1 + 0.01 = 0.11.
                double S = ks * Es / Ece + kf * Efd / Ece;
                // Because of operator precedence, h/dst multiplies only the FRP term inside the
                // square root, which matches the d_f/d factor in the printed formula. Continuing
                // the example with h=500: the inner sum is 0.1 + 0.01·1.111 = 0.1111. Then k =
                // sqrt(0.0121 + 0.2222) − 0.11 ≈ 0.374.
                double k = Math.Sqrt(Math.Pow(S, 2) + 2 * (ks * Es / Ece + kf * Efd / Ece * (h / dst)))       //  equation 10-10
                    - S;
                // kd is stored in a field rather than a local, because Step13 reads it. Step12
                // must therefore run before Step13. In the example, kd ≈ 0.374·450 ≈ 168 mm.
                kd = k * dst;


                //  Calculate service stress in the reinforcing steel (assuming a fully cracked section):
                double epsb = eo;                               //  equation 10-13
                // Ms is converted from kNm to N·mm. The term epsb·Af·Efd·(h − kd/3) adds the FRP
                // force that corresponds to the strain eo already present at bonding. The result
                // fss is in N/mm² and is kept in a field for Step13.
                fss = (Ms * Math.Pow(10, 6) + epsb * Af * Efd * (h - kd / 3)) * (dst - kd) * Es           
                    / (Ast * Es * (dst - kd / 3) * (dst - kd) + Af * Efd * (h - kd / 3) * (h - kd));    //  equation 10-14

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 12: CHECK SERVICE STRESSES IN THE REINFORCING STEEL AND THE FRP." + "\b" + "b\n");
                    PresentCalculation.AppendFormat("\tCalculate the elastic depth to the cracked neutral axis. This can be simplified ");
                    PresentCalculation.AppendFormat("for a rectangular beam without compression reinforcement as follows:\n");
                    PresentCalculation.AppendFormat("\t\tk \t= sqrt[(ρ_s x E_s / E_c + ρ_f x E_f / E_c )^2\n");
                    PresentCalculation.AppendFormat("\t\t  \t+ 2 x [ ρ_s x E_s / E_c + ρ_f x E_f / E_c x ( d_f / d )] ]\n");
                    PresentCalculation.AppendFormat("\t\t  \t- (ρ_s x E_s / E_c + ρ_f x E_f / E_c )\n");
                    PresentCalculation.AppendFormat("\t\t  \t= sqrt[({0} x {1} / {2} + {3} x {4} / {2} )^2\n", ks.ToString("f4"), Es, Ece.ToString("f0"), kf.ToString("f4"), Efd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t  \t+ 2 x [ {0} x {1} / {2} + {3} x {4} / {2} x ( {5} / {6} )] ]\n", ks.ToString("f4"), Es, Ece.ToString("f0"), kf.ToString("f4"), Efd.ToString("f0"), h, dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t  \t- ({0} x {1} / {2} + {3} x {4} / {2} )\n", ks.ToString("f4"), Es, Ece.ToString("f0"), kf.ToString("f4"), Efd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t  \t= {0}\n", k.ToString("f3"));
                    PresentCalculation.AppendFormat("\t\tkd\t= {0} x {1}\n", k.ToString("f3"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t  \t= {0} (mm)\n", kd.ToString("f0"));

                    PresentCalculation.AppendFormat("\tCalculate the stress level in the reinforcing steel using Eq.10-14 ");
                    PresentCalculation.AppendFormat("and verify that it is less than the recommended limit per Eq.10-6 (from 440.2R-08):\n");
                    PresentCalculation.AppendFormat("\t\tf_s,s\t= ([ M_s + ε_bi x A_f x E_f x ( d_f - kd / 3 )] x ( d - kd ) x E_s )\n");
                    PresentCalculation.AppendFormat("\t\t     \t/ ( A_s x E_s x ( d - kd / 3) x ( d - kd ) + A_f x E_f x ( d_f - kd / 3) x ( d_f - kd ) )\n");

                    PresentCalculation.AppendFormat("\t\tf_s,s\t= ([ {0} + {1} x {2} x {3} x ( {4} - {5} / 3 )] x ( {6} - {5} ) x {7} )\n",
                        (Ms * Math.Pow(10, 6)).ToString("E3"), epsb.ToString("f4"), Af.ToString("f0"), Efd.ToString("f0"), h.ToString("f0"), kd.ToString("f0"), dst.ToString("f0"), Es);
                    PresentCalculation.AppendFormat("\t\t     \t/ ( {0} x {1} x ( {2} - {3} / 3) x ( {2} - {3} ) + {4} x {5} x ( {6} - {3} / 3) x ( {6} - {3} ) )\n",
                        Ast.ToString("f0"), Es, dst.ToString("f0"), kd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), h);
                    PresentCalculation.AppendFormat("\t\t     \t= {0} ( N/mm^2 )\n", fss.ToString("f0"));

                    // The service limit is 0.8 times the characteristic yield strength fyk, not
                    // the design strength fsd from Step2.
                    if (fss <= 0.8 * fyk)
                    {
                        // This line is reached only when fss <= 0.8·fyk, so the ternary always
                        // takes its first branch and prints the value with "<".
                        PresentCalculation.AppendFormat("\tBecause: f_s,s = {0}0.8 x f_y = {1} (N/mm^2)\n", fss <= 0.8 * fyk ? fss.ToString("f0") + " (N/mm^2) < " : "= ", (0.8 * fyk).ToString("f0"));
                        PresentCalculation.AppendFormat("\tThe stress level in the reinforcing steel is within the recommended limit." + "\b" + "g\n", fss.ToString("f0"), (0.8 * fyk).ToString("f0"));
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_s,s = {0} ( N/mm^2 ) > 0.8 x f_y = {1} ( N/mm^2 )\n", fss.ToString("f0"), (0.8 * fyk).ToString("f0"));
                        PresentCalculation.AppendFormat("\tThe stress level in the reinforcing steel is not within the recommended limit." + "\b" + "r\n", fss.ToString("f0"), (0.8 * fyk).ToString("f0"));
                    }
                }

                // The method returns the same 0.8·fyk test that chose the report branch above.
                if (fss <= 0.8 * fyk) return true;
                else return false;
            }
            #endregion

            #region Step 13: KIỂM TRA GIỚI HẠN PHÁ HOẠI DO TỪ BIẾN CỦA FRP
            /// <summary>
            /// Step13: Check creep rupture limit at service of the FRP
            /// </summary>

            /// <param name="ContentCalculation"></param>
            /// <returns></returns>
            private bool Step13(bool ContentCalculation = false)
            {
                // The FRP service stress scales the steel stress by the modular ratio Efd/Es and
                // by the strain ratio (h − kd)/(dst − kd) of the two depths below the neutral
                // axis. It then subtracts eo·Efd, the part of that strain already present before
                // bonding. Example: fss=300, Efd=Es, kd=168 gives 300·332/282 ≈ 353. With
                // eo=0.0005 and Efd=200000, 100 is subtracted, giving ffs ≈ 253 N/mm².
                ffs = fss * (Efd / Es) * (h - kd) / (dst - kd) - eo * Efd;
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 13: CHECK CREEP RUPTURE LIMIT AT SERVICE OF THE FRP." + "\b" + "b\n");
                    PresentCalculation.AppendFormat("\tCalculate the stress level in the FRP using Eq. 10-15 and verify that it is less than creep-rupture ");
                    PresentCalculation.AppendFormat("stress limit given in Table 10.1 (from 440.2R-08).\n\tAssume that the full service load is sustained.\n");

                    PresentCalculation.AppendFormat("\t\tf_f,s\t= f_s,s x ( E_f / E_s ) x [( d_f - kd ) / ( d - kd )] - ε_bi x E_f\n");
                    PresentCalculation.AppendFormat("\t\t     \t= {0} x ( {1} / {2} ) x [( {3} - {4} ) / ( {5} - {4} )] - {6} x {1}\n",
                        fss.ToString("f0"), Efd.ToString("f0"), Es.ToString("f0"), h, kd.ToString("f0"), dst.ToString("f0"), eo.ToString("f4"));
                    PresentCalculation.AppendFormat("\t\t     \t= {0} ( N/mm^2 )\n", ffs.ToString("f0"));
                    PresentCalculation.AppendFormat("\tFor a carbon FRP system, the sustained plus cyclic stress limit is obtained from Table 10.1 (from 440.2R-08):\n");
                    PresentCalculation.AppendFormat("\t\tSustained plus cyclic stress limit = 0.55 x f_f,u\n");
                    PresentCalculation.AppendFormat("\t\t0.55 x f_f,u = 0.55 x {0} = {1} ( N/mm^2 )\n", ffk.ToString("f0"), (0.55 * ffk).ToString("f0"));

                    // The sustained stress limit is fixed at 0.55 times ffk. The report text ties
                    // this value to a carbon FRP system, and it is used whatever the FRP input is.
                    if (ffs <= 0.55 * ffk)
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_f,s = {0} ( N/mm^2 ) < 0.55 x f_f,u = {1} ( N/mm^2 )\n", ffs.ToString("f0"), (0.55 * ffk).ToString("f0"));
                        PresentCalculation.AppendFormat("\tThe stress level in the FRP is within the recommended sustained plus cyclic stress limit." + "\b" + "g\n");
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_f,s = {0} ( N/mm^2 ) > 0.55 x f_f,u = {1} ( N/mm^2 )\n", ffs.ToString("f0"), (0.55 * ffk).ToString("f0"));
                        PresentCalculation.AppendFormat("\tThe stress level in the FRP is not within the recommended sustained plus cyclic stress limit." + "\b" + "r\n");
                    }
                }

                // The method returns true only when ffs does not exceed 0.55·ffk, the same test as
                // the report branch.
                if (ffs <= 0.55 * ffk) return true;
                else return false;
            }
            #endregion
        }

        /// <summary>
        /// Lớp tính toán cho trường hợp gia cường kép: Có cả cốt thép chịu kéo và cốt thép chịu nén.
        /// </summary>
        private partial class CaseDoublyReinforced : BaseCaseCalculationTR55
        {
            #region Constructor
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="DataLoad"></param>
            /// <param name="DataBeam"></param>
            /// <param name="CalMinThickFRP"></param>
            public CaseDoublyReinforced(ParameterLoad DataLoad, ParameterBeam DataBeam, bool CalMinThickFRP = false)
                : base(DataLoad, DataBeam, CalMinThickFRP)
            {
                // The base constructor runs first. The whole calculation then runs inside this
                // constructor, so a constructed object already holds the finished report and
                // warnings.
                NameCase = "TR55 - DOUBLY REINFORCED CROSS SECTION";

                // The two header lines are appended before any step writes to PresentCalculation,
                // so they head the report.
                PresentCalculation.AppendLine("CALCULATION DETAILS" + "\b" + "bheader1");
                PresentCalculation.AppendLine(NameCase + "\b" + "bheader2\n");

                // CalMinThickFRP is passed on to choose between the minimum thickness search and a
                // single reported check at the given thickness.
                Calculation(CalMinThickFRP);
            }
            #endregion

            #region Main function for calculation
            /// <summary>
            /// Hàm chính thực hiện tính toán
            /// </summary>
            /// <param name="CalMinThickFRP"></param>
            protected override void Calculation(bool CalMinThickFRP = false)
            {
                // The order of the steps matters. Step2 needs Efd from Step1 to compute AlphaFRP,
                // and Step3 needs AlphaSteel from Step2.
                Step1(true);
                Step2(true);
                if (Step3(true) == false)
                {
                    Step4(true);
                }
                Step5(true);

                // In search mode, every step runs with reporting off and only PresentWarning
                // receives text. Otherwise the steps run once at tf with full report output.
                if (CalMinThickFRP == true)
                {
                    int i = 0;
                    while (true)    //  Điều kiện kiểm tra tuỳ thuỷ theo bộ tiêu chuẩn
                    {
                        // The trial thickness grows by 0.05 mm per pass, starting from 0.5 mm. For
                        // example, i=0 gives 0.5 mm and i=10 gives 1.0 mm.
                        double TempThickFRP = 0.5 + i * 0.05;

                        // The trial thickness, not the tf field, is passed to Step6 and Step7 for
                        // each pass.
                        Step6(TempThickFRP, false);
                        Step7(TempThickFRP, false);
                        if (Step8(false) == true)
                        {
                            if (Step9(false) == true)
                            {
                                if (Step13I(false) == true)
                                {
                                    if (Step14(false) == true)
                                    {
                                        // On success, the laminate width wf and the trial
                                        // thickness that passed are written as the minimum
                                        // thickness. CheckFRPChosen then adds a verdict for the tf
                                        // thickness, and the loop stops.
                                        PresentWarning.AppendFormat("With FRP laminate width:\n\tw_f = {0} (mm)" + "\b" + "b\n", wf.ToString("f0"));
                                        PresentWarning.AppendFormat("Minimum of FRP laminate thickness:\n\tt_fm = {0} (mm)" + "\b" + "b\n", TempThickFRP.ToString("f2"));
                                        CheckFRPChosen();
                                        break;
                                    }
                                    else
                                    {
                                        // When Step14 fails, a thicker laminate is tried while the
                                        // trial is below 5.0 mm. Once a trial at or above 5.0 mm
                                        // fails, the search gives up, writes the warnings and sets
                                        // CheckWarning to false.
                                        if (TempThickFRP < 5.0) { i = i + 1; continue; }
                                        else
                                        {
                                            PresentWarning.Append("The stress level in the reinforcing steel is not within the recommended limit." + "\b" + "r\n");
                                            PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength." + "\b" + "r");
                                            CheckWarning = false;
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Step10 runs only on this route, after Step9 has returned false
                                // and before Step13II.
                                Step10(false);
                                if (Step13II(false) == true)
                                {
                                    if (Step14(false) == true)
                                    {
                                        PresentWarning.AppendFormat("With FRP laminate width:\n\tw_f = {0} (mm)" + "\b" + "b\n", wf.ToString("f0"));
                                        PresentWarning.AppendFormat("Minimum of FRP laminate thickness:\n\tt_fm = {0} (mm)" + "\b" + "b\n", TempThickFRP.ToString("f2"));
                                        CheckFRPChosen();
                                        break;
                                    }
                                    else
                                    {
                                        if (TempThickFRP < 5.0) { i = i + 1; continue; }
                                        else
                                        {
                                            PresentWarning.Append("The stress level in the reinforcing steel is not within the recommended limit." + "\b" + "r\n");
                                            PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength." + "\b" + "r");
                                            CheckWarning = false;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // When Step8 returns false, Step11 selects between the Step13III route
                            // and the Step12 plus Step13IV route.
                            if (Step11(false) == true)
                            {
                                if (Step13III(false) == true)
                                {
                                    if (Step14(false) == true)
                                    {
                                        PresentWarning.AppendFormat("With FRP laminate width:\n\tw_f = {0} (mm)" + "\b" + "b\n", wf.ToString("f0"));
                                        PresentWarning.AppendFormat("Minimum of FRP laminate thickness:\n\tt_fm = {0} (mm)" + "\b" + "b\n", TempThickFRP.ToString("f2"));
                                        CheckFRPChosen();
                                        break;
                                    }
                                    else
                                    {
                                        if (TempThickFRP < 5.0) { i = i + 1; continue; }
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
                                    // If Step13III fails, the search stops at once without trying
                                    // a thicker laminate. A failed Step14 instead moves on to the
                                    // next thickness.
                                    PresentWarning.Append("The stress level in concrete is not within the recommended limit." + "\b" + "r\n");
                                    PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength." + "\b" + "r");
                                    CheckWarning = false;
                                    break;
                                }
                            }
                            else
                            {
                                // Step12 runs only when Step11 has returned false, ahead of
                                // Step13IV.
                                Step12(false);
                                if (Step13IV(false) == true)
                                {
                                    if (Step14(false) == true)
                                    {
                                        PresentWarning.AppendFormat("With FRP laminate width:\n\tw_f = {0} (mm)" + "\b" + "b\n", wf.ToString("f0"));
                                        PresentWarning.AppendFormat("Minimum of FRP laminate thickness:\n\tt_fm = {0} (mm)" + "\b" + "b\n", TempThickFRP.ToString("f2"));
                                        CheckFRPChosen();
                                        break;
                                    }
                                    else
                                    {
                                        if (TempThickFRP < 5.0) { i = i + 1; continue; }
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
                                    // As with Step13III, a failed Step13IV ends the search
                                    // immediately and sets CheckWarning to false.
                                    PresentWarning.Append("The stress level in concrete is not within the recommended limit." + "\b" + "r\n");
                                    PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength." + "\b" + "r");
                                    CheckWarning = false;
                                    break;
                                }
                            }
                        }
                        // This is reached when a branch neither breaks nor continues, for example
                        // when Step13I or Step13II returns false. In that case the next thickness
                        // is tried, up to the same 5.0 mm limit as the other routes.
                        if (TempThickFRP < 5.0) { i = i + 1; continue; }
                        // These lines are reached only after the fall-through path has run out of
                        // thicknesses.
                        PresentWarning.Append("The stress level in concrete is not within the recommended limit." + "\b" + "r\n");
                        PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength." + "\b" + "r");
                        CheckWarning = false;
                        break;
                    }
                }
                else
                {
                    // The single check uses the tf field and the same routing as the search. Every
                    // step on the chosen route appends its report text.
                    Step6(tf, true);
                    Step7(tf, true);
                    // The return values of the Step13 variants are not used here. The routing
                    // depends only on Step8, Step9 and Step11.
                    if (Step8(true) == true)
                    {
                        if (Step9(true) == true)  //  Check/10
                        {
                            Step13I(true);
                        }
                        else
                        {
                            Step10(true);
                            Step13II(true);
                        }
                    }
                    else
                    {
                        if (Step11(true) == true) //  Check/12
                        {
                            Step13III(true);
                        }
                        else
                        {
                            Step12(true);
                            Step13IV(true);
                        }
                    }
                    // Step14 and Step15 always run after the chosen route. Pass or fail shows only
                    // in the report text, since Calculation returns nothing.
                    Step14(true);
                    Step15(true);
                }
            }
            #endregion

            #region Function for checking strengthening capacity result
            /// <summary>
            /// Hàm kiểm tra gia cường với độ dày đã chọn
            /// </summary>
            private void CheckFRPChosen()
            {
                // The route is replayed silently at the tf field's thickness, so Mrd and the other
                // fields reflect tf. The Step13 variant results are not used in the verdict below.
                Step6(tf, false);
                Step7(tf, false);
                if (Step8(false) == true)
                {
                    if (Step9(false) == true)  //  Check/10
                    {
                        Step13I(false);
                    }
                    else
                    {
                        Step10(false);
                        Step13II(false);
                    }
                }
                else
                {
                    if (Step11(false) == true) //  Check/12
                    {
                        Step13III(false);
                    }
                    else
                    {
                        Step12(false);
                        Step13IV(false);
                    }
                }

                // Because && short-circuits, Step14 is evaluated here only when Mrd >= Mrq.
                // Otherwise it is first evaluated in the else branch below.
                if (Mrd >= Mrq && Step14(false) == true)
                {
                    PresentWarning.AppendFormat("With, t_f = {0} (mm) :" + "\b" + "g\n", tf.ToString("f2"));
                    // The comparison symbol is ">" when Mrd exceeds Mrq and "=" when they are
                    // equal.
                    PresentWarning.AppendFormat("M_rd = {0} (kNm) {2} M_rq = {1} (kNm)" + "\b" + "g\n", Mrd.ToString("f2"), Mrq.ToString("f2"), Mrd > Mrq ? ">" : "=");
                    PresentWarning.AppendFormat("The strengthened section is capable of sustaining the new required moment strength." + "\b" + "g");
                }
                else
                {
                    // In this branch a true result from Step14 means Mrd < Mrq caused the failure.
                    // A false result means Step14 itself failed.
                    if (Step14(false) == true)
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
                // CheckWarning is set to true after every call, whatever verdict was written
                // above.
                CheckWarning = true;
            }
            #endregion 

            #region Step 1: TÍNH TOÁN CÁC THÔNG SỐ VẬT LIỆU CƠ BẢN CỦA FRP.
            /// <summary>
            /// Step1: Calculate the FRP system design material properties
            /// </summary>

            /// <param name="ContentCalculation"></param>
            private void Step1(bool ContentCalculation = false)
            {
                // The design ultimate strain is the characteristic strain divided by the FRP
                // partial factor. For example, efk = 0.017 with a factor of 1.25 gives efu =
                // 0.0136.
                efu = efk / FactorPartialFRP;                   //  equation 7-2: không có trong TR55
                // The modulus factor is fixed at 1.1 here rather than taken from the input data.
                double gammaE = 1.1;
                // For example, Efk = 165000 MPa gives Efd = 165000 / 1.1 = 150000 MPa.
                Efd = Efk / gammaE;                            //  equation 7-3

                if (ContentCalculation == true)
                {
                    PresentCalculation.AppendFormat("STEP 1: CALCULATE THE FRP SYSTEM DESIGN MATERIAL PROPERTIES:" + "\b" + "b\n");
                    PresentCalculation.AppendFormat("\tDesign ultimate strain (elongation):\n");
                    PresentCalculation.AppendFormat("\t\tε_fd\t= ε_fk / γ_f\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / {1}\n", efk.ToString("f4"), FactorPartialFRP.ToString());
                    PresentCalculation.AppendFormat("\t\t    \t= {0} \n", efu.ToString("f4"));

                    PresentCalculation.AppendFormat("\tDesign modulus of elasticity:\n");
                    PresentCalculation.AppendFormat("\t\tE_fd\t= E_fk / γ_mE\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / {1}\n", Efk.ToString("f0"), gammaE.ToString());
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Mpa)\n", Efd.ToString("f0"));
                }
            }
            #endregion

            #region Step 2: CÁC THÔNG SỐ VẬT LIỆU CƠ BẢN CỦA BÊ TÔNG VÀ CỐT THÉP.
            /// <summary>
            /// Step2: Preliminary calculations
            /// </summary>

            /// <param name="ContentCalculation"></param>
            private void Step2(bool ContentCalculation = false)
            {
                // For example, fck = 30 with a partial factor of 1.5 gives fcd = 20 MPa.
                fcd = fck / FactorPartialConcrete;              //  TCVN 5574 - 2012: Điều 6.1.2.1, trang 34 (equation 6-8: không có trong TR55)
                fsd = fyk / FactorPartialSteel;                 //  TCVN 5574 - 2012: Điều 6.2.4.2, trang 50 (equation 6-28)
                // The concrete strain ec is fixed at 0.0035 rather than taken from input.
                ec = 0.0035;
                // The creep-reduced modulus divides Ec by 1 + φ. For example, Ec = 30000 with φ =
                // 2 gives Ece = 10000 MPa.
                Ece = Ec / (1 + FactorCreepConcrete);           //  phi_f = 0.3 * M0 / M_sus   (có trong TR55)
                // Es·(1 + φ)/Ec equals Es/Ece. With the numbers above, 200000·3/30000 = 20.
                AlphaSteel = Es * (1 + FactorCreepConcrete) / Ec;//  AlphaSteel = Es / Ece  & phi_f = 0.3 * M0 / M_sus   (có trong TR55)
                // This uses Efd, so Step1 must have run before Step2.
                AlphaFRP = Efd * (1 + FactorCreepConcrete) / Ec;//  AlphaFRP = Efd / Ece  & phi_f = 0.3 * M0 / M_sus    (có trong TR55)

                if (ContentCalculation == true)
                {
                    PresentCalculation.AppendFormat("\nSTEP 2: PRELIMINARY CALCULATIONS:" + "\b" + "b\n");

                    PresentCalculation.AppendFormat("\tConcrete material:\n");
                    PresentCalculation.AppendFormat("\t+ The material safety factor of concrete:\n");
                    PresentCalculation.AppendFormat("\t\tγ_c\t= {0} \n", FactorPartialConcrete.ToString("f2"));
                    PresentCalculation.AppendFormat("\t+ The design compression stress in the concrete:\n");
                    PresentCalculation.AppendFormat("\t\tf_cd\t= f_ck / γ_c\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / {1}\n", fck.ToString("f0"), FactorPartialConcrete.ToString());
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Mpa)\n", fcd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t+ The maximum usable compression strain in the concrete:\n");
                    PresentCalculation.AppendFormat("\t\tε_cd\t= {0} \n", ece.ToString("f4"));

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
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Mpa)\n", Ece.ToString("f2"));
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
            #endregion

            #region Step 3: KIỂM TRA TIẾT DIỆN BỊ NỨT DO TẢI TRỌNG BAN ĐẦU
            /// <summary>
            /// Step3: Checking on beam cracking due to original loading
            /// </summary>
            /// <param name="ContentCalculation"></param>
            private bool Step3(bool ContentCalculation = false)
            {
                //  The distance to the centre of gravity from the beam’s upper side (so-called y_0)
                double temp_xo = (b * h * h / 2 + (AlphaSteel - 1) * Ast * dst + (AlphaSteel - 1) * Asc * dsc) /
                                (b * h + (AlphaSteel - 1) * Ast + (AlphaSteel - 1) * Asc);

                //  Moment of interia in stage I (I_1) relative to uncracked area: 
                double afterI1 = (b * Math.Pow(h, 3) / 12) + (b * h * Math.Pow((temp_xo - h / 2), 2)) +
                                 ((AlphaSteel - 1) * Ast * Math.Pow((dst - temp_xo), 2)) +
                                 ((AlphaSteel - 1) * Asc * Math.Pow((dsc - temp_xo), 2));

                //  Stress in the beam’s underside (σ_cu):
                double sigmaCU = (Mo * Math.Pow(10, 6)) / afterI1 * (h - temp_xo);

                // The section is treated as uncracked, with both steel layers transformed by (αs −
                // 1). Example: b=300, h=500, αs=20, Ast=1000, dst=450, Asc=0. Then y0 = (37.5e6 +
                // 8.55e6)/169000 ≈ 272.5 mm and I1 ≈ 3.125e9 + 0.076e9 + 0.599e9 ≈ 3.80e9 mm⁴.
                // With Mo = 50 kNm, σcu ≈ 50e6/3.80e9·227.5 ≈ 2.99 N/mm².
                if (ContentCalculation == true)
                {
                    PresentCalculation.AppendFormat("\nSTEP 3: CHECKING ON BEAM CRACKING DUE TO ORIGINAL LOADING:" + "\b" + "b\n");

                    PresentCalculation.AppendFormat("\tThe distance to the centre of gravity from the beams upper side, y_o, can be calculated according to:\n");
                    PresentCalculation.AppendFormat("\t\ty_0\t= [b x h x h/2 + (α_s - 1) x A_st x d_st + (α_s - 1) x A_sc x d_sc] / [b x h + (α_s - 1) x A_st + (α_s - 1) x A_sc]\n");
                    PresentCalculation.AppendFormat("\t\t   \t= [{0} x {1} x {1}/2 + ({2} - 1) x {3} x {4} + ({2} - 1) x {5} x {6}] / [{0} x {1} + ({2} - 1) x {3} + ({2} - 1) x {5}]\n",
                        b, h, AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t   \t= {0} (mm) = {1} (cm)\n", temp_xo.ToString("f2"), (temp_xo / 10.0).ToString("f2"));

                    PresentCalculation.AppendFormat("\tMoment of interia in stage I, I_1, can then be calculated:\n");
                    PresentCalculation.AppendFormat("\t\tI_1\t= I_c + (α_s - 1) x I_s \n");
                    PresentCalculation.AppendFormat("\t\t   \t= (b x h^3) / 12 + b x h x (y_0 - h/2)^2 + (α_s - 1) x A_st x (d_st - y_0)^2 + (α_s - 1) x A_sc x (d_sc - y_0)^2\n");
                    PresentCalculation.AppendFormat("\t\t   \t= ({0} x {1}^3) / 12 + {0} x {1} x ({2} - {1}/2)^2 + ({3} - 1) x {4} x ({5} - {2})^2 + ({3} - 1) x {6} x ({7} - {2})^2\n",
                        b, h, temp_xo.ToString("f0"), AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t   \t= {0} (mm^4) = {1} (cm^4)\n", afterI1.ToString("E2"), (afterI1 / Math.Pow(10, 4)).ToString("f0"));

                    PresentCalculation.AppendFormat("\tThe maximum stress in the beam’s underside can respectively be calculated: M_o (original service load)\n");
                    PresentCalculation.AppendFormat("\t\tσ_cu\t= M_o / I_1 x (h - y_o)\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} * 10^6 / {1} x ({2} - {3})\n", Mo.ToString("f2"), afterI1.ToString("f0"), h.ToString("f0"), temp_xo.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (N/mm^2)\n", sigmaCU.ToString("f2"));

                    // The comparison symbol has three cases: "<", "=" or ">" between σcu and fctm.
                    PresentCalculation.AppendFormat("\tBecause σ_cu = {0} (Mpa) {2} f_ctm = {1} (Mpa), ", sigmaCU.ToString("f2"), fctm.ToString("f2"), sigmaCU < fctm ? "<" : (sigmaCU == fctm ? "=" : ">"));
                    PresentCalculation.AppendFormat("so {0}" + "\b" + "g\n", sigmaCU <= fctm ? "the concrete cannot assumed being cracked" : "the concrete can assumed being cracked");
                }

                if (sigmaCU < fctm)
                {
                    I = afterI1;
                    xo = temp_xo;
                    return true;
                }
                else return false;
            }
            #endregion
        }
        #endregion
    }
}

/*
 * Runs the stiffness and strain steps for a doubly reinforced T-beam that is to be strengthened
 * with bonded FRP, storing each result in shared fields of the case object. Step2 derives design
 * strengths, a creep-reduced concrete modulus and modular ratios. Step3 and Step4 then fill `xo`
 * and `I` from either the uncracked or the cracked transformed section. Step5 reads `Ece`, `xo`
 * and `I` to get the strain already present when the FRP is installed, Step6 gives the laminate
 * area, and Step7 caps the FRP design strain. Every step takes a flag that, when set, also appends
 * a worked report to `PresentCalculation`.
 */
using System;

namespace FRB_BeamBending.Solutions
{
    public partial class SolutionFIB : BaseSolution
    {

        #region Case II: Doubly reinforced T-shaped beams
        private partial class CaseDoublyReinforcedBeamT : BaseCaseCalculationFIB14
        {
            /// <summary>
            /// Fills the material fields that later steps read: `AlphaSteel` feeds Step3 and Step4,
            /// `Ece` feeds Step5 and `fcd` feeds Step7, so this must run before them. Both modular
            /// ratios equal E / Ece, written with the creep factor moved up. For example, Ec =
            /// 30000, φ = 2 and Es = 200000 give Ece = 10000 and `AlphaSteel` = 20.
            /// </summary>
            private void Step2(bool ContentCalculation = false)
            {
                // The material safety factor of concrete: γ_c
                // Design compression stress in the concrete: f_cd
                fcd = fck / FactorPartialConcrete;
                // The material safety factor of steel: γ_s
                // Design stress in the steel: f_sd
                fsd = fyk / FactorPartialSteel;
                // The maximum usable compression strain in the concrete: ε_c
                ec = 0.0035;
                // The effect of creep in concrete on the modules of elasticity, E
                Ece = Ec / (1 + FactorCreepConcrete);
                // Ratio of steel
                AlphaSteel = Es * (1 + FactorCreepConcrete) / Ec;
                // Ratio of FRP
                AlphaFRP = Efd * (1 + FactorCreepConcrete) / Ec;
                // The flag only controls whether the report is written; the fields above are
                // assigned in either case, so calling with false still prepares the later steps.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 2: PRELIMINARY CALCULATIONS:\bb\n");
                    #region Concrete
                    PresentCalculation.AppendFormat("\tConcrete material:\n");
                    PresentCalculation.AppendFormat("\t+ The material safety factor of concrete:\n");
                    PresentCalculation.AppendFormat("\t\tγ_c\t= {0} \n", FactorPartialConcrete.ToString("f2"));

                    PresentCalculation.AppendFormat("\t+ The design compression stress in the concrete:\n");
                    PresentCalculation.AppendFormat("\t\tf_cd\t= f_ck / γ_c\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / {1}\n", fck.ToString("f0"), FactorPartialConcrete.ToString());
                    // The "f0" format only rounds the printed value, so 20 / 1.5 shows as 13 while
                    // `fcd` keeps 13.33 for later steps.
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Mpa)\n", fcd.ToString("f0"));

                    PresentCalculation.AppendFormat("\t+ The maximum usable compression strain in the concrete:\n");
                    PresentCalculation.AppendFormat("\t\tε_c\t= {0} \n", ec.ToString("f4"));
                    #endregion

                    #region Steel
                    PresentCalculation.AppendFormat("\tSteel material:\n");
                    PresentCalculation.AppendFormat("\t+ The material safety factor of steel:\n");
                    PresentCalculation.AppendFormat("\t\tγ_s\t= {0} \n", FactorPartialSteel.ToString("f2"));

                    PresentCalculation.AppendFormat("\t+ The design compression stress in the concrete:\n");
                    PresentCalculation.AppendFormat("\t\tf_sd\t= f_yk / γ_s\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / {1}\n", fyk.ToString("f0"), FactorPartialSteel.ToString());
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Mpa)\n", fsd.ToString("f0"));
                    #endregion

                    PresentCalculation.AppendFormat("\tThe effect of creep in concrete as a result of long-term loading ");
                    PresentCalculation.AppendFormat("can be taken into consideration through a reduced modules of elasticity:\n");
                    PresentCalculation.AppendFormat("\t\tE_ce\t= E_c / ( 1 + φ_ef )\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / ( 1 + {1} )\n", Ec.ToString("f0"), FactorCreepConcrete.ToString());
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Mpa)\n", Ece.ToString("f0"));

                    PresentCalculation.AppendFormat("\t\tα_s \t= E_s / E_ce\n");
                    PresentCalculation.AppendFormat("\t\t    \t= E_s x ( 1 + φ_ef ) / E_c\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x ( 1 + {1} ) / {2}\n", Es.ToString("f0"), FactorCreepConcrete.ToString(), Ec.ToString("f0"));
                    // The printed ratio is rounded to a whole number, but Step3 and Step4 use the
                    // unrounded `AlphaSteel`.
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", AlphaSteel.ToString("f0"));

                    PresentCalculation.AppendFormat("\t\tα_f \t= E_f / E_ce\n");
                    PresentCalculation.AppendFormat("\t\t    \t= E_f x ( 1 + φ_ef ) / E_c\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x ( 1 + {1} ) / {2}\n", Efd.ToString("f0"), FactorCreepConcrete.ToString(), Ec.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", AlphaFRP.ToString("f0"));
                }
            }


            /// <summary>
            /// Treats the section as uncracked and computes its transformed centroid `yo` and
            /// second moment `I1`, then compares the bottom-fibre tensile stress under `Mo` with
            /// `fctm`. It returns true and sets `I` and `xo` only when that stress is below `fctm`.
            /// When it returns false, both fields keep whatever they held before, so Step4 has to
            /// supply them before Step5 reads them.
            /// </summary>
            private bool Step3(bool ContentCalculation = false)
            {
                // First moment of area about the top face: the flange area acts at hf/2, the web
                // at hf + hw/2, and each bar group adds (α_s − 1)·A_s at its depth. For example,
                // bf = 600, hf = 100, b = 200 and hw = 400 with no steel give 3,000,000 +
                // 24,000,000 = 27,000,000 mm³.
                double A = bf * hf * hf / 2 + b * hw * (hf + hw / 2) + (AlphaSteel - 1) * Ast * dst + (AlphaSteel - 1) * Asc * dsc;
                // Total transformed area. The steel counts as (α_s − 1)·A_s because the concrete
                // it displaces is already included in the gross rectangles. In the example this is
                // 60,000 + 80,000 = 140,000 mm².
                double B = bf * hf + b * hw + (AlphaSteel - 1) * Ast + (AlphaSteel - 1) * Asc;
                // Centroid depth from the top face; the example gives 27,000,000 / 140,000 ≈
                // 192.86 mm. B is zero only if every area is zero, which would make `yo`
                // non-finite.
                double yo = A / B;
                // Concrete inertia about the centroid: each rectangle's own bh³/12 plus its area
                // times the squared distance from its centre to `yo`.
                double Ic = bf * Math.Pow(hf, 3) / 12 + bf * hf * Math.Pow(yo - hf / 2, 2) + b * Math.Pow(hw, 3) / 12 + b * hw * Math.Pow(yo - hf - hw / 2, 2);
                // Steel terms use the same (α_s − 1) factor as the area sum, with the bar areas
                // treated as points at `dst` and `dsc`.
                double Is = (AlphaSteel - 1) * Ast * Math.Pow(dst - yo, 2) + (AlphaSteel - 1) * Asc * Math.Pow(dsc - yo, 2);
                double I1 = Ic + Is;
                // The maximum stress in the beam’s underside can respectively be calculated: M_o (original service load)
                double sigmacu = Mo * Math.Pow(10, 6) / I1 * (h - yo);


                // Nothing here changes a field; the block only writes the worked report from the
                // locals computed above.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 3: CHECKING ON BEAM CRACKING DUE TO ORIGINAL LOADING:\bb\n");
                    #region Calculate yo
                    PresentCalculation.AppendFormat("\tThe distance to the centre of gravity from the beams upper side, y_o, can be calculated according to:\n");
                    PresentCalculation.AppendFormat("\t\ty_o\t= [b_f x h_f x h_f/2 + b_w x h_w x (h_f + h_w/2) + (α_s - 1) x A_st x d_st + (α_s - 1) x A_sc x d_sc]\n");
                    PresentCalculation.AppendFormat("\t\t   \t/ [b_f x h_f + b_w x h_w + (α_s - 1) x A_st + (α_s - 1) x A_sc]\n");
                    PresentCalculation.AppendFormat("\t\t   \t= ({0} x {1} x {1}/2 + {2} x {3} x ({1} + {3}/2) + ({4} - 1) x {5} x {6} + ({4} - 1) x {7} x {8})\n",
                        bf, hf, b, hw, AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t   \t/ [{0} x {1} + {2} x {3} + ({4} - 1) x {5} + ({4} - 1) x {7}]\n",
                        bf, hf, b, hw, AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"));
                    // Dividing by 10 converts the centroid depth from mm to cm for the second
                    // printed figure.
                    PresentCalculation.AppendFormat("\t\t   \t= {0} (mm) = {1} (cm)\n", yo.ToString("f2"), (yo / 10).ToString("f2"));
                    #endregion

                    #region Calculate I1
                    PresentCalculation.AppendFormat("\tMoment of interia in stage I, I_1, can then be calculated:\n");
                    PresentCalculation.AppendFormat("\t\tI_1\t= I_c + (α_s - 1) x I_s \n");
                    PresentCalculation.AppendFormat("\t\t   \t= (b_f x h_f^3) / 12 + b_f x h_f x (y_o - h_f/2)^2 + (b_w x h_w^3) / 12 + b_w x h_w x (y_o - h_f - h_w/2)^2\n");
                    PresentCalculation.AppendFormat("\t\t   \t+ (α_s - 1) x A_st x (d_st - y_o)^2 + (α_s - 1) x A_sc x (d_sc - y_o)^2\n");
                    PresentCalculation.AppendFormat("\t\t   \t= ({0} x {1}^3) / 12 + {0} x {1} x ({2} - {1}/2)^2 + ({3} x {4}^3) / 12 + {3} x {4} x ({2} - {1} - {4}/2)^2\n",
                        bf, hf, yo.ToString("f0"), b, hw, AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t   \t+ ({5} - 1) x {6} x ({7} - {2})^2 + ({5} - 1) x {8} x ({9} - {2})^2\n",
                        bf, hf, yo.ToString("f0"), b, hw, AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"));
                    // mm⁴ to cm⁴ is a factor of 10⁴. The mm⁴ figure is printed in scientific
                    // notation because it usually runs to many digits.
                    PresentCalculation.AppendFormat("\t\t   \t= {0} (mm^4) = {1} (cm^4)\n", I1.ToString("E2"), (I1 / Math.Pow(10, 4)).ToString("f0"));
                    #endregion

                    #region Calculate σ_cu
                    PresentCalculation.AppendFormat("\tThe maximum stress in the beam’s underside can respectively be calculated: M_o (original service load)\n");
                    PresentCalculation.AppendFormat("\t\tσ_cu\t= M_o / I_1 x (h - y_o)\n");
                    // The factor of 10⁶ scales `Mo` before it is divided by `I1` in mm⁴, so the
                    // stress comes out in the N/mm² shown next.
                    PresentCalculation.AppendFormat("\t\t    \t= {0} * 10^6 / {1} x ({2} - {3})\n", Mo.ToString("f2"), I1.ToString("f0"), h.ToString("f0"), yo.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (N/mm^2)\n", sigmacu.ToString("f2"));
                    #endregion

                    #region Conclusion
                    // Picks the printed comparison sign with a three-way test, so an exact tie
                    // shows "=".
                    PresentCalculation.AppendFormat("\tBecause σ_cu = {0} (Mpa) {2} f_ctm = {1} (Mpa), ", sigmacu.ToString("f2"), fctm.ToString("f2"), sigmacu < fctm ? "<" : (sigmacu == fctm ? "=" : ">"));
                    PresentCalculation.AppendFormat("so {0}\bg\n", (sigmacu <= fctm ? "the concrete cannot assumed being cracked" : "the concrete can assumed being cracked"));
                    #endregion
                }

                // The test is strict, so a stress equal to `fctm` takes the false branch and is
                // treated as cracked.
                if (sigmacu < fctm)
                {
                    // Carries the uncracked stiffness and neutral-axis depth forward for Step5.
                    I = I1;
                    xo = yo;
                    return true;
                }
                else
                    return false;
            }

            /// <summary>
            /// Computes the cracked-section neutral axis `xo` and second moment `I`, ignoring
            /// concrete in tension. It first assumes the compression zone lies within the flange,
            /// then re-solves with the web included if the root exceeds `hf`. Both branches
            /// overwrite `xo` and `I`, replacing anything Step3 stored.
            /// </summary>
            private void Step4(bool ContentCalculation = false)
            {
                #region  Điểm chạm trục trung hòa trên cánh
                // These are the coefficients of b_f·x² + B·x + C = 0. That equation is the
                // static-moment balance printed in the report, multiplied through by 2.
                double A = bf;
                double B = 2 * (AlphaSteel * Ast + (AlphaSteel - 1) * Asc);
                // With positive areas and depths, C is negative. So B² − 4AC exceeds B², the
                // square root is real, and the "+" root is the positive one.
                double C = -2 * (AlphaSteel * Ast * dst + (AlphaSteel - 1) * Asc * dsc);
                // Example: bf = 600, `AlphaSteel` = 20, Ast = 1000, Asc = 0 and dst = 450 give B =
                // 40,000 and C = −18,000,000. The root is then x = (−40,000 + 211,660) / 1,200 ≈
                // 143 mm.
                double x = (-B + Math.Sqrt(Math.Pow(B, 2) - 4 * A * C)) / (2 * A);
                #endregion

                 #region Tính trong bụng dầm
                // Starting these at zero lets the report branch below read them on either path.
                // The report repeats the `x <= hf` test, so only the values for the branch
                // actually taken are printed.
                double I2 = 0, A2 = 0, B2 = 0, C2 = 0, xMax = 0, I2Max = 0;
                #endregion

                #region Xét trục trung hòa nằm trên cánh
                // An x exactly equal to `hf` still counts as a flange-only compression zone.
                if (x <= hf)
                {
                    // A rectangle of width `bf` and depth x about its own edge gives bf·x³/3. The
                    // compression bars add (α_s − 1)·A_sc and the tension bars add the full
                    // α_s·A_st, because there is no concrete on the cracked side to subtract.
                    I2 = bf * Math.Pow(x, 3) / 3 + (AlphaSteel - 1) * Asc * Math.Pow(x - dsc, 2) + AlphaSteel * Ast * Math.Pow(dst - x, 2);
                    xo = x;
                    I = I2;
                }
                #endregion

                else
                {
                    // When x exceeds `hf` (in the example above, 143 > 100), the web width `b`
                    // becomes the quadratic's leading coefficient. The flange overhang is carried
                    // in B2 and C2.
                    A2 = b;

                    // With the example values and b = 200, B2 = 2·(60,000 − 20,000 + 20,000) =
                    // 120,000.
                    B2 = 2 * (bf * hf - b * hf + AlphaSteel * Ast + (AlphaSteel - 1) * Asc);
                    // In the same example, C2 = −(6,000,000 − 2,000,000 + 18,000,000) =
                    // −22,000,000.
                    C2 = -(bf * hf * hf - b * hf * hf + 2 * AlphaSteel * Ast * dst + 2 * (AlphaSteel - 1) * Asc * dsc);

                    // This solves to xMax = (−120,000 + 178,885) / 400 ≈ 147.2 mm. The name
                    // notwithstanding, it is the web-case neutral-axis depth.
                    xMax = (-B2 + Math.Sqrt(B2 * B2 - 4 * A2 * C2)) / (2 * A2);
                    // The full flange block uses its own inertia plus the parallel-axis term about
                    // xMax. The web part below the flange adds b·(xMax − hf)³/3, and the steel
                    // terms match the flange case.
                    I2Max = bf * Math.Pow(hf, 3) / 12 + bf * hf * Math.Pow(xMax - hf / 2, 2) + b * Math.Pow(xMax - hf, 3) / 3 + (AlphaSteel - 1) * Asc * Math.Pow(xMax - dsc, 2) + AlphaSteel * Ast * Math.Pow(dst - xMax, 2);

                    xo = xMax;
                    I = I2Max;
                }

                // The report re-derives nothing; it formats the coefficients and roots already
                // computed above.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 4: CALCULATE THE DISTANCE TO THE NEUTRAL AXIS AND MOMENT OF INERTIA IN PHASE II:\bb\n");
                    PresentCalculation.AppendFormat("\tIn this case, the axis of the centre of gravity is determined from an equation for the static moment around the neutral plane.\n");
                    PresentCalculation.AppendFormat("\tWith the assumption that the neutral axis is in the flange the level arm x can then be calculated:\n");
                    PresentCalculation.AppendFormat("\t  \t1/2 x b_f x x_o^2 + (α_s - 1) x A_sc x (x_o - d_sc) = α_s x A_st x (d_st - x_o)\n");
                    PresentCalculation.AppendFormat("\t⇒\t1/2 x b_f x x_o^2 + (α_s - 1) x A_sc x x_o - (α_s - 1) x A_sc x d_sc = α_s x A_st x d_st - α_s x A_st x x_o\n");
                    PresentCalculation.AppendFormat("\t⇒\tb_f x x_o^2 + 2 x [(α_s - 1) x A_sc + α_s x A_st] x x_o - 2 x [(α_s - 1) x A_sc x d_sc + α_s x A_st x d_st] = 0\n");

                    PresentCalculation.AppendFormat("\t  \tWith:\tA\t= b_f\n");
                    PresentCalculation.AppendFormat("\t  \t     \t \t= {0}\n", A);

                    PresentCalculation.AppendFormat("\t  \t     \tB\t= 2 x [(α_s - 1) x A_sc + α_s x A_st]\n");
                    PresentCalculation.AppendFormat("\t  \t     \t \t= 2 x [({0} - 1) x {1} + {0} x {2}]\n", AlphaSteel.ToString("f0"), Asc.ToString("f0"), Ast.ToString("f0"));
                    PresentCalculation.AppendFormat("\t  \t     \t \t= {0}\n", B.ToString("f0"));

                    PresentCalculation.AppendFormat("\t  \t     \tC\t= -2 x [(α_s - 1) x A_sc x d_sc + α_s x A_st x d_st]\n");
                    PresentCalculation.AppendFormat("\t  \t     \t \t= -2 x [({0} - 1) x {1} x {2} + {0} x {3} x {4}]\n", AlphaSteel.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t  \t     \t \t= {0}\n", C.ToString("f0"));

                    PresentCalculation.AppendFormat("\t\t⇒     \tx_o\t= [-B + sqrt(B^2 - 4 x A x C)] / (2 x A)\n");
                    PresentCalculation.AppendFormat("\t\t       \t   \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n", A.ToString("f0"), B.ToString("f0"), C.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t       \t   \t= {0} (mm)\n", x.ToString("f2"));
                    #region 1
                    if (x <= hf)
                    {
                        PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was correct:\n");
                        // When x is below `hf`, the value and "<" are inserted. When x equals
                        // `hf`, only "=" is inserted, so the line reads x_o = h_f.
                        PresentCalculation.AppendFormat("\t\tx_o {1} h_f = {0} (mm)\n", hf, x < hf ? "= " + x.ToString("f2") + "(mm) <" : "=");
                        PresentCalculation.AppendFormat("\tThe moment of inertia in phase II can be calculated according to:\n");
                        PresentCalculation.AppendFormat("\t\tI_2\t= I_c + (α_s - 1) x I_sc + α_s x I_st\n");
                        PresentCalculation.AppendFormat("\t\t   \t= (b_f x x_o^3) / 3 + (α_s - 1) x A_sc x (x_o - d_sc)^2 + α_s x A_st x (d_st - x_o)^2\n");
                        PresentCalculation.AppendFormat("\t\t   \t= ({0} x {1}^3) / 3 + ({2} - 1) x {3} x ({1} - {4})^2 + {2} x {5} x ({6} - {1})^2\n", bf, x.ToString("f0"), AlphaSteel.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                        PresentCalculation.AppendFormat("\t\t   \t= {0} (mm^4) = {1} (cm^4)\n", I2.ToString("E2"), (I2 / Math.Pow(10, 4)).ToString("f0"));
                    }
                    #endregion
                    #region 2
                    else
                    {
                        PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was not correct:\n");
                        PresentCalculation.AppendFormat("\t\tx_o = {1} (mm) > h_f = {0} (mm)\n", hf, x.ToString("f2"));
                        PresentCalculation.AppendFormat("\tThe flange the level arm x can be calculated:\n");
                        PresentCalculation.AppendFormat("\t  \tb_f x h_f x (x_o - h_f/2) + 1/2 x b_w x (x_o - h_f)^2 + (α_s - 1) x A_sc x (x_o - d_sc) = α_s x A_st x (d_st - x_o)\n");
                        PresentCalculation.AppendFormat("\t⇒\tb_f x h_f x x_o - b_f x h_f x h_f/2 + 1/2 x b_w x x_o^2 - 1/2 x b_w x 2 x x_o x h_f + 1/2 x b_w x h_f^2\n");
                        PresentCalculation.AppendFormat("\t  \t+ (α_s - 1) x A_sc x x_o - (α_s - 1) x A_sc x d_sc = α_s x A_st x d_st - α_s x A_st x_o\n");
                        PresentCalculation.AppendFormat("\t⇒\tb_w x x_o^2 + 2 x [b_f x h_f – b_w x h_f + (α_s - 1) x A_sc + α_s x A_st] x x_o\n");
                        PresentCalculation.AppendFormat("\t  \t- [b_f x h_f^2 - b_w x h_f^2 + 2 x (α_s - 1) x A_sc x d_sc + 2 x α_s x A_st x d_st] = 0\n");
                        PresentCalculation.AppendFormat("\tWith:\n");
                        PresentCalculation.AppendFormat("\t\tA\t= b_w\n");
                        PresentCalculation.AppendFormat("\t\t \t= {0}\n", A2);
                        PresentCalculation.AppendFormat("\t\tB\t= 2 x [b_f x h_f – b_w x h_f + (α_s - 1) x A_sc + α_s x A_st]\n");
                        PresentCalculation.AppendFormat("\t\t \t= 2 x [{0} x {1} – {2} x {1} + ({3} - 1) x {4} + {3} x {5}]\n", bf, hf, b, AlphaSteel.ToString("f0"), Asc.ToString("f0"), Ast.ToString("f0"));
                        PresentCalculation.AppendFormat("\t\t \t= {0}\n", B2.ToString("f0"));
                        PresentCalculation.AppendFormat("\t\tC\t= -[b_f x h_f^2 - b_w x h_f^2 + 2 x (α_s - 1) x A_sc x d_sc + 2 x α_s x A_st x d_st]\n");
                        PresentCalculation.AppendFormat("\t\t \t= -[{0} x {1}^2 - {2} x {1}^2 + 2 x ({3} - 1) x {4} x {5} + 2 x {3} x {6} x {7}]\n", bf, hf, b, AlphaSteel.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                        PresentCalculation.AppendFormat("\t\t \t= {0}\n", C2.ToString("f0"));
                        PresentCalculation.AppendFormat("\t⇒ \tx_o\t= [- B + sqrt(B^2 - 4 x A x C)] / (2 x A)\n");
                        PresentCalculation.AppendFormat("\t   \t   \t= [- {1} + sqrt({1}^2 - 4 x {0} x {2}] / (2 x {0})\n", A2.ToString("f0"), B2.ToString("f0"), C2.ToString("f0"));
                        PresentCalculation.AppendFormat("\t   \t   \t= {0} (mm)\n", xMax.ToString("f2"));
                        PresentCalculation.AppendFormat("\tThe moment of inertia in phase II can be calculated according to:\n");
                        PresentCalculation.AppendFormat("\t\tI_2\t= I_c + α_s x I_s\n");
                        PresentCalculation.AppendFormat("\t\t   \t= (b_f x h_f^3) / 12 + b_f x h_f x (x_o - h_f/2)^2 + [b_w x (x_o - h_f)^3] / 3 + (α_s - 1) x A_sc x (x_o - d_sc)^2 + α_s x A_st x (d_st - x_o)^2\n");
                        PresentCalculation.AppendFormat("\t\t   \t= ({0} x {1}^3) / 12 + {0} x {1} x ({2} - {1}/2)^2 + [{3} x ({2} - {1})^3] / 3 + ({4} - 1) x {5} x ({2} - {6})^2 + {4} x {7} x ({8} - {2})^2\n", bf, hf, xMax.ToString("f0"), b, AlphaSteel.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                        PresentCalculation.AppendFormat("\t\t   \t= {0} (mm^4) = {1} (cm^4)\n", I2Max.ToString("E2"), (I2Max / Math.Pow(10, 4)).ToString("f0"));
                    }
                    #endregion

                }
            }

            /// <summary>
            /// Computes `eo`, the strain at the bottom fibre from the dead-load moment `Mdl` acting
            /// on the section when the FRP is installed. It needs `Ece` from Step2, and `xo` and
            /// `I` from Step3 or Step4.
            /// </summary>
            private void Step5(bool ContentCalculation = false)
            {
                // Top-fibre strain is M·x/(E·I), scaled by (h − x)/x to the bottom fibre. The x
                // cancels, but `xo` = 0 would give NaN. Example: Mdl = 50, xo = 150, h = 500, Ece
                // = 10000 and I = 1e9 give 50e6·350 / 1e13 = 0.00175.
                eo = Mdl * Math.Pow(10, 6) * xo / (Ece * I) * (h - xo) / xo;

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 5: INITIAL STRAINS AT EXTREME FIBRES:\bb\n");
                    PresentCalculation.AppendFormat("\tThe existing state of strain is calculated assuming the only loads acting on the beam at the time of the FRP installation are M_DL\n");
                    PresentCalculation.AppendFormat("\t\tε_o\t= ε_co x (h - x) / x\n");
                    PresentCalculation.AppendFormat("\t\t   \t= (M_DL x x) / (E_ce x I) x [(h - x) / x]\n");
                    PresentCalculation.AppendFormat("\t\t   \t= ({0} x 10^6 x {1}) / ({2} x {3}) x [({4} - {1}) / {1}]\n", Mdl.ToString("f2"), xo.ToString("f0"), Ece.ToString("f0"), I.ToString("E2"), h);
                    PresentCalculation.AppendFormat("\t\t   \t= {0}\n", eo.ToString("f4"));
                }

            }

            /// <summary>
            /// The thickness comes in as an argument rather than a field, so each call recomputes
            /// `Af` for the thickness supplied. Nothing else is changed.
            /// </summary>
            private void Step6(double tf, bool ContentCalculation = false)
            {
                // For example, wf = 100 and tf = 1.2 give Af = 120 mm².
                Af = wf * tf;
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 6: PROPERTIES OF THE EXTERNALLY BONDED FRP REINFORCEMENT:\bb\n");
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
            /// Sets `efe`, the design FRP strain. It takes the debonding strain `efd`, caps it at
            /// 0.008, and then caps it again at 0.9·`efu`. It uses `fcd` from Step2 and the same
            /// thickness argument as Step6.
            /// </summary>
            private void Step7(double tf, bool ContentCalculation = false)
            {
                // The design strain of the frp accounting for debonding
                efd = 0.41 * Math.Sqrt(fcd / (1 * Efd * tf));
                // The design tensile strain of the frp
                double TemValue = 0;
                // Example: fcd = 20, Efd = 165000 and tf = 1.2 give efd = 0.41·sqrt(20 / 198,000)
                // ≈ 0.00412. The cap at 0.008 leaves it unchanged.
                TemValue = Math.Min(efd, 0.008);
                // With efu = 0.017, the second cap is 0.0153, so `efe` stays 0.00412. A smaller
                // `efu` would make rupture the governing limit.
                efe = Math.Min(TemValue, 0.9 * efu);
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 7: DETERMINE THE DESIGN STRAIN OF THE FRP SYSTEM:\bb\n");
                    PresentCalculation.AppendFormat("\tThe design strain of FRP accounting for debonding failure mode ε_fd is calculated using (Eq.10-2 from 440.2R-08)\n");
                    PresentCalculation.AppendFormat("\t\tε_fd  \t= 0.41 x sqrt[f_c / (n x t_f x E_f)]\n");
                    PresentCalculation.AppendFormat("\t\t      \t= 0.41 x sqrt[{0} / (1 x {1} x {2})]\n", fcd.ToString("f2"), tf, Efd.ToString("f0"));
                    // Picks the printed comparison sign against 0.008 with a three-way test on the
                    // uncapped `efd`.
                    PresentCalculation.AppendFormat("\t\t      \t= {0} {1} 0.008\n", efd.ToString("f4"), efd < 0.008 ? "<" : efd == 0.008 ? "=" : ">");
                    // Prints the value after the 0.008 cap under the same symbol, before the `efu`
                    // cap is applied.
                    PresentCalculation.AppendFormat("\t⇒\tε_fd\t= {0}\n", TemValue.ToString("f4"));
                    PresentCalculation.AppendFormat("\tBecause, ε_fd = {0} {2} ε_fu = {1}\n", efd.ToString("f4"), efu.ToString("f4"), TemValue < efu ? "<" : (efd == efu ? "=" : ">"));
                    PresentCalculation.AppendFormat("\tSo, ε_f = {0} {1}\n", efe.ToString("f4"), TemValue <= efu ? "debonding controls the design of the FRP systems\bg" : "the rupture strain controls the design of the FRP systems\bg");
                }

            }


        }
        #endregion

    }
}

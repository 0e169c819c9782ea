/*
 * Runs steps 4 to 8 of a flexural check for a cracked, doubly reinforced T-beam strengthened with
 * an externally bonded FRP laminate, and can also write each step into a readable calculation
 * report. Step4 finds the cracked neutral-axis depth and moment of inertia. Step5 turns them into
 * the initial strain left by the sustained moment before the FRP is installed. Step6 and Step7
 * give the FRP area and its design strain for a given thickness. Step8 combines these shared
 * fields (xo, I, eo, Af, efe) into a balanced FRP ratio and reports whether the section is
 * under-reinforced, so the steps must be called in order.
 */
using System;
using System.Linq;

namespace FRB_BeamBending.Solutions
{
    public partial class SolutionACI440: BaseSolution
    {
        /// <summary>
        /// 8.2.1. Case 1 : Pre-cracked section in Tension, doubly reinforced beam, T-beam
        /// <para>Loading condition: Sustained loads, prior to installation of FRP materials, M_DLe</para>
        /// </summary>
        private partial class CaseDoublyReinforcedBeamT: BaseCaseCalculationACI440
        {
            /// <summary>
            /// Solves for the cracked transformed-section neutral-axis depth and its moment of
            /// inertia, and stores them in the fields xo and I. It first assumes the axis lies in
            /// the flange, taking the steel as transformed areas: α_s·Ast for tension steel and
            /// (α_s − 1)·Asc for compression steel, the minus one removing the concrete the bar
            /// displaces. If that root is deeper than hf, it re-solves with the web width below the
            /// flange.
            /// </summary>
            private void Step4(Boolean ContentCalculation = false)
            {
                // Coefficients of bf·x² + 2(α_s·Ast + (α_s−1)·Asc)·x − 2(α_s·Ast·dst +
                // (α_s−1)·Asc·dsc) = 0. This is the static-moment balance about the axis
                // multiplied by two.
                double _a = bf;
                double _b = 2 * (AlphaSteel * Ast + (AlphaSteel - 1) * Asc);
                double _c = -2 * (AlphaSteel * Ast * dst + (AlphaSteel - 1) * Asc * dsc);
                // Only the positive root is taken. For example, bf = 1000, α_s = 8, Ast = 1000,
                // Asc = 0 and dst = 500 give B = 16000 and C = −8,000,000, so x_o = (−16000 +
                // √3.2256e10)/2000 ≈ 81.8. With hf = 100 that stays in the flange.
                double _xo = (-_b + Math.Sqrt(Math.Pow(_b, 2) - 4 * _a * _c)) / (2 * _a);
                double _I2 = 0;
                
                //08. Calculate moment of inertia
                double _a1 = 0, _b1 = 0, _c1 = 0, _xo_1 = 0, _I2_1 = 0;
                // At x_o exactly equal to hf the flange formula is still used, because the flange
                // and web expressions agree there.
                if (_xo <= hf)
                {
                    // Compressed concrete is a rectangle of width bf about its top edge, plus the
                    // parallel-axis terms of both transformed steel areas.
                    _I2 = bf * Math.Pow(_xo, 3) / 3 
                        + (AlphaSteel - 1) * Asc * Math.Pow(_xo - dsc, 2)
                        + AlphaSteel * Ast * Math.Pow(dst - _xo, 2);

                    // The fields are written only here and in the other branch; Step5 reads both.
                    xo = _xo;
                    I = _I2;
                }
                else
                {
                    // Web-case quadratic: the overhang (bf − b)·hf is added as a constant area,
                    // and only width b continues below the flange, so the leading coefficient
                    // becomes b.
                    _a1 = b;
                    _b1 = 2 * (bf * hf - b * hf + AlphaSteel * Ast + (AlphaSteel - 1) * Asc);
                    _c1 = -(bf * hf * hf - b * hf * hf + 2 * AlphaSteel * Ast * dst + 2 * (AlphaSteel - 1) * Asc * dsc);
                    _xo_1 = (-_b1 + Math.Sqrt(_b1 * _b1 - 4 * _a1 * _c1)) / (2 * _a1);
                    _I2_1 = bf * Math.Pow(hf, 3) / 12 + bf * hf * Math.Pow((_xo_1 - hf / 2), 2) + b * Math.Pow((_xo_1 - hf), 3) / 3
                        + (AlphaSteel - 1) * Asc * Math.Pow(_xo_1 - dsc, 2)
                        + AlphaSteel * Ast * Math.Pow(dst - _xo_1, 2);

                    xo = _xo_1;
                    I = _I2_1;
                }

                // The report branch reuses the locals already computed above, so turning it on
                // changes only the text appended, never xo or I.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 4: CALCULATE THE DISTANCE TO THE NEUTRAL AXIS AND MOMENT OF INERTIA IN PHASE II:" + SKey, "");
                    PresentCalculation.AppendFormat("\tIn this case, the axis of the centre of gravity is determined from an equation for the static moment around the neutral plane.\n", "");
                    PresentCalculation.AppendFormat("\tWith the assumption that the neutral axis is in the flange the level arm x can then be calculated:\n", "");
                    PresentCalculation.AppendFormat("\t  \t1/2 x b_f x x_o^2 + (α_s - 1) x A_sc x (x_o - d_sc) = α_s x A_st x (d_st - x_o)\n", "");
                    PresentCalculation.AppendFormat("\t⇒\t1/2 x b_f x x_o^2 + (α_s - 1) x A_sc x x_o - (α_s - 1) x A_sc x d_sc = α_s x A_st x d_st - α_s x A_st x x_o\n", "");
                    PresentCalculation.AppendFormat("\t⇒\tb_f x x_o^2 + 2 x [(α_s - 1) x A_sc + α_s x A_st] x x_o - 2 x [(α_s - 1) x A_sc x d_sc + α_s x A_st x d_st] = 0\n", "");
                    PresentCalculation.AppendFormat("\t  \tWith:\tA\t= b_f\n", "");
                    PresentCalculation.AppendFormat("\t  \t     \t \t= {0}\n", _a);
                    PresentCalculation.AppendFormat("\t  \t     \tB\t= 2 x [(α_s - 1) x A_sc + α_s x A_st]\n", "");
                    PresentCalculation.AppendFormat("\t  \t     \t \t= 2 x [({0} - 1) x {1} + {0} x {2}]\n", AlphaSteel.ToString("f0"), Asc.ToString("f0"), Ast.ToString("f0"));
                    PresentCalculation.AppendFormat("\t  \t     \t \t= {0}\n", _b.ToString("f0"));
                    PresentCalculation.AppendFormat("\t  \t     \tC\t= -2 x [(α_s - 1) x A_sc x d_sc + α_s x A_st x d_st]\n", "");
                    PresentCalculation.AppendFormat("\t  \t     \t \t= -2 x [({0} - 1) x {1} x {2} + {0} x {3} x {4}]\n", AlphaSteel.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t  \t     \t \t= {0}\n", _c.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t⇒     \tx_o\t= [-B + sqrt(B^2 - 4 x A x C)] / (2 x A)\n", "");
                    PresentCalculation.AppendFormat("\t\t       \t   \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n", _a.ToString("f0"), _b.ToString("f0"), _c.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t       \t   \t= {0} (mm)\n", _xo.ToString("f2"));

                    if (_xo <= hf)
                    {
                        PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was correct:\n", "");
                        // When x_o is below hf the line shows x_o's value followed by "<". When
                        // the two are equal it prints only "x_o = h_f = …".
                        PresentCalculation.AppendFormat("\t\tx_o {1} h_f = {0} (mm)\n", hf, (_xo < hf) ? "= " + _xo.ToString("f2") + "(mm) <" : "=");
                        PresentCalculation.AppendFormat("\tThe moment of inertia in phase II can be calculated according to:\n", "");
                        PresentCalculation.AppendFormat("\t\tI_2\t= I_c + (α_s - 1) x I_sc + α_s x I_st\n", "");
                        PresentCalculation.AppendFormat("\t\t   \t= (b_f x x_o^3) / 3 + (α_s - 1) x A_sc x (x_o - d_sc)^2 + α_s x A_st x (d_st - x_o)^2\n", "");
                        PresentCalculation.AppendFormat("\t\t   \t= ({0} x {1}^3) / 3 + ({2} - 1) x {3} x ({1} - {4})^2 + {2} x {5} x ({6} - {1})^2\n", bf, _xo.ToString("f0"), AlphaSteel.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                        PresentCalculation.AppendFormat("\t\t   \t= {0} (mm^4) = {1} (cm^4)\n", _I2.ToString("E2"), (_I2 / Math.Pow(10, 4)).ToString("f0"));
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was not correct:\n", "");
                        PresentCalculation.AppendFormat("\t\tx_o = {1} (mm) > h_f = {0} (mm)\n", hf, _xo.ToString("f2"));
                        PresentCalculation.AppendFormat("\tThe flange the level arm x can be calculated:\n", "");
                        PresentCalculation.AppendFormat("\t  \tb_f x h_f x (x_o - h_f/2) + 1/2 x b_w x (x_o - h_f)^2 + (α_s - 1) x A_sc x (x_o - d_sc) = α_s x A_st x (d_st - x_o)\n", "");
                        PresentCalculation.AppendFormat("\t⇒\tb_f x h_f x x_o - b_f x h_f x h_f/2 + 1/2 x b_w x x_o^2 - 1/2 x b_w x 2 x x_o x h_f + 1/2 x b_w x h_f^2\n", "");
                        PresentCalculation.AppendFormat("\t  \t+ (α_s - 1) x A_sc x x_o - (α_s - 1) x A_sc x d_sc = α_s x A_st x d_st - α_s x A_st x_o\n", "");
                        PresentCalculation.AppendFormat("\t⇒\tb_w x x_o^2 + 2 x [b_f x h_f – b_w x h_f + (α_s - 1) x A_sc + α_s x A_st] x x_o\n", "");
                        PresentCalculation.AppendFormat("\t  \t- [b_f x h_f^2 - b_w x h_f^2 + 2 x (α_s - 1) x A_sc x d_sc + 2 x α_s x A_st x d_st] = 0\n", "");
                        PresentCalculation.AppendFormat("\tWith:\n", "");
                        PresentCalculation.AppendFormat("\t\tA\t= b_w\n", "");
                        PresentCalculation.AppendFormat("\t\t \t= {0}\n", _a1);
                        PresentCalculation.AppendFormat("\t\tB\t= 2 x [b_f x h_f – b_w x h_f + (α_s - 1) x A_sc + α_s x A_st]\n", "");
                        PresentCalculation.AppendFormat("\t\t \t= 2 x [{0} x {1} – {2} x {1} + ({3} - 1) x {4} + {3} x {5}]\n", bf, hf, b, AlphaSteel.ToString("f0"), Asc.ToString("f0"), Ast.ToString("f0"));
                        PresentCalculation.AppendFormat("\t\t \t= {0}\n", _b1.ToString("f0"));
                        PresentCalculation.AppendFormat("\t\tC\t= -[b_f x h_f^2 - b_w x h_f^2 + 2 x (α_s - 1) x A_sc x d_sc + 2 x α_s x A_st x d_st]\n", "");
                        PresentCalculation.AppendFormat("\t\t \t= -[{0} x {1}^2 - {2} x {1}^2 + 2 x ({3} - 1) x {4} x {5} + 2 x {3} x {6} x {7}]\n", bf, hf, b, AlphaSteel.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                        PresentCalculation.AppendFormat("\t\t \t= {0}\n", _c1.ToString("f0"));
                        PresentCalculation.AppendFormat("\t⇒ \tx_o\t= [- B + sqrt(B^2 - 4 x A x C)] / (2 x A)\n", "");
                        PresentCalculation.AppendFormat("\t   \t   \t= [- {1} + sqrt({1}^2 - 4 x {0} x {2}] / (2 x {0})\n", _a1.ToString("f0"), _b1.ToString("f0"), _c1.ToString("f0"));
                        PresentCalculation.AppendFormat("\t   \t   \t= {0} (mm)\n", _xo_1.ToString("f2"));
                        PresentCalculation.AppendFormat("\tThe moment of inertia in phase II can be calculated according to:\n", "");
                        PresentCalculation.AppendFormat("\t\tI_2\t= I_c + α_s x I_s\n", "");
                        PresentCalculation.AppendFormat("\t\t   \t= (b_f x h_f^3) / 12 + b_f x h_f x (x_o - h_f/2)^2 + [b_w x (x_o - h_f)^3] / 3 + (α_s - 1) x A_sc x (x_o - d_sc)^2 + α_s x A_st x (d_st - x_o)^2\n", "");
                        PresentCalculation.AppendFormat("\t\t   \t= ({0} x {1}^3) / 12 + {0} x {1} x ({2} - {1}/2)^2 + [{3} x ({2} - {1})^3] / 3 + ({4} - 1) x {5} x ({2} - {6})^2 + {4} x {7} x ({8} - {2})^2\n", bf, hf, _xo_1.ToString("f0"), b, AlphaSteel.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                        PresentCalculation.AppendFormat("\t\t   \t= {0} (mm^4) = {1} (cm^4)\n", _I2_1.ToString("E2"), (_I2_1 / Math.Pow(10, 4)).ToString("f0"));
                    }
                        
                }
            }

            private void Step5(Boolean ContentCalculation = false)
            {
                // The xo in the first fraction cancels the xo in the second, so eo = Mdl·10⁶·(h −
                // xo)/(Ece·I). A zero xo would still give NaN. The 10⁶ factor scales Mdl against
                // I, which the report gives in mm⁴.
                eo = Mdl * Math.Pow(10, 6) * xo / (Ece * I) * (h - xo) / xo;

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 5: INITIAL STRAINS AT EXTREME FIBRES:" + SKey, "");
                    PresentCalculation.AppendFormat("\tThe existing state of strain is calculated assuming the only loads acting on the beam at the time of the FRP installation are M_DL\n", "");
                    PresentCalculation.AppendFormat("\t\tε_o\t= ε_co x (h - x) / x\n", "");
                    PresentCalculation.AppendFormat("\t\t   \t= (M_DL x x) / (E_ce x I) x [(h - x) / x]\n", "");
                    PresentCalculation.AppendFormat("\t\t   \t= ({0} x 10^6 x {1}) / ({2} x {3}) x [({4} - {1}) / {1}]\n", Mdl.ToString("f2"), xo.ToString("f0"), Ece.ToString("f0"), I.ToString("E2"), h);
                    PresentCalculation.AppendFormat("\t\t   \t= {0}\n", eo.ToString("f4"));
                }
            }

            /// <summary>
            /// Sets the FRP cross-sectional area for a laminate of width wf and the thickness
            /// passed in. Passing tf as an argument lets a caller rerun Steps 6 to 8 for different
            /// trial thicknesses.
            /// </summary>
            private void Step6(double tf, Boolean ContentCalculation = false)
            {
                // Af is read only by Step8 in this file, as the FRP reinforcement ratio
                // Af/(b·dst).
                Af = wf * tf;

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 6: PROPERTIES OF THE EXTERNALLY BONDED FRP REINFORCEMENT:" + SKey, "");
                    PresentCalculation.AppendFormat("\t- Width of FRP laminate:\n", "");
                    PresentCalculation.AppendFormat("\t\tw_f\t= {0} (mm)\n", wf.ToString("f0"));
                    PresentCalculation.AppendFormat("\t- Thickness of FRP laminate:\n", "");
                    PresentCalculation.AppendFormat("\t\tt_f\t= {0} (mm)\n", tf.ToString("f2"));
                    PresentCalculation.AppendFormat("\t- Area of FRP laminate:\n", "");
                    PresentCalculation.AppendFormat("\t\tA_f\t= w_f x t_f\n", "");
                    PresentCalculation.AppendFormat("\t\t   \t= {0} x {1}\n", wf.ToString("f0"), tf.ToString("f2"));
                    PresentCalculation.AppendFormat("\t\t   \t= {0}\n", Af.ToString("f0"));
                }
            }

            /// <summary>
            /// Derives the effective FRP design strain efe from the debonding limit, a fixed 0.008
            /// cap and the rupture strain efu. The raw debonding value stays in the field efd.
            /// </summary>
            private void Step7(double tf, Boolean ContentCalculation = false)
            {
                // The literal 1 is the layer count n in the printed formula, so a single ply is
                // always assumed. For example, fcd = 30, Efd = 230000 and tf = 0.167 give
                // 0.41·√(30/38410) ≈ 0.0115.
                efd = 0.41 * Math.Sqrt(fcd / (1 * Efd * tf));
                // The 0.0115 from that example is capped to 0.008 here. With efu = 0.017, efe then
                // becomes 0.008, meaning debonding governs.
                double _efd = Math.Min(efd, 0.008);
                efe = Math.Min(_efd, efu);

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 7: DETERMINE THE DESIGN STRAIN OF THE FRP SYSTEM:" + SKey, "");
                    PresentCalculation.AppendFormat("\tThe design strain of FRP accounting for debonding failure mode ε_fd is calculated using (Eq.10-2 from 440.2R-08)\n", "");
                    PresentCalculation.AppendFormat("\t\tε_fd  \t= 0.41 x sqrt[f_c / (n x t_f x E_f)]\n", "");
                    PresentCalculation.AppendFormat("\t\t      \t= 0.41 x sqrt[{0} / (1 x {1} x {2})]\n", fcd.ToString("f2"), tf, Efd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t      \t= {0} {1} 0.008\n", efd.ToString("f4"), (efd < 0.008)? "<": ((efd == 0.008)? "=": ">"));
                    PresentCalculation.AppendFormat("\t⇒\tε_fd\t= {0}\n", _efd.ToString("f4"));
                    PresentCalculation.AppendFormat("\tBecause, ε_fd = {0} {2} ε_fu = {1}\n", efd.ToString("f4"), efu.ToString("f4"), (_efd < efu) ? "<" : ((efd == efu) ? "=" : ">"));
                    // The wording picks debonding whenever the capped strain does not exceed efu,
                    // and rupture otherwise. This matches which value the Math.Min above returned.
                    PresentCalculation.AppendFormat("\tSo, ε_f = {0} {1}\n", efe.ToString("f4"), (_efd <= efu) ? "debonding controls the design of the FRP systems"+ SKeyColor : "the rupture strain controls the design of the FRP systems" + SKeyColor);
                }
            }

            /// <summary>
            /// Classifies the strengthened section by comparing its FRP ratio ρ_f with the balanced
            /// ratio ρ_fn, where concrete crushes at strain ec as the FRP reaches efe + eo. Along
            /// the way it sets Beta1 and Alpha1. It returns true when ρ_f ≤ ρ_fn (under-reinforced
            /// or balanced) and false otherwise.
            /// </summary>
            private Boolean Step8 (Boolean ContentCalculation = false)
            {
                // All three reinforcement ratios use the web width b and the tension-steel depth
                // dst, including the compression-steel ratio.
                double _a = Af / (b * dst);
                double _b = Ast / (b * dst);
                double _c = Asc / (b * dst);
                // Steel yield strain, used below as the upper bound on compression-steel strain.
                double _d = fsd / Es;
                double _e;

                double _g = dsc / h;
                // The strain profile runs linearly from ec at the top to efe + eo at the bottom
                // over depth h, so the strain at dsc is ec − (dsc/h)(efe + eo + ec). Testing _g ≤
                // _f is the same as asking whether that strain reaches the yield strain _d.
                double _f = (ec - _d) / (efe + eo + ec);

                // If the strain reaches yield, the compression steel is taken at yield strain;
                // otherwise the elastic profile value is used. For example, ec = 0.003, efe =
                // 0.008, eo = 0.001, dsc = 50, h = 600 and _d = 0.002175 give _g = 0.0833 > _f =
                // 0.0688, so ε_sc = 0.003 − 0.0833·0.012 = 0.002.
                if (_g <= _f)
                    _e = _d;
                else
                    _e = ec - (dsc / h) * (efe + eo + ec);

                // Balanced neutral-axis depth from similar triangles. With the numbers above, x_n
                // = 0.003·600/0.012 = 150. Against hf = 100, that selects the web branch below.
                double _h = ec * h / (efe + eo + ec);
                double _i;

                // _m is the concrete strain at peak stress. Beta1 and Alpha1 are stress-block
                // factors written to shared fields. For example, fck = 30 and Ece = 25000 give _m
                // = 0.00204, and with ec = 0.003 that yields Beta1 ≈ 0.83 and Alpha1 ≈ 0.91.
                double _m = 1.7 * fck / Ece;
                Beta1 = (4 * _m - ec) / (6 * _m - 2 * ec);
                Alpha1 = (3 * _m * ec - Math.Pow(ec, 2)) / (3 * Beta1 * Math.Pow(_m, 2));

                // ρ_fn comes from force equilibrium normalised by b·dst and divided by the FRP
                // stress efe·Efd. The terms are concrete block force, minus yielded tension steel,
                // plus compression steel at εsc·Es. In the web case the block uses width b over
                // x_n, plus the overhang area (bf − b)·hf.
                if (_h <= hf)
                    _i = (Alpha1 * fcd * Beta1 * bf / b * (_h) / dst - _b * fsd + _c * _e * Es) / (efe * Efd);
                else
                    _i = (Alpha1 * fcd * Beta1 * (_h) / dst + Alpha1 * fcd * Beta1 * (bf * hf - b * hf) / (b * dst) - _b * fsd + _c * _e * Es) / (efe * Efd);



                // PresentResult is filled only inside this report branch. With ContentCalculation
                // false, only the return value carries the outcome.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 8: DETERMINATION OF FAILURE MODEL:" + SKey, "");
                    PresentCalculation.AppendFormat("\t- The reinforcement ratio for the tensile steel reinforcement:\n", "");
                    PresentCalculation.AppendFormat("\t\tρ_st\t= A_st / (b x d_st)\n", "");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / ({1} x {2})\n", Ast.ToString("f0"), b, dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", _b.ToString("f4"));
                    PresentCalculation.AppendFormat("\t- The reinforcement ratio for the compressioin steel reinforcement:\n", "");
                    PresentCalculation.AppendFormat("\t\tρ_sc\t= A_sc / (b x d_st)\n", "");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / ({1} x {2})\n", Asc.ToString("f0"), b, dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", _c.ToString("f4"));
                    PresentCalculation.AppendFormat("\t- The reinforcement ratio for the composite:\n", "");
                    PresentCalculation.AppendFormat("\t\tρ_f\t= A_f / (b x d_st)\n", "");
                    PresentCalculation.AppendFormat("\t\t   \t= {0} / ({1} x {2})\n", Af.ToString("f0"), b, dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t   \t= {0}\n", _a.ToString("f4"));
                    PresentCalculation.AppendFormat("\tBalanced strengthened cross-section:\n", "");
                    PresentCalculation.AppendFormat("\t  \t(ε_cu - ε_sc) / d_sc = (ε_f + ε_o + ε_cu) / h = ε_cu / x_n\n", "");
                    PresentCalculation.AppendFormat("\t⇒\tx_n\t= (ε_cu x h) / (ε_f + ε_o + ε_cu)\n", "");
                    PresentCalculation.AppendFormat("\t  \t   \t= ({0} x {1}) / ({2} + {3} + {0})\n", ec.ToString("f4"), h, efe.ToString("f4"), eo.ToString("f4"));
                    PresentCalculation.AppendFormat("\t  \t   \t= {0} (mm)\n", _h.ToString("f0"));
                    PresentCalculation.AppendFormat("\t⇒    \tε_sc\t= ε_cu x (1 - d_sc / x_n)\n", "");
                    PresentCalculation.AppendFormat("\tWhere:\tEqua.1\t=d_sc / h\n", "");
                    PresentCalculation.AppendFormat("\t      \t      \t={0} / {1}\n", dsc.ToString("f0"), h);
                    PresentCalculation.AppendFormat("\t      \t      \t={0}\n", _g.ToString("f3"));
                    PresentCalculation.AppendFormat("\t      \tEqua.2\t=(ε_cu - ε_st) / (ε_f + ε_o + ε_cu)\n", "");
                    PresentCalculation.AppendFormat("\t      \t      \t=({0} - {1}) / ({2} + {3} + {0})\n", ec.ToString("f4"), _d.ToString("f4"), efe.ToString("f4"), eo.ToString("f4"));
                    PresentCalculation.AppendFormat("\t      \t      \t= {0}\n", _f.ToString("f3"));
                    PresentCalculation.AppendFormat("\tBecause, Equa.1 = {0} {2} Equa.2 = {1}\n", _g.ToString("f3"), _f.ToString("f3"), (_g <= _f) ? "≤" : ">");

                    if (_g <= _f)
                    {
                        PresentCalculation.AppendFormat("\t⇒    \tε_sc\t= ε_st = f_sd / E_s\n", "");
                        PresentCalculation.AppendFormat("\t      \t    \t= {0} / {1}\n", fsd.ToString("f0"), Es.ToString("f0"));
                        PresentCalculation.AppendFormat("\t      \t    \t= {0}\n", _e.ToString("f4"));
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\t⇒    \tε_sc\t= ε_cu - d_sc / h x (ε_f + ε_o + ε_cu)\n", "");
                        PresentCalculation.AppendFormat("\t      \t    \t= {0} - {1} / {2} x ({3} + {4} + {0})\n", ec.ToString("f4"), dsc.ToString("f0"), h, efe.ToString("f4"), eo.ToString("f4"));
                        PresentCalculation.AppendFormat("\t      \t    \t= {0}\n", _e.ToString("f4"));
                    }

                    PresentCalculation.AppendFormat("\tConcrete stress block factors may be calculated using ACI 318-05\n", "");
                    PresentCalculation.AppendFormat("\t\tβ_1\t= (4 x ε_c' - ε_c) / (6 x ε_c' - 2 x ε_c)\n", "");
                    PresentCalculation.AppendFormat("\t\t   \t= (4 x {0} - {1}) / (6 x {0} - 2 x {1})\n", _m.ToString("f4"), ec.ToString("f4"));
                    PresentCalculation.AppendFormat("\t\t   \t= {0}\n", Beta1.ToString("f2"));
                    PresentCalculation.AppendFormat("\t\tα_1\t= (3 x ε_c' x ε_c - ε_c^2) / (3 x β_1 x (ε_c')^2 )\n", "");
                    PresentCalculation.AppendFormat("\t\t   \t= (3 x {0} x {1} - {1}^2) / (3 x {2} x {0}^2 )\n", _m.ToString("f4"), ec.ToString("f4"), Beta1.ToString("f2"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", Alpha1.ToString("f2"));
                    PresentCalculation.AppendFormat("\tWhere: ε_c' is strain corresponding to f_c' calculated as\n", "");
                    PresentCalculation.AppendFormat("\t\tε_c'\t= (1.7 x f_cd) / E_ce\n", "");
                    PresentCalculation.AppendFormat("\t\t    \t= (1.7 x {0}) / {1}\n", fcd.ToString("f0"), Ece.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", _m.ToString("f4"));

                    if (_h <= hf)
                    {
                        PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was correct:\n", "");
                        // Same display rule as in Step4: the value with "<" when x_n is below hf,
                        // or just "=" when it equals hf.
                        PresentCalculation.AppendFormat("\t\tx_n {1} h_f = {0} (mm)\n", hf, (_h < hf) ? "= " + _h.ToString("f0") + "(mm) <" : "=");
                        PresentCalculation.AppendFormat("\tSo,\tρ_fn\t= (α_1 x f_c x β_1 x b_f / b_w x x_n / d_st - ρ_st x f_sd + ρ_sc x ε_sc x E_s) / (ε_f x E_f)\n", "");
                        PresentCalculation.AppendFormat("\t   \t    \t= ({12} x {0} x {13} x {1} / {2} x {3} / {4} - {5} x {6} + {7} x {8} x {9}) / ({10} x {11})\n", 
                            fcd, bf, b, _h.ToString("f0"), dst.ToString("f0"), _b.ToString("f4"), 
                            fsd.ToString("f0"), _c.ToString("f4"), _e.ToString("f4"), Es.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"),
                            Alpha1.ToString("f2"), Beta1.ToString("f2"));
                        PresentCalculation.AppendFormat("\t   \t    \t= {0}\n", _i.ToString("f4"));
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was not correct:\n", "");
                        PresentCalculation.AppendFormat("\t\tx_n = {1} (mm) > h_f = {0} (mm)\n", hf, _h.ToString("f0"));
                        PresentCalculation.AppendFormat("\tSo,\tρ_fn\t= [α_1 x f_c x β_1 x x_n / d_st + α_1 x f_c x β_1 x (b_f x h_f - b_w x h_f) / (b_w x d_st) - ρ_st x f_sd + ρ_sc x ε_sc x E_s] / (ε_f x E_f)\n", "");
                        PresentCalculation.AppendFormat("\t   \t    \t= [{13} x {0} x {14} x {4} / {5} + {13} x {0} x {14} x ({1} x {2} - {3} x {2}) / ({3} x {5}) - {6} x {7} + {8} x {9} x {10}] / ({11} x {12})\n",
                            fcd, bf, hf, b, _h.ToString("f0"), dst.ToString("f0"), _b.ToString("f4"),
                            fsd.ToString("f0"), _c.ToString("f4"), _e.ToString("f4"), Es.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"),
                            Alpha1.ToString("f2"), Beta1.ToString("f2"));
                        PresentCalculation.AppendFormat("\t   \t    \t= {0}\n", _i.ToString("f4"));
                    }

                    // Exact equality selects the balanced message, any smaller ρ_f selects the
                    // under-reinforced message, and both set PresentResult[1] to "true".
                    if (_a <= _i)
                    {
                        if (_a < _i)
                        {
                            PresentCalculation.AppendFormat("\tBecause, ρ_f = {0} < ρ_fn = {1}\n", _a.ToString("f4"), _i.ToString("f4"));
                            PresentCalculation.AppendFormat("\tSo, normal or under-reinforced cross-section, the composite sheet fails before (at the same time as) the concrete is crushed" + SKeyColor + "\n", "");
                            PresentResult[0] = string.Format("Normal or under-reinforced cross-section, the composite sheet fails before the concrete is crushed.", "");
                        }
                        else
                        {
                            PresentCalculation.AppendFormat("\tBecause, ρ_f = ρ_fn = {0}\n", _a.ToString("f4"));
                            PresentCalculation.AppendFormat("\tSo, balanced cross-section, the composite sheet fails at the same time as the concrete is crushed" + SKeyColor + "\n", "");
                            PresentResult[0] = string.Format("Balanced cross-section, the composite sheet fails at the same time as the concrete is crushed.", "");
                        }

                        PresentResult[1] = "true";
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause, ρ_f = {0} > ρ_fn ={1}\n", _a.ToString("f4"), _i.ToString("f4"));
                        PresentCalculation.AppendFormat("\tSo, over-reinforced cross-section, the composite sheet fails after the concrete is crushed" + SKeyColor + "\n", "");
                        PresentResult[0] = string.Format("Over-reinforced cross-section, the composite sheet fails after the concrete is crushed.", "");
                        PresentResult[1] = "false";
                    }
                }

                // The same comparison as the report branch, so the return value and
                // PresentResult[1] always agree whenever the report is produced.
                if (_a <= _i)
                    return true;
                else
                    return false;
            }
        }


    }
}

using System;
using System.Linq;

namespace FRB_BeamBending.Solutions
{
    public partial class SolutionTR55 : BaseSolution
    {
        #region Classes
        /********************************************************************************/
        /// <summary>
        /// Summary for class using to calculate original case with singly-reinforced T section 
        /// </summary> 
        /********************************************************************************/
        private partial class CaseSinglyReinforcedBeamT : BaseCaseCalculationTR55
        {
            /// <summary>
            /// Step 3: Check beam cracking due to original loads
            /// </summary>
            private new bool Step3(bool ContentCalculation = false)
            {
                #region Solution
                //Centroidal axis neutral to prestress force
                double y0 = (bf * hf * hf / 2 + b * hw * (hf + hw / 2) + (AlphaSteel - 1) * Ast * dst) / (bf * hf + b * hw + (AlphaSteel - 1) * Ast);
                //Moment of inertia in stage I, I1
                double I =  (bf * Math.Pow(hf, 3)) / 12 + bf * hf * Math.Pow(y0 - hf / 2, 2.0) + (b * Math.Pow(hw, 3)) / 12 + b * hw * Math.Pow(y0 - hf - hw / 2, 2)
                            + (AlphaSteel - 1) * Ast * Math.Pow(dst - y0, 2);
                //Concrete stress at bottom of uncracked section subject to permanent load
                double fc = Mo * Math.Pow(10, 6) / I * (h - y0);
                // y0 is the depth of the transformed uncracked centroid from the top. The steel is
                // added with AlphaSteel − 1 because the concrete already occupies its area. fc is
                // the bottom-fibre stress at h − y0 below that centroid. Mo is scaled by 10^6 so
                // the stress comes out in N/mm^2 with mm geometry, as the report labels it. This
                // report block only formats values that were already computed, so switching it off
                // never changes y0, I, fc or the return value.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 3: CHECKING ON BEAM CRACKING DUE TO ORIGINAL LOADING:\u0008b\n");
                    PresentCalculation.AppendFormat("\tThe distance to the centre of gravity from the beams upper side, y_o, can be calculated according to:\n");
                    PresentCalculation.AppendFormat("\t\ty_o\t= [b_f x h_f x h_f / 2 + b_w x h_w x (h_f + h_w / 2) + (α_s - 1) x A_s x d_s] / [b_f x h_f + b_w x h_w + (α_s - 1) x A_s]\n");
                    // AlphaSteel, Ast and dst are printed rounded to whole numbers with f0.
                    // Rechecking the printed figures by hand can therefore give a slightly
                    // different y0 than the stored one.
                    PresentCalculation.AppendFormat("\t\t   \t= [{0} x {1} x {1} / 2 + {2} x {3} x ({1} + {3} / 2) + ({4} - 1) x {5} x {6}] / [{0} x {1} + {2} x {3} + ({4} - 1) x {5}]\n",
                        bf, hf, b, hw, AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t   \t= {0} (mm) = {1} (cm)\n", y0.ToString("f2"), (y0/10).ToString("f2"));
                    PresentCalculation.AppendFormat("\tMoment of interia in stage I, I_1, can then be calculated:\n");
                    PresentCalculation.AppendFormat("\t\tI_1\t= I_c + (α_s - 1) x I_s \n");
                    PresentCalculation.AppendFormat("\t\t   \t= (b_f x h_f^3) / 12 + b_f x h_f x (y_o - h_f/2)^2 + (b_w x h_w^3) / 12 + b_w x h_w x (y_o - h_f - h_w/2)^2 + (α_s - 1) x A_s x (d_s - y_o)^2\n");
                    PresentCalculation.AppendFormat("\t\t   \t= ({0} x {1}^3) / 12 + {0} x {1} x ({4} - {1}/2)^2 + ({2} x {3}^3) / 12 + {2} x {3} x ({4} - {1} - {3}/2)^2 + ({5} - 1) x {6} x ({7} - {4})^2\n",
                        bf, hf, b, hw, y0.ToString("f0"), AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t   \t= {0} (mm^4) = {1} (cm^4)\n", I.ToString("E2"), (I/Math.Pow(10,4)).ToString("f0"));
                    PresentCalculation.AppendFormat("\tThe maximum stress in the beam’s underside can respectively be calculated: M_o (original service load)\n");
                    PresentCalculation.AppendFormat("\t\tσ_cu\t= M_o / I_1 x (h - y_o)\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} * 10^6 / {1} x ({2} - {3})\n",Mo.ToString("f2"), I.ToString("E2"), h.ToString("f0"), y0.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (N/mm^2)\n", fc.ToString("f2"));
                    // The middle placeholder picks <, = or > by comparing fc with fctm, so the
                    // sentence always matches the numbers shown.
                    PresentCalculation.AppendFormat("\tBecause σ_cu = {0} (Mpa) {2} f_ctm = {1} (Mpa), ", fc.ToString("f2"), fctm.ToString("f2"), (fc < fctm) ? "<" : (fc == fctm) ? "=" : ">");
                    PresentCalculation.AppendFormat("so {0}\u0008g\n", (fc <= fctm) ? "the concrete cannot assumed being cracked" : "the concrete can assumed being cracked");
                }
                #endregion
                if (fc < fctm)
                {
                    //Save the calculated value to parent class for checking deflection.
                    this.I = I;
                    // xo receives the uncracked centroid depth, and Step5 reads this same field
                    // when it computes the initial strain.
                    this.xo = y0;
                    return true;
                }
                else
                    return false;
            }
            /// <summary>
            /// Step 4: Calculate the distance to the neutral axis and moment of inertia in phase II
            /// </summary>
            private void Step4(bool ContentCalculation = false)
            {
                #region Solution
                // B folds the flange width and the transformed steel area into one ratio. This
                // turns ½·bf·x² = αs·Ast·(d − x) into B·x²/2 + x − d = 0, which has a closed-form
                // root.
                double B = bf / (AlphaSteel * Ast);
                // This is the positive root of that quadratic. Example: bf = 1000, αs = 10, Ast =
                // 1000 gives B = 0.1. With dst = 500, sqrt(101) ≈ 10.05, so x ≈ 90.5 mm, which
                // lies inside a 100 mm flange.
                double x = (Math.Sqrt(2 * B * dst + 1) - 1) / B;
                //Determination of location of neutral axis
                double A = 0, C = 0, xx = 0;
                // E is the constant term of the web-case quadratic and stays zero in the flange
                // case.
                double E = 0;
                // Only one of Ibalance and Inonbalance is assigned per call, and the report prints
                // the one that matches the branch taken.
                double Ibalance = 0, Inonbalance = 0;
                // x equal to hf still counts as lying in the flange, so the rectangular formula is
                // used.
                if (x <= hf)
                {
                    //This case for when the neutral axis in the flange
                    Ibalance = bf * Math.Pow(x, 3) / 3 + AlphaSteel * Ast * Math.Pow(dst - x, 2);
                    xo = x; I = Ibalance;
                }
                else {
                    // In the web case, the first moment of the compressed flange plus the web
                    // strip about the axis is set equal to that of the transformed steel.
                    // Expanding gives b·x² + C·x + E = 0 with these coefficients.
                    A = b;
                    C = 2 * (bf * hf - b * hf + AlphaSteel * Ast);
                    E = -(bf * hf * hf - b * hf * hf + 2 * AlphaSteel * Ast * dst);
                    // This takes the positive root. When bf ≥ b and the other inputs are positive,
                    // E is negative, so the discriminant exceeds C² and the root is positive.
                    xx = (-C + Math.Sqrt(C * C - 4 * A * E)) / (2 * A);
                    // The terms are: the flange's own inertia plus its parallel-axis term, the web
                    // rectangle from hf down to xx taken about the axis as (xx − hf)³/3, and the
                    // transformed steel. Concrete below the axis is left out.
                    Inonbalance = bf * Math.Pow(hf, 3) / 12 + bf * hf * Math.Pow(xx - hf / 2, 2) + b * Math.Pow((xx - hf), 3) / 3 + AlphaSteel * Ast * Math.Pow(dst - xx, 2);
                    xo = xx; I = Inonbalance;
                }
                // The report repeats the x ≤ hf test so the printed branch always matches the
                // stored xo and I.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 4: CALCULATE THE DISTANCE TO THE NEUTRAL AXIS AND MOMENT OF INERTIA IN PHASE II:\u0008b\n");
                    PresentCalculation.AppendFormat("\tIn this case, the axis of the centre of gravity is determined from an equation for the static moment around the neutral plane.\n");
                    // The text first states the flange assumption, then confirms or rejects it
                    // using the same x computed above.
                    PresentCalculation.AppendFormat("\tWith the assumption that the neutral axis is in the flange the level arm x can then be calculated:\n");
                    PresentCalculation.AppendFormat("\t\t1/2 x b_f x x_o^2 = α_s x A_s x (d - x_o)\n");
                    PresentCalculation.AppendFormat("\t\tUse: \tB \t= b_f / (α_s x A_s)\n");
                    PresentCalculation.AppendFormat("\t\t     \t  \t= {0} / ({1} x {2})\n", bf, AlphaSteel.ToString("f0"), Ast.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t     \t  \t= {0}\n", B.ToString("f2"));
                    PresentCalculation.AppendFormat("\t\t⇒   \tx_o\t= [sqrt(2 x B x d_s + 1) - 1] / B\n");
                    PresentCalculation.AppendFormat("\t\t     \t   \t= [sqrt(2 x {0} x {1} + 1) - 1] / {0}\n", B.ToString("f2"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t     \t   \t= {0} (mm)\n", x.ToString("f2"));
                    if (x <= hf)
                    {
                        PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was correct:\n");
                        // When x < hf, the placeholder prints x followed by "<". Otherwise it
                        // prints only "=", which here means x equals hf.
                        PresentCalculation.AppendFormat("\t\tx_o {1} h_f = {0} (mm)\n", hf, (x < hf) ? "= " + x.ToString("f2") + "(mm) <" : "=");
                        PresentCalculation.AppendFormat("\tThe moment of inertia in phase II can be calculated according to:\n");
                        PresentCalculation.AppendFormat("\t\tI_2\t= I_c + α_s x I_s\n");
                        PresentCalculation.AppendFormat("\t\t   \t= (b_f x x_o^3) / 3 + α_s x A_s x (d_s - x_o)^2\n");
                        PresentCalculation.AppendFormat("\t\t   \t= ({0} x {1}^3) / 3 + {2} x {3} x ({4} - {1})^2\n", bf, x.ToString("f0"), AlphaSteel.ToString("f0"),
                            Ast.ToString("f0"), dst.ToString("f0"));
                        PresentCalculation.AppendFormat("\t\t   \t= {0} (mm^4) = {1} (cm^4)\n", Ibalance.ToString("E2"), (Ibalance / Math.Pow(10, 4)).ToString("f0"));
                    }
                    else
                    {
                        // This branch runs only when the flange-case x exceeds hf, so the value
                        // printed next is the rejected flange root, not xx.
                        PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was not correct:\n");
                        PresentCalculation.AppendFormat("\t\tx_o = {1} (mm) > h_f = {0} (mm)\n", hf, x.ToString("f2"));
                        PresentCalculation.AppendFormat("\tThe flange the level arm x can be calculated:\n");
                        PresentCalculation.AppendFormat("\t  \tb_f x h_f x (x_o - h_f/2) + 1/2 x b_w x (x_o - h_f)^2 = α_s x A_s x (d - x_o)\n");
                        PresentCalculation.AppendFormat("\t⇒\tb_f x h_f x x_o - b_f x h_f x h_f/2 + 1/2 x b_w x x_o^2 - 1/2 x b_w x 2 x x_o x h_f + 1/2 x b_w x h_f^2 = α_s x A_s x d - α_s x A_s x x_o\n");
                        PresentCalculation.AppendFormat("\t⇒\tb_w x x_o^2 + 2 x (b_f x h_f - b_w x h_f + α_s x A_s) x x_o - (b_f x h_f^2 - b_w x h_f^2 + 2 x α_s x A_s x d) = 0\n");
                        PresentCalculation.AppendFormat("\tWith:\n");
                        PresentCalculation.AppendFormat("\t\tA\t= b_w\n");
                        PresentCalculation.AppendFormat("\t\t \t= {0}\n",b);
                        // The printed labels A, B and C map to the code variables A, C and E. The
                        // text's B is C in the code, and the text's C is E.
                        PresentCalculation.AppendFormat("\t\tB\t= 2 x (b_f x h_f - b_w x h_f + α_s x A_s)\n");
                        PresentCalculation.AppendFormat("\t\t \t= 2 x ({0} x {1} - {2} x {1} + {3} x {4})\n", bf, hf, b, AlphaSteel.ToString("f0"), Ast.ToString("f0"));
                        PresentCalculation.AppendFormat("\t\t \t= {0}\n", C.ToString("f0"));
                        PresentCalculation.AppendFormat("\t\tC\t= -(b_f x h_f^2 - b_w x h_f^2 + 2 x α_s x A_s x d)\n");
                        PresentCalculation.AppendFormat("\t\t \t= -({0} x {1}^2 - {2} x {1}^2 + 2 x {3} x {4} x {5})\n", bf, hf, b, AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                        PresentCalculation.AppendFormat("\t\t \t= {0}\n", E.ToString("f0"));
                        PresentCalculation.AppendFormat("\t⇒ \tx_o\t= [- B + sqrt(B^2 - 4 x A x C)] / (2 x A)\n");
                        // The bracket after the square root is not closed in the printed text, but
                        // the value xx printed on the next line is the computed root.
                        PresentCalculation.AppendFormat("\t   \t   \t= [- {1} + sqrt({1}^2 - 4 x {0} x {2}] / (2 x {0})\n", A.ToString("f0"), C.ToString("f0"), E.ToString("f0"));
                        PresentCalculation.AppendFormat("\t   \t   \t= {0} (mm)\n", xx.ToString("f2"));
                        PresentCalculation.AppendFormat("\tThe moment of inertia in phase II can be calculated according to:\n");
                        PresentCalculation.AppendFormat("\t\tI_2\t= I_c + α_s x I_s\n");
                        PresentCalculation.AppendFormat("\t\t   \t= (b_f x h_f^3) / 12 + b_f x h_f x (x_o - h_f/2)^2 + [b_w x (x_o - h_f)^3]/3 + α_s x A_s x (d_s - x_o)^2\n");
                        PresentCalculation.AppendFormat("\t\t   \t= ({0} x {1}^3) / 12 + {0} x {1} x ({2} - {1}/2)^2 + [{3} x ({2} - {1})^3]/3 + {4} x {5} x ({6} - {2})^2\n",
                            bf, hf, xx.ToString("f0"), b, AlphaSteel.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                        PresentCalculation.AppendFormat("\t\t   \t= {0} (mm^4) = {1} (cm^4)\n", Inonbalance.ToString("E2"), (Inonbalance / Math.Pow(10, 4)).ToString("f0"));
                    }
                }
                #endregion
            }
            /// <summary>
            /// Step 5: Initial strains at extreme fibre on each side of beam
            /// </summary>
            private void Step5(bool ContentCalculation = false)
            {
                #region Solution
                // Curvature Mdl·10^6/(Ece·I) is multiplied by the distance h − xo to the bottom
                // fibre. The xo factors cancel. Example: Mdl = 50, Ece = 30000, I = 1e9, h = 500,
                // xo = 100 gives 5e7·400/3e13 ≈ 6.67e-4. Step3 or Step4 must already have set xo
                // and I.
                eo = Mdl * Math.Pow(10, 6) * xo / (Ece * I) * (h - xo) / xo;
                // The printed formula shows the uncancelled form with x, which is algebraically
                // the same as the stored eo.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 5: INITIAL STRAINS AT EXTREME FIBRES:\u0008b\n");
                    PresentCalculation.AppendFormat("\tThe existing state of strain is calculated assuming the only loads acting on the beam at the time of the FRP installation are M_DL\n");
                    PresentCalculation.AppendFormat("\t\tε_o\t= ε_co x (h - x) / x\n");
                    PresentCalculation.AppendFormat("\t\t   \t= (M_DL x x) / (E_ce x I) x [(h - x) / x]\n");
                    // h is passed without a format string, so it appears in its default double
                    // form, unlike the rounded values around it.
                    PresentCalculation.AppendFormat("\t\t   \t= ({0} x 10^6 x {1}) / ({2} x {3}) x [({4} - {1}) / {1}]\n", Mdl.ToString("f2"), xo.ToString("f0"), Ece.ToString("f0"), I.ToString("E2"), h);
                    PresentCalculation.AppendFormat("\t\t   \t= {0}\n", eo.ToString("f4"));
                }
                #endregion
            }
            /// <summary>
            /// Step 6: Properties of FRP
            /// </summary>
            private void Step6(double tf, bool ContentCalculation = false)
            {
                #region Solution
                // Af is stored for Step8 and reflects only the tf passed to the most recent call.
                // Step7 takes its own tf, so the two steps describe the same laminate only when
                // they receive the same thickness.
                Af = wf*tf;
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 6: PROPERTIES OF THE EXTERNALLY BONDED FRP REINFORCEMENT:\u0008b\n");
                    PresentCalculation.AppendFormat("\t- Width of FRP laminate:\n");
                    PresentCalculation.AppendFormat("\t\tw_f\t= {0} (mm)\n", wf.ToString("f0"));
                    PresentCalculation.AppendFormat("\t- Thickness of FRP laminate:\n");
                    PresentCalculation.AppendFormat("\t\tt_f\t= {0} (mm)\n", tf.ToString("f2"));
                    PresentCalculation.AppendFormat("\t- Area of FRP laminate:\n");
                    PresentCalculation.AppendFormat("\t\tA_f\t= w_f x t_f\n");
                    PresentCalculation.AppendFormat("\t\t   \t= {0} x {1}\n", wf.ToString("f0"), tf.ToString("f2"));
                    // Af is printed rounded to a whole number, although the unrounded value is
                    // what Step8 uses.
                    PresentCalculation.AppendFormat("\t\t   \t= {0}\n", Af.ToString("f0"));
                }
                #endregion
            }
            /// <summary>
            /// Step 7: Determine the design strain of FRP systems to avoid premature debonding of FRP systems
            /// </summary>
            private void Step7(double tf, bool ContentCalculation = false)
            {
                #region Solution
                //Calculate the design strain of FRP accouting for debonding failure mode ε_fd
                efd = 0.41 * Math.Sqrt(fcd / (1 * Efd * tf));
                //Calculate the design strain of FRP concrete interface ε_f accouting for debonding failure mode
                double efd1 = Math.Min(efd, 0.008); efe = Math.Min(efd1, 0.9 * efu);
                // Above, efd applies the debonding expression with the layer count written as 1.
                // efd1 caps it at 0.008, and efe caps that again at 0.9·efu. Example: fcd = 30,
                // Efd = 165000, tf = 1.2 gives 0.41·sqrt(1.515e-4) ≈ 0.00505. That is below 0.008
                // and below 0.9·0.017 = 0.0153, so efe ≈ 0.00505.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 7: DETERMINE THE DESIGN STRAIN OF THE FRP SYSTEM:\u0008b\n");
                    PresentCalculation.AppendFormat("\tThe design strain of FRP accounting for debonding failure mode ε_fd is calculated using (Eq.10-2 from 440.2R-08)\n");
                    PresentCalculation.AppendFormat("\t\tε_fd  \t= 0.41 x sqrt[f_c / (n x t_f x E_f)]\n");
                    PresentCalculation.AppendFormat("\t\t      \t= 0.41 x sqrt[{0} / (1 x {1} x {2})]\n", fcd.ToString("f2"), tf, Efd.ToString("f0"));
                    // The operator compares the raw efd with the 0.008 cap, and the next line
                    // prints the capped efd1.
                    PresentCalculation.AppendFormat("\t\t      \t= {0} {1} 0.008\n", efd.ToString("f4"), (efd < 0.008) ? "<" : (efd == 0.008) ? "=" : ">");
                    PresentCalculation.AppendFormat("\t⇒\tε_fd\t= {0}\n", efd1.ToString("f4"));
                    PresentCalculation.AppendFormat("\tBecause, ε_fd = {0} {2} ε_fu = {1}\n", efd.ToString("f4"), efu.ToString("f4"), (efd1 < efu) ? "<" : (efd == efu) ? "=" : ">");
                    // The wording says debonding controls when efd1 ≤ efu and rupture controls
                    // otherwise. The value printed is efe, which also carries the 0.9 factor on
                    // efu.
                    PresentCalculation.AppendFormat("\tSo, ε_f = {0} {1}\n", efe.ToString("f4"), (efd1 <= efu) ? "debonding controls the design of the FRP systems\u0008g" : "the rupture strain controls the design of the FRP systems\u0008g");
                }
                #endregion
            }
            /// <summary>
            /// Step 8: Determine the failure mode
            /// </summary>
            private bool Step8(bool ContentCalculation = false)
            {
                #region Solution
                //Calculate neutral axis
                c = ece * h / (ece + efe + eo);
                //Calculate the compression force in concrete which is determined using Whitney’s equivalent rectangular stress block:means force equations 1
                double T = Ast * fsd + Af * Efd * efe;
                // c comes from a linear strain profile: ece at the top and efe + eo at depth h,
                // giving c = ece·h/(ece + efe + eo). Example: ece = 0.0035, h = 500, efe =
                // 0.00505, eo = 0.0005 gives c ≈ 193 mm. T takes the steel at fsd plus the FRP at
                // Efd·efe. Only one of R1 and R2 is set here.
                double R1 = 0, R2 = 0;
                // The compression uses stress 0.67·fcd over a block depth of 0.9·c. In the flange
                // case the width is bf. Otherwise the area is the whole flange plus a web strip
                // b·(c − hf), and the 0.9 factor multiplies that entire area. With hf = 100 and c
                // ≈ 193, the web branch applies.
                if (c <= hf)
                    R1 = 0.67*fcd * 0.9 * bf * c;
                else
                    R2 = 0.67*fcd * 0.9 * (bf * hf + b * (c - hf));
                // PresentResult is written only inside this block, so it is left unchanged when
                // ContentCalculation is false, even though the return value below is computed
                // either way.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 8: DETERMINATION OF FAILURE MODEL:\u0008b\n");
                    PresentCalculation.AppendFormat("\tLocation of neutral axis is obtained from force equilibrium and strain compatibility:\n");
                    PresentCalculation.AppendFormat("\t  \tε_f\t= ε_c x (h - x) / x - ε_o\n");
                    PresentCalculation.AppendFormat("\t⇒\tx  \t= (ε_c x h) / (ε_c + ε_f + ε_o)\n");
                    PresentCalculation.AppendFormat("\t⇒\tx  \t= ({0} x {1}) / ({0} + {2} + {3})\n", ece.ToString("f4"), h, efe.ToString("f4"), eo.ToString("f4"));
                    PresentCalculation.AppendFormat("\t⇒\tx  \t= {0}\n", c.ToString("f0"));
                    // This repeats the c ≤ hf test used for R1 and R2, so the printed equation
                    // always matches the force that was actually computed.
                    if (c <= hf)
                    {
                        PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was correct:\n");
                        // When c < hf, the value is printed followed by "<". Otherwise only "="
                        // appears, meaning c equals hf.
                        PresentCalculation.AppendFormat("\t\tx {1} h_f = {0} (mm)\n", hf, (c < hf) ? "= " + c.ToString("f0") + "(mm) <" : "=");
                        PresentCalculation.AppendFormat("\tDetermination of failure model:\n");
                        PresentCalculation.AppendFormat("\t\tEqua.1\t= 0.67 x f_cd x 0.9 x b_f x x\n");
                        PresentCalculation.AppendFormat("\t\t      \t= 0.67 x {0} x 0.9 x {1} x {2}\n", fcd.ToString("f2"), bf, c.ToString("f0"));
                        PresentCalculation.AppendFormat("\t\t      \t= {0} (N) = {1} (kN)\n", R1.ToString("f0"), (R1 / 1000).ToString("f0"));
                        PresentCalculation.AppendFormat("\t\tEqua.2\t= A_s1 x f_yd + A_f x E_f x ε_f\n");
                        PresentCalculation.AppendFormat("\t\t      \t= {0} x {1} + {2} x {3} x {4}\n", Ast.ToString("f0"), fsd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), efe.ToString("f4"));
                        PresentCalculation.AppendFormat("\t\t      \t= {0} (N)= {1} (kN)\n", T.ToString("f0"), (T / 1000).ToString("f0"));
                        // Compression at least equal to tension is reported as steel yielding
                        // followed by FRP fracture. Equality falls on this side, matching the
                        // return below.
                        if (R1 >= T)
                        {
                            // The first placeholder holds either the compression value followed by
                            // " > ", or just "= " when the forces are equal, so no space is needed
                            // before the second label.
                            PresentCalculation.AppendFormat("\tBecause, Equa.1 = {0}Equa.2 = {1}\n", (R1 > T) ? (R1 / 1000).ToString("f0") + " > " : "= ", (T / 1000).ToString("f0"));
                            PresentCalculation.AppendFormat("\tSo, steel yielding followed by FRP fracture\u0008g\n");
                            // PresentResult[1] stores the mode as the text "true" or "false",
                            // mirroring the boolean the method returns.
                            PresentResult[0] = string.Format("Steel yielding followed by FRP fracture.");PresentResult[1] = "true";
                        }
                        else
                        {
                            // Tension exceeding compression means the concrete block cannot
                            // balance the steel and FRP at their design strains, so concrete
                            // crushing is reported.
                            PresentCalculation.AppendFormat("\tBecause, Equa.1 = {0} < Equa.2 = {1}\n", (R1 / 1000).ToString("f0"), (T / 1000).ToString("f0"));
                            PresentCalculation.AppendFormat("\tSo, steel yielding followed by concrete crushing\u0008g\n");
                            // As in the other branch, [0] carries the readable mode and [1]
                            // carries the matching "false".
                            PresentResult[0] = string.Format("Steel yielding followed by concrete crushing."); PresentResult[1] = "false";
                        }
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was not correct:\n");
                        PresentCalculation.AppendFormat("\t\tx = {1} (mm) > h_f = {0} (mm)\n", hf, c.ToString("f0"));
                        PresentCalculation.AppendFormat("\tDetermination of failure model:\n");
                        PresentCalculation.AppendFormat("\t\tEqua.1\t= 0.67 x f_cd x 0.9 x [b_f x h_f + b_w x (x - h_f)]\n");
                        PresentCalculation.AppendFormat("\t\t      \t= 0.67 x {0} x 0.9 x [{1} x {2} + {3} x ({4} - {2})]\n", fcd.ToString("f2"), bf, hf, b, c.ToString("f0"));
                        PresentCalculation.AppendFormat("\t\t      \t= {0} (N) = {1} (kN)\n", R2.ToString("f0"), (R2 / 1000).ToString("f0"));
                        PresentCalculation.AppendFormat("\t\tEqua.2\t= A_s1 x f_yd + A_f x E_f x ε_f\n");
                        PresentCalculation.AppendFormat("\t\t      \t= {0} x {1} + {2} x {3} x {4}\n", Ast.ToString("f0"), fsd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), efe.ToString("f4"));
                        PresentCalculation.AppendFormat("\t\t      \t= {0} (N)= {1} (kN)\n", T.ToString("f0"), (T / 1000).ToString("f0"));
                        // This is the same equilibrium rule as the flange case, applied to the
                        // T-shaped block R2.
                        if (R2 >= T)
                        {
                            // The placeholder again carries either the value plus " > " or only "=
                            // ", depending on whether R2 strictly exceeds T.
                            PresentCalculation.AppendFormat("\tBecause, Equa.1 = {0}Equa.2 = {1}\n", (R2 > T) ? (R2 / 1000).ToString("f0") + " > " : "= ", (T / 1000).ToString("f0"));
                            PresentCalculation.AppendFormat("\tSo, steel yielding followed by FRP fracture\u0008g\n");
                            // This mirrors the return of true for R2 ≥ T.
                            PresentResult[0] = string.Format("Steel yielding followed by FRP fracture."); PresentResult[1] = "true";
                        }
                        else
                        {
                            // This branch is reached only when T strictly exceeds R2.
                            PresentCalculation.AppendFormat("\tBecause, Equa.1 = {0} < Equa.2 = {1}\n", (R2 / 1000).ToString("f0"), (T / 1000).ToString("f0"));
                            PresentCalculation.AppendFormat("\tSo, steel yielding followed by concrete crushing\u0008g\n");
                            // This mirrors the return of false for R2 < T.
                            PresentResult[0] = string.Format("Steel yielding followed by concrete crushing."); PresentResult[1] = "false";
                        }
                    }
                }
                //Save the calculated values to parent class for reporting content.
                #endregion

                if (c <= hf)
                {
                    //result is true --> Steel yielding followed by FRP fracture 
                        //result is false --> Steel yielding followed by concrete crushing
                    if (R1 >= T)
                        return true;
                    else
                        return false;
                }
                else
                {
                    //result is true --> Steel yielding followed by FRP fracture 
                        //result is false --> Steel yielding followed by Concrete crushing
                    if (R2 >= T)
                        return true;
                    else
                        return false;
                }
            }
            #endregion
        }
       
    }
}

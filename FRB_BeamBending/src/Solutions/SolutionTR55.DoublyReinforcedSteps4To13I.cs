using System;
using System.Linq;

namespace FRB_BeamBending.Solutions
{
    public partial class SolutionTR55 : BaseSolution
    {
        private partial class CaseDoublyReinforced : BaseCaseCalculationTR55
        {
            /// <summary>
            /// Solves the static-moment balance of the cracked transformed section for xo, then
            /// takes the second moment of area about that axis; the results go into the fields xo
            /// and I, which Step5 reads.
            /// </summary>
            private void Step4(bool ContentCalculation = false)
            {
                // The equilibrium is rearranged into a x xo^2 + num x xo + num2 = 0, with a = b/2,
                // num the transformed steel areas and num2 their negated first moments about the
                // top fibre.
                double a = 1f / 2f * b;
                double num = AlphaSteel * Ast + ((AlphaSteel - 1f)) * Asc;
                double num2 = -(AlphaSteel * Ast * dst + ((AlphaSteel - 1f)) * Asc * dsc);
                // With a positive and num2 negative, the discriminant exceeds num^2, so the plus
                // root is the single positive one. Example: b = 200, AlphaSteel = 10, Ast = 1000,
                // Asc = 0, dst = 400 gives a = 100, num = 10000, num2 = -4,000,000, sqrt(1.7e9) ≈
                // 41231, so xo ≈ 156 mm.
                double num3 = ((-num + Math.Sqrt(Math.Pow(num, 2) - 4f * a * num2)) / (2f * a));
                // The compression block contributes b x xo^3 / 3 about the neutral axis. Each
                // steel layer contributes its transformed area times its squared distance from the
                // axis, with (AlphaSteel - 1) for the compression bars and AlphaSteel for the
                // tension bars.
                double num4 = b * Math.Pow(num3, 3) / 3f + ((AlphaSteel - 1f)) * Asc * Math.Pow(num3 - dsc, 2) + AlphaSteel * Ast * Math.Pow(dst - num3, 2);
                xo = num3;
                I = num4;
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 4: CALCULATE THE DISTANCE TO THE NEUTRAL AXIS AND MOMENT OF INERTIA IN PHASE II:\u0008b\n");
                    PresentCalculation.AppendFormat("\tIn this case, the axis of the centre of gravity is determined from an equation for the static moment around the neutral plane.\n");
                    PresentCalculation.AppendFormat("\t  \t1/2 x b x x_o^2 + (α_s - 1) x A_sc x (x_o - d_sc) = α_s x A_st x (d_st - x_o)\n");
                    PresentCalculation.AppendFormat("\t⇒\t1/2 x b x x_o^2 + (α_s - 1) x A_sc x x_o - (α_s - 1) x A_sc x d_sc = α_s x A_st x d_st - α_s x A_st x x_o\n");
                    PresentCalculation.AppendFormat("\t⇒\t1/2 x b x x_o^2 + [(α_s - 1) x A_sc + α_s x A_st] x x_o - [(α_s - 1) x A_sc x d_sc + α_s x A_st x d_st] = 0\n");
                    PresentCalculation.AppendFormat("\t  \tWith:\tA\t= 1/2 x b\n");
                    PresentCalculation.AppendFormat("\t  \t     \t \t= 1/2 x {0}\n", b);
                    PresentCalculation.AppendFormat("\t  \t     \t \t= {0}\n", a.ToString("f0"));
                    PresentCalculation.AppendFormat("\t  \t     \tB\t= (α_s - 1) x A_sc + α_s x A_st\n");
                    PresentCalculation.AppendFormat("\t  \t     \t \t= ({0} - 1) x {1} + {0} x {2}\n", AlphaSteel.ToString("f0"), Asc.ToString("f0"), Ast.ToString("f0"));
                    PresentCalculation.AppendFormat("\t  \t     \t \t= {0}\n", num.ToString("f0"));
                    PresentCalculation.AppendFormat("\t  \t     \tC\t= -[(α_s - 1) x A_sc x d_sc + α_s x A_st x d_st]\n");
                    PresentCalculation.AppendFormat("\t  \t     \t \t= -[({0} - 1) x {1} x {2} + {0} x {3} x {4}]\n", AlphaSteel.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t  \t     \t \t= {0}\n", num2.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t⇒     \tx_o\t= [-B + sqrt(B^2 - 4 x A x C)] / (2 x A)\n");
                    PresentCalculation.AppendFormat("\t\t       \t   \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n", a.ToString("f0"), num.ToString("f0"), num2.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t       \t   \t= {0} (mm)\n", num3.ToString("f0"));
                    PresentCalculation.AppendFormat("\tThe moment of inertia in phase II can be calculated according to:\n");
                    PresentCalculation.AppendFormat("\t\tI_2\t= I_c + (α_s - 1) x I_sc + α_s x I_st\n");
                    PresentCalculation.AppendFormat("\t\t   \t= (b x x_o^3) / 3 + (α_s - 1) x A_sc x (x_o - d_sc)^2 + α_s x A_st x (d_st - x_o)^2\n");
                    PresentCalculation.AppendFormat("\t\t   \t= ({0} x {1}^3) / 3 + ({2} - 1) x {3} x ({1} - {4})^2 + {2} x {5} x ({6} - {1})^2\n", b, num3.ToString("f0"), AlphaSteel.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t   \t= {0} (mm^4) = {1} (cm^4)\n", num4.ToString("E2"), (num4 / Math.Pow(10, 4)).ToString("f0"));
                }
            }

            private void Step5(bool ContentCalculation = false)
            {
                this.eo = Mdl * Math.Pow(10, 6) * xo / (Ece * I) * (h - xo) / xo;
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 5: INITIAL STRAINS AT EXTREME FIBRES:\u0008b\n");
                    PresentCalculation.AppendFormat("\tThe existing state of strain is calculated assuming the only loads acting on the beam at the time of the FRP installation are M_DL\n");
                    PresentCalculation.AppendFormat("\t\tε_o\t= ε_co x (h - x) / x\n");
                    PresentCalculation.AppendFormat("\t\t   \t= (M_DL x x) / (E_ce x I) x [(h - x) / x]\n");
                    PresentCalculation.AppendFormat("\t\t   \t= ({0} x 10^6 x {1}) / ({2} x {3}) x [({4} - {1}) / {1}]\n", Mdl.ToString("f2"), xo.ToString("f0"), Ece.ToString("f0"), I.ToString("E2"), h);
                    PresentCalculation.AppendFormat("\t\t   \t= {0}\n", this.eo.ToString("f4"));
                }
            }

            private void Step6(double tf, bool ContentCalculation = false)
            {
                // tf arrives as a parameter and is not read from a field, so Af holds the
                // thickness passed in the latest call. Step7 should get the same tf.
                this.Af = wf * tf;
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
                    PresentCalculation.AppendFormat("\t\t   \t= {0}\n", this.Af.ToString("f0"));
                }
            }

            private void Step7(double tf, bool ContentCalculation = false)
            {
                // The debonding strain limit, with the ply count fixed at 1. Example: fcd = 30,
                // Efd = 200000, tf = 1.2 gives 30 / 240000 = 1.25e-4, sqrt = 0.01118, times 0.41 ≈
                // 0.0046.
                efd = 0.41 * Math.Sqrt(fcd / (1f * Efd * tf));
                // efd keeps the uncapped value for the report. The working strain efe is capped
                // first at 0.008 and then at the rupture strain efu, and Steps 8 to 13.I use efe.
                double num = Math.Min(efd, 0.008);
                efe = Math.Min(num, efu);
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 7: DETERMINE THE DESIGN STRAIN OF THE FRP SYSTEM:\u0008b\n");
                    PresentCalculation.AppendFormat("\tThe design strain of FRP accounting for debonding failure mode ε_fd is calculated using (Eq.10-2 from 440.2R-08)\n");
                    PresentCalculation.AppendFormat("\t\tε_fd  \t= 0.41 x sqrt[f_c / (n x t_f x E_f)]\n");
                    PresentCalculation.AppendFormat("\t\t      \t= 0.41 x sqrt[{0} / (1 x {1} x {2})]\n", fcd.ToString("f2"), tf, Efd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t      \t= {0} {1} 0.008\n", efd.ToString("f4"), efd < 0.008 ? "<" : efd == 0.008 ? "=" : ">");
                    PresentCalculation.AppendFormat("\t⇒\tε_fd\t= {0}\n", num.ToString("f4"));
                    PresentCalculation.AppendFormat("\tBecause, ε_fd = {0} {2} ε_fu = {1}\n", efd.ToString("f4"), efu.ToString("f4"), num < efu ? "<" : efd == efu ? "=" : ">");
                    PresentCalculation.AppendFormat("\tSo, ε_f = {0} {1}\n", efe.ToString("f4"), num <= efu ? "debonding controls the design of the FRP systems\u0008g" : "the rupture strain controls the design of the FRP systems\u0008g");
                }
            }

            /// <summary>
            /// Returns true when the FRP ratio does not exceed the balanced ratio num9, meaning the
            /// laminate governs or the section is balanced. It returns false for an over-reinforced
            /// section. Af, efe and eo must already be set by Steps 5 to 7.
            /// </summary>
            private bool Step8(bool ContentCalculation = false)
            {
                // All three ratios divide by b x dst, including the compression steel ratio, which
                // matches the num9 expression below.
                double num = Af / (b * dst);
                double num2 = Ast / (b * dst);
                double num3 = Asc / (b * dst);
                // ece is reset to the ultimate concrete strain ec here, and again in Steps 11 and
                // 12, so the balanced strain profile always starts from that value.
                ece = ec;
                // Balanced neutral axis depth: strain varies linearly from ece at the top to efe +
                // eo at depth h, so the axis sits at ece / (total strain span) of h.
                double num4 = ((ece * h) / (efe + eo + ece));
                double num5 = fsd / Es;
                double num6;
                double num7 = (dsc / h);
                // num8 is the depth ratio at which the linear profile gives exactly the yield
                // strain num5. If dsc / h is no deeper than that, the compression bars reach yield
                // and num6 is capped at num5. Example: ece = 0.0035, num5 = 0.002175, span 0.0086
                // gives num8 ≈ 0.154, so dsc / h = 50 / 500 = 0.1 counts as yielded.
                double num8 = (ece - num5) / (efe + eo + ece);
                if (num7 <= num8) num6 = num5;
                else num6 = (ece - (dsc / h) * (efe + eo + ece));
                // The balanced FRP ratio comes from horizontal equilibrium at the balanced depth
                // num4: concrete block plus compression steel, less tension steel at yield,
                // divided by the FRP stress efe x Efd.
                double num9 = ((0.6 * fcd * num4 / dst - num2 * fsd + num3 * num6 * Es) / (efe * Efd));
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 8: DETERMINATION OF FAILURE MODEL:\u0008b\n");
                    PresentCalculation.AppendFormat("\t- The reinforcement ratio for the tensile steel reinforcement:\n");
                    PresentCalculation.AppendFormat("\t\tρ_st\t= A_st / (b x d_st)\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / ({1} x {2})\n", Ast.ToString("f0"), b, dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", num2.ToString("f4"));
                    PresentCalculation.AppendFormat("\t- The reinforcement ratio for the compressioin steel reinforcement:\n");
                    PresentCalculation.AppendFormat("\t\tρ_sc\t= A_sc / (b x d_st)\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / ({1} x {2})\n", Asc.ToString("f0"), b, dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", num3.ToString("f4"));
                    PresentCalculation.AppendFormat("\t- The reinforcement ratio for the composite:\n");
                    PresentCalculation.AppendFormat("\t\tρ_f\t= A_f / (b x d_st)\n");
                    PresentCalculation.AppendFormat("\t\t   \t= {0} / ({1} x {2})\n", Af.ToString("f0"), b, dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t   \t= {0}\n", num.ToString("f4"));
                    PresentCalculation.AppendFormat("\tBalanced strengthened cross-section:\n");
                    PresentCalculation.AppendFormat("\t  \t(ε_cu - ε_sc) / d_sc = (ε_f + ε_o + ε_cu) / h = ε_cu / x_n\n");
                    PresentCalculation.AppendFormat("\t⇒\tx_n\t= (ε_cu x h) / (ε_f + ε_o + ε_cu)\n");
                    PresentCalculation.AppendFormat("\t  \t   \t= ({0} x {1}) / ({2} + {3} + {0})\n", ece.ToString("f4"), h, efe.ToString("f4"), eo.ToString("f4"));
                    PresentCalculation.AppendFormat("\t  \t   \t= {0} (mm)\n", num4.ToString("f0"));
                    PresentCalculation.AppendFormat("\t⇒    \tε_sc\t= ε_cu x (1 - d_sc / x_n)\n");
                    PresentCalculation.AppendFormat("\tWhere:\tEqua.1\t=d_sc / h\n");
                    PresentCalculation.AppendFormat("\t      \t      \t={0} / {1}\n", dsc.ToString("f0"), h);
                    PresentCalculation.AppendFormat("\t      \t      \t={0}\n", num7.ToString("f3"));
                    PresentCalculation.AppendFormat("\t      \tEqua.2\t=(ε_cu - ε_st) / (ε_f + ε_o + ε_cu)\n");
                    PresentCalculation.AppendFormat("\t      \t      \t=({0} - {1}) / ({2} + {3} + {0})\n", ece.ToString("f4"), num5.ToString("f4"), efe.ToString("f4"), eo.ToString("f4"));
                    PresentCalculation.AppendFormat("\t      \t      \t= {0}\n", num8.ToString("f3"));
                    PresentCalculation.AppendFormat("\tBecause, Equa.1 = {0} {2} Equa.2 = {1}\n", num7.ToString("f3"), num8.ToString("f3"), num7 <= num8 ? "≤" : ">");
                    if (num7 <= num8)
                    {
                        PresentCalculation.AppendFormat("\t⇒    \tε_sc\t= ε_st = f_sd / E_s\n");
                        PresentCalculation.AppendFormat("\t      \t    \t= {0} / {1}\n", fsd.ToString("f0"), Es.ToString("f0"));
                        PresentCalculation.AppendFormat("\t      \t    \t= {0}\n", num6.ToString("f4"));
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\t⇒    \tε_sc\t= ε_cu - d_sc / h x (ε_f + ε_o + ε_cu)\n");
                        PresentCalculation.AppendFormat("\t      \t    \t= {0} - {1} / {2} x ({3} + {4} + {0})\n", ece.ToString("f4"), dsc.ToString("f0"), h, efe.ToString("f4"), eo.ToString("f4"));
                        PresentCalculation.AppendFormat("\t      \t    \t= {0}\n", num6.ToString("f4"));
                    }
                    PresentCalculation.AppendFormat("\tSo,\tρ_fn\t= (0.6 x x_n / d_st - ρ_st x f_sd + ρ_sc x ε_sc x E_s) / (ε_f x E_f)\n");
                    PresentCalculation.AppendFormat("\t   \t    \t= (0.6 x {0} / {1} - {2} x {3} + {4} x {5} x {6}) / ({7} x {8})\n", num4.ToString("f0"), dst.ToString("f0"), num2.ToString("f4"), fsd.ToString("f0"), num3.ToString("f4"), num6.ToString("f4"), Es.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t   \t    \t= {0}\n", num9.ToString("f4"));
                    // PresentResult is filled only inside this reporting branch. A call with
                    // ContentCalculation false leaves it untouched and still returns the mode
                    // through the return value.
                    if (num <= num9)
                    {
                        if (num < num9)
                        {
                            PresentCalculation.AppendFormat("\tBecause, ρ_f = {0} < ρ_fn = {1}\n", num.ToString("f4"), num9.ToString("f4"));
                            PresentCalculation.AppendFormat("\tSo, normal or under-reinforced cross-section, the composite sheet fails before (at the same time as) the concrete is crushed\u0008g\n");
                            PresentResult[0] = String.Format("Normal or under-reinforced cross-section, the composite sheet fails before the concrete is crushed.");
                        }
                        else
                        {
                            PresentCalculation.AppendFormat("\tBecause, ρ_f = ρ_fn = {0}\n", num.ToString("f4"));
                            PresentCalculation.AppendFormat("\tSo, balanced cross-section, the composite sheet fails at the same time as the concrete is crushed\u0008g\n");
                            PresentResult[0] = String.Format("Balanced cross-section, the composite sheet fails at the same time as the concrete is crushed.");
                        }
                        PresentResult[1] = "true";
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause, ρ_f = {0} > ρ_fn ={1}\n", num.ToString("f4"), num9.ToString("f4"));
                        PresentCalculation.AppendFormat("\tSo, over-reinforced cross-section, the composite sheet fails after the concrete is crushed\u0008g\n");
                        PresentResult[0] = String.Format("Over-reinforced cross-section, the composite sheet fails after the concrete is crushed.");
                        PresentResult[1] = "false";
                    }
                }
                // The same comparison as the report branch, evaluated whether or not a report was
                // requested.
                if (num <= num9) return true;
                else return false;
            }

            private bool Step9(bool ContentCalculation = false)
            {
                // Force equilibrium with both steel layers at fsd and the laminate at efe gives c
                // linearly. The 0.6 factor is the rounded product 0.67 x 0.9 of the printed block
                // equation.
                this.c = (Ast * fsd + efe * Efd * Af - Asc * fsd) / (0.6 * fcd * b);
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 9: FAILURE IN LAMINATE WITH YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\u0008b\n");
                    PresentCalculation.AppendFormat("\tAssumed yielding in the compression steel reinforcement:\n");
                    PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                    PresentCalculation.AppendFormat("\t\t0.67 x f_cd x 0.9 x b x c + A_sc x f_sd = A_st x f_sd + ε_f x E_f x A_f\n");
                    PresentCalculation.AppendFormat("\t⇒\tc\t= (A_st x f_sd + ε_f x E_f x A_f - A_sc x f_sd) / (0.6 x f_cd x b)\n");
                    PresentCalculation.AppendFormat("\t  \t \t= ({0} x {1} + {2} x {3} x {4} - {5} x {1}) / (0.6 x {6} x {7})\n", Ast.ToString("f0"), fsd.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), Asc.ToString("f0"), fcd.ToString("f0"), b);
                    PresentCalculation.AppendFormat("\t  \t \t= {0} (mm)\n", this.c.ToString("f0"));
                }
                // Steps 9 to 12 pass flags that follow their headings. The first flag is true for
                // the yielding cases (9, 11) and the third is true for the laminate-failure cases
                // (9, 10). This step returns the check's outcome, while Step10 and Step12 ignore
                // it.
                return CheckCompressionSteel(true, ContentCalculation, true);
            }

            private void Step10(bool ContentCalculation = false)
            {
                // Here the compression steel stress is taken as (c - dsc) / (h - c) x (efe + eo) x
                // Es. Multiplying the equilibrium by (h - c) and collecting terms gives a x c^2 +
                // num x c + num2 = 0, so num holds every linear term with its sign.
                double a = 0.6 * fcd * b;
                double num = -0.6 * fcd * b * h - (efe + eo) * Es * Asc - Ast * fsd - efe * Efd * Af;
                double num2 = (efe + eo) * Es * Asc * dsc + (Ast * fsd + efe * Efd * Af) * h;
                // The minus root is taken. The quadratic is positive at c = 0 and equals -(efe +
                // eo) x Es x Asc x (h - dsc) at c = h, so with Asc > 0 and h > dsc one root lies
                // between 0 and h and the other above h; the minus sign selects the one inside the
                // section.
                this.c = ((-num - Math.Sqrt(Math.Pow(num, 2f) - 4f * a * num2)) / (2f * a));
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 10: FAILURE IN LAMINATE WITHOUT YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\u0008b\n");
                    PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                    PresentCalculation.AppendFormat("\t\t0.67 x f_cd x 0.9 x b x c + (c - d_sc) / (h - c) x (ε_f + ε_o) x E_s x A_sc = A_s x f_sd + ε_f x E_f x A_f\n");
                    PresentCalculation.AppendFormat("\tWhere c can be solved with the help of a quadratic equation:\n");
                    PresentCalculation.AppendFormat("\t\tC_1 x c^2 + C_2 x c + C_3 = 0\n");
                    PresentCalculation.AppendFormat("\tWith:\tC_1 \t= 0.6 x f_cd x b\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= 0.6 x {0} x {1}\n", fcd.ToString("f0"), b);
                    PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", a.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \tC_2 \t= -0.6 x f_cd x b x h -(ε_f + ε_o) x E_s x A_sc - A_st x f_sd - ε_f x E_f x A_f\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= -0.6 x {0} x {1} x {2} - ({3} + {4}) x {5} x {6} - {7} x {8} - {3} x {9} x {10}\n", fcd.ToString("f0"), b, h, efe.ToString("f4"), eo.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), Efd.ToString("f0"), Af.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", num.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \tC_3 \t= (ε_f + ε_o) x E_s x A_sc x d_sc + (A_st x f_sd + ε_f x E_f x A_f) x h\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= ({0} + {1}) x {2} x {3} x {4} + ({5} x {6} + {0} x {8} x {9}) x {10}\n", efe.ToString("f4"), eo.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), h);
                    PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", num2.ToString("f0"));
                    PresentCalculation.AppendFormat("\t⇒   \tc   \t= [-C_2 - sqrt(C_2^2 - 4 x C_1 x C_3)] / (2 x C_1)\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= [-({1}) - sqrt(({1})^2 - 4 x {0} x {2})] / (2 x {0})\n", a.ToString("f0"), num.ToString("f0"), num2.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \t    \t= {0} (mm)\n", c.ToString("f0"));
                }
                CheckCompressionSteel(false, ContentCalculation, true);
            }
            private bool Step11(bool ContentCalculation = false)
            {
                // With concrete crushing, the laminate strain is (h - c) / c x ece - eo.
                // Multiplying the equilibrium by c gives the quadratic whose coefficients num and
                // num2 follow.
                ece = ec;
                double a = 0.6 * fcd * b;
                double num = Asc * fsd - Ast * fsd + (ece + eo) * Efd * Af;
                double num2 = -ece * Efd * Af * h;
                // num2 is negative while a is positive, so the roots have opposite signs and the
                // plus root is the only positive depth.
                this.c = ((-num + Math.Sqrt(Math.Pow(num, 2f) - 4f * a * num2)) / (2f * a));
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 11: CRUSHING OF CONCRETE AS WELL AS YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\u0008b\n");
                    PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                    PresentCalculation.AppendFormat("\t\t0.67 x f_cd x 0.9 b x c + A_sc x f_sd = A_st x f_st + [(h - c)/ c x ε_c - ε_o] x E_f x A_f\n");
                    PresentCalculation.AppendFormat("\tWhere c can be solved with the help of a quadratic equation:\n");
                    PresentCalculation.AppendFormat("\t\tC_1 x c^2 + C_4 x c + C_5 = 0\n");
                    PresentCalculation.AppendFormat("\tWith:\tC_1 \t= 0.6 x f_cd x b\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= 0.6 x {0} x {1}\n", fcd.ToString("f0"), b);
                    PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", a.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \tC_4 \t= A_sc x f_sd - A_st x f_sd + (ε_c + ε_o) x E_f x A_f\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= {0} x {1} - {2} x {1} + ({3} + {4}) x {5} x {6}\n", Asc.ToString("f0"), fsd.ToString("f0"), Ast.ToString("f0"), ece.ToString("f4"), eo.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", num.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \tC_5 \t= - ε_cu x E_f x A_f x h\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= - {0} x {1} x {2} x {3}\n", ece.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), h);
                    PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", num2.ToString("f0"));
                    PresentCalculation.AppendFormat("\t⇒   \tc   \t= [-C_4 + sqrt(C_4^2 - 4 x C_1 x C_5)] / (2 x C_1)\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n", a.ToString("f0"), num.ToString("f0"), num2.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \t    \t= {0} (mm)\n", c.ToString("f0"));
                }
                // The third flag is false here because this case is concrete crushing and not
                // laminate failure; the method returns the check's outcome.
                return CheckCompressionSteel(true, ContentCalculation, false);
            }

            private void Step12(bool ContentCalculation = false)
            {
                ece = ec;
                double a = 0.6 * fcd * b;
                // The compression steel stress is (c - dsc) / c x ece x Es, so after multiplying
                // by c the steel term adds ece x Es x Asc to the linear coefficient and -ece x Es
                // x Asc x dsc to the constant.
                double num = ece * Es * Asc - Ast * fsd + (ece + eo) * Efd * Af;
                double num2 = -ece * (Es * Asc * dsc + Efd * Af * h);
                // As in Step11, the negative constant num2 leaves exactly one positive root, which
                // the plus sign picks.
                this.c = ((-num + Math.Sqrt(Math.Pow(num, 2f) - 4f * a * num2)) / (2f * a));
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 12:\tCRUSHING OF CONCRETE WITHOUT YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\u0008b\n");
                    PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                    PresentCalculation.AppendFormat("\t\t0.67 x f_cd x 0.9 x b x c + [(c - d_sc) / c] x E_s x A_sc = A_st x f_sd + [(h - c) / c x ε_c - ε_o] x E_f x A_f\n");
                    PresentCalculation.AppendFormat("\tWhere c can be solved with the help of a quadratic equation:\n");
                    PresentCalculation.AppendFormat("\t\tC_1 x c^2 + C_6 x c + C_7 = 0\n");
                    PresentCalculation.AppendFormat("\tWith:\tC_1 \t= 0.6 x f_cd x b\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= 0.6 x {0} x {1}\n", fcd.ToString("f0"), b);
                    PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", a.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \tC_6 \t= ε_c x E_s x A_sc - A_st x f_sd + (ε_c + ε_o) x E_f x A_f\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= {0} x {1} x {2} - {3} x {4} + ({0} + {5}) x {6} x {7}\n", ece.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), eo.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", num.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \tC_7 \t= - ε_cu x (E_s x A_sc x d_sc + E_f x A_f x h)\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= - {0} x ({1} x {2} x {3} + {4} x {5} x {6})\n", ece.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"), Efd.ToString("f0"), Af.ToString("f0"), h);
                    PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", num2.ToString("f0"));
                    PresentCalculation.AppendFormat("\t⇒   \tc   \t= [-C_6 + sqrt(C_6^2 - 4 x C_1 x C_7)] / (2 x C_1)\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n", a.ToString("f0"), num.ToString("f0"), num2.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \t    \t= {0} (mm)\n", c.ToString("f0"));
                }
                CheckCompressionSteel(false, ContentCalculation, false);
            }

            private bool Step13I(bool ContentCalculation = false)
            {
                // Moments are taken about the centroid of the concrete block, at 0.45 c, which is
                // half of the 0.9 c block depth. Each steel layer uses fsd, the laminate uses efe
                // x Efd, and dividing by 10^6 turns Nmm into kNm. c must come from Steps 9 to 12.
                Mrd = ((Asc * fsd * (0.45 * c - dsc) + Ast * fsd * (dst - 0.45 * c) + efe * Efd * Af * (h - 0.45 * c)) / Math.Pow(10, 6));
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 13.I: FLEXURAL CAPACITY AFTER STRENGTHENING IN CASE FAILURE IN LAMINATE WITH YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\u0008b\n");
                    PresentCalculation.AppendFormat("\tDesign bending moment capacity:\n");
                    PresentCalculation.AppendFormat("\t\tM_rd\t= A_sc x f_sd x (0.45 x c - d_sc) + A_st x f_sd x (d_st - 0.45 x c) + ε_f x E_f x A_f x (h - 0.45 x c)\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x {1} x (0.45 x {2} - {3}) + {4} x {1} x ({5} - 0.45 x {2}) + {6} x {7} x {8} x ({9} - 0.45 x {2})\n", Asc.ToString("f0"), fsd.ToString("f0"), c.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), h);
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Nmm) = {1} (kNm)\n", (Mrd * Math.Pow(10, 6)).ToString("f0"), Mrd.ToString("f2"));
                    // CheckMrd runs only when a report is requested, whereas the comparison with
                    // Mrq below runs on every call.
                    CheckMrd(this.Mrd, false);
                }
                // True means the strengthened capacity meets or exceeds the required moment Mrq;
                // equality counts as sufficient.
                if (Mrd >= Mrq) return true;
                else return false;
            }
        }
    }
}

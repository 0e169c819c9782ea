/*
 * Runs the flexural design steps for an FRP-strengthened rectangular beam. Step9 finds the neutral
 * axis depth by iteration when the laminate governs. Step10 solves for it directly when the
 * concrete crushes. Step11 turns that depth into a moment capacity. Step12 checks the service
 * stress in the steel, and Step13 checks the service stress in the FRP. The steps pass results to
 * one another through shared fields such as c, ece, fsd, psi, dg, kd and fss, so each later step
 * uses whatever an earlier one left there. When ContentCalculation is true, each step also writes
 * its working to PresentCalculation. The doubly reinforced constructor writes report headers and
 * then calls Calculation.
 */
using FRB_BeamBending.Variables;
using System;
using System.Linq;

namespace FRB_BeamBending.Solutions
{
    public partial class SolutionFIB : BaseSolution
    {
        private partial class CaseSinglyReinforced : BaseCaseCalculationFIB14
        {

            // Purpose: Find the neutral axis depth.
            private void Step9(bool ContentCalculation = false)
            {
                // Starting guess for the neutral axis depth, for example dst = 450 gives c = 90.
                // Later passes of the loop replace it.
                c = 0.2 * dst;
                double c2_1, c2_2, c2_3;
                // k counts passes. On pass 1 the report writes the full derivation and the first
                // trial uses plain substitution. From pass 2 on, the next trial is damped by
                // averaging.
                int k = 1;
                // The loop has no pass limit. It exits only when a new root lands within 1 of the
                // trial depth that produced it.
                while (true)
                {
                    // c1 keeps this pass's trial depth fixed while the strains, stresses and
                    // stress block factors are worked out from it. c itself is overwritten at the
                    // end of the pass.
                    double c1 = c;
                    // Limited check concrete strain
                    ece = (efe + eo) * (c1 / (h - c1));
                    // Reinforcing strain and stress
                    est = (efe + eo) * (dst - c) / (h - c);
                    // Elastic, perfectly plastic steel. For example, Es = 200000 and est = 0.0025
                    // give 500, which is above fyk = 420, so fsd is capped at 420.
                    if (Es * est <= fyk)
                        fsd = Es * est;
                    else
                        fsd = fyk;

                    // The stress block factors switch formula at a concrete strain of 0.002. For
                    // example, ece = 0.001 gives psi ≈ 0.417 and dg = 7/20 = 0.35. For ece =
                    // 0.0035 the other branch gives psi ≈ 0.810 and dg ≈ 0.416.
                    if (ece <= 0.002)
                    {
                        psi = 1000 * ece * (0.5 - 1000.0 / 12 * ece);
                        dg = (8.0 - 1000 * ece) / (4 * (6 - 1000 * ece));
                    }
                    else
                    {
                        psi = 1 - 2.0 / (3000 * ece);
                        dg = (1000 * ece * (3000 * ece - 4) + 2) / (2000 * ece * (3000 * ece - 2));
                    }

                    // Concrete compression 0.85·psi·b·c·Ece·ece/γ, with ece = (efe+eo)·c/(h−c), is
                    // set equal to the tension Ast·fsd + Af·Efd·efe. Multiplying through by (h−c)
                    // gives A·c² + B·c + C = 0 with these three coefficients.
                    c2_1 = 0.85 * psi * b * Ece / FactorPartialConcrete * (efe + eo);
                    c2_2 = Ast * fsd + Af * Efd * efe;
                    // C equals −B·h. With A and B positive, C is negative, so B²−4AC is larger
                    // than B² and the root taken with +sqrt is the positive one.
                    c2_3 = -(Ast * fsd + Af * Efd * efe) * h;
                    // The root depends on psi and fsd, which were computed from c1. So c2_4
                    // differs from c1 until the trial depth is consistent with its own stress
                    // state.
                    double c2_4 = (-c2_2 + Math.Sqrt(Math.Pow(c2_2, 2) - 4 * c2_1 * c2_3)) / (2 * c2_1);

                    // The derivation text uses only the first pass's values. After it comes a
                    // table header, and then one row is appended for every pass.
                    if (ContentCalculation)
                    {
                        // Part of report in Step 9
                        if (k == 1)
                        {
                            PresentCalculation.AppendFormat("\nSTEP 9: FAILURE IN LAMINATE WITH YIELDING IN THE COMPRESSION STEEL REINFORCEMENT\u0008b\n");
                            PresentCalculation.AppendFormat("\tAssume\tc\t= 0.20 x d_st\n");
                            PresentCalculation.AppendFormat("\t      \t \t= 0.20 x {0}\n", dst.ToString("f0"));
                            PresentCalculation.AppendFormat("\t      \t \t= {0} (mm)\n", c1.ToString("f0"));
                            PresentCalculation.AppendFormat("\tThe value of the c is adjusted after checking equilibrium.\n");
                            PresentCalculation.AppendFormat("\tFailure in laminate:\n");
                            PresentCalculation.AppendFormat("\t\tε_fe\t= ε_f = {0}\n", efe.ToString("f4"));
                            PresentCalculation.AppendFormat("\t\tε_ce \t= (ε_fe + ε_o) x [c / (h - c)]\n");
                            PresentCalculation.AppendFormat("\t\t    \t= ({0} + {1}) x [{2} / ({3} - {2})]\n",
                                efe.ToString("f4"), eo.ToString("f4"), c1.ToString("f0"), h);
                            PresentCalculation.AppendFormat("\t\t    \t= {0}\n", ece.ToString("f4"));
                            PresentCalculation.AppendFormat("\tThe strain and stress in the reinforcing steel:\n");
                            PresentCalculation.AppendFormat("\t\tε_s \t= (ε_fe + ε_o) x [(d_st - c) / (h - c)]\n");
                            PresentCalculation.AppendFormat("\t\t    \t= ({0} + {1}) x [({2} - {3}) / ({4} - {3})]\n",
                                efe.ToString("f4"), eo.ToString("f4"), dst.ToString("f0"), c1.ToString("f0"), h);
                            PresentCalculation.AppendFormat("\t\t    \t= {0}\n", est.ToString("f4"));
                            PresentCalculation.AppendFormat("\t\tf_s\t= E_s x ε_s\n");
                            PresentCalculation.AppendFormat("\t\t   \t= {0} x {1}\n", Es, est.ToString("f4"));
                            if (Es * est <= fyk)
                                PresentCalculation.AppendFormat("\t\t   \t= {0} (Mpa) ≤ f_yk = {1} (Mpa)\n", (Es * est).ToString("f0"), fyk.ToString("f0"));
                            else
                                PresentCalculation.AppendFormat("\t\t  \t= {0} (Mpa) > f_yk = {1} (Mpa)\n", (Es * est).ToString("f0"), fyk.ToString("f0"));
                            PresentCalculation.AppendFormat("\tSo,\tf_s\t= {0} (Mpa)\n", fsd.ToString("f0"));
                            PresentCalculation.AppendFormat("\tApproximate stress block factors:\n");
                            if (ece <= 0.002)
                            {
                                PresentCalculation.AppendFormat("\t  \tε_c = {0}0.002\n",
                                    ece < 0.002 ? ece.ToString("f4") + " < " : "");
                                PresentCalculation.AppendFormat("\t⇒\tψ  \t= 1000 x ε_c x (0.5 - 1000/12 x ε_c)\n");
                                PresentCalculation.AppendFormat("\t  \t   \t= 1000 x {0} x (0.5 - 1000/12 x {0})\n", ece.ToString("f4"));
                                PresentCalculation.AppendFormat("\t  \t   \t= {0}\n", psi.ToString("f2"));
                                PresentCalculation.AppendFormat("\t⇒\tδ_G\t= (8 - 1000 x ε_c) / [4 x (6 - 1000 x ε_c)]\n");
                                PresentCalculation.AppendFormat("\t  \t   \t= (8 - 1000 x {0}) / [4 x (6 - 1000 x {0})]\n", ece.ToString("f4"));
                                PresentCalculation.AppendFormat("\t  \t   \t= {0}\n", dg.ToString("f2"));
                            }
                            else
                            {
                                PresentCalculation.AppendFormat("\t  \tε_c = {0}\n", ece.ToString("f4") + " > 0.002");
                                PresentCalculation.AppendFormat("\t⇒\tψ  \t= 1 - 2 / (3000 x ε_c)\n");
                                PresentCalculation.AppendFormat("\t  \t   \t= 1 - 2 / (3000 x {0})\n", ece.ToString("f4"));
                                PresentCalculation.AppendFormat("\t  \t   \t= {0}\n", psi.ToString("f2"));
                                PresentCalculation.AppendFormat("\t⇒\tδ_G\t= [1000 x ε_c x (3000 x ε_c - 4) + 2] / [2000 x ε_c x (3000 x ε_c - 2)]\n");
                                PresentCalculation.AppendFormat("\t  \t   \t= [1000 x {0} x (3000 x {0} - 4) + 2] / [2000 x {0} x (3000 x {0} - 2)]\n", ece.ToString("f4"));
                                PresentCalculation.AppendFormat("\t  \t   \t= {0}\n", dg.ToString("f2"));
                            }
                            PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                            PresentCalculation.AppendFormat("\t  \t0.85 x ψ x b x c x f_cd = A_s1 x f_yd + A_f x E_f x ε_f\n");
                            PresentCalculation.AppendFormat("\t⇒\t0.85 x ψ x b x c x (E_c x ε_c)/γ_c = A_s1 x f_yd + A_f x E_f x ε_f\n");
                            PresentCalculation.AppendFormat("\t⇒\t0.85 x ψ x b x c x E_c / γ_c x (ε_f + ε_o) x [c / (h - c)] = A_s1 x f_yd + A_f x E_f x ε_f\n");
                            PresentCalculation.AppendFormat("\t⇒\t0.85 x ψ x b x E_c / γ_c x (ε_f + ε_o) x c^2 + (A_s1 x f_yd + A_f x E_f x ε_f) x c - (A_s1 x f_yd + A_f x E_f x ε_f) x h = 0\n");
                            PresentCalculation.AppendFormat("\tWith: \tA\t= 0.85 x ψ x b x E_c / γ_c x (ε_f + ε_o)\n");
                            PresentCalculation.AppendFormat("\t      \t \t= 0.85 x {0} x {1} x {2} / {3} x ({4} + {5})\n", psi.ToString("f2"), b, Ece.ToString("f0"), FactorPartialConcrete, efe.ToString("f4"), eo.ToString("f4"));
                            PresentCalculation.AppendFormat("\t      \t \t= {0}\n", c2_1.ToString("f0"));
                            PresentCalculation.AppendFormat("\t      \tB\t= A_s1 x f_yd + A_f x E_f x ε_f\n");
                            PresentCalculation.AppendFormat("\t      \t \t= {0} x {1} + {2} x {3} x {4}\n", Ast.ToString("f0"), fsd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), efe.ToString("f4"));
                            PresentCalculation.AppendFormat("\t      \t \t= {0}\n", c2_2.ToString("f0"));
                            PresentCalculation.AppendFormat("\t      \tC\t= -(A_s1 x f_yd + A_f x E_f x ε_f) x h\n");
                            PresentCalculation.AppendFormat("\t      \t \t= -({0} x {1} + {2} x {3} x {4}) x {5}\n", Ast.ToString("f0"), fsd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), efe.ToString("f4"), h);
                            PresentCalculation.AppendFormat("\t      \t \t= {0}\n", c2_3.ToString("f0"));
                            PresentCalculation.AppendFormat("\t⇒    \tc\t= [-B + sqrt(B^2 - 4 x A x C)] / (2 x A)\n");
                            PresentCalculation.AppendFormat("\t      \t \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n", c2_1.ToString("f0"), c2_2.ToString("f0"), c2_3.ToString("f0"));
                            PresentCalculation.AppendFormat("\t      \t \t= {0}\n", c2_4.ToString("f0"));
                            PresentCalculation.AppendFormat("\tSteps were repeated several times with different values of c until equilibrium was achieved.\n");



                            // Column headings of the iteration table, in the same order as the
                            // values written on each row below.
                            PresentCalculation.AppendFormat("\t{0,12}{1,12}{2,12}{3,12}{4,12}{5,16}{6,15}{7,14}{8,15}{9,13}{10,15}{11,19}\n",
                                "No.", "c_1", "ψ", "δ_G", "ε_s", "f_s", "ε_ce", "ε_fe", "C_1", "C_2", "C_3", "c_2");
                        }

                        // One row per pass: the pass number, the trial depth, the block factors,
                        // the strains, stress and coefficients, and the resulting root.
                        PresentCalculation.AppendFormat("\t{0,12:00}{1,12:0}{2,12:0.00}{3,12:0.00}{4,12:0.0000}{5,12:0.00}{6,12:0.0000}{7,12:0.0000}{8,12:0}{9,12:0}{10,12:0}{11,12:0}\n",
                            k, c1, psi, dg, est, fsd, ece, efe, c2_1, c2_2, c2_3, c2_4);
                    }

                    // Convergence tolerance is 1 unit of depth, which the report prints as mm. The
                    // accepted depth is the new root, not the trial depth.
                    if (Math.Abs(c2_4 - c1) < 1)
                    {
                        c = c2_4;
                        break;
                    }
                    else
                    {
                        // Worked case: c1 = 90 gives root 96, so on pass 1 c becomes 96. Then c1 =
                        // 96 gives root 94, so on pass 2 c becomes (96+94)/2 = 95. Averaging damps
                        // swings between successive roots.
                        if (k < 2)
                            c = c2_4;
                        else
                            c = (c1 + c2_4) / 2;
                    }

                    k += 1;
                }


                // The closing summary reprints A, B and C from the final pass. The depth shown is
                // the converged c.
                if (ContentCalculation)
                {
                    // Part of report in Step 9
                    PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                    PresentCalculation.AppendFormat("\tWith: \tA\t= 0.85 x ψ x b x E_c / γ_c x (ε_f + ε_o)\n");
                    PresentCalculation.AppendFormat("\t      \t \t= 0.85 x {0} x {1} x {2} / {3} x ({4} + {5})\n", psi.ToString("f2"), b, Ece.ToString("f0"), FactorPartialConcrete, efe.ToString("f4"), eo.ToString("f4"));
                    PresentCalculation.AppendFormat("\t      \t \t= {0}\n", c2_1.ToString("f0"));
                    PresentCalculation.AppendFormat("\t      \tB\t= A_s1 x f_yd + A_f x E_f x ε_f\n");
                    PresentCalculation.AppendFormat("\t      \t \t= {0} x {1} + {2} x {3} x {4}\n", Ast.ToString("f0"), fsd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), efe.ToString("f4"));
                    PresentCalculation.AppendFormat("\t      \t \t= {0}\n", c2_2.ToString("f0"));
                    PresentCalculation.AppendFormat("\t      \tC\t= -(A_s1 x f_yd + A_f x E_f x ε_f) x h\n");
                    PresentCalculation.AppendFormat("\t      \t \t= -({0} x {1} + {2} x {3} x {4}) x {5}\n", Ast.ToString("f0"), fsd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), efe.ToString("f4"), h);
                    PresentCalculation.AppendFormat("\t      \t \t= {0}\n", c2_3.ToString("f0"));
                    PresentCalculation.AppendFormat("\t⇒    \tc\t= [-B + sqrt(B^2 - 4 x A x C)] / (2 x A)\n");
                    PresentCalculation.AppendFormat("\t      \t \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n", c2_1.ToString("f0"), c2_2.ToString("f0"), c2_3.ToString("f0"));
                    PresentCalculation.AppendFormat("\t      \t \t= {0} (mm)\n", c.ToString("f0"));
                }
            }

            // Purpose: Checks the concrete in compression.
            private void Step10(bool ContentCalculation = false)
            {
                // Concrete crushing case: the top strain is fixed at ec and the stress block
                // factors at 0.8 and 0.4, so no iteration is needed. fsd is not recomputed here,
                // so the value already in that field is used.
                ece = ec;
                psi = 0.8;
                dg = 0.4;
                // The laminate strain is taken as ece·(h−c)/c − eo. Substituting it into the force
                // balance and multiplying by c gives A·c² + B·c + C = 0 with these coefficients.
                double c2_1 = 0.85 * psi * b * (Ece * ece) / FactorPartialConcrete;
                double c2_2 = Af * Efd * ece + Af * Efd * eo - Ast * fsd;
                // C is negative when Af, Efd, ece and h are positive, so the +sqrt root is the
                // positive depth. This solution leaves efe unchanged.
                double c2_3 = -Af * Efd * ece * h;
                c = (-c2_2 + Math.Sqrt(Math.Pow(c2_2, 2) - 4 * c2_1 * c2_3)) / (2 * c2_1);

                if (ContentCalculation)
                {
                    // Part of report in Step 10
                    PresentCalculation.AppendFormat("\nSTEP 10: FAILURE - CONCRETE CRUSHING:\u0008b\n");
                    PresentCalculation.AppendFormat("\tStress block coefficients:\n");
                    PresentCalculation.AppendFormat("\t\tψ  \t=0.8\n");
                    PresentCalculation.AppendFormat("\t\tδ_G\t=0.4\n");
                    PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                    PresentCalculation.AppendFormat("\t  \t0.85 x ψ x b x c x f_cd = A_s1 x f_yd + A_f x E_f x ε_f\n");
                    PresentCalculation.AppendFormat("\t⇒\t0.85 x ψ x b x c x (E_c x ε_c) / γ_c = A_s1 x f_yd + A_f x E_f x [ε_c x (h - x) / x - ε_o]\n");
                    PresentCalculation.AppendFormat("\t⇒\t0.85 x ψ x b x (E_c x ε_c) / γ_c x c^2 + (A_f x E_f x ε_c + A_f x E_f x ε_o - A_s1 x f_yd) x c - A_f x E_f x ε_c x h = 0\n");
                    PresentCalculation.AppendFormat("\t⇒\tAc^2 + Bc + C = 0\n");
                    PresentCalculation.AppendFormat("\tWith:\tA\t= 0.85 x ψ x b x (E_c x ε_c) / γ_c\n");
                    PresentCalculation.AppendFormat("\t     \t \t= 0.85 x {0} x {1} x ({2} x {3}) / {4}\n", psi.ToString("f2"), b, Ece.ToString("f0"), ece.ToString("f4"), FactorPartialConcrete);
                    PresentCalculation.AppendFormat("\t     \t \t= {0}\n", c2_1.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \tB\t= A_f x E_f x ε_c + A_f x E_f x ε_o - A_s1 x f_yd\n");
                    PresentCalculation.AppendFormat("\t     \t \t= {0} x {1} x {2} + {0} x {1} x {3} - {4} x {5}\n", Af.ToString("f0"), Efd.ToString("f0"), ece.ToString("f4"), eo.ToString("f4"), Ast.ToString("f0"), fsd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \t \t= {0}\n", c2_2.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \tC\t= - A_f x E_f x ε_c x h\n");
                    PresentCalculation.AppendFormat("\t     \t \t= - {0} x {1} x {2} x {3}\n", Af.ToString("f0"), Efd.ToString("f0"), ece.ToString("f4"), h.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \t \t={0}\n", c2_3.ToString("f0"));
                    PresentCalculation.AppendFormat("\t⇒\tc\t= [-B + sqrt(B^2 - 4 x A x C)] / (2 x A)\n");
                    PresentCalculation.AppendFormat("\t⇒\t \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n", c2_1.ToString("f0"), c2_2.ToString("f0"), c2_3.ToString("f0"));
                    PresentCalculation.AppendFormat("\t⇒\t \t= {0} (mm)\n", c.ToString("f0"));
                }

            }
            // Purpose: Calculates flexural capacity.
            private bool Step11(bool ContentCalculation = false)
            {
                // Steel and FRP forces multiplied by their lever arms to the compression
                // resultant, which sits at dg·c below the top. The FRP arm is measured from h.
                // Dividing by 10^6 turns N·mm into kN·m. Example: 1000·400·(450−40) +
                // 100·200000·0.008·(500−40) ≈ 2.376e8 N·mm, which is 237.6 kN·m.
                Mrd = (Ast * fsd * (dst - dg * c) + Af * Efd * efe * (h - dg * c)) / Math.Pow(10, 6);

                if (ContentCalculation)
                {
                    // Part of report in Step 11
                    PresentCalculation.AppendFormat("\nSTEP 11: FLEXURAL CAPACITY AFTER STRENGTHENING:\u0008b\n");
                    PresentCalculation.AppendFormat("\tDesign bending moment capacity:\n");
                    PresentCalculation.AppendFormat("\t\tM_Rd\t= A_s1 x f_s x (d - δ_G x c) + A_f x E_f x ε_f x (h - δ_G x c)\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x {1} x ({2} - {3} x {4}) + {5} x {6} x {7} x ({8} - {3} x {4})\n",
                        Ast.ToString("f0"), fsd.ToString("f0"), dst.ToString("f0"), dg.ToString("f2"), c.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), efe.ToString("f4"), h);
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Nmm) = {1} (kNm)\n",
                        (Mrd * Math.Pow(10, 6)).ToString("E2"), Mrd.ToString("f2"));

                    // An exact match counts as passing. The printed sign shows "=" only when the
                    // two values are equal.
                    if (Mrd >= Mrq)
                    {
                        PresentCalculation.AppendFormat("\tBecause, M_rd = {0} (kNm) {2} M_rq = {1} (kNm)\n", Mrd.ToString("f2"), Mrq.ToString("f2"), Mrd > Mrq ? ">" : "=");
                        PresentCalculation.AppendFormat("\tSo, the strengthened section is capable of sustaining the new required moment strength.\u0008g\n");
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause, M_rd = {0} (kNm) < M_rq = {1} (kNm)\n", Mrd.ToString("f2"), Mrq.ToString("f2"));
                        PresentCalculation.AppendFormat("\tSo, the strengthened section is not capable of sustaining the new required moment strength.\u0008r\n");
                    }
                }

                // The result matches the report: capacity at or above the required moment passes.
                if (Mrd >= Mrq)
                    return true;
                else
                    return false;
            }
            // Purpose: Checks the service stresses in the steel and FRP reinforcements.
            private bool Step12(bool ContentCalculation = false)
            {
                // Reinforcement ratios for steel and FRP, both taken over b·dst.
                double c12_1 = Ast / (b * dst);
                double c12_2 = Af / (b * dst);

                // Cracked elastic neutral axis factor, with the FRP placed at depth h. Example: ρs
                // = 0.01 and Es/Ece = 8 give 0.08. Ignoring the FRP term, k = sqrt(0.0064 + 0.16)
                // − 0.08 ≈ 0.328.
                double beta = Math.Sqrt(Math.Pow(c12_1 * Es / Ece + c12_2 * Efd / Ece, 2) + 2 * (c12_1 * Es / Ece + c12_2 * Efd / Ece * (h / dst))) - (c12_1 * Es / Ece + c12_2 * Efd / Ece);
                // kd is the cracked neutral axis depth. Step13 reads it together with fss, so
                // Step12 must run before Step13.
                kd = beta * dst;

                // Service steel stress. Ms is scaled from kN·m to N·mm. The eo term adds the FRP's
                // initial strain contribution to the numerator. The denominator sums the steel and
                // FRP stiffness terms about the cracked section.
                fss = (Ms * Math.Pow(10, 6) + eo * Af * Efd * (h - kd / 3)) * (dst - kd) * Es / (Ast * Es * (dst - kd / 3) * (dst - kd) + Af * Efd * (h - kd / 3) * (h - kd));

                if (ContentCalculation)
                {
                    // Part of report in Step 12
                    PresentCalculation.AppendFormat("\nSTEP 12: CHECK SERVICE STRESSES IN THE REINFORCING STEEL AND THE FRP.\u0008b\n");
                    PresentCalculation.AppendFormat("\tCalculate the elastic depth to the cracked neutral axis. This can be simplified ");
                    PresentCalculation.AppendFormat("for a rectangular beam without compression reinforcement as follows:\n");
                    PresentCalculation.AppendFormat("\t\tk \t= sqrt[(ρ_s x E_s / E_c + ρ_f x E_f / E_c )^2\n");
                    PresentCalculation.AppendFormat("\t\t  \t+ 2 x [ ρ_s x E_s / E_c + ρ_f x E_f / E_c x ( d_f / d )] ]\n");
                    PresentCalculation.AppendFormat("\t\t  \t- (ρ_s x E_s / E_c + ρ_f x E_f / E_c )\n");
                    PresentCalculation.AppendFormat("\t\t  \t= sqrt[({0} x {1} / {2} + {3} x {4} / {2} )^2\n", c12_1.ToString("f4"), Es, Ece.ToString("f0"), c12_2.ToString("f4"), Efd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t  \t+ 2 x [ {0} x {1} / {2} + {3} x {4} / {2} x ( {5} / {6} )] ]\n", c12_1.ToString("f4"), Es, Ece.ToString("f0"), c12_2.ToString("f4"), Efd.ToString("f0"), h, dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t  \t- ({0} x {1} / {2} + {3} x {4} / {2} )\n", c12_1.ToString("f4"), Es, Ece.ToString("f0"), c12_2.ToString("f4"), Efd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t  \t= {0}\n", beta.ToString("f3"));
                    PresentCalculation.AppendFormat("\t\tkd\t= {0} x {1}\n", beta.ToString("f3"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t  \t= {0} (mm)\n", kd.ToString("f0"));
                    PresentCalculation.AppendFormat("\tCalculate the stress level in the reinforcing steel using Eq.10-14 ");
                    PresentCalculation.AppendFormat("and verify that it is less than the recommended limit per Eq.10-6 (from 440.2R-08):\n");
                    PresentCalculation.AppendFormat("\t\tf_s,s\t= ([ M_s + ε_bi x A_f x E_f x ( d_f - kd / 3 )] x ( d - kd ) x E_s )\n");
                    PresentCalculation.AppendFormat("\t\t     \t/ ( A_s x E_s x ( d - kd / 3) x ( d - kd ) + A_f x E_f x ( d_f - kd / 3) x ( d_f - kd ) )\n");
                    PresentCalculation.AppendFormat("\t\tf_s,s\t= ([ {0} + {1} x {2} x {3} x ( {4} - {5} / 3 )] x ( {6} - {5} ) x {7} )\n",
                        (Ms * Math.Pow(10, 6)).ToString("E3"), eo.ToString("f4"), Af.ToString("f0"), Efd.ToString("f0"), h.ToString("f0"), kd.ToString("f0"), dst.ToString("f0"), Es);
                    PresentCalculation.AppendFormat("\t\t     \t/ ( {0} x {1} x ( {2} - {3} / 3) x ( {2} - {3} ) + {4} x {5} x ( {6} - {3} / 3) x ( {6} - {3} ) )\n",
                        Ast.ToString("f0"), Es, dst.ToString("f0"), kd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), h);
                    PresentCalculation.AppendFormat("\t\t     \t= {0} ( N/mm^2 )\n", fss.ToString("f0"));

                    // The steel service limit is 0.8·fyk, and stresses exactly at the limit pass.
                    if (fss <= 0.8 * fyk)
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_s,s = {0}0.8 x f_y = {1} (N/mm^2)\n", fss <= 0.8 * fyk ? fss.ToString("f0") + " (N/mm^2) < " : "= ", (0.8 * fyk).ToString("f0"));
                        PresentCalculation.AppendFormat("\tThe stress level in the reinforcing steel is within the recommended limit.\u0008g\n", fss.ToString("f0"), (0.8 * fyk).ToString("f0"));
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_s,s = {0} ( N/mm^2 ) > 0.8 x f_y = {1} ( N/mm^2 )\n", fss.ToString("f0"), (0.8 * fyk).ToString("f0"));
                        PresentCalculation.AppendFormat("\tThe stress level in the reinforcing steel is not within the recommended limit.\u0008r\n", fss.ToString("f0"), (0.8 * fyk).ToString("f0"));
                    }
                }

                // The return value uses the same 0.8·fyk test as the report.
                if (fss <= 0.8 * fyk)
                    return true;
                else
                    return false;
            }
            // Purpose: Checks the creep rupture limit at service of the FRP.
            private bool Step13(bool ContentCalculation = false)
            {
                // FRP service stress is derived from the steel stress. It is scaled by the modular
                // ratio Efd/Es and by the ratio of the distances from kd to h and to dst, and then
                // reduced by the initial strain times Efd.
                ffs = fss * (Efd / Es) * (h - kd) / (dst - kd) - eo * Efd;

                if (ContentCalculation)
                {
                    // Part of report in Step 13
                    PresentCalculation.AppendFormat("\nSTEP 13: CHECK CREEP RUPTURE LIMIT AT SERVICE OF THE FRP.\u0008b\n");
                    PresentCalculation.AppendFormat("\tCalculate the stress level in the FRP using Eq. 10-15 and verify that it is less than creep-rupture ");
                    PresentCalculation.AppendFormat("stress limit given in Table 10.1 (from 440.2R-08).\n");
                    PresentCalculation.AppendFormat("\tAssume that the full service load is sustained.\n");
                    PresentCalculation.AppendFormat("\t\tf_f,s\t= f_s,s x ( E_f / E_s ) x [( d_f - kd ) / ( d - kd )] - ε_bi x E_f\n");
                    PresentCalculation.AppendFormat("\t\t     \t= {0} x ( {1} / {2} ) x [( {3} - {4} ) / ( {5} - {4} )] - {6} x {1}\n",
                        fss.ToString("f0"), Efd.ToString("f0"), Es.ToString("f0"), h, kd.ToString("f0"), dst.ToString("f0"), eo.ToString("f4"));
                    PresentCalculation.AppendFormat("\t\t     \t= {0} ( N/mm^2 )\n", ffs.ToString("f0"));

                    PresentCalculation.AppendFormat("\tFor a carbon FRP system, the sustained plus cyclic stress limit is obtained from Table 10.1 (from 440.2R-08):\n");
                    PresentCalculation.AppendFormat("\t\tSustained plus cyclic stress limit = 0.55 x f_f,u\n");
                    PresentCalculation.AppendFormat("\t\t0.55 x f_f,u = 0.55 x {0} = {1} ( N/mm^2 )\n", ffk.ToString("f0"), (0.55 * ffk).ToString("f0"));
                    // The FRP limit is 0.55 of ffk, and equality passes.
                    if (ffs <= 0.55 * ffk)
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_f,s = {0} ( N/mm^2 ) < 0.55 x f_f,u = {1} ( N/mm^2 )\n",
                            ffs.ToString("f0"), (0.55 * ffk).ToString("f0"));
                        PresentCalculation.AppendFormat("\tThe stress level in the FRP is within the recommended sustained plus cyclic stress limit.\u0008g\n");
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_f,s = {0} ( N/mm^2 ) > 0.55 x f_f,u = {1} ( N/mm^2 )\n",
                            ffs.ToString("f0"), (0.55 * ffk).ToString("f0"));
                        PresentCalculation.AppendFormat("\tThe stress level in the FRP is not within the recommended sustained plus cyclic stress limit.\u0008r\n");
                    }
                }
                // The pass result uses the same 0.55·ffk test as the report.
                if (ffs <= 0.55 * ffk)
                    return true;
                else
                    return false;
            }
        }
        private partial class CaseDoublyReinforced : BaseCaseCalculationFIB14
        {
            /// <summary>
            /// The base constructor runs first. Only after that are the case name and headers set
            /// and Calculation invoked.
            /// </summary>
            public CaseDoublyReinforced(ParameterLoad DataLoad, ParameterBeam DataBeam, bool CalMinThickFRP = false) :
                base(DataLoad, DataBeam, CalMinThickFRP)
            {
                // NameCase is written into the second report header line, so it must be set before
                // that line is appended.
                NameCase = "FIB 14 - DOUBLY REINFORCED CROSS SECTION";
                PresentCalculation.AppendLine("CALCULATION DETAILS\u0008bheader1");
                PresentCalculation.AppendLine(NameCase + "\u0008bheader2\n");
                // Calculation runs during construction. The header lines appended just above
                // therefore come before anything Calculation adds to PresentCalculation.
                Calculation(CalMinThickFRP);
            }


        }

    }
}

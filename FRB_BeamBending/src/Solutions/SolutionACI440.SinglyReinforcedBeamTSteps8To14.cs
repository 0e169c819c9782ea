/*
 * Computes the flexural check of an FRP-strengthened, singly reinforced T-beam. It starts from a
 * trial neutral-axis depth c, then iterates strain compatibility, steel stress and force
 * equilibrium until c settles. It then derives the design moment and the service stress in the
 * steel. Every step reads and writes fields shared by the whole case object, including c, ece,
 * efe, est, fsd, Beta1, Alpha1, Mrd, kd and fss. Step8 must run before Step12, because Step12
 * loops over Steps 9 to 11 starting from the c already stored. Step13 relies on the values Step12
 * leaves behind. Each step writes its narrative to PresentCalculation only when ContentCalculation
 * is true.
 */
using System.Collections.Generic;
using System;

    namespace FRB_BeamBending.Solutions
    {
        public partial class SolutionACI440 : BaseSolution
        {
        private partial class CaseSinglyReinforcedBeamT : BaseCaseCalculationACI440
        {
            /// <summary>
            /// Seeds the iteration in Step12 by setting the shared field c to one fifth of h. For
            /// example, h = 500 gives a starting c of 100 mm.
            /// </summary>
            private void Step8(bool ContentCalculation = false)
            {
                c = 0.2 * h;
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 8: ESTIMATE c, THE DEPTH TO THE NEUTRAL AXIS:\u0008b\n");
                    PresentCalculation.AppendFormat("\tA reasonable initial estimate of c is 0.20h. The value if the c is adjusted after checking equilibrium.\n");
                    PresentCalculation.AppendFormat("\t\tc\t= 0.2 x h\n");
                    PresentCalculation.AppendFormat("\t\t \t= 0.2 x {0}\n", h.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t \t= {0} (mm)\n", c.ToString("f0"));
                }
            }

            /// <summary>
            /// Picks the governing failure mode for the current c and fixes the concrete and FRP
            /// strains from it. It returns true when FRP fracture governs and false when concrete
            /// crushing governs, and records the same outcome in PresentResult.
            /// </summary>
            private bool Step9(bool ContentCalculation = false, int i = 0)
            {
                // c_n is the depth at which concrete strain ec and FRP strain ef (plus the initial
                // strain eo) are reached together. It comes from ece / c = (efe + eo) / (h - c).
                // For example, ec = 0.003, ef = 0.010, eo = 0.001 and h = 500 give c_n = 1.5 /
                // 0.014 ≈ 107 mm.
                double c_n = ec * h / (ec + ef + eo);
                if (c <= c_n)
                {
                    // A shallower axis means the FRP reaches its limit first. The concrete strain
                    // is then scaled back from the FRP strain by similar triangles.
                    efe = ef;
                    ece = (ef + eo) * (c / (h - c));
                }
                else
                {
                    // A deeper axis means the concrete reaches its limit first. The FRP strain is
                    // taken from the concrete strain, and the initial strain eo is subtracted
                    // because it was already present before strengthening.
                    ece = ec;
                    efe = ec * (h - c) / c - eo;
                }
                // Step12 calls this step once per iteration with its counter i, so the explanatory
                // text is written only on the first pass. Later passes show up only as table rows.
                if (ContentCalculation && i == 1)
                {
                    PresentCalculation.AppendFormat("\nSTEP 9: DETERMINE THE EFFECTIVE LEVEL OF STRAIN IN THE FRP REINFORCEMENT:\u0008b\n");
                    PresentCalculation.AppendFormat("\tThe effective strain level in the FRP may be found from Eq.10-3 (440.2R-08).\n");
                    PresentCalculation.AppendFormat("\t  \tε_c x [(h - c) / c] - ε_bi ≤ ε_f\n");
                    PresentCalculation.AppendFormat("\tDetermination of failure model:\n");
                    PresentCalculation.AppendFormat("\t\tc_n\t= (ε_c x h) / (ε_c + ε_f + ε_o)\n");
                    PresentCalculation.AppendFormat("\t\t   \t= ({0} x {1}) / ({0} + {2} + {3})\n", ec.ToString("f4"), h, ef.ToString("f4"), eo.ToString("f4"));
                    PresentCalculation.AppendFormat("\t\t   \t= {0} (mm)\n", c_n.ToString("f0"));
                    if (c <= c_n)
                    {
                        PresentCalculation.AppendFormat("\tBecause: c = {0} (mm) ≤ c_n = {1} (mm)\n", c.ToString("f0"), c_n.ToString("f0"));
                        PresentCalculation.AppendFormat("\tSo, steel yielding followed by FRP fracture.\u0008g\n");
                        PresentCalculation.AppendFormat("\t\tε_f\t= {0}\n", efe.ToString("f4"));
                        PresentCalculation.AppendFormat("\t\tε_c\t= (ε_f + ε_o) x [c / (h - c)]\n");
                        PresentCalculation.AppendFormat("\t\t   \t= ({0} + {1}) x [{2} / ({3} - {2})]\n", efe.ToString("f4"), eo.ToString("f4"), c.ToString("f0"), h);
                        PresentCalculation.AppendFormat("\t\t   \t= {0}\n", ece.ToString("f4"));
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause: c = {0} (mm) > c_n = {1} (mm)\n", c.ToString("f0"), c_n.ToString("f0"));
                        PresentCalculation.AppendFormat("\tSo, steel yielding followed by concrete crushing.\u0008g\n");
                        PresentCalculation.AppendFormat("\t\tε_c\t= {0}\n", ece.ToString("f4"));
                        PresentCalculation.AppendFormat("\t\tε_f\t= ε_c x (h - c) / c - ε_o\n");
                        PresentCalculation.AppendFormat("\t\t   \t= {0} x ({1} - {2}) / {2} - {3}\n", ece.ToString("f4"), h, c.ToString("f0"), eo.ToString("f4"));
                        PresentCalculation.AppendFormat("\t\t   \t= {0}\n", efe.ToString("f4"));
                    }
                }
                // The same c <= c_n test is repeated here so that PresentResult and the return
                // value are set on every call, whether or not any text was produced.
                if (c <= c_n)
                {
                    PresentResult[0] = string.Format("Steel yielding followed by FRP fracture.");
                    PresentResult[1] = "true";
                    return true;
                }
                else
                {
                    PresentResult[0] = string.Format("Steel yielding followed by concrete crushing.");
                    PresentResult[1] = "false";
                    return false;
                }
            }

            /// <summary>
            /// Finds the steel strain from the FRP strain by linear strain distribution, then the
            /// steel stress capped at fyk. The results go into est and fsd for Steps 11 and 13.
            /// </summary>
            private void Step10(bool ContentCalculation = false, int i = 0)
            {
                // The strain at the FRP level is efe + eo, measured over the distance h - c, and
                // is scaled to the steel depth dst - c. For example, efe + eo = 0.011, dst = 450,
                // c = 100 and h = 500 give est = 0.011 × 350 / 400 ≈ 0.0096.
                est = (efe + eo) * (dst - c) / (h - c);
                double s = Es * est;
                // Elastic-perfectly-plastic steel: the elastic stress Es × est is used until it
                // exceeds fyk, after which the stress stays at fyk.
                if (s <= fyk) fsd = s;
                else fsd = fyk;
                if (ContentCalculation && i == 1)
                {
                    PresentCalculation.AppendFormat("\nSTEP 10: CALCULATE THE STRAIN AND THE STRESS LEVEL IN THE EXISTING REINFORCING STEEL\u0008b\n");
                    PresentCalculation.AppendFormat("\tThe strain in the reinforcing steel can be calculated using similar triangles according to Eq.10-10 (from 440.2R-08)\n");
                    PresentCalculation.AppendFormat("\t\tε_st\t= (ε_f + ε_o) x [(d_st - c) / (h - c)]\n");
                    PresentCalculation.AppendFormat("\t\t    \t= ({0} + {1}) x [({2} - {3}) / ({4} - {3})]\n", efe.ToString("f4"), eo.ToString("f4"), dst.ToString("f0"), c.ToString("f0"), h);
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", est.ToString("f4"));
                    PresentCalculation.AppendFormat("\tThe stresses are calculated using Eq.10-11 (from 440.2R-08).\n");
                    PresentCalculation.AppendFormat("\t\tf_s\t= E_s x ε_s\n");
                    PresentCalculation.AppendFormat("\t\t   \t= {0} x {1}\n", Es, est.ToString("f4"));
                    if (s <= fyk) PresentCalculation.AppendFormat("\t\t   \t= {0} (Mpa) ≤ f_yk = {1} (Mpa)\n", s.ToString("f0"), fyk.ToString("f0"));
                    else PresentCalculation.AppendFormat("\t\t  \t= {0} (Mpa) > f_yk = {1} (Mpa)\n", s.ToString("f0"), fyk.ToString("f0"));
                    PresentCalculation.AppendFormat("\tSo,\tf_s\t= {0} (Mpa)\n", fsd.ToString("f0"));
                }
            }
            /// <summary>
            /// Uses the current concrete strain to get the stress-block factors, then solves
            /// horizontal force equilibrium for a new c. The new c overwrites the shared field, and
            /// Step12 compares it with the value it started from.
            /// </summary>
            private void Step11(bool ContentCalculation = false, int i = 0)
            {
                // g is the concrete strain at peak stress, 1.7 fck / Ece. For example, fck = 30
                // and Ece = 25000 give g ≈ 0.00204.
                double g = 1.7 * fck / Ece;

                // These are parabolic stress-block factors that depend on ece. Continuing the
                // example with ece = 0.003: Beta1 = (0.00816 - 0.003) / (0.01224 - 0.006) ≈ 0.83,
                // and Alpha1 ≈ 0.91. Alpha1 must be computed after Beta1 because it divides by it.
                Beta1 = (4 * g - ece) / (6 * g - 2 * ece );
                Alpha1 = (3 * g * ece - Math.Pow(ece, 2)) / (3 * Beta1 * Math.Pow(g, 2));
                // First assumes the compression block lies inside the flange, so the whole flange
                // width bf carries compression. Tension from the steel (Ast × fsd) plus the FRP
                // (Af × Efd × efe) is divided by the block force per unit depth.
                double comparison_c = (Ast * fsd + Af * Efd * efe ) / (Alpha1 * fcd * Beta1 * bf);
                double comparison_c2 = 0;
                if (comparison_c <= hf) { c = comparison_c; }
                else
                {
                    // When the flange trial exceeds hf, the force carried by the flange overhangs,
                    // (bf - b) × hf, is subtracted from the tension. The remainder is then spread
                    // over the web width b to get c.
                    comparison_c2 = (-Alpha1 * fcd * Beta1 * (bf * hf - b * hf) + Ast * fsd + Af * Efd * efe ) / (Alpha1 * fcd * Beta1 * b);
                    c = comparison_c2;
                }
                // As in Steps 9 and 10, the text is written only on the first pass of the Step12
                // loop.
                if (ContentCalculation && i == 1)
                {
                    PresentCalculation.AppendFormat("\nSTEP 11: CALCULATE THE INTERNAL FORCE RESULTANTS AND CHECK EQUILIBRIUM\u0008b\n");
                    PresentCalculation.AppendFormat("\tConcrete stress block factors may be calculated using ACI 318-05\n");
                    PresentCalculation.AppendFormat("\tApproximate stress block factors may also be calculated based on the parabolic stress-strain relationship for concrete as follows:\n");
                    PresentCalculation.AppendFormat("\t\tβ_1\t= (4 x ε_c' - ε_c) / (6 x ε_c' - 2 x ε_c)\n");
                    PresentCalculation.AppendFormat("\t\t   \t= (4 x {0} - {1}) / (6 x {0} - 2 x {1})\n",g.ToString("f4"),ece.ToString("f4"));
                    PresentCalculation.AppendFormat("\t\t   \t= {0}\n", Beta1.ToString("f2"));
                    PresentCalculation.AppendFormat("\t\tα_1\t= (3 x ε_c' x ε_c - ε_c^2) / (3 x β_1 x (ε_c')^2 )\n");
                    PresentCalculation.AppendFormat("\t\t   \t= (3 x {0} x {1} - {1}^2) / (3 x {2} x {0}^2 )\n", g.ToString("f4"), ece.ToString("f4"), Beta1.ToString("f2"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", Alpha1.ToString("f2"));


                    PresentCalculation.AppendFormat("\tWhere: ε_c' is strain corresponding to f_c' calculated as\n");
                    PresentCalculation.AppendFormat("\t\tε_c'\t= (1.7 x f_cd) / E_ce\n");
                    PresentCalculation.AppendFormat("\t\t    \t= (1.7 x {0}) / {1}\n", fcd.ToString("f0"), Ece.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", g.ToString("f4"));
                    PresentCalculation.AppendFormat("\tWith the assumption that the neutral axis is in the flange the level arm x can then be calculated:\n");
                    PresentCalculation.AppendFormat("\tForce equilibrium is verified by checking the initial estimate of c with Eq.10-12 (from 440.2R-08)\n");
                    PresentCalculation.AppendFormat("\t\tc\t= (A_s x f_s + A_f x E_f x ε_f) / (α_1 x f_cd x β_1 x b_f)\n");
                    PresentCalculation.AppendFormat("\t\t \t= ({0} x {1} + {2} x {3} x {4}) / ({5} x {6} x {7} x {8})\n", Ast.ToString("f0"), fsd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), efd.ToString("f4"), Alpha1.ToString("f2"), fcd.ToString("f0"), Beta1.ToString("f2"), bf);
                    PresentCalculation.AppendFormat("\t\t \t= {0} (mm)\n", comparison_c.ToString("f0"));
                    if (comparison_c <= hf)
                    {
                        PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was correct:\n");
                        PresentCalculation.AppendFormat("\t\tc {1} h_f = {0} (mm)\n", hf, (comparison_c < hf) ? "= " + comparison_c.ToString("f2") + "(mm) <" : "=");
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was not correct:\n");
                        PresentCalculation.AppendFormat("\t\tc = {1} (mm) > h_f = {0} (mm)\n", hf, comparison_c.ToString("f2"));
                        PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                        PresentCalculation.AppendFormat("\t\tc\t= [-α_1 x f_cd x β_1 x (b_f x h_f - b_w x h_f) + A_s x f_s + A_f x E_f x ε_f] / (α_1 x f_cd x β_1 x b_w)\n");
                        PresentCalculation.AppendFormat("\t\t \t= [-{0} x {1} x {2} x ({3} x {4} - {5} x {4}) + {6} x {7} + {8} x {9} x {10}] / ({0} x {1} x {2} x {5})\n", Alpha1.ToString("f2"), fcd.ToString("f0"), Beta1.ToString("f2"), bf, hf, b, Ast.ToString("f0"), fsd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), efd.ToString("f4"));
                        PresentCalculation.AppendFormat("\t\t \t= {0} (mm)\n", comparison_c2.ToString("f0"));

                    }

                }

            }
            /// <summary>
            /// Repeats Steps 9 to 11 until the c fed into a pass and the c that pass returns differ
            /// by less than 0.01 mm. The loop has no iteration cap and ends only through one of its
            /// two break conditions. Afterwards, c and the strain, stress and stress-block fields
            /// hold the final equilibrium state for Step13.
            /// </summary>
            private void Step12(bool ContentCalculation = false)
            {
                double c_i; double c_i1; List<double> cPreiousAfterDevide = new List<double>();
                int i = 1;
                while (true)
                {
                    // c_i is the depth this pass starts from. The list keeps every starting depth,
                    // so a later pass can compare with the one two steps back.
                    c_i = c; cPreiousAfterDevide.Add(c_i);
                    Step9(ContentCalculation, i);
                    Step10(ContentCalculation, i);
                    // The order matters: Step9 needs c, Step10 needs efe from Step9, and Step11
                    // needs ece and fsd and then replaces c.
                    Step11(ContentCalculation, i);

                    c_i1 = c;

                    if (ContentCalculation)
                    {
                        if (i == 1)
                        {
                            PresentCalculation.AppendFormat("\nSTEP 12: ADJUST C UNTIL FORCE EQUILIBRIUM IS SATISFIED\u0008b\n");
                            PresentCalculation.AppendFormat("\tSteps 9 through 11 were repeated several times with different values of c until equilibrium was achieved.\n");
                            PresentCalculation.AppendFormat("\t{0,-12}{1,-12}{2,-12}{3,-12}{4,-12}{5,-12}{6,-12}{7,-12}{8,-12}\n", "No.", "c_1", "β_1", "α_1", "ε_s", "f_s", "ε_ce", "ε_fe", "c_2");
                        }
                        // Each row shows the starting depth c_i, the values computed from it, and
                        // the depth c_i1 that Step11 returned.
                        PresentCalculation.AppendFormat("\t{0,-12:00}{1,-12:0.00}{2,-12:0.00}{3,-12:0.00}{4,-12:0.0000}{5,-12:0.00}{6,-12:0.0000}{7,-12:0.0000}{8,-13:0.00}\n", i,c_i, Beta1, Alpha1, est, fsd, ece, efe, c_i1);

                    }
                    // Converged when one pass changes c by less than 0.01 mm. The last Step11
                    // result then stays in c.
                    if (Math.Abs(c_i1 - c_i) < 0.01)
                    {
                        break;
                    }
                    else
                    {
                        // The first pass simply adopts Step11's result as the next trial. From the
                        // second pass on, the next trial is the average of input and output, which
                        // damps oscillation. For example, a pass from 80 returning 90 gives the
                        // next trial c = 85.
                        if (i >= 2)
                        {
                            c = (c_i + c_i1) / 2;
                            // cPreiousAfterDevide[i - 2] is the depth the previous pass started
                            // from. If averaging lands back on it within 0.01 mm, the iteration is
                            // cycling and stops.
                            if (Math.Abs(cPreiousAfterDevide[i - 2] - c) < 0.01)
                            {
                                // Reverts c to this pass's input, because ece, efe, est, fsd,
                                // Beta1 and Alpha1 were all computed from c_i and should stay
                                // consistent with c.
                                c = c_i;
                                break;
                            }
                        }
                        else c = c_i1;
                        i++; 
                    }

                }
                // Reports the final state and repeats the equilibrium expression for whichever
                // case, flange or web, matches the converged c against hf.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\tTimes of repeating: {0}\n", i);
                    PresentCalculation.AppendFormat("\t\tc  \t= {0} \t( mm )\t; ε_s \t= {1}   \t; f_s  \t= {2} ( N/mm^2 )\n", c.ToString("f0"), est.ToString("f4"), fsd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\tβ_1\t= {0} \t      \t; α_1 \t= {1} \t\t; ε_fe \t= {2}\n", Beta1.ToString("f3"), Alpha1.ToString("f3"), efe.ToString("f4"));
                    if (c <= hf)
                    {
                        PresentCalculation.AppendFormat("\tForce equilibrium is verified by checking the initial estimate of c with Eq.10-12 (from 440.2R-08)\n");
                        PresentCalculation.AppendFormat("\t\tc\t= (A_s x f_s + A_f x E_f x ε_f) / (α_1 x f_cd x β_1 x b_f)\n");
                        PresentCalculation.AppendFormat("\t\t \t= ({0} x {1} + {2} x {3} x {4}) / ({5} x {6} x {7} x {8})\n", Ast.ToString("f0"), fsd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), efd.ToString("f4"), Alpha1.ToString("f2"), fcd.ToString("f0"), Beta1.ToString("f2"), bf);
                        PresentCalculation.AppendFormat("\t\t \t= {0} (mm)\n", c.ToString("f0"));
                        PresentCalculation.AppendFormat("\tThe neutral axis was in the flange:\n");
                        PresentCalculation.AppendFormat("\t\tc {1} h_f = {0} (mm)\n", hf, (c < hf) ? "= " + c.ToString("f2") + "(mm) <" : "=");
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                        PresentCalculation.AppendFormat("\t\tc\t= [-α_1 x f_cd x β_1 x (b_f x h_f - b_w x h_f) + A_s x f_s + A_f x E_f x ε_f] / (α_1 x f_cd x β_1 x b_w)\n");
                        PresentCalculation.AppendFormat("\t\t \t= [-{0} x {1} x {2} x ({3} x {4} - {5} x {4}) + {6} x {7} + {8} x {9} x {10}] / ({0} x {1} x {2} x {5})\n", Alpha1.ToString("f2"), fcd.ToString("f0"), Beta1.ToString("f2"), bf, hf, b, Ast.ToString("f0"), fsd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), efd.ToString("f4"));
                        PresentCalculation.AppendFormat("\t\t \t= {0} (mm)\n", c.ToString("f0"));
                        PresentCalculation.AppendFormat("\tThe neutral axis was not in the flange:\n");
                        PresentCalculation.AppendFormat("\t\tc = {1} (mm) > h_f = {0} (mm)\n", hf, c_i.ToString("f2"));

                    }

                }

            }
            /// <summary>
            /// Computes the design moment from the converged equilibrium state. It returns true
            /// when Mrd is at least the required moment Mrq.
            /// </summary>
            private bool Step13(bool ContentCalculation = false)
            {
                // FRP stress is its effective strain times its modulus. Unlike the steel, no yield
                // cap is applied here.
                double f_fd = efe * Efd;
                // This is the extra 0.85 reduction on the FRP moment contribution, shown as ψ_f in
                // the text.
                double ϕf = 0.85;
                double e_sy = fyk / Es;
                double εt;
                // Despite its name, εt holds the strength reduction factor. It is 0.9 when the
                // steel strain is at least 0.005 and 0.65 at or below the yield strain fyk / Es,
                // and varies linearly in between. For example, fyk = 400 and Es = 200000 give e_sy
                // = 0.002, so est = 0.0035 yields 0.65 + 0.25 × 0.0015 / 0.003 = 0.775.
                if (est >= 0.005)
                    εt = 0.9;
                else if (est < 0.005 && est > e_sy)
                    εt = 0.65 + 0.25 * (est - e_sy) / (0.005 - e_sy);
                else
                    εt = 0.65;

                // The steel force times its lever arm dst - Beta1 c / 2 gives N·mm. Dividing by
                // 10^6 gives kN·m, the unit in which Mrd and Mrq are compared.
                double M_ns = Ast * fsd * (dst - Beta1 * c / 2) / Math.Pow(10, 6);
                // The FRP lever arm is measured to h, so the FRP is taken at the bottom face. The
                // same 10^6 conversion to kN·m applies.
                double M_nf = Af * f_fd * (h - Beta1 * c / 2) / Math.Pow(10, 6);
                // The FRP reduction is applied only to the FRP term, before the overall factor
                // scales the whole sum.
                Mrd = εt * (M_ns + ϕf * M_nf);
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 13: CALCULATE DESIGN FLEXURAL STRENGTH OF THE SECTION\u0008b\n");                   
                    PresentCalculation.AppendFormat("\tThe design flexural strength is calculated using Eq.10-13(from 440.2R-08).\n");
                    PresentCalculation.AppendFormat("\tAn additional reduction factor, ψ_f = 0.85, is applied to the contribution of the FRP system.\n");
                    PresentCalculation.AppendFormat("\t\tM_n\t= A_s x f_s x [d - (β_1 x c) / 2] + ψ_f x A_f x ε_fe x E_fd x [d_f - (β_1 x c) / 2]\n");
                    PresentCalculation.AppendFormat("\tSteel contribution to bending:\n");
                    PresentCalculation.AppendFormat("\t\tM_ns\t= A_s x f_st x [d - (β_1 x c) / 2]\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x {1} x [{2} - ({3} x {4}) / 2]\n", Ast.ToString("f0"), fsd.ToString("f0"), dst.ToString("f0"), Beta1.ToString("f2"), c.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Nmm) = {1} (kNm)\n", (M_ns * Math.Pow(10, 6)).ToString("f0"), M_ns.ToString("f0"));
                    PresentCalculation.AppendFormat("\tFRP contribution to bending:\n");
                    PresentCalculation.AppendFormat("\t\tM_nf\t= A_f x ε_fe x E_fd x [h - (β_1 x c) / 2]\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x {1} x {2} x [{3} - ({4} x {5}) / 2]\n", Af.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), h, Beta1.ToString("f2"), c.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Nmm) = {1} (kNm)\n", (M_nf * Math.Pow(10, 6)).ToString("f0"), M_nf.ToString("f0"));
                    PresentCalculation.AppendFormat("\tA strength reduction factor of ϕ is appropriate per Eq.10-5 (from 440.2R-08).\n");
                    PresentCalculation.AppendFormat("\tFor \tε_t ≥ 0.005       \t: ϕ = 0.90\n");
                    PresentCalculation.AppendFormat("\t    \tε_sy < ε_t < 0.005\t: ϕ = 0.65 + 0.25 x ( ε_t - ε_sy ) / ( 0.005 - ε_sy )\n");
                    PresentCalculation.AppendFormat("\t    \tε_t ≤ ε_sy        \t: ϕ = 0.65\n");
                    PresentCalculation.AppendFormat("\tWhere:\t+ ε_t = ε_s = {0} is the net tensile strain in extreme tension steel at nominal strength, as defined in ACI 318-05.\n", est.ToString("f4"));
                    PresentCalculation.AppendFormat("\t      \t+ ε_sy is the net tensile strain in extreme tension steel at nominal strength, as defined in ACI 318-05.\n", est.ToString("f4"));
                    PresentCalculation.AppendFormat("\t      \t\tε_sy\t= f_sy / E_s  = {0} / {1} = {2}\n", fyk.ToString("f0"), Es.ToString("f0"), e_sy.ToString("f4"));
                    if (est > 0.005)
                        PresentCalculation.AppendFormat("\t\tSo,   \tε_t = {0} ≥ 0.005 ⇒ ϕ = 0.90\n", est.ToString("f4"));
                    else if (est > e_sy && est < 0.005)
                        PresentCalculation.AppendFormat("\t\tSo,   \tε_sy = {0} < ε_t = {1} < 0.005 ⇒ ϕ = 0.65 + 0.25 x ( {1} - {0} ) / ( 0.005 - {0} ) = {2}\n", e_sy.ToString("f4"), est.ToString("f4"), εt.ToString("f2"));
                    else
                        PresentCalculation.AppendFormat("\t\tSo,   \tε_t = {0} ≤ ε_sy = {1} ⇒ ϕ = 0.65\n", est.ToString("f4"), e_sy.ToString("f4"));
                    PresentCalculation.AppendFormat("\tThe design flexural strength is calculated using Eq.10-1 and 10-13 (from 440.2R-08):\n");
                    PresentCalculation.AppendFormat("\t\tM_rd\t= ϕ x M_n\n");
                    PresentCalculation.AppendFormat("\t\t    \t= ϕ x (M_ns + ψ_f x M_nf)\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x ({1} + {2} x {3})\n", εt.ToString("f2"), M_ns.ToString("f0"), ϕf.ToString("f2"), M_nf.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (kNm)\n", Mrd.ToString("f0"));
                    // The verdict text uses the same Mrd >= Mrq test as the return value. It only
                    // chooses between > and = for display.
                    if (Mrd >= Mrq)
                    {
                        PresentCalculation.AppendFormat("\tBecause, M_rd = {0} (kNm) {2} M_rq = {1} (kNm)\n", Mrd.ToString("f2"), Mrq.ToString("f2"), (Mrd > Mrq) ? ">" : "=");
                        PresentCalculation.AppendFormat("\tSo, the strengthened section is capable of sustaining the new required moment strength.\u0008g\n");
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause, M_rd = {0} (kNm) < M_rq = {1} (kNm)\n", Mrd.ToString("f2"), Mrq.ToString("f2"));
                        PresentCalculation.AppendFormat("\tSo, the strengthened section is not capable of sustaining the new required moment strength.\u0008r\n");
                    }                 
                }
                // The returned result is independent of ContentCalculation, so a silent run gives
                // the same verdict as a reported one.
                if(Mrd >= Mrq)
                    return true;
                else
                    return false;

            }
            /// <summary>
            /// Performs the service-load check. It finds the elastic cracked neutral axis, then the
            /// steel stress under the service moment Ms, and returns true when that stress is at
            /// most 0.8 fyk. It does not use the c found by Step12.
            /// </summary>
            private bool Step14(bool ContentCalculation = false)
            {
                // Both reinforcement ratios are taken over the web width b and the steel depth
                // dst, including the FRP ratio.
                double rhos = Ast / (b * dst);
                double rhof = Af / (b * dst);
                //  Depth to cracked neutral axis
                double k = Math.Sqrt((Math.Pow((rhos * Es / Ece + rhof * Efd / Ece), 2))
                          + 2 * (rhos * Es / Ece + rhof * Efd / Ece * (h / dst)))
                          - (rhos * Es / Ece + rhof * Efd / Ece);
                // kd is stored for display and is used in the steel-stress expression that
                // follows. That expression converts Ms from kN·m to N·mm and adds the moment of
                // the initial FRP strain eo. It then splits the result by the steel and FRP
                // stiffness terms about the cracked axis and scales it to the steel level.
                kd = k * dst;
                // Tensile stresses in steel reinforcement
                fss = ((Ms * Math.Pow(10, 6) + eo * Af * Efd * (h - kd / 3)) * (dst - kd) * Es) / (Ast * Es * (dst - kd / 3) * (dst - kd) + Af * Efd * (h - kd / 3) * (h - kd));
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 14: CHECK SERVICE STRESSES IN THE REINFORCING STEEL AND THE FRP.\u0008b\n");
                    PresentCalculation.AppendFormat("\tCalculate the elastic depth to the cracked neutral axis. This can be simplified ");
                    PresentCalculation.AppendFormat("for a rectangular beam without compression reinforcement as follows:\n");
                    PresentCalculation.AppendFormat("\t\tk \t= sqrt[(ρ_s x E_s / E_c + ρ_f x E_f / E_c )^2\n");
                    PresentCalculation.AppendFormat("\t\t  \t+ 2 x [ ρ_s x E_s / E_c + ρ_f x E_f / E_c x ( d_f / d )] ]\n");
                    PresentCalculation.AppendFormat("\t\t  \t- (ρ_s x E_s / E_c + ρ_f x E_f / E_c )\n");
                    PresentCalculation.AppendFormat("\t\t  \t= sqrt[({0} x {1} / {2} + {3} x {4} / {2} )^2\n", rhos.ToString("f4"), Es, Ece.ToString("f0"), rhof.ToString("f4"), Efd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t  \t+ 2 x [ {0} x {1} / {2} + {3} x {4} / {2} x ( {5} / {6} )] ]\n", rhos.ToString("f4"), Es, Ece.ToString("f0"), rhof.ToString("f4"), Efd.ToString("f0"), h, dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t  \t- ({0} x {1} / {2} + {3} x {4} / {2} )\n", rhos.ToString("f4"), Es, Ece.ToString("f0"), rhof.ToString("f4"), Efd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t  \t= {0}\n", k.ToString("f3"));
                    PresentCalculation.AppendFormat("\t\tkd\t= {0} x {1}\n", k.ToString("f3"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t  \t= {0} (mm)\n", kd.ToString("f0"));
                    PresentCalculation.AppendFormat("\tCalculate the stress level in the reinforcing steel using Eq.10-14 ");
                    PresentCalculation.AppendFormat("and verify that it is less than the recommended limit per Eq.10-6 (from 440.2R-08):\n");
                    PresentCalculation.AppendFormat("\t\tf_s,s\t= ([ M_s + ε_bi x A_f x E_f x ( d_f - kd / 3 )] x ( d - kd ) x E_s )\n");
                    PresentCalculation.AppendFormat("\t\t     \t/ ( A_s x E_s x ( d - kd / 3) x ( d - kd ) + A_f x E_f x ( d_f - kd / 3) x ( d_f - kd ) )\n");
                    PresentCalculation.AppendFormat("\t\tf_s,s\t= ([ {0} + {1} x {2} x {3} x ( {4} - {5} / 3 )] x ( {6} - {5} ) x {7} )\n",
                        (Ms * Math.Pow(10, 6)).ToString("E3"), eo.ToString("f4"), Af.ToString("f0"), Efd.ToString("f0"), h.ToString("f0"), kd.ToString("f0"), dst.ToString("f0"), Es);
                    PresentCalculation.AppendFormat("\t\t     \t/ ( {0} x {1} x ( {2} - {3} / 3) x ( {2} - {3} ) + {4} x {5} x ( {6} - {3} / 3) x ( {6} - {3} ) )\n", Ast.ToString("f0"), Es, dst.ToString("f0"), kd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), h);
                    PresentCalculation.AppendFormat("\t\t     \t= {0} ( N/mm^2 )\n", fss.ToString("f0"));
                    // The 0.8 fyk service limit chosen here matches the test that decides the
                    // return value below.
                    if (fss <= 0.8 * fyk)
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_s,s = {0}0.8 x f_y = {1} (N/mm^2)\n",(fss <= 0.8 * fyk)? fss.ToString("f0") + " (N/mm^2) < " : "= ", (0.8 * fyk).ToString("f0"));
                        PresentCalculation.AppendFormat("\tThe stress level in the reinforcing steel is within the recommended limit.\u0008g\n", fss.ToString("f0"), (0.8 * fyk).ToString("f0"));
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_s,s = {0} ( N/mm^2 ) > 0.8 x f_y = {1} ( N/mm^2 )\n", fss.ToString("f0"), (0.8 * fyk).ToString("f0"));
                        PresentCalculation.AppendFormat("\tThe stress level in the reinforcing steel is not within the recommended limit.\u0008r\n", fss.ToString("f0"), (0.8 * fyk).ToString("f0"));
                    }
                }
                // The return value is computed on every call, so the verdict holds whether or not
                // ContentCalculation is set.
                if (fss <= 0.8 * fyk)
                    return true;
                else
                    return false;

            }
        }
	}
}

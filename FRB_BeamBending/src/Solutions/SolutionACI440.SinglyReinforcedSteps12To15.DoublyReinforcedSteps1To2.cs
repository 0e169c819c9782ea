/*
 * Carries out part of an ACI 440 FRP flexural-strengthening check for rectangular beams, writing
 * each step's working to PresentCalculation when ContentCalculation is true. For the singly
 * reinforced case, it iterates the neutral-axis depth, then checks design moment, service steel
 * stress and FRP creep-rupture stress. For the doubly reinforced case, it has the constructor, the
 * Calculation driver, the FRP-thickness confirmation and design Steps 1 and 2. The steps pass
 * results only through shared fields such as c, est, fsd, Mrd, kd and fss, so each step depends on
 * the ones before it having run. The flag changes only the text written, not the values computed.
 */
using FRB_BeamBending.Variables;
using System;
using System.Linq;

namespace FRB_BeamBending.Solutions
{
    public partial class SolutionACI440 : BaseSolution
    {
        #region Difinition case of calcualtion
        private partial class CaseSinglyReinforced : BaseCaseCalculationACI440
        {
            /// <summary>
            /// Finds the neutral-axis depth c by fixed-point iteration. Each pass runs Steps 9 to
            /// 11 from the current c and compares the c they leave with the c they started from. It
            /// stops once the two differ by less than 0.5. When the flag is set, it prints one
            /// table row per pass and then the converged values.
            /// </summary>
            private void Step12(bool ContentCalculation = false)
            {
                // d keeps the estimate this pass started from, so it can be compared with the
                // value Steps 9 to 11 produce.
                double d;
                // i counts passes from 1, so the header is printed only on the first pass and the
                // final count includes the converging pass.
                int i = 1;
                while (true)
                {
                    d = c;
                    // Steps 9 to 11 all run on the same c for this pass and receive the pass
                    // number. Their outputs Beta1, Alpha1, est, fsd, ece and efe are what the
                    // table row shows.
                    Step9(ContentCalculation, i);
                    Step10(ContentCalculation, i);
                    Step11(ContentCalculation, i);
                    // c2 is whatever c Steps 9 to 11 leave behind; it is the candidate new depth
                    // for this pass.
                    double c2 = c;                   
                    if (ContentCalculation)
                    {
                        if (i == 1)
                        {
                            PresentCalculation.AppendFormat("\nSTEP 12: ADJUST C UNTIL FORCE EQUILIBRIUM IS SATISFIED\bb\n");
                            PresentCalculation.AppendFormat("\tSteps 9 through 11 were repeated several times with different values of c until equilibrium was achieved.\n");
                            // Column labels line up with the row format below: each field is
                            // left-aligned in 12 characters, in the order pass number, start c,
                            // Beta1, Alpha1, steel strain, steel stress, concrete strain, FRP
                            // strain, new c.
                            PresentCalculation.AppendFormat("\t{0,-12}{1,-12}{2,-12}{3,-12}{4,-12}{5,-12}{6,-12}{7,-12}{8,-12}\n",
                                "No.", "c_1", "β_1","α_1", "ε_s", "f_s", "ε_ce", "ε_fe", "c_2");
                        }
                        // The row shows c to whole units and strains to four decimals, so small
                        // strain changes stay visible while c differences under 0.5 round away.
                        PresentCalculation.AppendFormat("\t{0,-12:00}{1,-12:0}{2,-12:0.00}{3,-12:0.00}{4,-12:0.0000}{5,-12:0.00}{6,-12:0.0000}{7,-12:0.0000}{8,-12:0}\n",
                                i, d, Beta1, Alpha1, est, fsd, ece, efe, c2);
                    }
                    // The convergence test is the only way out of the loop; no pass limit is
                    // enforced. On exit, c keeps the value Steps 9 to 11 set, which equals c2.
                    if (Math.Abs(c2 - d) < 0.5)
                    {
                        break;
                    }
                    else
                    {
                        // The first pass jumps straight to c2. Passes 2 to 19 take the midpoint to
                        // damp oscillation, e.g. start 100, result 120 gives next c = 110. From
                        // pass 20 on, it jumps to c2 again.
                        if (i < 2) c = c2;
                        else if (i < 20) c = (d + c2) / 2;
                        else c = c2;
                    }
                    i++;
                }
                if (ContentCalculation)
                {
                    // i here is the number of passes run, including the one that met the
                    // tolerance.
                    PresentCalculation.AppendFormat("\tTimes of repeating: {0}\n", i);
                    PresentCalculation.AppendFormat("\t\tc  \t= {0} \t( mm )\t; ε_s \t= {1}   \t; f_s  \t= {2} ( N/mm^2 )\n", c.ToString("f0"), est.ToString("f4"), fsd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\tβ_1\t= {0} \t      \t; α_1 \t= {1} \t\t; ε_fe \t= {2}\n", Beta1.ToString("f3"), Alpha1.ToString("f3"), efe.ToString("f4"));
                    PresentCalculation.AppendFormat("\tForce equilibrium is verified by checking the initial estimate of c with Eq.10-12 (from 440.2R-08)\n");
                    // The printed equation recalculates nothing. It substitutes the converged
                    // field values so the reader can check that they reproduce c.
                    PresentCalculation.AppendFormat("\t\tc\t= ( A_s x f_s + A_f x ε_fe x E_f ) / ( α_1 x f_c' x β_1 x b )\n");
                    PresentCalculation.AppendFormat("\t\t \t= ( {0} x {1} + {2} x {3} x {4}) / ( {5} x {6} x {7} x {8} )\n",
                                Ast.ToString("f0"), fsd, Af.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"),
                                Alpha1.ToString("f2"), fcd, Beta1.ToString("f2"), b);
                    PresentCalculation.AppendFormat("\t\t \t= {0} ( mm )\n", c.ToString("f0"));
                }
            }
            /// <summary>
            /// Computes the design moment Mrd and returns whether it reaches the required moment
            /// Mrq. It reads c, Beta1, fsd, est and efe as left by the iteration, so it is only
            /// meaningful after them.
            /// </summary>
            private bool Step13(bool ContentCalculation = false)
            {
                // ffd is the effective FRP stress, strain times design modulus, e.g. 0.0080 x
                // 230000 = 1840 N/mm^2.
                double ffd = efe * Efd;
                // u is the FRP reduction factor ψ_f, applied only to the FRP moment term.
                double u = 0.85;
                // y is the steel yield strain, e.g. 400 / 200000 = 0.002; it is the lower bound of
                // the ϕ interpolation.
                double y = fyk / Es;
                double x;
                // ϕ follows the steel strain. For est = 0.003 and y = 0.002: 0.65 + 0.25 x 0.001 /
                // 0.003 = 0.733. At or above 0.005 it is 0.9, and at or below y it is 0.65.
                if (est >= 0.005)
                    x = 0.9;
                else if (est < 0.005 && est > y)
                    x = 0.65 + 0.25 * (est - y) / (0.005 - y);
                else
                    x = 0.65;
                // Both moment terms use the lever arm to half the stress-block depth, Beta1 x c /
                // 2. Dividing by 10^6 turns N·mm into kN·m, so Mrd is compared with Mrq in kN·m.
                double Mn = Ast * fsd * (dst - Beta1 * c / 2) / Math.Pow(10, 6);
                // The FRP lever arm is measured from h, the full section height, so the FRP is
                // taken to act at the soffit.
                double Mf = Af * ffd * (h - Beta1 * c / 2) / Math.Pow(10, 6);
                // ϕ multiplies the combined nominal moment, while ψ_f reduces only the FRP part,
                // e.g. 0.9 x (150 + 0.85 x 40) = 165.6 kN·m.
                Mrd = x * (Mn + u * Mf);
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 13: CALCULATE DESIGN FLEXURAL STRENGTH OF THE SECTION\bb\n");
                    PresentCalculation.AppendFormat("\tThe design flexural strength is calculated using Eq.10-13(from 440.2R-08).\n");
                    PresentCalculation.AppendFormat("\tAn additional reduction factor, ψ_f = 0.85, is applied to the contribution of the FRP system.\n");
                    PresentCalculation.AppendFormat("\t\tM_n\t= A_s x f_s x [d - (β_1 x c) / 2] + ψ_f x A_f x ε_fe x E_fd x [d_f - (β_1 x c) / 2]\n");
                    PresentCalculation.AppendFormat("\tSteel contribution to bending:\n");
                    PresentCalculation.AppendFormat("\t\tM_ns\t= A_s x f_st x [d - (β_1 x c) / 2]\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x {1} x [{2} - ({3} x {4}) / 2]\n",
                                Ast.ToString("f0"), fsd.ToString("f0"), dst.ToString("f0"), Beta1.ToString("f2"), c.ToString("f0"));
                    // Multiplying back by 10^6 prints the same moment in N·mm next to the kN·m
                    // value.
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Nmm) = {1} (kNm)\n",
                                (Mn * Math.Pow(10, 6)).ToString("f0"), Mn.ToString("f0"));
                    PresentCalculation.AppendFormat("\tFRP contribution to bending:\n");
                    PresentCalculation.AppendFormat("\t\tM_nf\t= A_f x ε_fe x E_fd x [h - (β_1 x c) / 2]\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x {1} x {2} x [{3} - ({4} x {5}) / 2]\n",
                                Af.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), h, Beta1.ToString("f2"), c.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Nmm) = {1} (kNm)\n",
                                (Mf * Math.Pow(10, 6)).ToString("f0"), Mf.ToString("f0"));
                    PresentCalculation.AppendFormat("\tA strength reduction factor of ϕ is appropriate per Eq.10-5 (from 440.2R-08).\n");
                    PresentCalculation.AppendFormat("\tFor \tε_t ≥ 0.005       \t: ϕ = 0.90\n");
                    PresentCalculation.AppendFormat("\t    \tε_sy < ε_t < 0.005\t: ϕ = 0.65 + 0.25 x ( ε_t - ε_sy ) / ( 0.005 - ε_sy )\n");
                    PresentCalculation.AppendFormat("\t    \tε_t ≤ ε_sy        \t: ϕ = 0.65\n");
                    PresentCalculation.AppendFormat("\tWhere:\t+ ε_t = ε_s = {0} is the net tensile strain in extreme tension steel at nominal strength, as defined in ACI 318-05.\n", est.ToString("f4"));
                    PresentCalculation.AppendFormat("\t      \t+ ε_sy is the net tensile strain in extreme tension steel at nominal strength, as defined in ACI 318-05.\n", est.ToString("f4"));
                    PresentCalculation.AppendFormat("\t      \t\tε_sy\t= f_sy / E_s  = {0} / {1} = {2}\n",
                                fyk.ToString("f0"), Es.ToString("f0"), y.ToString("f4"));
                    if (est > 0.005) PresentCalculation.AppendFormat("\t\tSo,   \tε_t = {0} ≥ 0.005 ⇒ ϕ = 0.90\n", est.ToString("f4"));
                    else if (est > y && est < 0.005)
                        PresentCalculation.AppendFormat("\t\tSo,   \tε_sy = {0} < ε_t = {1} < 0.005 ⇒ ϕ = 0.65 + 0.25 x ( {1} - {0} ) / ( 0.005 - {0} ) = {2}\n",
                                y.ToString("f4"), est.ToString("f4"), x.ToString("f2"));
                    else
                        PresentCalculation.AppendFormat("\t\tSo,   \tε_t = {0} ≤ ε_sy = {1} ⇒ ϕ = 0.65\n", est.ToString("f4"), y.ToString("f4"));
                    PresentCalculation.AppendFormat("\tThe design flexural strength is calculated using Eq.10-1 and 10-13 (from 440.2R-08):\n");
                    PresentCalculation.AppendFormat("\t\tM_rd\t= ϕ x M_n\n");
                    PresentCalculation.AppendFormat("\t\t    \t= ϕ x (M_ns + ψ_f x M_nf)\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x ({1} + {2} x {3})\n",
                                x.ToString("f2"), Mn.ToString("f0"), u.ToString("f2"), Mf.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (kNm)\n", Mrd.ToString("f0"));
                    // The equal sign is chosen only when Mrd and Mrq are exactly equal as doubles;
                    // otherwise ">" is printed.
                    if (Mrd >= Mrq)
                    {
                        PresentCalculation.AppendFormat("\tBecause, M_rd = {0} (kNm) {2} M_rq = {1} (kNm)\n",
                                Mrd.ToString("f2"), Mrq.ToString("f2"), Mrd == Mrq ? "=" : ">");
                        PresentCalculation.AppendFormat("\tSo, the strengthened section is capable of sustaining the new required moment strength.\bg\n");
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause, M_rd = {0} (kNm) < M_rq = {1} (kNm)\n", Mrd.ToString("f2"), Mrq.ToString("f2"));
                        PresentCalculation.AppendFormat("\tSo, the strengthened section is not capable of sustaining the new required moment strength.\br\n");
                    }
                }
                // The result depends only on the numbers, not on whether text was written.
                if (Mrd >= Mrq)
                    return true;
                else
                    return false;
            }
            /// <summary>
            /// Checks the service-load stress in the tension steel with a cracked elastic section.
            /// Both steel and FRP are transformed with the creep-reduced concrete modulus Ece. It
            /// stores kd and fss for Step15 and returns whether fss is within 0.8 x fyk.
            /// </summary>
            private bool Step14(bool ContentCalculation = false)
            {
                // d here is the steel ratio ρ_s = A_s / (b x d) and cd the FRP ratio ρ_f on the
                // same b x d area. Both use dst, even for the FRP.
                double d = Ast / (b * dst);
                double cd = Af / (b * dst);
                // k solves the cracked-section quadratic. In the second term, only the FRP part is
                // scaled by h / dst, because the FRP sits at depth h rather than dst.
                double fd = Math.Sqrt(Math.Pow(d * Es / Ece + cd * Efd / Ece, 2) + 2 * (d * Es / Ece + cd * Efd / Ece * (h / dst))) - (d * Es / Ece + cd * Efd / Ece);
                // kd is the neutral-axis depth at service in mm, e.g. k = 0.334 and dst = 450 give
                // about 150 mm.
                kd = fd * dst;
                // Ms is converted from kN·m to N·mm. The eo term adds the moment tied to the
                // strain present before the FRP is applied. The denominator sums the steel and FRP
                // transformed-moment terms about the cracked axis.
                fss = (Ms * Math.Pow(10, 6) + eo * Af * Efd * (h - kd / 3)) * (dst - kd) * Es /
                    (Ast * Es * (dst - kd / 3) * (dst - kd) + Af * Efd * (h - kd / 3) * (h - kd));
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 14: CHECK SERVICE STRESSES IN THE REINFORCING STEEL AND THE FRP.\bb\n");
                    PresentCalculation.AppendFormat("\tCalculate the elastic depth to the cracked neutral axis. This can be simplified ");
                    PresentCalculation.AppendFormat("for a rectangular beam without compression reinforcement as follows:\n");
                    PresentCalculation.AppendFormat("\t\tk \t= sqrt[(ρ_s x E_s / E_c + ρ_f x E_f / E_c )^2\n");
                    PresentCalculation.AppendFormat("\t\t  \t+ 2 x [ ρ_s x E_s / E_c + ρ_f x E_f / E_c x ( d_f / d )] ]\n");
                    PresentCalculation.AppendFormat("\t\t  \t- (ρ_s x E_s / E_c + ρ_f x E_f / E_c )\n");
                    PresentCalculation.AppendFormat("\t\t  \t= sqrt[({0} x {1} / {2} + {3} x {4} / {2} )^2\n",
                                d.ToString("f4"), Es, Ece.ToString("f0"), cd.ToString("f4"), Efd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t  \t+ 2 x [ {0} x {1} / {2} + {3} x {4} / {2} x ( {5} / {6} )] ]\n",
                                d.ToString("f4"), Es, Ece.ToString("f0"), cd.ToString("f4"), Efd.ToString("f0"), h, dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t  \t- ({0} x {1} / {2} + {3} x {4} / {2} )\n",
                                d.ToString("f4"), Es, Ece.ToString("f0"), cd.ToString("f4"), Efd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t  \t= {0}\n", fd.ToString("f3"));
                    PresentCalculation.AppendFormat("\t\tkd\t= {0} x {1}\n", fd.ToString("f3"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t  \t= {0} (mm)\n", kd.ToString("f0"));
                    PresentCalculation.AppendFormat("\tCalculate the stress level in the reinforcing steel using Eq.10-14 ");
                    PresentCalculation.AppendFormat("and verify that it is less than the recommended limit per Eq.10-6 (from 440.2R-08):\n");
                    PresentCalculation.AppendFormat("\t\tf_s,s\t= ([ M_s + ε_bi x A_f x E_f x ( d_f - kd / 3 )] x ( d - kd ) x E_s )\n");
                    PresentCalculation.AppendFormat("\t\t     \t/ ( A_s x E_s x ( d - kd / 3) x ( d - kd ) + A_f x E_f x ( d_f - kd / 3) x ( d_f - kd ) )\n");
                    PresentCalculation.AppendFormat("\t\tf_s,s\t= ([ {0} + {1} x {2} x {3} x ( {4} - {5} / 3 )] x ( {6} - {5} ) x {7} )\n",
                                (Ms * Math.Pow(10, 6)).ToString("E3"), eo.ToString("f4"), Af.ToString("f0"), Efd.ToString("f0"),
                                    h.ToString("f0"), kd.ToString("f0"), dst.ToString("f0"), Es);
                    PresentCalculation.AppendFormat("\t\t     \t/ ( {0} x {1} x ( {2} - {3} / 3) x ( {2} - {3} ) + {4} x {5} x ( {6} - {3} / 3) x ( {6} - {3} ) )\n",
                                Ast.ToString("f0"), Es, dst.ToString("f0"), kd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), h);
                    PresentCalculation.AppendFormat("\t\t     \t= {0} ( N/mm^2 )\n", fss.ToString("f0"));
                    // 0.8 x fyk is the service limit, e.g. 0.8 x 400 = 320 N/mm^2.
                    if (fss <= 0.8 * fyk)
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_s,s = {0}0.8 x f_y = {1} (N/mm^2)\n",
                                    fss <= 0.8 * fyk ? (fss.ToString("f0") + " (N/mm^2) < ") : "= ", (0.8 * fyk).ToString("f0"));
                        PresentCalculation.AppendFormat("\tThe stress level in the reinforcing steel is within the recommended limit.\bg\n",
                                    fss.ToString("f0"), (0.8 * fyk).ToString("f0"));
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_s,s = {0} ( N/mm^2 ) > 0.8 x f_y = {1} ( N/mm^2 )\n",
                                    fss.ToString("f0"), (0.8 * fyk).ToString("f0"));
                        PresentCalculation.AppendFormat("\tThe stress level in the reinforcing steel is not within the recommended limit.\br\n",
                                    fss.ToString("f0"), (0.8 * fyk).ToString("f0"));
                    }
                }
                // The return repeats the printed test, so callers get the same verdict with or
                // without text.
                if (fss <= 0.8 * fyk)
                    return true;
                else
                    return false;
            }
            /// <summary>
            /// Computes the FRP service stress ffs from fss and kd, so it needs Step14 to have run
            /// first, and returns whether ffs is within 0.55 x ffk.
            /// </summary>
            private bool Step15(bool ContentCalculation = false)
            {
                // The steel stress is scaled by the modular ratio and by the strain ratio at
                // depths h and dst. The pre-existing strain's share is then subtracted, e.g. 300 x
                // (230000/200000) x (350/300) − 0.0006 x 230000 = 402.5 − 138 = 264.5 N/mm^2.
                ffs = fss * (Efd / Es) * (h - kd) / (dst - kd) - eo * Efd;
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 15: CHECK CREEP RUPTURE LIMIT AT SERVICE OF THE FRP.\bb\n");
                    PresentCalculation.AppendFormat("\tCalculate the stress level in the FRP using Eq. 10-15 and verify that it is less than creep-rupture ");
                    PresentCalculation.AppendFormat("stress limit given in Table 10.1 (from 440.2R-08).\n\tAssume that the full service load is sustained.\n");
                    PresentCalculation.AppendFormat("\t\tf_f,s\t= f_s,s x ( E_f / E_s ) x [( d_f - kd ) / ( d - kd )] - ε_bi x E_f\n");
                    PresentCalculation.AppendFormat("\t\t     \t= {0} x ( {1} / {2} ) x [( {3} - {4} ) / ( {5} - {4} )] - {6} x {1}\n",
                                fss.ToString("f0"), Efd.ToString("f0"), Es.ToString("f0"), h, kd.ToString("f0"), dst.ToString("f0"), eo.ToString("f4"));
                    PresentCalculation.AppendFormat("\t\t     \t= {0} ( N/mm^2 )\n", ffs.ToString("f0"));
                    PresentCalculation.AppendFormat("\tFor a carbon FRP system, the sustained plus cyclic stress limit is obtained from Table 10.1 (from 440.2R-08):\n");
                    PresentCalculation.AppendFormat("\t\tSustained plus cyclic stress limit = 0.55 x f_f,u\n");
                    PresentCalculation.AppendFormat("\t\t0.55 x f_f,u = 0.55 x {0} = {1} ( N/mm^2 )\n",
                                ffk.ToString("f0"), (0.55 * ffk).ToString("f0"));
                    // 0.55 x ffk is the sustained-plus-cyclic limit printed above, e.g. 0.55 x
                    // 3800 = 2090 N/mm^2.
                    if (ffs <= 0.55 * ffk)
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_f,s = {0} ( N/mm^2 ) < 0.55 x f_f,u = {1} ( N/mm^2 )\n",
                                    ffs.ToString("f0"), (0.55 * ffk).ToString("f0"));
                        PresentCalculation.AppendFormat("\tThe stress level in the FRP is within the recommended sustained plus cyclic stress limit.\bg\n");
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_f,s = {0} ( N/mm^2 ) > 0.55 x f_f,u = {1} ( N/mm^2 )\n",
                                    ffs.ToString("f0"), (0.55 * ffk).ToString("f0"));
                        PresentCalculation.AppendFormat("\tThe stress level in the FRP is not within the recommended sustained plus cyclic stress limit.\br\n");
                    }
                }
                if (ffs <= 0.55 * ffk)
                    return true;
                else
                    return false;
            }
        }
        private partial class CaseDoublyReinforced : BaseCaseCalculationACI440
        {
            /// <summary>
            /// The base constructor runs first and loads the inputs. This constructor then writes
            /// the headers and runs the whole calculation, so the results are in the fields as soon
            /// as the object exists.
            /// </summary>
            public CaseDoublyReinforced(ParameterLoad DataLoad, ParameterBeam DataBeam, bool CalMinThickFRP = false)
                : base(DataLoad, DataBeam, CalMinThickFRP)
            {
                NameCase = "ACI440 - DOUBLY REINFORCED CROSS SECTION";
                // The text after the backspace character is stored with the line as a tag. It is
                // not an AppendFormat escape and is not part of the heading text.
                PresentCalculation.AppendLine("CALCULATION DETAILS\bheader1");
                PresentCalculation.AppendLine(NameCase + "\bheader2\n");
                Calculation(CalMinThickFRP);
            }
            /// <summary>
            /// Always runs Steps 1, 2 and 5 with full text. It then either searches for a minimum
            /// FRP thickness without text, or checks the given thickness tf with full text. In both
            /// modes the route to a Step13 variant is chosen by the booleans from Step8 and then
            /// Step9 or Step11.
            /// </summary>
            protected override void Calculation(bool CalMinThickFRP = false)
            {
                Step1(true);
                Step2(true);
                // Step4 runs only when Step3 returns false.
                if (!Step3(true))
                    Step4(true);
                Step5(true);
                if (CalMinThickFRP)
                {
                    // step indexes the trial thicknesses. Each step adds 0.05 mm, starting from
                    // 0.5 mm.
                    int step = 0;
                    while (true)
                    {
                        // Trial thickness in mm, e.g. step 10 gives 0.5 + 10 x 0.05 = 1.0.
                        double tf1 = 0.5 + step * 0.05;
                        // Search passes use false, so nothing is added to PresentCalculation. Only
                        // PresentWarning records the outcome.
                        Step6(tf1, false);
                        Step7(tf1, false);
                        // Step8 picks between the Step9 and Step11 families, and each of those
                        // picks one of two Step13 variants. Every successful route ends with the
                        // same Step14 test.
                        if (Step8(false))
                        {
                            if (Step9(false))
                            {
                                // When Step13I fails, nothing else runs in this branch; only the
                                // step++ at the end of the loop moves to the next thickness, up to
                                // the 5 mm cap before it.
                                if (Step13I(false))
                                {
                                    if (Step14(false))
                                    {
                                        // On success, the width and the trial thickness tf1 are
                                        // reported as the minimum. Then the given thickness is
                                        // confirmed separately.
                                        PresentWarning.AppendFormat("With FRP laminate width:\n\tw_f = {0} (mm)\bb\n", wf.ToString("f0"));
                                        PresentWarning.AppendFormat("Minimum of FRP laminate thickness:\n\tt_fm = {0} (mm)\bb\n", tf1.ToString("f2"));
                                        CheckFRPChosen();
                                        break;
                                    }
                                    else
                                    {
                                        // When Step14 fails below 5 mm, this step++ runs and so
                                        // does the trailing step++ after the branches. The next
                                        // trial is then 0.10 mm thicker, not 0.05 mm.
                                        if (tf1 >= 5)
                                        {
                                            PresentWarning.Append("The stress level in the reinforcing steel is not within the recommended limit.\br\n");
                                            PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength.\br");
                                            CheckWarning = false;
                                            break;
                                        }
                                        else
                                            step++;
                                    }
                                }
                            }
                            else
                            {
                                // Step10 runs only when Step9 returns false, and it always comes
                                // before Step13II.
                                Step10(false);
                                if (Step13II(false))
                                {
                                    if (Step14(false))
                                    {
                                        PresentWarning.AppendFormat("With FRP laminate width:\n\tw_f = {0} (mm)\bb\n", wf.ToString("f0"));
                                        PresentWarning.AppendFormat("Minimum of FRP laminate thickness:\n\tt_fm = {0} (mm)\bb\n", tf1.ToString("f2"));
                                        CheckFRPChosen();
                                        break;
                                    }
                                    else
                                    {
                                        if (tf1 >= 5)
                                        {
                                            PresentWarning.Append("The stress level in the reinforcing steel is not within the recommended limit.\br\n");
                                            PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength.\br");
                                            CheckWarning = false;
                                            break;
                                        }
                                        else
                                            step++;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // If Step11 passes but Step13III fails, the search ends at once with
                            // the concrete message; no thicker laminate is tried on this route.
                            if (Step11(false))
                                if (Step13III(false))
                                {
                                    if (Step14(false))
                                    {
                                        PresentWarning.AppendFormat("With FRP laminate width:\n\tw_f = {0} (mm)\bb\n", wf.ToString("f0"));
                                        PresentWarning.AppendFormat("Minimum of FRP laminate thickness:\n\tt_fm = {0} (mm)\bb\n", tf1.ToString("f2"));
                                        CheckFRPChosen();
                                        break;
                                    }
                                    else
                                    {
                                        if (tf1 >= 5)
                                        {
                                            PresentWarning.Append("The stress level in the reinforcing steel is not within the recommended limit.\br\n");
                                            PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength.\br");
                                            CheckWarning = false;
                                            break;
                                        }
                                        else
                                            step++;
                                    }
                                }
                                else
                                {
                                    // CheckWarning = false marks that no thickness was found.
                                    PresentWarning.Append("The stress level in concrete is not within the recommended limit.\br\n");
                                    PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength.\br");
                                    CheckWarning = false;
                                    break;
                                }
                            else
                            {
                                // Step12 runs only when Step11 returns false; a failing Step13IV
                                // then ends the search, as on the Step13III route.
                                Step12(false);
                                if (Step13IV(false))
                                {
                                    if (Step14(false))
                                    {
                                        PresentWarning.AppendFormat("With FRP laminate width:\n\tw_f = {0} (mm)\bb\n", wf.ToString("f0"));
                                        PresentWarning.AppendFormat("Minimum of FRP laminate thickness:\n\tt_fm = {0} (mm)\bb\n", tf1.ToString("f2"));
                                        CheckFRPChosen();
                                        break;
                                    }
                                    else
                                    {
                                        if (tf1 >= 5)
                                        {
                                            PresentWarning.Append("The stress level in the reinforcing steel is not within the recommended limit.\br\n");
                                            PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength.\br");
                                            CheckWarning = false;
                                            break;
                                        }
                                        else
                                            step++;
                                    }
                                }
                                else
                                {
                                    PresentWarning.Append("The stress level in concrete is not within the recommended limit.\br\n");
                                    PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength.\br");
                                    CheckWarning = false;
                                    break;
                                }
                            }
                        }
                        // Only the routes that fall through without a break reach here: a failing
                        // Step13I or Step13II, or a Step14 failure below 5 mm. This check caps the
                        // search at 5 mm, about 90 single increments from 0.5 mm.
                        if (tf1 >= 5)
                        {
                            PresentWarning.Append("The stress level in concrete is not within the recommended limit.\br\n");
                            PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength.\br");
                            CheckWarning = false;
                            break;
                        }
                        step++;
                    }
                }
                else
                {
                    // Without the search, the given thickness tf is checked and every step writes
                    // its text.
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
                    // Step14 and Step15 run whichever Step13 variant was used and whatever it
                    // returned, so the report always includes the service checks.
                    Step14(true);
                    Step15(true);
                }
            }
            /// <summary>
            /// Re-runs the same branch chain silently for the given thickness tf. It then reports
            /// to PresentWarning whether that thickness meets Mrq and the Step14 check.
            /// </summary>
            private void CheckFRPChosen()
            {
                // Uses the field tf, not the trial thickness from the search, so the fields end up
                // holding results for tf.
                Step6(tf, false);
                Step7(tf, false);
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
                // Because of the && short-circuit, Step14 runs here only when Mrd >= Mrq.
                // Otherwise it is called in the else branch below, so it runs once on either path.
                if (Mrd >= Mrq && Step14(false))
                {
                    PresentWarning.AppendFormat("With, t_f = {0} (mm) :\bg\n", tf.ToString("f2"));
                    PresentWarning.AppendFormat("M_rd = {0} (kNm) {2} M_rq = {1} (kNm)\bg\n", Mrd.ToString("f2"), Mrq.ToString("f2"), Mrd == Mrq ? "=" : ">");
                    PresentWarning.AppendFormat("The strengthened section is capable of sustaining the new required moment strength.\bg");
                }
                else
                    if (Step14(false))
                    {
                        // Reached when strength falls short but the Step14 check passes.
                        PresentWarning.AppendFormat("With, t_f = {0} (mm) :\br\n", tf.ToString("f2"));
                        PresentWarning.AppendFormat("M_rd = {0} (kNm) < M_rq = {1} (kNm)\br\n", Mrd.ToString("f2"), Mrq.ToString("f2"));
                        PresentWarning.AppendFormat("The strengthened section is not capable of sustaining the new required moment strength.\br");
                    }
                    else
                    {
                        PresentWarning.Append("The stress level in the reinforcing steel is not within the recommended limit.\br\n");
                    }
                // CheckWarning is set to true on every outcome of this confirmation, including the
                // failing ones.
                CheckWarning = true;
            }
            #region Function of Calculation
            /// <summary>
            /// Sets the FRP design strain efu and design modulus Efd, which later steps read.
            /// </summary>
            private void Step1(bool ContentCalculation = false)
            {
                // efc is the environmental reduction factor C_E. It scales only the strain; the
                // modulus is taken unreduced.
                double efc = 0.95;
                // e.g. efk = 0.0170 gives efu = 0.95 x 0.0170 = 0.01615.
                efu = efc * efk;
                Efd = Efk;
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("STEP 1: CALCULATE THE FRP SYSTEM DESIGN MATERIAL PROPERTIES:\bb\n");
                    PresentCalculation.AppendFormat("\tThe beam is located in an interior space and a CFRP material will be used.\n");
                    PresentCalculation.AppendFormat("\tTherefore, per Table 9.1 (ACI 440.2R-44), an environmental reduction factor of 0.95 (C_E = 0.95) is suggested (Interior exposure).\n");
                    PresentCalculation.AppendFormat("\tDesign ultimate strain (elongation):\n");
                    PresentCalculation.AppendFormat("\t\tε_fd\t= C_E x ε_fk\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x {1}\n", efc.ToString(), efk.ToString("f4"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0} \n", efu.ToString("f4"));
                    PresentCalculation.AppendFormat("\tDesign modulus of elasticity:\n");
                    PresentCalculation.AppendFormat("\t\tE_fd\t= E_fk = {0} (Mpa)\n", Efd.ToString("f0"));
                }
            }
            /// <summary>
            /// Derives the concrete and steel design values and the creep-adjusted modular ratios.
            /// It must follow Step1 because AlphaFRP uses Efd.
            /// </summary>
            private void Step2(bool ContentCalculation = false)
            {
                // fck is cast to double for the comparison. Below 28, Beta1 is 0.85; otherwise it
                // falls 0.05 per 6.9 and is floored at 0.65. For example, 35 gives 1.05 − 0.254 =
                // 0.796, and 56 gives 0.644, raised to 0.65.
                if ((double)fck < 28)
                    Beta1 = 0.85;
                else
                    Beta1 = Math.Max((1.05 - 0.05 * (double)fck / 6.9), 0.65);
                // e.g. fck = 25 gives 4700 x 5 = 23500.
                Ec = 4700 * Math.Sqrt(fck);
                fcd = (double)fck;
                // The usable concrete strain is fixed at 0.0035, and the steel design stress is
                // taken as fyk without reduction.
                ec = 0.0035;
                fsd = fyk;
                // Ece divides Ec by (1 + creep factor), e.g. 23500 / (1 + 2) ≈ 7833.
                Ece = Ec / (1 + FactorCreepConcrete);
                // Algebraically this is Es / Ece, matching the printed formula. For example,
                // 200000 x 3 / 23500 ≈ 25.5.
                AlphaSteel = Es * (1 + FactorCreepConcrete) / Ec;
                AlphaFRP = Efd * (1 + FactorCreepConcrete) / Ec;
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 2: PRELIMINARY CALCULATIONS:\bb\n");
                    PresentCalculation.AppendFormat("\tConcrete material:\n");
                    PresentCalculation.AppendFormat("\t+ β_1 from ACI 318-05, section 10.2.7.3:\n");
                    if ((double)fck < 28)
                        PresentCalculation.AppendFormat("\tBecause: f_ck =" + "{0} (Mpa) < 28 (Mpa), so β_1\t= {1}\n", fck.ToString("f0"), Beta1.ToString("f2"));
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_ck =" + "{0} (Mpa) > 28 (Mpa)\n", fck.ToString("f0"));
                        PresentCalculation.AppendFormat("\tSo,\tβ_1\t= 1.05 - 0.05 x f_ck / 6.9\n");
                        PresentCalculation.AppendFormat("\t   \t   \t= 1.05 - 0.05 x {0} / 6.9\n", fck.ToString("f0"));
                        // Prints the unclamped value with ≥ or < against 0.65 so the report shows
                        // whether the floor was applied.
                        PresentCalculation.AppendFormat("\t   \t   \t= {0} {1} 0.65\n", (1.05 - 0.05 * (double)fck / 6.9).ToString("f2"),
                                                        (1.05 - 0.05 * (double)fck / 6.9 >= 0.65) ? "≥" : "<");
                        PresentCalculation.AppendFormat("\t⇒ \tβ_1\t= {0}\n", Beta1.ToString("f2"));
                    }
                    PresentCalculation.AppendFormat("\t+ Modulus of elasticity, E_c from ACI 318-05, section 8.5.1:\n");
                    PresentCalculation.AppendFormat("\t\tE_c\t= 4700 x sqrt(f_ck)\n");
                    PresentCalculation.AppendFormat("\t\t   \t= 4700 x sqrt({0})\n", fck.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t   \t= {0} (Mpa)\n", Ec.ToString("f0"));
                    PresentCalculation.AppendFormat("\t+ The design compression stress in the concrete:\n");
                    PresentCalculation.AppendFormat("\t\tf_cd\t= f_ck = {0} (Mpa)\n", fcd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t+ The maximum usable compression strain in the concrete:\n");
                    PresentCalculation.AppendFormat("\t\tε_cd\t= {0} \n", ec.ToString("f4"));
                    PresentCalculation.AppendFormat("\tSteel material:\n");
                    PresentCalculation.AppendFormat("\t\tf_sd\t= f_yk = {0} (Mpa)\n", fsd.ToString("f0"));
                    PresentCalculation.AppendFormat("\tThe effect of creep in concrete as a result of long-term loading ");
                    PresentCalculation.AppendFormat("can be taken into consideration through a reduced modules of elasticity:\n");
                    PresentCalculation.AppendFormat("\t\tE_ce\t= E_c / ( 1 + φ_ef )\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / ( 1 + {1} )\n", Ec.ToString("f0"), FactorCreepConcrete.ToString());
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Mpa)\n", Ece.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\tα_s \t= E_s / E_ce\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / {1}\n", Es.ToString("f0"), Ece.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", AlphaSteel.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\tα_f \t= E_f / E_ce\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / {1}\n", Efd.ToString("f0"), Ece.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", AlphaFRP.ToString("f0"));
                }
            }
            #endregion
        }
        #endregion
    }
}

using System;

namespace FRB_BeamBending.Solutions 
{
    /// <summary>
    /// Class is used to calulate singly reinforced or three layer doubly reinforced beams based on fib Bulletin 14.
    /// <para>Lớp dùng để tính toán dầm bê tông cốt thép đơn hoặc kép-3 lớp dựa phương pháp thiết kế theo fib Bulletin 14.
    /// </para>
    /// </summary>
    public partial class SolutionFIB : BaseSolution
    {
        #region Doubly Reinforced Cases
        /// <summary>
        /// Class is used to calculate doubly reinforced beam
        /// </summary>
        private partial class CaseDoublyReinforced : BaseCaseCalculationFIB14
        {
            #region Methods
            /// <summary>
            /// Steps 8: DETERMINATION OF FAILURE MODEL
            /// </summary>
            /// <param name="ContentCalculation">Calculation result </param>
            private bool Step8(bool ContentCalculation = false)
            {
                // ρ_f, ρ_st and ρ_sc all divide by b x d_st, so b and dst must be nonzero; e.g. Af
                // = 300 mm², b = 300 and dst = 450 give ρ_f = 300 / 135000 ≈ 0.0022.
                double Ratio1 = Af / (b * dst);
                double Ratio2 = Ast / (b * dst);
                double Ratio3 = Asc / (b * dst);
                // The balanced profile puts the concrete at its ultimate strain, so the shared
                // field ece is reset from ec here, replacing whatever an earlier step left in it.
                ece = ec;
                // Depth1 comes from similar triangles over the full height: strain changes by efe
                // + eo + ece across h and by ece across the compressed depth. With h = 500, ece =
                // 0.0035, efe = 0.01 and eo = 0.0005, the sum is 0.014 and Depth1 = 500 x 0.0035 /
                // 0.014 = 125 mm.
                double Depth1 = h * ece / (efe + eo + ece);
                // Despite its name, Stress1 is a strain: fsd / Es, the strain at which the steel
                // reaches fsd. For example, 400 / 200000 gives 0.002.
                double Stress1 = fsd / Es;
                double Stress2;
                // Ratio4 and Ratio5 share the scale d_sc / h. Ratio5 is the relative depth at
                // which the balanced profile's strain has fallen from ece to Stress1, so a
                // compression bar no deeper than that carries at least Stress1.
                double Ratio4 = dsc / h;
                double Ratio5 = (ece - Stress1) / (efe + eo + ece);
                // With the numbers above, Ratio5 = (0.0035 - 0.002) / 0.014 ≈ 0.107. dsc = 50
                // gives Ratio4 = 0.1, so the bar is capped at 0.002. A deeper bar, dsc = 60
                // (Ratio4 = 0.12), takes the else branch: 0.0035 - 0.12 x 0.014 = 0.00182.
                if (Ratio4 <= Ratio5)
                    Stress2 = Stress1;
                else
                    Stress2 = ece - (dsc / h) * (efe + eo + ece);
                // psi is fixed at 0.8 for the crushing case and stored in the shared field,
                // replacing any earlier value.
                psi = 0.8;
                // Ratio6 is the balanced laminate ratio. It is the concrete block force per unit b
                // x dst, minus the tension steel, plus the compression steel at Stress2 x Es, all
                // divided by the laminate stress efe x Efd. The branch above keeps Stress2 x Es
                // from exceeding fsd. It needs ece, psi and Stress2 set first.
                double Ratio6 = (0.85 * psi * fcd * Depth1 / dst - Ratio2 * fsd + 
                    Ratio3 * Stress2 * Es) / (efe * Efd);


                // Only the report and PresentResult depend on ContentCalculation. The ratios, the
                // ece and psi fields and the return value are produced either way, so
                // PresentResult keeps its old contents on a silent call.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 8: DETERMINATION OF FAILURE MODEL:\bb\n");
                    PresentCalculation.AppendFormat("\t- The reinforcement ratio for the tensile steel reinforcement:\n");
                    PresentCalculation.AppendFormat("\t\tρ_st\t= A_st / (b x d_st)\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / ({1} x {2})\n", Ast.ToString("f0"), b, dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", Ratio2.ToString("f4"));
                    PresentCalculation.AppendFormat("\t- The reinforcement ratio for the compressioin steel reinforcement:\n");
                    PresentCalculation.AppendFormat("\t\tρ_sc\t= A_sc / (b x d_st)\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / ({1} x {2})\n", Asc.ToString("f0"), b, dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", Ratio3.ToString("f4"));
                    PresentCalculation.AppendFormat("\t- The reinforcement ratio for the composite:\n");
                    PresentCalculation.AppendFormat("\t\tρ_f\t= A_f / (b x d_st)\n");
                    PresentCalculation.AppendFormat("\t\t   \t= {0} / ({1} x {2})\n", Af.ToString("f0"), b, dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t   \t= {0}\n", Ratio1.ToString("f4"));
                    PresentCalculation.AppendFormat("\tBalanced strengthened cross-section:\n");
                    PresentCalculation.AppendFormat("\t  \t(ε_cu - ε_sc) / d_sc = (ε_f + ε_o + ε_cu) / h = ε_cu / x_n\n");
                    PresentCalculation.AppendFormat("\t⇒\tx_n\t= (ε_cu x h) / (ε_f + ε_o + ε_cu)\n");
                    PresentCalculation.AppendFormat("\t  \t   \t= ({0} x {1}) / ({2} + {3} + {0})\n", ece.ToString("f4"), h, efe.ToString("f4"), eo.ToString("f4"));
                    PresentCalculation.AppendFormat("\t  \t   \t= {0} (mm)\n", Depth1.ToString("f0"));
                    PresentCalculation.AppendFormat("\t⇒    \tε_sc\t= ε_cu x (1 - d_sc / x_n)\n");
                    PresentCalculation.AppendFormat("\tWhere:\tEqua.1\t=d_sc / h\n");
                    PresentCalculation.AppendFormat("\t      \t      \t={0} / {1}\n", dsc.ToString("f0"), h);
                    PresentCalculation.AppendFormat("\t      \t      \t={0}\n", Ratio4.ToString("f3"));
                    PresentCalculation.AppendFormat("\t      \tEqua.2\t=(ε_cu - ε_st) / (ε_f + ε_o + ε_cu)\n");
                    PresentCalculation.AppendFormat("\t      \t      \t=({0} - {1}) / ({2} + {3} + {0})\n", ece.ToString("f4"), Stress1.ToString("f4"), efe.ToString("f4"), eo.ToString("f4"));
                    PresentCalculation.AppendFormat("\t      \t      \t= {0}\n", Ratio5.ToString("f3"));

                    // The operator shown follows the same comparison as the branch below. It
                    // prints "0.100 < " when Ratio4 is smaller, "= " (omitting Ratio4) when the
                    // two are equal, and "0.120 > " when it is larger. The comparison uses
                    // unrounded doubles, so two values that print alike can still fall on the
                    // strict side.
                    PresentCalculation.AppendFormat("\tBecause, Equa.1 = {0}Equa.2 = {1}\n", Ratio4 <= Ratio5 ? (Ratio4 < Ratio5 ? Ratio4.ToString("f3") + " < " : "= ") : Ratio4.ToString("f3") + " > ", Ratio5.ToString("f3"));

                    if (Ratio4 <= Ratio5 )
                    {
                        PresentCalculation.AppendFormat("\t⇒    \tε_sc\t= ε_st = f_sd / E_s\n");
                        PresentCalculation.AppendFormat("\t      \t    \t= {0} / {1}\n", fsd.ToString("f0"), Es.ToString("f0"));
                        PresentCalculation.AppendFormat("\t      \t    \t= {0}\n", Stress2.ToString("f4"));
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\t⇒    \tε_sc\t= ε_cu - d_sc / h x (ε_f + ε_o + ε_cu)\n");
                        PresentCalculation.AppendFormat("\t      \t    \t= {0} - {1} / {2} x ({3} + {4} + {0})\n", ece.ToString("f4"), dsc.ToString("f0"), h, efe.ToString("f4"), eo.ToString("f4"));
                        PresentCalculation.AppendFormat("\t      \t    \t= {0}\n", Stress2.ToString("f4"));

                    }

                    PresentCalculation.AppendFormat("\tStress block coefficients in case concrete crushing:\n");
                    PresentCalculation.AppendFormat("\t   \tψ\t=0.8\n");
                    PresentCalculation.AppendFormat("\tSo,\tρ_fn\t= (0.85 x ψ x f_cd x c_n / d_st - ρ_st x f_sd + ρ_sc x ε_sc x E_s) / (ε_f x E_f)\n");
                    PresentCalculation.AppendFormat("\t   \t    \t= (0.85 x {0} x {1} x {2} / {3} - {4} x {5} + {6} x {7} x {8}) / ({9} x {10})\n", psi.ToString("f2"), fcd.ToString("f0"), Depth1.ToString("f0"), dst.ToString("f0"), Ratio2.ToString("f3"), fsd.ToString("f0"), Ratio3.ToString("f3"), Stress2.ToString("f4"), Es.ToString("f0"), ef.ToString("f4"), Efd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t   \t    \t= {0}\n", Ratio6.ToString("f4"));
                    // The outcome splits three ways on ρ_f against ρ_fn. Strictly less and exactly
                    // equal both set PresentResult[1] to "true", with different messages. Greater
                    // sets "false", matching the bool returned below.
                    if (Ratio1 <= Ratio6)
                    {
                        if (Ratio1 < Ratio6)
                        {
                            PresentCalculation.AppendFormat("\tBecause, ρ_f = {0} < ρ_fn = {1}\n", Ratio1.ToString("f4"), Ratio6.ToString("f4"));
                            PresentCalculation.AppendFormat("\tSo, normal or under-reinforced cross-section, the composite sheet fails before (at the same time as) the concrete is crushed\bg\n");
                            PresentResult[0] = string.Format("Normal or under-reinforced cross-section, the composite sheet fails before the concrete is crushed.");
                        }
                        else
                        {
                            PresentCalculation.AppendFormat("\tBecause, ρ_f = ρ_fn = {0}\n", Ratio1.ToString("f4"));
                            PresentCalculation.AppendFormat("\tSo, balanced cross-section, the composite sheet fails at the same time as the concrete is crushed\bg\n");
                            PresentResult[0] = string.Format("Balanced cross-section, the composite sheet fails at the same time as the concrete is crushed.");
                        }
                        PresentResult[1] = "true";
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause, ρ_f = {0} > ρ_fn ={1}\n", Ratio1.ToString("f4"), Ratio6.ToString("f4"));
                        PresentCalculation.AppendFormat("\tSo, over-reinforced cross-section, the composite sheet fails after the concrete is crushed\bg\n");
                        PresentResult[0] = string.Format("Over-reinforced cross-section, the composite sheet fails after the concrete is crushed.");
                        PresentResult[1] = "false";
                    }
                }
                
                // Returns true for under-reinforced or balanced sections (laminate ratio not above
                // Ratio6) and false for over-reinforced ones, using the unrounded ratios.
                if (Ratio1 <= Ratio6)
                    return true;
                else
                    return false;
            }

            /// <summary>
            /// STEP 9: FAILURE IN LAMINATE WITH YIELDING IN THE COMPRESSION STEEL REINFORCEMENT
            /// </summary>
            /// <param name="ContentCalculation">Calculation result </param>
            private bool Step9(bool ContentCalculation = false)
            {
                // The search starts from c = 0.2 x dst in the shared field c; e.g. dst = 450 gives
                // 90 mm. lo and hi start at 0 and h, the widest range a depth inside the section
                // can take.
                c = 0.2 * dst;
                double lo = 0, hi = h;
                // No counts passes. It selects the one-time header on pass 1, numbers the table
                // rows and switches the update rule after the first pass.
                int No = 1;
                while (true)
                {
                    double Ratio1 = c;
                    // Strains come from a linear profile pinned at depth h, where the total strain
                    // is efe + eo. With efe + eo = 0.0105, h = 500 and c = 100, ece = 0.0105 x 100
                    // / 400 = 0.002625; for dst = 450, est = 0.0105 x 350 / 400 ≈ 0.00919. Both
                    // divide by h - c, so c must stay below h.
                    ece = (efe + eo) * (Ratio1 / (h - Ratio1));
                    est = (efe + eo) * (dst - c) / (h - c);
                    // Tension steel is elastic up to fyk and capped there. In the example, 200000
                    // x 0.00919 ≈ 1838 MPa exceeds 400, so fsd becomes 400. This replaces the fsd
                    // field that Step8 reads.
                    if (Es * est <= fyk) 
                        fsd = Es * est;
                    else 
                        fsd = fyk;
                    // The two formula pairs meet at ece = 0.002, where both give psi ≈ 0.667 and
                    // dg = 0.375, so the factors stay continuous as the trial depth moves across
                    // that strain. At ece = 0.0035 the upper branch gives psi ≈ 0.810 and dg ≈
                    // 0.416.
                    if (ece <= 0.002)
                    {
                        psi = 1000 * ece * (0.5 - (1000.0 / 12) * ece);
                        dg = (8 - 1000 * ece) / (4 * (6 - 1000 * ece));
                    }
                    else
                    {
                        // Here ece > 0.002, so 3000 x ece - 2 > 4 and neither denominator in this
                        // branch can reach zero.
                        psi = 1 - (2 / (3000 * ece));
                        dg = (1000 * ece * (3000 * ece - 4) + 2) / (2000 * ece * (3000 * ece - 2));
                    }
                    // Ratio2 is the depth that balances forces for this pass's psi and fsd. The
                    // numerator is the tension steel plus the laminate at efe x Efd, less the
                    // compression steel at fyk; the denominator is the concrete block force per mm
                    // of depth. It becomes the next trial, not the basis of this pass's strains.
                    double Ratio2 = (Ast * fsd + efe * Efd * Af - Asc * fyk) / (0.85 * psi * b * fcd);

                    if (ContentCalculation)
                    {
                        // The header, the assumptions and the first pass's full working are
                        // written once; every pass, including the first, then adds a table row.
                        if (No == 1)
                        {
                            PresentCalculation.AppendFormat("\nSTEP 9: FAILURE IN LAMINATE WITH YIELDING IN THE COMPRESSION STEEL REINFORCEMENT\bb\n");
                            PresentCalculation.AppendFormat("\tAssume\tc\t= 0.20 x d_st\n");
                            PresentCalculation.AppendFormat("\t      \t \t= 0.20 x {0}\n", dst.ToString("f0"));
                            PresentCalculation.AppendFormat("\t      \t \t= {0} (mm)\n", Ratio1.ToString("f0"));
                            PresentCalculation.AppendFormat("\tThe value of the c is adjusted after checking equilibrium.\n");
                            PresentCalculation.AppendFormat("\tFailure in laminate:\n");
                            PresentCalculation.AppendFormat("\t\tε_fe\t= ε_f = {0}\n", efe.ToString("f4"));
                            PresentCalculation.AppendFormat("\t\tε_ce \t= (ε_fe + ε_o) x [c / (h - c)]\n");
                            PresentCalculation.AppendFormat("\t\t    \t= ({0} + {1}) x [{2} / ({3} - {2})]\n", efe.ToString("f4"), eo.ToString("f4"), c.ToString("f0"), h);
                            PresentCalculation.AppendFormat("\t\t    \t= {0}\n", ece.ToString("f4"));
                            PresentCalculation.AppendFormat("\tThe strain and stress in the reinforcing steel:\n");
                            PresentCalculation.AppendFormat("\t\tε_s \t= (ε_fe + ε_o) x [(d_st - c) / (h - c)]\n");
                            PresentCalculation.AppendFormat("\t\t    \t= ({0} + {1}) x [({2} - {3}) / ({4} - {3})]\n", efe.ToString("f4"), eo.ToString("f4"), dst.ToString("f0"), c.ToString("f0"), h);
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
                                PresentCalculation.AppendFormat("\t  \tε_c = {0}0.002\n", ece < 0.002 ? ece.ToString("f4") + " < " : "");
                                PresentCalculation.AppendFormat("\t⇒\tψ  \t= 1000 x ε_c x (0.5 - 1000/12 x ε_c)\n");
                                PresentCalculation.AppendFormat("\t  \t   \t= 1000 x {0} x (0.5 - 1000/12 x {0})\n", ece.ToString("f4"));
                                PresentCalculation.AppendFormat("\t  \t   \t= {0}\n", psi.ToString("f2"));
                                PresentCalculation.AppendFormat("\t⇒\tδ_G\t= (8 - 1000 x ε_c) / [4 x (6 - 1000 x ε_c)]\n");
                                PresentCalculation.AppendFormat("\t  \t   \t= (8 - 1000 x {0}) / [4 x (6 - 1000 x {0})]\n", ece.ToString("f4"));
                                PresentCalculation.AppendFormat("\t  \t   \t= {0}\n", dg.ToString("f2"));
                            }
                            else
                            {
                                PresentCalculation.AppendFormat("\t  \tε_c = {0} > 0.002\n", ece.ToString("f4"));
                                PresentCalculation.AppendFormat("\t⇒\tψ  \t= 1 - 2 / (3000 x ε_c)\n");
                                PresentCalculation.AppendFormat("\t  \t   \t= 1 - 2 / (3000 x {0})\n", ece.ToString("f4"));
                                PresentCalculation.AppendFormat("\t  \t   \t= {0}\n", psi.ToString("f2"));
                                PresentCalculation.AppendFormat("\t⇒\tδ_G\t= [1000 x ε_c x (3000 x ε_c - 4) + 2] / [2000 x ε_c x (3000 x ε_c - 2)]\n");
                                PresentCalculation.AppendFormat("\t  \t   \t= [1000 x {0} x (3000 x {0} - 4) + 2] / [2000 x {0} x (3000 x {0} - 2)]\n", ece.ToString("f4"));
                                PresentCalculation.AppendFormat("\t  \t   \t= {0}\n", dg.ToString("f2"));
                            }

                            PresentCalculation.AppendFormat("\tThe initial estimate of c:\n");
                            PresentCalculation.AppendFormat("\t  \tc\t= (A_st x f_sd + ε_f x E_f x A_f - A_sc x f_y) / (0.85 x ψ x b x f_cd)\n");
                            PresentCalculation.AppendFormat("\t  \t \t= ({0} x {1} + {2} x {3} x {4} - {5} x {6}) / (0.85 x {7} x {8} x {9})\n", Ast.ToString("f0"), fsd.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), Asc.ToString("f0"), fyk.ToString("f0"), psi.ToString("f2"), b.ToString("f0"), fcd.ToString("f2"));
                            PresentCalculation.AppendFormat("\t  \t \t= {0} (mm)\n", Ratio2.ToString("f0"));
                            PresentCalculation.AppendFormat("\tSteps were repeated several times with different values of c until equilibrium was achieved.\n");
                            PresentCalculation.AppendFormat("\t{0,12}{1,12}{2,12}{3,12}{4,12}{5,16}{6,15}{7,14}{8,16}\n", "No.", "c_1", "ψ", "δ_G", "ε_s", "f_s", "ε_ce", "ε_fe", "c_2");
                        }
                        // Each row holds the trial depth, the factors and strains derived from it,
                        // and the depth it solved to; the last row written is the pass that
                        // converged.
                        PresentCalculation.AppendFormat("\t{0,12:00}{1,12:0}{2,12:0.00}{3,12:0.00}{4,12:0.0000}{5,12:0.00}{6,12:0.0000}{7,12:0.0000}{8,13:0}\n", No, Ratio1, psi, dg, est, fsd, ece, efe, Ratio2);
                    }
                    // Converged when two successive depths differ by less than 1 mm.
                    if (Math.Abs(Ratio2 - Ratio1) < 1)
                    {
                        // The accepted depth is the solved value Ratio2, while psi, dg, est, fsd
                        // and ece in the fields were derived from the trial Ratio1, less than 1 mm
                        // away.
                        c = Ratio2;
                        break;
                    }
                    else
                    {
                        // The first pass takes the new value directly. Later passes average the old
                        // and new values to damp oscillation. lo and hi bracket the equilibrium: a guess below it solves to a deeper depth, one above it to a
                        // shallower one. A step that leaves the bracket bisects it instead, so the loop closes.
                        if (Ratio2 > Ratio1) lo = Ratio1; else hi = Ratio1;
                        if (No < 2) c = Ratio2;
                        else c = (Ratio1 + Ratio2) / 2;
                        // Worked case: trial 100 solves to 140, so lo = 100 and the first-pass
                        // rule takes 140. Trial 140 then solves to 110, so hi = 140, and the
                        // average 125 lies inside (100, 140) and is kept. An average on or beyond
                        // either bound is replaced by the midpoint of the bracket.
                        if (!(c > lo && c < hi)) c = (lo + hi) / 2;
                    }
                    No++;
                }

                // The closing working reuses psi and fsd from the final pass, the pass that
                // produced the accepted c, so the printed substitution evaluates to the value
                // shown.
                if (ContentCalculation)
                {                    
                    PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                    PresentCalculation.AppendFormat("\t\t0.85 x ψ x b x c x f_cd + A_sc x f_y = A_st x f_sd + ε_f x E_f x A_f\n");
                    PresentCalculation.AppendFormat("\t  \tc\t= (A_st x f_sd + ε_f x E_f x A_f - A_sc x f_y) / (0.85 x ψ x b x f_cd)\n");
                    PresentCalculation.AppendFormat("\t  \t \t= ({0} x {1} + {2} x {3} x {4} - {5} x {6}) / (0.85 x {7} x {8} x {9})\n", Ast.ToString("f0"), fsd.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), Asc.ToString("f0"), fyk.ToString("f0"), psi.ToString("f2"), b.ToString("f0"), fcd.ToString("f2"));
                    PresentCalculation.AppendFormat("\t  \t \t= {0} (mm)\n", c.ToString("f0"));
                }

                // Step9's result is whatever CheckCompressionSteel returns; its first argument is
                // true here and false in Step10, the only difference between the two calls.
                return CheckCompressionSteel(true, ContentCalculation, true);
            }

            /// <summary>
            /// STEP 10: FAILURE IN LAMINATE WITHOUT YIELDING IN THE COMPRESSION STEEL REINFORCEMENT
            /// </summary>
            /// <param name="ContentCalculation">Calculation result </param>
            private void Step10(bool ContentCalculation = false)
            {
                // Same starting depth, bracket and pass counter as Step9. aA, bB and cC are
                // declared outside the loop so the final pass's coefficients remain for the
                // closing report.
                c = 0.2 * dst;
                double aA, bB, cC;
                double lo = 0, hi = h;
                int No = 1;
                while (true)
                {
                    double Ratio1 = c;
                    // Strains, steel stress and stress-block factors are rebuilt from the trial
                    // depth exactly as in Step9, including the h - c divisor.
                    ece = (efe + eo) * (Ratio1 / (h - Ratio1));
                    est = (efe + eo) * (dst - c) / (h - c);
                    if (Es * est <= fyk) fsd = Es * est; else fsd = fyk;
                    if (ece <= 0.002)
                    {
                        psi = 1000 * ece * (0.5 - (1000.0 / 12) * ece);
                        dg = (8 - 1000 * ece) / (4 * (6 - 1000 * ece));
                    }
                    else
                    {
                        psi = 1 - (2 / (3000 * ece));
                        dg = (1000 * ece * (3000 * ece - 4) + 2) / (2000 * ece * (3000 * ece - 2));
                    }

                    // Take equilibrium with the compression steel force (c - dsc) / (h - c) x (efe
                    // + eo) x Es x Asc and multiply through by (h - c). This gives aA c² + bB c +
                    // cC = 0, and these lines collect its coefficients. T = Ast x fsd + efe x Efd
                    // x Af appears in both bB and cC.
                    aA = 0.85 * psi * fcd * b;
                    bB = -0.85 * psi * fcd * b * h - (efe + eo) * Es * Asc - Ast * fsd -
                        efe * Efd * Af;
                    cC = (efe + eo) * Es * Asc * dsc + (Ast * fsd + efe * Efd * Af) * h;
                    // The minus root is taken for the following reason. With aA > 0, Asc > 0 and
                    // dsc < h, the quadratic at c = h equals (efe + eo) x Es x Asc x (dsc - h) <
                    // 0, so h lies between the two roots. Only the smaller root can be a depth
                    // inside the section, and a positive cC also keeps it above zero.
                    double Ratio2 = (-bB - Math.Sqrt(Math.Pow(bB, 2) - 4 * aA * cC)) / (2 * aA);
                    if (ContentCalculation)
                    {
                        // The one-time header matches Step9's, but shows the quadratic working for
                        // the first trial instead of a direct division.
                        if (No == 1)
                        {
                            PresentCalculation.AppendFormat("\nSTEP 10: FAILURE IN LAMINATE WITHOUT YIELDING IN THE COMPRESSION STEEL REINFORCEMENT\bb\n");
                            PresentCalculation.AppendFormat("\tAssume\tc\t= 0.20 x d_st\n");
                            PresentCalculation.AppendFormat("\t      \t \t= 0.20 x {0}\n", dst.ToString("f0"));
                            PresentCalculation.AppendFormat("\t      \t \t= {0} (mm)\n", Ratio1.ToString("f0"));
                            PresentCalculation.AppendFormat("\tThe value of the c is adjusted after checking equilibrium.\n");
                            PresentCalculation.AppendFormat("\tFailure in laminate:\n");
                            PresentCalculation.AppendFormat("\t\tε_fe\t= ε_f = {0}\n", efe.ToString("f4"));
                            PresentCalculation.AppendFormat("\t\tε_ce\t= (ε_fe + ε_o) x [c / (h - c)]\n");
                            PresentCalculation.AppendFormat("\t\t    \t= ({0} + {1}) x [{2} / ({3} - {2})]\n", efe.ToString("f4"), eo.ToString("f4"), c.ToString("f0"), h);
                            PresentCalculation.AppendFormat("\t\t    \t= {0}\n", ece.ToString("f4"));
                            PresentCalculation.AppendFormat("\tThe strain and stress in the reinforcing steel:\n");
                            PresentCalculation.AppendFormat("\t\tε_s \t= (ε_fe + ε_o) x [(d_st - c) / (h - c)]\n");
                            PresentCalculation.AppendFormat("\t\t    \t= ({0} + {1}) x [({2} - {3}) / ({4} - {3})]\n", efe.ToString("f4"), eo.ToString("f4"), dst.ToString("f0"), c.ToString("f0"), h);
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
                                PresentCalculation.AppendFormat("\t  \tε_c = {0}0.002\n", ece < 0.002 ? ece.ToString("f4") + " < " : "");
                                PresentCalculation.AppendFormat("\t⇒\tψ  \t= 1000 x ε_c x (0.5 - 1000/12 x ε_c)\n");
                                PresentCalculation.AppendFormat("\t  \t   \t= 1000 x {0} x (0.5 - 1000/12 x {0})\n", ece.ToString("f4"));
                                PresentCalculation.AppendFormat("\t  \t   \t= {0}\n", psi.ToString("f2"));
                                PresentCalculation.AppendFormat("\t⇒\tδ_G\t= (8 - 1000 x ε_c) / [4 x (6 - 1000 x ε_c)]\n");
                                PresentCalculation.AppendFormat("\t  \t   \t= (8 - 1000 x {0}) / [4 x (6 - 1000 x {0})]\n", ece.ToString("f4"));
                                PresentCalculation.AppendFormat("\t  \t   \t= {0}\n", dg.ToString("f2"));
                            }
                            else
                            {
                                PresentCalculation.AppendFormat("\t  \tε_c = {0} > 0.002\n", ece.ToString("f4"));
                                PresentCalculation.AppendFormat("\t⇒\tψ  \t= 1 - 2 / (3000 x ε_c)\n");
                                PresentCalculation.AppendFormat("\t  \t   \t= 1 - 2 / (3000 x {0})\n", ece.ToString("f4"));
                                PresentCalculation.AppendFormat("\t  \t   \t= {0}\n", psi.ToString("f2"));
                                PresentCalculation.AppendFormat("\t⇒\tδ_G\t= [1000 x ε_c x (3000 x ε_c - 4) + 2] / [2000 x ε_c x (3000 x ε_c - 2)]\n");
                                PresentCalculation.AppendFormat("\t  \t   \t= [1000 x {0} x (3000 x {0} - 4) + 2] / [2000 x {0} x (3000 x {0} - 2)]\n", ece.ToString("f4"));
                                PresentCalculation.AppendFormat("\t  \t   \t= {0}\n", dg.ToString("f2"));
                            }

                            PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                            PresentCalculation.AppendFormat("\t\t0.85 x ψ x f_cd x b x c + (c - d_sc) / (h - c) x (ε_fe + ε_o) x E_s x A_sc = A_s x f_sd + ε_fe x E_f x A_f\n");
                            PresentCalculation.AppendFormat("\tWhere c can be solved with the help of a quadratic equation:\n");
                            PresentCalculation.AppendFormat("\t\tC_1 x c^2 + C_2 x c + C_3 = 0\n");
                            PresentCalculation.AppendFormat("\tWith:\tC_1 \t= 0.85 x ψ x f_cd x b\n");
                            PresentCalculation.AppendFormat("\t     \t    \t= 0.85 x {0} x {1} x {2}\n", psi.ToString("f2"), fcd.ToString("f0"), b);
                            PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", aA.ToString("f0"));
                            PresentCalculation.AppendFormat("\t     \tC_2 \t= -0.85 x ψ x f_cd x b x h - (ε_fe + ε_o) x E_s x A_sc - A_st x f_sd - ε_fe x E_f x A_f\n");
                            PresentCalculation.AppendFormat("\t     \t    \t= -0.85 x {0} x {1} x {2} x {3} - ({4} + {5}) x {6} x {7} - {8} x {9} - {4} x {10} x {11}\n", psi.ToString("f2"), fcd.ToString("f0"), b, h, efe.ToString("f4"), eo.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), Efd.ToString("f0"), Af.ToString("f0"));
                            PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", bB.ToString("f0"));
                            PresentCalculation.AppendFormat("\t     \tC_3 \t= (ε_fe + ε_o) x E_s x A_sc x d_sc + (A_st x f_sd + ε_fe x E_f x A_f) x h\n");
                            PresentCalculation.AppendFormat("\t     \t    \t= ({0} + {1}) x {2} x {3} x {4} + ({5} x {6} + {0} x {8} x {9}) x {10}\n", efe.ToString("f4"), eo.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), h);
                            PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", cC.ToString("f0"));
                            PresentCalculation.AppendFormat("\t⇒   \tc   \t= [-C_2 - sqrt(C_2^2 - 4 x C_1 x C_3)] / (2 x C_1)\n");
                            PresentCalculation.AppendFormat("\t     \t    \t= [-({1}) - sqrt(({1})^2 - 4 x {0} x {2})] / (2 x {0})\n", aA.ToString("f0"), bB.ToString("f0"), cC.ToString("f0"));
                            PresentCalculation.AppendFormat("\t     \t    \t= {0} (mm)\n", Ratio2.ToString("f0"));
                            PresentCalculation.AppendFormat("\tSteps were repeated several times with different values of c until equilibrium was achieved.\n");
                            PresentCalculation.AppendFormat("\t{0,12}{1,12}{2,12}{3,12}{4,12}{5,16}{6,15}{7,14}{8,15}{9,13}{10,15}{11,19}\n", "No.", "c_1", "ψ", "δ_G", "ε_s", "f_s", "ε_ce", "ε_fe", "C_1", "C_2", "C_3", "c_2");
                        }
                        // The row adds the three coefficients, printed without decimals, ahead of
                        // the solved depth.
                        PresentCalculation.AppendFormat("\t{0,12:00}{1,12:0}{2,12:0.00}{3,12:0.00}{4,12:0.0000}{5,12:0.00}{6,12:0.0000}{7,12:0.0000}{8,12:0}{9,12:0}{10,12:0}{11,12:0}\n", No, Ratio1, psi, dg, est, fsd, ece, efe, aA, bB, cC, Ratio2);
                    }
                    // Same 1 mm tolerance and update rule as Step9.
                    if (Math.Abs(Ratio2 - Ratio1) < 1)
                    {
                        // As in Step9, the accepted depth is the root just solved, and aA, bB and
                        // cC keep the values that produced it.
                        c = Ratio2;
                        break;
                    }
                    else
                    {
                        if (Ratio2 > Ratio1) lo = Ratio1; else hi = Ratio1;
                        if (No < 2) c = Ratio2;
                        else c = (Ratio1 + Ratio2) / 2;
                        if (!(c > lo && c < hi)) c = (lo + hi) / 2;
                    }
                    No++;
                }

                // Because c was set to the root of the final pass's aA, bB and cC, repeating the
                // coefficient working here reproduces the accepted depth.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\tWith:\tC_1 \t= 0.85 x ψ x f_cd x b\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= 0.85 x {0} x {1} x {2}\n", psi.ToString("f2"), fcd.ToString("f0"), b);
                    PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", aA.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \tC_2 \t= -0.85 x ψ x f_cd x b x h - (ε_fe + ε_o) x E_s x A_sc - A_st x f_sd - ε_fe x E_f x A_f\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= -0.85 x {0} x {1} x {2} x {3} - ({4} + {5}) x {6} x {7} - {8} x {9} - {4} x {10} x {11}\n", psi.ToString("f2"), fcd.ToString("f0"), b, h, efe.ToString("f4"), eo.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), Efd.ToString("f0"), Af.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", bB.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \tC_3 \t= (ε_fe + ε_o) x E_s x A_sc x d_sc + (A_st x f_sd + ε_fe x E_f x A_f) x h\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= ({0} + {1}) x {2} x {3} x {4} + ({5} x {6} + {0} x {8} x {9}) x {10}\n", efe.ToString("f4"), eo.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), h);
                    PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", cC.ToString("f0"));
                    PresentCalculation.AppendFormat("\t⇒   \tc   \t= [-C_2 - sqrt(C_2^2 - 4 x C_1 x C_3)] / (2 x C_1)\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= [-({1}) - sqrt(({1})^2 - 4 x {0} x {2})] / (2 x {0})\n", aA.ToString("f0"), bB.ToString("f0"), cC.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \t    \t= {0} (mm)\n", c.ToString("f0"));
                }

                // Step10 returns nothing, so CheckCompressionSteel's result is discarded here; the
                // false first argument is what distinguishes this call from Step9's.
                CheckCompressionSteel(false, ContentCalculation, true);
            }
            #endregion
        }
        #endregion
    }
}

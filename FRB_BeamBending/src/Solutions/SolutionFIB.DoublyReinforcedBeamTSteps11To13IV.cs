/*
 * Computes the neutral-axis depth, strains and design moment of an FRP-strengthened doubly
 * reinforced T-beam. Step11 covers concrete crushing with the compression steel yielding, and
 * Step12 covers crushing with that steel still elastic. Both solve a quadratic for c, first
 * assuming the compression zone lies in the flange and re-solving with the web width if it does
 * not. They leave c, efe, est and fsd in shared fields. The four Step13 variants read those
 * fields, write Mrd and compare it with Mrq. A true ContentCalculation only appends a readable
 * derivation to PresentCalculation.
 */
using System;
using System.Windows;
using System.Windows.Resources;


namespace FRB_BeamBending.Solutions
{
    public partial class SolutionFIB : BaseSolution
    {
        private partial class CaseDoublyReinforcedBeamT : BaseCaseCalculationFIB14 
        {
            /// <summary>
            /// Finds c from force balance with the compression steel at a constant force Asc*fyk.
            /// The concrete force grows with c and the FRP force carries a 1/c strain term, so
            /// multiplying the balance by c gives a quadratic. Returns whatever
            /// CheckCompressionSteel gives for the yielding assumption.
            /// </summary>
            private bool Step11(bool ContentCalculation = false)
            {
                #region FIB14: STEP 11

                // The top-fibre strain is fixed at ec. psi scales the stress-block force and dg
                // places its resultant at dg*c below the top. Step12 and every Step13 variant read
                // psi and dg without setting them.
                ece = ec;
                psi = 0.8;
                dg = 0.4;

                double a1I, b1I, c1I, c1I1;
                // Multiplying 0.85*psi*fcd*bf*c + Asc*fyk = Ast*fsd + ((h-c)/c*ece - eo)*Efd*Af by
                // c and collecting terms gives a1I*c² + b1I*c + c1I = 0. The fsd used here is the
                // value held before this call; the fsd recomputed further down does not feed back
                // into this solve.
                a1I = 0.85 * psi * fcd * bf;
                b1I = Asc * fyk - Ast * fsd + (ece + eo) * Efd * Af;
                c1I = -ece * Efd * Af * h;
                // With a1I positive and c1I negative, the product of the roots is negative, so
                // exactly one root is positive and the plus sign picks it. Example: a=1, b=2, c=-8
                // gives (-2 + sqrt(4 + 32)) / 2 = 2.
                c1I1 = (-b1I + Math.Sqrt(Math.Pow(b1I, 2) - 4 * a1I * c1I)) / (2 * a1I);

                double a1II, b1II, c1II, c1II2;
                // These are zeroed so the compiler's definite-assignment rule is met, because the
                // report reads them. Only the else branch gives them real values.
                a1II = 0d;
                b1II = 0d;
                c1II = 0d;
                c1II2 = 0d;
                // The first quadratic assumes a rectangular compression zone of flange width bf. If
                // its root is deeper than the flange (c > hf), the system is solved again with the
                // flange overhang included. When c equals hf exactly, the first root is kept.
                if (c1I1 <= hf)
                {
                    c = c1I1;
                }
                else
                {
                    // Past the flange, the compressed area is bf*hf + b*(c - hf). Its b*c part
                    // goes into the squared coefficient. After multiplying by c, the constant (bf
                    // - b)*hf part joins the linear coefficient. The constant term stays the same
                    // because the FRP term does not involve the section shape.
                    a1II = 0.85 * psi * fcd * b;
                    b1II = 0.85 * psi * fcd * (bf * hf - b * hf) + Asc * fyk - Ast * fsd + (ece + eo) * Efd * Af;
                    c1II = -ece * Efd * Af * h;
                    c1II2 = (-b1II + Math.Sqrt(Math.Pow(b1II, 2) - 4 * a1II * c1II)) / (2 * a1II);
                    c = c1II2;
                }

                // With a linear strain profile that is zero at depth c, the strain at depth h is
                // ece*(h-c)/c. eo is then taken off. Example: ece=0.0035, h=500, c=100, eo=0.0005
                // gives 0.0035*4 - 0.0005 = 0.0135.
                efe = ece * (h - c) / c - eo; //strain in FRP
                // The total strain at the laminate, efe + eo, is scaled by similar triangles
                // measured from the neutral axis. Continuing the example with dst=450:
                // 0.014*(350/400) = 0.01225.
                est = (efe + eo) * (dst - c) / (h - c); //strain in steel

                // The tension steel is elastic up to fyk and constant beyond it. Continuing the
                // example, Es=200000 gives 2450, which is above an fyk of 400, so fsd becomes 400.
                if (Es * est <= fyk) fsd = Es * est;
                else fsd = fyk;

                #region CONTENT CALCULATION CASE CRUSHING OF CONCRETE WITH YIELDING IN THE COMPRESSION STEEL REINFORCEMENT

                // Every number is already computed above, so this block only formats text and does
                // not change any results.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 11: CRUSHING OF CONCRETE AS WELL AS YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\bb\n");
                    PresentCalculation.AppendFormat("\tIf concrete crushing is the controlling mode of failure:\n");
                    PresentCalculation.AppendFormat("\t\tε_ce\t= ε_c = {0}\n", ec.ToString("f4"));
                    PresentCalculation.AppendFormat("\t\tε_fe\t= ε_c x (h - c) / c - ε_o\n");
                    PresentCalculation.AppendFormat("\tStress block coefficients:\n");
                    PresentCalculation.AppendFormat("\t\tψ  \t=0.8\n");
                    PresentCalculation.AppendFormat("\t\tδ_G\t=0.4\n");
                    PresentCalculation.AppendFormat("\tWith the assumption that the neutral axis is in the flange the level arm x can then be calculated:\n");

                    PresentCalculation.AppendFormat("\tThe neutral axis depth:\n\t\t0.85 x ψ x b_f x c x f_cd + A_sc x f_yk = A_st x f_st + [(h - c)/ c x ε_c - ε_o] x E_f x A_f\n");
                    PresentCalculation.AppendFormat("\tWhere c can be solved with the help of a quadratic equation:\n\t\tC_1 x c^2 + C_4 x c + C_5 = 0\n");
                    PresentCalculation.AppendFormat("\tWith:\tC_1 \t= 0.85 x ψ x b_f x f_cd\n\t     \t    \t= 0.85 x {0} x {1} x {2}\n\t     \t    \t= {3}\n", psi.ToString("f2"), bf, fcd.ToString("f0"), a1I.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \tC_4 \t= A_sc x f_yk - A_st x f_sd + (ε_c + ε_o) x E_f x A_f\n\t     \t    \t= {0} x {8} - {2} x {1} + ({3} + {4}) x {5} x {6}\n\t     \t    \t= {7}\n", Asc.ToString("f0"), fsd.ToString("f0"), Ast.ToString("f0"), ece.ToString("f4"), eo.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), b1I.ToString("f0"), fyk.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \tC_5 \t= - ε_cu x E_f x A_f x h\n\t     \t    \t= - {0} x {1} x {2} x {3}\n\t     \t    \t= {4}\n", ece.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), h, c1I.ToString("f0"));
                    PresentCalculation.AppendFormat("\t⇒   \tc   \t= [-C_4 + sqrt(C_4^2 - 4 x C_1 x C_5)] / (2 x C_1)\n\t     \t    \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n\t     \t    \t= {3} (mm)\n", a1I.ToString("f0"), b1I.ToString("f0"), c1I.ToString("f0"), c1I1.ToString("f0"));

                    if (c1I1 <= hf)
                    {
                        // The ternary prints "c = value(mm) < h_f = ..." when c is strictly below
                        // hf. When they are equal it prints "c = h_f = ...".
                        PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was correct:\n\t\tc {1} h_f = {0} (mm)\n", hf, c1I1 < hf ? "= " + c1I1.ToString("f2") + "(mm) <" : "=");
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was not correct:\n\t\tc = {1} (mm) > h_f = {0} (mm)\n", hf, c1I1.ToString("f2"));

                        PresentCalculation.AppendFormat("\tThe neutral axis depth:\n\t\t0.85 x ψ x f_cd x β_1 x [b_f x h_f + b_w x (c - h_f)] + A_sc x f_yk = A_st x f_st + [(h - c)/ c x ε_c - ε_o] x E_f x A_f\n");
                        PresentCalculation.AppendFormat("\tWhere c can be solved with the help of a quadratic equation:\n\t\tC_1 x c^2 + C_4 x c + C_5 = 0\n");
                        PresentCalculation.AppendFormat("\tWith:\tC_1 \t= 0.85 x ψ x f_cd x b_w\n\t     \t    \t= 0.85 x {2} x {0} x {1}\n\t     \t    \t= {3}\n", fcd.ToString("f0"), b, psi.ToString("f2"), a1II.ToString("f0"));
                        PresentCalculation.AppendFormat("\t     \tC_4 \t= 0.85 x ψ x f_cd x (b_f x h_f - b_w x h_f) + A_sc x f_yk - A_st x f_sd + (ε_c + ε_o) x E_f x A_f\n\t     \t    \t= 0.85 x {11} x {0} x ({1} x {2} - {3} x {2}) + {4} x {13} - {6} x {5} + ({7} + {8}) x {9} x {10}\n\t     \t    \t= {12}\n", fcd, bf, hf, b, Asc.ToString("f0"), fsd.ToString("f0"), Ast.ToString("f0"), ece.ToString("f4"), eo.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), psi.ToString("f2"), b1II.ToString("f0"), fyk.ToString("f0"));
                        PresentCalculation.AppendFormat("\t     \tC_5 \t= -ε_cu x E_f x A_f x h\n\t     \t    \t= -{0} x {1} x {2} x {3}\n\t     \t    \t= {4}\n", ece.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), h, c1II.ToString("f0"));
                        PresentCalculation.AppendFormat("\t⇒   \tc   \t= [-C_4 + sqrt(C_4^2 - 4 x C_1 x C_5)] / (2 x C_1)\n\t     \t    \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n\t     \t    \t= {3} (mm)\n", a1II.ToString("f0"), b1II.ToString("f0"), c1II.ToString("f0"), c1II2.ToString("f0"));
                    }

                    PresentCalculation.AppendFormat("\tThe strain in FRP laminate:\n");
                    PresentCalculation.AppendFormat("\t\tε_fe\t= ε_c x (h - c) / c - ε_o\n\t\t    \t= {0} x ({1} - {2}) / {2} - {3}\n\t\t    \t= {4}\n", ec.ToString("f4"), h, c.ToString("f0"), eo.ToString("f4"), efe.ToString("f4"));
                    PresentCalculation.AppendFormat("\tThe strain in the reinforcing steel:\n");
                    PresentCalculation.AppendFormat("\t\tε_s \t= (ε_fe + ε_o) x [(d_st - c) / (h - c)]\n\t\t    \t= ({0} + {1}) x [({2} - {3}) / ({4} - {3})]\n\t\t    \t= {5}\n", efe.ToString("f4"), eo.ToString("f4"), dst.ToString("f0"), c.ToString("f0"), h, est.ToString("f4"));
                }

                #endregion

                // The true flag matches this step's assumption that the compression steel yields.
                // Step11's return value comes straight from this call.
                return CheckCompressionSteel(true, ContentCalculation, false);

                #endregion
            }

            /// <summary>
            /// Takes the compression steel as elastic, so its force is (c - dsc)/c*ece*Es*Asc
            /// instead of Asc*fyk. This reuses psi and dg from earlier, and the result of
            /// CheckCompressionSteel is not returned, unlike in Step11.
            /// </summary>
            private void Step12(bool ContentCalculation = false)
            {
                #region FIB14: STEP 12

                ece = ec;

                double a2I, b2I, c2I, c2I1;
                a2I = 0.85 * psi * fcd * bf;
                // Multiplying the steel term by c splits it into ece*Es*Asc*c, which lands in this
                // linear coefficient, and -ece*Es*Asc*dsc, which joins the constant term.
                b2I = ece * Es * Asc - Ast * fsd + (ece + eo) * Efd * Af;
                // The constant collects both terms that do not scale with c: the compression steel
                // term at dsc and the FRP term at h. Each is multiplied by -ece.
                c2I = -ece * (Es * Asc * dsc + Efd * Af * h);
                // This is the same positive-root choice as in Step11, since a2I is positive and
                // c2I is negative for positive inputs.
                c2I1 = (-b2I + Math.Sqrt(Math.Pow(b2I, 2) - 4 * a2I * c2I)) / (2 * a2I);

                double a2II, b2II, c2II, c2II2;
                a2II = 0d;
                b2II = 0d;
                c2II = 0d;
                c2II2 = 0d;
                // The flange test matches Step11: when c equals hf, the flange solution is kept.
                if (c2I1 <= hf)
                {
                    c = c2I1;
                }
                else
                {
                    a2II = 0.85 * psi * fcd * b;
                    // This is Step11's web coefficient with Asc*fyk replaced by the elastic term
                    // ece*Es*Asc.
                    b2II = 0.85 * psi * fcd * (bf * hf - b * hf) + ece * Es * Asc - Ast * fsd + (ece + eo) * Efd * Af;
                    c2II = -ece * (Es * Asc * dsc + Efd * Af * h);
                    c2II2 = (-b2II + Math.Sqrt(Math.Pow(b2II, 2) - 4 * a2II * c2II)) / (2 * a2II);
                    c = c2II2;
                }

                efe = ece * (h - c) / c - eo; //strain in FRP
                // These are the same strain relations as in Step11, applied to the c from the
                // elastic-steel solve.
                est = (efe + eo) * (dst - c) / (h - c); //strain in steel

                // fsd is again capped at fyk, and Step13 reads this value when it forms the
                // tension-steel moment.
                if (Es * est <= fyk) fsd = Es * est;
                else fsd = fyk;

                #region CONTENT CALCULATION CASE CRUSHING OF CONCRETE WITHOUT YIELDING IN THE COMPRESSION STEEL REINFORCEMENT

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 12: CRUSHING OF CONCRETE WITHOUT YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\bb\n");
                    PresentCalculation.AppendFormat("\tThe neutral axis depth:\n\t\t0.85 x ψ x f_cd x b_f x c + [(c - d_sc) / c] x E_s x A_sc = A_st x f_sd + [(h - c) / c x ε_c - ε_o] x E_f x A_f\n");
                    PresentCalculation.AppendFormat("\tWhere c can be solved with the help of a quadratic equation:\n\t\tC_1 x c^2 + C_6 x c + C_7 = 0\n");
                    PresentCalculation.AppendFormat("\tWith:\tC_1 \t= 0.85 x ψ x b_f x f_cd\n\t     \t    \t= 0.85 x {0} x {1} x {2}\n\t     \t    \t= {3}\n", psi.ToString("f2"), bf, fcd.ToString("f0"), a2I.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \tC_6 \t= ε_c x E_s x A_sc - A_st x f_sd + (ε_c + ε_o) x E_f x A_f\n\t     \t    \t= {0} x {1} x {2} - {3} x {4} + ({0} + {5}) x {6} x {7}\n\t     \t    \t= {8}\n", ece.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), eo.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), b2I.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \tC_7 \t= - ε_cu x (E_s x A_sc x d_sc + E_f x A_f x h)\n\t     \t    \t= - {0} x ({1} x {2} x {3} + {4} x {5} x {6})\n\t     \t    \t= {7}\n", ece.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"), Efd.ToString("f0"), Af.ToString("f0"), h, c2I.ToString("f0"));
                    PresentCalculation.AppendFormat("\t⇒   \tc   \t= [-C_6 + sqrt(C_6^2 - 4 x C_1 x C_7)] / (2 x C_1)\n\t     \t    \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n\t     \t    \t= {3} (mm)\n", a2I.ToString("f0"), b2I.ToString("f0"), c2I.ToString("f0"), c2I1.ToString("f0"));

                    if (c2I1 <= hf)
                    {
                        PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was correct:\n\t\tc {1} h_f = {0} (mm)\n", hf, c2I1 < hf ? "= " + c2I1.ToString("f2") + "(mm) <" : "=");
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was not correct:\n\t\tc = {1} (mm) > h_f = {0} (mm)\n", hf, c2I1.ToString("f2"));

                        PresentCalculation.AppendFormat("\tThe neutral axis depth:\n\t\t0.85 x ψ x f_cd x [b_f x h_f + b_w x (c - h_f)] + [(c - d_sc) / c] x ε_cu x E_s x A_sc = A_st x f_sd + [(h - c) / c x ε_cu - ε_uo] x E_f x A_f\n");
                        PresentCalculation.AppendFormat("\tWhere c can be solved with the help of a quadratic equation:\n\t\tC_1 x c^2 + C_6 x c + C_7 = 0\n");
                        PresentCalculation.AppendFormat("\tWith:\tC_1 \t= 0.85 x ψ x f_cd x b_w\n\t     \t    \t= 0.85 x {2} x {0} x {1}\n\t     \t    \t= {3}\n", fcd.ToString("f0"), b, psi.ToString("f2"), a2II.ToString("f0"));
                        PresentCalculation.AppendFormat("\t     \tC_6 \t= 0.85 x ψ x f_cd x (b_f x h_f - b_w x h_f) + ε_cu x E_s x A_sc - A_s x f_sd + (ε_cu + ε_uo) x E_f x A_f\n\t     \t    \t= 0.85 x {12} x {0} x ({1} x {2} - {3} x {2}) + {4} x {5} x {6} - {7} x {8} + ({4} + {9}) x {10} x {11}\n\t     \t    \t= {13}\n", fcd, bf, hf, b, ece.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), eo.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), psi.ToString("f2"), b2II.ToString("f0"));
                        PresentCalculation.AppendFormat("\t     \tC_7 \t= - ε_cu x E_f x A_f x h\n\t     \t    \t= - {0} x {1} x {2} x {3}\n\t     \t    \t= {4}\n", ece.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), h, c2II.ToString("f0"));
                        PresentCalculation.AppendFormat("\t⇒   \tc   \t= [-C_6 + sqrt(C_6^2 - 4 x C_1 x C_7)] / (2 x C_1)\n\t     \t    \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n\t     \t    \t= {3} (mm)\n", a2II.ToString("f0"), b2II.ToString("f0"), c2II.ToString("f0"), c2II2.ToString("f0"));
                    }

                    PresentCalculation.AppendFormat("\tThe strain in FRP laminate:\n");
                    PresentCalculation.AppendFormat("\t\tε_fe\t= ε_c x (h - c) / c - ε_o\n\t\t    \t= {0} x ({1} - {2}) / {2} - {3}\n\t\t    \t= {4}\n", ec.ToString("f4"), h, c.ToString("f0"), eo.ToString("f4"), efe.ToString("f4"));
                    PresentCalculation.AppendFormat("\tThe strain in the reinforcing steel:\n");
                    PresentCalculation.AppendFormat("\t\tε_s \t= (ε_fe + ε_o) x [(d_st - c) / (h - c)]\n\t\t    \t= ({0} + {1}) x [({2} - {3}) / ({4} - {3})]\n\t\t    \t= {5}\n", efe.ToString("f4"), eo.ToString("f4"), dst.ToString("f0"), c.ToString("f0"), h, est.ToString("f4"));
                }

                #endregion

                // The false flag matches the non-yielding assumption. The call's return value is
                // discarded here.
                CheckCompressionSteel(false, ContentCalculation, false);

                #endregion
            }

            #region MOMENT RESISTANCE AFTER STRENGTHENING 

            /// <summary>
            /// TÍNH SỨC KHÁNG UỐN CÓ TĂNG CƯỜNG VÙNG KÉO TRƯỜNG HỢP PHÁ HOẠI VẬT LIỆU PHỤ GIA GIA CƯỜng
            /// </summary>
            private bool Step13I(bool ContentCalculation = false)
            {
                #region FIB14: STEP 13I (CASE 1: FAILURE IN LAMINATE WITH YIELDING IN THE COMPRESSION STEEL REINFORCEMENT)

                // Moments are taken about the concrete resultant at depth dg*c, with lever arms
                // dg*c - dsc, dst - dg*c and h - dg*c. Dividing by 10^6 turns Nmm into kNm. The
                // compression steel is at fyk and the laminate at efe. Example: dg=0.4 and c=100
                // put the resultant at 40 mm, so with dsc=50 the compression-steel term is
                // negative.
                Mrd = (Asc * fyk * (dg * c - dsc) + Ast * fsd * (dst - dg * c) + efe * Efd * Af * (h - dg * c)) / Math.Pow(10, 6);

                #region CONTENT CALCULATION CASE FAILURE IN LAMINATE WITH YIELDING IN THE COMPRESSION STEEL REINFORCEMENT

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 13.I: FLEXURAL CAPACITY AFTER STRENGTHENING IN CASE FAILURE IN LAMINATE WITH YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\bb\n");
                    // The moment is printed twice, in Nmm and in kNm, by scaling Mrd back up by
                    // 10^6.
                    PresentCalculation.AppendFormat("\tDesign bending moment capacity:\n\t\tM_rd\t= A_sc x f_yk x (δ_G x c - d_sc) + A_st x f_sd x (d_st - δ_G x c) + ε_f x E_f x A_f x (h - δ_G x c)\n\t\t    \t= {0} x {13} x ({10} x {2} - {3}) + {4} x {1} x ({5} - {10} x {2}) + {6} x {7} x {8} x ({9} - {10} x {2})\n\t\t    \t= {11} (Nmm) = {12} (kNm)\n", Asc.ToString("f0"), fsd.ToString("f0"), c.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), h, dg.ToString("f2"), (Mrd * Math.Pow(10, 6)).ToString("f0"), Mrd.ToString("f2"), fyk.ToString("f0"));

                    CheckMrd(Mrd);
                }

                #endregion

                // The check passes when the capacity equals or exceeds Mrq, so equality counts as
                // sufficient.
                if (Mrd >= Mrq) return true;

                return false;

                #endregion
            }
            /// <summary>
            /// TÍNH SỨC KHÁNG UỐN CÓ TĂNG CƯỜNG VÙNG KÉO TRƯỜNG HỢP PHÁ HOẠI THÉP CHỊU NÉN THIẾU ỔN ĐỊNH
            /// </summary>
            private bool Step13II(bool ContentCalculation = false)
            {
                #region FIB14: STEP 13II (CASE 2: FAILURE IN LAMINATE WITHOUT YIELDING IN THE COMPRESSION STEEL REINFORCEMENT)

                // The laminate governs here, so the compression-steel strain comes from the
                // laminate-level strain efe + eo, scaled by (c - dsc)/(h - c). Example: efe + eo =
                // 0.014, c=100, dsc=50 and h=500 give 0.014*50/400 = 0.00175, which is then
                // multiplied by Es.
                Mrd = ((c - dsc) / (h - c) * (efe + eo) * Es * Asc * (dg * c - dsc) + Ast * fsd * (dst - dg * c) + efe * Efd * Af * (h - dg * c)) / Math.Pow(10, 6);

                #region CONTENT CALCULATION CASE FAILURE IN LAMINATE WITHOUT YIELDING IN THE COMPRESSION STEEL REINFORCEMENT

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 13.II: FLEXURAL CAPACITY AFTER STRENGTHENING IN CASE FAILURE IN LAMINATE WITHOUT YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\bb\n");
                    // The formula text wraps across two report lines, and the substituted values
                    // come in a separate call that follows.
                    PresentCalculation.AppendFormat("\tDesign bending moment capacity:\n\t\tM_rd\t= (c - d_sc) / (h - c) x (ε_f + ε_o) x E_s x A_sc x (δ_G x c - d_sc)\n\t\t\t+ A_st x f_sd x (d_st - δ_G x c) + ε_f x E_f x A_f x (h - δ_G x c)\n");
                    PresentCalculation.AppendFormat("\t\t    \t= ({0} - {1}) / ({2} - {0}) x ({3} + {4}) x {5} x {6} x ({12} x {0} - {1})\n\t\t\t+ {7} x {8} x ({9} - {12} x {0}) + {3} x {10} x {11} x ({2} - {12} x {0})\n\t\t    \t= {13} (Nmm) = {14} (kNm)\n", c.ToString("f0"), dsc.ToString("f0"), h, efe.ToString("f4"), eo.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), dst.ToString("f0"), Efd.ToString("f0"), Af.ToString("f0"), dg.ToString("f2"), (Mrd * Math.Pow(10, 6)).ToString("f0"), Mrd.ToString("f2"));

                    CheckMrd(Mrd);
                }

                #endregion

                // Equal capacity counts as adequate here too.
                if (Mrd >= Mrq) return true;

                return false;

                #endregion
            }
            /// <summary>
            /// TÍNH SỨC KHÁNG UỐN CÓ TĂNG CƯỜNG VÙNG KÉO TRƯỜNG HỢP NÉN CÁT TÔNG VẬT LIỆU THÀNH PHẦN VẪN CHẢY DẺO
            /// </summary>
            private bool Step13III(bool ContentCalculation = false)
            {
                #region FIB14: STEP 13III - CASE CRUSHING OF CONCRETE WITH YIELDING IN THE COMPRESSION STEEL REINFORCEMENT

                // The FRP strain is rebuilt from ece and c as (h-c)/c*ece - eo, not read from efe.
                // When c, ece and eo are unchanged since Step11 or Step12, this matches the efe
                // they stored.
                Mrd = (Asc * fyk * (dg * c - dsc) + Ast * fsd * (dst - dg * c) + ((h - c) / c * ece - eo) * Efd * Af * (h - dg * c)) / Math.Pow(10, 6);

                #region CONTENT CALCULATION CASE CRUSHING OF CONCRETE WITH YIELDING IN THE COMPRESSION STEEL REINFORCEMENT

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 13.III: FLEXURAL CAPACITY AFTER STRENGTHENING IN CASE CRUSHING OF CONCRETE WITH YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\bb\n");
                    PresentCalculation.AppendFormat("\tDesign bending moment capacity:\n\t\tM_rd\t= A_sc x f_yk x (δ_G x c - d_sc) + A_st x f_sd x (d_st - δ_G x c)\n\t\t\t+ [(h - c) / c x ε_c - ε_o] x E_f x A_f x (h - δ_G x c)\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x {14} x ({11} x {2} - {3}) + {4} x {1} x ({5} - {11} x {2})\n\t\t\t+ [({6} - {2}) / {2} x {7} - {8}] x {9} x {10} x ({6} - {11} x {2})\n\t\t    \t= {12} (Nmm) = {13} (kNm)\n", Asc.ToString("f0"), fsd.ToString("f0"), c.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"), h, ece.ToString("f4"), eo.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), dg.ToString("f2"), (Mrd * Math.Pow(10, 6)).ToString("f0"), Mrd.ToString("f2"), fyk.ToString("f0"));

                    // This variant and Step13IV pass true as the second argument, while Step13I
                    // and Step13II pass only Mrd.
                    CheckMrd(Mrd, true);
                }

                #endregion

                // This returns true when Mrd is at least Mrq.
                if (Mrd >= Mrq) return true;

                return false;

                #endregion
            }
            /// <summary>
            /// TÍNH SỨC KHÁNG UỐN CÓ TĂNG CƯỜNG VÙNG KÉO TRƯỜNG HỢP NÉN CÁT TÔNG THÉP CHỊU NÉN THIẾU ỔN ĐỊNH
            /// </summary>
            private bool Step13IV(bool ContentCalculation = false)
            {
                #region FIB14: STEP 13IV - CASE CRUSHING OF CONCRETE WITHOUT YIELDING IN THE COMPRESSION STEEL REINFORCEMENT

                // The compression-steel strain comes from the top strain as (c - dsc)/c*ece, which
                // is the same elastic term used in Step12's equilibrium. Example: ece=0.0035,
                // c=100 and dsc=50 give 0.00175. The tension steel and FRP terms match Step13III.
                Mrd = ((c - dsc) / c * ece * Es * Asc * (dg * c - dsc) + Ast * fsd * (dst - dg * c) + ((h - c) / c * ece - eo) * Efd * Af * (h - dg * c)) / Math.Pow(10, 6);

                #region CONTENT CALCULATION CASE CRUSHING OF CONCRETE WITHOUT YIELDING IN THE COMPRESSION STEEL REINFORCEMENT

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 13.IV: FLEXURAL CAPACITY AFTER STRENGTHENING IN CASE CRUSHING OF CONCRETE WITHOUT YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\bb\n");
                    PresentCalculation.AppendFormat("\tDesign bending moment capacity:\n\t\tM_rd\t= [(c - d_sc) / c x ε_c] x E_s x A_sc x (δ_G x c - d_sc) + A_st x f_sd x (d_st - δ_G x c)\n\t\t\t+ [(h - c) / c x ε_c - ε_o] x E_f x A_f x (h - δ_G x c)\n");
                    PresentCalculation.AppendFormat("\t\t    \t= [({0} - {1}) / {0} x {2}] x {3} x {4} x ({12} x {0} - {1}) + {5} x {6} x ({7} - {12} x {0})\n\t\t\t+ [({8} - {0}) / {0} x {2} - {9}] x {10} x {11} x ({8} - {12} x {0})\n\t\t    \t= {13} (Nmm) = {14} (kNm)\n", c.ToString("f0"), dsc.ToString("f0"), ece.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), dst.ToString("f0"), h, eo.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), dg.ToString("f2"), (Mrd * Math.Pow(10, 6)).ToString("f0"), Mrd.ToString("f2"));

                    CheckMrd(Mrd, true);
                }

                #endregion

                // As in the other variants, the return value only reports whether Mrd reaches Mrq.
                // Mrd itself stays in the field for callers.
                if (Mrd >= Mrq) return true;

                return false;

                #endregion
            }

            #endregion
        }
    }
}

/*
 * Computes, for a doubly reinforced beam strengthened with a bonded laminate, the neutral axis
 * depth, strains and bending capacity for each failure mode, then the service stress checks.
 * Step11 and Step12 solve force equilibrium as a quadratic in c and set the shared fields c, efe,
 * est and fsd. The Step13 variants read those fields to compute Mrd, and Step15 reads the kd and
 * fss that Step14 sets, so each method must run after the one that feeds it. CheckCompressionSteel
 * repeats strain compatibility to tell whether the compression steel yields, which is what
 * separates the I/III variants from the II/IV variants. Every method takes a ContentCalculation
 * flag that only adds report text to PresentCalculation; the numbers computed are the same either
 * way.
 */
using System;
using System.Windows.Media;
using DataReinforcedConcrete;
using Uitilities;

namespace FRB_BeamBending.Solutions
{
    public partial class SolutionFIB : BaseSolution
    {
        #region Doubly reinforced

        private partial class CaseDoublyReinforced : BaseCaseCalculationFIB14
        {
            /// <summary>
            /// Solves the doubly reinforced section for the case where the concrete reaches its
            /// limiting strain and the compression steel is taken at yield (A_sc x f_yk). It sets
            /// c, efe, est and fsd, then returns whether the compression steel strain reaches f_yk /
            /// E_s. A true result confirms the yield assumption this step started from.
            /// </summary>
            private bool Step11(bool ContentCalculation = false)
            {
                //Step 11: Crushing of concrete as well as yielding in the compression steel reinforcement 

                ece = ec;
                // ψ scales the concrete block force 0.85·ψ·f_cd·b·c, and δ_G places its resultant
                // at δ_G·c below the top. Both are fields, so the Step13 methods later read these
                // same values.
                psi = 0.8;
                dg = 0.4;

                // Multiplying the force balance 0.85ψ·f_cd·b·c + A_sc·f_yk = A_st·f_sd +
                // [(h−c)/c·ε_ce − ε_o]·E_f·A_f by c gives c1·c² + c4·c + c5 = 0. c1 is the
                // concrete coefficient of the c² term.
                double c1 = 0.85 * psi * fcd * b;
                // At this point fsd is whatever value the field already holds, not the one
                // computed below, so the result depends on what ran before. The (ece + eo) term
                // collects the c-terms of the laminate force.
                double c4 = Asc * fyk - Ast * fsd + (ece + eo) * Efd * Af;
                // This is the only constant term, and it is negative whenever ece, Efd, Af and h
                // are positive.
                double c5 = -ece * Efd * Af * h;


                // With c1 > 0 and c5 < 0, the discriminant c4² − 4·c1·c5 exceeds c4², so the +
                // root is the single positive root whatever the sign of c4. For example, c1 = 10,
                // c4 = −300 and c5 = −10000 give (300 + sqrt(90000 + 400000)) / 20 = (300 + 700) /
                // 20 = 50.
                c = (-c4 + Math.Sqrt(Math.Pow(c4, 2) - 4 * c1 * c5)) / (2 * c1);

                // The strain profile is linear from the top fibre at ece, so the strain at depth h
                // is ece·(h−c)/c; eo is then subtracted. For example, ece = 0.0035, h = 500, c =
                // 100 and eo = 0.0005 give 0.014 − 0.0005 = 0.0135.
                efe = ece * (h - c) / c - eo;
                // Scales the total strain at depth h back to the tension steel depth dst through
                // the same profile pivoting at c. Continuing the example with dst = 450 gives
                // 0.014 × 350 / 400 = 0.01225.
                est = (efe + eo) * (dst - c) / (h - c);
                // Tension steel stress is elastic up to fyk and capped there. In the example, Es =
                // 200000 gives 2450, which exceeds an fyk of 500, so fsd = fyk. This overwrites
                // the fsd that c4 used.
                if (Es * est <= fyk) fsd = Es * est;
                else fsd = fyk;

                // The block below only prints values that are already computed; it changes no
                // field.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 11: CRUSHING OF CONCRETE AS WELL AS YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\u0008b\n");
                    PresentCalculation.AppendFormat("\tIf concrete crushing is the controlling mode of failure:\n");
                    PresentCalculation.AppendFormat("\t\tε_ce\t= ε_c = {0}\n", ec.ToString("f4"));
                    PresentCalculation.AppendFormat("\t\tε_fe\t= ε_c x (h - c) / c - ε_o\n");

                    PresentCalculation.AppendFormat("\tStress block coefficients:\n");
                    PresentCalculation.AppendFormat("\t\tψ  \t=0.8\n");
                    PresentCalculation.AppendFormat("\t\tδ_G\t=0.4\n");

                    PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                    PresentCalculation.AppendFormat("\t\t0.85 x ψ x b x c x f_cd + A_sc x f_yk = A_st x f_st + [(h - c)/ c x ε_c - ε_o] x E_f x A_f\n");
                    PresentCalculation.AppendFormat("\tWhere c can be solved with the help of a quadratic equation:\n");
                    PresentCalculation.AppendFormat("\t\tC_1 x c^2 + C_4 x c + C_5 = 0\n");

                    PresentCalculation.AppendFormat("\tWith:\tC_1 \t= 0.85 x ψ x b x f_cd\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= 0.85 x {0} x {1} x {2}\n", psi.ToString("f2"), b, fcd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", c1.ToString("f0"));

                    PresentCalculation.AppendFormat("\t     \tC_4 \t= A_sc x f_yk - A_st x f_sd + (ε_c + ε_o) x E_f x A_f\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= {0} x {7} - {2} x {1} + ({3} + {4}) x {5} x {6}\n", Asc.ToString("f0"), fsd.ToString("f0"), Ast.ToString("f0"), ece.ToString("f4"), eo.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), fyk.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", c4.ToString("f0"));

                    PresentCalculation.AppendFormat("\t     \tC_5 \t= - ε_cu x E_f x A_f x h\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= - {0} x {1} x {2} x {3}\n", ece.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), h);
                    PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", c5.ToString("f0"));

                    PresentCalculation.AppendFormat("\t⇒   \tc   \t= [-C_4 + sqrt(C_4^2 - 4 x C_1 x C_5)] / (2 x C_1)\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n", c1.ToString("f0"), c4.ToString("f0"), c5.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \t    \t= {0} (mm)\n", c.ToString("f0"));

                    PresentCalculation.AppendFormat("\tThe strain in FRP laminate:\n");
                    PresentCalculation.AppendFormat("\t\tε_fe\t= ε_c x (h - c) / c - ε_o\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x ({1} - {2}) / {2} - {3}\n", ec.ToString("f4"), h, c.ToString("f0"), eo.ToString("f4"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", efe.ToString("f4"));

                    PresentCalculation.AppendFormat("\tThe strain in the reinforcing steel:\n");
                    PresentCalculation.AppendFormat("\t\tε_s \t= (ε_fe + ε_o) x [(d_st - c) / (h - c)]\n");
                    PresentCalculation.AppendFormat("\t\t    \t= ({0} + {1}) x [({2} - {3}) / ({4} - {3})]\n", efe.ToString("f4"), eo.ToString("f4"), dst.ToString("f0"), c.ToString("f0"), h);
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", est.ToString("f4"));
                }

                // Status false makes the yield check take the top strain as ec, matching the
                // crushing assumption here. CheckYield true marks yielding as the expected
                // outcome, and the bool result is passed back to the caller.
                return CheckCompressionSteel(true, ContentCalculation, false);
            }

            /// <summary>
            /// Handles the same crushing case as Step11, but the compression steel stays elastic
            /// with stress Es·ece·(c − dsc)/c, so its force grows with c instead of staying at
            /// Asc·fyk.
            /// </summary>
            private void Step12(bool ContentCalculation = false)
            {
                //Step 12: Crushing of concrete without yielding in 
                //the compression steel reinforcement

                ece = ec;
                psi = 0.8; dg = 0.4;

                // After multiplying the force balance by c, the elastic compression steel adds
                // ece·Es·Asc to the linear term and −ece·Es·Asc·dsc to the constant. That is why
                // c6 and c7 differ from Step11's c4 and c5 only in the steel terms.
                double c1 = 0.85 * psi * fcd * b;
                // As in Step11, fsd is the field's prior value at this point.
                double c6 = ece * Es * Asc - Ast * fsd + (ece + eo) * Efd * Af;
                double c7 = -ece * (Es * Asc * dsc + Efd * Af * h);


                // c7 is negative for positive inputs, so as in Step11 the + root is the positive
                // one.
                c = (-c6 + Math.Sqrt(Math.Pow(c6, 2) - 4 * c1 * c7)) / (2 * c1);
                
                // Uses the same strain profile as Step11: the laminate strain comes from the
                // crushing top strain, then the tension steel strain and its capped stress follow,
                // which again replaces the fsd used in c6.
                efe = ece * (h - c) / c - eo;
                est = (efe + eo) * (dst - c) / (h - c);
                if (Es * est <= fyk) fsd = Es * est;
                else fsd = fyk;


                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 12: CRUSHING OF CONCRETE WITHOUT YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\u0008b\n");
                    PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                    PresentCalculation.AppendFormat("\t\t0.85 x ψ x f_cd x b x c + [(c - d_sc) / c] x E_s x A_sc = A_st x f_sd + [(h - c) / c x ε_c - ε_o] x E_f x A_f\n");
                    PresentCalculation.AppendFormat("\tWhere c can be solved with the help of a quadratic equation:\n");
                    PresentCalculation.AppendFormat("\t\tC_1 x c^2 + C_6 x c + C_7 = 0\n");

                    PresentCalculation.AppendFormat("\tWith:\tC_1 \t= 0.85 x ψ x b x f_cd\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= 0.85 x {0} x {1} x {2}\n", psi.ToString("f2"), b, fcd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", c1.ToString("f0"));

                    PresentCalculation.AppendFormat("\t     \tC_6 \t= ε_c x E_s x A_sc - A_st x f_sd + (ε_c + ε_o) x E_f x A_f\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= {0} x {1} x {2} - {3} x {4} + ({0} + {5}) x {6} x {7}\n", ece.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), eo.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", c6.ToString("f0"));

                    PresentCalculation.AppendFormat("\t     \tC_7 \t= - ε_cu x (E_s x A_sc x d_sc + E_f x A_f x h)\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= - {0} x ({1} x {2} x {3} + {4} x {5} x {6})\n", ece.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"), Efd.ToString("f0"), Af.ToString("f0"), h);
                    PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", c7.ToString("f0"));

                    PresentCalculation.AppendFormat("\t⇒   \tc   \t= [-C_6 + sqrt(C_6^2 - 4 x C_1 x C_7)] / (2 x C_1)\n");
                    PresentCalculation.AppendFormat("\t     \t    \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n", c1.ToString("f0"), c6.ToString("f0"), c7.ToString("f0"));
                    PresentCalculation.AppendFormat("\t     \t    \t= {0} (mm)\n", c.ToString("f0"));

                    PresentCalculation.AppendFormat("\tThe strain in FRP laminate:\n");
                    PresentCalculation.AppendFormat("\t\tε_fe\t= ε_c x (h - c) / c - ε_o\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x ({1} - {2}) / {2} - {3}\n", ec.ToString("f4"), h, c.ToString("f0"), eo.ToString("f4"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", efe.ToString("f4"));

                    PresentCalculation.AppendFormat("\tThe strain in the reinforcing steel:\n");
                    PresentCalculation.AppendFormat("\t\tε_s \t= (ε_fe + ε_o) x [(d_st - c) / (h - c)]\n");
                    PresentCalculation.AppendFormat("\t\t    \t= ({0} + {1}) x [({2} - {3}) / ({4} - {3})]\n", efe.ToString("f4"), eo.ToString("f4"), dst.ToString("f0"), c.ToString("f0"), h);
                    PresentCalculation.AppendFormat("\t\t    \t= {0}\n", est.ToString("f4"));
                }

                // Runs the yield check in crushing mode with CheckYield false, so the non-yield
                // outcome gets the expected marker. Step12 is void, so this call only affects the
                // report and PresentResult.
                CheckCompressionSteel(false, ContentCalculation, false);
            }

            /// <summary>
            /// This is the capacity when the laminate governs and the compression steel yields.
            /// Moments are taken about δ_G x c, the line of the concrete resultant. The compression
            /// steel term uses f_yk, the yield stress, as the compression stress. Dividing
            /// by 10^6 converts Nmm to kNm; for example, 250,000,000 Nmm gives 250.00 kNm.
            /// </summary>
            private bool Step13I(bool ContentCalculation = false)
            {
                //Step 13.I: Flexural capacity after strenghthening in case failure in laminate with yielding the compression steel reinforcement

                Mrd = (Asc * fyk * (dg * c - dsc) + Ast * fsd * (dst - dg * c) + efe * Efd * Af * (h - dg * c)) / Math.Pow(10, 6);

                // The report prints the capacity in both Nmm and kNm by multiplying the stored kNm
                // value back by 10^6. CheckMrd then adds the pass or fail verdict against Mrq.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 13.I: FLEXURAL CAPACITY AFTER STRENGTHENING IN CASE FAILURE IN LAMINATE WITH YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\u0008b\n");
                    PresentCalculation.AppendFormat("\tDesign bending moment capacity:\n");
                    PresentCalculation.AppendFormat("\t\tM_rd\t= A_sc x f_yk x (δ_G x c - d_sc) + A_st x f_sd x (d_st - δ_G x c) + ε_f x E_f x A_f x (h - δ_G x c)\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x {11} x ({10} x {2} - {3}) + {4} x {1} x ({5} - {10} x {2}) + {6} x {7} x {8} x ({9} - {10} x {2})\n", Asc.ToString("f0"), fsd.ToString("f0"), c.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), h, dg.ToString("f2"), fyk.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Nmm) = {1} (kNm)\n", (Mrd * Math.Pow(10, 6)).ToString("f0"), Mrd.ToString("f2"));

                    CheckMrd(Mrd);
                }
                // Equality counts as sufficient: Mrd equal to Mrq returns true, and CheckMrd
                // prints "=" for that case.
                if (Mrd >= Mrq) return true;
                else return false;
            }

            /// <summary>
            /// Computes the laminate-governed capacity with elastic compression steel. Its strain
            /// is taken from the laminate side as (efe + eo)·(c − dsc)/(h − c), the same value
            /// CheckCompressionSteel gets with Status true; for example, efe = 0.0135, eo = 0.0005,
            /// c = 100, dsc = 50 and h = 500 give 0.014 × 50 / 400 = 0.00175. The tension steel and
            /// laminate terms match Step13I, and dividing by 10^6 gives kNm.
            /// </summary>
            private bool Step13II(bool ContentCalculation = false)
            {
                //Step 13.II: Flexural capacity after strenghthening in case failure in laminate without yielding the compression steel reinforcement

                Mrd = ((c - dsc) / (h - c) * (efe + eo) * Es * Asc * (dg * c - dsc) + Ast * fsd * (dst - dg * c) + efe * Efd * Af * (h - dg * c)) / Math.Pow(10, 6);

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 13.II: FLEXURAL CAPACITY AFTER STRENGTHENING IN CASE FAILURE IN LAMINATE WITHOUT YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\u0008b\n");
                    PresentCalculation.AppendFormat("\tDesign bending moment capacity:\n");
                    PresentCalculation.AppendFormat("\t\tM_rd\t= (c - d_sc) / (h - c) x (ε_f + ε_o) x E_s x A_sc x (δ_G x c - d_sc)\n\t\t\t+ A_st x f_sd x (d_st - δ_G x c) + ε_f x E_f x A_f x (h - δ_G x c)\n");
                    PresentCalculation.AppendFormat("\t\t    \t= ({0} - {1}) / ({2} - {0}) x ({3} + {4}) x {5} x {6} x ({12} x {0} - {1})\n\t\t\t+ {7} x {8} x ({9} - {12} x {0}) + {3} x {10} x {11} x ({2} - {12} x {0})\n", c.ToString("f0"), dsc.ToString("f0"), h, efe.ToString("f4"), eo.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), dst.ToString("f0"), Efd.ToString("f0"), Af.ToString("f0"), dg.ToString("f2"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Nmm) = {1} (kNm)\n", (Mrd * Math.Pow(10, 6)).ToString("f0"), Mrd.ToString("f2"));

                    CheckMrd(Mrd);
                }

                // As in Step13I, returns true when Mrd reaches Mrq.
                if (Mrd >= Mrq) return true;
                else return false;
            }

            /// <summary>
            /// Computes the crushing-governed capacity with yielding compression steel. The
            /// laminate strain is recomputed inline as (h − c)/c·ece − eo instead of being read
            /// from efe; this equals the efe that Step11 or Step12 set while ece, c and eo are
            /// unchanged.
            /// </summary>
            private bool Step13III(bool ContentCalculation = false)
            {
                //Step 13.III: Flexural capacity after strenghthening in case crushing of concrete with yielding the compression steel reinforcement
                
                Mrd = (Asc * fyk * (dg * c - dsc) + Ast * fsd * (dst - dg * c) + ((h - c) / c * ece - eo) * Efd * Af * (h - dg * c)) / Math.Pow(10, 6);

                // Passes CrushConcrete true, so a shortfall also prints the extra lines saying no
                // laminate can make up the capacity.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 13.III: FLEXURAL CAPACITY AFTER STRENGTHENING IN CASE CRUSHING OF CONCRETE WITH YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\u0008b\n");
                    PresentCalculation.AppendFormat("\tDesign bending moment capacity:\n");
                    PresentCalculation.AppendFormat("\t\tM_rd\t= A_sc x f_yk x (δ_G x c - d_sc) + A_st x f_sd x (d_st - δ_G x c)\n\t\t\t+ [(h - c) / c x ε_c - ε_o] x E_f x A_f x (h - δ_G x c)\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x {12} x ({11} x {2} - {3}) + {4} x {1} x ({5} - {11} x {2})\n\t\t\t+ [({6} - {2}) / {2} x {7} - {8}] x {9} x {10} x ({6} - {11} x {2})\n", Asc.ToString("f0"), fsd.ToString("f0"), c.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"), h, ece.ToString("f4"), eo.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), dg.ToString("f2"), fyk.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Nmm) = {1} (kNm)\n", (Mrd * Math.Pow(10, 6)).ToString("f0"), Mrd.ToString("f2"));

                    CheckMrd(Mrd, true);
                }

                if (Mrd >= Mrq) return true;
                else return false;
            }

            /// <summary>
            /// Computes the crushing-governed capacity with elastic compression steel, whose strain
            /// (c − dsc)/c·ece matches CheckCompressionSteel with Status false. For example, c =
            /// 100, dsc = 50 and ece = 0.0035 give 0.00175, which times Es = 200000 is 350 N/mm².
            /// </summary>
            private bool Step13IV(bool ContentCalculation = false)
            {
                //Step 13.IV: Flexural capacity after strenghthening in the case of crushing of concrete without yielding the compression steel reinforcement

                Mrd = ((c - dsc) / c * ece * Es * Asc * (dg * c - dsc) + Ast * fsd * (dst - dg * c) + ((h - c) / c * ece - eo) * Efd * Af * (h - dg * c)) / Math.Pow(10, 6);

                // Like Step13III, passes CrushConcrete true so a shortfall prints the extra advice
                // lines.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 13.IV: FLEXURAL CAPACITY AFTER STRENGTHENING IN CASE CRUSHING OF CONCRETE WITHOUT YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\u0008b\n");
                    PresentCalculation.AppendFormat("\tDesign bending moment capacity:\n");
                    PresentCalculation.AppendFormat("\t\tM_rd\t= [(c - d_sc) / c x ε_c] x E_s x A_sc x (δ_G x c - d_sc) + A_st x f_sd x (d_st - δ_G x c)\n\t\t\t+ [(h - c) / c x ε_c - ε_o] x E_f x A_f x (h - δ_G x c)\n");
                    PresentCalculation.AppendFormat("\t\t    \t= [({0} - {1}) / {0} x {2}] x {3} x {4} x ({12} x {0} - {1}) + {5} x {6} x ({7} - {12} x {0})\n\t\t\t+ [({8} - {0}) / {0} x {2} - {9}] x {10} x {11} x ({8} - {12} x {0})\n", c.ToString("f0"), dsc.ToString("f0"), ece.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), dst.ToString("f0"), h, eo.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), dg.ToString("f2"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Nmm) = {1} (kNm)\n", (Mrd * Math.Pow(10, 6)).ToString("f0"), Mrd.ToString("f2"));

                    CheckMrd(Mrd, true);
                }

                if (Mrd >= Mrq) return true;
                else return false;
            }

            /// <summary>
            /// Checks service stresses on the cracked elastic section: it finds the neutral axis
            /// ratio k from the reinforcement ratios, sets kd, then computes the tension steel
            /// stress fss under Ms and passes when fss is at most 0.8·fyk. kd and fss are fields
            /// that Step15 reads, so this method must run first. Asc does not enter these formulas.
            /// </summary>
            private bool Step14(bool ContentCalculation = false)
            {
                //Step 14: Check service stresses in the reinforcing steel and the FRP

                double p = Ast / (b * dst);
                // Both ratios divide by b·dst, the laminate ratio included; h enters k only
                // through the h/dst factor on the laminate term.
                double pf = Af / (b * dst);

                // With n = p·Es/Ece + pf·Efd/Ece, this evaluates k = sqrt(n² + 2·(p·Es/Ece +
                // pf·Efd/Ece·h/dst)) − n. For example, n = 0.1 with h/dst = 1 gives sqrt(0.01 +
                // 0.2) − 0.1 ≈ 0.358.
                double k = Math.Sqrt(Math.Pow(p * Es / Ece + pf * Efd / Ece, 2) + 2 * (p * Es / Ece + pf * Efd / Ece * (h / dst))) - (p * Es / Ece + pf * Efd / Ece);

                // kd is the cracked neutral axis depth in mm, kept in a field for Step15.
                kd = k * dst;

                // Ms is in kNm, so multiplying by 10^6 converts it to Nmm. The eo term adds the
                // moment of the laminate's eo strain force about kd/3. The denominator sums the
                // steel and laminate stiffness terms, each with its lever arm from kd/3 and its
                // distance below kd.
                fss = ((Ms * Math.Pow(10, 6) + eo * Af * Efd * (h - kd / 3)) * (dst - kd) * Es) / (Ast * Es * (dst - kd / 3) * (dst - kd) + Af * Efd * (h - kd / 3) * (h - kd));


                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 14: CHECK SERVICE STRESSES IN THE REINFORCING STEEL AND THE FRP.\u0008b\n");
                    PresentCalculation.AppendFormat("\tCalculate the elastic depth to the cracked neutral axis. This can be simplified ");
                    PresentCalculation.AppendFormat("for a rectangular beam without compression reinforcement as follows:\n");
                    PresentCalculation.AppendFormat("\t\tk \t= sqrt[(ρ_s x E_s / E_c + ρ_f x E_f / E_c )^2\n");
                    PresentCalculation.AppendFormat("\t\t  \t+ 2 x [ ρ_s x E_s / E_c + ρ_f x E_f / E_c x ( d_f / d )] ]\n");
                    PresentCalculation.AppendFormat("\t\t  \t- (ρ_s x E_s / E_c + ρ_f x E_f / E_c )\n");
                    PresentCalculation.AppendFormat("\t\t  \t= sqrt[({0} x {1} / {2} + {3} x {4} / {2} )^2\n", p.ToString("f4"), Es, Ece.ToString("f0"), pf.ToString("f4"), Efd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t  \t+ 2 x [ {0} x {1} / {2} + {3} x {4} / {2} x ( {6} / {5} )] ]\n", p.ToString("f4"), Es, Ece.ToString("f0"), pf.ToString("f4"), Efd.ToString("f0"), dst.ToString("f0"), h);
                    PresentCalculation.AppendFormat("\t\t  \t- ({0} x {1} / {2} + {3} x {4} / {2} )\n", p.ToString("f4"), Es, Ece.ToString("f0"), pf.ToString("f4"), Efd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t  \t= {0}\n", k.ToString("f3"));

                    PresentCalculation.AppendFormat("\t\tkd\t= {0} x {1}\n", k.ToString("f3"), dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t  \t= {0} (mm)\n", kd.ToString("f0"));

                    PresentCalculation.AppendFormat("\tCalculate the stress level in the reinforcing steel using Eq.10-14 ");
                    PresentCalculation.AppendFormat("and verify that it is less than the recommended limit per Eq.10-6 (from 440.2R-08):\n");
                    PresentCalculation.AppendFormat("\t\tf_s,s\t= ([ M_s + ε_bi x A_f x E_f x ( d_f - kd / 3 )] x ( d - kd ) x E_s )\n");
                    PresentCalculation.AppendFormat("\t\t     \t/ ( A_s x E_s x ( d - kd / 3) x ( d - kd ) + A_f x E_f x ( d_f - kd / 3) x ( d_f - kd ) )\n");
                    PresentCalculation.AppendFormat("\t\tf_s,s\t= ([ {0} + {1} x {2} x {3} x ( {4} - {5} / 3 )] x ( {6} - {5} ) x {7} )\n", (Ms * Math.Pow(10, 6)).ToString("E3"), eo.ToString("f4"), Af.ToString("f0"), Efd.ToString("f0"), h.ToString("f0"), kd.ToString("f0"), dst.ToString("f0"), Es);
                    PresentCalculation.AppendFormat("\t\t     \t/ ( {0} x {1} x ( {2} - {3} / 3) x ( {2} - {3} ) + {4} x {5} x ( {6} - {3} / 3) x ( {6} - {3} ) )\n", Ast.ToString("f0"), Es, dst.ToString("f0"), kd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), h);
                    PresentCalculation.AppendFormat("\t\t     \t= {0} ( N/mm^2 )\n", fss.ToString("f0"));

                    // The report's verdict uses the same 0.8·fyk comparison as the returned
                    // result.
                    if (fss <= 0.8 * fyk)
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_s,s = {0}0.8 x f_y = {1} (N/mm^2)\n", fss <= 0.8 * fyk ? fss.ToString("f0") + " (N/mm^2) < " : "= ", (0.8 * fyk).ToString("f0"));
                        PresentCalculation.AppendFormat("\tThe stress level in the reinforcing steel is within the recommended limit.\u0008g\n", fss.ToString("f0"), (0.8*fyk).ToString("f0"));
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_s,s = {0} ( N/mm^2 ) > 0.8 x f_y = {1} ( N/mm^2 )\n", fss.ToString("f0"), (0.8 * fyk).ToString("f0"));
                        PresentCalculation.AppendFormat("\tThe stress level in the reinforcing steel is not within the recommended limit.\u0008r\n", fss.ToString("f0"), (0.8 * fyk).ToString("f0"));
                    }
                }


                // Equality passes: fss exactly equal to 0.8·fyk returns true.
                if (fss <= 0.8 * fyk) return true;
                else return false;
            }

            /// <summary>
            /// Converts the service steel stress into the laminate stress using the same
            /// cracked-section profile, scaled by Efd/Es and by (h − kd)/(dst − kd), minus eo·Efd.
            /// For example, fss = 200, Efd = Es = 200000, h = 500, dst = 450, kd = 150 and eo =
            /// 0.0005 give 200 × 350/300 ≈ 233, minus 100, which is about 133. It reads fss and kd
            /// as Step14 left them.
            /// </summary>
            private bool Step15(bool ContentCalculation = false)
            {
                //Step 15: Check creep-rupture limit at service of the FRP

                ffs = fss * (Efd / Es) * (h - kd) / (dst - kd) - eo * Efd;



                // The printed limit 0.55·ffk is the same factor that the return value tests.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 15: CHECK CREEP RUPTURE LIMIT AT SERVICE OF THE FRP.\u0008b\n");
                    PresentCalculation.AppendFormat("\tCalculate the stress level in the FRP using Eq. 10-15 and verify that it is less than creep-rupture ");
                    PresentCalculation.AppendFormat("stress limit given in Table 10.1 (from 440.2R-08).\n\tAssume that the full service load is sustained.\n");
                    PresentCalculation.AppendFormat("\t\tf_f,s\t= f_s,s x ( E_f / E_s ) x [( d_f - kd ) / ( d - kd )] - ε_bi x E_f\n");
                    PresentCalculation.AppendFormat("\t\t     \t= {0} x ( {1} / {2} ) x [( {3} - {4} ) / ( {5} - {4} )] - {6} x {1}\n", fss.ToString("f0"), Efd.ToString("f0"), Es.ToString("f0"), h, kd.ToString("f0"), dst.ToString("f0"), eo.ToString("f4"));
                    PresentCalculation.AppendFormat("\t\t     \t= {0} ( N/mm^2 )\n", ffs.ToString("f0"));

                    PresentCalculation.AppendFormat("\tFor a carbon FRP system, the sustained plus cyclic stress limit is obtained from Table 10.1 (from 440.2R-08):\n");
                    PresentCalculation.AppendFormat("\t\tSustained plus cyclic stress limit = 0.55 x f_f,u\n");
                    PresentCalculation.AppendFormat("\t\t0.55 x f_f,u = 0.55 x {0} = {1} ( N/mm^2 )\n", ffk.ToString("f0"), (0.55 * ffk).ToString("f0"));

                    if (ffs <= 0.55 * ffk)
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_f,s = {0} ( N/mm^2 ) < 0.55 x f_f,u = {1} ( N/mm^2 )\n", ffs.ToString("f0"), (0.55 * ffk).ToString("f0"));
                        PresentCalculation.AppendFormat("\tThe stress level in the FRP is within the recommended sustained plus cyclic stress limit.\u0008g\n", ffs.ToString("f0"), (0.55 * ffk).ToString("f0"));
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_f,s = {0} ( N/mm^2 ) > 0.55 x f_f,u = {1} ( N/mm^2 )\n", ffs.ToString("f0"), (0.55 * ffk).ToString("f0"));
                        PresentCalculation.AppendFormat("\tThe stress level in the FRP is not within the recommended sustained plus cyclic stress limit.\u0008r\n", ffs.ToString("f0"), (0.55 * ffk).ToString("f0"));
                    }

                }

                // Equality passes, as in Step14.
                if (ffs <= 0.55 * ffk) return true;
                else return false;
            }

            /// <summary>
            /// This decides whether the compression steel has reached f_yk / E_s. With Status true,
            /// the top fibre strain comes back from the laminate strain, the laminate-governed
            /// mode. With Status false, it is ε_c, the crushing mode. CheckYield only chooses which
            /// outcome is coloured as expected; it does not change the result.
            /// </summary>
            private bool CheckCompressionSteel(bool CheckYield = true, bool ContentCalculation = false, bool Status = true)
            {
                double ecf, esc;
                // In laminate mode, the top strain follows from the laminate's total strain (efe +
                // eo) at depth h by similar triangles about c. For example, efe = 0.0135, eo =
                // 0.0005, c = 100 and h = 500 give 0.014 × 100 / 400 = 0.0035.
                if (Status == true)
                {
                    ecf = (efe + eo) * c / (h - c);
                    esc = ecf * (1 - dsc / c);
                }
                else
                {
                    // In crushing mode, the top strain is the field ec itself, and efe is not
                    // read.
                    ecf = ec;
                    // ecf·(1 − dsc/c) is the strain at depth dsc. If dsc exceeds c it is negative,
                    // which with positive fyk and Es reads as not yielding.
                    esc = ecf * (1 - dsc / c);
                }

                // PresentResult[2] is written only inside this reporting block, so a call without
                // ContentCalculation leaves it as it was.
                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\tCheck yielding in the compression steel reinforcement:\n");
                    PresentCalculation.AppendFormat("\t- The composite sheet fails:\n");

                    if (Status == true)
                    {
                        PresentCalculation.AppendFormat("\t  \tε_cf\t= (ε_f + ε_o) x c / (h - c)\n");
                        PresentCalculation.AppendFormat("\t  \t    \t= ({0} + {1}) x {2} / ({3} - {2})\n", efe.ToString("f4"), eo.ToString("f4"), c.ToString("f0"), h);
                        PresentCalculation.AppendFormat("\t  \t    \t= {0}\n", ecf.ToString("f4"));
                    }
                    else PresentCalculation.AppendFormat("\t  \tε_cf\t= ε_c = {0}\n", ecf.ToString("f4"));

                    PresentCalculation.AppendFormat("\t- The strain in compression steel:\n");
                    PresentCalculation.AppendFormat("\t  \tε_sc\t= ε_cf x (1 - d_sc / c)\n");
                    PresentCalculation.AppendFormat("\t  \t    \t= {0} x (1 - {1} / {2})\n", ecf.ToString("f4"), dsc.ToString("f0"), c.ToString("f0"));
                    PresentCalculation.AppendFormat("\t  \t    \t= {0}\n", esc.ToString("f4"));

                    // The yield strain threshold is f_yk / E_s, the yield strain of the
                    // compression steel.
                    if (esc >= fyk / Es)
                    {
                        PresentCalculation.AppendFormat("\tBecause, ε_sc = {0} ≥ f_yk / E_s = {1}\n", esc.ToString("f4"), (fyk / Es).ToString("f4"));
                        PresentCalculation.AppendFormat("\tSo, {0} with yielding in the compression steel reinforcement.", Status ? "failure in laminate" : "crushing of concrete");
                        // CheckYield true puts the g marker on the yield outcome and the r marker
                        // on the non-yield outcome; false swaps them. The numeric result does not
                        // depend on it.
                        if (CheckYield) PresentCalculation.AppendFormat("\u0008g\n");
                        else PresentCalculation.AppendFormat("\u0008r\n");

                        PresentResult[2] = String.Format("{0} with yielding in the compression steel reinforcement.", Status ? "Failure in laminate" : "Crushing of concrete");
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause, ε_sc = {0} < f_yk / E_s = {1}\n", esc.ToString("f4"), (fyk / Es).ToString("f4"));
                        PresentCalculation.AppendFormat("\tSo, {0} without yielding in the compression steel reinforcement.", Status ? "failure in laminate" : "crushing of concrete");
                        if (CheckYield) PresentCalculation.AppendFormat("\u0008r\n");
                        else PresentCalculation.AppendFormat("\u0008g\n");

                        PresentResult[2] = String.Format("{0} without yielding in the compression steel reinforcement.", Status ? "Failure in laminate" : "Crushing of concrete");
                    }
                }

                // The returned decision uses the same ≥ test as the report, so esc exactly at
                // fyk/Es counts as yielding.
                if (esc >= fyk / Es) return true;
                else return false;
            }

            /// <summary>
            /// This method only writes report text; each Step13 method repeats the Mrd ≥ Mrq test
            /// for its own return value. The Mrd parameter shadows the member of the same name, so
            /// it prints exactly the value passed in.
            /// </summary>
            private void CheckMrd(double Mrd, bool CrushConcrete = false)
            {
                if (Mrd >= Mrq)
                {
                    // Both Mrd > Mrq and equality land here; the conditional prints ">" for the
                    // first and "=" for the second.
                    PresentCalculation.AppendFormat("\tBecause, M_rd = {0} (kNm) {2} M_rq = {1} (kNm)\n", Mrd.ToString("f2"), Mrq.ToString("f2"), Mrd > Mrq ? ">" : "=");
                    PresentCalculation.AppendFormat("\tSo, the strengthened section is capable of sustaining the new required moment strength.\u0008g\n");
                }
                else
                {
                    PresentCalculation.AppendFormat("\tBecause, M_rd = {0} (kNm) < M_rq = {1} (kNm)\n", Mrd.ToString("f2"), Mrq.ToString("f2"));
                    PresentCalculation.AppendFormat("\tSo, the strengthened section is not capable of sustaining the new required moment strength.\u0008r\n");

                    // In this code only Step13III and Step13IV pass true, so the extra advice
                    // appears only for a shortfall in the crushing-governed modes.
                    if (CrushConcrete)
                    {
                        PresentCalculation.AppendFormat("\tThere is not any type of FRP can be suitable to sustaning the new required moment strength.\u0008r\n");
                        PresentCalculation.AppendFormat("\tPlease check parameters of section exactly (Geometry, concrete class, compression steel).\u0008r\n");
                    }
                }
            }
        }
        #endregion
    }
}

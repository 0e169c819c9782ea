/*
 * Computes steps 7 to 11 of a flexural check for a T-section beam with tension steel, compression
 * steel and an FRP laminate, and keeps each key result in fields of the enclosing case object.
 * Step7 sets the FRP design strain efe, which Step8 to Step11 read, so it has to run first. Step8
 * classifies the section by comparing the actual FRP ratio with a balanced ratio. Step9, Step10
 * and Step11 each solve force equilibrium for the neutral axis depth c under a different
 * assumption, writing the shared field c and then calling CheckCompressionSteel. Each solve first
 * assumes the neutral axis lies in the flange and switches to a web formula when that depth
 * exceeds hf. The arithmetic always runs before the ContentCalculation check, so the values these
 * methods compute do not depend on that flag.
 */
using System;
using System.Windows;
using System.Linq;

namespace FRB_BeamBending.Solutions
{
    public partial class SolutionTR55: BaseSolution
    {
        #region INDEPENDENT CALCULATION MODULE
        //doubly reinforced beam
        private partial class CaseDoublyReinforcedBeamT : BaseCaseCalculationTR55
        {

            //STEP 7: DETERMINE THE DESIGN STRAIN OF THE FRP SYSTEM
            private void Step7(double tf, bool ContentCalculation = false)
            {
                // efe is the design tensile strain in the FRP
                // efd is Debonding failure mode of FRP
                // efu is the rupture strain of FRP
                this.efd = 0.41 * Math.Sqrt(fcd / (1 * Efd * tf));
                // The debonding strain is capped first at 0.008 and then at the rupture strain
                // efu, so efe ends up as the smallest of the three. The factor 1 in the line above
                // sits where the printed formula has n. Worked: fcd = 30, Efd = 230000, tf = 0.17
                // gives efd = 0.41 x sqrt(30 / 39100) ≈ 0.0114, the cap gives 0.008, and with efu
                // = 0.015 efe stays 0.008.
                double tempEfe = Math.Min(this.efd, 0.008);
                // efe is a field that Step8, Step9, Step10 and Step11 read, so Step7 must run
                // before any of them. tempEfe keeps the value after the first cap so the printout
                // can show both stages.
                this.efe = Math.Min(tempEfe, efu);
                // The flag only controls the text appended to PresentCalculation; efd and efe are
                // already set whether or not it is true.
                if (ContentCalculation == true)
                {
                    this.PresentCalculation.AppendFormat("\nSTEP 7: DETERMINE THE DESIGN STRAIN OF THE FRP SYSTEM:\u0008b\n");
                    this.PresentCalculation.AppendFormat("\tThe design strain of FRP accounting for debonding failure mode ε_fd is calculated using (Eq.10-2 from 440.2R-08)\n");
                    this.PresentCalculation.AppendFormat("\t\tε_fd  \t= 0.41 x sqrt[f_c / (n x t_f x E_f)]\n");
                    this.PresentCalculation.AppendFormat("\t\t      \t= 0.41 x sqrt[{0} / (1 x {1} x {2})]\n", fcd.ToString("f2"), tf, Efd.ToString("f0"));
                    // The printed relation compares the uncapped efd with 0.008, and the next line
                    // prints the capped value.
                    this.PresentCalculation.AppendFormat("\t\t      \t= {0} {1} 0.008\n", efd.ToString("f4"), (efd < 0.008 ? "<" : (efd == 0.008 ? "=" : ">")));
                    this.PresentCalculation.AppendFormat("\t⇒\tε_fd\t= {0}\n", tempEfe.ToString("f4"));
                    this.PresentCalculation.AppendFormat("\tBecause, ε_fd = {0} {2} ε_fu = {1}\n", efd.ToString("f4"), efu.ToString("f4"), (tempEfe < efu ? "<" : (efd == efu ? "=" : ">")));
                    // The wording is picked by comparing the capped debonding strain with efu, so
                    // on a tie the debonding message is printed.
                    this.PresentCalculation.AppendFormat("\tSo, ε_f = {0} {1}\n", efe.ToString("f4"), (tempEfe <= efu ? "debonding controls the design of the FRP systems\u0008g" : "the rupture strain controls the design of the FRP systems\u0008g"));
                }
            }

            //STEP 8: DETERMINATION OF FAILURE MODEL
            private bool Step8(bool ContentCalculation = false)
            {
                // All three ratios divide by the same area b x dst, the compression steel ratio
                // included, so pF can be compared directly with the balanced ratio pFn computed
                // below.
                double pSt = Ast / (this.b * this.dst);
                double pSc = Asc / (this.b * this.dst);
                double pF = Af / (this.b * this.dst);
                // ece is overwritten with ec here, so this step always works from ec whatever ece
                // held before; Step11 does the same.
                this.ece = this.ec;
                // tempEst is the steel yield strain fsd / Es, which serves as the ceiling for the
                // compression steel strain.
                double tempEst = fsd / Es;
                double tempEsc;
                // The cast makes this a floating-point ratio whatever numeric type dsc has.
                double tempEquation1 = (double)this.dsc / this.h;
                // The strain profile is linear from ece at the top to -(efe + eo) at depth h, so
                // the strain at dsc is ece - dsc / h x (efe + eo + ece). Requiring that strain to
                // be at least tempEst rearranges to dsc / h ≤ tempEquation2.
                double tempEquation2 = (this.ece - tempEst) / (efe + eo + this.ece);
                // When the test holds, the compression steel has reached yield, so its strain is
                // held at tempEst instead of the larger value the linear profile would give.
                if (tempEquation1 <= tempEquation2)
                {
                    tempEsc = tempEst;
                }
                else
                {
                    // Elastic branch. Worked: ece = 0.0035, efe = 0.008, eo = 0.001, h = 500, fsd
                    // = 400, Es = 200000 gives tempEst = 0.002 and tempEquation2 = 0.0015 / 0.0125
                    // = 0.12. With dsc = 70 the ratio 0.14 exceeds 0.12, so tempEsc = 0.0035 -
                    // 0.14 x 0.0125 = 0.00175.
                    tempEsc = this.ece - (double)this.dsc / this.h * (efe + eo + this.ece);
                }
                // The balanced neutral axis depth comes from similar triangles on the same linear
                // profile. With the numbers above, 0.0035 x 500 / 0.0125 = 140 mm.
                double tempxn = this.ece * h / (efe + eo + this.ece);
                double pFn;
                // The flange test decides whether the concrete block is a single rectangle of
                // width bf or a web rectangle plus the flange overhang.
                if (tempxn <= this.hf)
                {
                    // Balanced FRP ratio: concrete force plus compression steel force minus
                    // tension steel force, each divided by b x dst, then divided by the FRP stress
                    // efe x Efd. The concrete block is taken as 0.6 x fcd over width bf and depth
                    // xn.
                    pFn = (0.60 * fcd * bf / b * tempxn / dst - pSt * fsd + pSc * tempEsc * Es) / (efe * Efd);
                }
                else
                {
                    // With the neutral axis in the web, the concrete force is the web rectangle b
                    // x xn plus the overhang (bf - b) x hf, both at 0.6 x fcd. That is why the
                    // overhang term carries its own division by b x dst.
                    pFn = (0.60 * fcd * tempxn / dst + 0.60 * fcd * (bf * hf - b * hf) / (b * dst) - pSt * fsd + pSc * tempEsc * Es) / (efe * Efd);
                }

                // PresentResult is written only inside this block, so a call with the flag false
                // leaves both result entries as they were.
                if (ContentCalculation == true)
                {
                    this.PresentCalculation.AppendFormat("\nSTEP 8: DETERMINATION OF FAILURE MODEL:\u0008b\n");
                    this.PresentCalculation.AppendFormat("\t- The reinforcement ratio for the tensile steel reinforcement:\n");
                    this.PresentCalculation.AppendFormat("\t\tρ_st\t= A_st / (b x d_st)\n");
                    this.PresentCalculation.AppendFormat("\t\t    \t= {0} / ({1} x {2})\n", Ast.ToString("f0"), this.b, this.dst.ToString("f0"));
                    this.PresentCalculation.AppendFormat("\t\t    \t= {0}\n", pSt.ToString("f4"));
                    this.PresentCalculation.AppendFormat("\t- The reinforcement ratio for the compressioin steel reinforcement:\n");
                    this.PresentCalculation.AppendFormat("\t\tρ_sc\t= A_sc / (b x d_st)\n");
                    this.PresentCalculation.AppendFormat("\t\t    \t= {0} / ({1} x {2})\n", Asc.ToString("f0"), this.b, this.dst.ToString("f0"));
                    this.PresentCalculation.AppendFormat("\t\t    \t= {0}\n", pSc.ToString("f4"));
                    this.PresentCalculation.AppendFormat("\t- The reinforcement ratio for the composite:\n");
                    this.PresentCalculation.AppendFormat("\t\tρ_f\t= A_f / (b x d_st)\n");
                    this.PresentCalculation.AppendFormat("\t\t   \t= {0} / ({1} x {2})\n", Af.ToString("f0"), this.b, this.dst.ToString("f0"));
                    this.PresentCalculation.AppendFormat("\t\t   \t= {0}\n", pF.ToString("f4"));
                    //x_n can be calculated from the strain compatibility.
                    this.PresentCalculation.AppendFormat("\tBalanced strengthened cross-section:\n");
                    // The printed relation is the strain compatibility that tempxn, tempEquation2
                    // and the elastic tempEsc above were derived from.
                    this.PresentCalculation.AppendFormat("\t  \t(ε_cu - ε_sc) / d_sc = (ε_f + ε_o + ε_cu) / h = ε_cu / x_n\n");
                    this.PresentCalculation.AppendFormat("\t⇒\tx_n\t= (ε_cu x h) / (ε_f + ε_o + ε_cu)\n");
                    this.PresentCalculation.AppendFormat("\t  \t   \t= ({0} x {1}) / ({2} + {3} + {0})\n", ece.ToString("f4"), this.h, efe.ToString("f4"), eo.ToString("f4"));
                    this.PresentCalculation.AppendFormat("\t  \t   \t= {0} (mm)\n", tempxn.ToString("f0"));
                    this.PresentCalculation.AppendFormat("\t⇒    \tε_sc\t= ε_cu x (1 - d_sc / x_n)\n");
                    this.PresentCalculation.AppendFormat("\tWhere:\tEqua.1\t=d_sc / h\n");
                    this.PresentCalculation.AppendFormat("\t      \t      \t={0} / {1}\n", this.dsc.ToString("f0"), this.h);
                    this.PresentCalculation.AppendFormat("\t      \t      \t={0}\n", tempEquation1.ToString("f3"));
                    this.PresentCalculation.AppendFormat("\t      \tEqua.2\t=(ε_cu - ε_st) / (ε_f + ε_o + ε_cu)\n");
                    this.PresentCalculation.AppendFormat("\t      \t      \t=({0} - {1}) / ({2} + {3} + {0})\n", ece.ToString("f4"), tempEst.ToString("f4"), efe.ToString("f4"), eo.ToString("f4"));
                    this.PresentCalculation.AppendFormat("\t      \t      \t= {0}\n", tempEquation2.ToString("f3"));
                    this.PresentCalculation.AppendFormat("\tBecause, Equa.1 = {0} {2} Equa.2 = {1}\n", tempEquation1.ToString("f3"), tempEquation2.ToString("f3"), (tempEquation1 <= tempEquation2 ? "≤" : ">"));
                    if (tempEquation1 <= tempEquation2)
                    {
                        this.PresentCalculation.AppendFormat("\t⇒    \tε_sc\t= ε_st = f_sd / E_s\n");
                        this.PresentCalculation.AppendFormat("\t      \t    \t= {0} / {1}\n", fsd.ToString("f0"), Es.ToString("f0"));
                        this.PresentCalculation.AppendFormat("\t      \t    \t= {0}\n", tempEsc.ToString("f4"));
                    }
                    else
                    {
                        this.PresentCalculation.AppendFormat("\t⇒    \tε_sc\t= ε_cu - d_sc / h x (ε_f + ε_o + ε_cu)\n");
                        this.PresentCalculation.AppendFormat("\t      \t    \t= {0} - {1} / {2} x ({3} + {4} + {0})\n", ece.ToString("f4"), dsc.ToString("f0"), this.h, efe.ToString("f4"), eo.ToString("f4"));
                        this.PresentCalculation.AppendFormat("\t      \t    \t= {0}\n", tempEsc.ToString("f4"));
                    }
                    if (tempxn <= hf)
                    {
                        this.PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was correct:\n");
                        // When xn equals hf exactly, the conditional argument collapses to a bare
                        // "=" and the depth is not repeated.
                        this.PresentCalculation.AppendFormat("\t\tx_n {1} h_f = {0} (mm)\n", hf, (tempxn < hf ? "= " + tempxn.ToString("f0") + "(mm) <" : "="));
                        this.PresentCalculation.AppendFormat("\tSo,\tρ_fn\t= (0.6 x f_cc x b_f / b_w x x_n / d_st - ρ_st x f_sd + ρ_sc x ε_sc x E_s) / (ε_f x E_f)\n");
                        this.PresentCalculation.AppendFormat("\t   \t    \t= (0.6 x {0} x {1} / {2} x {3} / {4} - {5} x {6} + {7} x {8} x {9}) / ({10} x {11})\n",
                          this.fcd, this.bf, this.b, tempxn.ToString("f0"), this.dst.ToString("f0"), pSt.ToString("f4"), this.fsd.ToString("f0"), pSc.ToString("f4"), tempEsc.ToString("f4"), this.Es.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"));
                        this.PresentCalculation.AppendFormat("\t   \t    \t= {0}\n", pFn.ToString("f4"));
                    }
                    else
                    {
                        this.PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was not correct:\n");
                        this.PresentCalculation.AppendFormat("\t\tx_n = {1} (mm) > h_f = {0} (mm)\n", hf, tempxn.ToString("f0"));
                        this.PresentCalculation.AppendFormat("\tSo,\tρ_fn\t= [0.6 x f_cc x x_n / d_st + 0.6 x f_cc x (b_f x h_f - b_w x h_f) / (b_w x d_st) - ρ_st x f_sd + ρ_sc x ε_sc x E_s] / (ε_f x E_f)\n");
                        this.PresentCalculation.AppendFormat("\t   \t    \t= [0.6 x {0} x {4} / {5} + 0.6 x {0} x ({1} x {2} - {3} x {2}) / ({3} x {5}) - {6} x {7} + {8} x {9} x {10}] / ({11} x {12})\n",
                          this.fcd, this.bf, this.hf, this.b, tempxn.ToString("f0"), this.dst.ToString("f0"), pSt.ToString("f4"), this.fsd.ToString("f0"), pSc.ToString("f4"), tempEsc.ToString("f4"), this.Es.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"));
                        this.PresentCalculation.AppendFormat("\t   \t    \t= {0}\n", pFn.ToString("f4"));
                    }
                    //Check pF and pFn
                    if (pF <= pFn)
                    {
                        // pF equal to pFn is reported as a balanced section, and anything strictly
                        // below as under-reinforced.
                        if (pF < pFn)
                        {
                            this.PresentCalculation.AppendFormat("\tBecause, ρ_f = {0} < ρ_fn = {1}\n", pF.ToString("f4"), pFn.ToString("f4"));
                            this.PresentCalculation.AppendFormat("\tSo, normal or under-reinforced cross-section, the composite sheet fails before (at the same time as) the concrete is crushed\u0008g\n");
                            this.PresentResult[0] = String.Format("Normal or under-reinforced cross-section, the composite sheet fails before the concrete is crushed.");
                        }
                        else
                        {
                            this.PresentCalculation.AppendFormat("\tBecause, ρ_f = ρ_fn = {0}\n", pF.ToString("f4"));
                            this.PresentCalculation.AppendFormat("\tSo, balanced cross-section, the composite sheet fails at the same time as the concrete is crushed\u0008g\n");
                            this.PresentResult[0] = String.Format("Balanced cross-section, the composite sheet fails at the same time as the concrete is crushed.");
                        }

                        // Entry 1 holds the same outcome as the method's return value, stored as
                        // the text "true" or "false".
                        this.PresentResult[1] = "true";
                    }
                    else
                    {
                        this.PresentCalculation.AppendFormat("\tBecause, ρ_f = {0} > ρ_fn ={1}\n", pF.ToString("f4"), pFn.ToString("f4"));
                        this.PresentCalculation.AppendFormat("\tSo, over-reinforced cross-section, the composite sheet fails after the concrete is crushed\u0008g\n");
                        this.PresentResult[0] = String.Format("Over-reinforced cross-section, the composite sheet fails after the concrete is crushed.");
                        this.PresentResult[1] = "false";
                    }
                }
                // The caller gets true for both under-reinforced and balanced sections and false
                // only when pF exceeds pFn, whatever the flag.
                if (pF <= pFn)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            //The composite action
            //STEP 9: FAILURE IN LAMINATE WITH YIELDING IN THE COMPRESSION STEEL REINFORCEMENT
            private bool Step9(bool ContentCalculation = false)
            {
                // Step9 assumes the compression steel has yielded, so its force is the constant
                // Asc x fsd and c follows from a linear equilibrium, with no quadratic.
                double tempxCase1 = 0;
                double tempxCase2 = 0;
                //CASE1: Assumming the neutral axis is in the flange, level arm x
                tempxCase1 = (Ast * fsd + efe * Efd * Af - Asc * fsd) / ( 0.6 * fcd * bf);
                // Worked flange case: Ast = 1000, fsd = 400, efe = 0.008, Efd = 230000, Af = 100,
                // Asc = 400, fcd = 30, bf = 800 gives (400000 + 184000 - 160000) / 14400 ≈ 29.4
                // mm, which is below an hf of 100, so this branch is used.
                if (tempxCase1 <= hf)
                {
                    // c is a shared field, so this value replaces whatever an earlier step left
                    // there.
                    c = tempxCase1;
                }
                else
                {
                    //CASE2: Assumming the neutral axis is in the web, level arm x
                    tempxCase2 = (-0.6 * fcd * (bf * hf - b * hf) + Ast * fsd + efe * Efd * Af - Asc * fsd) / (0.6 * fcd * b);
                    // The web formula solves 0.6 x fcd x [bf x hf + b x (c - hf)] + Asc x fsd =
                    // Ast x fsd + efe x Efd x Af for c. The overhang force 0.6 x fcd x (bf - b) x
                    // hf moves to the numerator with a minus sign.
                    c = tempxCase2;
                }
                // The derivation is printed from tempxCase1 and tempxCase2, which hold the same
                // values that were assigned to c above.
                if (ContentCalculation == true)
                {
                    this.PresentCalculation.AppendFormat("\nSTEP 9: FAILURE IN LAMINATE WITH YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\u0008b\n");
                    this.PresentCalculation.AppendFormat("\tAssumed yielding in the compression steel reinforcement.\n");
                    this.PresentCalculation.AppendFormat("\tWith the assumption that the neutral axis is in the flange the level arm c can then be calculated:\n");
                    this.PresentCalculation.AppendFormat("\t\t0.67 x f_cd x 0.9 x b_f x c + A_sc x f_sd = A_st x f_sd + ε_f x E_f x A_f\n");
                    this.PresentCalculation.AppendFormat("\t⇒\tc\t= (A_st x f_sd + ε_f x E_f x A_f - A_sc x f_sd) / (0.6 x f_cd x b_f)\n");
                    this.PresentCalculation.AppendFormat("\t  \t \t= ({0} x {1} + {2} x {3} x {4} - {5} x {1}) / (0.6 x {6} x {7})\n",
                        Ast.ToString("f0"), fsd.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), Asc.ToString("f0"), fcd.ToString("f0"), bf);
                    this.PresentCalculation.AppendFormat("\t  \t \t= {0} (mm)\n", tempxCase1.ToString("f0"));
                    if (tempxCase1 <= hf)
                    {
                        this.PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was correct:\n");
                        this.PresentCalculation.AppendFormat("\t\tc {1} h_f = {0} (mm)\n", hf, (tempxCase1 < hf ? "= " + tempxCase1.ToString("f2") + "(mm) <" : "="));
                    }
                    else
                    {
                        this.PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was not correct:\n");
                        this.PresentCalculation.AppendFormat("\t\tc = {1} (mm) > h_f = {0} (mm)\n", hf, tempxCase1.ToString("f2"));
                        this.PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                        this.PresentCalculation.AppendFormat("\t\t0.67 x f_cd x 0.9 x [b_f x h_f + b_w x (x - h_f)] + A_sc x f_sd = A_st x f_sd + ε_f x E_f x A_f\n");
                        this.PresentCalculation.AppendFormat("\t⇒\tc\t= [-0.6 x f_cd x (b_f x h_f - b_w x h_f) + A_st x f_sd + ε_f x E_f x A_f - A_sc x f_sd] / (0.6 x f_cd x b_w)\n");
                        this.PresentCalculation.AppendFormat("\t  \t \t= [-0.6 x {0} x ({1} x {2} - {3} x {2}) + {4} x {5} + {6} x {7} x {8} - {9} x {5}] / (0.6 x {0} x {3})\n",
                            fcd, bf, hf, b, Ast.ToString("f0"), fsd.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), Asc.ToString("f0"));
                        this.PresentCalculation.AppendFormat("\t  \t \t= {0} (mm)\n", tempxCase2.ToString("f0"));
                    }
                }

                // Step9 returns the result of CheckCompressionSteel directly. Its first argument
                // is true here and in Step11 and false in Step10, and its third argument is true
                // here and in Step10 and false in Step11.
                return CheckCompressionSteel(true, ContentCalculation, true);

            }
            //STEP 10: Failure in laminate without yielding in the compression steel reinforcement
            private void Step10(bool ContentCalculation = false)
            {
                // Step10 treats the compression steel as elastic. Its strain is taken from the
                // linear profile anchored at the FRP strain as (c - dsc) / (h - c) x (efe + eo),
                // and its stress is that strain times Es, which turns the equilibrium into a
                // quadratic in c.
                double tempxCase1 = 0;
                // Multiplying 0.6 x fcd x bf x c + (c - dsc) / (h - c) x (efe + eo) x Es x Asc =
                // Ast x fsd + efe x Efd x Af by (h - c) and collecting terms gives C1 x c^2 + C2 x
                // c + C3 = 0. The leading coefficient is this concrete term.
                double tempC1 = 0.6 * fcd * bf;
                // C2 gathers every term that is linear in c: the concrete term times -h, the
                // compression steel term, and the tension resultant T = Ast x fsd + efe x Efd x
                // Af, which enters with a minus sign after moving to the left side.
                double tempC2 = -0.6 * fcd * bf * h - (efe + eo) * Es * Asc - Ast * fsd - efe * Efd * Af;
                // C3 is the constant part: the compression steel term times dsc plus T times h.
                double tempC3 = (efe + eo) * Es * Asc * dsc + (Ast * fsd + efe * Efd * Af) * h;
                // The minus branch gives the smaller of the two roots when C1 is positive. If the
                // discriminant is negative, Math.Sqrt returns NaN. A NaN fails the flange
                // comparison below, so control goes to the web formula.
                tempxCase1 = (-tempC2 - Math.Sqrt(Math.Pow(tempC2, 2) - 4 * tempC1 * tempC3)) / (2 * tempC1);
                double tempC1a = 0;
                double tempC2a = 0;
                double tempC3a = 0;
                double tempxCase2b = 0;
                //CASE1: Assumming the neutral axis is in the flange, level arm x
                if (tempxCase1 <= hf)
                {
                    // c is assigned only here or in the web branch, so after this if/else it
                    // always holds the depth from the branch that was taken.
                    c = tempxCase1;

                }
                else
                {
                    //CASE2: Assumming the neutral axis is in the web, level arm x
                    tempC1a = 0.6 * fcd * b;
                    // The web version adds the overhang force 0.6 x fcd x (bf - b) x hf.
                    // Multiplied by (h - c) and moved to the left, it adds +0.6 x fcd x (bf x hf -
                    // b x hf) to the linear coefficient.
                    tempC2a = 0.6 * fcd * (bf * hf - b * hf) - 0.6 * fcd * b * h - (efe + eo) * Es * Asc - Ast * fsd - efe * Efd * Af;
                    // The same overhang term times -h goes into the constant.
                    tempC3a = -0.6 * fcd * (bf * hf - b * hf) * h + (efe + eo) * Es * Asc * dsc + (Ast * fsd + efe * Efd * Af) * h;
                    // The web quadratic uses the same minus branch as the flange case, with the
                    // web width b in the leading coefficient.
                    tempxCase2b = (-tempC2a - Math.Sqrt(Math.Pow(tempC2a, 2) - 4 * tempC1a * tempC3a)) / (2 * tempC1a);
                    c = tempxCase2b;
                }
                // Only text is produced below; c is final by this point.
                if (ContentCalculation == true)
                {
                    this.PresentCalculation.AppendFormat("\nSTEP 10: FAILURE IN LAMINATE WITHOUT YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\u0008b\n");

                    this.PresentCalculation.AppendFormat("\tWith the assumption that the neutral axis is in the flange the level arm c can then be calculated:\n");
                    this.PresentCalculation.AppendFormat("\t\t0.67 x f_cd x 0.9 x b x c + (c - d_sc) / (h - c) x (ε_f + ε_o) x E_s x A_sc = A_s x f_sd + ε_f x E_f x A_f\n");

                    this.PresentCalculation.AppendFormat("\tWhere c can be solved with the help of a quadratic equation:\n");
                    this.PresentCalculation.AppendFormat("\t\tC_1 x c^2 + C_2 x c + C_3 = 0\n");
                    this.PresentCalculation.AppendFormat("\tWith:\tC_1 \t= 0.6 x f_cd x b_f\n");
                    this.PresentCalculation.AppendFormat("\t     \t    \t= 0.6 x {0} x {1}\n", fcd.ToString("f0"), bf);
                    this.PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", tempC1.ToString("f0"));
                    this.PresentCalculation.AppendFormat("\t     \tC_2 \t= -0.6 x f_cd x b_f x h -(ε_f + ε_o) x E_s x A_sc - A_st x f_sd - ε_f x E_f x A_f\n");
                    this.PresentCalculation.AppendFormat("\t     \t    \t= -0.6 x {0} x {1} x {2} - ({3} + {4}) x {5} x {6} - {7} x {8} - {3} x {9} x {10}\n",
                        fcd.ToString("f0"), bf, h, efe.ToString("f4"), eo.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), Efd.ToString("f0"), Af.ToString("f0"));
                    this.PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", tempC2.ToString("f0"));
                    this.PresentCalculation.AppendFormat("\t     \tC_3 \t= (ε_f + ε_o) x E_s x A_sc x d_sc + (A_st x f_sd + ε_f x E_f x A_f) x h\n");
                    this.PresentCalculation.AppendFormat("\t     \t    \t= ({0} + {1}) x {2} x {3} x {4} + ({5} x {6} + {0} x {8} x {9}) x {10}\n",
                        efe.ToString("f4"), eo.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), efe.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), h);
                    this.PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", tempC3.ToString("f0"));
                    this.PresentCalculation.AppendFormat("\t⇒   \tc   \t= [-C_2 - sqrt(C_2^2 - 4 x C_1 x C_3)] / (2 x C_1)\n");
                    this.PresentCalculation.AppendFormat("\t     \t    \t= [-({1}) - sqrt(({1})^2 - 4 x {0} x {2})] / (2 x {0})\n", tempC1.ToString("f0"), tempC2.ToString("f0"), tempC3.ToString("f0"));
                    this.PresentCalculation.AppendFormat("\t     \t    \t= {0} (mm)\n", c.ToString("f0"));

                    if (tempxCase1 <= hf)
                    {
                        this.PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was correct:\n");
                        this.PresentCalculation.AppendFormat("\t\tc {1} h_f = {0} (mm)\n", hf, (tempxCase1 < hf ? "= " + tempxCase1.ToString("f2") + "(mm) <" : "="));
                    }
                    else
                    {
                        this.PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was not correct:\n");
                        this.PresentCalculation.AppendFormat("\t\tc = {1} (mm) > h_f = {0} (mm)\n", hf, tempxCase1.ToString("f2"));

                        this.PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                        this.PresentCalculation.AppendFormat("\t\t0.67 x f_cd x 0.9 x [b_f x h_f + b_w x (c - h_f)] + (c - d_sc) / (h - c) x (ε_f + ε_uo) x E_s x A_sc = A_st x f_sd + ε_f x E_f x A_f\n");

                        this.PresentCalculation.AppendFormat("\tWhere c can be solved with the help of a quadratic equation:\n");
                        this.PresentCalculation.AppendFormat("\t\tC_1 x c^2 + C_2 x c + C_3 = 0\n");
                        this.PresentCalculation.AppendFormat("\tWith:\tC_1 \t= 0.6 x f_cd x b_w\n");
                        this.PresentCalculation.AppendFormat("\t     \t    \t= 0.6 x {0} x {1}\n", fcd.ToString("f0"), b);
                        this.PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", tempC1a.ToString("f0"));
                        this.PresentCalculation.AppendFormat("\t     \tC_2 \t= 0.6 x f_cd x (b_f x h_f - b_w x h_f) - 0.6 x f_cd x b_w x h -(ε_f + ε_o) x E_s x A_sc - A_st x f_sd - ε_f x E_f x A_f\n");
                        this.PresentCalculation.AppendFormat("\t     \t    \t= 0.6 x {0} x ({1} x {2} - {3} x {2}) - 0.6 x {0} x {3} x {4} - ({5} + {6}) x {7} x {8} - {9} x {10} - {5} x {11} x {12}\n",
                            fcd.ToString("f0"), bf, hf, b, h, efe.ToString("f4"), eo.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), Efd.ToString("f0"), Af.ToString("f0"));
                        this.PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", tempC2a.ToString("f0"));
                        this.PresentCalculation.AppendFormat("\t     \tC_3 \t= -0.6 x f_cd x (b_f x h_f - b_w x h_f) x h + (ε_f + ε_o) x E_s x A_sc x d_sc + (A_st x f_sd + ε_f x E_f x A_f) x h\n");
                        this.PresentCalculation.AppendFormat("\t     \t    \t= -0.6 x {0} x ({1} x {2} - {3} x {2}) x {4} + ({5} + {6}) x {7} x {8} x {9} + ({10} x {11} + {5} x {12} x {13}) x {4}\n",
                            fcd.ToString("f0"), bf, hf, b, h, efe.ToString("f4"), eo.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), Efd.ToString("f0"), Af.ToString("f0"));
                        this.PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", tempC3a.ToString("f0"));
                        this.PresentCalculation.AppendFormat("\t⇒   \tc   \t= [-C_2 - sqrt(C_2^2 - 4 x C_1 x C_3)] / (2 x C_1)\n");
                        this.PresentCalculation.AppendFormat("\t     \t    \t= [-({1}) - sqrt(({1})^2 - 4 x {0} x {2})] / (2 x {0})\n", tempC1a.ToString("f0"), tempC2a.ToString("f0"), tempC3a.ToString("f0"));
                        this.PresentCalculation.AppendFormat("\t     \t    \t= {0} (mm)\n", tempxCase2b.ToString("f0"));
                    }

                }
                // Step10 returns nothing, so the bool from CheckCompressionSteel is dropped here.
                // Its first argument is false, where Step9 and Step11 pass true.
                CheckCompressionSteel(false, ContentCalculation, true);
            }
            //STEP 11: CRUSHING OF CONCRETE AS WELL AS YIELDING IN THE COMPRESSION STEEL REINFORCEMENT
            private bool Step11(bool ContentCalculation = false)
            {
                // Step11 assumes the concrete reaches ec at the top and the compression steel has
                // yielded. The FRP strain follows the linear profile as (h - c) / c x ece - eo, so
                // equilibrium becomes a quadratic in c after multiplying by c.
                double tempxCase1 = 0;
                // ece is reset to ec so this step does not depend on Step8 having run.
                ece = ec;
                // Multiplying 0.6 x fcd x bf x c + Asc x fsd = Ast x fsd + [(h - c) / c x ece -
                // eo] x Efd x Af by c gives C1 x c^2 + C2 x c + C3 = 0 with this leading
                // coefficient.
                double tempC1 = 0.6 * fcd * bf;
                // The FRP term contributes (ece + eo) x Efd x Af to the linear coefficient because
                // its -c x ece and -c x eo parts move to the left side.
                double tempC2 = Asc * fsd - Ast * fsd + (ece + eo) * Efd * Af;
                // Only the h x ece part of the FRP term is free of c, so the constant is negative
                // whenever ece, Efd, Af and h are positive.
                double tempC3 = -ece * Efd * Af * h;
                // A negative C3 with a positive C1 makes the product of the roots negative, so the
                // plus branch picks the positive root. Worked: C1 = 14400, C2 = 160000 - 400000 +
                // 0.0045 x 230000 x 100 = -136500, C3 = -0.0035 x 230000 x 100 x 500 = -40250000,
                // which gives c ≈ (136500 + 1528700) / 28800 ≈ 57.8 mm.
                tempxCase1 = (-tempC2 + Math.Sqrt(Math.Pow(tempC2, 2) - 4 * tempC1 * tempC3)) / (2 * tempC1);
                double tempC1a = 0;
                double tempC2a = 0;
                double tempC3a = 0;
                double tempxCase2b = 0;
                //CASE1: Assumming the neutral axis is in the flange, level arm x
                if (tempxCase1 <= hf)
                {
                    // c is overwritten here just as it is in Step9 and Step10, so the last step to
                    // run decides the value that stays in the field.
                    c = tempxCase1;
                }
                else
                {
                    // The web solve uses width b in the leading coefficient and otherwise follows
                    // the same equilibrium.
                    tempC1a = 0.6 * fcd * b;
                    // The overhang force 0.6 x fcd x (bf x hf - b x hf) is constant in c, so after
                    // multiplying by c it joins only the linear coefficient.
                    tempC2a = 0.6 * fcd * (bf * hf - b * hf) + Asc * fsd - Ast * fsd + (ece + eo) * Efd * Af;
                    // For that reason the constant is unchanged from the flange case, and the plus
                    // branch again picks the positive root.
                    tempC3a = -ece * Efd * Af * h;
                    tempxCase2b = (-tempC2a + Math.Sqrt(Math.Pow(tempC2a, 2) - 4 * tempC1a * tempC3a)) / (2 * tempC1a);
                    c = tempxCase2b;
                }
                // All of the following is printout; the depths above are already fixed.
                if (ContentCalculation == true)
                {
                    this.PresentCalculation.AppendFormat("\nSTEP 11: CRUSHING OF CONCRETE AS WELL AS YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\u0008b\n");
                    this.PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                    this.PresentCalculation.AppendFormat("\t\t0.67 x f_cd x 0.9 x b_f x c + A_sc x f_sd = A_st x f_st + [(h - c)/ c x ε_c - ε_o] x E_f x A_f\n");
                    this.PresentCalculation.AppendFormat("\tWhere c can be solved with the help of a quadratic equation:\n");
                    this.PresentCalculation.AppendFormat("\t\tC_1 x c^2 + C_4 x c + C_5 = 0\n");
                    this.PresentCalculation.AppendFormat("\tWith:\tC_1 \t= 0.6 x f_cd x b_f\n");
                    this.PresentCalculation.AppendFormat("\t     \t    \t= 0.6 x {0} x {1}\n", fcd.ToString("f0"), bf);
                    this.PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", tempC1.ToString("f0"));
                    this.PresentCalculation.AppendFormat("\t     \tC_4 \t= A_sc x f_sd - A_st x f_sd + (ε_c + ε_o) x E_f x A_f\n");
                    this.PresentCalculation.AppendFormat("\t     \t    \t= {0} x {1} - {2} x {1} + ({3} + {4}) x {5} x {6}\n",
                        Asc.ToString("f0"), fsd.ToString("f0"), Ast.ToString("f0"), ece.ToString("f4"), eo.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"));
                    this.PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", tempC2.ToString("f0"));
                    this.PresentCalculation.AppendFormat("\t     \tC_5 \t= - ε_cu x E_f x A_f x h\n");
                    this.PresentCalculation.AppendFormat("\t     \t    \t= - {0} x {1} x {2} x {3}\n",
                        ece.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), h);
                    this.PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", tempC3.ToString("f0"));
                    this.PresentCalculation.AppendFormat("\t⇒   \tc   \t= [-C_4 + sqrt(C_4^2 - 4 x C_1 x C_5)] / (2 x C_1)\n");
                    this.PresentCalculation.AppendFormat("\t     \t    \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n", tempC1.ToString("f0"), tempC2.ToString("f0"), tempC3.ToString("f0"));
                    this.PresentCalculation.AppendFormat("\t     \t    \t= {0} (mm)\n", tempxCase1.ToString("f0"));
                    if (tempxCase1 <= hf)
                    {
                        this.PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was correct:\n");
                        this.PresentCalculation.AppendFormat("\t\tc {1} h_f = {0} (mm)\n", hf, (tempxCase1 < hf ? "= " + tempxCase1.ToString("f2") + "(mm) <" : "="));
                    }
                    else
                    {
                        this.PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was not correct:\n");
                        this.PresentCalculation.AppendFormat("\t\tc = {1} (mm) > h_f = {0} (mm)\n", hf, tempxCase1.ToString("f2"));
                        this.PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
                        this.PresentCalculation.AppendFormat("\t\t0.67 x f_cd x 0.9 x [b_f x h_f + b_w x (c - h_f)] + A_sc x f_sd = A_st x f_st + [(h - c)/ c x ε_c - ε_o] x E_f x A_f\n");
                        this.PresentCalculation.AppendFormat("\tWhere c can be solved with the help of a quadratic equation:\n");
                        this.PresentCalculation.AppendFormat("\t\tC_1 x c^2 + C_4 x c + C_5 = 0\n");
                        this.PresentCalculation.AppendFormat("\tWith:\tC_1 \t= 0.6 x f_cd x b_w\n");
                        this.PresentCalculation.AppendFormat("\t     \t    \t= 0.6 x {0} x {1}\n", fcd.ToString("f0"), b);
                        this.PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", tempC1a.ToString("f0"));
                        this.PresentCalculation.AppendFormat("\t     \tC_4 \t= 0.6 x f_cd x (b_f x h_f - b_w x h_f) + A_sc x f_sd - A_st x f_sd + (ε_c + ε_o) x E_f x A_f\n");
                        this.PresentCalculation.AppendFormat("\t     \t    \t= 0.6 x {0} x ({1} x {2} - {3} x {2}) + {4} x {5} - {6} x {5} + ({7} + {8}) x {9} x {10}\n",
                            fcd, bf, hf, b, Asc.ToString("f0"), fsd.ToString("f0"), Ast.ToString("f0"), ece.ToString("f4"), eo.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"));
                        this.PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", tempC2a.ToString("f0"));
                        this.PresentCalculation.AppendFormat("\t     \tC_5 \t= - ε_cu x E_f x A_f x h\n");
                        this.PresentCalculation.AppendFormat("\t     \t    \t= - {0} x {1} x {2} x {3}\n",
                            ece.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"), h);
                        this.PresentCalculation.AppendFormat("\t     \t    \t= {0}\n", tempC3a.ToString("f0"));
                        this.PresentCalculation.AppendFormat("\t⇒   \tc   \t= [-C_4 + sqrt(C_4^2 - 4 x C_1 x C_5)] / (2 x C_1)\n");
                        this.PresentCalculation.AppendFormat("\t     \t    \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n", tempC1a.ToString("f0"), tempC2a.ToString("f0"), tempC3a.ToString("f0"));
                        this.PresentCalculation.AppendFormat("\t     \t    \t= {0} (mm)\n", tempxCase2b.ToString("f0"));
                    }
                }
                // The result of CheckCompressionSteel is returned here with the first argument
                // true and the third argument false, the opposite of Step10 on both flags.
                return CheckCompressionSteel(true, ContentCalculation, false);
            }
        }
        #endregion
    }
}

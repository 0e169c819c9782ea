/*
 * Checks the shear capacity of a beam strengthened with FRP sheets or strips, following the FIB 14
 * method. SolutionFIB forwards the input data to its base class and builds a private ShearCase,
 * which does the calculation inside its own constructor. The case runs five steps that must go in
 * order, because each step stores fields that the next step reads: design FRP properties, design
 * concrete strength, reinforcement ratio and effective strain, FRP shear contribution, and finally
 * the total capacity checked against the required shear. Depending on a flag, the results go
 * either into a short summary in PresentWarning or into a step-by-step report in
 * PresentCalculation.
 */
using System;
using FRP_BeamShear.Variables;
using System.Linq;

namespace FRP_BeamShear.Solutions
{
    public class SolutionFIB : BaseSolution
    {
        /// <summary>
        /// Only passes the data and the flag to the base constructor; all the work happens in
        /// CalShear and ShearCase.
        /// </summary>
        public SolutionFIB(VariableGeneral DataGeneral,  bool CalMinThickFRP = false) : base(DataGeneral, CalMinThickFRP) { }

        /// <summary>
        /// Swaps in the FIB 14 case as Case, using the strength and beam data that the base class
        /// holds.
        /// </summary>
        protected override void CalShear(bool CalMinThickFRP)
        {
            Case = new ShearCase(DataStrength, DataBeam, CalMinThickFRP);
        }

        /// <summary>
        /// Works on inherited fields (efk, Efk, fck, n, tf, b, wf, sf, Alpha, Delta, dfv, Vo, Vrq
        /// and the result fields). Creating an instance runs the whole calculation, so the object
        /// is ready to read as soon as the constructor returns.
        /// </summary>
        private class ShearCase : BaseCaseCalculationFIB14
        {
            public ShearCase(VariableStrength DataStrength, VariableBeam DataBeam, bool CalMinThickFRP = false) : base(DataStrength, DataBeam, CalMinThickFRP)
            {
                // NameCase is set before the header lines because the second header prints it.
                NameCase = "STANDARD FIB 14 FOR BEAM SHEAR";

                PresentCalculation.AppendLine("CALCULATION DETAILS\u0008bheader1");

                PresentCalculation.AppendLine(NameCase + "\u0008bheader2\n");

                // Runs last so that the step text goes into the report after both header lines.
                Calculation(CalMinThickFRP);
            }
            protected override void Calculation(bool CalMinThickFRP)
            {
                // With the flag set, the steps run with no step text and only a compact summary of
                // inputs and results goes into PresentWarning; otherwise each step writes its full
                // working into PresentCalculation.
                if (CalMinThickFRP)
                {
                    PresentWarning.AppendFormat("FRP product grade: {0}.\n", FRPGrade);
                    PresentWarning.AppendFormat("Dimension of FRP laminate:\n");
                    PresentWarning.AppendFormat("\tw_f\t= {0} (mm)\u0008b\n", wf.ToString("f0"));
                    PresentWarning.AppendFormat("\tn x t_f\t= {1} x {0} (mm)\u0008b\n", tf.ToString("f3"), n);
                    PresentWarning.AppendFormat("Span between each sheet:\n");
                    // When the spacing equals the strip width, this shows "w_f = " followed by the
                    // width instead of a separate spacing value.
                    PresentWarning.AppendFormat("\ts_f\t= {0} (mm)\u0008b\n", sf != wf ? sf.ToString("f0") : "w_f = " + wf.ToString());
                    PresentWarning.AppendFormat("Effective depth of FRP shear reinforcement:\n");
                    PresentWarning.AppendFormat("\td_fv\t= {0} (mm)\u0008b\n", dfv.ToString());

                    // These calls must keep this order: Step3 reads efu, Efd and fcd from Step1
                    // and Step2, and Step4 reads efe and pf from Step3.
                    Step1();
                    Step2();
                    Step3();
                    Step4();

                    PresentWarning.AppendFormat("The contribution of the FRP reinforcement to the shear strength:\n");
                    PresentWarning.AppendFormat("\tV_f\t= {0} (kN)\u0008b\n", Vf.ToString("f2"));

                    PresentWarning.AppendFormat("The shear strength of section:\n");
                    // Step5 is called here, inside the condition, so Vrd is only set at this
                    // point; the Vrd lines below depend on that call.
                    if (Step5())
                    {
                        PresentWarning.AppendFormat("\tV_rd\t= {0} (kN)\u0008b\n", Vrd.ToString("f2"));
                        PresentWarning.AppendFormat("V_rd {0} V_rq = {1} (kN)\u0008g\n", Vrd > Vrq? "= " + Vrd.ToString("f2") + " (kN) >" : "=", Vrq.ToString("f2"));
                        PresentWarning.AppendFormat("The strengthened section is capable of sustaining the new required shear strength.\u0008g\n");
                    }
                    else
                    {
                        PresentWarning.AppendFormat("\tV_rd\t= {0} (kN)\u0008b\n", Vrd.ToString("f2"));
                        PresentWarning.AppendFormat("V_rd = {0} (kN) < V_rq = {1} (kN)\u0008r\n", Vrd.ToString("f2"), Vrq.ToString("f2"));
                        PresentWarning.AppendFormat("The strengthened section is not capable of sustaining the new required shear strength.\u0008r\n");
                    }

                    // Set only in this branch, to mark that PresentWarning now holds a result
                    // summary.
                    CheckWarning = true;
                }
                else
                {
                    Step1(true);
                    Step2(true);
                    Step3(true);
                    Step4(true);
                    Step5(true);
                }
            }
            /// <summary>
            /// Turns characteristic FRP values into design values by dividing by the partial
            /// factor, e.g. efk 0.015 / 1.25 = 0.012 and Efk 230 / 1.25 = 184. All the later steps
            /// use these design values.
            /// </summary>
            private void Step1(bool ContentCalculation = false)
            {
                efu = efk / FactorPartialFRP;
                Efd = Efk / FactorPartialFRP;

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("STEP 1: CALCULATE THE FRP SYSTEM DESIGN MATERIAL PROPERTIES:\u0008b\n");
                    PresentCalculation.AppendFormat("\tDesign ultimate strain (elongation):\n");
                    PresentCalculation.AppendFormat("\t\tε_fd\t= ε_fk / γ_f\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / {1}\n", efk.ToString("f4"), FactorPartialFRP.ToString());
                    PresentCalculation.AppendFormat("\t\t    \t= {0} \n", efu.ToString("f4"));
                    PresentCalculation.AppendFormat("\tDesign modulus of elasticity:\n");
                    PresentCalculation.AppendFormat("\t\tE_fd\t= E_fk / γ_f\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} / {1}\n", Efk.ToString("f0"), FactorPartialFRP.ToString());
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (GPa)\n", Efd.ToString("f0"));
                }
            }
            /// <summary>
            /// Design concrete strength, e.g. fck 30 / γ_c 1.5 = 20 MPa. Step3 uses fcd both for
            /// the strain limits and for the printed values.
            /// </summary>
            private void Step2(bool ContentCalculation = false)
            {
                fcd = fck / FactorPartialConcrete;

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 2: PRELIMINARY CALCULATIONS:\u0008b\n");
                    PresentCalculation.AppendFormat("Concrete material:\n");
                    PresentCalculation.AppendFormat("+ The material safety factor of concrete:\n");
                    PresentCalculation.AppendFormat("\tγ_c\t= {0} \n", FactorPartialConcrete.ToString("f2"));
                    PresentCalculation.AppendFormat("+ The design compression stress in the concrete:\n");
                    PresentCalculation.AppendFormat("\tf_cd\t= f_ck / γ_c\n");
                    PresentCalculation.AppendFormat("\t    \t= {0} / {1}\n", fck.ToString("f0"), FactorPartialConcrete.ToString());
                    PresentCalculation.AppendFormat("\t    \t= {0} (Mpa)\n", fcd.ToString("f0"));
                }
            }
            /// <summary>
            /// Alpha is given in degrees and converted to radians for Math.Sin.
            /// </summary>
            private void Step3(bool ContentCalculation = false)
            {
                // Continuous sheets use 2·n·sinα·tf/b. For example, n=1, tf=0.165, b=300 and α=90
                // give 0.0011. Strips instead use 2·n·tf/b·wf/sf, so wf=100 and sf=200 give half
                // of that, 0.00055.
                if (!boFRPTypeStrengthened) pf = 2*n * Math.Sin(Alpha * Math.PI / 180) * tf / b;
                else pf = 2*n * tf / b * wf / sf;

                // Both bond strain limits depend on the same ratio fcd^(2/3) / (Efd·pf), so a
                // larger reinforcement ratio or a stiffer FRP lowers both limits.
                double peeling_off = 0.10074074074074074 * Math.Pow((Math.Pow(fcd, 0.6666666666666666) / (Efd * pf)), 0.3)*efu;

                // Math.Pow(10, -3) scales this limit to a strain, because the expression before it
                // is in units of 10⁻³.
                double Fracture = 0.8 / 1.35 * 0.65 * Math.Pow((Math.Pow(fcd, 0.6666666666666666) / (Efd * pf)), 0.56)*Math.Pow(10, (-3));

                // The effective strain is the smallest of the two bond limits and the fixed cap
                // 0.0044. Because the cap is always in the comparison, efe never goes above
                // 0.0044.
                efe = Math.Min(Math.Min(peeling_off, Fracture), 0.0044);

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 3: Calculate the effective strain level in the FRP shear reinforcement:\u0008b\n");
                    PresentCalculation.AppendFormat("With:\t+ f_cm\t: mean value of the concrete compressive strength. (MPa)\n");
                    PresentCalculation.AppendFormat("     \t+ ε_fu\t: design ultimate failure strain in FRP.\n");
                    PresentCalculation.AppendFormat("     \t+ E_fd\t: elastic modulus of FRP. (Gpa - kN⁄mm^2)\n");
                    PresentCalculation.AppendFormat("     \t+ ρ_f \t: FRP shear reinforcement ratio.\n");
                    if (!boFRPTypeStrengthened)
                    {
                        PresentCalculation.AppendFormat(" \t  For beams strengthened with continuous FRP sheet\n");
                        PresentCalculation.AppendFormat(" \t  ⇒  \tρ_f\t= 2 x n x sinα x t_f / b_w\n");
                        PresentCalculation.AppendFormat(" \t      \t   \t= 2 x {2} x sin{3} x {0} / {1}\n", tf, b, n, Alpha.ToString("f0"));
                        PresentCalculation.AppendFormat(" \t      \t   \t= {0}\n", pf.ToString("f3"));
                    }
                    else
                    {
                        PresentCalculation.AppendFormat(" \t  For beams strengthened with FRP strips\n");
                        PresentCalculation.AppendFormat(" \t  ⇒  \tρ_f\t= (2 x n x t_f / b_w) x (w_f / s_f)\n");
                        PresentCalculation.AppendFormat(" \t      \t   \t= (2 x {4} x {0} / {1}) x ({2} / {3})\n", tf, b, wf, sf.ToString("f0"), n);
                        PresentCalculation.AppendFormat(" \t      \t   \t= {0}\n", pf.ToString("f3"));
                    }

                    PresentCalculation.AppendFormat("Bond failure leading to fracture:\n");
                    // This text labels the peeling_off variable as "Fracture", and the next block
                    // labels Fracture as "peeling-off". The printed values follow those labels, so
                    // changing the wording here also means checking which variable each line
                    // prints.
                    PresentCalculation.AppendFormat("\tε_(fe,Fracture)\t= 0.8 / 1.35 × 0.17 x [f_cm^(2⁄3) / (E_fd x ρ_f)]^0.30 x ε_fu\n");
                    PresentCalculation.AppendFormat("\t       \t      \t= 0.8 / 1.35 × 0.17 x [{0}^(2⁄3) / ({1} x {2})]^0.30 x {3}\n", fcd.ToString("f0"), Efd.ToString("f0"), pf.ToString("f3"), efu.ToString("f4"));
                    PresentCalculation.AppendFormat("\t       \t      \t= {0}\n", peeling_off.ToString("f4"));

                    PresentCalculation.AppendFormat("Bond failure leading to peeling-off:\n");
                    PresentCalculation.AppendFormat("\tε_(fe,peeling-off)\t= 0.8 / 1.35 × 0.65 x [f_cm^(2⁄3) / (E_fu x ρ_f)]^0.56 × 10^(-3)\n");
                    PresentCalculation.AppendFormat("\t        \t        \t= 0.8 / 1.35 × 0.65 x [{0}^(2⁄3) / ({1} x {2})]^0.56 × 10^(-3)\n", fcd.ToString("f0"), Efd.ToString("f0"), pf.ToString("f3"));
                    PresentCalculation.AppendFormat("\t        \t        \t= {0}\n", Fracture.ToString("f4"));

                    PresentCalculation.AppendFormat("The effective strain level in the FRP shear reinforcement:\n");
                    PresentCalculation.AppendFormat("  \tε_fe\t= min\u2061[ε_(fe,peeling-off) , ε_(fe,Fracture) , 0.44%]\n");
                    PresentCalculation.AppendFormat("⇒\tε_fe\t= {0}\n", efe.ToString("f4"));
                }
            }
            /// <summary>
            /// Angles are in degrees. With Delta=45 and Alpha=90, (cot45 + cot90)·sin90 is about 1.
            /// With GPa, mm and mm as units, Vf comes out in kN. For example,
            /// 0.9·200·0.004·0.0011·300·500 ≈ 118.8 kN.
            /// </summary>
            private void Step4(bool ContentCalculation = false)
            {
                Vf = 0.9 * Efd * efe * pf * b * dfv * (1 / Math.Tan(Delta * Math.PI / 180) + 1 / Math.Tan(Alpha * Math.PI / 180)) * Math.Sin(Alpha * Math.PI / 180);

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 4:\tCalculate the contribution of the FRP reinforcement to the shear strength:\u0008b\n");
                    PresentCalculation.AppendFormat("The FRP contribution to shear capacity, V_f, can be written in the following form Eq.(5-2):\n");
                    PresentCalculation.AppendFormat("\tV_f\t= 0.9 x ε_(fd,e) x E_fu x ρ_f x b_w x d_f x (cotθ + cotα) x sinα\n");
                    PresentCalculation.AppendFormat("\tWith:\t+ d_f \t: Effective depth of FRP shear reinforcement, usually equal to d for rectangular sections and (d - slab thickness) for T-sections.\n");
                    PresentCalculation.AppendFormat("\t     \t+ ρ_f \t: FRP shear reinforcement ratio.\n");
                    PresentCalculation.AppendFormat("\t     \t+ θ   \t: Angle of diagonal crack with respect to the member axis, assumed equal to 45 Degree.\n");
                    PresentCalculation.AppendFormat("\t     \t+ α   \t: Angle between principal fibre orientation and longitudinal axis of member.\n");
                    // Alpha fills both placeholder {6} slots, for the cot term and the sin term;
                    // Delta fills the θ slot.
                    PresentCalculation.AppendFormat("⇒\tV_f\t= 0.9 x {0} x {1} x {2} x {3} x {4} x (cot{5} + cot\u2061{6}) x sin{6}\n", efe.ToString("f4"), Efd.ToString("f0"), pf.ToString("f3"), b, dfv, Delta, Alpha);
                    PresentCalculation.AppendFormat("  \t   \t= {0} (kN)\n", Vf.ToString("f0"));
                }
            }
            /// <summary>
            /// Total design resistance is the existing resistance Vo plus the FRP share Vf. The
            /// return value tells Calculation which summary to print.
            /// </summary>
            private bool Step5(bool ContentCalculation = false)
            {
                Vrd = Vo + Vf;

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 5: Calculate the shear strength of the section:\u0008b\n");
                    PresentCalculation.AppendFormat("The nominal shear strength of an FRP-strengthened concrete member can be determined by adding the contribution of the FRP external shear reinforcement to the contributions from the reinforcing steel (stirrups, ties, or spirals) and the concrete.\n");
                    PresentCalculation.AppendFormat("  \tV_n \t= V_c + V_s + V_f = V_o + V_f\n");
                    PresentCalculation.AppendFormat("⇒\t    \t= {0} + {1}\n", Vo, Vf.ToString("f2"));
                    PresentCalculation.AppendFormat("⇒\t    \t= {0} (kN)\n", Vrd.ToString("f2"));

                    if (Vrd >= Vrq)
                    {
                        // If Vrd is strictly larger, this prints "V_rd = 130.00 (kN) > V_rq =
                        // 120.00 (kN)". If the two are equal, it prints "V_rd = V_rq = 120.00
                        // (kN)".
                        PresentCalculation.AppendFormat("Because, V_rd {0} V_rq = {1} (kN)\n", Vrd > Vrq ? "= " + Vrd.ToString("f2") + " (kN) >" : "=", Vrq.ToString("f2"));
                        PresentCalculation.AppendFormat("So, the strengthened section is capable of sustaining the new required shear strength.\u0008g\n");
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("Because, V_rd = {0} (kN) < V_rq = {1} (kN)\n", Vrd.ToString("f2"), Vrq.ToString("f2"));
                        PresentCalculation.AppendFormat("So, the strengthened section is not capable of sustaining the new required shear strength.\u0008r\n");
                    }
                }

                // Equality counts as passing, which matches the >= test that chooses the report
                // text above.
                if (Vrd >= Vrq) return true;
                else return false;
            }
        }
    }
}

/*
 * Checks a doubly reinforced T-section beam strengthened with FRP. Step13IV computes the nominal
 * moment contributions of the steel and the FRP for concrete crushing when the compression steel
 * has not yielded, and CheckMrd turns these into the design moment field Mrd. Step14 computes the
 * cracked elastic neutral axis depth kd and the service steel stress fss and stores both in
 * fields. Step15 reads those fields, so it must run after Step14. CheckCompressionSteel reports
 * whether the compression steel yields under either failure mode. Each method appends report text
 * only when ContentCalculation is true, and computes its return value either way.
 */
namespace FRB_BeamBending.Solutions
{
    using System;
    using Variables;

    public partial class SolutionACI440 : BaseSolution
    {
        #region Doubly reinforced beam T section
        private partial class CaseDoublyReinforcedBeamT : BaseCaseCalculationACI440
        {
            #region Step 13.IV for Doubly reinforced beam T section
            /// <summary>
            /// Returns true when the design moment Mrd, set by CheckMrd, is at least the required
            /// moment Mrq.
            /// </summary>
            private bool Step13IV(bool ContentCalculation = false)
            {
                // The compression steel stress is elastic: strain (c - dsc)/c x ec times Es, not
                // capped at yield. The tension steel uses fsd. Each force is multiplied by its
                // lever arm measured from Beta1*c/2, and dividing by 10^6 converts Nmm to kNm.
                double steelMoment = ((c - this.dsc) / c * this.ec * this.Es * this.Asc * (Beta1 * c / 2 - this.dsc) + this.Ast * this.fsd * (this.dst - Beta1 * c / 2)) / Math.Pow(10, 6);
                // FRP strain is the extreme fibre strain (h - c)/c x ec minus the existing strain
                // eo. For example, with h = 500, c = 100, ec = 0.003 and eo = 0.0005 it is 4 x
                // 0.003 - 0.0005 = 0.0115. The psi_f factor is not applied here; CheckMrd applies
                // it.
                double frpMoment = ((this.h - c) / c * this.ec - this.eo) * Efd * this.Af * (this.h - Beta1 * c / 2) / Math.Pow(10, 6);

                if (ContentCalculation)
                {
                    // The trailing \bb, \bg and \br sequences in this report are markers. \bb
                    // follows headings, \bg follows passing checks and \br follows failing ones.
                    PresentCalculation.AppendFormat("\nSTEP 13.IV: FLEXURAL CAPACITY AFTER STRENGTHENING IN CASE CRUSHING OF CONCRETE WITHOUT YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\bb\n");

                    PresentCalculation.AppendFormat("\tDesign bending moment capacity:\n");

                    PresentCalculation.AppendFormat("\tAn additional reduction factor, ψ_f = 0.85, is applied to the contribution of the FRP system.\n");

                    PresentCalculation.AppendFormat("\t\tM_n\t= [(c - d_sc) / c x ε_c] x E_s x A_sc x [(β_1 x c) / 2 - d_sc] + A_st x f_y x [d_st - (β_1 x c) / 2]\n");
                    PresentCalculation.AppendFormat("\t\t   \t+ ψ_f x [(h - c) / c x ε_c - ε_o] x E_f x A_f x [h - (β_1 x c) / 2]\n");

                    PresentCalculation.AppendFormat("\tSteel contribution to bending:\n");
                    PresentCalculation.AppendFormat("\t\tM_ns\t= [(c - d_sc) / c x ε_c] x E_s x A_sc x [(β_1 x c) / 2 - d_sc] + A_st x f_y x [d_st - (β_1 x c) / 2]\n");
                    PresentCalculation.AppendFormat("\t\t    \t= [({0} - {1}) / {0} x {2}] x {3} x {4} x [({5} x {0}) / 2 - {1}] + {6} x {7} x [{8} - ({5} x {0}) / 2]\n",
                        c.ToString("f0"), this.dsc.ToString("f0"), this.ec.ToString("f4"), this.Es.ToString("f0"), this.Asc.ToString("f0"), Beta1.ToString("f2"), this.Ast.ToString("f0"), this.fsd.ToString("f0"), this.dst.ToString("f0"));
                    // The value is multiplied back by 10^6 only for display in Nmm; steelMoment
                    // itself stays in kNm.
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Nmm) = {1} (kNm)\n", (steelMoment * Math.Pow(10, 6)).ToString("f0"), steelMoment.ToString("f0"));

                    PresentCalculation.AppendFormat("\tFRP contribution to bending:\n");
                    PresentCalculation.AppendFormat("\t\tM_nf\t= [(h - c) / c x ε_c - ε_o] x E_f x A_f x [h - (β_1 x c) / 2]\n");
                    PresentCalculation.AppendFormat("\t\t    \t= [({0} - {1}) / {1} x {2} - {3}] x {4} x {5} x [{0} - (β_1 x {1}) / 2]\n", this.h.ToString("f0"), c.ToString("f0"), this.ec.ToString("f4"), this.eo.ToString("f4"), Efd.ToString("f0"), this.Af.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (Nmm) = {1} (kNm)\n", (frpMoment * Math.Pow(10, 6)).ToString("f0"), frpMoment.ToString("f0"));
                }

                // CrushConcrete is passed as true, so a failing check here also adds the lines
                // saying no FRP type suffices.
                this.CheckMrd(steelMoment, frpMoment, ContentCalculation, true);

                // The test is inclusive, so Mrd equal to Mrq passes.
                if (Mrd >= Mrq) return true; else return false;
            }
            #endregion

            #region Step 14: Check stresses at service load
            private bool Step14(bool ContentCalculation = false)
            {
                // Both reinforcement ratios use b x dst as the reference area, including the FRP
                // ratio.
                double rhoSteel = Ast / (this.b * this.dst);
                double rhoFrp = this.Af / (this.b * this.dst);
                // Solves the cracked elastic section for k = sqrt(n^2 + 2m) - n. Here n is the sum
                // of the two modular-ratio terms, and in m only the FRP term is scaled by h/dst.
                // For example, with rhoSteel = 0.01, Es/Ece = 8 and no FRP, k = sqrt(0.0064 +
                // 0.16) - 0.08 ≈ 0.328.
                double k = Math.Sqrt(Math.Pow(rhoSteel * this.Es / this.Ece + rhoFrp * Efd / this.Ece, 2) + 2 * (rhoSteel * this.Es / this.Ece + rhoFrp * Efd / this.Ece * (this.h / this.dst))) - (rhoSteel * this.Es / this.Ece + rhoFrp * Efd / this.Ece);
                // kd is kept in a field because Step15 needs the same neutral axis depth.
                this.kd = k * this.dst;
                // fss is the service moment plus the moment of the pre-existing strain term
                // eo*Af*Efd, divided by the transformed cracked stiffness. Ms is scaled from kNm
                // to Nmm.
                this.fss = ((Ms * Math.Pow(10, 6) + this.eo * this.Af * Efd * (this.h - this.kd / 3)) * (this.dst - this.kd) * this.Es) / (this.Ast * this.Es * (this.dst - this.kd / 3) * (this.dst - this.kd) + this.Af * Efd * (this.h - this.kd / 3) * (this.h - this.kd));

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 14: CHECK SERVICE STRESSES IN THE REINFORCING STEEL AND THE FRP.\bb\n");

                    PresentCalculation.AppendFormat("\tCalculate the elastic depth to the cracked neutral axis. This can be simplified ");
                    PresentCalculation.AppendFormat("for a rectangular beam without compression reinforcement as follows:\n");
                    PresentCalculation.AppendFormat("\t\tk \t= sqrt[(ρ_s x E_s / E_c + ρ_f x E_f / E_c )^2\n");
                    PresentCalculation.AppendFormat("\t\t  \t+ 2 x [ ρ_s x E_s / E_c + ρ_f x E_f / E_c x ( d_f / d )] ]\n");
                    PresentCalculation.AppendFormat("\t\t  \t- (ρ_s x E_s / E_c + ρ_f x E_f / E_c )\n");
                    PresentCalculation.AppendFormat("\t\t  \t= sqrt[({0} x {1} / {2} + {3} x {4} / {2} )^2\n", rhoSteel.ToString("f4"), this.Es, this.Ece.ToString("f0"), rhoFrp.ToString("f4"), Efd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t  \t+ 2 x [ {0} x {1} / {2} + {3} x {4} / {2} x ( {5} / {6} )] ]\n", rhoSteel.ToString("f4"), this.Es, this.Ece.ToString("f0"), rhoFrp.ToString("f4"), Efd.ToString("f0"), this.h, this.dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t  \t- ({0} x {1} / {2} + {3} x {4} / {2} )\n", rhoSteel.ToString("f4"), this.Es, this.Ece.ToString("f0"), rhoFrp.ToString("f4"), Efd.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t  \t= {0}\n", k.ToString("f3"));

                    PresentCalculation.AppendFormat("\t\tkd\t= {0} x {1}\n", k.ToString("f3"), this.dst.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t  \t= {0} (mm)\n", this.kd.ToString("f0"));

                    PresentCalculation.AppendFormat("\tCalculate the stress level in the reinforcing steel using Eq.10-14 ");
                    PresentCalculation.AppendFormat("and verify that it is less than the recommended limit per Eq.10-6 (from 440.2R-08):\n");
                    PresentCalculation.AppendFormat("\t\tf_s,s\t= ([ M_s + ε_bi x A_f x E_f x ( d_f - kd / 3 )] x ( d - kd ) x E_s )\n");
                    PresentCalculation.AppendFormat("\t\t     \t/ ( A_s x E_s x ( d - kd / 3) x ( d - kd ) + A_f x E_f x ( d_f - kd / 3) x ( d_f - kd ) )\n");

                    PresentCalculation.AppendFormat("\t\tf_s,s\t= ([ {0} + {1} x {2} x {3} x ( {4} - {5} / 3 )] x ( {6} - {5} ) x {7} )\n",
                        (this.Ms * Math.Pow(10, 6)).ToString("E3"), this.eo.ToString("f4"), this.Af.ToString("f0"), Efd.ToString("f0"), this.h.ToString("f0"), this.kd.ToString("f0"), this.dst.ToString("f0"), this.Es);
                    PresentCalculation.AppendFormat("\t\t     \t/ ( {0} x {1} x ( {2} - {3} / 3) x ( {2} - {3} ) + {4} x {5} x ( {6} - {3} / 3) x ( {6} - {3} ) )\n",
                        this.Ast.ToString("f0"), this.Es, this.dst.ToString("f0"), this.kd.ToString("f0"), this.Af.ToString("f0"), Efd.ToString("f0"), this.h);
                    PresentCalculation.AppendFormat("\t\t     \t= {0} ( N/mm^2 )\n", this.fss.ToString("f0"));
                    // The service steel limit is 0.8 x fyk. The report branch and the return value
                    // use the same test.
                    if (this.fss <= 0.8 * this.fyk)
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_s,s = {0}0.8 x f_y = {1} (N/mm^2)\n", this.fss <= 0.8 * this.fyk ? this.fss.ToString("f0") + " (N/mm^2) < " : "= ", (0.8 * this.fyk).ToString("f0"));
                        PresentCalculation.AppendFormat("\tThe stress level in the reinforcing steel is within the recommended limit.\bg\n", this.fss.ToString("f0"), (0.8 * this.fyk).ToString("f0"));
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_s,s = {0} ( N/mm^2 ) > 0.8 x f_y = {1} ( N/mm^2 )\n", this.fss.ToString("f0"), (0.8 * this.fyk).ToString("f0"));
                        PresentCalculation.AppendFormat("\tThe stress level in the reinforcing steel is not within the recommended limit.\br\n", this.fss.ToString("f0"), (0.8 * this.fyk).ToString("f0"));
                    }
                }

                // Returns true when the limit is met, equality included.
                if (this.fss <= 0.8 * this.fyk) return true; else return false;

            }
            #endregion

            #region Step 15: Check creep rupture at service load
            /// <summary>
            /// Depends on fss and kd left by Step14; without that call it uses whatever values
            /// those fields already hold.
            /// </summary>
            private bool Step15(bool ContentCalculation = false)
            {
                // Converts the steel stress to FRP stress by the modular ratio Efd/Es and by the
                // strain ratio (h - kd)/(dst - kd), then removes eo x Efd. For example, with fss =
                // 200, Efd/Es = 1.15, h = 500, kd = 100, dst = 450 and eo x Efd = 115: 200 x 1.15
                // x 400/350 - 115 ≈ 148.
                this.ffs = this.fss * (Efd / this.Es) * (this.h - this.kd) / (this.dst - this.kd) - this.eo * Efd;

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\nSTEP 15: CHECK CREEP RUPTURE LIMIT AT SERVICE OF THE FRP.\bb\n");

                    PresentCalculation.AppendFormat("\tCalculate the stress level in the FRP using Eq. 10-15 and verify that it is less than creep-rupture ");
                    PresentCalculation.AppendFormat("stress limit given in Table 10.1 (from 440.2R-08).\n\tAssume that the full service load is sustained.\n");
                    PresentCalculation.AppendFormat("\t\tf_f,s\t= f_s,s x ( E_f / E_s ) x [( d_f - kd ) / ( d - kd )] - ε_bi x E_f\n");
                    PresentCalculation.AppendFormat("\t\t     \t= {0} x ( {1} / {2} ) x [( {3} - {4} ) / ( {5} - {4} )] - {6} x {1}\n", this.fss.ToString("f0"), Efd.ToString("f0"), this.Es.ToString("f0"), this.h, this.kd.ToString("f0"), this.dst.ToString("f0"), this.eo.ToString("f4"));
                    PresentCalculation.AppendFormat("\t\t     \t= {0} ( N/mm^2 )\n", this.ffs.ToString("f0"));

                    PresentCalculation.AppendFormat("\tFor a carbon FRP system, the sustained plus cyclic stress limit is obtained from Table 10.1 (from 440.2R-08):\n");
                    PresentCalculation.AppendFormat("\t\tSustained plus cyclic stress limit = 0.55 x f_f,u\n");
                    PresentCalculation.AppendFormat("\t\t0.55 x f_f,u = 0.55 x {0} = {1} ( N/mm^2 )\n", this.ffk.ToString("f0"), (0.55 * this.ffk).ToString("f0"));
                    // The creep rupture limit factor is fixed at 0.55 x ffk whatever FRP system is
                    // used.
                    if (this.ffs <= 0.55 * this.ffk)
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_f,s = {0} ( N/mm^2 ) < 0.55 x f_f,u = {1} ( N/mm^2 )\n", this.ffs.ToString("f0"), (0.55 * this.ffk).ToString("f0"));
                        PresentCalculation.AppendFormat("\tThe stress level in the FRP is within the recommended sustained plus cyclic stress limit.\bg\n");
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause: f_f,s = {0} ( N/mm^2 ) > 0.55 x f_f,u = {1} ( N/mm^2 )\n", this.ffs.ToString("f0"), (0.55 * this.ffk).ToString("f0"));
                        PresentCalculation.AppendFormat("\tThe stress level in the FRP is not within the recommended sustained plus cyclic stress limit.\br\n");
                    }
                }

                // Returns true when the FRP service stress is within the limit, equality included.
                if (this.ffs <= 0.55 * this.ffk) return true; else return false;
            }
            #endregion

            #region Common Problem
            /// <summary>
            /// Status selects the failure mode: true derives the concrete strain from the FRP
            /// strain, false uses the concrete crushing strain ec. CheckYield only chooses which
            /// outcome gets the passing marker in the report; the return value ignores it.
            /// </summary>
            private bool CheckCompressionSteel(bool CheckYield = true, bool ContentCalculation = false, bool Status = true)
            {
                double concreteStrain, steelStrain;

                if (Status)
                {
                    // Follows the linear strain profile from the FRP at depth h through the
                    // neutral axis at c. For example, efe = 0.008, eo = 0.0005, c = 100 and h =
                    // 500 give 0.0085 x 100/400 = 0.002125.
                    concreteStrain = (efe + this.eo) * this.c / (this.h - this.c);
                    // Scales the top strain linearly to depth dsc. Continuing the example with dsc
                    // = 50: 0.002125 x 0.5 ≈ 0.00106.
                    steelStrain = concreteStrain * (1 - this.dsc / this.c);
                }
                else
                {
                    // In crushing mode the top fibre strain is taken directly as ec.
                    concreteStrain = this.ec;
                    steelStrain = concreteStrain * (1 - this.dsc / this.c);
                }

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\tCheck yielding in the compression steel reinforcement:\n");
                    PresentCalculation.AppendFormat("\t- The composite sheet fails:\n");
                    if (Status)
                    {
                        PresentCalculation.AppendFormat("\t  \tε_cf\t= (ε_f + ε_o) x c / (h - c)\n");
                        PresentCalculation.AppendFormat("\t  \t    \t= ({0} + {1}) x {2} / ({3} - {2})\n", efe.ToString("f4"), this.eo.ToString("f4"), this.c.ToString("f0"), this.h);
                        PresentCalculation.AppendFormat("\t  \t    \t= {0}\n", concreteStrain.ToString("f4"));
                    }
                    else PresentCalculation.AppendFormat("\t  \tε_cf\t= ε_c = {0}\n", concreteStrain.ToString("f4"));

                    PresentCalculation.AppendFormat("\t- The strain in compression steel:\n");
                    PresentCalculation.AppendFormat("\t  \tε_sc\t= ε_cf x (1 - d_sc / c)\n");
                    PresentCalculation.AppendFormat("\t  \t    \t= {0} x (1 - {1} / {2})\n", concreteStrain.ToString("f4"), this.dsc.ToString("f0"), this.c.ToString("f0"));
                    PresentCalculation.AppendFormat("\t  \t    \t= {0}\n", steelStrain.ToString("f4"));
                    // Yield strain is fyk/Es; with fyk = 400 and Es = 200000 that is 0.002, so the
                    // example strain of 0.00106 does not yield.
                    if (steelStrain >= this.fyk / this.Es)
                    {
                        PresentCalculation.AppendFormat("\tBecause, ε_sc = {0} ≥ f_yk / E_s = {1}\n", steelStrain.ToString("f4"), (this.fyk / this.Es).ToString("f4"));
                        PresentCalculation.AppendFormat("\tSo, {0} with yielding in the compression steel reinforcement.", Status ? "failure in laminate" : "crushing of concrete");
                        // With CheckYield true, yielding is marked as passing. With CheckYield
                        // false the markers are reversed.
                        if (CheckYield) PresentCalculation.AppendFormat("\bg\n"); else PresentCalculation.AppendFormat("\br\n");
                        // PresentResult[2] is written only when ContentCalculation is true, so a
                        // silent call leaves it unchanged.
                        PresentResult[2] = string.Format("{0} with yielding in the compression steel reinforcement.", Status ? "Failure in laminate" : "Crushing of concrete");
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause, ε_sc = {0} < f_yk / E_s = {1}\n", steelStrain.ToString("f4"), (this.fyk / this.Es).ToString("f4"));
                        PresentCalculation.AppendFormat("\tSo, {0} without yielding in the compression steel reinforcement.", Status ? "failure in laminate" : "crushing of concrete");
                        if (CheckYield) PresentCalculation.AppendFormat("\br\n"); else PresentCalculation.AppendFormat("\bg\n");
                        PresentResult[2] = string.Format("{0} without yielding in the compression steel reinforcement.", Status ? "Failure in laminate" : "Crushing of concrete");
                    }
                }

                // Returns true when the steel strain reaches yield, equality included.
                if (steelStrain >= this.fyk / this.Es) return true; else return false;
            }

            /// <summary>
            /// Mns and Mnf are expected in kNm, since Mrd is reported and compared in kNm. The
            /// method returns nothing; its result goes into the Mrd field that callers read
            /// afterwards.
            /// </summary>
            private void CheckMrd(double Mns, double Mnf, bool ContentCalculation = false, bool CrushConcrete = false)
            {
                double psiF = 0.85;
                double yieldStrain = fyk / Es;
                double phi;
                // Phi depends on the tension steel strain est. It is 0.9 at 0.005 or more, and
                // 0.65 at or below the yield strain. Between these it is interpolated linearly:
                // for example, with yieldStrain = 0.002 and est = 0.0035, phi = 0.65 + 0.25 x
                // 0.0015/0.003 = 0.775.
                if (this.est >= 0.005) phi = 0.9;
                else if (this.est < 0.005 && this.est > yieldStrain) phi = 0.65 + 0.25 * (this.est - yieldStrain) / (0.005 - yieldStrain);
                else phi = 0.65;

                // The 0.85 reduction applies only to the FRP part; phi then scales the whole sum.
                Mrd = phi * (Mns + psiF * Mnf);

                if (ContentCalculation)
                {
                    PresentCalculation.AppendFormat("\tA strength reduction factor of ϕ is appropriate per Eq.10-5 (from 440.2R-08).\n");
                    PresentCalculation.AppendFormat("\tFor \tε_t ≥ 0.005       \t: ϕ = 0.90\n");
                    PresentCalculation.AppendFormat("\t    \tε_sy < ε_t < 0.005\t: ϕ = 0.65 + 0.25 x ( ε_t - ε_sy ) / ( 0.005 - ε_sy )\n");
                    PresentCalculation.AppendFormat("\t    \tε_t ≤ ε_sy        \t: ϕ = 0.65\n");

                    PresentCalculation.AppendFormat("\tWhere:\t+ ε_t = ε_s = {0} is the net tensile strain in extreme tension steel at nominal strength, as defined in ACI 318-05.\n", this.est.ToString("f4"));
                    PresentCalculation.AppendFormat("\t      \t+ ε_sy is the net tensile strain in extreme tension steel at nominal strength, as defined in ACI 318-05.\n", this.est.ToString("f4"));
                    PresentCalculation.AppendFormat("\t      \t\tε_sy\t= f_sy / E_s  = {0} / {1} = {2}\n", fyk.ToString("f0"), Es.ToString("f0"), yieldStrain.ToString("f4"));
                    if (this.est > 0.005) PresentCalculation.AppendFormat("\t\tSo,   \tε_t = {0} ≥ 0.005 ⇒ ϕ = 0.90\n", this.est.ToString("f4"));
                    else if (this.est > yieldStrain && this.est < 0.005) PresentCalculation.AppendFormat("\t\tSo,   \tε_sy = {0} < ε_t = {1} < 0.005 ⇒ ϕ = 0.65 + 0.25 x ( {1} - {0} ) / ( 0.005 - {0} ) = {2}\n", yieldStrain.ToString("f4"), this.est.ToString("f4"), phi.ToString("f2"));
                    else PresentCalculation.AppendFormat("\t\tSo,   \tε_t = {0} ≤ ε_sy = {1} ⇒ ϕ = 0.65\n", this.est.ToString("f4"), yieldStrain.ToString("f4"));

                    PresentCalculation.AppendFormat("\tThe design flexural strength is calculated using Eq.10-1 and 10-13 (from 440.2R-08):\n");
                    PresentCalculation.AppendFormat("\t\tM_rd\t= ϕ x M_n\n");
                    PresentCalculation.AppendFormat("\t\t    \t= ϕ x (M_ns + ψ_f x M_nf)\n");
                    PresentCalculation.AppendFormat("\t\t    \t= {0} x ({1} + {2} x {3})\n", phi.ToString("f2"), Mns.ToString("f0"), psiF.ToString("f2"), Mnf.ToString("f0"));
                    PresentCalculation.AppendFormat("\t\t    \t= {0} (kNm)\n", Mrd.ToString("f0"));

                    // The printed operator is "=" when Mrd equals Mrq, and ">" otherwise.
                    if (Mrd >= Mrq)
                    {
                        PresentCalculation.AppendFormat("\tBecause, M_rd = {0} (kNm) {2} M_rq = {1} (kNm)\n", Mrd.ToString("f2"), Mrq.ToString("f2"), Mrd > Mrq ? ">" : "=");
                        PresentCalculation.AppendFormat("\tSo, the strengthened section is capable of sustaining the new required moment strength.\bg\n");
                    }
                    else
                    {
                        PresentCalculation.AppendFormat("\tBecause, M_rd = {0} (kNm) < M_rq = {1} (kNm)\n", Mrd.ToString("f2"), Mrq.ToString("f2"));
                        PresentCalculation.AppendFormat("\tSo, the strengthened section is not capable of sustaining the new required moment strength.\br\n");
                        // Only callers that pass CrushConcrete as true get the extra failure
                        // lines, and only when the check fails.
                        if (CrushConcrete)
                        {
                            PresentCalculation.AppendFormat("\tThere is not any type of FRP can be suitable to sustaning the new required moment strength.\br\n");
                            PresentCalculation.AppendFormat("\tPlease check parameters of section exactly (Geometry, concrete class, compression steel).\br\n");
                        }
                    }
                }
            }
            #endregion
        }
        #endregion
    }
}

/*
 * Computes flexural checks for FRP strengthening of concrete beams. For the doubly reinforced case
 * it gives the design moment capacity under three failure modes, the service stresses in the rebar
 * and the FRP, and a yield check on the compression steel. For the singly reinforced T-beam case
 * it gives the driver of the step sequence and the first two material steps. Steps share state
 * through fields such as Mrd, kd, fss, fsd, Efd and Ece: each step writes values that later steps
 * read, so they must run in order. When ContentCalculation is true, a step also appends its worked
 * formulas to PresentCalculation.
 */
using System;
using FRB_BeamBending.Variables;
using static System.Math;

namespace FRB_BeamBending.Solutions
{
	public partial class SolutionTR55 : BaseSolution
	{
		partial class CaseDoublyReinforced : BaseCaseCalculationTR55
		{
			/// <summary>
			/// STEP 13.II : INITIAL MOMENT CAPACITY  - In case failure in laminate
			/// </summary>
			private bool Step13II(bool ContentCalculation = false)
			{
				// Capacity when the laminate governs. The compression-steel strain is taken from
				// the FRP strain (efe + eo) scaled by (c - dsc)/(h - c), and each force acts about
				// 0.45·c from the top face. Dividing by 10^6 turns N·mm into kN·m. For example,
				// with c = 100, dsc = 40 and h = 500, the strain ratio is 60/400 = 0.15.
				Mrd = ((c - dsc) / (h - c) * (efe + eo) * Es * Asc * (0.45 * c - dsc) + Ast * fsd * (dst - 0.45 * c) + efe * Efd * Af * (h - 0.45 * c)) / Pow(10, 6);

				// The report text is only built on request, but Mrd is computed either way, so the
				// silent search passes can use it.
				if (ContentCalculation)
				{
					PresentCalculation.AppendFormat("\nSTEP 13.II: FLEXURAL CAPACITY AFTER STRENGTHENING IN CASE FAILURE IN LAMINATE WITHOUT YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\x08b\n");
					PresentCalculation.AppendFormat("\tDesign bending moment capacity:\n");
					PresentCalculation.AppendFormat("\t\tM_rd\t= (c - d_sc) / (h - c) x (ε_f + ε_o) x E_s x A_sc x (0.45 x c - d_sc)\n\t\t\t+ A_st x f_sd x (d_st - 0.45 x c) + ε_f x E_f x A_f x (h - 0.45 x c)\n");
					PresentCalculation.AppendFormat("\t\t    \t= ({0} - {1}) / ({2} - {0}) x ({3} + {4}) x {5} x {6} x (0.45 x {0} - {1})\n\t\t\t+ {7} x {8} x ({9} - 0.45 x {0}) + {3} x {10} x {11} x ({2} - 0.45 x {0})\n",
						c.ToString("f0"), dsc.ToString("f0"), h, efe.ToString("f4"), eo.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), dst.ToString("f0"), Efd.ToString("f0"), Af.ToString("f0"));
					PresentCalculation.AppendFormat("\t\t    \t= {0} (Nmm) = {1} (kNm)\n", (Mrd * Pow(10, 6)).ToString("f0"), Mrd.ToString("f2"));

					// CrushConcrete stays false here, so the note that no FRP type can help is not
					// printed for the laminate-failure mode.
					CheckMrd(Mrd);
				}

				// A capacity exactly equal to the required moment Mrq counts as a pass.
				if (Mrd >= Mrq)
					return true;
				else
					return false;
			}

			/// <summary>
			/// STEP 13.III : INITIAL MOMENT CAPACITY  - In case crushing of concrete with yielding in the compression steel reinforcement
			/// </summary>
			private bool Step13III(bool ContentCalculation = false)
			{
				// The compression steel has yielded, so it carries fsd. The FRP strain comes from
				// the top concrete strain ece scaled by (h - c)/c, less the initial strain eo
				// already in the substrate.
				Mrd = (Asc * fsd * (0.45 * c - dsc) + Ast * fsd * (dst - 0.45 * c) + ((h - c) / c * ece - eo) * Efd * Af * (h - 0.45 * c)) / Pow(10, 6);

				if (ContentCalculation)
				{
					PresentCalculation.AppendFormat("\nSTEP 13.III: FLEXURAL CAPACITY AFTER STRENGTHENING IN CASE CRUSHING OF CONCRETE WITH YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\x08b\n");
					PresentCalculation.AppendFormat("\tDesign bending moment capacity:\n");
					PresentCalculation.AppendFormat("\t\tM_rd\t= A_sc x f_sd x (0.45 x c - d_sc) + A_st x f_sd x (d_st - 0.45 x c)\n\t\t\t+ [(h - c) / c x ε_c - ε_o] x E_f x A_f x (h - 0.45 x c)\n");
					PresentCalculation.AppendFormat("\t\t    \t= {0} x {1} x (0.45 x {2} - {3}) + {4} x {1} x ({5} - 0.45 x {2})\n\t\t\t+ [({6} - {2}) / {2} x {7} - {8}] x {9} x {10} x ({6} - 0.45 x {2})\n",
						Asc.ToString("f0"), fsd.ToString("f0"), c.ToString("f0"), dsc.ToString("f0"), Ast.ToString("f0"), dst.ToString("f0"), h, ece.ToString("f4"), eo.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"));
					PresentCalculation.AppendFormat("\t\t    \t= {0} (Nmm) = {1} (kNm)\n", (Mrd * Pow(10, 6)).ToString("f0"), Mrd.ToString("f2"));

					// Concrete crushing governs here, so a failed check also prints the note that
					// no FRP choice can be enough.
					CheckMrd(Mrd, true);
				}

				if (Mrd >= Mrq)
					return true;
				else
					return false;
			}

			/// <summary>
			/// STEP 13.IV : INITIAL MOMENT CAPACITY  - In case crushing of concrete without yielding in the compression steel reinforcement
			/// </summary>
			private bool Step13IV(bool ContentCalculation = false)
			{
				// Same as the yielded case, except the compression steel stays elastic. Its stress
				// is ece·(c - dsc)/c·Es instead of fsd.
				Mrd = ((c - dsc) / c * ece * Es * Asc * (0.45 * c - dsc) + Ast * fsd * (dst - 0.45 * c) + ((h - c) / c * ece - eo) * Efd * Af * (h - 0.45 * c)) / Pow(10, 6);

				if (ContentCalculation)
				{
					PresentCalculation.AppendFormat("\nSTEP 13.IV: FLEXURAL CAPACITY AFTER STRENGTHENING IN CASE CRUSHING OF CONCRETE WITHOUT YIELDING IN THE COMPRESSION STEEL REINFORCEMENT:\x08b\n");
					PresentCalculation.AppendFormat("\tDesign bending moment capacity:\n");
					PresentCalculation.AppendFormat("\t\tM_rd\t= [(c - d_sc) / c x ε_c] x E_s x A_sc x (0.45 x c - d_sc) + A_st x f_sd x (d_st - 0.45 x c)\n\t\t\t+ [(h - c) / c x ε_c - ε_o] x E_f x A_f x (h - 0.45 x c)\n");
					PresentCalculation.AppendFormat("\t\t    \t= [({0} - {1}) / {0} x {2}] x {3} x {4} x (0.45 x {0} - {1}) + {5} x {6} x ({7} - 0.45 x {0})\n\t\t\t+ [({8} - {0}) / {0} x {2} - {9}] x {10} x {11} x ({8} - 0.45 x {0})\n",
						c.ToString("f0"), dsc.ToString("f0"), ece.ToString("f4"), Es.ToString("f0"), Asc.ToString("f0"), Ast.ToString("f0"), fsd.ToString("f0"), dst.ToString("f0"), h, eo.ToString("f4"), Efd.ToString("f0"), Af.ToString("f0"));
					PresentCalculation.AppendFormat("\t\t    \t= {0} (Nmm) = {1} (kNm)\n", (Mrd * Pow(10, 6)).ToString("f0"), Mrd.ToString("f2"));

					CheckMrd(Mrd, true);
				}

				if (Mrd >= Mrq)
					return true;
				else
					return false;
			}

			/// <summary>
			/// STEP 14 : CALCULATE STRESS LEVEL IN REBAR AND FRP SYSTEM
			/// </summary>
			private bool Step14(bool ContentCalculation = false)
			{
				// Steel and FRP ratios are both measured against b·dst, the effective depth of the
				// tension steel.
				var Ps = Ast / (b * dst);
				var Pf = Af / (b * dst);

				// Solves the cracked elastic quadratic for k = kd/dst using the long-term modular
				// ratios Es/Ece and Efd/Ece. Only the FRP term inside the square root is scaled by
				// h/dst, because the FRP sits at depth h.
				var kdDst = Sqrt(Pow(Ps * Es / Ece + Pf * Efd / Ece, 2) + 2 * (Ps * Es / Ece + Pf * Efd / Ece * (h / dst))) - (Ps * Es / Ece + Pf * Efd / Ece);

				// kd is stored in a field because Step15 reuses it together with fss.
				kd = kdDst * dst;

				//EQ.10-14
				fss = (Ms * Pow(10, 6) + eo * Af * Efd * (h - kd / 3)) * (dst - kd) * Es / (Ast * Es * (dst - kd / 3) * (dst - kd) + Af * Efd * (h - kd / 3) * (h - kd));

				// fss has already been set above. Ms is held in kN·m and is multiplied by 10^6 so
				// it is in N·mm alongside the other terms.
				if (ContentCalculation)
				{
					PresentCalculation.AppendFormat("\nSTEP 14: CHECK SERVICE STRESSES IN THE REINFORCING STEEL AND THE FRP.\x08b\n");
					PresentCalculation.AppendFormat("\tCalculate the elastic depth to the cracked neutral axis. This can be simplified ");
					PresentCalculation.AppendFormat("for a rectangular beam without compression reinforcement as follows:\n");
					PresentCalculation.AppendFormat("\t\tk \t= sqrt[(ρ_s x E_s / E_c + ρ_f x E_f / E_c )^2\n");
					PresentCalculation.AppendFormat("\t\t  \t+ 2 x [ ρ_s x E_s / E_c + ρ_f x E_f / E_c x ( d_f / d )] ]\n");
					PresentCalculation.AppendFormat("\t\t  \t- (ρ_s x E_s / E_c + ρ_f x E_f / E_c )\n");
					PresentCalculation.AppendFormat("\t\t  \t= sqrt[({0} x {1} / {2} + {3} x {4} / {2} )^2\n", Ps.ToString("f4"), Es, Ece.ToString("f0"), Pf.ToString("f4"), Efd.ToString("f0"));
					PresentCalculation.AppendFormat("\t\t  \t+ 2 x [ {0} x {1} / {2} + {3} x {4} / {2} x ( {5} / {6} )] ]\n", Ps.ToString("f4"), Es, Ece.ToString("f0"), Pf.ToString("f4"), Efd.ToString("f0"), h, dst.ToString("f0"));
					PresentCalculation.AppendFormat("\t\t  \t- ({0} x {1} / {2} + {3} x {4} / {2} )\n", Ps.ToString("f4"), Es, Ece.ToString("f0"), Pf.ToString("f4"), Efd.ToString("f0"));
					PresentCalculation.AppendFormat("\t\t  \t= {0}\n", kdDst.ToString("f3"));
					PresentCalculation.AppendFormat("\t\tkd\t= {0} x {1}\n", kdDst.ToString("f3"), dst.ToString("f0"));
					PresentCalculation.AppendFormat("\t\t  \t= {0} (mm)\n", kd.ToString("f0"));
					PresentCalculation.AppendFormat("\tCalculate the stress level in the reinforcing steel using Eq.10-14 ");
					PresentCalculation.AppendFormat("and verify that it is less than the recommended limit per Eq.10-6 (from 440.2R-08):\n");
					PresentCalculation.AppendFormat("\t\tf_s,s\t= ([ M_s + ε_bi x A_f x E_f x ( d_f - kd / 3 )] x ( d - kd ) x E_s )\n");
					PresentCalculation.AppendFormat("\t\t     \t/ ( A_s x E_s x ( d - kd / 3) x ( d - kd ) + A_f x E_f x ( d_f - kd / 3) x ( d_f - kd ) )\n");
					PresentCalculation.AppendFormat("\t\tf_s,s\t= ([ {0} + {1} x {2} x {3} x ( {4} - {5} / 3 )] x ( {6} - {5} ) x {7} )\n",
						(Ms * Pow(10, 6)).ToString("E3"), eo.ToString("f4"), Af.ToString("f0"), Efd.ToString("f0"), h.ToString("f0"), kd.ToString("f0"), dst.ToString("f0"), Es);
					PresentCalculation.AppendFormat("\t\t     \t/ ( {0} x {1} x ( {2} - {3} / 3) x ( {2} - {3} ) + {4} x {5} x ( {6} - {3} / 3) x ( {6} - {3} ) )\n",
						Ast.ToString("f0"), Es, dst.ToString("f0"), kd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), h);
					PresentCalculation.AppendFormat("\t\t     \t= {0} ( N/mm^2 )\n", fss.ToString("f0"));

					// The service limit uses 0.8 times the characteristic yield fyk, not the
					// factored fsd.
					if (fss <= 0.8 * fyk)
					{
						PresentCalculation.AppendFormat("\tBecause: f_s,s = {0}0.8 x f_y = {1} (N/mm^2)\n", fss <= 0.8 * fyk ? fss.ToString("f0") + " (N/mm^2) < " : "= ", (0.8 * fyk).ToString("f0"));
						PresentCalculation.AppendFormat("\tThe stress level in the reinforcing steel is within the recommended limit.\x08g\n", fss.ToString("f0"), (0.8 * fyk).ToString("f0"));
					}
					else
					{
						PresentCalculation.AppendFormat("\tBecause: f_s,s = {0} ( N/mm^2 ) > 0.8 x f_y = {1} ( N/mm^2 )\n", fss.ToString("f0"), (0.8 * fyk).ToString("f0"));
						PresentCalculation.AppendFormat("\tThe stress level in the reinforcing steel is not within the recommended limit.\x08r\n", fss.ToString("f0"), (0.8 * fyk).ToString("f0"));
					}
				}

				// The return value repeats the same 0.8·fyk test, so it does not depend on whether
				// the report was produced.
				if (fss <= 0.8 * fyk)
					return true;
				else
					return false;
			}

			/// <summary>
			/// STEP 15 : CALCULATE STRESS LEVEL IN REBAR AND FRP SYSTEM
			/// </summary>
			private bool Step15(bool ContentCalculation = false)
			{
				//EQ.10-15
				ffs = fss * (Efd / Es) * (h - kd) / (dst - kd) - eo * Efd;


				// ffs is derived from fss and kd, so Step14 must have run first in the same state.
				// Otherwise stale or default values feed this result.
				if (ContentCalculation)
				{
					PresentCalculation.AppendFormat("\nSTEP 15: CHECK CREEP RUPTURE LIMIT AT SERVICE OF THE FRP.\x08b\n");

					PresentCalculation.AppendFormat("\tCalculate the stress level in the FRP using Eq. 10-15 and verify that it is less than creep-rupture ");

					PresentCalculation.AppendFormat("stress limit given in Table 10.1 (from 440.2R-08).\n\tAssume that the full service load is sustained.\n");

					PresentCalculation.AppendFormat("\t\tf_f,s\t= f_s,s x ( E_f / E_s ) x [( d_f - kd ) / ( d - kd )] - ε_bi x E_f\n");
					PresentCalculation.AppendFormat("\t\t     \t= {0} x ( {1} / {2} ) x [( {3} - {4} ) / ( {5} - {4} )] - {6} x {1}\n", fss.ToString("f0"), Efd.ToString("f0"), Es.ToString("f0"), h, kd.ToString("f0"), dst.ToString("f0"), eo.ToString("f4"));
					PresentCalculation.AppendFormat("\t\t     \t= {0} ( N/mm^2 )\n", ffs.ToString("f0"));
					PresentCalculation.AppendFormat("\tFor a carbon FRP system, the sustained plus cyclic stress limit is obtained from Table 10.1 (from 440.2R-08):\n");
					PresentCalculation.AppendFormat("\t\tSustained plus cyclic stress limit = 0.55 x f_f,u\n");
					// The creep-rupture limit is fixed at 0.55 times ffk, whatever the FRP type in
					// the data.
					PresentCalculation.AppendFormat("\t\t0.55 x f_f,u = 0.55 x {0} = {1} ( N/mm^2 )\n", ffk.ToString("f0"), (0.55 * ffk).ToString("f0"));

					if (ffs <= 0.55 * ffk)
					{
						PresentCalculation.AppendFormat("\tBecause: f_f,s = {0} ( N/mm^2 ) < 0.55 x f_f,u = {1} ( N/mm^2 )\n", ffs.ToString("f0"), (0.55 * ffk).ToString("f0"));
						PresentCalculation.AppendFormat("\tThe stress level in the FRP is within the recommended sustained plus cyclic stress limit.\x08g\n");
					}
					else
					{
						PresentCalculation.AppendFormat("\tBecause: f_f,s = {0} ( N/mm^2 ) > 0.55 x f_f,u = {1} ( N/mm^2 )\n", ffs.ToString("f0"), (0.55 * ffk).ToString("f0"));
						PresentCalculation.AppendFormat("\tThe stress level in the FRP is not within the recommended sustained plus cyclic stress limit.\x08r\n");
					}
				}

				// A stress exactly at 0.55·ffk passes.
				if (ffs <= 0.55 * ffk)
					return true;
				else
					return false;
			}

			/// <summary>
			/// Check Yield in compression steel
			/// </summary>
			/// <param name="CheckYield">(true) compression steel reinforcement has yielded. (false) compression steel reinforcement has not yielded.</param>
			/// <param name="Status">(true) Failure in laminate. (false) crushing of concrete.</param>
			private bool CheckCompressionSteel(bool CheckYield = true, bool ContentCalculation = false, bool Status = true)
			{
				// xecef is the strain at the top concrete fibre and esce is the strain at the
				// level of the compression steel.
				double xecef, esce;
				if (Status)
				{
					//Failure in laminate
					xecef = (efe + eo) * c / (h - c);
					// The top strain is found from the FRP strain by similar triangles about the
					// neutral axis at depth c, then scaled down to depth dsc. For example, a top
					// strain of 0.0035 with dsc = 50 and c = 150 gives 0.0035·(2/3) ≈ 0.00233.
					esce = xecef * (1 - dsc / c);
				}
				else
				{
					//crushing of concrete
					xecef = ec;
					// For crushing, the top strain is the field ec rather than a value derived
					// from the FRP.
					esce = xecef * (1 - dsc / c);
				}

				if (ContentCalculation)
				{
					PresentCalculation.AppendFormat("\tCheck yielding in the compression steel reinforcement:\n");
					PresentCalculation.AppendFormat("\t- The composite sheet fails:\n");
					if (Status)
					{
						PresentCalculation.AppendFormat("\t  \tε_cf\t= (ε_f + ε_o) x c / (h - c)\n");
						PresentCalculation.AppendFormat("\t  \t    \t= ({0} + {1}) x {2} / ({3} - {2})\n", efe.ToString("f4"), eo.ToString("f4"), c.ToString("f0"), h);
						PresentCalculation.AppendFormat("\t  \t    \t= {0}\n", xecef.ToString("f4"));
					}
					else
						PresentCalculation.AppendFormat("\t  \tε_cf\t= ε_c = {0}\n", xecef.ToString("f4"));

					PresentCalculation.AppendFormat("\t- The strain in compression steel:\n");
					PresentCalculation.AppendFormat("\t  \tε_sc\t= ε_cf x (1 - d_sc / c)\n");
					PresentCalculation.AppendFormat("\t  \t    \t= {0} x (1 - {1} / {2})\n", xecef.ToString("f4"), dsc.ToString("f0"), c.ToString("f0"));
					PresentCalculation.AppendFormat("\t  \t    \t= {0}\n", esce.ToString("f4"));

					if (esce >= fsd / Es)
					{
						PresentCalculation.AppendFormat("\tBecause, ε_sc = {0} ≥ f_sd / E_s = {1}\n", esce.ToString("f4"), (fsd / Es).ToString("f4"));
						PresentCalculation.AppendFormat("\tSo, {0} with yielding in the compression steel reinforcement.", Status ? "failure in laminate" : "crushing of concrete");
						// CheckYield is the outcome the caller expected. The line is tagged g when
						// the computed state matches it and r when it does not.
						if (CheckYield)
							PresentCalculation.AppendFormat("\x08g\n");
						else
							PresentCalculation.AppendFormat("\x08r\n");
						// PresentResult[2] is only written when the report is requested. A silent
						// call leaves the previous text in place.
						PresentResult[2] = string.Format("{0} with yielding in the compression steel reinforcement.", Status ? "Failure in laminate" : "Crushing of concrete");
					}
					else
					{
						PresentCalculation.AppendFormat("\tBecause, ε_sc = {0} < f_sd / E_s = {1}\n", esce.ToString("f4"), (fsd / Es).ToString("f4"));
						PresentCalculation.AppendFormat("\tSo, {0} without yielding in the compression steel reinforcement.", Status ? "failure in laminate" : "crushing of concrete");
						if (CheckYield)
							PresentCalculation.AppendFormat("\x08r\n");
						else
							PresentCalculation.AppendFormat("\x08g\n");
						PresentResult[2] = string.Format("{0} without yielding in the compression steel reinforcement.", Status ? "Failure in laminate" : "Crushing of concrete");
					}
				}

				// Yield is declared when esce reaches fsd/Es. For example, with fsd = 435 and Es =
				// 200000 the threshold is 0.002175, so the 0.00233 strain above counts as yielded.
				if (esce >= fsd / Es)
					return true;
				else
					return false;
			}

			/// <summary>
			/// The Mrd parameter shadows the field of the same name; the value passed in is the one
			/// compared and printed.
			/// </summary>
			private void CheckMrd(double Mrd, bool CrushConcrete = false)
			{
				if (Mrd >= Mrq)
				{
					// The third format argument picks ">" or "=", so an exact match prints as
					// equality.
					PresentCalculation.AppendFormat("\tBecause, M_rd = {0} (kNm) {2} M_rq = {1} (kNm)\n", Mrd.ToString("f2"), Mrq.ToString("f2"), Mrd > Mrq ? ">" : "=");
					PresentCalculation.AppendFormat("\tSo, the strengthened section is capable of sustaining the new required moment strength.\x08g\n");
				}
				else
				{
					PresentCalculation.AppendFormat("\tBecause, M_rd = {0} (kNm) < M_rq = {1} (kNm)\n", Mrd.ToString("f2"), Mrq.ToString("f2"));
					PresentCalculation.AppendFormat("\tSo, the strengthened section is not capable of sustaining the new required moment strength.\x08r\n");

					// This extra advice is printed only for the concrete-crushing modes, whose
					// callers pass true.
					if (CrushConcrete)
					{
						PresentCalculation.AppendFormat("\tThere is not any type of FRP can be suitable to sustaning the new required moment strength.\x08r\n");
						PresentCalculation.AppendFormat("\tPlease check parameters of section exactly (Geometry, concrete class, compression steel).\x08r\n");
					}
				}
			}

		}

		partial class CaseSinglyReinforcedBeamT : BaseCaseCalculationTR55
		{
			/// <summary>
			/// The constructor writes the report header lines and then runs the whole calculation
			/// at once. Results are therefore ready as soon as the object exists.
			/// </summary>
			public CaseSinglyReinforcedBeamT(ParameterLoad DataLoad, ParameterBeam DataBeam, bool CalMinThickFRP = false) : base(DataLoad, DataBeam, CalMinThickFRP)
			{
				NameCase = "TR55 - (T-BEAM) SINGLY REINFORCED CROSS SECTION";
				PresentCalculation.AppendLine("CALCULATION DETAILS\x08bheader1");
				PresentCalculation.AppendLine(NameCase + "\x08bheader2\n");
				// Calculation runs after the base constructor, so the inputs it reads from
				// DataLoad and DataBeam are already stored.
				Calculation(CalMinThickFRP);
			}

			protected override void Calculation(bool CalMinThickFRP)
			{
				// Steps 1, 2 and 5 always add to the report. Step4 runs only when Step3 returns
				// false.
				Step1(true);
				Step2(true);
				if (!Step3(true))
					Step4(true);
				Step5(true);
				// In search mode, the FRP thickness is stepped up from 0.5 mm in 0.05 mm
				// increments. Each trial runs Steps 6 to 12 without writing to the report, until
				// both Step11 and Step12 pass or 5 mm is reached.
				if (CalMinThickFRP)
				{
					int i = 0;
					while (true)
					{
						// The trial thickness is rebuilt from the counter rather than summed step
						// by step. For example, i = 10 gives 0.5 + 0.5 = 1.0 mm.
						double MinThickFRP = 0.5 + (i * 0.05);
						Step6(MinThickFRP, false);
						Step7(MinThickFRP, false);
						if (Step8(false))
							Step9(false);
						else
							Step10(false);
						if (Step11(false))
						{
							if (Step12(false))
							{
								// The first passing trial is recorded as the minimum thickness,
								// together with the laminate width wf.
								PresentWarning.AppendFormat("With FRP laminate width:\n\tw_f = {0} (mm)\x08b\n", wf.ToString("f0"));
								PresentWarning.AppendFormat("Minimum of FRP laminate thickness:\n\tt_fm = {0} (mm)\x08b\n", MinThickFRP.ToString("f2"));

								// The steps are then rerun with the field tf instead of the trial
								// value, so the final Mrd and the Step12 outcome describe tf.
								Step6(tf, false);
								Step7(tf, false);
								if (Step8(false))
									Step9(false);
								else
									Step10(false);
								Step11(false);

								// Step12 is evaluated again here, and again in the else branch, to
								// choose which message describes tf.
								if (Mrd >= Mrq && Step12(false))
								{
									PresentWarning.AppendFormat("With, t_f = {0} (mm) :\x08g\n", tf.ToString("f2"));
									PresentWarning.AppendFormat("M_rd = {0} (kNm) {2} M_rq = {1} (kNm)\x08g\n", Mrd.ToString("f2"), Mrq.ToString("f2"), Mrd > Mrq ? ">" : "=");
									PresentWarning.AppendFormat("The strengthened section is capable of sustaining the new required moment strength.\x08g");
								}
								else
								{
									if (Step12(false))
									{
										PresentWarning.AppendFormat("With, t_f = {0} (mm) :\x08r\n", tf.ToString("f2"));
										PresentWarning.AppendFormat("M_rd = {0} (kNm) < M_rq = {1} (kNm)\x08r\n", Mrd.ToString("f2"), Mrq.ToString("f2"));
										PresentWarning.AppendFormat("The strengthened section is not capable of sustaining the new required moment strength.\x08r");
									}
									else
									{
										PresentWarning.Append("The stress level in the reinforcing steel is not within the recommended limit.\x08r\n");
									}
								}

								// CheckWarning becomes true whenever a minimum thickness was
								// found, even if tf itself then fails.
								CheckWarning = true;
								break;
							}
							else
							{
								// When the steel-stress check fails, the search continues until
								// the trial thickness reaches 5 mm, then stops with a failure
								// warning.
								if (MinThickFRP < 5)
									i++;
								else
								{
									PresentWarning.Append("The stress level in the reinforcing steel is not within the recommended limit.\x08r\n");
									PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength.\x08r");
									CheckWarning = false;
									break;
								}
							}
						}
						else
						{
							// If Step11 fails, Step8 is evaluated once more. A false result, or
							// reaching the 5 mm cap, ends the search with a concrete-stress
							// warning.
							if (!Step8(false) || MinThickFRP >= 5)
							{
								PresentWarning.Append("The stress level in concrete is not within the recommended limit.\x08r\n");
								PresentWarning.Append("There is not value of FRP laminate thickness that is suitable to sustain the new required moment strength.\x08r");
								CheckWarning = false;
								break;
							}
							else
								i++;
						}
					}
				}
				else
				{
					// Without the search, the given tf is used once and every step from 6 to 13 is
					// written into the report.
					Step6(tf, true);
					Step7(tf, true);
					if (Step8(true))
						Step9(true);
					else
						Step10(true);
					Step11(true);
					Step12(true);
					// Step13 runs only on this path; the search branch never calls it.
					Step13(true);
				}
			}

			private void Step1(bool ContentCalculation = false)
			{
				// The design strain is the characteristic strain divided by the FRP partial
				// factor.
				efu = efk / FactorPartialFRP;
				// The partial factor on the FRP modulus is fixed at 1.1 here rather than being
				// taken from the inputs.
				double mE = 1.1;
				// Efd is set here and feeds AlphaFRP in Step2, so Step1 must run before Step2.
				Efd = Efk / mE;

				if (ContentCalculation)
				{
					PresentCalculation.AppendFormat("STEP 1: CALCULATE THE FRP SYSTEM DESIGN MATERIAL PROPERTIES:\x08b\n");
					PresentCalculation.AppendFormat("\tDesign ultimate strain (elongation):\n");
					PresentCalculation.AppendFormat("\t\tε_fd\t= ε_fk / γ_f\n");
					PresentCalculation.AppendFormat("\t\t    \t= {0} / {1}\n", efk.ToString("f4"), FactorPartialFRP.ToString());
					PresentCalculation.AppendFormat("\t\t    \t= {0} \n", efu.ToString("f4"));
					PresentCalculation.AppendFormat("\tDesign modulus of elasticity:\n");
					PresentCalculation.AppendFormat("\t\tE_fd\t= E_fk / γ_mE\n");
					PresentCalculation.AppendFormat("\t\t    \t= {0} / {1}\n", Efk.ToString("f0"), mE.ToString());
					PresentCalculation.AppendFormat("\t\t    \t= {0} (Mpa)\n", Efd.ToString("f0"));
				}
			}

			private void Step2(bool ContentCalculation = false)
			{
				// The design strengths of concrete and steel are their characteristic values
				// divided by their partial safety factors.
				fcd = fck / FactorPartialConcrete;
				fsd = fyk / FactorPartialSteel;
				// Creep is allowed for by reducing the concrete modulus. For example, Ec = 30000
				// with a creep factor of 2 gives Ece = 10000.
				Ece = Ec / (1 + FactorCreepConcrete);
				// This equals Es/Ece, written without Ece. With Es = 200000 and the values above,
				// it gives 200000·3/30000 = 20.
				AlphaSteel = Es * (1 + FactorCreepConcrete) / Ec;
				// This is the FRP counterpart of AlphaSteel, equal to Efd/Ece, so it uses the
				// design modulus set in Step1.
				AlphaFRP = Efd * (1 + FactorCreepConcrete) / Ec;

				if (ContentCalculation)
				{
					PresentCalculation.AppendFormat("\nSTEP 2: PRELIMINARY CALCULATIONS:\x08b\n");
					PresentCalculation.AppendFormat("\tConcrete material:\n");
					PresentCalculation.AppendFormat("\t+ The material safety factor of concrete:\n");
					PresentCalculation.AppendFormat("\t\tγ_c\t= {0} \n", FactorPartialConcrete.ToString("f2"));
					PresentCalculation.AppendFormat("\t+ The design compression stress in the concrete:\n");
					PresentCalculation.AppendFormat("\t\tf_cd\t= f_ck / γ_c\n");
					PresentCalculation.AppendFormat("\t\t    \t= {0} / {1}\n", fck.ToString("f0"), FactorPartialConcrete.ToString());
					PresentCalculation.AppendFormat("\t\t    \t= {0} (Mpa)\n", fcd.ToString("f0"));
					PresentCalculation.AppendFormat("\t+ The maximum usable compression strain in the concrete:\n");
					PresentCalculation.AppendFormat("\t\tε_cd\t= {0} \n", ece.ToString("f4"));
					PresentCalculation.AppendFormat("\tSteel material:\n");
					PresentCalculation.AppendFormat("\t+ The material safety factor of steel:\n");
					PresentCalculation.AppendFormat("\t\tγ_s\t= {0} \n", FactorPartialSteel.ToString("f2"));
					PresentCalculation.AppendFormat("\t+ The design compression stress in the concrete:\n");
					PresentCalculation.AppendFormat("\t\tf_sd\t= f_yk / γ_s\n");
					PresentCalculation.AppendFormat("\t\t    \t= {0} / {1}\n", fyk.ToString("f0"), FactorPartialSteel.ToString());
					PresentCalculation.AppendFormat("\t\t    \t= {0} (Mpa)\n", fsd.ToString("f0"));
					PresentCalculation.AppendFormat("\tThe effect of creep in concrete as a result of long-term loading ");
					PresentCalculation.AppendFormat("can be taken into consideration through a reduced modules of elasticity:\n");
					PresentCalculation.AppendFormat("\t\tE_ce\t= E_c / ( 1 + φ_ef )\n");
					PresentCalculation.AppendFormat("\t\t    \t= {0} / ( 1 + {1} )\n", Ec.ToString("f0"), FactorCreepConcrete.ToString());
					PresentCalculation.AppendFormat("\t\t    \t= {0} (Mpa)\n", Ece.ToString("f0"));
					PresentCalculation.AppendFormat("\t\tα_s \t= E_s / E_ce\n");
					PresentCalculation.AppendFormat("\t\t    \t= E_s x ( 1 + φ_ef ) / E_c\n");
					PresentCalculation.AppendFormat("\t\t    \t= {0} x ( 1 + {1} ) / {2}\n", Es.ToString("f0"), FactorCreepConcrete.ToString(), Ec.ToString("f0"));
					PresentCalculation.AppendFormat("\t\t    \t= {0}\n", AlphaSteel.ToString("f0"));
					PresentCalculation.AppendFormat("\t\tα_f \t= E_f / E_ce\n");
					PresentCalculation.AppendFormat("\t\t    \t= E_f x ( 1 + φ_ef ) / E_c\n");
					PresentCalculation.AppendFormat("\t\t    \t= {0} x ( 1 + {1} ) / {2}\n", Efd.ToString("f0"), FactorCreepConcrete.ToString(), Ec.ToString("f0"));
					PresentCalculation.AppendFormat("\t\t    \t= {0}\n", AlphaFRP.ToString("f0"));
				}
			}
		}
	}
}

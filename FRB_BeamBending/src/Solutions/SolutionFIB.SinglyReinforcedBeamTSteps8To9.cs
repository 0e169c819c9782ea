/*
 * Works out, for an FRP-strengthened T-beam with tension steel, which failure mode governs, then
 * the neutral axis depth for failure in the laminate. Step8 places the neutral axis from a fixed
 * strain profile, compares the concrete compression capacity with the steel-plus-FRP tension
 * force, and returns that comparison. Step9 refines the neutral axis depth by repeatedly solving a
 * force-equilibrium quadratic. It solves first over the flange width, and over flange plus web
 * when the root falls below the flange. Both methods write shared fields such as c, psi and fsd.
 * When ContentCalculation is true, they also append a worked report to PresentCalculation, and
 * Step8 fills PresentResult.
 */
using System;

namespace FRB_BeamBending.Solutions
{
	public partial class SolutionFIB
	{
		private partial class CaseSinglyReinforcedBeamT : BaseCaseCalculationFIB14
		{
			/// <summary>
			/// Returns true when the concrete compression capacity at the strain-compatible neutral
			/// axis is at least the tension force; the report labels that outcome FRP fracture and
			/// the other concrete crushing.
			/// </summary>
			private bool Step8(bool ContentCalculation = false)
			{
				// Strain compatibility with ec at the top fibre and efe + eo at depth h; e.g. ec =
				// 0.0035, h = 500, efe = 0.01, eo = 0.0005 gives c = 1.75 / 0.014 = 125.
				c = ec * h / (ec + efe + eo);
				// A fixed block factor is used for this check; Step9 overwrites psi with a
				// strain-dependent value.
				psi = 0.8;
				// TmpEqua2 is the tension side, steel force plus FRP force. Only one of TmpEqua1
				// and TmpEqua1_ is filled below; the other stays 0.
				double TmpEqua2 = Ast * fsd + Af * Efd * efe; double TmpEqua1 = 0; double TmpEqua1_ = 0;
				// With c inside the flange the block is rectangular over bf. Otherwise it is the
				// full flange plus web width b below it; e.g. c = 125, hf = 100 adds b x 25 to bf
				// x 100.
				if (c <= hf) TmpEqua1 = 0.85 * psi * bf * c * fcd; else TmpEqua1_ = 0.85 * psi * fcd * (bf * hf + b * (c - hf));
				// Report text only; the returned value does not depend on this flag, but
				// PresentResult is written only here.
				if (ContentCalculation)
				{
					PresentCalculation.AppendFormat("\nSTEP 8: DETERMINATION OF FAILURE MODEL:\bb\n");
					PresentCalculation.AppendFormat("\tLocation of neutral axis is obtained from force equilibrium and strain compatibility:\n");
					PresentCalculation.AppendFormat("\t  \tε_f\t= ε_c x (h - x) / x - ε_o\n");
					PresentCalculation.AppendFormat("\t⇒\tx  \t= (ε_c x h) / (ε_c + ε_f + ε_o)\n");
					PresentCalculation.AppendFormat("\t  \t   \t= ({0} x {1}) / ({0} + {2} + {3})\n", ec.ToString("f4"), h, efe.ToString("f4"), eo.ToString("f4"));
					PresentCalculation.AppendFormat("\t  \t   \t= {0}\n", c.ToString("f0"));
					if (c <= hf)
					{
						PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was correct:\n");
						// Prints "x = value(mm) < h_f" when strictly inside the flange and "x =
						// h_f" when exactly equal.
						PresentCalculation.AppendFormat("\t\tx {1} h_f = {0} (mm)\n", hf, c < hf ? "= " + c.ToString("f0") + "(mm) <" : "=");
						PresentCalculation.AppendFormat("\tDetermination of failure model:\n");
						PresentCalculation.AppendFormat("\t\tEqua.1\t= 0.85 x ψ x b_f x c x f_cd\n");
						PresentCalculation.AppendFormat("\t\t      \t= 0.85 x {0} x {1} x {2} x {3}\n", psi.ToString("f2"), bf, c.ToString("f0"), fcd.ToString("f0"));
						PresentCalculation.AppendFormat("\t\t      \t= {0} (N) = {1} (kN)\n", TmpEqua1.ToString("f0"), (TmpEqua1 / 1000d).ToString("f0"));
						PresentCalculation.AppendFormat("\t\tEqua.2\t= A_s1 x f_yd + A_f x E_f x ε_f\n");
						PresentCalculation.AppendFormat("\t\t      \t= {0} x {1} + {2} x {3} x {4}\n", Ast.ToString("f0"), fsd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), efe.ToString("f4"));
						PresentCalculation.AppendFormat("\t\t      \t= {0} (N)= {1} (kN)\n", TmpEqua2.ToString("f0"), (TmpEqua2 / 1000d).ToString("f0"));
						// Equality counts as the FRP-fracture case, matching the >= used in the
						// return value.
						if (TmpEqua1 >= TmpEqua2)
						{
							PresentCalculation.AppendFormat("\tBecause, Equa.1 = {0}Equa.2 = {1}\n", TmpEqua1 > TmpEqua2 ? (TmpEqua1 / 1000d).ToString("f0") + " > " : "= ", (TmpEqua2 / 1000d).ToString("f0"));
							PresentCalculation.AppendFormat("\tSo, steel yielding followed by FRP fracture\bg\n");
							// PresentResult[1] mirrors the boolean this method returns.
							PresentResult[0] = string.Format("Steel yielding followed by FRP fracture.");PresentResult[1] = "true";
						}
						else
						{
							PresentCalculation.AppendFormat("\tBecause, Equa.1 = {0} < Equa.2 = {1}\n", (TmpEqua1 / 1000d).ToString("f0"), (TmpEqua2 / 1000d).ToString("f0"));
							PresentCalculation.AppendFormat("\tSo, steel yielding followed by concrete crushing\bg\n");
							PresentResult[0] = string.Format("Steel yielding followed by concrete crushing.");PresentResult[1] = "false";
						}
					}
					else
					{
						// The compression depth passes below the flange, so the web term is
						// included.
						PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was correct:\n");
						PresentCalculation.AppendFormat("\t\tx = {1} (mm) > h_f = {0} (mm)\n", hf, c.ToString("f0"));
						PresentCalculation.AppendFormat("\tDetermination of failure model:\n");
						PresentCalculation.AppendFormat("\t\tEqua.1\t= 0.85 x ψ x f_cd x [b_f x h_f + b_w x (x - h_f)]\n");
						// Placeholder {5} (psi) is listed last in the arguments but printed first,
						// matching the formula order.
						PresentCalculation.AppendFormat("\t\t      \t= 0.85 x {5} x {0} x [{1} x {2} + {3} x ({4} - {2})]\n", fcd.ToString("f2"), bf, hf, b, c.ToString("f0"), psi.ToString("f2"));
						PresentCalculation.AppendFormat("\t\t      \t= {0} (N) = {1} (kN)\n", TmpEqua1_.ToString("f0"), (TmpEqua1_ / 1000d).ToString("f0"));
						PresentCalculation.AppendFormat("\t\tEqua.2\t= A_s1 x f_yd + A_f x E_f x ε_f\n");
						PresentCalculation.AppendFormat("\t\t      \t= {0} x {1} + {2} x {3} x {4}\n", Ast.ToString("f0"), fsd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), efe.ToString("f4"));
						PresentCalculation.AppendFormat("\t\t      \t= {0} (N)= {1} (kN)\n", TmpEqua2.ToString("f0"), (TmpEqua2 / 1000d).ToString("f0"));
						if (TmpEqua1_ >= TmpEqua2)
						{
							PresentCalculation.AppendFormat("\tBecause, Equa.1 = {0}Equa.2 = {1}\n", TmpEqua1_ > TmpEqua2 ? (TmpEqua1_ / 1000d).ToString("f0") + " > " : "= ", (TmpEqua2 / 1000d).ToString("f0"));
							PresentCalculation.AppendFormat("\tSo, steel yielding followed by FRP fracture\bg\n");
							PresentResult[0] = string.Format("Steel yielding followed by FRP fracture.");PresentResult[1] = "true";
						}
						else
						{
							PresentCalculation.AppendFormat("\tBecause, Equa.1 = {0} < Equa.2 = {1}\n", (TmpEqua1_ / 1000d).ToString("f0"), (TmpEqua2 / 1000d).ToString("f0"));
							PresentCalculation.AppendFormat("\tSo, steel yielding followed by concrete crushing\bg\n");
							PresentResult[0] = string.Format("Steel yielding followed by concrete crushing.");PresentResult[1] = "false";
						}
					}
				}
				// Repeats the flange test from the force calculation so the comparison uses the
				// force that was actually filled, not the one left at 0.
				if (c <= hf)
				{
					if (TmpEqua1 >= TmpEqua2) return true; else return false;
				}
				else
				{
					if (TmpEqua1_ >= TmpEqua2) return true; else return false;
				}
			}
			/// <summary>
			/// Iterates the neutral axis depth c until the guess and the equilibrium root differ by
			/// under 1 mm, leaving c, psi, dg, ece, est and fsd in the shared fields.
			/// </summary>
			private void Step9(bool ContentCalculation = false)
			{
				// The start guess is 20% of dst. The temporaries are declared outside the loop so
				// the last iteration's coefficients survive for the summary printed after it.
				c = 0.20 * dst; double Tmpc = 0; double TmpEqua1 = 0; double TmpEqua1_1 = 0; double TmpEqua1_2 = 0; double TmpEqua2 = 0; double TmpEqua2_2 = 0; double TmpEqua2_3 = 0;
				// The only exit is the convergence break; i counts iterations for the report table
				// and the damping rule.
				int i = 1;while (true)
				{
					Tmpc = c;
					// Linear strain profile pinned at efe + eo at depth h; e.g. efe + eo = 0.0105,
					// c = 90, h = 500 gives 0.0105 x 90 / 410 ≈ 0.0023.
					ece = (efe + eo) * (Tmpc / (h - Tmpc));
					// Same profile read at the steel depth; c still equals Tmpc here.
					est = (efe + eo) * (dst - c) / (h - c);
					// Elastic steel stress, capped at fyk once Es x est reaches it.
					if (Es * est <= fyk) fsd = Es * est; else fsd = fyk;
					// Stress block factors from the concrete strain. For ece = 0.001, psi = 1 x
					// (0.5 - 0.0833) ≈ 0.417 and dg = 7 / 20 = 0.35. For ece = 0.0035, psi = 1 - 2
					// / 10.5 ≈ 0.810 and dg = 24.75 / 59.5 ≈ 0.416. The two branches meet at
					// 0.002, where both give psi = 2/3.
					if (ece <= 0.002) { psi = 1000.0 * ece * (0.5 - 1000.0 / 12.0 * ece); dg = (8.0 - 1000.0 * ece) / (4.0 * (6.0-1000*ece)); } else {psi = 1.0 - 2.0 / (3000.0 * ece); dg = (1000.0 * ece * (3000.0 * ece - 4.0) + 2.0) / (2000.0 * ece * (3000.0 * ece - 2.0)); }
					// Compression force psi x bf x c x Ece / γc x (efe + eo) x c / (h - c) set
					// equal to tension T = TmpEqua2. Multiplying by (h - c) gives A c² + T c - T h
					// = 0, with A = TmpEqua1.
					TmpEqua1 = 0.85 * psi * bf * Ece / FactorPartialConcrete * (efe + eo);TmpEqua2 = Ast * fsd + Af * Efd * efe;
					// Constant term of that quadratic, -T x h.
					TmpEqua2_2 = -(Ast * fsd + Af * Efd * efe) * h;
					// Takes the + root; with A positive and C negative this is the positive one.
					double TmpCx1 = (-TmpEqua2 + Math.Sqrt(Math.Pow(TmpEqua2, 2) - 4 * TmpEqua1 * TmpEqua2_2)) / (2 * TmpEqua1);
					double TmpCx2;
					// When the flange root lies within hf it is accepted. Otherwise the equation
					// is re-solved with the T-shaped compression zone.
					if (TmpCx1 <= hf) { TmpCx2 = TmpCx1; } else
					{
						// With web width b below the flange, the quadratic term uses b. The flange
						// overhang (bf - b) x hf adds to the linear coefficient together with the
						// tension force.
						TmpEqua1_2 = 0.85 * psi * b * Ece / FactorPartialConcrete * (efe + eo);TmpEqua1_1 = 0.85 * psi * (bf * hf - b * hf) * Ece / FactorPartialConcrete * (efe + eo) + Ast * fsd + Af * Efd * efe;
						TmpEqua2_3 = -(Ast * fsd + Af * Efd * efe) * h;
						TmpCx2 = (-TmpEqua1_1 + Math.Sqrt(Math.Pow(TmpEqua1_1, 2) - 4 * TmpEqua1_2 * TmpEqua2_3)) / (2 * TmpEqua1_2);
					}
					// Report only; all values used for convergence are already computed above.
					if (ContentCalculation)
					{
						// The first iteration prints the full derivation and table header; later
						// ones add just a table row.
						if (i == 1)
						{
							PresentCalculation.AppendFormat("\nSTEP 9: FAILURE IN LAMINATE WITH YIELDING IN THE COMPRESSION STEEL REINFORCEMENT\bb\n");
							PresentCalculation.AppendFormat("\tAssume\tc\t= 0.20 x d_st\n");
							PresentCalculation.AppendFormat("\t      \t \t= 0.20 x {0}\n", dst.ToString("f0"));
							PresentCalculation.AppendFormat("\t      \t \t= {0} (mm)\n", Tmpc.ToString("f0"));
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
							if (Es * est <= fyk) PresentCalculation.AppendFormat("\t\t   \t= {0} (Mpa) ≤ f_yk = {1} (Mpa)\n", (Es * est).ToString("f0"), fyk.ToString("f0")); else PresentCalculation.AppendFormat("\t\t  \t= {0} (Mpa) > f_yk = {1} (Mpa)\n", (Es * est).ToString("f0"), fyk.ToString("f0"));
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
							PresentCalculation.AppendFormat("\t  \t0.85 x ψ x b_f x c x f_cd = A_s1 x f_yd + A_f x E_f x ε_f\n");
							PresentCalculation.AppendFormat("\t⇒\t0.85 x ψ x b_f x c x (E_c x ε_c)/γ_c = A_s1 x f_yd + A_f x E_f x ε_f\n");
							PresentCalculation.AppendFormat("\t⇒\t0.85 x ψ x b_f x c x E_c / γ_c x (ε_f + ε_o) x [c / (h - c)] = A_s1 x f_yd + A_f x E_f x ε_f\n");
							PresentCalculation.AppendFormat("\t⇒\t0.85 x ψ x b_f x E_c / γ_c x (ε_f + ε_o) x c^2 + (A_s1 x f_yd + A_f x E_f x ε_f) x c - (A_s1 x f_yd + A_f x E_f x ε_f) x h = 0\n");
							PresentCalculation.AppendFormat("\tWith: \tA\t= 0.85 x ψ x b_f x E_c / γ_c x (ε_f + ε_o)\n");
							PresentCalculation.AppendFormat("\t      \t \t= 0.85 x {0} x {1} x {2} / {3} x ({4} + {5})\n", psi.ToString("f2"), bf, Ece.ToString("f0"), FactorPartialConcrete, efe.ToString("f4"), eo.ToString("f4"));
							PresentCalculation.AppendFormat("\t      \t \t= {0}\n", TmpEqua1.ToString("f0"));
							PresentCalculation.AppendFormat("\t      \tB\t= A_s1 x f_yd + A_f x E_f x ε_f\n");
							PresentCalculation.AppendFormat("\t      \t \t= {0} x {1} + {2} x {3} x {4}\n", Ast.ToString("f0"), fsd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), efe.ToString("f4"));
							PresentCalculation.AppendFormat("\t      \t \t= {0}\n", TmpEqua2.ToString("f0"));
							PresentCalculation.AppendFormat("\t      \tC\t= -(A_s1 x f_yd + A_f x E_f x ε_f) x h\n");
							PresentCalculation.AppendFormat("\t      \t \t= -({0} x {1} + {2} x {3} x {4}) x {5}\n", Ast.ToString("f0"), fsd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), efe.ToString("f4"), h);
							PresentCalculation.AppendFormat("\t      \t \t= {0}\n", TmpEqua2_2.ToString("f0"));
							PresentCalculation.AppendFormat("\t⇒    \tc\t= [-B + sqrt(B^2 - 4 x A x C)] / (2 x A)\n");
							PresentCalculation.AppendFormat("\t      \t \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n", TmpEqua1.ToString("f0"), TmpEqua2.ToString("f0"), TmpEqua2_2.ToString("f0"));
							PresentCalculation.AppendFormat("\t      \t \t= {0} (mm)\n", TmpCx1.ToString("f0"));
							if (TmpCx1 <= hf)
							{
								PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was correct:\n");
								PresentCalculation.AppendFormat("\t\tc {1} h_f = {0} (mm)\n", hf, TmpCx1 < hf ? "= " + TmpCx1.ToString("f2") + "(mm) <" : "=");
							}
							else
							{
								PresentCalculation.AppendFormat("\tChecking assumption that the neutral axis was in the flange was not correct:\n");
								PresentCalculation.AppendFormat("\t\tc = {1} (mm) > h_f = {0} (mm)\n", hf, TmpCx2.ToString("f2"));
								PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
								PresentCalculation.AppendFormat("\t  \t0.85 x ψ x f_cd x [b_f x h_f + b_w x (x - h_f)] = A_s1 x f_s + A_f x f_f\n");
								PresentCalculation.AppendFormat("\t⇒\t0.85 x ψ x (b_f x h_f - b_w x h_f + b_w x x) x (E_ce x ε_c) / γ_c = A_s1 x f_sd + A_f x f_f\n");
								PresentCalculation.AppendFormat("\t⇒\t0.85 x ψ x (b_f x h_f - b_w x h_f + b_w x x) x E_ce / γ_c x (ε_f + ε_o) x [x / (h - x)] = A_s1 x f_sd + A_f x f_f\n");
								PresentCalculation.AppendFormat("\t⇒\t0.85 x ψ x b_w x E_ce / γ_c x (ε_f + ε_o) x x^2 + [0.85 x ψ x (b_f x h_f - b_w x h_f) x E_ce / γ_c x (ε_f + ε_o)\n");
								PresentCalculation.AppendFormat("\t  \t+ (A_s1 x f_sd + A_f x f_f)] x x - (A_s1 x f_sd + A_f x f_f) x h = 0\n");
								PresentCalculation.AppendFormat("\tWith: \tA\t= 0.85 x ψ x b_w x E_ce / γ_c x (ε_f + ε_o)\n");
								PresentCalculation.AppendFormat("\t      \t \t= 0.85 x {0} x {1} x {2} / {3} x ({4} + {5})\n", psi.ToString("f2"), b, Ece.ToString("f0"), FactorPartialConcrete, efe.ToString("f4"), eo.ToString("f4"));
								PresentCalculation.AppendFormat("\t      \t \t= {0}\n", TmpEqua1_2.ToString("f0"));
								PresentCalculation.AppendFormat("\t      \tB\t= 0.85 x ψ x (b_f x h_f - b_w x h_f) x E_ce / γ_c x (ε_f + ε_o) + (A_s1 x f_sd + A_f x E_f x ε_f)\n");
								// Placeholder {10} (efe) appears twice, once inside the strain sum
								// and once in the FRP force.
								PresentCalculation.AppendFormat("\t      \t \t= 0.85 x {0} x ({1} x {2} - {3} x {2}) x {4} / {5} x ({10} + {11}) + {6} x {7} + {8} x {9} x {10}\n", psi.ToString("f2"), bf, hf, b, Ece.ToString("f0"), FactorPartialConcrete.ToString("f2"), Ast.ToString("f0"), fsd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), efe.ToString("f4"), eo.ToString("f4"));
								PresentCalculation.AppendFormat("\t      \t \t= {0}\n", TmpEqua1_1.ToString("f0"));
								PresentCalculation.AppendFormat("\t      \tC\t= -(A_s1 x f_yd + A_f x E_f x ε_f) x h\n");
								PresentCalculation.AppendFormat("\t      \t \t= -({0} x {1} + {2} x {3} x {4}) x {5}\n", Ast.ToString("f0"), fsd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), efe.ToString("f4"), h);
								PresentCalculation.AppendFormat("\t      \t \t= {0}\n", TmpEqua2_3.ToString("f0"));
								PresentCalculation.AppendFormat("\t⇒    \tc\t= [-B + sqrt(B^2 - 4 x A x C)] / (2 x A)\n");
								PresentCalculation.AppendFormat("\t      \t \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n", TmpEqua1_2.ToString("f0"), TmpEqua1_1.ToString("f0"), TmpEqua2_3.ToString("f0"));
								PresentCalculation.AppendFormat("\t      \t \t= {0} (mm)\n", TmpCx2.ToString("f0"));
							}
							// Table columns: iteration number, guess c_1, psi, dg, steel strain,
							// steel stress, concrete strain, FRP strain, the three quadratic
							// coefficients and the new root c_2.
							PresentCalculation.AppendFormat("\tSteps were repeated several times with different values of c until equilibrium was achieved.\n");
							PresentCalculation.AppendFormat("\t{0,12}{1,12}{2,12}{3,12}{4,12}{5,16}{6,15}{7,14}{8,15}{9,13}{10,15}{11,19}\n",
								"No.", "c_1", "ψ", "δ_G", "ε_s", "f_s", "ε_ce", "ε_fe",
								"C_1", "C_2", "C_3", "c_2"
							);
						}
						// The row shows the flange coefficients and root when that root stayed
						// within hf, otherwise the T-section coefficients and root.
						if (TmpCx1 <= hf) PresentCalculation.AppendFormat("\t{0,12:00}{1,12:0}{2,12:0.00}{3,12:0.00}{4,12:0.0000}{5,12:0.00}{6,12:0.0000}{7,12:0.0000}{8,12:0}{9,12:0}{10,12:0}{11,12:0}\n",
							i, Tmpc, psi, dg, est, fsd, ece, efe,
							TmpEqua1, TmpEqua2, TmpEqua2_2, TmpCx1
						); else PresentCalculation.AppendFormat("\t{0,12:00}{1,12:0}{2,12:0.00}{3,12:0.00}{4,12:0.0000}{5,12:0.00}{6,12:0.0000}{7,12:0.0000}{8,12:0}{9,12:0}{10,12:0}{11,12:0}\n",
							i, Tmpc, psi, dg, est, fsd, ece, efe,
							TmpEqua1_2, TmpEqua1_1, TmpEqua2_3, TmpCx2
						);
					}
					// Converged when the new root is within 1 mm of the guess that produced it;
					// the root becomes c.
					if (Math.Abs(TmpCx2 - Tmpc) < 1) { c = TmpCx2; break; }
					// The first update jumps straight to the root; later ones average guess and
					// root. For example, guess 90 giving 110 moves to 110; then a root of 104
					// gives (110 + 104) / 2 = 107; then 106.5 is within 1 mm and ends the loop.
					if (i < 2) c = TmpCx2; else c = (Tmpc + TmpCx2) / 2.0;
					i++;
				}
				// The summary reuses coefficients left by the last loop iteration and prints the
				// converged c rather than a freshly computed root.
				if (ContentCalculation)
				{
					PresentCalculation.AppendFormat("\tThe neutral axis depth:\n");
					// The branch follows the final c. The T-section values printed in the else
					// case come from the last iteration that took the web path.
					if (c <= hf)
					{
						PresentCalculation.AppendFormat("\t  \t0.85 x ψ x b_f x c x f_cd = A_s1 x f_yd + A_f x E_f x ε_f\n");
						PresentCalculation.AppendFormat("\tWith: \tA\t= 0.85 x ψ x b_f x E_c / γ_c x (ε_f + ε_o)\n");
						PresentCalculation.AppendFormat("\t      \t \t= 0.85 x {0} x {1} x {2} / {3} x ({4} + {5})\n", psi.ToString("f2"), bf, Ece.ToString("f0"), FactorPartialConcrete, efe.ToString("f4"), eo.ToString("f4"));
						PresentCalculation.AppendFormat("\t      \t \t= {0}\n", TmpEqua1.ToString("f0"));
						PresentCalculation.AppendFormat("\t      \tB\t= A_s1 x f_yd + A_f x E_f x ε_f\n");
						PresentCalculation.AppendFormat("\t      \t \t= {0} x {1} + {2} x {3} x {4}\n", Ast.ToString("f0"), fsd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), efe.ToString("f4"));
						PresentCalculation.AppendFormat("\t      \t \t= {0}\n", TmpEqua2.ToString("f0"));
						PresentCalculation.AppendFormat("\t      \tC\t= -(A_s1 x f_yd + A_f x E_f x ε_f) x h\n");
						PresentCalculation.AppendFormat("\t      \t \t= -({0} x {1} + {2} x {3} x {4}) x {5}\n", Ast.ToString("f0"), fsd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), efe.ToString("f4"), h);
						PresentCalculation.AppendFormat("\t      \t \t= {0}\n", TmpEqua2_2.ToString("f0"));
						PresentCalculation.AppendFormat("\t⇒    \tc\t= [-B + sqrt(B^2 - 4 x A x C)] / (2 x A)\n");
						PresentCalculation.AppendFormat("\t      \t \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n", TmpEqua1.ToString("f0"), TmpEqua2.ToString("f0"), TmpEqua2_2.ToString("f0"));
						PresentCalculation.AppendFormat("\t      \t \t= {0} (mm)\n", c.ToString("f0"));
					}
					else
					{
						PresentCalculation.AppendFormat("\t  \t0.85 x ψ x f_cd x [b_f x h_f + b_w x (x - h_f)] = A_s1 x f_s + A_f x f_f\n");
						PresentCalculation.AppendFormat("\t  \t+ (A_s1 x f_sd + A_f x f_f)] x x - (A_s1 x f_sd + A_f x f_f) x h = 0\n");
						PresentCalculation.AppendFormat("\tWith: \tA\t= 0.85 x ψ x b_w x E_ce / γ_c x (ε_f + ε_o)\n");
						PresentCalculation.AppendFormat("\t      \t \t= 0.85 x {0} x {1} x {2} / {3} x ({4} + {5})\n", psi.ToString("f2"), b, Ece.ToString("f0"), FactorPartialConcrete, efe.ToString("f4"), eo.ToString("f4"));
						PresentCalculation.AppendFormat("\t      \t \t= {0}\n", TmpEqua1_2.ToString("f0"));
						PresentCalculation.AppendFormat("\t      \tB\t= 0.85 x ψ x (b_f x h_f - b_w x h_f) x E_ce / γ_c x (ε_f + ε_o) + (A_s1 x f_sd + A_f x E_f x ε_f)\n");
						PresentCalculation.AppendFormat("\t      \t \t= 0.85 x {0} x ({1} x {2} - {3} x {2}) x {4} / {5} x ({10} + {11}) + {6} x {7} + {8} x {9} x {10}\n", psi.ToString("f2"), bf, hf, b, Ece.ToString("f0"), FactorPartialConcrete.ToString("f2"), Ast.ToString("f0"), fsd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), efe.ToString("f4"), eo.ToString("f4"));
						PresentCalculation.AppendFormat("\t      \t \t= {0}\n", TmpEqua1_1.ToString("f0"));
						PresentCalculation.AppendFormat("\t      \tC\t= -(A_s1 x f_yd + A_f x E_f x ε_f) x h\n");
						PresentCalculation.AppendFormat("\t      \t \t= -({0} x {1} + {2} x {3} x {4}) x {5}\n", Ast.ToString("f0"), fsd.ToString("f0"), Af.ToString("f0"), Efd.ToString("f0"), efe.ToString("f4"), h);
						PresentCalculation.AppendFormat("\t      \t \t= {0}\n", TmpEqua2_3.ToString("f0"));
						PresentCalculation.AppendFormat("\t⇒    \tc\t= [-B + sqrt(B^2 - 4 x A x C)] / (2 x A)\n");
						PresentCalculation.AppendFormat("\t      \t \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n", TmpEqua1_2.ToString("f0"), TmpEqua1_1.ToString("f0"), TmpEqua2_3.ToString("f0"));
						PresentCalculation.AppendFormat("\t      \t \t= {0} (mm)\n", c.ToString("f0"));
					}
				}
			}
		}
	}
}

using System;

namespace FRB_BeamBending.Solutions {
	public partial class SolutionACI440 {
		private partial class CaseDoublyReinforced : BaseCaseCalculationACI440 {
			#region   Step 3
			private bool Step3 ( bool ContentCalculation = false ) {
				// Calculate distance from top fiber to the neutral axis
				double Temp3 = ( ( b * h ) * ( h / 2.0 ) + ( AlphaSteel - 1 ) * ( Ast * dst ) + ( AlphaSteel - 1 ) * ( Asc * dsc ) ) / ( ( b * h ) + ( AlphaSteel - 1 ) * Ast + ( AlphaSteel - 1 ) * Asc );

				// Moment of inertia
				double Temp4 = ( ( b * Math.Pow( h, 3 ) ) / 12.0 ) + ( ( b * h ) * Math.Pow( Temp3 - h / 2.0, 2 ) ) + ( AlphaSteel - 1 ) * ( Ast * Math.Pow( dst - Temp3, 2 ) ) + ( AlphaSteel - 1 ) * ( Asc * Math.Pow( dsc - Temp3, 2 ) );

				// Stress in the extreme fiber
				double Temp5 = ( Mo * Math.Pow( 10, 6 ) / Temp4 ) * ( h - Temp3 );

				// Formatting only. The values printed here are rounded, while the decision below
				// uses the full-precision Temp3, Temp4 and Temp5.
				if ( ContentCalculation ) {
					PresentCalculation.AppendFormat( "\nSTEP 3: CHECKING ON BEAM CRACKING DUE TO ORIGINAL LOADING:\bb\n" );
					PresentCalculation.AppendFormat( "\tThe distance to the centre of gravity from the beams upper side, y_o, can be calculated according to:\n" );
					PresentCalculation.AppendFormat( "\t\ty_0\t= [b x h x h/2 + (α_s - 1) x A_st x d_st + (α_s - 1) x A_sc x d_sc] / [b x h + (α_s - 1) x A_st + (α_s - 1) x A_sc]\n" );
					PresentCalculation.AppendFormat( "\t\t   \t= [{0} x {1} x {1}/2 + ({2} - 1) x {3} x {4} + ({2} - 1) x {5} x {6}] / [{0} x {1} + ({2} - 1) x {3} + ({2} - 1) x {5}]\n", b, h, AlphaSteel.ToString( "f0" ), Ast.ToString( "f0" ), dst.ToString( "f0" ), Asc.ToString( "f0" ), dsc.ToString( "f0" ) );
					PresentCalculation.AppendFormat( "\t\t   \t= {0} (mm) = {1} (cm)\n", Temp3.ToString( "f2" ), ( Temp3 / 10.0 ).ToString( "f2" ) );

					PresentCalculation.AppendFormat( "\tMoment of interia in stage I, I_1, can then be calculated:\n" );
					PresentCalculation.AppendFormat( "\t\tI_1\t= I_c + (α_s - 1) x I_s \n" );
					PresentCalculation.AppendFormat( "\t\t   \t= (b x h^3) / 12 + b x h x (y_0 - h/2)^2 + (α_s - 1) x A_st x (d_st - y_0)^2 + (α_s - 1) x A_sc x (d_sc - y_0)^2\n" );
					PresentCalculation.AppendFormat( "\t\t   \t= ({0} x {1}^3) / 12 + {0} x {1} x ({2} - {1}/2)^2 + ({3} - 1) x {4} x ({5} - {2})^2 + ({3} - 1) x {6} x ({7} - {2})^2\n", b, h, Temp3.ToString( "f0" ), AlphaSteel.ToString( "f0" ), Ast.ToString( "f0" ), dst.ToString( "f0" ), Asc.ToString( "f0" ), dsc.ToString( "f0" ) );
					// "E2" prints the inertia in scientific notation, and dividing by 10^4 gives
					// the cm^4 figure the label names.
					PresentCalculation.AppendFormat( "\t\t   \t= {0} (mm^4) = {1} (cm^4)\n", Temp4.ToString( "E2" ), ( Temp4 / Math.Pow( 10, 4 ) ).ToString( "f0" ) );

					PresentCalculation.AppendFormat( "\tThe maximum stress in the beam’s underside can respectively be calculated: " );
					PresentCalculation.AppendFormat( "M_o (original service load)\n" );
					PresentCalculation.AppendFormat( "\t\tσ_cu\t= M_o / I_1 x (h - y_o)\n" );
					PresentCalculation.AppendFormat( "\t\t    \t= {0} * 10^6 / {1} x ({2} - {3})\n", Mo.ToString( "f2" ), Temp4.ToString( "f0" ), h.ToString( "f0" ), Temp3.ToString( "f0" ) );
					PresentCalculation.AppendFormat( "\t\t    \t= {0} (N/mm^2)\n", Temp5.ToString( "f2" ) );

					// The symbol is picked by a three-way comparison of Temp5 with fctm: <, = or
					// >.
					PresentCalculation.AppendFormat( "\tBecause σ_cu = {0} (Mpa) {2} f_ctm = {1} (Mpa), ", Temp5.ToString( "f2" ), fctm.ToString( "f2" ), Temp5 < fctm ? "<" : ( Temp5 == fctm ? "=" : ">" ) );
					PresentCalculation.AppendFormat( "so {0}\bg", Temp5 <= fctm ? "the concrete cannot assumed being cracked" : "the concrete can assumed being cracked" );
					PresentCalculation.AppendFormat( "\n" );
				}

				// Check on being cracked
				if ( Temp5 < fctm ) {
					I = Temp4;
					xo = Temp3;
					return true;
				}
				return false;
			}
			#endregion
			#region   Step 4
			/// <summary>
			/// Solves the static-moment balance of the cracked section, 0.5·b·x² + B·x + C = 0, for
			/// the neutral axis depth. It always overwrites xo and I, whatever Step3 stored.
			/// Compression steel again uses AlphaSteel - 1, while tension steel uses the full
			/// AlphaSteel because concrete below the axis is ignored.
			/// </summary>
			private void Step4 ( bool ContentCalculation = false ) {
				double TempA = 0.5 * b;
				double TempB = AlphaSteel * Ast + ( AlphaSteel - 1 ) * Asc;
				double TempC = -( AlphaSteel * Ast * dst + ( AlphaSteel - 1 ) * Asc * dsc );
				// Only the plus root is taken. With positive b, areas and depths and AlphaSteel
				// above one, C is negative, so the discriminant exceeds B² and this root is the
				// positive one. Example: A=150, B=10000, C=-4000000 gives 1e8 + 2.4e9 = 2.5e9,
				// square root 50000, x = 40000/300 ≈ 133.3.
				double Temp7 = ( -TempB + Math.Sqrt( Math.Pow( TempB, 2 ) - 4 * TempA * TempC ) ) / ( 2 * TempA );
				// Inertia about the neutral axis. The concrete block above it contributes b·x³/3,
				// its own inertia plus the parallel-axis term. Each steel area adds its weighted
				// area times the squared distance to x.
				double Temp8 = ( b * Math.Pow( Temp7, 3 ) ) / 3.0 + ( AlphaSteel - 1 ) * Asc * Math.Pow( Temp7 - dsc, 2 ) + AlphaSteel * Ast * Math.Pow( dst - Temp7, 2 );

				xo = Temp7;
				I = Temp8;

				if ( ContentCalculation ) {
					PresentCalculation.AppendFormat( "\nSTEP 4: CALCULATE THE DISTANCE TO THE NEUTRAL AXIS AND MOMENT OF INERTIA IN PHASE II:\bb\n" );
					PresentCalculation.AppendFormat( "\tIn this case, the axis of the centre of gravity is determined from an equation for the static moment around the neutral plane.\n" );
					PresentCalculation.AppendFormat( "\t  \t1/2 x b x x_o^2 + (α_s - 1) x A_sc x (x_o - d_sc) = α_s x A_st x (d_st - x_o)\n" );
					PresentCalculation.AppendFormat( "\t⇒\t1/2 x b x x_o^2 + (α_s - 1) x A_sc x x_o - (α_s - 1) x A_sc x d_sc = α_s x A_st x d_st - α_s x A_st x x_o\n" );
					PresentCalculation.AppendFormat( "\t⇒\t1/2 x b x x_o^2 + [(α_s - 1) x A_sc + α_s x A_st] x x_o - [(α_s - 1) x A_sc x d_sc + α_s x A_st x d_st] = 0\n" );
					PresentCalculation.AppendFormat( "\t  \tWith:\tA\t= 1/2 x b\n" );
					PresentCalculation.AppendFormat( "\t  \t     \t \t= 1/2 x {0}\n", b );
					PresentCalculation.AppendFormat( "\t  \t     \t \t= {0}\n", TempA.ToString( "f0" ) );
					PresentCalculation.AppendFormat( "\t  \t     \tB\t= (α_s - 1) x A_sc + α_s x A_st\n" );
					PresentCalculation.AppendFormat( "\t  \t     \t \t= ({0} - 1) x {1} + {0} x {2}\n", AlphaSteel.ToString( "f0" ), Asc.ToString( "f0" ), Ast.ToString( "f0" ) );
					PresentCalculation.AppendFormat( "\t  \t     \t \t= {0}\n", TempB.ToString( "f0" ) );
					PresentCalculation.AppendFormat( "\t  \t     \tC\t= -[(α_s - 1) x A_sc x d_sc + α_s x A_st x d_st]\n" );
					PresentCalculation.AppendFormat( "\t  \t     \t \t= -[({0} - 1) x {1} x {2} + {0} x {3} x {4}]\n", AlphaSteel.ToString( "f0" ), Asc.ToString( "f0" ), dsc.ToString( "f0" ), Ast.ToString( "f0" ), dst.ToString( "f0" ) );
					PresentCalculation.AppendFormat( "\t  \t     \t \t= {0}\n", TempC.ToString( "f0" ) );
					PresentCalculation.AppendFormat( "\t\t⇒     \tx_o\t= [-B + sqrt(B^2 - 4 x A x C)] / (2 x A)\n" );
					PresentCalculation.AppendFormat( "\t\t       \t   \t= [-{1} + sqrt({1}^2 - 4 x {0} x {2})] / (2 x {0})\n", TempA.ToString( "f0" ), TempB.ToString( "f0" ), TempC.ToString( "f0" ) );
					PresentCalculation.AppendFormat( "\t\t       \t   \t= {0} (mm)\n", Temp7.ToString( "f0" ) );

					PresentCalculation.AppendFormat( "\tThe moment of inertia in phase II can be calculated according to:\n" );
					PresentCalculation.AppendFormat( "\t\tI_2\t= I_c + (α_s - 1) x I_sc + α_s x I_st\n" );
					PresentCalculation.AppendFormat( "\t\t   \t= (b x x_o^3) / 3 + (α_s - 1) x A_sc x (x_o - d_sc)^2 + α_s x A_st x (d_st - x_o)^2\n" );
					PresentCalculation.AppendFormat( "\t\t   \t= ({0} x {1}^3) / 3 + ({2} - 1) x {3} x ({1} - {4})^2 + {2} x {5} x ({6} - {1})^2\n", b, Temp7.ToString( "f0" ), AlphaSteel.ToString( "f0" ), Asc.ToString( "f0" ), dsc.ToString( "f0" ), Ast.ToString( "f0" ), dst.ToString( "f0" ) );
					PresentCalculation.AppendFormat( "\t\t   \t= {0} (mm^4) = {1} (cm^4)\n", Temp8.ToString( "E2" ), ( Temp8 / Math.Pow( 10, 4 ) ).ToString( "f0" ) );
				}
			}
			#endregion
			#region   Step 5
			private void Step5 ( bool ContentCalculation = false ) {
				// Strain at initial
				eo = ( Mdl * Math.Pow( 10, 6 ) * xo / ( Ece * I ) ) * ( ( h - xo ) / xo );

				if ( ContentCalculation ) {
					PresentCalculation.AppendFormat( "\nSTEP 5: INITIAL STRAINS AT EXTREME FIBRES:\bb\n" );
					PresentCalculation.AppendFormat( "\tThe existing state of strain is calculated assuming the only loads acting on the beam at the time of the FRP installation are M_DL\n" );
					PresentCalculation.AppendFormat( "\t\tε_o\t= ε_co x (h - x) / x\n" );
					PresentCalculation.AppendFormat( "\t\t   \t= (M_DL x x) / (E_ce x I) x [(h - x) / x]\n" );
					PresentCalculation.AppendFormat( "\t\t   \t= ({0} x 10^6 x {1}) / ({2} x {3}) x [({4} - {1}) / {1}]\n", Mdl.ToString( "f2" ), xo.ToString( "f0" ), Ece.ToString( "f0" ), I.ToString( "E2" ), h.ToString() );
					PresentCalculation.AppendFormat( "\t\t   \t= {0}\n", eo.ToString( "f4" ) );
				}
			}
			#endregion
			#region   Step 6
			/// <summary>
			/// Sets Af = wf·tf, which Step8 uses for the FRP ratio. tf is a parameter rather than a
			/// field, so Step6 and Step7 must receive the same value for Af and efe to describe one
			/// laminate. Example: wf=100 and tf=1.2 give Af=120.
			/// </summary>
			private void Step6 ( double tf, bool ContentCalculation = false ) {
				Af = wf * tf;
				if ( ContentCalculation ) {
					PresentCalculation.AppendFormat( "\nSTEP 6: PROPERTIES OF THE EXTERNALLY BONDED FRP REINFORCEMENT:\bb\n" );
					PresentCalculation.AppendFormat( "\t- Width of FRP laminate:\n" );
					PresentCalculation.AppendFormat( "\t\tw_f\t= {0} (mm)\n", wf.ToString( "f0" ) );
					PresentCalculation.AppendFormat( "\t- Thickness of FRP laminate:\n" );
					PresentCalculation.AppendFormat( "\t\tt_f\t= {0} (mm)\n", tf.ToString( "f2" ) );
					PresentCalculation.AppendFormat( "\t- Area of FRP laminate:\n" );
					PresentCalculation.AppendFormat( "\t\tA_f\t= w_f x t_f\n" );
					PresentCalculation.AppendFormat( "\t\t   \t= {0} x {1}\n", wf.ToString( "f0" ), tf.ToString( "f2" ) );
					PresentCalculation.AppendFormat( "\t\t   \t= {0}\n", Af.ToString( "f0" ) );
				}
			}
			#endregion
			#region   Step 7
			/// <summary>
			/// Sets efd from the debonding expression, then sets efe, which Step8 reads, to the
			/// smallest of efd, 0.008 and efu. The 1.0 factor is the ply count shown as n in the
			/// report. Example: fcd=30, Efd=230000 and tf=0.167 give 30/38410 ≈ 7.81e-4, square
			/// root ≈ 0.0280, efd ≈ 0.0115, so Temp6 becomes 0.008 and efe stays 0.008 unless efu
			/// is lower.
			/// </summary>
			private void Step7 ( double tf, bool ContentCalculation = false ) {
				efd = 0.41 * Math.Sqrt( fcd / ( 1.0 * Efd * tf ) );
				double Temp6 = Math.Min( efd, 0.008 );
				efe = Math.Min( Temp6, efu );

				if ( ContentCalculation ) {
					PresentCalculation.AppendFormat( "\nSTEP 7: DETERMINE THE DESIGN STRAIN OF THE FRP SYSTEM:\bb\n" );
					PresentCalculation.AppendFormat( "\tThe design strain of FRP accounting for debonding failure mode ε_fd is calculated using (Eq.10-2 from 440.2R-08)\n" );
					PresentCalculation.AppendFormat( "\t\tε_fd  \t= 0.41 x sqrt[f_c / (n x t_f x E_f)]\n" );
					PresentCalculation.AppendFormat( "\t\t      \t= 0.41 x sqrt[{0} / (1 x {1} x {2})]\n", fcd.ToString( "f2" ), tf, Efd.ToString( "f0" ) );
					// Compares the uncapped efd with the 0.008 limit, so the reader sees whether
					// the cap was applied on the next line.
					PresentCalculation.AppendFormat( "\t\t      \t= {0} {1} 0.008\n", efd.ToString( "f4" ), efd < 0.008 ? "<" : ( efd == 0.008 ? "=" : ">" ) );
					PresentCalculation.AppendFormat( "\t⇒\tε_fd\t= {0}\n", Temp6.ToString( "f4" ) );
					PresentCalculation.AppendFormat( "\tBecause, ε_fd = {0} {2} ε_fu = {1}\n", efd.ToString( "f4" ), efu.ToString( "f4" ), Temp6 < efu ? "<" : ( efd == efu ? "=" : ">" ) );
					// Reports debonding whenever Temp6 ≤ efu, that is when efe came from efd or
					// the 0.008 cap; it reports rupture only when efu was the smallest.
					PresentCalculation.AppendFormat( "\tSo, ε_f = {0} {1}", efe.ToString( "f4" ), Temp6 <= efu ? "debonding controls the design of the FRP systems\bg" : "the rupture strain controls the design of the FRP systems\bg" );
					PresentCalculation.AppendFormat( "\n" );
				}
			}
			#endregion
			#region   Step 8
			/// <summary>
			/// Finds the FRP ratio ρ_fn at which concrete crushing at ec and the laminate reaching
			/// efe, on top of the initial strain eo, happen together. Returns true when the actual
			/// ratio Af/(b·dst) is at most ρ_fn, which covers the under-reinforced and balanced
			/// cases. PresentResult is written only when ContentCalculation is true, so a call
			/// without it leaves earlier entries unchanged.
			/// </summary>
			private bool Step8 ( bool ContentCalculation = false ) {
				// All three ratios are normalised by b·dst, including the compression steel ratio.
				double TempA = Af / ( b * dst );
				double TempB = Ast / ( b * dst );
				double TempC = Asc / ( b * dst );
				// Balanced neutral axis depth from a linear strain profile over the full height h,
				// with ec at the top and efe + eo at the bottom. Example: ec=0.003, efe=0.008,
				// eo=0.0004, h=500 gives 1.5/0.0114 ≈ 131.6.
				double TempD = ( ec * h ) / ( efe + eo + ec );
				// Yield strain of the steel. It caps the compression steel strain below.
				double TempE = fsd / Es;
				double TempF;
				double TempG = dsc / h;
				// TempH is the value of dsc/h at which the compression steel strain read from the
				// profile equals TempE. At a smaller dsc/h the bars sit nearer the top, so they
				// are at or beyond yield.
				double TempH = ( ec - TempE ) / ( efe + eo + ec );
				// At or beyond yield the strain is capped at TempE; otherwise it is read off the
				// profile, which equals ec·(1 - dsc/TempD). Example with the numbers above,
				// dsc=50, fsd=400 and Es=200000: TempE=0.002 and TempH ≈ 0.0877 < 0.1, so TempF =
				// 0.003 - 0.1·0.0114 = 0.00186.
				if ( TempG <= TempH ) TempF = TempE;
				else TempF = ec - ( dsc / h ) * ( efe + eo + ec );
				// TempI is the strain at peak concrete stress, 1.7·fck/Ece, and Beta1 and Alpha1
				// are the stress-block factors evaluated at ec. Example: when ec equals TempI,
				// Beta1 = 2/(4 - 2) ... that is (4 - 1)/(6 - 2) = 0.75, and Alpha1 = 2/(3·0.75) ≈
				// 0.889.
				double TempI = 1.7 * fck / Ece;
				Beta1 = ( 4 * TempI - ec ) / ( 6 * TempI - 2 * ec );
				Alpha1 = ( 3 * TempI * ec - Math.Pow( ec, 2 ) ) / ( 3 * Beta1 * Math.Pow( TempI, 2 ) );
				// Force balance per unit b·dst. The concrete block plus compression steel at
				// TempF·Es, minus tension steel at fsd, divided by the laminate stress efe·Efd,
				// gives the balancing FRP ratio. Tension steel is taken at fsd, that is as
				// yielded.
				double TempJ = ( ( Alpha1 * fcd * Beta1 * TempD ) / dst - TempB * fsd + TempC * TempF * Es ) / ( efe * Efd );

				if ( ContentCalculation ) {
					PresentCalculation.AppendFormat( "\nSTEP 8: DETERMINATION OF FAILURE MODEL:\bb\n" );
					PresentCalculation.AppendFormat( "\t- The reinforcement ratio for the tensile steel reinforcement:\n" );
					PresentCalculation.AppendFormat( "\t\tρ_st\t= A_st / (b x d_st)\n" );
					PresentCalculation.AppendFormat( "\t\t    \t= {0} / ({1} x {2})\n", Ast.ToString( "f0" ), b.ToString() , dst.ToString( "f0" ) );
					PresentCalculation.AppendFormat( "\t\t    \t= {0}\n", TempB.ToString( "f4" ) );
					PresentCalculation.AppendFormat( "\t- The reinforcement ratio for the compressioin steel reinforcement:\n" );
					PresentCalculation.AppendFormat( "\t\tρ_sc\t= A_sc / (b x d_st)\n" );
					PresentCalculation.AppendFormat( "\t\t    \t= {0} / ({1} x {2})\n", Asc.ToString( "f0" ), b.ToString(), dst.ToString( "f0" ) );
					PresentCalculation.AppendFormat( "\t\t    \t= {0}\n", TempC.ToString( "f4" ) );
					PresentCalculation.AppendFormat( "\t- The reinforcement ratio for the composite:\n" );
					PresentCalculation.AppendFormat( "\t\tρ_f\t= A_f / (b x d_st)\n" );
					PresentCalculation.AppendFormat( "\t\t   \t= {0} / ({1} x {2})\n", Af.ToString( "f0" ), b.ToString(), dst.ToString( "f0" ) );
					PresentCalculation.AppendFormat( "\t\t   \t= {0}\n", TempA.ToString( "f4" ) );

					PresentCalculation.AppendFormat( "\tBalanced strengthened cross-section:\n" );
					PresentCalculation.AppendFormat( "\t  \t(ε_cu - ε_sc) / d_sc = (ε_f + ε_o + ε_cu) / h = ε_cu / x_n\n" );
					PresentCalculation.AppendFormat( "\t⇒\tx_n\t= (ε_cu x h) / (ε_f + ε_o + ε_cu)\n" );
					PresentCalculation.AppendFormat( "\t  \t   \t= ({0} x {1}) / ({2} + {3} + {0})\n", ec.ToString( "f4" ), h, efe.ToString( "f4" ), eo.ToString( "f4" ) );
					PresentCalculation.AppendFormat( "\t  \t   \t= {0} (mm)\n", TempD.ToString( "f0" ) );
					PresentCalculation.AppendFormat( "\t⇒    \tε_sc\t= ε_cu x (1 - d_sc / x_n)\n" );

					PresentCalculation.AppendFormat( "\tWhere:\tEqua.1\t=d_sc / h\n" );
					PresentCalculation.AppendFormat( "\t      \t      \t={0} / {1}\n", dsc.ToString( "f0" ), h );
					PresentCalculation.AppendFormat( "\t      \t      \t={0}\n", TempG.ToString( "f3" ) );
					PresentCalculation.AppendFormat( "\t      \tEqua.2\t=(ε_cu - ε_st) / (ε_f + ε_o + ε_cu)\n" );
					PresentCalculation.AppendFormat( "\t      \t      \t=({0} - {1}) / ({2} + {3} + {0})\n", ec.ToString( "f4" ), TempE.ToString( "f4" ), efe.ToString( "f4" ), eo.ToString( "f4" ));
					PresentCalculation.AppendFormat( "\t      \t      \t= {0}\n", TempH.ToString( "f3" ) );

					PresentCalculation.AppendFormat( "\tBecause, Equa.1 = {0} {2} Equa.2 = {1}\n", TempG.ToString( "f3" ), TempH.ToString( "f3" ), TempG <= TempH ? "≤" : ">" );
					// Mirrors the TempF choice above so the printed derivation matches the branch
					// that produced the value.
					if ( TempG <= TempH ) {
						PresentCalculation.AppendFormat( "\t⇒    \tε_sc\t= ε_st = f_sd / E_s\n" );
						PresentCalculation.AppendFormat( "\t      \t    \t= {0} / {1}\n", fsd.ToString( "f0" ), Es.ToString( "f0" ) );
						PresentCalculation.AppendFormat( "\t      \t    \t= {0}\n", TempF.ToString( "f4" ) );
					}
					else {
						PresentCalculation.AppendFormat( "\t⇒    \tε_sc\t= ε_cu - d_sc / h x (ε_f + ε_o + ε_cu)\n" );
						PresentCalculation.AppendFormat( "\t      \t    \t= {0} - {1} / {2} x ({3} + {4} + {0})\n", ec.ToString( "f4" ), dsc.ToString( "f0" ), h, efe.ToString( "f4" ), eo.ToString( "f4" ) );
						PresentCalculation.AppendFormat( "\t      \t    \t= {0}\n", TempF.ToString( "f4" ) );
					}

					PresentCalculation.AppendFormat( "\tConcrete stress block factors may be calculated using ACI 318-05\n" );
					PresentCalculation.AppendFormat( "\t\tβ_1\t= (4 x ε_c' - ε_c) / (6 x ε_c' - 2 x ε_c)\n" );
					PresentCalculation.AppendFormat( "\t\t   \t= (4 x {0} - {1}) / (6 x {0} - 2 x {1})\n", TempI.ToString( "f4" ), ec.ToString( "f4" ) );
					PresentCalculation.AppendFormat( "\t\t   \t= {0}\n", Beta1.ToString( "f2" ) );

					PresentCalculation.AppendFormat( "\t\tα_1\t= (3 x ε_c' x ε_c - ε_c^2) / (3 x β_1 x (ε_c')^2 )\n" );
					PresentCalculation.AppendFormat( "\t\t   \t= (3 x {0} x {1} - {1}^2) / (3 x {2} x {0}^2 )\n", TempI.ToString( "f4" ), ec.ToString( "f4" ), Beta1.ToString( "f2" ) );
					PresentCalculation.AppendFormat( "\t\t    \t= {0}\n", Alpha1.ToString( "f2" ) );

					PresentCalculation.AppendFormat( "\tWhere: ε_c' is strain corresponding to f_c' calculated as\n" );
					PresentCalculation.AppendFormat( "\t\tε_c'\t= (1.7 x f_cd) / E_ce\n" );
					PresentCalculation.AppendFormat( "\t\t    \t= (1.7 x {0}) / {1}\n", fcd.ToString( "f0" ), Ece.ToString( "f0" ) );
					PresentCalculation.AppendFormat( "\t\t    \t= {0}\n", TempI.ToString( "f4" ) );

					PresentCalculation.AppendFormat( "\tSo,\tρ_fn\t= (α_1 x f_c x β_1 x x_n / d_st - ρ_st x f_sd + ρ_sc x ε_sc x E_s) / (ε_f x E_f)\n" );
					PresentCalculation.AppendFormat( "\t   \t    \t= ({0} x {1} x {2} x {3} / {4} - {5} x {6} + {7} x {8} x {9}) / ({10} x {11})\n", Alpha1.ToString( "f2" ), fcd.ToString( "f0" ), Beta1.ToString( "f2" ), TempD.ToString( "f0" ), dst.ToString( "f0" ), TempB.ToString( "f4" ), fsd.ToString( "f0" ), TempC.ToString( "f4" ), TempF.ToString( "f4" ), Es.ToString( "f0" ), efe.ToString( "f4" ), Efd.ToString( "f0" ) );
					PresentCalculation.AppendFormat( "\t   \t    \t= {0}\n", TempJ.ToString( "f4" ) );

					// Splits the ≤ case into under-reinforced and balanced only for the wording.
					// PresentResult[1] holds the same true or false that the method returns.
					if ( TempA <= TempJ ) {
						if ( TempA < TempJ ) {
							PresentCalculation.AppendFormat( "\tBecause, ρ_f = {0} < ρ_fn = {1}\n", TempA.ToString( "f4" ), TempJ.ToString( "f4" ) );
							PresentCalculation.AppendFormat( "\tSo, normal or under-reinforced cross-section, the composite sheet fails before (at the same time as) the concrete is crushed\bg" );
							PresentResult [ 0 ] = string.Format( "Normal or under-reinforced cross-section, the composite sheet fails before the concrete is crushed." );
						}
						else {
							PresentCalculation.AppendFormat( "\tBecause, ρ_f = ρ_fn = {0}\n", TempA.ToString( "f4" ) );
							PresentCalculation.AppendFormat( "\tSo, balanced cross-section, the composite sheet fails at the same time as the concrete is crushed\bg" );
							PresentResult [ 0 ] = string.Format( "Balanced cross-section, the composite sheet fails at the same time as the concrete is crushed." );
						}
						PresentResult [ 1 ] = "true";
					}
					else {
						PresentCalculation.AppendFormat( "\tBecause, ρ_f = {0} > ρ_fn ={1}\n", TempA.ToString( "f4" ), TempJ.ToString( "f4" ) );
						PresentCalculation.AppendFormat( "\tSo, over-reinforced cross-section, the composite sheet fails after the concrete is crushed\bg" );
						PresentResult [ 0 ] = string.Format( "Over-reinforced cross-section, the composite sheet fails after the concrete is crushed." );
						PresentResult [ 1 ] = "false";
					}
					PresentCalculation.AppendFormat( "\n" );
				}

				// Uses the same ≤ test as the report, so when both are set the returned value and
				// PresentResult[1] agree.
				if ( TempA <= TempJ ) return true;
				return false;
			}
			#endregion
		}
	}
}

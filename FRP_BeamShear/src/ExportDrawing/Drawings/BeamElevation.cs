/*
 * Draws the beam elevation before strengthening. It builds one BeamTElevation from the shared
 * GeneralSolution beam data, then passes the member, dimension and text steps straight to it.
 * DefineMember fills Solution and BeamTElevation, and the three Add methods only forward to that
 * object, so they depend on DefineMember having run first.
 */
using netDxf;
using System.Drawing;
using ExportDrawingDxf.DrawingClassBase;
using FRP_BeamShear.Solutions;
using FRP_BeamShear.ExportDrawing.Members;
using FRP_BeamShear.ExportDrawing.Elements;
using DataReinforcedConcrete;

namespace FRP_BeamShear.ExportDrawing.Drawings
{
    public class BeamElevation : DrawingBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public BeamElevation(
            DxfDocument DxfDrawing,
            netDxf.Entities.Point BasePoint) : base(DxfDrawing, BasePoint)
        {
        }



        #region ENG: MEMBER // VIE: THÀNH PHẦN
        /****************** ENGLISH ******************/
        // This code added to correctly implement the public property.
        private GeneralSolution _Solution;
        /// <summary>
        /// Assigned only inside DefineMember, so it stays null until that method runs.
        /// </summary>
        public GeneralSolution Solution
        {
            get
            {
                return _Solution;
            }
            private set
            {
                _Solution = value;
            }
        }

        // This code added to correctly implement the public property.
        private BeamTElevation _BeamElevation;
        public BeamTElevation BeamTElevation
        {
            get
            {
                return _BeamElevation;
            }
            private set
            {
                _BeamElevation = value;
            }
        }
        #endregion


        #region ENG: PROCESS // VIE: QUÁ TRÌNH
        /// <summary>
        /// The void occurs to specific each member in drawing
        /// </summary>
        protected override void DefineMember()
        {
            // Width, height and flange thickness are passed through unchanged. The elevation
            // length is the FRP length lf plus a fixed 0.35, so lf = 1.20 gives l = 1.55. Derived
            // classes call this base version first and then read Solution and BeamTElevation.
            Solution            = GeneralSolution.Solution;
            /// DEFINE BEAM ELEVATION
            BeamTElevation      = new BeamTElevation(DxfDrawing, BasePoint)
            {
                b               = Solution.Standard.DataBeam.b,
                h               = Solution.Standard.DataBeam.h,
                hf              = Solution.Standard.DataBeam.hf,
                l               = Solution.Standard.DataBeam.FRP.Parameter.lf + 0.35
            };
        }

        public override void AddMember()
        {
            BeamTElevation.AddMember();
        }

        public override void AddDim()
        {
            BeamTElevation.AddDim();
        }

        public override void AddText()
        {
            BeamTElevation.AddText();
        }
        #endregion
    }
}

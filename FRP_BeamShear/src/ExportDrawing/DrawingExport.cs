/*
 * Builds netDxf documents of the beam drawings and saves them through the inherited SaveDocument.
 * CrossSection and CrossSectionStrengthened each put one drawing into a new document and save it
 * under a fixed name. Total places three drawings in one document, each built from its own base
 * point, then exports all of them and saves under a name stamped with the current time.
 */
using ExportDrawingDxf.DrawingClassBase;
using FRP_BeamShear.ExportDrawing.Drawings;
using netDxf;
using netDxf.Entities;
using System;

namespace FRP_BeamShear.ExportDrawing
{
    public class DrawingExport : ExportDrawingDxf.DrawingExport
    {
        public void CrossSection()
        {
            //Create Document
            DxfDocument DxfDrawing = new DxfDocument();

            //Create Drawing
            CrossSection drawing = new CrossSection(DxfDrawing, BasePoint);

            //Export And Save Drawing
            drawing.Export();
            SaveDocument(DxfDrawing, "Beam before Strengthening");
        }

        public void CrossSectionStrengthened()
        {
            //Create Document
            DxfDocument DxfDrawing = new DxfDocument();

            //Create Drawing
            CrossSectionStrengthened drawing = new CrossSectionStrengthened(DxfDrawing, BasePoint);

            //Export And Save Drawing
            drawing.Export();
            SaveDocument(DxfDrawing, "Beam After Strengthening");
        }

        public void Total()
        {
            //Create Document
            DxfDocument DxfDrawing = new DxfDocument();

            //BasePoint
            Point[] PointArray = new Point[3];
            PointArray[0] = base.BasePoint;

            //Create Drawing
            CrossSection Drawing_1 = new CrossSection(DxfDrawing, PointArray[0]);

            PointArray[1] = ExportDrawingDxf.DrawingUtilities.Point3DCopy(PointArray[0], Drawing_1.BeamSection.BoundaryBeam.beff + 0.5, 0);
            CrossSectionStrengthened Drawing_2 = new CrossSectionStrengthened(DxfDrawing, PointArray[1]);

            PointArray[2] = ExportDrawingDxf.DrawingUtilities.Point3DCopy(PointArray[1], Drawing_1.BeamSection.BoundaryBeam.beff / 2 + 0.5, 0);
            // The variable is typed as BeamElevation but holds a BeamElevationStrengthened, so
            // Export runs that type's overrides.
            BeamElevation Drawing_3 = new BeamElevationStrengthened(DxfDrawing, PointArray[2]);

            //Export And Save Drawing
            Drawing_1.Export();
            Drawing_2.Export();
            Drawing_3.Export();

            DateTime dt = DateTime.Now;
            // Month-day-year and 24-hour time, down to the second, keep saves made in different
            // seconds from sharing a file name.
            String nameFile = String.Format("Beam in Shear Cross-Section ({0})", dt.ToString("MMddyy") + "_" + dt.ToString("HHmmss"));

            SaveDocument(DxfDrawing, nameFile);
        }
    }
}

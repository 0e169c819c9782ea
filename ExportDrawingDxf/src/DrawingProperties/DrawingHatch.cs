/*
 * Loads the ANSI37 pattern from Supports/default.pat in the folder of the executing assembly, so
 * that file must sit beside the assembly. The pattern is drawn as predefined at scale 0.1.
 */
using netDxf.Entities;
using System.IO;
using System.Reflection;

namespace ExportDrawingDxf.DrawingProperties
{
    public class DrawingHatch
    {
        private HatchPattern _FRPLaminate;
        public DrawingHatch()
        {
            FRPLaminate = HatchPattern.FromFile(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Supports", "default.pat"), "ANSI37");
            FRPLaminate.Type = HatchType.Predefined;
            FRPLaminate.Scale = 0.1;
        }
        public HatchPattern FRPLaminate
        {
            get => _FRPLaminate;
            private set => _FRPLaminate = value;
        }
    }
}

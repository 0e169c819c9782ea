/*
 * Contract for adding a drawing's members, dimensions and text separately.
 */
namespace ExportDrawingDxf.DrawingClassBase
{
    public interface IDrawingFunction
    {
        void AddMember();
        void AddDim();
        void AddText();
    }
}

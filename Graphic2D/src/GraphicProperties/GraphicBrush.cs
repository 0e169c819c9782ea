/*
 * Gives each material its own fill brush, chosen once in the constructor; the getters return those
 * brushes, and the private setters keep other classes from swapping them.
 */
using System.Windows.Media;

namespace Graphic2D
{
    /// <summary>
    /// Fills for each material, the WPF counterpart of DrawingHatch.
    /// </summary>
    public class GraphicBrush
    {
        private Brush _BrushConcrete;
        private Brush _BrushSteel;
        private Brush _BrushFRP;
        private Brush _BrushWhite;
        public GraphicBrush()
        {
            // The predefined WPF brushes are frozen and shared, so these fills cannot be
            // recoloured through the objects returned.
            BrushConcrete = Brushes.LightGray;
            BrushSteel = Brushes.Red;
            BrushFRP = Brushes.DeepSkyBlue;
            BrushWhite = Brushes.White;
        }
        public Brush BrushConcrete { get => _BrushConcrete; private set => _BrushConcrete = value; }
        public Brush BrushSteel { get => _BrushSteel; private set => _BrushSteel = value; }
        public Brush BrushFRP { get => _BrushFRP; private set => _BrushFRP = value; }
        public Brush BrushWhite { get => _BrushWhite; private set => _BrushWhite = value; }
    }
}

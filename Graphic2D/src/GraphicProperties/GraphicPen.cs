using System.Windows.Media;

namespace Graphic2D
{
    /// <summary>
    /// Pens for each kind of picture content, the WPF counterpart of DrawingLayer. Widths are in
    /// drawing units, for pictures a few units across; the text pens lend their brush to text.
    /// </summary>
    public class GraphicPen
    {
        private Pen _PenBoundary;
        private Pen _PenWhite;
        private Pen _PenSteel;
        private Pen _PenFRP;
        private Pen _PenDim;
        private Pen _PenTextBold;
        private Pen _PenNote;
        public GraphicPen()
        {
            PenBoundary = new Pen(Brushes.Black, 0.005);
            // Outline of a filled area whose edges are drawn again on top.
            PenWhite = new Pen(Brushes.White, 0.005);
            PenSteel = new Pen(Brushes.DarkRed, 0.003);
            PenFRP = new Pen(Brushes.Blue, 0.003);
            PenDim = new Pen(Brushes.Blue, 0.002);
            PenTextBold = new Pen(Brushes.Black, 0.002);
            PenNote = new Pen(Brushes.DarkBlue, 0.002);
        }
        public Pen PenBoundary { get => _PenBoundary; private set => _PenBoundary = value; }
        public Pen PenWhite { get => _PenWhite; private set => _PenWhite = value; }
        public Pen PenSteel { get => _PenSteel; private set => _PenSteel = value; }
        public Pen PenFRP { get => _PenFRP; private set => _PenFRP = value; }
        public Pen PenDim { get => _PenDim; private set => _PenDim = value; }
        public Pen PenTextBold { get => _PenTextBold; private set => _PenTextBold = value; }
        public Pen PenNote { get => _PenNote; private set => _PenNote = value; }
    }
}

namespace Graphic2D
{
    /// <summary>
    /// Dimension style of a member, the WPF counterpart of DrawingDimension; sizes are in drawing
    /// units. A measured length is divided by Scale, so with Scale = drawing units per millimetre
    /// the dimension reads in millimetres.
    /// </summary>
    public class GraphicDimension
    {
        private double _ExtLineOffset;
        private double _TextOffset;
        private double _TextSize;
        private double _Scale = 1;
        private string _TextFont = FontText.TextFont;
        /// <summary>
        /// Gap between a measured point and its extension line, and the extension past the
        /// dimension line.
        /// </summary>
        public double ExtLineOffset { get => _ExtLineOffset; set => _ExtLineOffset = value; }
        public double TextOffset { get => _TextOffset; set => _TextOffset = value; }
        public double TextSize { get => _TextSize; set => _TextSize = value; }
        public double Scale { get => _Scale; set => _Scale = value; }
        public string TextFont { get => _TextFont; set => _TextFont = value; }
    }
}

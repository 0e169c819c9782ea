namespace Graphic2D
{
    /// <summary>
    /// Holds the one font family shared by all pictures, as DrawingText does for the DXF drawings.
    /// </summary>
    public class FontText
    {
        public static string TextFont = "Segoe UI";
    }
}

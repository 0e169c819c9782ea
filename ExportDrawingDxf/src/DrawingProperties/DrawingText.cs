/*
 * Holds one static text style, named Segoe UI, shared by all drawings.
 */
using netDxf.Tables;

namespace ExportDrawingDxf.DrawingProperties
{
    public class DrawingText
    {
        public DrawingText()
        {

        }

        public static TextStyle textStyle = new TextStyle("Segoe UI");
    }
}

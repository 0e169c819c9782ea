// Stand-in for netDxf (2.1 API): TextStyle, the font of texts and dimensions.
namespace netDxf.Tables
{
    public class TextStyle
    {
        private readonly string font;

        /// <summary>
        /// The style takes the font's name, without its extension.
        /// </summary>
        public TextStyle(string font) : this(System.IO.Path.GetFileNameWithoutExtension(font), font)
        {
        }

        internal TextStyle(string name, string font)
        {
            this.Name = name;
            this.font = font;
        }

        internal string Name { get; }

        internal void Write(DxfWriter w, string table)
        {
            w.Record("STYLE", table, "AcDbTextStyleTableRecord", this.Name);
            w.Add(40, 0.0);
            w.Add(41, 1.0);
            w.Add(50, 0.0);
            w.Add(71, 0);
            w.Add(42, 2.5);
            w.Add(3, this.font);
            w.Add(4, "");
        }
    }
}

// Stands in for Word's interop assembly (Microsoft.Office.Interop.Word). Word is a host program and
// is not rebuilt: these plain classes keep what the program writes into a document and save it as text.
using System.IO;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// Word itself: it makes documents and holds the selection. It has no window to show.
    /// </summary>
    public class Application : _Application
    {
        public Application()
        {
            this.Documents = new Documents(this);
            this.Selection = new Selection();
        }

        public bool Visible { get; set; }

        public Documents Documents { get; private set; }

        public Selection Selection { get; private set; }

        public float InchesToPoints(float Inches)
        {
            return Inches * 72;
        }

        /// <summary>
        /// Nothing is saved on quitting: only SaveAs2 writes a file.
        /// </summary>
        public void Quit(object SaveChanges)
        { }
    }

    public class _Application
    {
        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        { }
    }

    public class Documents
    {
        private Application application;

        internal Documents(Application application)
        {
            this.application = application;
        }

        /// <summary>
        /// A new document from a template (.dotx), with its text, fields and tables. As in Word, a
        /// missing template is an error.
        /// </summary>
        public Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible)
        {
            string path = (string)Template;
            if (!File.Exists(path)) throw new COMException("The template could not be found: " + path);
            Document document = new Document(this.application);
            document.ReadPackage(path);
            return document;
        }

        /// <summary>
        /// Opens an RTF file, keeping its plain text.
        /// </summary>
        public Document Open(object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles)
        {
            Document document = new Document(this.application);
            document.ReadRtf(File.ReadAllText((string)FileName));
            return document;
        }
    }

    /// <summary>
    /// What typed text replaces: the field last selected.
    /// </summary>
    public class Selection
    {
        internal Range Range;

        public void TypeText(string Text)
        {
            this.Range.Text = Text;
        }
    }

    public enum WdSaveFormat
    {
        wdFormatDocumentDefault = 16,
        wdFormatPDF = 17
    }

    public enum WdSaveOptions
    {
        wdDoNotSaveChanges = 0
    }

    public enum WdReplace
    {
        wdReplaceAll = 2
    }

    public enum WdOrientation
    {
        wdOrientLandscape = 1
    }

    /// <summary>
    /// Colours as 0xBBGGRR.
    /// </summary>
    public enum WdColor
    {
        wdColorBlack = 0,
        wdColorRed = 0x0000FF,
        wdColorGreen = 0x008000
    }

    public enum WdHeaderFooterIndex
    { }

    public enum WdFieldType
    { }
}

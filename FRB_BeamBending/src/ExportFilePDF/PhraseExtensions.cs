using iTextSharp.text;

namespace FRB_BeamBending.ExportFilePDF
{
    /// <summary>
    /// PDFCreator adds plain text to a Phrase (or Paragraph) with Add(string). The LGPL iTextSharp
    /// only takes elements, so the text goes in as a Chunk in the phrase's current font.
    /// </summary>
    public static class PhraseExtensions
    {
        /// <summary>
        /// Adds the text in the phrase's current Font, so text added after the Font is changed
        /// takes the new font.
        /// </summary>
        public static bool Add(this Phrase phrase, string text)
        {
            return phrase.Add(new Chunk(text, phrase.Font));
        }
    }
}

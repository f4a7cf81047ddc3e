using System;
using System.IO;
using PdfSharp.Fonts;

namespace ReportPDF
{
    /// <summary>
    /// PDFsharp 6 finds no fonts by itself: this gives it the fonts that ReportPDF names, from the system's fonts folder,
    /// with Arial in place of a font that is not there
    /// </summary>
    class ReportFontResolver : IFontResolver
    {
        /// <summary>
        /// Fonts are looked up in the system fonts folder of the machine that runs the report.
        /// </summary>
        private string FontsPath = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            string file = null;
            bool simulateBold = false;

            if (familyName == "Arial Unicode MS")
            {
                // Arial Unicode MS has no bold face
                file = "ARIALUNI.TTF";
                simulateBold = isBold;
            }
            else if (familyName == "Calibri")
            {
                file = isBold ? "calibrib.ttf" : "calibri.ttf";
            }
            else
            {
                return null;
            }

            if (!File.Exists(Path.Combine(FontsPath, file)))
            {
                // Used when the named file is not in the fonts folder. arialbd.ttf is a real bold
                // face, so bold simulation is switched off.
                file = isBold ? "arialbd.ttf" : "arial.ttf";
                simulateBold = false;
            }
            return new FontResolverInfo(Path.Combine(FontsPath, file), simulateBold, false);
        }

        public byte[] GetFont(string faceName)
        {
            // faceName is the full path that ResolveTypeface put into FontResolverInfo, so it is
            // read straight from disk.
            return File.ReadAllBytes(faceName);
        }
    }
}

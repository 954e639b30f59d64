// Stand-in for C1 reports (C1.C1Report, a report renderer that is not served): only the members that
// ComFacadeGUI calls. It keeps the report definition and data it is given and renders them as plain
// pages of text; it draws no page images.
using System;
using System.Collections;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace C1.C1Report
{
    public enum FileFormatEnum
    {
        HTML,
        PDF,
        PDFEmbedFonts,
        Text
    }

    public class C1Report
    {
        public bool UseGdiPlusTextRendering { get; set; }

        public bool UsePrinterResolution { get; set; }

        /// <summary>Righe di testo delle pagine del report.</summary>
        protected virtual IList Righe()
        {
            return new ArrayList();
        }

        public int GetPageCount()
        {
            return 1;
        }

        public Metafile GetPageImage(int index)
        {
            throw new NotSupportedException("Il renderer dei report non produce immagini delle pagine");
        }

        public IEnumerable GetPageImages()
        {
            return new Metafile[0];
        }

        public void RenderToFile(string fileName, FileFormatEnum fmt)
        {
            using (FileStream stream = File.Create(fileName))
                RenderToStream(stream, fmt, string.Empty, string.Empty);
        }

        /// <summary>
        /// Scrive le righe del report: in HTML una pagina con un paragrafo per riga, altrimenti testo.
        /// </summary>
        public void RenderToStream(Stream stream, FileFormatEnum fmt, string nomeDocumento, string cartellaImmagini)
        {
            StringBuilder testo = new StringBuilder();
            if (fmt == FileFormatEnum.HTML)
                testo.Append("<html><body>");
            foreach (object riga in Righe())
                testo.Append(fmt == FileFormatEnum.HTML ? "<p>" + System.Net.WebUtility.HtmlEncode(riga.ToString()) + "</p>" : riga + "\n");
            if (fmt == FileFormatEnum.HTML)
                testo.Append("</body></html>");
            byte[] dati = Encoding.UTF8.GetBytes(testo.ToString());
            stream.Write(dati, 0, dati.Length);
        }
    }
}

// Stand-in for C1 reports (C1.C1Report, a report renderer that is not served): only the members that
// ComFacadeGUI calls. It reads the fields of the named report from the definition it is loaded with,
// fills them from its data source (one line a record; a sub-report's lines follow the record) and
// renders those lines as plain pages: text, HTML or a one-font PDF. It draws no page images.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace C1.C1Report
{
    public enum FileFormatEnum
    {
        HTML,
        PDF,
        PDFEmbedFonts,
        Text
    }

    public enum OrientationEnum
    {
        Auto,
        Portrait,
        Landscape
    }

    public class CompatibilityOptions
    {
        public bool StretchBarCodesAsImages { get; set; }
    }

    public class Layout
    {
        public PaperKind PaperSize { get; set; }

        public OrientationEnum Orientation { get; set; }

        public double CustomWidth { get; set; }

        public double CustomHeight { get; set; }
    }

    public class DataSource
    {
        /// <summary>I dati del report: DataView, DataTable o IEnumerable di DataRowView/DataRow.</summary>
        public object Recordset { get; set; }
    }

    public class Field
    {
        public string Name { get; set; }

        /// <summary>Testo del campo: [Colonna] viene sostituito con il valore della colonna.</summary>
        public string Text { get; set; }

        public C1Report Subreport { get; set; }
    }

    public class C1Report
    {
        private readonly List<Field> mFields = new List<Field>();

        public C1Report()
        {
            CompatibilityOptions = new CompatibilityOptions();
            Layout = new Layout { PaperSize = PaperKind.A4, Orientation = OrientationEnum.Portrait };
            DataSource = new DataSource();
            Document = new PrintDocument();
        }

        public CompatibilityOptions CompatibilityOptions { get; private set; }

        public Layout Layout { get; private set; }

        public DataSource DataSource { get; private set; }

        public PrintDocument Document { get; private set; }

        public IList<Field> Fields
        {
            get { return mFields; }
        }

        public string ReportName { get; private set; }

        public bool UseGdiPlusTextRendering { get; set; }

        public bool UsePrinterResolution { get; set; }

        /// <summary>
        /// Legge dalla definizione il report con il nome indicato (Reports/Report/Name) e i suoi campi.
        /// </summary>
        public void Load(XmlDocument definizione, string reportName)
        {
            XmlNode report = null;
            foreach (XmlNode nodo in definizione.SelectNodes("//Report"))
            {
                XmlNode nome = nodo.SelectSingleNode("Name");
                if (nome != null && nome.InnerText == reportName)
                    report = nodo;
            }
            if (report == null)
                throw new ArgumentException("Report " + reportName + " non presente nella definizione");
            ReportName = reportName;
            mFields.Clear();
            foreach (XmlNode campo in report.SelectNodes(".//Field"))
            {
                XmlNode nome = campo.SelectSingleNode("Name");
                XmlNode testo = campo.SelectSingleNode("Text");
                mFields.Add(new Field { Name = nome == null ? string.Empty : nome.InnerText, Text = testo == null ? string.Empty : testo.InnerText });
            }
            XmlNode orientamento = report.SelectSingleNode("Layout/Orientation");
            if (orientamento != null)
                Layout.Orientation = (OrientationEnum)Enum.Parse(typeof(OrientationEnum), orientamento.InnerText);
        }

        /// <summary>Le righe della stampa; Render le ricalcola dai dati.</summary>
        public IList<string> Righe { get; private set; }

        /// <summary>
        /// Each record becomes one text line of its fields joined by spaces, with no sections,
        /// positions or formatting, whereas C1Report lays out the report's sections on pages.
        /// </summary>
        public void Render()
        {
            List<string> righe = new List<string>();
            foreach (object record in Record())
            {
                StringBuilder riga = new StringBuilder();
                foreach (Field campo in mFields)
                {
                    if (campo.Subreport != null)
                        continue;
                    if (riga.Length > 0)
                        riga.Append(' ');
                    riga.Append(Valuta(campo.Text, record));
                }
                righe.Add(riga.ToString());
                foreach (Field campo in mFields)
                {
                    if (campo.Subreport != null)
                    {
                        campo.Subreport.Render();
                        righe.AddRange(campo.Subreport.Righe);
                    }
                }
            }
            Righe = righe;
        }

        private IEnumerable Record()
        {
            object dati = DataSource.Recordset;
            if (dati is DataTable)
                return ((DataTable)dati).DefaultView;
            return dati as IEnumerable ?? new object[0];
        }

        private static string Valuta(string testo, object record)
        {
            DataRow riga = record is DataRowView ? ((DataRowView)record).Row : record as DataRow;
            if (riga == null)
                return testo;
            if (riga.Table.Columns.Contains(testo))
                return Convert.ToString(riga[testo]);
            return Regex.Replace(testo, @"\[([^\]]+)\]", m => riga.Table.Columns.Contains(m.Groups[1].Value) ? Convert.ToString(riga[m.Groups[1].Value]) : m.Value);
        }

        /// <summary>
        /// This stub always returns 1, whatever the number of lines, whereas C1Report returns the
        /// number of pages it has laid out.
        /// </summary>
        public int GetPageCount()
        {
            return 1;
        }

        /// <summary>
        /// This stub always throws here, whereas C1Report returns the page as a Metafile.
        /// </summary>
        public Metafile GetPageImage(int index)
        {
            throw new NotSupportedException("Il renderer dei report non produce immagini delle pagine");
        }

        /// <summary>
        /// This stub returns an empty collection, whereas C1Report gives one Metafile image per
        /// rendered page.
        /// </summary>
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
        /// Scrive le righe del report (calcolate con Render se non lo sono ancora) nel formato indicato.
        /// </summary>
        public void RenderToStream(Stream stream, FileFormatEnum fmt, string nomeDocumento, string cartellaImmagini)
        {
            // The document name and image folder arguments are ignored here. The output also
            // ignores Layout: the PDF is always a single A4 portrait page, whereas C1Report
            // follows the paper size and orientation it is given.
            if (Righe == null)
                Render();
            byte[] dati;
            if (fmt == FileFormatEnum.PDF || fmt == FileFormatEnum.PDFEmbedFonts)
                dati = Pdf(Righe);
            else if (fmt == FileFormatEnum.HTML)
            {
                StringBuilder html = new StringBuilder("<html><body>");
                foreach (string riga in Righe)
                    html.Append("<p>" + System.Net.WebUtility.HtmlEncode(riga) + "</p>");
                dati = Encoding.UTF8.GetBytes(html.Append("</body></html>").ToString());
            }
            else
                dati = Encoding.UTF8.GetBytes(string.Join("\n", Righe));
            stream.Write(dati, 0, dati.Length);
        }

        /// <summary>
        /// Un PDF di una pagina A4 con le righe in Helvetica 10.
        /// </summary>
        private static byte[] Pdf(IList<string> righe)
        {
            StringBuilder contenuto = new StringBuilder("BT /F1 10 Tf 40 800 Td 12 TL\n");
            foreach (string riga in righe)
                contenuto.Append("(" + riga.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") '\n");
            contenuto.Append("ET");
            string[] oggetti =
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 5 0 R >> >> /Contents 4 0 R >>",
                "<< /Length " + Encoding.GetEncoding(28591).GetByteCount(contenuto.ToString()) + " >>\nstream\n" + contenuto + "\nendstream",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"
            };
            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            List<int> posizioni = new List<int>();
            Encoding latin1 = Encoding.GetEncoding(28591);
            for (int i = 0; i < oggetti.Length; i++)
            {
                posizioni.Add(latin1.GetByteCount(pdf.ToString()));
                pdf.Append((i + 1) + " 0 obj\n" + oggetti[i] + "\nendobj\n");
            }
            int xref = latin1.GetByteCount(pdf.ToString());
            pdf.Append("xref\n0 " + (oggetti.Length + 1) + "\n0000000000 65535 f \n");
            foreach (int posizione in posizioni)
                pdf.Append(posizione.ToString("0000000000") + " 00000 n \n");
            pdf.Append("trailer\n<< /Size " + (oggetti.Length + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return latin1.GetBytes(pdf.ToString());
        }
    }
}

/*
 * Wraps a C1Report to expose its page count and page images, including one page scaled to a given
 * width and saved as a bitmap stream. BeginUpdate and EndUpdate switch the report between GDI+
 * text rendering without printer resolution and the opposite settings.
 */
using System.Collections;
using C1.C1Report;
using System.Drawing.Imaging;
using System.IO;
using System.Drawing;

namespace ComFacadeGUI.FacadeComune
{
    public class ReportImages
    {
        #region Variabili
        private C1Report mReport;
        #endregion

        public int Count
        {
            get { return mReport.GetPageCount(); }
        }

        public ReportImages(C1Report report)
        {
            mReport = report;
        }

        public void BeginUpdate()
        {
            mReport.UseGdiPlusTextRendering = true;
            mReport.UsePrinterResolution = false;
        }

        public void EndUpdate()
        {
            mReport.UseGdiPlusTextRendering = false;
            mReport.UsePrinterResolution = true;
        }

        public Stream GetImage(int index, ImageFormat format, int dimension)
        {
            Stream ret = new MemoryStream();
            Metafile mf = mReport.GetPageImage(index);
            
            Size dim = mf.Size;
            // Height keeps the aspect ratio: an 800x1000 page with dimension 400 gives ratio 0.5
            // and a 400x500 bitmap.
            double ratio = (double)dimension / (double)dim.Width;
            dim.Width = dimension;
            dim.Height = (int)(dim.Height * ratio);

            using (Bitmap bmp = new Bitmap(dim.Width, dim.Height))
            {
                using (Graphics graph = Graphics.FromImage(bmp))
                {
                    graph.DrawImage(mf, 0, 0, dim.Width, dim.Height);
                    bmp.Save(ret, format);
                    // Rewound so the caller reads the image from its start.
                    ret.Position = 0;

                    return ret;
                }
            }
        }
    
        public IEnumerable GetImages()
        {
            return mReport.GetPageImages();
        }
    }
}

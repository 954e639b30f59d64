/*
 * Renders C1 reports to a file or stream and, for HTML output, replaces references to the
 * generated image files with base64 data URIs. RenderToFile and RenderToStream both pass the HTML
 * text and a base path to EmbedImages, which reads the images from a folder named after that path
 * plus "_files". EmbedImages then deletes that image folder.
 */
using System;
using System.IO;
using System.Collections.Generic;
using C1.C1Report;
using System.Drawing.Imaging;
using frwsys;

namespace ComFacadeGUI.FacadeComune
{
    public static class ReportExtensions
    {
        /// <summary>
        /// Builds Temp/&lt;timestamp&gt;/&lt;timestamp&gt; under the installation folder, so the
        /// later images folder's parent carries the same name, which EmbedImages uses to delete the
        /// whole timestamp folder.
        /// </summary>
        public static string GetImagesFolder()
        {
            string folderName = Path.Combine(ImpostazioniApplicazione.CartellaInstallazione, "Temp");
            string ts = DateTime.Now.ToTimeStamp();
            folderName = Path.Combine(folderName, ts);
            folderName = Path.Combine(folderName, ts);
            return folderName;
        }

        public static void RenderToFile(this C1.C1Report.C1Report report, string fileName, C1.C1Report.FileFormatEnum fmt, bool embedImages)
        {
            report.RenderToFile(fileName, fmt);

            FileInfo fi = new FileInfo(fileName);
            // The images sit beside the output file in its name plus "_files", e.g. report.html
            // gives report.html_files.
            string imagesFolder = Path.Combine(fi.Directory.FullName, fi.Name + "_files");

            if (fmt == FileFormatEnum.HTML)
            {
                if (embedImages && Directory.Exists(imagesFolder))
                {
                    string fileContent = EmbedImages(File.ReadAllText(fileName), fi.FullName);

                    File.WriteAllText(fileName, fileContent);
                }
            }
    
        }

        public static void RenderToStream(this C1.C1Report.C1Report report, Stream stream, C1.C1Report.FileFormatEnum fmt, bool embedImages)
        {
            string imagesFolder = GetImagesFolder();

            report.RenderToStream(stream, fmt, "", imagesFolder);
         
            if (fmt == FileFormatEnum.HTML)
            {
                if (embedImages && Directory.Exists(imagesFolder + "_files"))
                {
                    // Rewinds to read the rendered HTML, then rewinds again so the rewritten
                    // content is written from the start.
                    stream.Position = 0;
                    string fileContent = EmbedImages(new StreamReader(stream).ReadToEnd(), imagesFolder);
                    stream.Position = 0;
                    StreamWriter writer = new StreamWriter(stream);
                    writer.Write(fileContent);
                    writer.Flush();
                }
            }

        }
      
        /// <summary>
        /// Incorpora le immagini dentro il file html ed elimina la cartella temporanea delle immagini.
        /// </summary>
        public static string EmbedImages(string fileContent, string folderName)
        {
            Dictionary<string, string> replaceDict = new Dictionary<string, string>();
            DirectoryInfo contentFolder = new DirectoryInfo(folderName + "_files");

            foreach (FileInfo pic in contentFolder.GetFiles())
            {
                // The key is the path relative to the folder's parent with forward slashes, e.g.
                // report.html_files/img1.png, as the HTML refers to it; the extension gives the
                // MIME subtype, e.g. image/png.
                string completePath = pic.FullName.Replace(contentFolder.Parent.FullName, "").TrimStart(Path.DirectorySeparatorChar).Replace(@"\", @"/");
                string newContent = "data:image/" + pic.Extension.Replace(".", "") + ";base64," + EncodeBase64(File.ReadAllBytes(pic.FullName));
                replaceDict.Add(completePath, newContent);
            }

            foreach (string item in replaceDict.Keys)
            {
                fileContent = fileContent.Replace(item, replaceDict[item]);
            }

            // For a GetImagesFolder path like Temp/ts/ts_files the parent ts matches, so the whole
            // timestamp folder goes; otherwise only the _files folder.
            if (contentFolder.Parent.Name == contentFolder.Name.Replace("_files", ""))
            {
                Directory.Delete(contentFolder.Parent.FullName, true);
            }
            else
            {
                Directory.Delete(contentFolder.FullName, true);
            }

            return fileContent;

        }

        public static string EncodeBase64(byte[] bytes)
        {
            return Convert.ToBase64String(bytes);
        }

    }
}

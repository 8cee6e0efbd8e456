// A stand-in for Aspose.Pdf, done with PDFsharp: only the members that FileHelper calls.
using System;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
namespace Aspose.Pdf
{
    public class Document
    {
        internal PdfDocument Pdf;

        public Document(string path)
        {
            // Opening for changes stamps the modification date with the current time, so the
            // stored date is read from the file opened for import and put back.
            DateTime modDate = PdfReader.Open(path, PdfDocumentOpenMode.Import).Info.ModificationDate;
            Pdf = PdfReader.Open(path, PdfDocumentOpenMode.Modify);
            Pdf.Info.ModificationDate = modDate;
        }

        public void Save(string path)
        {
            Pdf.Save(path);
        }
    }

    /// <summary>
    /// PDF文档信息字典
    /// </summary>
    public class DocumentInfo
    {
        private PdfDocumentInformation info;

        public DocumentInfo(Document doc)
        {
            info = doc.Pdf.Info;
        }

        public DateTime CreationDate
        {
            get { return info.CreationDate; }
            set { info.CreationDate = value; }
        }

        public DateTime ModDate
        {
            get { return info.ModificationDate; }
            set { info.ModificationDate = value; }
        }

        public string Author
        {
            get { return info.Author; }
            set { info.Author = value; }
        }
    }
}

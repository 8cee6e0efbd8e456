/*
 * The tests build a one-page PDF and a .docx with a known author and dates. They run Main or the
 * FileHelper methods on them, then reopen the files to check the stored metadata. AssertStored
 * also expects the file's last-write time to match the modified date, and for .docx files the body
 * text to survive. FileHelper.Path is static state, so the first test points it at its own temp
 * folder before Main logs there.
 */
using System;
using System.IO;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;
namespace ResizePic
{
    public class FileHelperTests
    {
        private static readonly DateTime OldCreated = new DateTime(2001, 2, 3, 4, 5, 6);
        private static readonly DateTime OldModified = new DateTime(2002, 3, 4, 5, 6, 7);

        private static string MakePdf(string dir)
        {
            string path = Path.Combine(dir, "a.pdf");
            PdfDocument pdf = new PdfDocument();
            pdf.AddPage();
            pdf.Info.Author = "Old";
            pdf.Info.CreationDate = OldCreated;
            pdf.Info.ModificationDate = OldModified;
            pdf.Save(path);
            return path;
        }

        private static string MakeDocx(string dir)
        {
            string path = Path.Combine(dir, "b.docx");
            using (WordprocessingDocument word = WordprocessingDocument.Create(path, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                word.AddMainDocumentPart().Document = new Document(new Body(new Paragraph(new Run(new Text("Body text")))));
                word.PackageProperties.Creator = "Old";
                word.PackageProperties.Created = OldCreated;
                word.PackageProperties.Modified = OldModified;
            }
            return path;
        }

        private static void AssertStored(string path, string author, DateTime created, DateTime modified)
        {
            // The file system's last-write time is expected to equal the modified metadata, so
            // both must be set.
            Assert.Equal(modified, File.GetLastWriteTime(path));
            if (path.EndsWith(".pdf"))
            {
                PdfDocumentInformation info = PdfReader.Open(path, PdfDocumentOpenMode.Import).Info;
                Assert.Equal((author, created, modified), (info.Author, info.CreationDate, info.ModificationDate));
                return;
            }
            using (WordprocessingDocument word = WordprocessingDocument.Open(path, false))
            {
                // Value throws if a property is missing, so an absent date fails the test instead
                // of comparing a default.
                Assert.Equal((author, created, modified), (word.PackageProperties.Creator, word.PackageProperties.Created.Value, word.PackageProperties.Modified.Value));
                Assert.Equal("Body text", word.MainDocumentPart.Document.Body.InnerText);
            }
        }

        [Fact]
        public void MainRewritesDocumentsAndLogsThem()
        {
            string dir = Directory.CreateTempSubdirectory().FullName;
            // Pointing the static log path into this run's temp folder keeps rows from other runs
            // out of the log check.
            FileHelper.Path = Path.Combine(dir, "log.csv");
            string pdf = MakePdf(dir);
            // The docx sits in a subfolder, so the test also expects GetAllFiles to recurse.
            string docx = MakeDocx(Directory.CreateDirectory(Path.Combine(dir, "sub")).FullName);
            string txt = Path.Combine(dir, "c.txt");
            File.WriteAllText(txt, "text");
            // The .txt time is taken first to show that a file outside the extension list is left
            // untouched.
            DateTime txtTime = File.GetLastWriteTime(txt);

            Program.Main(new string[] { dir, ".pdf|.docx", "Alice Li", "2020-01-02 08:00", "2021-03-04 09:30" });

            foreach (string document in new string[] { pdf, docx })
            {
                AssertStored(document, "Alice Li", new DateTime(2020, 1, 2, 8, 0, 0), new DateTime(2021, 3, 4, 9, 30, 0));
            }
            Assert.Equal(txtTime, File.GetLastWriteTime(txt));
            string row = ",Alice Li,2020-01-02 08:00,2021-03-04 09:30\r\n";
            // Rows carry the raw argument text. The PDF row is expected first because its file
            // lies in the top folder.
            Assert.Equal(pdf + row + docx + row, File.ReadAllText(FileHelper.Path));
        }

        [Fact]
        public void ModifyPdfWithNoValuesKeepsTheStoredOnes()
        {
            string pdf = MakePdf(Directory.CreateTempSubdirectory().FullName);
            // An empty author here and a null one in the Word test are both expected to keep
            // "Old".
            FileHelper.ModifyPDF(pdf, "", null, null, pdf);
            AssertStored(pdf, "Old", OldCreated, OldModified);
        }

        [Fact]
        public void ModifyWordWithNoValuesKeepsTheStoredOnes()
        {
            string docx = MakeDocx(Directory.CreateTempSubdirectory().FullName);
            FileHelper.ModifyWord(docx, null, null, null, docx);
            AssertStored(docx, "Old", OldCreated, OldModified);
        }

        [Fact]
        public void GetAllFilesRules()
        {
            DirectoryInfo dir = Directory.CreateTempSubdirectory();
            File.WriteAllText(Path.Combine(dir.FullName, "report.PDF"), "");
            File.WriteAllText(Path.Combine(dir.FullName, "notes.doc"), "");
            File.WriteAllText(Path.Combine(dir.CreateSubdirectory("sub").FullName, "Report.docx"), "");

            Assert.Equal(new string[] { "report.PDF", "Report.docx" }, FileHelper.GetAllFiles(dir, null, ".pdf|.docx").ConvertAll(f => f.Name));
            // Any one keyword is enough, and matching is expected to be case-sensitive: "report"
            // selects report.PDF but not Report.docx.
            Assert.Equal(new string[] { "report.PDF" }, FileHelper.GetAllFiles(dir, new string[] { "xyz", "report" }, ".pdf|.docx").ConvertAll(f => f.Name));
            // An empty extension list is expected to take every file, notes.doc included.
            Assert.Equal(3, FileHelper.GetAllFiles(dir, null, "").Count);
            Assert.Empty(FileHelper.GetAllFiles(new DirectoryInfo(Path.Combine(dir.FullName, "missing")), null, ""));
        }
    }
}

// A stand-in for Aspose.Words, for .docx files, done with the Open XML SDK: only the members that
// FileHelper calls.
using System;
using System.IO;
using DocumentFormat.OpenXml.Packaging;
namespace Aspose.Words
{
    public class Document
    {
        private MemoryStream stream = new MemoryStream();
        private WordprocessingDocument word;
        public BuiltInDocumentProperties BuiltInDocumentProperties;

        // The file is read into memory, so Save may write back to the path it came from.
        public Document(string path)
        {
            byte[] bytes = File.ReadAllBytes(path);
            stream.Write(bytes, 0, bytes.Length);
            word = WordprocessingDocument.Open(stream, true);
            BuiltInDocumentProperties = new BuiltInDocumentProperties(word);
        }

        public void Save(string path)
        {
            word.Dispose();
            File.WriteAllBytes(path, stream.ToArray());
        }
    }

    /// <summary>
    /// 文档核心属性: Created, Modified, Creator
    /// </summary>
    public class BuiltInDocumentProperties
    {
        private WordprocessingDocument word;

        public BuiltInDocumentProperties(WordprocessingDocument word)
        {
            this.word = word;
        }

        public DateTime CreatedTime
        {
            get { return word.PackageProperties.Created.GetValueOrDefault(); }
            set { word.PackageProperties.Created = value; }
        }

        public DateTime LastSavedTime
        {
            get { return word.PackageProperties.Modified.GetValueOrDefault(); }
            set { word.PackageProperties.Modified = value; }
        }

        public string Author
        {
            get { return word.PackageProperties.Creator; }
            set { word.PackageProperties.Creator = value; }
        }
    }
}

/*
 * Gathers files from a directory tree, filtered by name keywords and extensions, and appends text
 * to a CSV log. It also rewrites author, creation and modification metadata of PDF and Word
 * documents through Aspose, then makes the saved copy's file-system timestamps match. GetAllFiles
 * recurses depth first, listing each directory's own matches before its subdirectories' matches.
 * log writes to the static Path, which callers may reassign.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
namespace ResizePic
{
    class FileHelper
    {

        /// <summary>
        /// 查找系统文件
        /// </summary>
        /// <param name="dir">指定目录</param>
        /// <param name="nameLikes">文件名包含关键字</param>
        /// <param name="extensions">文件以扩展名结尾 "|"分割多个扩展名</param>
        /// <returns></returns>
        public static List<FileInfo> GetAllFiles(DirectoryInfo dir, string[] nameLikes, string extensions)
        {
            List<FileInfo> fileList = new List<FileInfo>();
            // Any exception aborts the rest of this directory, but matches already collected are
            // still returned.
            try
            {
                foreach (FileInfo info in dir.GetFiles())
                {
                    bool has = false;
                    if (nameLikes != null)
                    {
                        foreach (string nameLike in nameLikes)
                        {
                            // Case-sensitive, culture-sensitive substring test; an empty keyword
                            // matches every name.
                            if (info.Name.IndexOf(nameLike) != -1)
                            {
                                has = true;
                                break;
                            }
                        }
                    }

                    // A null keyword array disables name filtering, while an empty array matches
                    // nothing because has stays false.
                    if (nameLikes == null || has)
                    {
                        // Entries need the leading dot: ".jpg|.PNG" matches "a.JPG", but "jpg"
                        // matches nothing; a null or empty list accepts every file.
                        if (!string.IsNullOrEmpty(extensions))
                        {
                            // The file's extension, dot included, must equal one entry of the
                            // list, ignoring case.
                            if (!string.IsNullOrEmpty(info.Extension) && Array.IndexOf(extensions.ToLower().Split('|'), info.Extension.ToLower()) != -1)
                            {
                                fileList.Add(info);
                            }
                        }
                        else
                        {
                            fileList.Add(info);
                        }
                    }
                }

                foreach (DirectoryInfo dirInfo in dir.GetDirectories())
                {
                    fileList.AddRange(GetAllFiles(dirInfo, nameLikes, extensions));
                }
            }
            catch
            {

            }
            return fileList;
        }
        /// <summary>
        /// Relative, so it resolves against the process's current directory at each write.
        /// </summary>
        public static string Path = "log.csv";
        /// <summary>
        /// 保存到日志
        /// </summary>
        /// <param name="text"></param>
        public static void log(string text)
        {
            // No newline is added, so callers supply line breaks; the file is created if absent.
            File.AppendAllText(Path, text, Encoding.UTF8);
        }

        public static void ModifyPDF(string sourcePath,string author,DateTime? createTime,DateTime? modifyTime,string savePath)
        {
            Aspose.Pdf.Document doc = new Aspose.Pdf.Document(sourcePath);
            Aspose.Pdf.DocumentInfo info = new Aspose.Pdf.DocumentInfo(doc);
            // A null argument keeps the document's existing date, which is still used below for
            // the file timestamps.
            if(createTime==null)
            {
                createTime = info.CreationDate;
            }
            else
            {
                info.CreationDate = createTime.Value;
            }

            if(modifyTime==null)
            {
                modifyTime = info.ModDate;
            }
            else
            {
                info.ModDate = modifyTime.Value;
            }

            if(!string.IsNullOrEmpty(author))
            {
                info.Author = author;
            }

            // Saving comes before setting file times, because writing the file would reset them.
            doc.Save(savePath);

            File.SetCreationTime(savePath, createTime.Value);
            File.SetLastWriteTime(savePath, modifyTime.Value);
        }
        /// <summary>
        /// Mirrors ModifyPDF using Word built-in properties, with LastSavedTime as the modification
        /// date.
        /// </summary>
        public static void ModifyWord(string sourcePath, string author, DateTime? createTime, DateTime? modifyTime, string savePath)
        {
            Aspose.Words.Document doc = new Aspose.Words.Document(sourcePath);
            if (createTime == null)
            {
                createTime = doc.BuiltInDocumentProperties.CreatedTime;
            }
            else
            {
                doc.BuiltInDocumentProperties.CreatedTime = createTime.Value;
            }

            if (modifyTime == null)
            {
                modifyTime = doc.BuiltInDocumentProperties.LastSavedTime;
            }
            else
            {
                doc.BuiltInDocumentProperties.LastSavedTime = modifyTime.Value;
            }

            if (!string.IsNullOrEmpty(author))
            {
                doc.BuiltInDocumentProperties.Author = author;
            }

            doc.Save(savePath);

            // The file's creation and write times end up equal to the metadata dates, whether
            // passed in or kept.
            File.SetCreationTime(savePath, createTime.Value);
            File.SetLastWriteTime(savePath, modifyTime.Value);
        }
        
    }
}

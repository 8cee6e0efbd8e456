/*
 * For each file FileHelper.GetAllFiles returns, Main sets author and times in place, using
 * ModifyPDF for PDFs and ModifyWord for all others, then logs and prints the path.
 */
using System;
using System.IO;
namespace ResizePic
{
    class Program
    {
        /// <summary>
        /// 修改目录下PDF和Word文件的作者, 创建时间和修改时间, 并记录到日志
        /// </summary>
        /// <param name="args">目录 扩展名 作者 创建时间 修改时间 [文件名关键字 ...], 空值保留文档原值</param>
        public static void Main(string[] args)
        {
            if (args.Length < 5)
            {
                Console.WriteLine("ResizePic <folder> <extensions> <author> <createTime> <modifyTime> [nameLike ...]");
                return;
            }
            // An empty argument becomes null, which keeps the document's stored time. Text that
            // DateTime.Parse rejects throws before any file is touched.
            DateTime? createTime = args[3] == "" ? null : DateTime.Parse(args[3]);
            DateTime? modifyTime = args[4] == "" ? null : DateTime.Parse(args[4]);
            string[] nameLikes = args.Length > 5 ? args[5..] : null;
            foreach (FileInfo file in FileHelper.GetAllFiles(new DirectoryInfo(args[0]), nameLikes, args[1]))
            {
                if (file.Extension.ToLower() == ".pdf")
                {
                    FileHelper.ModifyPDF(file.FullName, args[2], createTime, modifyTime, file.FullName);
                }
                else
                {
                    FileHelper.ModifyWord(file.FullName, args[2], createTime, modifyTime, file.FullName);
                }
                // The log gets the raw argument text, so an empty time shows up as an empty field.
                FileHelper.log(file.FullName + "," + args[2] + "," + args[3] + "," + args[4] + "\r\n");
                Console.WriteLine(file.FullName);
            }
        }
    }
}

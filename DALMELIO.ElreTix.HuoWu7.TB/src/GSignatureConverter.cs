/*
 * Builds merged PDF documents for a solution from its PDF, HTML and attachment files, and logs or
 * checks the results. Each builder collects an ordered list of Outline entries, each a bookmark
 * title and a source file path, and passes it to PDFHelper.MergePdfFilesInsertFileName. That call
 * takes a scratch file under ServiceManager.ExesRoot, the destination, the cover, page-number and
 * catalog flags, and a line-wrapped watermark. Bill files for a bid section live under the current
 * solution's WorkDir, in a folder named after the BQSort and then the bid GUID. The signed-PDF
 * helpers below expect the signed file that the string-returning BQItemToPDF overload points to.
 */
using System;
using System.Collections.Generic;
using DALMELIO.Framework;
using System.Collections.ObjectModel;
using System.IO;
using DALMELIO.ComnPkg;
using System.Windows.Controls;

namespace DALMELIO.ElreTix.HuoWu7.TB
{
    /// <summary>
    /// Every member is static, so no state is kept between calls apart from the files on disk.
    /// </summary>
    public class GSignatureConverter
    {
        /// <summary>
        /// 获取所有的签章
        /// </summary>
        static List<Outline> GetOutLines(ObservableCollection<TemplateNode> nodes, Outline parent)
        {
            // Walks the tree depth-first and returns a flat list in tree order.
            List<Outline> outlines = new List<Outline>();
            foreach (TemplateNode node in nodes)
            {
                // Only visible, non-mark nodes become entries; the else branch handles mark nodes
                // and hidden nodes.
                if (!node.MarkNode && node.IsVisible)
                {
                    string filepath = string.Empty;
                    // A user-supplied file takes priority over the node's default file.
                    if (node.HasUserFile())
                        filepath = node.UserFilePath();
                    else
                        filepath = node.FilePath();

                    // An HTML node is converted from its default FilePath, not from any user file,
                    // and the resulting PDF replaces the chosen path.
                    if (node.IsHtml())//如果是 html格式，需要先保存成PDF
                    {
                        // For example, a.html becomes a.pdf in the same folder, and it overwrites
                        // any earlier conversion.
                        filepath = Path.ChangeExtension(node.FilePath(), FileExt.PDF);
                        HtmlHelper.SaveHtmlToPDF(node.FilePath(), node.PageModel, filepath);
                    }
                    // A missing source stops the whole merge with an exception rather than
                    // skipping the node.
                    if (!File.Exists(filepath))
                        throw new Exception(string.Format("缺失文件[{0}]", filepath));
                    if (!node.IsVisible)
                        continue;
                    // Parent is the value passed in; the recursion below never makes a node the
                    // parent of its children.
                    Outline outline = new Outline
                    {
                        title = node.BookMark,
                        target = filepath,
                        Parent = parent,
                    };
                    outlines.Add(outline);
                }
                else
                {

                    // A visible mark node adds its children at the same level as itself; a hidden
                    // node drops its whole subtree.
                    if (node.IsVisible)
                        outlines.AddRange(GetOutLines(node.ChildNodes, parent));
                }
            }
            return outlines;
        }

        /// <summary>
        /// 打开生成pdf文件 IEB
        /// </summary>
        ///<param name="isContaisCover">是否包含标段封标</param>
        ///<param name="isContainsPageNo">是否包含页码</param>
        public static void TemplateToPDF(ObservableCollection<TemplateNode> list, string dest, bool isContaisCover, bool isContainsPageNo, bool isContainsCatalog, string watermark)
        {
            // Taken before collecting outlines, so HTML conversion time is included in the logged
            // merge time.
            DateTime startTime = DateTime.Now;
            List<Outline> outlines = GetOutLines(list, null);
            string temp = Path.Combine(ServiceManager.ExesRoot, "temp.pdf");
            // The watermark is wrapped at 94 before it is passed in.
            DALMELIO.Framework.PDFHelper.MergePdfFilesInsertFileName(temp, dest, outlines, isContaisCover, isContainsPageNo, isContainsCatalog, PDFHelper.InsertNewLines(watermark, 94));

            Dictionary<string, string> other = new Dictionary<string, string>();
            other.Add("文件名称", Path.GetFileName(dest));
            // Size is rounded up to whole megabytes, so a 1.2 MB file logs as 2 MB and an empty
            // file as 0 MB.
            other.Add("文件大小", string.Format("{0} MB", Math.Ceiling(new FileInfo(dest).Length / 1024d / 1024d)));
            other.Add("合并耗时", string.Format("{0} 秒", (DateTime.Now - startTime).TotalSeconds));
            // Logs under the same action type that DYFileToPDF uses.
            ServiceManager.LogAction(FnSort.合并招标文件, other);
        }

        /// <summary>
        /// 打开生成pdf文件
        /// </summary>
        ///<param name="isContaisCover">是否包含标段封标</param>
        ///<param name="isContainsPageNo">是否包含页码</param>
        public static void BQItemToPDF(string bidguid, string bidname, string dest, BQSort sort, bool isContaisCover, bool isContainsPageNo, bool isContainsCatalog, string watermark)
        {
            DateTime startTime = DateTime.Now;
            List<Outline> outlines = new List<Outline>();
            string path = "";
            // The cover is optional and is added first when it exists.
            path = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, sort.Name(), bidguid, "封面.pdf");
            if (File.Exists(path)) outlines.Add(new Outline { title = "封面", target = path });
            // The general notes are optional and are placed after the cover.
            path = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, sort.Name(), bidguid, "总说明.pdf");
            if (File.Exists(path)) outlines.Add(new Outline { title = "总说明", target = path });
            path = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, sort.Name(), bidguid, "工程量清单.pdf");
            // The bill of quantities is required, and its bookmark takes the sort's Name rather
            // than a fixed title.
            if (!File.Exists(path)) throw new Exception(string.Format("标段：{0}缺失文件[工程量清单.pdf]", bidname));
            outlines.Add(new Outline { title = sort.Name(), target = path });
            string temp = Path.Combine(ServiceManager.ExesRoot, "temp.pdf");
            PDFHelper.MergePdfFilesInsertFileName(temp, dest, outlines, isContaisCover, isContainsPageNo, isContainsCatalog, PDFHelper.InsertNewLines(watermark, 94));
            Dictionary<string, string> other = new Dictionary<string, string>();
            other.Add("文件名称", Path.GetFileName(dest));
            other.Add("文件大小", string.Format("{0} MB", Math.Ceiling(new FileInfo(dest).Length / 1024d / 1024d)));
            other.Add("合并耗时", string.Format("{0} 秒", (DateTime.Now - startTime).TotalSeconds));
            ServiceManager.LogAction(FnSort.合并招标文件, other);
        }

        /// <summary>
        /// 打开生成pdf文件
        /// </summary>
        ///<param name="isContaisCover">是否包含标段封标</param>
        ///<param name="isContainsPageNo">是否包含页码</param>
        public static string BQItemToPDF(bool isPDFHasChanged, string bidguid, string bidname, BQSort sort, bool isContaisCover, bool isContainsPageNo, bool isContainsCatalog, string watermark)
        {
            // The output folder and file name use ToSafeString, while the source paths below use
            // Name.
            var destStr = sort.ToSafeString();
            string dest = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, destStr, bidguid, string.Format("签章{0}.pdf", destStr));
            // When the flag is set, nothing is rebuilt, so an existing signed PDF at dest is left
            // untouched.
            if (isPDFHasChanged)
            {
                return dest;
            }
            List<Outline> outlines = new List<Outline>();
            string path = "";
            path = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, sort.Name(), bidguid, "封面.pdf");
            if (File.Exists(path)) outlines.Add(new Outline { title = "封面", target = path });
            path = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, sort.Name(), bidguid, "总说明.pdf");
            if (File.Exists(path)) outlines.Add(new Outline { title = "总说明", target = path });
            path = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, sort.Name(), bidguid, "工程量清单.pdf");
            if (!File.Exists(path)) throw new Exception(string.Format("标段：{0}缺失文件[工程量清单.pdf]", bidname));
            outlines.Add(new Outline { title = sort.Name(), target = path });
            string temp = Path.Combine(ServiceManager.ExesRoot, "temp.pdf");
            // The watermark is wrapped at 100 here, and unlike the void overload this one writes
            // no log entry.
            PDFHelper.MergePdfFilesInsertFileName(temp, dest, outlines, isContaisCover, isContainsPageNo, isContainsCatalog, PDFHelper.InsertNewLines(watermark, 100));
            // Callers get the signed-file path that CheckBQItemFilesSealCount and CopyBQItemFiles
            // later rebuild from the same parts.
            return dest;
        }

        /// <summary>
        /// 检查是否已经盖章，未盖章抛出异常
        /// </summary>
        public static void CheckBQItemFilesSealCount(string bidGUID, string bidName, BQSort sort)
        {
            var destStr = sort.ToSafeString();
            // The path matches the dest built by the string-returning BQItemToPDF overload, and a
            // count of zero or less counts as unsigned.
            if (GSignature.GetSealCount(Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, string.Format("{0}\\{1}\\签章{2}.pdf", destStr, bidGUID, destStr))) <= 0)
            {
                throw new Exception(string.Format("标段：{0}的{1}没有签章", bidName, destStr));
            }
        }

        /// <summary>
        /// 只主文件和附件（主要是Excel和Word）
        /// </summary>
        public static void CopyBQItemFiles(string bidGUID, string bidName, BQSort sort, string dest_PDF_Path, string dest_EXT_FileNameWithoutExtension = "")
        {
            var destStr = sort.ToSafeString();
            // The path is built the same way as the dest of the string-returning BQItemToPDF
            // overload.
            string source_PDF_Path = WorkDir(string.Format("{0}\\{1}\\签章{2}.pdf", destStr, bidGUID, destStr));//这个肯定存在的

            GIssuance.File.FileCopy(source_PDF_Path, dest_PDF_Path);//pdf签章文件直接考过去

            // An empty base name defaults to the PDF destination without its extension, so the
            // attachment sits next to the copied PDF.
            if (string.IsNullOrEmpty(dest_EXT_FileNameWithoutExtension))
            {
                dest_EXT_FileNameWithoutExtension = Path.Combine(Path.GetDirectoryName(dest_PDF_Path), Path.GetFileNameWithoutExtension(dest_PDF_Path));
            }

            // The attachment is described by a JSON file in the same folder as the signed PDF;
            // without that file only the PDF is copied.
            string BQPath = Path.Combine(Path.GetDirectoryName(source_PDF_Path), "清单.json");
            if (File.Exists(BQPath))
            {
                string json = File.ReadAllText(BQPath);
                EXTFileInfo extFile_ = JsonHelper.DeserializeObject<EXTFileInfo>(json);

                string source_EXT_Path = Path.Combine(Path.GetDirectoryName(source_PDF_Path), extFile_.EXTFileName);
                // The attachment keeps its own extension, so with a PDF destination of out\a.pdf
                // and an EXTFileName of x.xlsx the copy goes to out\a.xlsx.
                string dest_EXT_Path = dest_EXT_FileNameWithoutExtension + Path.GetExtension(extFile_.EXTFileName);
                GIssuance.File.FileCopy(source_EXT_Path, dest_EXT_Path);//附件文件直接拷过去
            }
        }

        /// <summary>
        /// 只主文件和附件（主要是Excel和Word）
        /// </summary>
        public static string GetExtensionOfEnclosure(string bidGUID, BQSort sort)
        {
            // Stays empty when no 清单.json exists, so callers get an empty string rather than null.
            string _extStr = string.Empty;
            var destStr = sort.ToSafeString();
            string _checkStr = WorkDir(string.Format("{0}\\{1}\\清单.json", destStr, bidGUID));
            if (File.Exists(_checkStr))
            {
                string json = File.ReadAllText(_checkStr);
                EXTFileInfo extFile_ = JsonHelper.DeserializeObject<EXTFileInfo>(json);
                // Path.GetExtension includes the leading dot, for example ".docx".
                _extStr = Path.GetExtension(extFile_.EXTFileName);
            }
            return _extStr;
        }


        /// <summary>
        /// Resolves a relative path against the current solution's working directory, which is read
        /// again on each call.
        /// </summary>
        static string WorkDir(string value)
        {
            return Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, value);
        }

        /// <summary>
        /// 打开答疑文件
        /// </summary>
        public static void DYFileToPDF(string dest, bool isContaisCover, bool isContainsPageNo, bool isContainsCatalog, string watermark)
        {
            DateTime startTime = DateTime.Now;
            List<Outline> outlines = new List<Outline>();
            // The Q&A merge has a single required source and no optional parts.
            string path = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, "答疑", "答疑说明.pdf");
            if (!File.Exists(path)) throw new Exception("缺失文件[答疑说明.pdf]");
            outlines.Add(new Outline { title = "答疑说明", target = path });
            string temp = Path.Combine(ServiceManager.ExesRoot, "temp.pdf");
            // The watermark wrap width matches TemplateToPDF.
            PDFHelper.MergePdfFilesInsertFileName(temp, dest, outlines, isContaisCover, isContainsPageNo, isContainsCatalog, PDFHelper.InsertNewLines(watermark, 94));

            Dictionary<string, string> other = new Dictionary<string, string>();
            other.Add("文件名称", Path.GetFileName(dest));
            // Logged the same way as the other merges, with the size rounded up to whole
            // megabytes.
            other.Add("文件大小", string.Format("{0} MB", Math.Ceiling(new FileInfo(dest).Length / 1024d / 1024d)));
            other.Add("合并耗时", string.Format("{0} 秒", (DateTime.Now - startTime).TotalSeconds));
            ServiceManager.LogAction(FnSort.合并招标文件, other);
        }
    }




}

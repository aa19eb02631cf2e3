/*
 * Static helpers for hashing, Base64 and file conversion, tender-file unpacking, template-node
 * visibility and version comparison. Several helpers build on one another. ConvertToBase64 and
 * ConvertFromBase64 chain FileToBase64Str or FileToStr with StrToFile or Base64StrToFile.
 * GetEpointEhashByString writes a string to a temporary file so that GetSHA1HashByEpoint can hash
 * it. GetZBFile reads an XML envelope, decodes its Base64 payload to a zip, checks its signature,
 * unpacks it and returns one bookmark value from PBZB.xml, writing the shared static zbVersion on
 * the way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using DALMELIO.ComnPkg;
using System.Collections.ObjectModel;
using System.Xml;
using DALMELIO.Framework;

namespace DALMELIO.ElreTix.Common
{
    /// <summary>
    /// Holds only static members, and its one piece of mutable state is zbVersion, which GetZBFile
    /// writes.
    /// </summary>
    public class ElreTixCommon
    {
        /// <summary>
        /// 根据字符串获取Sha1Hash值
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string GetSha1HashByString(string input)
        {
            // The text is encoded as UTF-8 before hashing, so the digest depends on that encoding,
            // and a null input throws from GetBytes.
            byte[] StrRes = Encoding.UTF8.GetBytes(input);
            SHA1 iSha = new SHA1CryptoServiceProvider();
            byte[] iResult = iSha.ComputeHash(StrRes);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < iResult.Length; i++)
            {
                // Each byte becomes two lowercase hex digits and the whole string is then
                // upper-cased, giving 40 uppercase characters for the 20-byte digest; for example,
                // byte 0x0a gives "0a" and then "0A".
                sb.Append(iResult[i].ToString("x2"));
            }
            return sb.ToString().ToUpper();
        }

        /// <summary>
        /// 根据文件路径获取Sha1Hash值
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string GetSha1HashByFile(string input)
        {
            // The output has the same uppercase, unseparated hex form as GetSha1HashByString, but
            // it is computed over the raw file bytes rather than UTF-8 text.
            return HashFile(input, "sha1");
        }
        private static string HashFile(string fileName, string algName)
        {
            // A missing path gives an empty string instead of an exception, so callers must treat
            // empty as failure.
            if (!System.IO.File.Exists(fileName))
                return string.Empty;

            FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            byte[] hashBytes = HashData(fs, algName);
            fs.Close();
            return ByteArrayToHexString(hashBytes);
        }

        private static string ByteArrayToHexString(byte[] buf)
        {
            // BitConverter gives uppercase pairs joined by dashes, so {0xAB, 0x01} becomes "AB-01"
            // and then "AB01" once the dashes are removed.
            return BitConverter.ToString(buf).Replace("-", "");
        }

        private static byte[] HashData(Stream stream, string algName)
        {
            HashAlgorithm alg;
            if (algName == null)
            {
                throw new ArgumentNullException("algName 不能为 null");
            }
            // The name is matched case-insensitively: "SHA1" or "sha1" selects SHA-1, "md5" in any
            // case selects MD5, and any other name throws.
            if (string.Compare(algName, "sha1", true) == 0)
            {
                alg = SHA1.Create();
            }
            else
            {
                if (string.Compare(algName, "md5", true) != 0)
                {
                    throw new Exception("algName 只能使用 sha1 或 md5");
                }
                alg = MD5.Create();
            }
            // The hash covers the stream from its current position to the end; HashFile passes a
            // freshly opened stream, so the whole file is hashed.
            return alg.ComputeHash(stream);
        }

        /// <summary>
        /// 根据文件路径获取和交易平台上传签章文件获取的Hash值一致的哈希
        /// </summary>
        /// <param name="pathName"></param>
        /// <returns></returns>
        public static string GetSHA1HashByEpoint(string pathName)
        {
            // The file is read as text through StreamReader, up to 1,048,576 chars at a time, and
            // the running SHA-1 state is fed incrementally, so the complete digest exists only
            // after TransformFinalBlock.
            SHA1CryptoServiceProvider SHA = new SHA1CryptoServiceProvider();
            SHA.Initialize();

            int BufferSize = 1024 * 1024;  //缓存空间               
            char[] buffer = new char[BufferSize]; //缓存数组            
            byte[] tmpByte = new byte[BufferSize];

            int readLen = 0;	//返回实际读取数组长度
            bool endRead = false;
            StreamReader sr = new StreamReader(pathName);
            // Read returns the count of chars read, and 0 at end of stream, so this condition is
            // always true and the loop ends only through the break after TransformFinalBlock.
            while ((readLen = sr.Read(buffer, 0, BufferSize)) >= 0)
            {
                // The whole char buffer is encoded to UTF-8, and then the first readLen bytes of
                // that result are passed to the hash.
                tmpByte = Encoding.UTF8.GetBytes(buffer);
                // A full chunk goes to TransformBlock and the loop continues; any shorter read is
                // treated as the last chunk, including a read of 0 chars when the file length is
                // an exact multiple of the buffer.
                if (readLen == BufferSize)
                {
                    SHA.TransformBlock(tmpByte, 0, readLen, tmpByte, 0);

                }
                else
                {
                    endRead = true;
                    SHA.TransformFinalBlock(tmpByte, 0, readLen);
                }
                if (endRead) break;
            }
            sr.Close();
            //hash值
            byte[] HashResult = SHA.Hash;
            SHA.Clear();
            //转为40位字符串
            StringBuilder sb = new StringBuilder(40);
            // Each of the 20 digest bytes is written as two uppercase hex digits, giving the 40
            // characters the builder was sized for.
            for (int i = 0; i < HashResult.Length; i++)
                sb.Append(HashResult[i].ToString("X2"));

            return sb.ToString();
        }

        /// <summary>
        /// 从Base64编码文本转换
        /// </summary>
        /// <param name="Str"></param>
        /// <returns></returns>
        public static string FromBase64Str(string Str)
        {
            // The decoded bytes are read with Encoding.Default to match ToBase64Str, whereas
            // EncodeBase64 and DecodeBase64 use UTF-8; the two pairs can give different results
            // for non-ASCII text wherever Encoding.Default is not UTF-8.
            byte[] outputBytes = Convert.FromBase64String(Str);
            return Encoding.Default.GetString(outputBytes);
        }

        /// <summary>
        /// Base64编码
        /// </summary>
        /// <param name="Str"></param>
        /// <returns></returns>
        public static string ToBase64Str(string Str)
        {
            byte[] inputBytes = Encoding.Default.GetBytes(Str);
            return Convert.ToBase64String(inputBytes);
        }

        /// <summary>
        /// 文件到Base64Str
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static string FileToBase64Str(string filePath)
        {
            string result = string.Empty;
            try
            {
                // Any error, such as a missing or locked file, returns an empty string.
                // ConvertToBase64 then writes nothing and returns false.
                using (FileStream fs = new FileStream(filePath, FileMode.Open))
                {
                    // The whole file is loaded into one array sized by its length, so memory use
                    // grows with file size; an empty file gives an empty Base64 string, which
                    // ConvertToBase64 treats as failure.
                    byte[] fileBt = new byte[fs.Length];
                    fs.Read(fileBt, 0, fileBt.Length);
                    result = Convert.ToBase64String(fileBt);
                    fs.Close();
                }
                return result;
            }
            catch (Exception)
            {
                return result;

            }

        }

        /// <summary>
        /// 将Base64编码的字符串转换为文件
        /// </summary>
        /// <param name="base64Str"></param>
        /// <param name="outPath">文件绝对路径</param>
        /// <returns></returns>
        public static bool Base64StrToFile(string base64Str, string outPath)
        {

            // Invalid Base64 throws a FormatException here, and FileMode.Create overwrites any
            // existing file at outPath; the method returns true whenever it doesn't throw.
            byte[] valBytes = Convert.FromBase64String(base64Str);
            using (FileStream fs = new FileStream(outPath, FileMode.Create, FileAccess.Write))
            {
                fs.Write(valBytes, 0, valBytes.Length);
                fs.Flush();
            }
            return true;
        }

        /// <summary>
        /// 文件到Str
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static string FileToStr(string filePath)
        {
            string result = string.Empty;
            try
            {
                // Any error returns an empty string. ConvertFromBase64 then writes nothing and
                // returns false.
                using (FileStream fs = new FileStream(filePath, FileMode.Open))
                {
                    byte[] fileBt = new byte[fs.Length];
                    fs.Read(fileBt, 0, fileBt.Length);
                    // The bytes are decoded as UTF-8, matching StrToFile, so text written by
                    // StrToFile reads back as the same string.
                    result = Encoding.UTF8.GetString(fileBt);
                    fs.Close();
                }
                return result;
            }
            catch (Exception)
            {
                return result;

            }

        }

        /// <summary>
        /// 将字符串转换为UTF8的文件
        /// </summary>
        /// <param name="Str"></param>
        /// <param name="outPath">文件绝对路径</param>
        /// <returns></returns>
        public static bool StrToFile(string Str, string outPath)
        {

            // FileMode.Create truncates an existing file, and the bytes come straight from
            // GetBytes, so no byte-order mark is written; the method returns true unless writing
            // throws.
            byte[] valBytes = Encoding.UTF8.GetBytes(Str);
            using (FileStream fs = new FileStream(outPath, FileMode.Create, FileAccess.Write))
            {
                fs.Write(valBytes, 0, valBytes.Length);
                fs.Flush();
            }
            return true;
        }

        /// <summary>
        /// 根据证书获取证书文件
        /// </summary>
        /// <param name="AFileName">证书文件</param>
        /// <param name="A64FileName">A64FileName</param>
        /// <returns></returns>
        public static bool ConvertToBase64(string AFileName, string A64FileName)
        {
            // The chain runs from file bytes to Base64 text to a UTF-8 text file; for example, a
            // 3-byte file becomes a 4-character Base64 file.
            var base64Str = FileToBase64Str(AFileName);
            if (string.IsNullOrEmpty(base64Str)) return false;
            return StrToFile(base64Str, A64FileName);
        }


        /// <summary>
        /// 获取证书文件
        /// </summary>
        /// <param name="A64FileName"></param>
        /// <param name="AFileName">证书文件</param>
        /// <returns></returns>
        public static bool ConvertFromBase64(string A64FileName, string AFileName)
        {

            // The Base64 text file is read as UTF-8 and decoded back to the original bytes, the
            // reverse of ConvertToBase64. A file that can't be read gives false.
            var base64Str = FileToStr(A64FileName);
            // An empty text file and a read failure both arrive here as an empty string, and both
            // stop before any decoding.
            if (string.IsNullOrEmpty(base64Str)) return false;
            return Base64StrToFile(base64Str, AFileName);
        }

        /// <summary>
        /// 正常字符编码为Base64(都是UTF8编码)
        /// </summary>
        /// <param name="normalStr">正常字符串</param>
        /// <returns>Base64字符串</returns>
        public static String EncodeBase64(String normalStr)
        {
            // For example, "ab" gives bytes 0x61 0x62 and the Base64 string "YWI=".
            byte[] bytes = Encoding.UTF8.GetBytes(normalStr);
            return Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// Base64解码为正常字符串
        /// </summary>
        /// <param name="base64Str">Base64字符串</param>
        /// <returns>正常字符串(UTF8编码)</returns>
        public static String DecodeBase64(String base64Str)
        {
            // This is the reverse of EncodeBase64: "YWI=" decodes back to "ab", and invalid Base64
            // throws.
            byte[] bytes = Convert.FromBase64String(base64Str);
            return Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// 按照交易平台格式获取Ehash
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static string GetEpointEhashByFile(string file)
        {
            // The call is passed on unchanged, and GetEpointEhashByString reaches the same routine
            // through a temporary file.
            return GetSHA1HashByEpoint(file);
        }
        /// <summary>
        /// 按照交易平台格式获取Ehash
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string GetEpointEhashByString(string str)
        {
            // The temporary file has a fixed name in the application base directory, and any
            // leftover copy is deleted first so that stale content can't enter the hash.
            string tmpEhashFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Ehash.temp";
            if (File.Exists(tmpEhashFile))
                File.Delete(tmpEhashFile);
            try
            {
                if (!StrToFile(str, tmpEhashFile))
                    throw new Exception("StrToFile Error：字符串另存成文件失败！");
                // Because StrToFile writes UTF-8 without a byte-order mark, the result equals what
                // GetEpointEhashByFile gives for a file holding those same bytes.
                return GetSHA1HashByEpoint(tmpEhashFile);
            }
            finally
            {
                // This finally block removes the temporary file whether hashing succeeds or
                // throws.
                if (File.Exists(tmpEhashFile))
                    File.Delete(tmpEhashFile);
            }

        }


        /// <summary>
        /// 解密加签后的招标文件
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string GetZBFile(string path)
        {
            // The value stays empty for any extension other than .jszf and when no matching
            // bookmark is found.
            string DqzyValue = "";

            // Each call extracts into its own folder under datas/views, named by the current tick
            // count, and that folder is not removed here.
            string sTempPath = Path.Combine(ServiceManager.AppRoot, "datas", "views", DateTime.Now.Ticks.ToString());
            string sExt = Path.GetExtension(path).ToLower();

            // The extension was lower-cased, so ".JSZF" also matches.
            if (sExt == ".jszf")
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(path);
                // The ZBFile root must hold the Base64 zip, its signature, a public key and
                // SoftVersion, checked in that order; the first missing or empty element throws.
                string ZBFileContent = (xmlDoc.SelectSingleNode("ZBFile/ZBFileContent") as XmlElement)?.InnerText;
                if (string.IsNullOrEmpty(ZBFileContent))
                    throw new Exception("文件信息损坏：ZBFileContent为空！");

                string ZBFileDigitalSignal = (xmlDoc.SelectSingleNode("ZBFile/ZBFileDigitalSignal") as XmlElement)?.InnerText;
                if (string.IsNullOrEmpty(ZBFileDigitalSignal))
                    throw new Exception("文件信息损坏：ZBFileDigitalSignal为空！");

                string ZBRPublicKey = (xmlDoc.SelectSingleNode("ZBFile/ZBRPublicKey") as XmlElement)?.InnerText;
                if (string.IsNullOrEmpty(ZBRPublicKey))
                    throw new Exception("文件信息损坏：ZBRPublicKey为空！");

                // zbVersion is assigned before the later steps run, so it keeps the new value even
                // when signature checking or unpacking throws afterwards.
                zbVersion = (xmlDoc.SelectSingleNode("ZBFile/SoftVersion") as XmlElement)?.InnerText;
                if (string.IsNullOrEmpty(zbVersion))
                    throw new Exception("文件信息损坏：SoftVersion为空！");

                if (!Directory.Exists(sTempPath))
                    Directory.CreateDirectory(sTempPath);

                // The payload is written to disk as a zip, and the signature is checked against
                // that file before anything is unpacked.
                Base64StrToFile(ZBFileContent, Path.Combine(sTempPath, "招标文件.zip"));
                try
                {
                    if (!Framework.GIssuance.Security.VerifySign(Path.Combine(sTempPath, "招标文件.zip"), ZBFileDigitalSignal, ZBRPublicKey))
                        throw new Exception("文件解密或校验签名失败");
                }
                catch (Exception er)
                {
                    // This one HResult is replaced by a message about certificate registration and
                    // the CA device, and every other error is rethrown unchanged.
                    if (er.HResult == -2146232800)
                    {
                        throw new Exception("证书未注册到系统中，请确认已安装CA驱动并接入CA锁。");
                    }
                    throw;
                }
                string DacheckPath = Path.Combine(sTempPath, "招标文件");

                // The archive is tested first, so a damaged zip throws with its own message before
                // extraction starts.
                if (!Framework.ZipHelper.CheckZip(Path.Combine(sTempPath, "招标文件.zip")))
                    throw new Exception("文件损坏，未能解包");

                Framework.ZipHelper.UnZipFile(Path.Combine(sTempPath, "招标文件.zip"), DacheckPath);
                if (!Framework.GIssuance.File.IsExists(Path.Combine(DacheckPath, "PBZB.xml")))
                    throw new Exception("验证不通过[缺失 PBZB.xml]");

                XmlDocument doc = new XmlDocument();
                doc.Load(Path.Combine(DacheckPath, "PBZB.xml"));
                // The loop returns the MarkValue of the first ZBInfoMx entry whose BookMarkName is
                // 地区专业标识.
                XmlNodeList nodes = doc.SelectNodes("XiangMuInfo/BiaoShu/ZBInfo/ZBInfoMx");
                if (nodes != null)
                {
                    foreach (XmlNode node in nodes)
                    {
                        string bookMarkName = node.Attributes["BookMarkName"].Value;
                        if (bookMarkName == "地区专业标识")
                        {
                            DqzyValue = node.Attributes["MarkValue"].Value;
                            break;
                        }
                    }
                }
            }
            return DqzyValue;

        }

        /// <summary>
        /// Shared state written only by GetZBFile from the SoftVersion element; it holds the value
        /// from the last .jszf file processed and is empty until one is read.
        /// </summary>
        public static string zbVersion = "";

        /// <summary>
        /// 盐城特有需求：设置指定书签节点的可见性
        /// </summary>
        /// <param name="nodes"></param>
        public static void SetTemplateNodeVisible(ObservableCollection<TemplateNode> nodes, string BookMark, bool visible)
        {
            // If the bookmark is found at this level, only that first match changes and its
            // children are not visited. Otherwise every child list is searched recursively, so
            // each separate branch that contains the bookmark gets one match updated.
            TemplateNode node = nodes.FirstOrDefault(p => p.BookMark.Equals(BookMark));
            if (node != null)
            {
                node.IsVisible = visible;

            }
            else
            {
                foreach (var n in nodes)
                {
                    if (n.ChildNodes != null && n.ChildNodes.Count > 0)
                    {
                        SetTemplateNodeVisible(n.ChildNodes, BookMark, visible);
                    }
                }
            }
        }

        /// <summary>
        /// 盐城特有需求：设置要签章的节点
        /// </summary>
        /// <param name="nodes"></param>
        public static ObservableCollection<检查签章文件> SetSignatureCheckFile(List<TemplateNode> nodes)
        {
            // Only the top-level list is scanned, and children are not visited. Each visible node
            // gives one entry named by its bookmark plus ".pdf", so bookmark "A" gives "A.pdf".
            ObservableCollection<检查签章文件> 检查签章文件s = new ObservableCollection<检查签章文件>();
            foreach (var node in nodes)
            {
                if (node.IsVisible)
                {
                    检查签章文件s.Add(new 检查签章文件()
                    {
                        文件路径 = node.BookMark + ".pdf",
                    });

                }
            }
            return 检查签章文件s;
        }

        /// <summary>
        /// 盐城特有需求：设置全部节点的可见性
        /// </summary>
        /// <param name="nodes"></param>
        public static void SetTemplateNodesVisible(ObservableCollection<TemplateNode> nodes, bool visible)
        {
            // Every node in the tree is set, depth first, and a null entry is skipped together
            // with its children.
            foreach (var node in nodes)
            {
                if (node != null)
                {
                    node.IsVisible = visible;
                    if (node.ChildNodes != null && node.ChildNodes.Count > 0)
                    {
                        SetTemplateNodesVisible(node.ChildNodes, visible);

                    }
                }
            }
        }

        /// <summary>
        /// 盐城是否需要 投标人市场信用评价设置 属性在程序中是否显示出来
        /// </summary>
        /// <returns></returns>
        public static bool 是否需要投标人市场信用评价设置是否显示()
        {
            // The result is true when the current project's creation version is at least the fixed
            // threshold, and false when that version is empty.
            string CreateVers = ServiceManager.SlnService.CurrentSln.Project.CreateVers;

            if (projectCreateVersionMorepointVersion(CreateVers, "7.8.2015.4620"))
                return true;
            else
                return false;
        }

        /// <summary>
        /// 盐城是否需要 招投标监管系统--其他评标区--扣分项设置 
        /// </summary>
        /// <returns></returns>
        public static bool 是否需要扣分项设置是否显示()
        {
            string CreateVers = ServiceManager.SlnService.CurrentSln.Project.CreateVers;

            // The check is the same as the one above, but against a later threshold.
            if (projectCreateVersionMorepointVersion(CreateVers, "7.8.2015.4640"))
                return true;
            else
                return false;
        }

        /// <summary>
        /// 工程版本是否大于等于指定版本
        /// </summary>
        /// <param name="projectCreateVersion">工程版本号</param>
        /// <param name="pointVersion">程序版本号</param>
        /// <returns></returns>
        public static bool projectCreateVersionMorepointVersion(string projectCreateVersion, string pointVersion)
        {
            try
            {
                // Empty values give false instead of an exception, while malformed strings still
                // throw from the Version constructor.
                if (string.IsNullOrEmpty(projectCreateVersion) || string.IsNullOrEmpty(pointVersion))
                    return false;

                // System.Version compares part by part, so "7.8.2015.4640" is at least
                // "7.8.2015.4620" because 4640 > 4620, and "7.10" ranks above "7.9".
                Version pVersion = new Version(projectCreateVersion);
                Version curVersion = new Version(pointVersion);

                //如果大于等于 
                if (pVersion >= curVersion)
                    return true;

                return false;
            }
            catch (Exception er)
            {
                throw er;
            }
        }

        /// <summary>
        /// 是否可以打开工程
        /// <para>公共使用：检查工程版本是否过高</para>
        /// </summary>
        /// <param name="projectCreateVersion"></param>
        /// <param name="curModuleVersion">当前程序版本</param>
        /// <returns></returns>
        public static bool projectCanOpen(string projectCreateVersion, string curModuleVersion)
        {
            try
            {
                // Unlike projectCreateVersionMorepointVersion, empty inputs throw here with
                // messages for the user instead of returning false.
                if (string.IsNullOrEmpty(projectCreateVersion))
                {
                    throw new Exception("没有获取到当前工程的版本号，当前工程文件可能已经损坏。打开工程失败，请重新新建工程！");
                }

                if (string.IsNullOrEmpty(curModuleVersion))
                {
                    throw new Exception("没有获取到当前程序的版本号，当前程序文件可能已经损坏。打开工程失败，请重新安装程序！");
                }

                Version pVersion = new Version(projectCreateVersion);
                Version curVersion = new Version(curModuleVersion);

                // Opening is refused only when the project version is higher than the program's,
                // and equal versions pass.
                if (pVersion > curVersion)
                    return false;

                return true;
            }
            catch (Exception er)
            {
                throw er;
            }
        }

        /// <summary>
        /// 盐城是否可以打开这个工程
        /// </summary>
        /// <param name="projectVersion">project版本</param>
        /// <returns></returns>
        public static bool HWCanOpenProject(string projectVersion)
        {
            try
            {
                // A null or malformed version throws, and the comparison is strict, so a project
                // at exactly 7.8.2015.4970 gives false.
                Version curVersion = new Version(projectVersion);
                Version minVersion = new Version("7.8.2015.4970");

                if (curVersion > minVersion)
                    return true;
                else
                    return false;
            }
            catch (Exception er)
            {
                throw er;
            }

        }

        /// <summary>
        /// 转化为新的地区专业类型ID
        /// </summary>
        /// <param name="sPFDMapUrl"></param>
        /// <returns></returns>
        public static string JSBPFDMapUrlAmendment(string sPFDMapUrl)
        {
            if (!string.IsNullOrEmpty(sPFDMapUrl))
            {
                //旧版地区专业类型ID: 8.1.
                if (sPFDMapUrl.Contains("8.1.") && !sPFDMapUrl.Contains("1.08.1."))
                    return "1.0" + sPFDMapUrl;

            }

            return sPFDMapUrl;
        }
    }

    /// <summary>
    /// Holds one path to be checked for a signature; SetSignatureCheckFile builds it from a visible
    /// node's bookmark plus ".pdf".
    /// </summary>
    public class 检查签章文件
    {
        public string 文件路径 { get; set; }
    }

}

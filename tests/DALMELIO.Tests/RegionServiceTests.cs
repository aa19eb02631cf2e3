/*
 * Exercises the region process service end to end through RegionServiceHost, with one service
 * process per test keyed as security, signature or document. Tests register the CA lock driver
 * from the output folder, round-trip a bid through published methods, run the environment checker,
 * and convert Word files to PDF while refusing password-protected ones. Others read the service's
 * standard-error log to check shutdown and the settings read from setting.ini. Inputs are built on
 * the fly: an OOXML package by hand, a compound file with OpenMcdf, and Word 97 files by a Python
 * script driving LibreOffice.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using DALMELIO.Framework;
using OpenMcdf;
using Xunit;

namespace DALMELIO.Tests
{
    public class RegionServiceTests
    {
        private static string Driver => Path.Combine(RegionServiceHost.Out, "DALMELIO.CALock.dll");

        /// <summary>
        /// 进程服务目录之外的一份驱动
        /// </summary>
        private static string OutsideDriver()
        {
            // Each call uses a fresh temp folder, so File.Copy never meets an existing target; the
            // copy is the same driver but outside RegionServiceHost.Out, which the service must
            // reject.
            var copy = Path.Combine(TestFiles.TempDir(), "DALMELIO.CALock.dll");
            File.Copy(Driver, copy);
            return copy;
        }

        [Fact]
        public void Connect_answers_the_process_id_and_accepts_the_parent()
        {
            using (var host = new RegionServiceHost("security"))
            {
                Assert.Equal(host.Service.Id, (int)host.Call("_Connect_Region_Service")["result"]);
                Assert.Null(host.Call("_Regist_Parent", 1234L)["error"]);
            }
        }

        [Fact]
        public void Registering_the_driver_publishes_its_methods_and_a_bid_round_trips()
        {
            var dir = TestFiles.TempDir();
            var zip = Path.Combine(dir, "bid.zip");
            File.WriteAllText(zip, "投标文件内容");
            using (var host = new RegionServiceHost("security"))
            {
                // Before registration the driver's methods such as TBDecryptFile are not
                // published, so calling one returns an error instead of a result.
                Assert.False((bool)host.Call("_Is_Registed_Module")["result"]);
                Assert.Contains("未发布的方法", (string)host.Call("TBDecryptFile", "x")["error"]);
                Assert.Null(host.Call("_Register_Module", Driver)["error"]);
                Assert.True((bool)host.Call("_Is_Registed_Module")["result"]);

                // The reply's args array holds the arguments as they stand after the call: index 2
                // is the cryptograph and index 3 the file hash, matching the out parameters
                // EncryptFile takes in ViewerTests.
                var encrypted = host.Call("EncryptFile", zip, SoftLock.Current.PublicKey, "", "", "");
                var cryptograph = (string)encrypted["args"][2];
                Assert.Equal((string)host.Call("GetEhashByFile", zip)["result"], (string)encrypted["args"][3]);
                // Round trip: the envelope in result is opened with TBDecryptFile, and that inner
                // value together with the cryptograph lets ZBDecryptFile write the original text
                // to output.
                var inner = (string)host.Call("TBDecryptFile", (string)encrypted["result"])["result"];
                var output = Path.Combine(dir, "out.zip");
                Assert.Null(host.Call("ZBDecryptFile", cryptograph, output, inner)["error"]);
                Assert.Equal("投标文件内容", File.ReadAllText(output));
            }
        }

        [Fact]
        public void Registering_a_missing_file_a_dll_without_driver_or_one_outside_the_service_folder_fails()
        {
            using (var host = new RegionServiceHost("signature"))
            {
                // A missing path, a dll with no driver in it and a real driver copied outside the
                // service folder all give the same message, and none leaves a module registered.
                Assert.Equal("注册签章服务异常，请确保签章驱动已安装。", (string)host.Call("_Register_Module", "/no/such/driver.dll")["error"]);
                Assert.Equal("注册签章服务异常，请确保签章驱动已安装。", (string)host.Call("_Register_Module", Path.Combine(RegionServiceHost.Out, "NetOffice.dll"))["error"]);
                Assert.Equal("注册签章服务异常，请确保签章驱动已安装。", (string)host.Call("_Register_Module", OutsideDriver())["error"]);
                Assert.False((bool)host.Call("_Is_Registed_Module")["result"]);
            }
        }

        [Fact]
        public void Environment_check_runs_the_driver_checkers_or_skips()
        {
            using (var host = new RegionServiceHost("security"))
            {
                var result = host.Call("Check_Module_Environment", Driver)["result"];
                // The result is an object with Result and Messages; the driver's checker yields
                // exactly one message naming the soft lock's hardware serial.
                Assert.True((bool)result["Result"]);
                Assert.Equal($"已识别CA锁[{SoftLock.Current.锁硬件序列号}]", (string)result["Messages"].Single());

                result = host.Call("Check_Module_Environment", Path.Combine(RegionServiceHost.Out, "NetOffice.dll"))["result"];
                // NetOffice.dll loads as an assembly without the checker, so the check is skipped
                // rather than failed.
                Assert.Equal("未实现接口，跳过检查", (string)result["Messages"].Single());

                Assert.Contains("模块须位于进程服务目录", (string)host.Call("Check_Module_Environment", OutsideDriver())["error"]);
            }
        }

        private static void WriteDocx(string path, string text)
        {
            // Builds the smallest Word package: a content-types part, a root relationship pointing
            // at word/document.xml, and a body with one paragraph holding text. text is inserted
            // unescaped, so it must be valid XML character data.
            using (var zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                void Add(string name, string content)
                {
                    using (var w = new StreamWriter(zip.CreateEntry(name).Open())) w.Write(content);
                }
                Add("[Content_Types].xml", "<?xml version=\"1.0\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/word/document.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml\"/></Types>");
                Add("_rels/.rels", "<?xml version=\"1.0\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"word/document.xml\"/></Relationships>");
                Add("word/document.xml", $"<?xml version=\"1.0\"?><w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body><w:p><w:r><w:t>{text}</w:t></w:r></w:p></w:body></w:document>");
            }
        }

        /// <summary>
        /// 加密的 .docx：复合文档，含 EncryptedPackage 流
        /// </summary>
        private static void WriteEncryptedDocx(string path)
        {
            // Only a compound file holding an EncryptedPackage stream; the 16 bytes are filler,
            // and the test expects the document service to give the password message for it.
            using (var root = RootStorage.Create(path))
            using (var stream = root.CreateStream("EncryptedPackage"))
                stream.Write(new byte[16], 0, 16);
        }

        /// <summary>
        /// 由 LibreOffice（python3-uno）另存为带打开密码的 Word 97 文件：参数依次为 路径、正文……
        /// </summary>
        private const string SaveWithPasswordPy = @"
import sys, os, time, subprocess, uno
from com.sun.star.beans import PropertyValue
def pv(n, v):
    p = PropertyValue(); p.Name = n; p.Value = v; return p
pipe = 'dalmelio%d' % os.getpid()
office = subprocess.Popen(['soffice', '--headless', '--norestore', '--accept=pipe,name=%s;urp;' % pipe])
local = uno.getComponentContext()
resolver = local.ServiceManager.createInstanceWithContext('com.sun.star.bridge.UnoUrlResolver', local)
for i in range(100):
    try:
        ctx = resolver.resolve('uno:pipe,name=%s;urp;StarOffice.ComponentContext' % pipe); break
    except Exception:
        time.sleep(0.3)
desktop = ctx.ServiceManager.createInstanceWithContext('com.sun.star.frame.Desktop', ctx)
for path, text in zip(sys.argv[1::2], sys.argv[2::2]):
    doc = desktop.loadComponentFromURL('private:factory/swriter', '_blank', 0, (pv('Hidden', True),))
    doc.Text.setString(text)
    doc.storeToURL(uno.systemPathToFileUrl(path), (pv('FilterName', 'MS Word 97'), pv('Password', 'secret')))
    doc.close(True)
try:
    desktop.terminate()
except Exception:
    pass
office.wait()
";

        /// <summary>
        /// Writes the script to a temp folder and runs python3 with paths and texts alternating.
        /// The script pairs argv entries, starts a headless office on a pipe named by its pid,
        /// retries the connection up to 100 times 0.3 s apart, saves each text as a
        /// password-protected Word 97 file and terminates the office. Every argument is wrapped in
        /// double quotes, so none may contain one; the call blocks until the script exits.
        /// </summary>
        private static void SaveWithPassword(params string[] pathsAndTexts)
        {
            var script = Path.Combine(TestFiles.TempDir(), "save.py");
            File.WriteAllText(script, SaveWithPasswordPy);
            using (var p = Process.Start(new ProcessStartInfo("/usr/bin/python3", $"\"{script}\" " + string.Join(" ", pathsAndTexts.Select(a => $"\"{a}\""))) { UseShellExecute = false }))
                p.WaitForExit();
        }

        [Fact]
        public void Document_service_converts_word_to_pdf_and_refuses_encrypted_files()
        {
            var dir = TestFiles.TempDir();
            var docx = Path.Combine(dir, "说明.docx");
            WriteDocx(docx, "投标说明");
            // 短 .doc 的 WordDocument 流不足 4096 字节（在复合文档的小流中），长的在普通扇区中
            var encrypted = new[] { Path.Combine(dir, "加密.docx"), Path.Combine(dir, "短.doc"), Path.Combine(dir, "长.doc") };
            WriteEncryptedDocx(encrypted[0]);
            // 3000 copies of a four-character string give 12,000 characters, enough to push the
            // long file's WordDocument stream past the 4096-byte cutoff.
            SaveWithPassword(encrypted[1], "投标说明", encrypted[2], string.Concat(Enumerable.Repeat("投标说明", 3000)));
            var pdf = Path.Combine(dir, "说明.pdf");
            using (var host = new RegionServiceHost("document"))
            {
                // The docx is built unencrypted, so conversion succeeds and the output begins with
                // the PDF header.
                Assert.Null(host.Call("_Convert_To_PDF", docx, pdf, "Red", true)["error"]);
                Assert.StartsWith("%PDF", File.ReadAllText(pdf));

                // Each encrypted form, the OOXML EncryptedPackage and both Word 97 layouts, must
                // give the same password message.
                foreach (var file in encrypted)
                    Assert.Equal("文件导入失败，请清除文件密码后重新导入。", (string)host.Call("_Convert_To_PDF", file, pdf, "Red", true)["error"]);
                // 输出目录不存在：LibreOffice、WPS、Word 依次失败
                Assert.StartsWith("调用本机Word转PDF组件失败", (string)host.Call("_Convert_To_PDF", docx, Path.Combine(dir, "无此目录", "x.pdf"), "Red", false)["error"]);
                // 只由 Word 文件转出 PDF 文件
                Assert.Equal("只能将doc、docx格式的文件转换为pdf文件。", (string)host.Call("_Convert_To_PDF", docx, Path.Combine(dir, "说明.txt"), "Red", true)["error"]);
                // A refused request must not leave an output file behind.
                Assert.False(File.Exists(Path.Combine(dir, "说明.txt")));
                // The document service publishes a different method set, so registration is not
                // available under this key.
                Assert.Contains("未发布的方法", (string)host.Call("_Register_Module", Driver)["error"]);
            }
        }

        [Fact]
        public void Service_ends_with_its_parent_after_quitting_the_signature_driver()
        {
            using (var host = new RegionServiceHost("signature"))
            {
                // Registering under the signature key gives shutdown a driver to quit; killing the
                // parent must then end the service within 10 seconds, with the driver's exit in
                // the log.
                Assert.Null(host.Call("_Register_Module", Driver)["error"]);
                Assert.True(host.EndParentAndWait(10));
                Assert.Contains("签章驱动已退出", host.Log);
            }
        }

        [Fact]
        public void Setting_ini_two_folders_up_turns_on_call_logging_and_off_the_hook()
        {
            var root = TestFiles.TempDir();
            // setting.ini is looked for two folders above the executable, so the binaries are
            // copied to root/bin/exes and the ini is written at root.
            var exeFolder = Path.Combine(root, "bin", "exes");
            Directory.CreateDirectory(exeFolder);
            // Only these extensions are copied; the host then launches the copy through its
            // exeFolder argument.
            foreach (var f in Directory.GetFiles(RegionServiceHost.Out).Where(f => new[] { ".dll", ".exe", ".config", ".so" }.Contains(Path.GetExtension(f))))
                File.Copy(f, Path.Combine(exeFolder, Path.GetFileName(f)));

            // Not in a using block: Dispose is called before reading Log, since waiting for exit
            // is what makes all standard error arrive.
            var host = new RegionServiceHost("security", exeFolder);
            host.Call("_Is_Registed_Module");
            host.Dispose();
            // Without the ini, calls are not logged and the popup monitor starts.
            Assert.DoesNotContain("RunProcessService", host.Log);
            Assert.Contains("弹窗监控已启动", host.Log);

            // With security_debug on, each call is logged on start and finish as key.method; with
            // hooker_enable off, the popup monitor does not start.
            File.WriteAllText(Path.Combine(root, "setting.ini"), "[system]\nsecurity_debug=True\nhooker_enable=False\n");
            host = new RegionServiceHost("security", exeFolder);
            host.Call("_Is_Registed_Module");
            host.Dispose();
            Assert.Contains("开始执行[security._Is_Registed_Module]", host.Log);
            Assert.Contains("完成执行[security._Is_Registed_Module]", host.Log);
            Assert.DoesNotContain("弹窗监控已启动", host.Log);
        }
    }
}

/*
 * Builds a bid package from the current solution's work directory inside a progress task. It saves
 * the solution and, outside debug mode, checks that the CA lock's company name matches the bidder
 * or the consortium lead. It then stages the sample texts and the signed bill of quantities,
 * compiles and validates TB.xml, zips the staging folder and encrypts the zip with the tender's
 * public key. The filled data model is compiled into an envelope XML that is copied to the chosen
 * path, and the unencrypted zip is copied beside it. Every path is resolved through WorkDir, and
 * errors are logged and then shown on the UI dispatcher.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using DALMELIO.Framework;
using DALMELIO.ElreTix.Common;
using DALMELIO.ElreTix.FangJianShiZheng.Viewer;

namespace DALMELIO.ElreTix.HuoWu7.TB
{
    /// <summary>
    /// Only static members are used; the NotifyModel base plays no part in the shown code.
    /// </summary>
    public class IssuanceHelper : NotifyModel
    {
        /// <summary>
        /// The filename parameter is the destination of the envelope XML. The call only starts the
        /// progress task, so all steps below run inside its lambda.
        /// </summary>
        public static void IssuanceBidFile(string filename)
        {
            var pTask = new ProgressBarTasker("生成投标文件", 10) { ConsumingTime = 10 };
            pTask.StartAsync(() =>
            {
                try
                {
                    // Saving first makes the current model values the ones compiled into the XML
                    // templates later.
                    ServiceManager.SlnService.CurrentSln.SaveData();
                    var dataInterface = new DataInterfaceModel();

                    #region 验证
                    if (!ServiceManager.IsDebug)
                    {
                        var companyName = string.Empty;
                        try
                        {
                            companyName = GIssuance.Security.CA锁内企业名称;
                            if (string.IsNullOrEmpty(companyName))
                            {
                                GMessageHelper.ShowFailInfo("未获取到CA中的单位名称，请插入正确的CA锁！");
                                // Returning here ends the task with nothing generated; the outer
                                // catch is not reached.
                                return;
                            }
                            // The consortium rule applies only when the project accepts
                            // consortiums ("是" or "接受") and this bid is marked as one. Otherwise
                            // the bidder's own name must match.
                            if ((DataModel<Model>.Current.项目信息.是否接受联合体投标 == "是" ||
                                DataModel<Model>.Current.项目信息.是否接受联合体投标 == "接受") &&
                                DataModel<Model>.Current.投标信息.是否联合体投标 == "是")
                            {
                                // Only the first member with the role 牵头人 is compared. If no
                                // member has that role, generation is refused.
                                var consortiumBid = DataModel<Model>.Current.投标信息.联合体列表.FirstOrDefault(p => p.角色 == "牵头人");

                                // string.Equals is an exact ordinal match, so any difference in
                                // spacing or character width between the lock name and the stored
                                // name fails the check.
                                if (consortiumBid == null || !consortiumBid.单位名称.Equals(companyName))
                                {
                                    GMessageHelper.ShowFailInfo("请使用牵头人锁生成文件！");
                                    return;
                                }
                            }
                            else
                            {
                                if (!DataModel<Model>.Current.投标信息.投标单位名称.Equals(companyName))
                                {
                                    GMessageHelper.ShowFailInfo("不是本单位的锁不能生成文件！");
                                    return;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // One specific HResult is turned into a message about the certificate
                            // not being registered. Any other exception is rethrown unchanged to
                            // the outer handler.
                            if (ex.HResult == -2146232800)
                            {
                                throw new Exception("证书未注册到系统中，请确认已安装CA驱动并接入CA锁。");
                            }
                            throw;
                        }
                    }


                    #endregion

                    try
                    {
                        // The machine code is read only to force it to be computed now. A failure
                        // then surfaces with a clear prefix before any files are deleted or
                        // written.
                        _ = dataInterface.机器码;
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("获取机器码信息异常：" + ex.Message);
                    }

                    var files = System.IO.Directory.GetFiles(WorkDir("示范文本\\"));
                    var OutFileBid = filename;
                    // The whole 标书 folder is cleared so files from an earlier run cannot end up in
                    // the new zip.
                    GIssuance.File.FolderDelete(WorkDir("标书"));
                    pTask.Percent = 15;
                    GFileHelper.DirectoryCreate(WorkDir("标书\\投标文件\\JingJibiao"), 5);
                    GFileHelper.DirectoryCreate(WorkDir("标书\\投标文件\\BiaoShu"), 5);

                    foreach (var text in files)
                    {
                        var fi = new FileInfo(text);
                        GIssuance.File.FileCopy(text, WorkDir($"标书\\投标文件\\BiaoShu\\{fi.Name}"));
                    }
                    pTask.Percent = 20;

                    // The bill file is copied as Echo.xml only under this same check, so without
                    // the signed PDF the JingJibiao folder stays empty.
                    if (File.Exists(WorkDir("投标清单\\签章投标清单.pdf")))
                    {
                        GIssuance.File.FileCopy(WorkDir("投标清单\\签章投标清单.pdf"), WorkDir("标书\\投标文件\\BiaoShu\\工程量清单.pdf"));
                        GIssuance.File.FileCopy(WorkDir("投标清单\\工程量清单.13jt"), WorkDir("标书\\投标文件\\JingJibiao\\Echo.xml"));
                    }

                    pTask.Percent = 25;
                    // TB.xml is compiled into the staging folder before zipping, so it is packed
                    // together with BiaoShu and JingJibiao.
                    GIssuance.Xml.RunCompile(WorkDir("标书生成\\模板\\" + "TB.xml"), WorkDir("标书\\投标文件\\" + "TB.xml"), dataInterface, null);
                    GIssuance.Xsd.Validate(WorkDir("标书\\投标文件\\" + "TB.xml"), WorkDir("标书生成\\标准-投标文件接口.xsd"));

                    pTask.Percent = 30;
                    pTask.WorkName = "压缩标书";
                    GIssuance.Zip.ZipFolder(WorkDir("标书\\投标文件"), WorkDir("标书\\GEFile.zip"));

                    pTask.Percent = 40;
                    pTask.WorkName = "加密标书";
                    string Cryptograph = "";
                    string EHash = "";
                    string OrgHash = "";
                    // EncryptFile returns the digital envelope and, through out parameters, the
                    // ciphertext and two hashes. All of these are stored on dataInterface below.
                    var EDigitalEnvelope = GIssuance.SecurityService<ISecurityAutoXml>().EncryptFile(WorkDir("标书\\GEFile.zip"), DataModel<Model>.Current.项目信息扩展.招标人加密公钥, out Cryptograph, out EHash, out OrgHash);
                    dataInterface.UseZBFileGuid = DataModel<Model>.Current.项目信息扩展.招标文件GUID;
                    dataInterface.FileGLGuid = "";
                    dataInterface.Cryptograph = Cryptograph;
                    dataInterface.DigitalEnvelope = EDigitalEnvelope;
                    // Each hash is the SHA-1 of concatenated text. For example, the creation time
                    // followed by the machine code, or the creation time followed by the literal
                    // "3.0".
                    dataInterface.MachineKeyHash = ElreTixCommon.GetSha1HashByString(dataInterface.工程创建时间 + dataInterface.机器码);
                    dataInterface.EDigitalEnvelopeHash = ElreTixCommon.GetSha1HashByString(EDigitalEnvelope);
                    dataInterface.VersionHash = ElreTixCommon.GetSha1HashByString(dataInterface.工程创建时间 + "3.0");
                    dataInterface.ZBREncryptPublicKey = DataModel<Model>.Current.项目信息扩展.招标人加密公钥;
                    dataInterface.签名公钥Base64 = dataInterface.签名公钥;
                    dataInterface.加密公钥Base64 = dataInterface.加密公钥;
                    dataInterface.数字签名Hash = ElreTixCommon.GetSha1HashByString(dataInterface.数字签名);
                    dataInterface.软件名称 = "示例软件股份有限公司";
                    dataInterface.EHash = EHash;
                    dataInterface.OrgHash = OrgHash;
                    dataInterface.SoftVersionHash = ElreTixCommon.GetSha1HashByString(dataInterface.工具版本);

                    // The envelope template is compiled only after every field above has been set,
                    // because it draws on those values.
                    GIssuance.Xml.RunCompile(WorkDir("标书生成\\模板\\" + "TBFile.xml"), WorkDir("标书\\TBFile.xml"), dataInterface, null);
                    GIssuance.Xsd.Validate(WorkDir("标书\\TBFile.xml"), WorkDir("标书生成\\标准-投标文件信封.xsd"));
                    GIssuance.File.FileCopy(WorkDir("标书\\TBFile.xml"), OutFileBid);

                    pTask.WorkName = "生成未加密标书";
                    // string.Replace swaps every "JSTF", so "D:\\bid.JSTF" yields "D:\\bid.nJSTF"
                    // for the unencrypted zip copy.
                    GIssuance.File.FileCopy(WorkDir("标书\\GEFile.zip"), OutFileBid.Replace("JSTF", "nJSTF"));

                    pTask.Percent = 60;
                    pTask.WorkName = "验证接口文件有效性";

                    pTask.Percent = 70;
                    pTask.WorkName = "标书文件拷贝";

                    // The round-trip check runs only in debug mode. It unzips the package and
                    // requires TB.xml, BiaoShu and JingJibiao before cleaning up the staging
                    // files.
                    if (ServiceManager.IsDebug)
                    {
                        try
                        {
                            pTask.Percent = 80;
                            pTask.WorkName = "反向验证标书文件有效性";
                            if (!System.IO.Directory.Exists(UnZipDir("标书"))) System.IO.Directory.CreateDirectory(UnZipDir("标书"));
                            GIssuance.Zip.UnZip(WorkDir("标书\\GEFile.zip"), WorkDir("标书\\GEFile"));

                            if (!GIssuance.File.IsExists(WorkDir("标书\\GEFile\\TB.xml")))
                                throw new Exception("验证不通过[缺失 TB.xml]");

                            if (!System.IO.Directory.Exists(WorkDir("标书\\GEFile\\BiaoShu")))
                                throw new Exception("验证不通过[缺失 投标文件]");

                            if (!System.IO.Directory.Exists(WorkDir("标书\\GEFile\\JingJibiao")))
                                throw new Exception("验证不通过[缺失 经济标文件]");

                            GIssuance.File.FolderDelete(WorkDir("标书\\GEFile"));
                            GFileHelper.FileDelete(WorkDir("标书\\GEFile.zip"), 5);
                            GIssuance.File.FolderDelete(WorkDir("标书\\投标文件\\"));
                        }
                        catch (Exception exc)
                        {
                            // On a failed check the envelope already written to the destination is
                            // deleted before the exception reaches the outer catch.
                            System.IO.File.Delete(OutFileBid);
                            throw exc;
                        }
                    }

                    pTask.Percent = 95;
                    // Model fields and message boxes are touched through Dispatcher.Invoke, so the
                    // UI is not updated from the progress task's own code path.
                    Application.Current.Dispatcher.Invoke(delegate
                    {
                        pTask.Percent = 100;
                        // The remembered location is the nJSTF path, which is the unencrypted zip
                        // copy, not the envelope file.
                        DataModel<Model>.Current.最后一次标书位置 = OutFileBid.Replace("JSTF", "nJSTF");
                        DataModel<Model>.Current.是否已生成 = true;
                        // The security service is closed with true on success here and with false
                        // in the outer catch.
                        GIssuance.SecurityService<ISecurityAutoXml>().Close(true);
                        GMessageHelper.ShowSuccessInfoWithViewFile(DataModel<Model>.Current.最后一次标书位置, "投标文件生成成功！\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000(注意：开标时请携带加密文件时使用的手机或者CA锁！)");
                    });
                }
                catch (Exception ex)
                {
                    GIssuance.SecurityService<ISecurityAutoXml>().Close(false);
                    ServiceManager.LoggerFacade.Error(ex);
                    Application.Current.Dispatcher.Invoke(delegate
                    {
                        GMessageHelper.ShowWarningInfo("生成失败，原因：" + ex.Message);
                    });
                    return;
                }
            }, false);
        }

        /// <summary>
        /// The path is built once on first use and reused for later calls within the process.
        /// </summary>
        private static string TempUnZipPath = "";
        private static string WorkDir(string value)
        {
            // Relative names are resolved against the current solution's work directory; a
            // trailing backslash in the value is kept in the result.
            return System.IO.Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, value);
        }

        private static string UnZipDir(string value)
        {
            // The folder sits under the system temp path in GEB7UNZIP, with a new GUID so that
            // separate processes get separate directories.
            if (string.IsNullOrEmpty(TempUnZipPath)) TempUnZipPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "GEB7UNZIP", Guid.NewGuid().ToString());
            return System.IO.Path.Combine(TempUnZipPath, value);
        }
    }
}

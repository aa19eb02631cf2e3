// 替身：CA 锁（USB 锁设备）的驱动插件。进程服务的 _Register_Module 加载它；框架的
// GIssuance.SecurityService<T>() 在本进程内加载它。加解密用框架的软件锁（SoftLock）完成：
// 内层用招标人公钥包住内容密钥，外层用投标人锁的公钥再包一次。
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using DALMELIO.ElreTix.FangJianShiZheng.Viewer;
using DALMELIO.Framework;

namespace DALMELIO.CALock
{
    /// <summary>
    /// 加解密驱动
    /// </summary>
    public class SecurityDriver : ISecurity, ISecurityAutoXml, ISecurityMult
    {
        /// <summary>
        /// 加密投标包：返回外层信封，密文、文件哈希与内容密钥哈希由 out 参数带回
        /// </summary>
        public string EncryptFile(string ZipBidFile, string zbEncryptPublicKey, out string EncBase64Str, out string EHash, out string randHash)
        {
            var key = SoftLock.NewKey();
            EncBase64Str = Convert.ToBase64String(SoftLock.AesEncrypt(key, File.ReadAllBytes(ZipBidFile)));
            EHash = GetEhashByFile(ZipBidFile);
            randHash = Hash(key);
            var inner = Encoding.UTF8.GetBytes(Convert.ToBase64String(SoftLock.Wrap(key, zbEncryptPublicKey)));
            var outerKey = SoftLock.NewKey();
            return Convert.ToBase64String(SoftLock.Wrap(outerKey, SoftLock.Current.PublicKey)) + "." + Convert.ToBase64String(SoftLock.AesEncrypt(outerKey, inner));
        }

        public void DecryptFile(string Base64Str, string ZipBidFile, string zbEncryptPublicKey, string envelope)
        {
            ZBDecryptFile(Base64Str, ZipBidFile, TBDecryptFile(envelope));
        }

        /// <summary>
        /// 用投标人的锁解开外层信封
        /// </summary>
        public string TBDecryptFile(string envelope)
        {
            var parts = envelope.Split('.');
            var outerKey = SoftLock.Current.Unwrap(Convert.FromBase64String(parts[0]));
            return Encoding.UTF8.GetString(SoftLock.AesDecrypt(outerKey, Convert.FromBase64String(parts[1])));
        }

        /// <summary>
        /// 用招标人的锁解开内层信封，写出投标包
        /// </summary>
        public void ZBDecryptFile(string Base64Str, string ZipBidFile, string ZBDecryptenvelope)
        {
            var key = SoftLock.Current.Unwrap(Convert.FromBase64String(ZBDecryptenvelope));
            File.WriteAllBytes(ZipBidFile, SoftLock.AesDecrypt(key, Convert.FromBase64String(Base64Str)));
        }

        public string GetCheckNo(string company, string code) => GetEhashByString(company + code);

        public string GetEhashByFile(string file) => Hash(File.ReadAllBytes(file));

        public string GetEhashByString(string str) => Hash(Encoding.UTF8.GetBytes(str));

        private static string Hash(byte[] data)
        {
            using (var sha = SHA1.Create()) return string.Concat(sha.ComputeHash(data).Select(b => b.ToString("X2")));
        }

        public void Close(bool success) { }
    }

    /// <summary>
    /// 签章驱动
    /// </summary>
    public class SignDriver : ISignDocument, ISignatrueService
    {
        public void QuitService()
        {
            ServiceManager.LogDebug("签章驱动已退出");
        }

        public void Close(bool success) { }
    }

    /// <summary>
    /// 驱动环境检查：软件锁能否读出
    /// </summary>
    public class LockChecker : IRunResultChecker, IRunChecker
    {
        EnvironmentResult IRunResultChecker.Execute()
        {
            var serial = SoftLock.Current.锁硬件序列号;
            return new EnvironmentResult { Result = !string.IsNullOrEmpty(serial), Messages = { $"已识别CA锁[{serial}]" } };
        }

        void IRunChecker.Execute()
        {
            if (!File.Exists(SoftLock.KeyFile)) throw new Exception("未检测到CA锁");
        }
    }
}

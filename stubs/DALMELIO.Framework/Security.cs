// 替身：进程服务的接口约定、CA 锁（用本机软件密钥代替 USB 锁）与 GIssuance 的文件、压缩、安全服务。
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace DALMELIO.Framework
{
    /// <summary>
    /// 进程服务（RPC）契约与驱动类的基接口
    /// </summary>
    public interface IRegionService
    {
        void Close(bool success);
    }

    public interface ISignDocument : IRegionService { }

    public interface ISecurity : IRegionService { }

    public interface ISecurityMult : IRegionService { }

    public interface ISignatrueService
    {
        void QuitService();
    }

    /// <summary>
    /// 驱动环境检查，失败时抛出异常
    /// </summary>
    public interface IRunChecker
    {
        void Execute();
    }

    public interface IRunResultChecker
    {
        EnvironmentResult Execute();
    }

    public class EnvironmentResult
    {
        public bool Result { get; set; }

        public List<string> Messages { get; set; } = new List<string>();

        public void Join(EnvironmentResult other)
        {
            Result = Result && other.Result;
            Messages.AddRange(other.Messages);
        }
    }

    public class G7Exception : Exception
    {
        public G7Exception(string message, Exception inner) : base(message, inner) { }
    }

    public static class GuidHelper
    {
        public static string GetGuid() => Guid.NewGuid().ToString();

        public static string GetGuidN() => Guid.NewGuid().ToString("N");
    }

    /// <summary>
    /// 软件 CA 锁：本机保存的一对 RSA 密钥、锁序列号与锁内企业名称（代替 USB 锁及其驱动）
    /// </summary>
    public class SoftLock
    {
        public static string KeyFile => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DALMELIO", "calock.xml");

        private static SoftLock current;

        public static SoftLock Current => current ?? (current = Load());

        public string 锁硬件序列号 { get; private set; }

        public string 企业名称 { get; private set; }

        /// <summary>
        /// 签名证书序列号：公钥的 SHA1 前 16 位
        /// </summary>
        public string 签名证书序列号
        {
            get
            {
                using (var sha = SHA1.Create()) return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(PublicKey)).Take(8).Select(b => b.ToString("X2")));
            }
        }

        private string privateKey;

        /// <summary>
        /// 公钥（RSA XML 的 Base64）
        /// </summary>
        public string PublicKey { get; private set; }

        private static SoftLock Load()
        {
            if (!File.Exists(KeyFile))
            {
                using (var rsa = new RSACryptoServiceProvider(2048))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(KeyFile));
                    new XElement("CALock",
                        new XElement("Serial", Guid.NewGuid().ToString("N").Substring(0, 16).ToUpper()),
                        new XElement("Company", "软件锁企业"),
                        new XElement("Key", rsa.ToXmlString(true))).Save(KeyFile);
                }
            }
            var x = XElement.Load(KeyFile);
            var key = (string)x.Element("Key");
            using (var rsa = NewRsa(key))
            {
                return new SoftLock
                {
                    锁硬件序列号 = (string)x.Element("Serial"),
                    企业名称 = (string)x.Element("Company"),
                    privateKey = key,
                    PublicKey = Convert.ToBase64String(Encoding.UTF8.GetBytes(rsa.ToXmlString(false)))
                };
            }
        }

        private static RSACryptoServiceProvider NewRsa(string xml)
        {
            var rsa = new RSACryptoServiceProvider();
            rsa.FromXmlString(xml);
            return rsa;
        }

        private static RSACryptoServiceProvider PublicRsa(string publicKey) => NewRsa(Encoding.UTF8.GetString(Convert.FromBase64String(publicKey)));

        public byte[] Sign(byte[] data)
        {
            using (var rsa = NewRsa(privateKey)) return rsa.SignData(data, new SHA1CryptoServiceProvider());
        }

        public static bool Verify(byte[] data, byte[] signature, string publicKey)
        {
            using (var rsa = PublicRsa(publicKey)) return rsa.VerifyData(data, new SHA1CryptoServiceProvider(), signature);
        }

        /// <summary>
        /// 用公钥加密一个对称密钥
        /// </summary>
        public static byte[] Wrap(byte[] key, string publicKey)
        {
            using (var rsa = PublicRsa(publicKey)) return rsa.Encrypt(key, true);
        }

        /// <summary>
        /// 用锁内私钥解开对称密钥
        /// </summary>
        public byte[] Unwrap(byte[] wrapped)
        {
            using (var rsa = NewRsa(privateKey)) return rsa.Decrypt(wrapped, true);
        }

        /// <summary>
        /// AES 加密；密文前 16 字节为 IV
        /// </summary>
        public static byte[] AesEncrypt(byte[] key, byte[] plain)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = key;
                aes.GenerateIV();
                using (var enc = aes.CreateEncryptor())
                    return aes.IV.Concat(enc.TransformFinalBlock(plain, 0, plain.Length)).ToArray();
            }
        }

        public static byte[] AesDecrypt(byte[] key, byte[] cipher)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = key;
                aes.IV = cipher.Take(16).ToArray();
                using (var dec = aes.CreateDecryptor())
                    return dec.TransformFinalBlock(cipher, 16, cipher.Length - 16);
            }
        }

        public static byte[] NewKey()
        {
            var key = new byte[32];
            using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(key);
            return key;
        }
    }

    /// <summary>
    /// 发布（投标文件生成）相关的文件、压缩与安全服务
    /// </summary>
    public static partial class GIssuance
    {
        private static readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        /// <summary>
        /// CA 锁驱动插件：产品中是到进程服务 security 的 RPC 代理，这里在本进程内加载驱动插件
        /// </summary>
        public static T SecurityService<T>() where T : IRegionService
        {
            if (!services.TryGetValue(typeof(T), out var service))
            {
                var dll = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DALMELIO.CALock.dll");
                var type = Assembly.LoadFrom(dll).GetExportedTypes().First(t => typeof(T).IsAssignableFrom(t) && !t.IsAbstract);
                services[typeof(T)] = service = Activator.CreateInstance(type);
            }
            return (T)service;
        }

        /// <summary>
        /// 插入的 CA 锁
        /// </summary>
        public static class Security
        {
            public static string CA锁内企业名称 => SoftLock.Current.企业名称;

            public static string 签名证书序列号 => SoftLock.Current.签名证书序列号;

            /// <summary>
            /// 校验文件的签名（Base64），公钥为签名者锁的公钥
            /// </summary>
            public static bool VerifySign(string file, string signature, string publicKey) => SoftLock.Verify(System.IO.File.ReadAllBytes(file), Convert.FromBase64String(signature), publicKey);
        }

        public static partial class File
        {
            public static bool IsExists(string file) => System.IO.File.Exists(file);
        }

        public static partial class Zip
        {
            public static void UnZip(string zip, string dir) => ZipHelper.UnZipFile(zip, dir);
        }
    }
}

/*
 * Loads, validates, saves and partly encrypts the application's settings, kept as XML in
 * CmFE.config under CmFEPath.DataFolder. A single lazily created manager holds one CmFEConfigData
 * that Read fills from the file. If loading fails, Read fills it with defaults instead. Write
 * encrypts the sensitive login and network strings in place with a fresh key and serializes them.
 * It then decrypts them again, so callers only see plain values between calls. CheckData and the
 * enum check reject files with a wrong version, a missing key or an unknown window state.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using QuanoTec.Common;

namespace QuanoTec.Mini.FileExchange.Config
{
    /// <summary>
    /// 設定ファイル管理クラス
    /// </summary>
    public class CmFEConfigManager
    {
        /// <summary>
        /// Every default config gets this version, and a loaded file must match it exactly, or
        /// CheckData rejects the file and defaults are used.
        /// </summary>
        private const string FILE_VERSION = "1.0.0";
        private const string configFileName = "CmFE.config";
        /// <summary>
        /// Fixed once in the constructor, and both Read and Write use it.
        /// </summary>
        private readonly string configFilePath = string.Empty;
        
        /// <summary>設定情報</summary>
        public CmFEConfigData Config { get { return config; } }

        /// <summary>インスタンスを取得</summary>
        public static CmFEConfigManager Instance
        {
            // Creates the single manager on first access; its Config stays null until Read is
            // called.
            get
            {
                if (instance == null)
                {
                    instance = new CmFEConfigManager();
                }
                return instance;
            }
        }

        private static CmFEConfigManager instance;
        private CmFEConfigData config;

        private CmFEConfigManager()
        {
            configFilePath = Path.Combine(CmFEPath.DataFolder, configFileName);
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void Initialize()
        {
            // The order matters: SetInitialValue writes into the section objects that
            // InstanceGeneration creates.
            InstanceGeneration();
            SetInitialValue();
        }

        /// <summary>
        /// 各情報格納領域の生成
        /// </summary>
        private void InstanceGeneration()
        {
            // Replaces any partly loaded data, so a failed Read never leaves a mix of file values
            // and defaults.
            config = new CmFEConfigData();

            //インスタンス生成
            config.MainFrame = new CmFEConfigDataMainFrame();
            config.NetworkInfo = new CmFEConfigDataNetworkInfo();
            config.LoginInfo = new CmFEConfigDataLoginInfo();
        }
        
        /// <summary>
        /// 初期値の設定
        /// </summary>
        private void SetInitialValue()
        {
            config.FileVersion = FILE_VERSION;
            config.Code = string.Empty;
            
            // The value -1 marks that no window state is saved; CheckData skips the enum check for
            // it.
            config.MainFrame.State = -1;
            config.NetworkInfo.Division = false;
        }
        
        /// <summary>
        /// 設定情報の読み込み
        /// </summary>
        public void Read()
        {
            try
            {
                using (Stream stream = File.OpenRead(configFilePath))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(CmFEConfigData));
                    // Replaces config with the file's contents; the protected fields are still
                    // encrypted at this point.
                    config = (CmFEConfigData)serializer.Deserialize(stream);
                }
                DataDecrypterControl();
                CheckData();
            }
            catch
            {
                // Any exception above ends here, such as a missing file, malformed XML or a
                // CheckData rejection, and all settings fall back to defaults.
                Initialize();
            }
        }
        
        /// <summary>
        /// 設定情報の書込み
        /// </summary>
        public void Write()
        {
            // Encrypts the sensitive fields in place and sets Code to the new key, so the file
            // holds the ciphertext plus the key needed to read it back.
            DataEncrypterControl();
            if (string.IsNullOrEmpty(configFilePath))
            {
                return;
            }
            string path = Path.GetDirectoryName(configFilePath);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            
            using (Stream stream = File.Create(configFilePath))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(CmFEConfigData));
                serializer.Serialize(stream, config);
            }
            // Decrypts again with the key just stored in Code, so after Write callers see plain
            // values in Config.
            DataDecrypterControl();
        }

        /// <summary>
        /// 読み込んだ設定ファイルの情報に不正がないかのチェック
        /// </summary>
        private void CheckData()
        {
            // Code is empty only in defaults; every file produced by Write has a non-empty Code.
            if(config.FileVersion != FILE_VERSION || string.IsNullOrEmpty(config.Code))
            {
                throw new CmFEInvalidConfigException();
            }
            if (config.MainFrame.State != -1)
            {
                // Any other value must be a defined FormWindowState member: for example, 2
                // (Maximized) passes, while 5 throws and Read falls back to defaults.
                CheckEnumValue<FormWindowState>(config.MainFrame.State);
            }
        }

        /// <summary>
        /// Enumの列挙にあるかのチェック
        /// </summary>
        /// <param name="value">チェック対象値</param>
        private void CheckEnumValue<T>(object value)
        {
            if (!Enum.IsDefined(typeof(T), value))
            {
                throw new CmFEInvalidConfigException();
            }
        }

        /// <summary>
        /// 書込みの時の暗号化処理を統括
        /// </summary>
        private void DataEncrypterControl()
        {
            // The current tick count as a decimal string, for example "638400000000000000", is the
            // key for every field in this write and is saved in Code.
            string key = DateTime.Now.Ticks.ToString();
            // Empty or null fields are left unchanged, and the decrypt side skips them the same
            // way.
            if (!string.IsNullOrEmpty(config.LoginInfo.ProductCd))
            {
                config.LoginInfo.ProductCd = DataEncrypter(config.LoginInfo.ProductCd, key);
            }
            if (!string.IsNullOrEmpty(config.LoginInfo.LoginId))
            {
                config.LoginInfo.LoginId = DataEncrypter(config.LoginInfo.LoginId, key);
            }
            if (!string.IsNullOrEmpty(config.NetworkInfo.Proxy))
            {
                config.NetworkInfo.Proxy = DataEncrypter(config.NetworkInfo.Proxy, key);
            }
            if (!string.IsNullOrEmpty(config.NetworkInfo.Port))
            {
                config.NetworkInfo.Port = DataEncrypter(config.NetworkInfo.Port, key);
            }
            if (!string.IsNullOrEmpty(config.NetworkInfo.UserId))
            {
                config.NetworkInfo.UserId = DataEncrypter(config.NetworkInfo.UserId, key);
            }
            if (!string.IsNullOrEmpty(config.NetworkInfo.Password))
            {
                config.NetworkInfo.Password = DataEncrypter(config.NetworkInfo.Password, key);
            }

            config.Code = key;
        }

        /// <summary>
        /// 暗号化
        /// </summary>
        /// <param name="data">暗号化する文字列</param>
        /// <param name="key">暗号化キー</param>
        private string DataEncrypter(string data, string key)
        {
            string result = string.Empty;
            
            try
            {
                // If encryption throws, an empty string is returned and that empty value replaces
                // the field.
                result = TccomStringEncrypter.AES(data, key);
            }
            catch (Exception)
            {
            }
            
            return result;
        }

        /// <summary>
        /// 読み込みの時の復号処理を統括
        /// </summary>
        private void DataDecrypterControl()
        {
            // The key comes from the file's Code, and with an empty key no field is decrypted.
            string key = config.Code;
            if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(config.LoginInfo.ProductCd))
            {
                config.LoginInfo.ProductCd = DataDecrypter(config.LoginInfo.ProductCd, key);
            }
            if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(config.LoginInfo.LoginId))
            {
                config.LoginInfo.LoginId = DataDecrypter(config.LoginInfo.LoginId, key);
            }
            if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(config.NetworkInfo.Proxy))
            {
                config.NetworkInfo.Proxy = DataDecrypter(config.NetworkInfo.Proxy, key);
            }
            if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(config.NetworkInfo.Port))
            {
                config.NetworkInfo.Port = DataDecrypter(config.NetworkInfo.Port, key);
            }
            if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(config.NetworkInfo.UserId))
            {
                config.NetworkInfo.UserId = DataDecrypter(config.NetworkInfo.UserId, key);
            }
            if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(config.NetworkInfo.Password))
            {
                config.NetworkInfo.Password = DataDecrypter(config.NetworkInfo.Password, key);
            }
        }

        /// <summary>
        /// 復号
        /// </summary>
        /// <param name="data">復号する文字列</param>
        /// <param name="key">復号キー</param>
        private string DataDecrypter(string data, string key)
        {
            string result = string.Empty;
            
            try
            {
                // AES is tried first; if it throws, Decrypt is tried with the same key, and if
                // both fail the field becomes an empty string.
                result = TccomStringDecrypter.AES(data, key);
            }
            catch (Exception)
            {
                try
                {
                    result = TccomStringDecrypter.Decrypt(data, key);
                }
                catch (Exception)
                {
                }
            }
            
            return result;
        }
    }
}

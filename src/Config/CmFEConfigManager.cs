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
        private const string FILE_VERSION = "1.0.0";
        private const string configFileName = "CmFE.config";
        private readonly string configFilePath = string.Empty;
        
        /// <summary>設定情報</summary>
        public CmFEConfigData Config { get { return config; } }

        /// <summary>インスタンスを取得</summary>
        public static CmFEConfigManager Instance
        {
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
            InstanceGeneration();
            SetInitialValue();
        }

        /// <summary>
        /// 各情報格納領域の生成
        /// </summary>
        private void InstanceGeneration()
        {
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
                    config = (CmFEConfigData)serializer.Deserialize(stream);
                }
                DataDecrypterControl();
                CheckData();
            }
            catch
            {
                Initialize();
            }
        }
        
        /// <summary>
        /// 設定情報の書込み
        /// </summary>
        public void Write()
        {
            DataEncrypterControl();
            string filePath = configFilePath;
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }
            string path = Path.GetDirectoryName(filePath);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            
            using (Stream stream = File.Create(filePath))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(CmFEConfigData));
                serializer.Serialize(stream, config);
            }
            DataDecrypterControl();
        }

        /// <summary>
        /// 読み込んだ設定ファイルの情報に不正がないかのチェック
        /// </summary>
        private void CheckData()
        {
            if(config.FileVersion != FILE_VERSION || string.IsNullOrEmpty(config.Code))
            {
                throw new CmFEInvalidConfigException();
            }
            if (config.MainFrame.State != -1)
            {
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
            string key = DateTime.Now.Ticks.ToString();
            string buf;
            if (!string.IsNullOrEmpty(config.LoginInfo.ProductCd))
            {
                buf = DataEncrypter(config.LoginInfo.ProductCd, key);
                config.LoginInfo.ProductCd = buf;
            }
            if (!string.IsNullOrEmpty(config.LoginInfo.LoginId))
            {
                buf = DataEncrypter(config.LoginInfo.LoginId, key);
                config.LoginInfo.LoginId = buf;
            }
            if (!string.IsNullOrEmpty(config.NetworkInfo.Proxy))
            {
                buf = DataEncrypter(config.NetworkInfo.Proxy, key);
                config.NetworkInfo.Proxy = buf;
            }
            if (!string.IsNullOrEmpty(config.NetworkInfo.Port))
            {
                buf = DataEncrypter(config.NetworkInfo.Port, key);
                config.NetworkInfo.Port = buf;
            }
            if (!string.IsNullOrEmpty(config.NetworkInfo.UserId))
            {
                buf = DataEncrypter(config.NetworkInfo.UserId, key);
                config.NetworkInfo.UserId = buf;
            }
            if (!string.IsNullOrEmpty(config.NetworkInfo.Password))
            {
                buf = DataEncrypter(config.NetworkInfo.Password, key);
                config.NetworkInfo.Password = buf;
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
            string key = config.Code;
            if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(config.LoginInfo.ProductCd))
            {
                string buf = DataDecrypter(config.LoginInfo.ProductCd, key);
                config.LoginInfo.ProductCd = buf;
            }
            if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(config.LoginInfo.LoginId))
            {
                string buf = DataDecrypter(config.LoginInfo.LoginId, key);
                config.LoginInfo.LoginId = buf;
            }
            if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(config.NetworkInfo.Proxy))
            {
                string buf = DataDecrypter(config.NetworkInfo.Proxy, key);
                config.NetworkInfo.Proxy = buf;
            }
            if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(config.NetworkInfo.Port))
            {
                string buf = DataDecrypter(config.NetworkInfo.Port, key);
                config.NetworkInfo.Port = buf;
            }
            if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(config.NetworkInfo.UserId))
            {
                string buf = DataDecrypter(config.NetworkInfo.UserId, key);
                config.NetworkInfo.UserId = buf;
            }
            if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(config.NetworkInfo.Password))
            {
                string buf = DataDecrypter(config.NetworkInfo.Password, key);
                config.NetworkInfo.Password = buf;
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

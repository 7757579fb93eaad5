/*
 * Keeps a proxy address and port exactly as given, and offers a format check of the address and
 * the URL built from both. The port is never validated here.
 */
using System.Text.RegularExpressions;

namespace QuanoTec.Mini.FileExchange.Config
{
    /// <summary>
    /// プロキシサーバ情報
    /// </summary>
    public class CmFEProxyInfo
    {
        private readonly string address;
        private readonly string port;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="address">プロキシサーバのアドレス</param>
        /// <param name="port">ポート</param>
        public CmFEProxyInfo(string address, string port)
        {
            this.address = address;
            this.port = port;
        }

        /// <summary>
        /// アドレスがIPアドレスまたはドメイン名かチェックする
        /// </summary>
        public bool CheckAddress()
        {
            // 数字とピリオドだけならIPv4アドレスとして扱う
            if (Regex.IsMatch(address, @"^[0-9.]+$"))
            {
                // An address of only digits and dots must be four dot-separated numbers from 0 to
                // 255, so a part of 256 or only three parts fails.
                return Regex.IsMatch(address, @"^((25[0-5]|2[0-4][0-9]|1?[0-9]?[0-9])\.){3}(25[0-5]|2[0-4][0-9]|1?[0-9]?[0-9])$");
            }
            // Any other address must be dot-separated labels of letters, digits and inner hyphens.
            // A label that starts or ends with a hyphen, an empty label, an empty address or a
            // trailing dot fails, and a null address throws ArgumentNullException.
            return Regex.IsMatch(address, @"^([A-Za-z0-9]([A-Za-z0-9-]*[A-Za-z0-9])?\.)*[A-Za-z0-9]([A-Za-z0-9-]*[A-Za-z0-9])?$");
        }

        /// <summary>
        /// 認証で使うプロキシのURLを取得する
        /// </summary>
        public string GetAddress()
        {
            return string.Format("http://{0}:{1}", address, port);
        }
    }
}

namespace QuanoTec.Mini.FileExchange.Config
{
    /// <summary>
    /// 設定情報
    /// </summary>
    public class CmFEConfigData
    {
        /// <summary>設定ファイルのバージョン</summary>
        public string FileVersion { get; set; }
        /// <summary>暗号化キー</summary>
        public string Code { get; set; }
        /// <summary>メイン画面の設定</summary>
        public CmFEConfigDataMainFrame MainFrame { get; set; }
        /// <summary>ネットワーク設定</summary>
        public CmFEConfigDataNetworkInfo NetworkInfo { get; set; }
        /// <summary>ログイン情報</summary>
        public CmFEConfigDataLoginInfo LoginInfo { get; set; }
    }

    /// <summary>
    /// メイン画面の設定
    /// </summary>
    public class CmFEConfigDataMainFrame
    {
        /// <summary>ウィンドウの状態（FormWindowState、未設定は -1）</summary>
        public int State { get; set; }
    }

    /// <summary>
    /// ネットワーク設定
    /// </summary>
    public class CmFEConfigDataNetworkInfo
    {
        /// <summary>プロキシサーバを使用するか</summary>
        public bool Division { get; set; }
        /// <summary>プロキシサーバ</summary>
        public string Proxy { get; set; }
        /// <summary>ポート</summary>
        public string Port { get; set; }
        /// <summary>ユーザID</summary>
        public string UserId { get; set; }
        /// <summary>パスワード</summary>
        public string Password { get; set; }
    }

    /// <summary>
    /// ログイン情報
    /// </summary>
    public class CmFEConfigDataLoginInfo
    {
        /// <summary>プロダクトコード</summary>
        public string ProductCd { get; set; }
        /// <summary>ログインID</summary>
        public string LoginId { get; set; }
    }
}

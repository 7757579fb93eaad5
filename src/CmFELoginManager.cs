/*
 * Keeps one process-wide login session for the file-exchange service. IsAvailableService checks
 * whether the service may run and either sets IsTrial or throws. LoginExecute calls Login, which
 * authenticates through auth (using proxy settings from config when enabled) and copies the
 * returned user, group and authority data into MiniLoginInfo. It then initializes the file
 * exchange with that info. ChangePassword, CheckLogin and Logout all reuse the auth info stored by
 * Login, and loginState decides whether LogoutExecute contacts the server.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using QuanoTec.Club.FileExchange;
using QuanoTec.Common;
using QuanoTec.DataTransfer.Common.CubeConnection;
using QuanoTec.Mini.Authentication;
using QuanoTec.Mini.Authentication.TwcapMiniAuthenticationWebService;
using QuanoTec.Mini.FileExchange.Config;
using QuanoTec.LoginInfo;

namespace QuanoTec.Mini.FileExchange {
	/// <summary>
	/// CmFEサーバで利用されるログイン情報を管理するクラス
	/// </summary>
	public class CmFELoginManager {

		private static CmFELoginManager instance = null;

		/// <summary>
		/// ログインマネージャのインスタンスを取得する
		/// </summary>
		public static CmFELoginManager Instance {
			// The instance is created on first access and the same object is returned afterwards.
			get {
				if (instance == null) {
					instance = new CmFELoginManager();
				}

				return instance;
			}
		}
		#region --- 認証関連 ---
		/// <summary>
		/// 認証処理クラス
		/// </summary>
		private TccapMiniAuthentication auth = new TccapMiniAuthentication();
		/// <summary>
		/// 認証処理クラスを取得します。
		/// </summary>
		public TccapMiniAuthentication Auth {
			get { return auth; }
		}
		/// <summary>
		/// ミニクライアントの接続情報
		/// </summary>
		private TccapLifMiniLoginInfo miniLoginInfo = new TccapLifMiniLoginInfo();
		/// <summary>
		/// ミニクライアントの接続情報を取得します。
		/// </summary>
		public TccapLifMiniLoginInfo MiniLoginInfo {
			// The same object is always returned; Login replaces its sub-properties rather than
			// the object, so a held reference sees later logins.
			get { return miniLoginInfo; }
		}
		/// <summary>
		/// 体験版かどうかを取得する
		/// </summary>
		public bool IsTrial { get; private set; }
		#endregion

		/// <summary>
		/// コンストラクタ
		/// シングルトン実装のため private 指定
		/// </summary>
		private CmFELoginManager() {
			// Only IsAvailableService sets IsTrial, and only to true; nothing here resets it.
			IsTrial = false;
		}

		/// <summary>
		/// サービスが有効かチェックする
		/// </summary>
		public void IsAvailableService() {
			// The trial check runs only when the full service check fails. AuthorityNotGranted or
			// ServiceStopped throws not-available, TrialValidTermTimeout throws the trial-expired
			// exception, and any other status marks the session as trial.
			var checkService = TccapFexFileExchange.GetInstance().GetCheckService();

			// サービスキー名 SUFTR_FILE_TRANSFER
			string serviceKeyName = "SUFTR_FILE_TRANSFER";
			// サービスが使用可能かチェック
			if (!checkService.IsAvailableService(serviceKeyName)) {
				int trialRestDays = -1;
				ServiceAvailabilityStatus trialServiceAvailabilityStatus = checkService.IsAvailableTrialService(serviceKeyName, out trialRestDays);
				// 体験版のサービスが、利用できないとき
				if ((trialServiceAvailabilityStatus == ServiceAvailabilityStatus.AuthorityNotGranted) ||	// 権限なし
					(trialServiceAvailabilityStatus == ServiceAvailabilityStatus.ServiceStopped)) {			// サービス停止
					// 利用不可例外をスロー
					throw new CmFEServiceNotAvailableException();
				}
				// 体験版の有効期限が切れている場合
				else if (trialServiceAvailabilityStatus == ServiceAvailabilityStatus.TrialValidTermTimeout) {
					// 有効期限切れ例外をスロー
					throw new CmFETrialValidTermTimeoutException();
				} else {
					// 体験版起動ありかどうか
					IsTrial = true;
				}
			}
		}

		/// <summary>
		/// ログインを行う
		/// </summary>
		/// <param name="loginId">ログインID</param>
		/// <param name="password">パスワード</param>
		public void LoginExecute(string productCode, string loginId, string password) {
			// If Login itself throws, loginState is still false, so LogoutExecute skips the server
			// call. If only Initialize throws, the fresh login is logged out.
			try {
				Login(productCode, loginId, password);

				TccapFexFileExchange.GetInstance().Initialize(MiniLoginInfo);
			}
			// 失敗した場合
			catch {
				// ログアウト処理
				LogoutExecute();
				// A bare rethrow keeps the original exception and its stack trace for the caller.
				throw;
			}
		}
		/// <summary>
		/// ログインを行う
		/// </summary>
		/// <param name="productCode">プロダクトコード</param>
		/// <param name="loginId">ログインID</param>
		/// <param name="password">パスワード</param>
		private void Login(string productCode, string loginId, string password) {
			
			// All proxy values stay empty unless the proxy flag is set, and proxyDomain is never
			// filled.
			string proxyAddress = string.Empty;
			string proxyUserId = string.Empty;
			string proxyPassword = string.Empty;
			string proxyDomain = string.Empty;

			// 設定情報の取得
			CmFEConfigDataNetworkInfo networkInfo = CmFEConfigManager.Instance.Config.NetworkInfo;
			// The proxy address is built by CmFEProxyInfo from the configured host and port.
			if (networkInfo.Division) {
				// プロキシ設定情報取得
				CmFEProxyInfo proxyInfo = new CmFEProxyInfo(networkInfo.Proxy, networkInfo.Port);
				proxyAddress = proxyInfo.GetAddress();
				proxyUserId = networkInfo.UserId;
				proxyPassword = networkInfo.Password;
			}

			// 認証処理を実行
			string clubGroupKeyName = string.Empty;
			string clubGroupName = string.Empty;
			string clubGroupDisplayName = string.Empty;
			string userName = string.Empty;
			string userKeyName = string.Empty;
			string userDisplayName = string.Empty;
			string loginKey = string.Empty;
			TccapMiniAuthorityInfoList authorityInfos = null;
			string authInfo = string.Empty;
			// Any failure here propagates before miniLoginInfo or loginState is touched.
			auth.Login(productCode, loginId, password, "SUFTR_FILE_TRANSFER",
					proxyAddress, proxyUserId, proxyPassword, proxyDomain,
					out clubGroupKeyName, out clubGroupName, out clubGroupDisplayName, out userKeyName, out userName, out userDisplayName, out loginKey,
					out authorityInfos, out authInfo);

			// 接続情報を構築
			TccapLifMiniLoginCubeServerInfo miniLoginCubeServerInfo = new TccapLifMiniLoginCubeServerInfo();
			miniLoginCubeServerInfo.AuthInfo = authInfo;
			// AppSettings returns null when the key is absent, and that null is stored as the URL.
			miniLoginCubeServerInfo.Url = ConfigurationManager.AppSettings["renratiaClubUrl"];
			
			TccapLifMiniLoginUserInfo miniLoginUserInfo = new TccapLifMiniLoginUserInfo();
			miniLoginUserInfo.ProductCode = productCode;
			miniLoginUserInfo.ClubGroupKeyName = clubGroupKeyName;
			miniLoginUserInfo.ClubGroupName = clubGroupName;
			miniLoginUserInfo.ClubGroupDisplayName = clubGroupDisplayName;
			miniLoginUserInfo.UserName = userName;
			miniLoginUserInfo.UserKeyName = userKeyName;
			miniLoginUserInfo.UserDisplayName = userDisplayName;
			miniLoginUserInfo.LoginKey = loginKey;
			
			// サービスキー名の配列生成
			System.Collections.Generic.List<string> serviceKeysNameList = new System.Collections.Generic.List<string>();
			// authorityInfos is read without a null check, and key names are copied in the
			// returned order.
			foreach (TccapMiniAuthorityInfo authorityInfo in authorityInfos) {

				serviceKeysNameList.Add(authorityInfo.KeyName);
			}
			miniLoginUserInfo.ServiceKeyNames = serviceKeysNameList.ToArray();
			
			TccapLifMiniLoginServiceAuthInfo miniLoginServiceAuthInfo = new TccapLifMiniLoginServiceAuthInfo();
			miniLoginServiceAuthInfo.AuthorityInfos = new TccapLifMiniLoginAuthorityInfo[authorityInfos.Count];
			// This loop and the one above give index-aligned arrays, e.g. two authorities yield
			// ServiceKeyNames and AuthorityInfos of length 2 with matching key names.
			for (int i = 0; i < authorityInfos.Count; i++) {
				TccapMiniAuthorityInfo miniAuthorityInfo = authorityInfos[i];
				miniLoginServiceAuthInfo.AuthorityInfos[i] = new TccapLifMiniLoginAuthorityInfo(miniAuthorityInfo.KeyName, miniAuthorityInfo.StartDate, miniAuthorityInfo.EndDate);
			}
			
			// 接続情報を格納
			this.miniLoginInfo.CubeServerInfo = miniLoginCubeServerInfo;
			this.miniLoginInfo.UserInfo = miniLoginUserInfo;
			this.miniLoginInfo.ServiceAuthInfo = miniLoginServiceAuthInfo;

			// Set last, so it is true only after a complete successful login.
			loginState = true;
		}

		/// <summary>
		/// ログアウト処理を行う
		/// </summary>
		public void LogoutExecute() {
			// ログイン中の場合はログアウトしておく
			if (this.loginState) {
				Logout();
			}
		}

		/// <summary>
		/// ログアウト処理を行う
		/// </summary>
		private void Logout() {
			// Errors from the server logout are swallowed, so the local flag is always cleared.
			try {
				// ログアウト実行
				auth.Logout(this.miniLoginInfo.CubeServerInfo.AuthInfo);
				
			} catch {
			}

			// 認証フラグをクリア
			loginState = false;
		}

		/// <summary>
		/// パスワードの変更
		/// </summary>
		/// <param name="oldPassword">変更前のパスワード</param>
		/// <param name="newPassword">変更後のパスワード</param>
		public void ChangePassword(string oldPassword, string newPassword) {

			// Uses the auth info saved by the last Login.
			auth.ChangePassword(oldPassword, newPassword, miniLoginInfo.CubeServerInfo.AuthInfo);
		}

		/// <summary>
		/// ログイン確認
		/// </summary>
		/// <returns>認証タイムアウトまでの残り時間[分]</returns>
		public int CheckLogin() {
			// Only remainMinute goes back to the caller; timeoutType is not returned.
			TimeoutType timeoutType = TimeoutType.CANCELED;
			int remainMinute = 0;

			auth.CheckLogin(out timeoutType, out remainMinute, miniLoginInfo.CubeServerInfo.AuthInfo);
			return remainMinute;
		}

		/// <summary>
		/// True from the end of a successful Login until Logout; IsLogin and LogoutExecute read it.
		/// </summary>
		private bool loginState = false;
		/// <summary>
		/// ログイン認証済みかどうかを取得する
		/// </summary>
		/// <returns>TRUE:ログイン済み/FALSE:未ログイン</returns>
		public bool IsLogin() {
			return this.loginState;
		}
	}
}

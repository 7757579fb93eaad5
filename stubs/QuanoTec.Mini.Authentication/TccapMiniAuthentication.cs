// Stand-in for the sign-in service (QuanoTec.Mini.Authentication): not the real service, but an
// in-process one that checks the user table kept in the server folder (see TccapMiniUserTable).
using System;
using System.Collections.Generic;
using System.Configuration;
using QuanoTec.Common;
using QuanoTec.Mini.Authentication.TwcapMiniAuthenticationWebService;

namespace QuanoTec.Mini.Authentication {
	/// <summary>
	/// Signs users in and out, checks sessions and changes passwords.
	/// </summary>
	public class TccapMiniAuthentication {
		/// <summary>How long a session lasts, in minutes.</summary>
		private const int SessionMinutes = 60;

		private class Session {
			public string ProductCode;
			public string LoginId;
			public DateTime LoginTime;
		}

		private static readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();

		/// <summary>The server folder, named by the renratiaClubUrl setting.</summary>
		private static string ServerFolder {
			get { return TccapMiniUserTable.GetFolder(ConfigurationManager.AppSettings["renratiaClubUrl"]); }
		}

		/// <summary>
		/// Signs a user in. The proxy values are not used: this stand-in runs in the process.
		/// </summary>
		public void Login(string productCode, string loginId, string password, string serviceKeyName,
				string proxyAddress, string proxyUserId, string proxyPassword, string proxyDomain,
				out string clubGroupKeyName, out string clubGroupName, out string clubGroupDisplayName,
				out string userKeyName, out string userName, out string userDisplayName, out string loginKey,
				out TccapMiniAuthorityInfoList authorityInfos, out string authInfo) {
			TccapMiniUser user = TccapMiniUserTable.Read(ServerFolder).Find(u =>
					u.ProductCode == productCode && u.LoginId == loginId && u.Password == password);
			if (user == null) {
				throw Error("プロダクトコード、ログインIDまたはパスワードが正しくありません。", "ETWCC_LOGIN_FAILED");
			}
			clubGroupKeyName = productCode;
			clubGroupName = productCode;
			clubGroupDisplayName = productCode;
			userKeyName = user.KeyName;
			userName = user.LoginId;
			userDisplayName = user.DisplayName;
			loginKey = Guid.NewGuid().ToString("N");
			authorityInfos = new TccapMiniAuthorityInfoList();
			authorityInfos.Add(new TccapMiniAuthorityInfo { KeyName = serviceKeyName, StartDate = DateTime.Today, EndDate = DateTime.Today.AddYears(1) });
			authInfo = Guid.NewGuid().ToString("N");
			lock (sessions) {
				sessions[authInfo] = new Session { ProductCode = productCode, LoginId = loginId, LoginTime = DateTime.Now };
			}
		}

		public void Logout(string authInfo) {
			lock (sessions) {
				sessions.Remove(authInfo);
			}
		}

		/// <summary>
		/// Changes the signed-in user's password in the user table.
		/// </summary>
		public void ChangePassword(string oldPassword, string newPassword, string authInfo) {
			Session session = GetSession(authInfo);
			string folder = ServerFolder;
			List<TccapMiniUser> users = TccapMiniUserTable.Read(folder);
			TccapMiniUser user = users.Find(u => u.ProductCode == session.ProductCode && u.LoginId == session.LoginId);
			if (user.Password != oldPassword) {
				throw Error("現在のパスワードが正しくありません。", "ETWCC_INVALID_PASSWORD");
			}
			if (newPassword == oldPassword) {
				throw Error("新しいパスワードが現在のパスワードと同じです。", "ETWCC_PASSWORD_NOT_CHANGED");
			}
			user.Password = newPassword;
			TccapMiniUserTable.Write(folder, users);
		}

		/// <summary>
		/// Gives the minutes left of a session.
		/// </summary>
		public void CheckLogin(out TimeoutType timeoutType, out int remainMinute, string authInfo) {
			Session session = GetSession(authInfo);
			timeoutType = TimeoutType.CANCELED;
			remainMinute = SessionMinutes - (int)(DateTime.Now - session.LoginTime).TotalMinutes;
		}

		private static Session GetSession(string authInfo) {
			lock (sessions) {
				Session session;
				if (authInfo == null || !sessions.TryGetValue(authInfo, out session)) {
					throw Error("ログインしていません。", "ETWCC_NOT_LOGIN");
				}
				return session;
			}
		}

		private static Exception Error(string message, string errorCode) {
			Exception exception = new Exception(message);
			exception.Data[TccomErrorInfo.ErrorCodeKey] = errorCode;
			return exception;
		}
	}

	public class TccapMiniAuthorityInfo {
		public string KeyName { get; set; }
		public DateTime StartDate { get; set; }
		public DateTime EndDate { get; set; }
	}

	public class TccapMiniAuthorityInfoList : List<TccapMiniAuthorityInfo> {
	}
}
